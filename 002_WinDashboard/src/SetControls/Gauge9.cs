/*
 * Creates, restores and removes synchroscope gauge controls on the active dashboard page. Each
 * WinForms control is paired with a Dashboard.Gauge9 model through a Guid string held in both the
 * control's Tag and the model's Id. Create builds a default control with setupGauge and mirrors it
 * into a model with setupObject, optionally overwriting that model from a copied object, then
 * registers both with the page and panel. Recreate rebuilds a control from a stored model through
 * GetGauge, and Delete undoes the registration. Models store page coordinates, so Create subtracts
 * the panel's AutoScrollPosition and Recreate adds it back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using WinDashboard.UserControls;
using WinDashboard.Dashboard;
using WinDashboard.HelperControls;
using Gauge = WinDashboard.UserControls.Gauge9;
using gaugeObject = WinDashboard.Dashboard.Gauge9;
using WinDashboard.Properties;
using WinDashboard.Dashboard.Enums;
using System.Drawing;

namespace WinDashboard.SetControls
{
    class Gauge9
    {
        /// <summary>
        /// Returns the new control, or null after showing the error if any step throws. A non-null
        /// dashObjCopy means a paste: the control is placed at the copy's location plus
        /// Global.pastePoint, the copy's settings replace the defaults, and no undo entry is
        /// recorded. bClone skips only the final selection.
        /// </summary>
        internal Gauge Create(Helper o, GaugeObject dashObjCopy = null, bool bClone = false)
        {
            try
            {
                Pages activePage = o.FindActivePage()[Global.StandardPanelListIndex];
                bool bPaste = (dashObjCopy != null);
                Point location = Functions.SetMatchedLocation(activePage, ObjectType.Gauge9);
                Point ptLocation = bPaste ? Point.Add(dashObjCopy.Location, (Size)Global.pastePoint) : location;

                // setupGauge is always given the paste flag here, so ptLocation is used in both
                // cases rather than the (50,50) fallback.
                var newGauge = setupGauge(o, ptLocation, true);
                GaugeObject ob = setupObject(newGauge);

                var panel = o.FindActivePanel()[Global.StandardPanelListIndex];
                if (dashObjCopy != null)
                {
                    dashObjCopy.Copy(ref ob);
                    ob.Update(newGauge, bPaste);
                    Functions.SetDashObjName(activePage, ob);
                    // AutoScrollPosition is negative once the panel is scrolled, so subtracting it
                    // turns a client position into a page position. Scrolled 100 pixels down, it
                    // is (0,-100), and a control at (40,60) is stored at (40,160).
                    ob.Location -= new Size(panel.AutoScrollPosition);
                }
                else
                {
                    // Scrolling back to the origin makes client and page coordinates coincide, so
                    // a new object needs no offset.
                    panel.AutoScrollPosition = new Point(0, 0);
                    Global.selectionType = WinDashboard.HelperControls.Enums.SelectionType.Create;
                    Functions.SetDashObjName(activePage, ob);
                }

                // A node is added to the current form only when Global.bBoundVisible is set and
                // the object has no ParameterNumber.
                if (Global.bBoundVisible && ob.ParameterNumber == null)
                {
                    o.CurrentForm.CreateNode(ob.Id, ob.Name, ob.Type.ToString());
                }
                activePage.Gauge9s.Add((gaugeObject)ob);

                activePage.ZOrderDisplay.Add(ob.Id);
                activePage.ControlNames.Add(ob.ControlName);
                Global.wSearchMask = 1;
                panel.Controls.Add(newGauge);
                if (dashObjCopy == null)
                {
                    // Only fresh creations are recorded for undo. The entry is keyed by the page
                    // id and the control's Tag, which setupObject copied into the model's Id.
                    Global.ActivePage.UnDoObject.InsertUndoRedo(ob, activePage.Id, newGauge.Tag.ToString());
                }
                newGauge.BringToFront();
                newGauge.Focus();
                if (!bClone)
                {
                    o.SetSelection(newGauge);
                }
                panel.Update();
                return newGauge;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds a control from the model in dashObjChange and returns it, or returns null after
        /// an error message. The model and control are registered only when the active panel's Tag
        /// equals the change's page id. Otherwise the control is returned without being added to
        /// any panel or list.
        /// </summary>
        internal Control Recreate(Helper o, DashObjectChange dashObjChange)
        {
            try
            {
                var panel = o.FindActivePanel()[Global.StandardPanelListIndex];
                var ob = (gaugeObject)dashObjChange.dashObject;
                var gauge = GetGauge(ob, o);
                // This reverses the subtraction in Create: a model stored at (40,160) in a panel
                // scrolled to (0,-100) is shown at (40,60).
                gauge.Location = Point.Add(ob.Location, (Size)panel.AutoScrollPosition);

                Pages activePage = Global.MainDashboard.PageList.Where(x => x.Id == dashObjChange.pageId).FirstOrDefault();

                if (panel.Tag.ToString() == dashObjChange.pageId)
                {
                    activePage.Gauge9s.Add(ob);
                    activePage.ZOrderDisplay.Add(ob.Id);
                    activePage.ControlNames.Add(ob.ControlName);
                    // For a model with a parameter, the parameter number is added to the page. A
                    // CopyLight copy at Priority is also added to the page's entry in
                    // Global.MainParameters.
                    if (ob.Parameter != null)
                    {
                        activePage.AddParams(ob.Parameter.lNumber);
                        Global.MainParameters.ActivePageParametersAdd(activePage.Id, ob.Parameter.CopyLight(HwParameters.priorityType.Priority));
                    }
                    if (Global.bBoundVisible && ob.ParameterNumber == null)
                    {
                        o.CurrentForm.CreateNode(ob.Id, ob.Name, ob.Type.ToString());
                    }
                    panel.Controls.Add(gauge);
                    gauge.BringToFront();
                    panel.Update();
                    panel.ScrollControlIntoView(gauge);
                }
                return gauge;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }

        /// <summary>
        /// Builds a separate context menu for each control. It starts with a bold title item taken
        /// from Resources.Synchroscope, followed by the DBMenuStrip groups with separators between
        /// them, ending with properties and scale configuration. Opening the strip calls
        /// OnSubMenuOpening.
        /// </summary>
        private ContextMenuStrip createContextMenuStrip(Helper o)
        {
            DBMenuStrip mnustrp = new DBMenuStrip(o);
            var strip = new ContextMenuStrip();

            ToolStripMenuItem mnuItemRect = new ToolStripMenuItem();
            mnuItemRect.Text = Resources.Synchroscope;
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
            mnustrp.MenuConfigScala(mnuItemRect, ref strip);

            strip.Opening += new CancelEventHandler(mnustrp.OnSubMenuOpening);
            return strip;
        }

        /// <summary>
        /// The page is found through the panel's Tag and the model through the control's Tag, which
        /// works because Tag and Id hold the same string. A control that sits in no panel is
        /// ignored. Errors are shown, not thrown.
        /// </summary>
        internal static void Delete(Gauge obj, Helper o)
        {
            try
            {
                var panel = Functions.FindPanelOfControl(obj);
                if (panel == null) return;

                Pages activePage = Global.MainDashboard.PageList.Where
                    (n => n.Id == panel.Tag.ToString()).FirstOrDefault();

                var gauge = activePage.Gauge9s.Where(i => i.Id == obj.Tag.ToString()).FirstOrDefault();

                panel.Controls.Remove(obj);
                activePage.Gauge9s.Remove(gauge);
               o.RemoveAllReferences(gauge, panel, activePage);

            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// The Id comes from the control's Tag. SetupObject copies the general settings, and the
        /// synchroscope colors, From/To span, labels and back color are then copied one by one.
        /// </summary>
        private gaugeObject setupObject(Gauge newGauge)
        {
            try
            {
                var o = new gaugeObject()
                {
                    Id = newGauge.Tag.ToString(),
                    Type = ObjectType.Gauge9,
                    GaugeType = WinDashboard.Dashboard.Enums.GaugeTypes.Synchroscope,
                    Value = newGauge.Value
                };
                o.SetupObject(newGauge);
                o.ArrowColor = newGauge.ArrowColor;
                o.FillColor = newGauge.FillColor;
                o.From = newGauge.From;
                o.To = newGauge.To;
                o.Label1 = newGauge.Label1;
                o.Label2 = newGauge.Label2;
                o.BackColor = newGauge.BackColor;
                return o;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }

        /// <summary>
        /// setupGauge supplies the handlers, menu and defaults. SetGauge then applies the model's
        /// general settings, and the synchroscope-specific values are copied back from the model
        /// before the tooltip is attached on the current form.
        /// </summary>
        internal Gauge GetGauge(gaugeObject b, Helper o)
        {
            try
            {
                Gauge gauge = setupGauge(o);

                b.SetGauge(gauge);
                gauge.Value = b.Value;
                gauge.ArrowColor = b.ArrowColor;
                gauge.FillColor = b.FillColor;
                gauge.From = b.From;
                gauge.To = b.To;
                gauge.Label1 = b.Label1;
                gauge.Label2 = b.Label2;
                gauge.BackColor = b.BackColor;
                b.SetDefaultValue(92, 10, 10, 1, 12, DBC1GaugePointerShape.Thumb);
                b.SetTooltip(gauge, o.CurrentForm);
                return gauge;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }

        /// <summary>
        /// Gives the control a fresh Guid Tag, which setupObject turns into the model Id. The
        /// defaults are 270 by 270, value 0 on a 0 to 100 scale, and a From -10 to To 20 span
        /// labelled SLOW and FAST. Mouse and focus events go to the Helper.
        /// </summary>
        private Gauge setupGauge(Helper o, Point pastePoint = default(Point), bool bPaste = false)
        {
            try
            {
                var gauge = new Gauge();
                gauge.Tag = Guid.NewGuid().ToString();
                gauge.Location = new System.Drawing.Point(bPaste ? pastePoint.X : 50, bPaste ? pastePoint.Y : 50);
                gauge.Size = new System.Drawing.Size(270, 270);
                gauge.MinValue = (double)0;
                gauge.MaxValue = (double)100;
                gauge.CalcMinValue = (double)0;
                gauge.CalcMaxValue = (double)100;
                gauge.Value = (double)0;
                gauge.BackColor = System.Drawing.Color.FromName("White");
                gauge.IntervalLabel = (double)10;
                gauge.IntervalMarks1 = (double)10;
                gauge.IntervalMarks2 = (double)1;
                gauge.PointerColor = ColorTranslator.FromHtml("#03323C");
                gauge.PointerColor1 = ColorTranslator.FromHtml("#00C000");
                gauge.PointerColor2 = ColorTranslator.FromHtml("#00C0C0");
                gauge.Marks1Color = ColorTranslator.FromHtml("#03323C");
                gauge.Marks2Color = ColorTranslator.FromHtml("#03323C");
                gauge.LabelColor = ColorTranslator.FromHtml("#03323C");
                
                gauge.PointerShape = DBC1GaugePointerShape.Thumb;
                gauge.FontSize = (double)12;
                gauge.PointerLength = 92;
                gauge.ArrowColor = ColorTranslator.FromHtml("#C0FFC0");
                gauge.FillColor = ColorTranslator.FromHtml("#80FF80");
                gauge.From = -10;
                gauge.To = 20;
                gauge.Label1 = "SLOW";
                gauge.Label2 = "FAST";

                gauge.MouseMove += new MouseEventHandler(o.OnMouseMove);
                gauge.MouseDown += new MouseEventHandler(o.OnMouseDown);
                gauge.MouseUp += new MouseEventHandler(o.OnMouseUp);
                gauge.GotFocus += new EventHandler(o.GotFocus);
                gauge.LostFocus += new EventHandler(o.LostFocus);
                gauge.ContextMenuStrip = createContextMenuStrip(o);
                return gauge;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }
    }
}
