/*
 * Builds, restores and deletes the rectangle dashboard element, pairing a UserControls.Rectangle
 * with a Dashboard.Rectangle model that shares its Guid Tag as Id. Create and Recreate get their
 * control from setupRectangle, which sets a black 5-wide outline, a transparent fill, a 100x100
 * size, the Helper mouse and focus handlers and a context menu. Created objects join the active
 * page's Rectangles, ZOrderDisplay and ControlNames lists and the active DBPanel. Recreate does
 * the same for a stored object only when its page is shown. Delete removes the control and its
 * model and hands the remaining cleanup to Helper.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinDashboard.Dashboard;
using WinDashboard.UserControls;
using WinDashboard.HelperControls.Enums;

namespace WinDashboard.SetControls
{
    class Rectangle
    {
        /// <summary>
        /// Creates a fresh rectangle, or a pasted one from dashObjCopy; bClone only stops
        /// selection. Returns the placed control, or null after an error.
        /// </summary>
        internal UserControls.Rectangle Create(Helper o, Dashboard.DrawObject dashObjCopy = null, bool bClone = false)
        {
            try
            {

                Pages activePage = o.FindActivePage()[Global.StandardPanelListIndex];

                bool bPaste = dashObjCopy != null ? true : false;

                // Used only for a fresh rectangle; a paste takes the source location shifted by
                // Global.pastePoint.
                Point pastePoint = Functions.SetMatchedLocation(activePage, ObjectType.Rectangle);

                Point point = bPaste ? Point.Add(dashObjCopy.Location, new Size(Global.pastePoint)) : pastePoint;

                // bPaste is always true here, so point replaces the (50,50) default.
                var newTb = setupRectangle(o, point, true);

                // setupObject builds a Dashboard.Rectangle but returns it as DrawObject, which is
                // why it is cast back before being added to Rectangles.
                var newObj = setupObject(newTb);

                DBPanel activePanel = o.FindActivePanel()[Global.StandardPanelListIndex];

                if (dashObjCopy != null)
                {
                    dashObjCopy.Copy(ref newObj);

                    newObj.Update(newTb, bPaste);

                    // Converts the on-screen location to a scroll-independent one: with
                    // AutoScrollPosition (0,-40), a control at (10,10) is stored at (10,50).
                    newObj.Location -= new Size(activePanel.AutoScrollPosition);

                    Functions.SetDashObjName(activePage, newObj);
                }
                else
                {
                    // With the scroll at the origin, the on-screen and stored locations match for
                    // a fresh rectangle.
                    activePanel.AutoScrollPosition = new Point(0, 0);
                    Global.selectionType = SelectionType.Create;

                    Functions.SetDashObjName(activePage, newObj);
                }

                activePage.Rectangles.Add((Dashboard.Rectangle)newObj);

                activePage.ZOrderDisplay.Add(newObj.Id);

                activePage.ControlNames.Add(newObj.ControlName);

                activePanel.Controls.Add(newTb);

                // Only fresh rectangles get an undo entry here, and only once the control is on
                // the panel.
                if (dashObjCopy == null)
                {
                    Global.ActivePage.UnDoObject.InsertUndoRedo(newObj, activePage.Id, newTb.Tag.ToString());
                }

                // Clones are not selected.
                if (!bClone)
                {
                    o.SetSelection(newTb);
                }
                // BringToFront acts only once the control has a parent, so it comes after
                // Controls.Add.
                newTb.BringToFront();
                newTb.Focus();
                activePanel.Update();

                return newTb;
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds the control stored in dashObjChange. It is attached only when its page is
        /// displayed, and the unattached control is returned otherwise.
        /// </summary>
        internal Control Recreate(Helper o, DashObjectChange dashObjChange)
        {
            try
            {
                DBPanel activePanel = o.FindActivePanel()[Global.StandardPanelListIndex];

                Dashboard.Rectangle copy = (Dashboard.Rectangle)dashObjChange.dashObject;

                var newTb = GetRect(copy, o);

                // Adds the scroll offset back to the stored location, the reverse of Create.
                newTb.Location = Point.Add(copy.Location, new Size(activePanel.AutoScrollPosition));

                Pages displayedPage = Global.MainDashboard.PageList.Where(x => x.Id == dashObjChange.pageId).FirstOrDefault();

                // The page shown is identified by the active panel's Tag.
                if (activePanel.Tag.ToString() == dashObjChange.pageId)
                {
                    displayedPage.Rectangles.Add(copy);

                    displayedPage.ZOrderDisplay.Add(copy.Id);
                    displayedPage.ControlNames.Add(copy.ControlName);

                    activePanel.Controls.Add(newTb);
                    newTb.BringToFront();
                    activePanel.Update();
                    // Brings the restored rectangle into view.
                    activePanel.ScrollControlIntoView(newTb);
                }

                return newTb;
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }
        }

        /// <summary>
        /// Gives every rectangle its own menu: a bold heading, then groups split by separators for
        /// front/back, editing with align, conditions and properties.
        /// </summary>
        private ContextMenuStrip createContextMenuStrip(Helper o)
        {
            var dbMenuStrip = new DBMenuStrip(o);

            var cMS = new ContextMenuStrip();

            ToolStripMenuItem heading = new ToolStripMenuItem();
            heading.Text = Properties.Resources.Rectangle;
            heading.Font = new Font(heading.Font.FontFamily, heading.Font.Size, FontStyle.Bold);

            cMS.Items.Add(heading);
            cMS.Items.Add(new ToolStripSeparator());

            dbMenuStrip.MenuFrontBack(heading, ref cMS);

            cMS.Items.Add(new ToolStripSeparator());

            dbMenuStrip.MenuDeleteCutCopyPaste(heading, ref cMS);
            dbMenuStrip.MenuAlign(heading, ref cMS);

            cMS.Items.Add(new ToolStripSeparator());

            dbMenuStrip.MenuConditions(heading, ref cMS);

            cMS.Items.Add(new ToolStripSeparator());

            dbMenuStrip.MenuProperties(heading, ref cMS);

            cMS.Opening += dbMenuStrip.OnSubMenuOpening;
            return cMS;
        }

        /// <summary>
        /// Removes the control from its DBPanel and its model from the page matched by the panel's
        /// Tag; a control that has no panel is ignored.
        /// </summary>
        internal static void Delete(UserControls.Rectangle obj, Helper o)
        {
            try
            {
                DBPanel activePanel = Functions.FindPanelOfControl(obj);

                if (activePanel == null)
                    return;

                Pages activePage = Global.MainDashboard.PageList.Where(n => n.Id == activePanel.Tag.ToString()).FirstOrDefault();

                var pageTb = activePage.Rectangles.Where(i => i.Id == obj.Tag.ToString()).FirstOrDefault();

                activePanel.Controls.Remove(obj);
                activePage.Rectangles.Remove(pageTb);

                // Helper clears any other references to the removed rectangle.
                o.RemoveAllReferences(pageTb, activePanel, activePage);
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
            }
        }

        /// <summary>
        /// Copies the control's default colours, width, location and size into a new model whose Id
        /// is the control's Tag.
        /// </summary>
        private Dashboard.DrawObject setupObject(UserControls.Rectangle newRect)
        {
            try
            {
                var newObj = new Dashboard.Rectangle
                {
                    Id = newRect.Tag.ToString(),
                    Type = ObjectType.Rectangle,
                    LineColor = newRect.LineColor,
                    LineWidth = newRect.LineWidth,
                    FillColor = newRect.FillColor,
                    Location = newRect.Location,
                    Size = newRect.Size
                };

                return newObj;
            }

            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }
        }

        /// <summary>
        /// Applies a stored model to a default control; drawObject must be a Dashboard.Rectangle
        /// for the casts to succeed. The Tag becomes the model Id so that Delete can match it
        /// later.
        /// </summary>
        internal UserControls.DrawControl GetRect(Dashboard.DrawObject drawObject, Helper o)
        {
            try
            {
                var newTb = setupRectangle(o);
                newTb.Tag = drawObject.Id;
                newTb.Location = drawObject.Location;
                newTb.Size = drawObject.Size;
                newTb.LineColor = ((Dashboard.Rectangle)drawObject).LineColor;
                newTb.LineWidth = ((Dashboard.Rectangle)drawObject).LineWidth;
                newTb.FillColor = ((Dashboard.Rectangle)drawObject).FillColor;
                drawObject.SetTooltip(newTb, o.CurrentForm);

                return newTb;
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }
        }

        /// <summary>
        /// Places the control at pastePoint when bPaste is set and at (50,50) otherwise.
        /// </summary>
        private UserControls.Rectangle setupRectangle(Helper o, Point pastePoint = new Point(), bool bPaste = false)
        {
            try
            {
                var setupLabel = new UserControls.Rectangle
                {
                    Tag = Guid.NewGuid().ToString(),
                };
                setupLabel.Location = new Point(bPaste ? pastePoint.X : 50, bPaste ? pastePoint.Y : 50);
                setupLabel.LineColor = Color.Black;
                setupLabel.FillColor = Color.Transparent;
                // The control's own background is transparent as well, so only the fill and the
                // outline are visible.
                setupLabel.BackColor = Color.Transparent;
                setupLabel.LineWidth = 5;
                setupLabel.Size = new Size(100, 100);

                setupLabel.MouseMove += o.OnMouseMove;
                setupLabel.MouseDown += o.OnMouseDown;
                setupLabel.MouseUp += o.OnMouseUp;
                // Unlike the mouse events, GotFocus is also sent on to Helper.
                setupLabel.GotFocus += o.GotFocus;

                setupLabel.ContextMenuStrip = createContextMenuStrip(o);
                return setupLabel;
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }
        }
    }
}
