/*
 * Creates, restores and deletes rhombus shape controls on the active dashboard page. Each Rect
 * control is paired with a Dashboard.Rhombus model through a Guid string kept in the control's Tag
 * and the model's Id. Create builds a default control with setupRhombus and mirrors it into a
 * model, optionally overwriting the model from a copied DrawObject, then registers both with the
 * page and panel. Recreate rebuilds a control from a stored model via GetRhomb, and Delete undoes
 * the registration. Model locations exclude the panel's scroll offset, while control locations
 * include it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WinDashboard.UserControls;
using WinDashboard.Dashboard;
using WinDashboard.HelperControls;
using WinDashboard.HelperControls.Enums;
using Rect = WinDashboard.UserControls.Rhombus;
using dashboardRect = WinDashboard.Dashboard.Rhombus;
using WinDashboard.Properties;
using System.Drawing;
using HwParameters;

namespace WinDashboard.SetControls
{
    class Rhombus
    {
        /// <summary>
        /// Returns the new control, or null after an error message. A non-null dashObjCopy means a
        /// paste: the control goes to the copy's location plus Global.pastePoint, the copy
        /// overwrites the model, and no undo entry is made. bClone only skips selecting the new
        /// control.
        /// </summary>
        internal Rect Create(Helper o, DrawObject dashObjCopy = null, bool bClone = false)
        {
            try
            {
                Pages activePage = o.FindActivePage()[Global.StandardPanelListIndex];
                bool bPaste = (dashObjCopy != null);
                Point location = Functions.SetMatchedLocation(activePage, ObjectType.Rhombus);
                Point ptLocation = bPaste ? Point.Add(dashObjCopy.Location, (Size)Global.pastePoint) : location;

                var newRhombus = setupRhombus(o, ptLocation, true);
                var ob = setupObject(newRhombus);

                var panel = o.FindActivePanel()[Global.StandardPanelListIndex];
                if (dashObjCopy != null)
                {
                    dashObjCopy.Copy(ref ob);
                    ob.Update(newRhombus, bPaste);

                    // Subtracting the negative AutoScrollPosition gives a page position. When
                    // scrolled to (0,-80), a rhombus at client (30,20) is stored at (30,100).
                    ob.Location -= new Size(panel.AutoScrollPosition);
                    Functions.SetDashObjName(activePage, ob);
                }
                else
                {
                    // A new shape starts from an unscrolled panel, so the location that
                    // setupObject copied from the control needs no offset.
                    panel.AutoScrollPosition = new Point(0, 0);
                    Global.selectionType = SelectionType.Create;
                    Functions.SetDashObjName(activePage, ob);
                }
                activePage.Rhombuses.Add((dashboardRect)ob);

                activePage.ZOrderDisplay.Add(ob.Id);
                activePage.ControlNames.Add(ob.ControlName);

                panel.Controls.Add(newRhombus);
                if (dashObjCopy == null)
                {
                    // Only fresh creations enter the undo history. The control's Tag passed here
                    // equals the model's Id.
                    Global.ActivePage.UnDoObject.InsertUndoRedo(ob, activePage.Id, newRhombus.Tag.ToString());
                }
                if (!bClone)
                {
                    o.SetSelection(newRhombus);
                }
                newRhombus.BringToFront();
                newRhombus.Focus();
                panel.Update();
                return newRhombus;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }

        internal Control Recreate(Helper o, DashObjectChange dashObjChange)
        {
            try
            {
                var panel = o.FindActivePanel()[Global.StandardPanelListIndex];
                var ob = (dashboardRect)dashObjChange.dashObject;
                var rect = GetRhomb(ob, o);
                // This reverses Create's subtraction: a model stored at (30,100) in a panel
                // scrolled to (0,-80) appears at (30,20), replacing the unscrolled location that
                // GetRhomb set.
                rect.Location = Point.Add(ob.Location, (Size)panel.AutoScrollPosition);

                Pages activePage = Global.MainDashboard.PageList.Where(x => x.Id == dashObjChange.pageId).FirstOrDefault();

                // Registration happens only when the change belongs to the page shown in the
                // active panel. Otherwise the control is returned unregistered. Unlike the gauge,
                // no parameter or form node is restored here.
                if (panel.Tag.ToString() == dashObjChange.pageId)
                {
                    activePage.Rhombuses.Add(ob);
                    activePage.ZOrderDisplay.Add(ob.Id);
                    activePage.ControlNames.Add(ob.ControlName);
                    
                    panel.Controls.Add(rect);
                    rect.BringToFront();
                    panel.Update();
                    panel.ScrollControlIntoView(rect);
                }
                return rect;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }

        /// <summary>
        /// The menu has a bold title item from Resources.Rhombus, then the DBMenuStrip groups split
        /// by separators, ending with properties. There is no scale entry. Opening the strip calls
        /// OnSubMenuOpening.
        /// </summary>
        private ContextMenuStrip createContextMenuStrip(Helper o)
        {
            DBMenuStrip mnustrp = new DBMenuStrip(o);
            var strip = new ContextMenuStrip();

            ToolStripMenuItem mnuItemRect = new ToolStripMenuItem();
            mnuItemRect.Text = Resources.Rhombus;
            mnuItemRect.Font = new System.Drawing.Font(mnuItemRect.Font.FontFamily, mnuItemRect.Font.Size, FontStyle.Bold);
            strip.Items.Add(mnuItemRect);

            ToolStripSeparator seperator = new ToolStripSeparator();
            strip.Items.Add(seperator);

            mnustrp.MenuFrontBack(mnuItemRect, ref strip);

            seperator = new ToolStripSeparator();
            strip.Items.Add(seperator);

            mnustrp.MenuDeleteCutCopyPaste(mnuItemRect, ref strip);
            mnustrp.MenuAlign(mnuItemRect, ref strip);

            seperator = new ToolStripSeparator();
            strip.Items.Add(seperator);

            mnustrp.MenuConditions(mnuItemRect, ref strip);

            seperator = new ToolStripSeparator();
            strip.Items.Add(seperator);

            mnustrp.MenuProperties(mnuItemRect, ref strip);

            strip.Opening += new CancelEventHandler(mnustrp.OnSubMenuOpening);
            return strip;
        }

        /// <summary>
        /// The page is located through the panel's Tag and the model through the control's Tag. The
        /// control leaves the panel before the model leaves Rhombuses, and RemoveAllReferences then
        /// cleans up the remaining page data. A control outside any panel is ignored.
        /// </summary>
        internal static void Delete(Rect obj, Helper o)
        {
            try
            {
                var panel = Functions.FindPanelOfControl(obj);
                if (panel == null) return;

                Pages activePage = Global.MainDashboard.PageList.Where(n => n.Id == panel.Tag.ToString()).FirstOrDefault();

                var rect = activePage.Rhombuses.Where(i => i.Id == obj.Tag.ToString()).FirstOrDefault();

                panel.Controls.Remove(obj);
                activePage.Rhombuses.Remove(rect);
                o.RemoveAllReferences(rect, panel, activePage);
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Mirrors the control's default id, line, fill, location and size into a new model.
        /// Returns null after showing the error if anything throws.
        /// </summary>
        private DrawObject setupObject(Rect newRect)
        {
            try
            {
                var o = new dashboardRect()
                {
                    Id = newRect.Tag.ToString(),
                    Type = ObjectType.Rhombus,
                    LineColor = newRect.LineColor,
                    LineWidth = newRect.LineWidth,
                    FillColor = newRect.FillColor,
                    Location = newRect.Location,
                    Size = newRect.Size
                };
                return o;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }

        /// <summary>
        /// The fresh Guid from setupRhombus is replaced with the model's Id, so later lookups by
        /// Tag, as in Delete, find this model.
        /// </summary>
        internal Rect GetRhomb(DrawObject b, Helper o)
        {
            try
            {
                Rect rect = setupRhombus(o);
                rect.Tag = b.Id;
                rect.Location = b.Location;
                rect.Size = b.Size;
                rect.LineColor = b.LineColor;
                rect.LineWidth = b.LineWidth;
                rect.FillColor = b.FillColor;
                b.SetTooltip(rect, o.CurrentForm);
                return rect;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }

        /// <summary>
        /// Defaults are (50,50) unless the paste flag is set, 100 by 100, a black outline of width
        /// 5, and transparent fill and background. Mouse and focus events go to the Helper, and
        /// each shape gets its own menu.
        /// </summary>
        private Rect setupRhombus(Helper o, Point pastePoint = default(Point), bool bPaste = false)
        {
            try
            {
                var rhomb = new Rect();
                rhomb.Tag = Guid.NewGuid().ToString();
                rhomb.Location = new System.Drawing.Point(bPaste ? pastePoint.X : 50, bPaste ? pastePoint.Y : 50);
                rhomb.LineColor = Color.Black;
                rhomb.FillColor = Color.Transparent;
                rhomb.BackColor = Color.Transparent;
                rhomb.LineWidth = 5f;
                rhomb.Size = new Size(100, 100);
                rhomb.MouseMove += new MouseEventHandler(o.OnMouseMove);
                rhomb.MouseDown += new MouseEventHandler(o.OnMouseDown);
                rhomb.MouseUp += new MouseEventHandler(o.OnMouseUp);
                rhomb.GotFocus += new EventHandler(o.GotFocus);
                rhomb.ContextMenuStrip = createContextMenuStrip(o);
                return rhomb;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }
    }
}
