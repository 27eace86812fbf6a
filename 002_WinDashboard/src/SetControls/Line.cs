/*
 * Creates, rebuilds and removes line controls on the active dashboard page, keeping each on-screen
 * UserControls.Line paired with a Dashboard.Line model whose Id equals the control's Tag. Create
 * builds a fresh control through setupLine, derives the model with setupObject, then either copies
 * a pasted source into it or records an undo entry. It then registers the model in the page's
 * Lines, ZOrderDisplay and ControlNames lists before adding the control to the panel. Recreate and
 * GetLine rebuild a control from a stored model, and Delete removes the control, its model and the
 * helper-tracked references. Each public step catches exceptions, shows them through
 * Global.ErrorMessageBox and returns null where a result is expected.
 */
using HwParameters;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinDashboard.Dashboard;
using WinDashboard.Dashboard.Enums;
using WinDashboard.HelperControls.Enums;
using WinDashboard.Properties;
using WinDashboard.UserControls;

namespace WinDashboard.SetControls
{
    class Line
    {
        /// <summary>
        /// Returns the new control, or null if any step throws. A non-null dashObjCopy turns this
        /// into a paste; bClone only suppresses making the new line the current selection.
        /// </summary>
        internal UserControls.Line Create(Helper o, LineTypes lineType, Dashboard.Line dashObjCopy = null, bool bClone = false)
        {
            try
            {
                Pages activePanel = o.FindActivePage()[Global.StandardPanelListIndex];
                bool bPaste = dashObjCopy != null;
                Point point = Functions.SetMatchedLocation(activePanel, ObjectType.Line);
                // A paste lands at the source location shifted by Global.pastePoint, e.g. a source
                // at (40,60) with a pastePoint of (10,10) gives (50,70); otherwise the position
                // comes from SetMatchedLocation for the Line type.
                Point pastePoint = bPaste ? Point.Add(dashObjCopy.Location, (Size)Global.pastePoint) : point;
                // bPaste is passed as true in both cases, so the computed point is always used and
                // the (50,50) default in setupLine is never reached from here.
                UserControls.Line newLine = setupLine(o, lineType, pastePoint, true);
                Dashboard.Line dashObj = setupObject(newLine);
                dashObj.LineType = lineType;
                DBPanel tabPage = o.FindActivePanel()[Global.StandardPanelListIndex];
                //
                // check if back copy
                //
                if (dashObjCopy != null)
                {
                    dashObjCopy.Copy(ref dashObj);
                    dashObj.Update(newLine, bPaste);
                    Functions.SetDashObjName(activePanel, dashObj);
                    // The control sits in panel coordinates, but the model keeps
                    // scroll-independent coordinates; WinForms reports AutoScrollPosition as
                    // negative offsets, so a control at (50,70) on a panel scrolled to (0,-200) is
                    // stored as (50,270).
                    dashObj.Location = dashObj.Location - new Size(tabPage.AutoScrollPosition);
                }
                else
                {
                    // Scrolling to the origin makes panel and content coordinates coincide, which
                    // is why this branch needs no subtraction like the paste branch.
                    tabPage.AutoScrollPosition = new Point(0, 0);
                    Global.selectionType = SelectionType.Create;
                    Functions.SetDashObjName(activePanel, dashObj);
                    // Only newly created lines record an undo entry here; the paste branch does
                    // not.
                    Global.ActivePage.UnDoObject.InsertUndoRedo(dashObj, activePanel.Id, newLine.Tag.ToString());
                }
                //
                // Add to activePage
                //
                activePanel.Lines.Add(dashObj);
                activePanel.ZOrderDisplay.Add(dashObj.Id);
                activePanel.ControlNames.Add(dashObj.ControlName);
                //
                // Add control to Panel
                //
                tabPage.Controls.Add(newLine);
                // Clones leave the existing selection alone.
                if (!bClone)
                {
                    o.SetSelection(newLine);
                }
                newLine.BringToFront();
                newLine.Focus();
                tabPage.Update();
                return newLine;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }
        /// <summary>
        /// Rebuilds a control from the model held in a DashObjectChange. The page lists and the
        /// panel are only updated when the active panel shows the change's page; otherwise the
        /// control is returned without being added anywhere.
        /// </summary>
        internal Control Recreate(Helper o, DashObjectChange dashObjChange)
        {
            try
            {
                DBPanel tabPage = o.FindActivePanel()[Global.StandardPanelListIndex];
                Dashboard.Line dashObj = (Dashboard.Line)dashObjChange.dashObject;
                UserControls.Line newLine = this.GetLine(dashObj, o);
                // The inverse of the conversion in Create: a stored (50,270) on a panel scrolled
                // to (0,-200) is placed at (50,70).
                newLine.Location = Point.Add(dashObj.Location, (Size)tabPage.AutoScrollPosition);
                Pages activePage = Global.MainDashboard.PageList.Where(x => x.Id == dashObjChange.pageId).FirstOrDefault();
                if (tabPage.Tag.ToString() == dashObjChange.pageId)
                {
                    activePage.Lines.Add(dashObj);
                    activePage.ZOrderDisplay.Add(dashObj.Id);
                    activePage.ControlNames.Add(dashObj.ControlName);
                    tabPage.Controls.Add(newLine);
                    newLine.BringToFront();
                    tabPage.Update();
                    tabPage.ScrollControlIntoView(newLine);
                }
                return newLine;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }
        /// <summary>
        /// Builds the right-click menu: a bold title item followed by separator-divided groups for
        /// front/back, delete/cut/copy/paste plus align, conditions, and properties. The title item
        /// is handed to every DBMenuStrip builder.
        /// </summary>
        private ContextMenuStrip createContextMenuStrip(Helper o)
        {
            DBMenuStrip mDBMenuStrip = new DBMenuStrip(o);
            ContextMenuStrip mContextMenuStrip = new ContextMenuStrip();
            ToolStripMenuItem mControlsToolStripMenuItem = new ToolStripMenuItem();
            mControlsToolStripMenuItem.Text = Resources.Line;
            mControlsToolStripMenuItem.Font = new Font(mControlsToolStripMenuItem.Font.FontFamily,
                mControlsToolStripMenuItem.Font.Size, FontStyle.Bold);
            mContextMenuStrip.Items.Add(mControlsToolStripMenuItem);
            var menuItemBreak = new ToolStripSeparator();
            mContextMenuStrip.Items.Add(menuItemBreak);
            mDBMenuStrip.MenuFrontBack(mControlsToolStripMenuItem, ref mContextMenuStrip);
            menuItemBreak = new ToolStripSeparator();
            mContextMenuStrip.Items.Add(menuItemBreak);
            mDBMenuStrip.MenuDeleteCutCopyPaste(mControlsToolStripMenuItem, ref mContextMenuStrip);
            mDBMenuStrip.MenuAlign(mControlsToolStripMenuItem, ref mContextMenuStrip);
            menuItemBreak = new ToolStripSeparator();
            mContextMenuStrip.Items.Add(menuItemBreak);
            mDBMenuStrip.MenuConditions(mControlsToolStripMenuItem, ref mContextMenuStrip);
            menuItemBreak = new ToolStripSeparator();
            mContextMenuStrip.Items.Add(menuItemBreak);
            mDBMenuStrip.MenuProperties(mControlsToolStripMenuItem, ref mContextMenuStrip);
            //
            // Add event for when the context menur item being open
            //
            mContextMenuStrip.Opening += mDBMenuStrip.OnSubMenuOpening;
            return mContextMenuStrip;
        }
        internal static void Delete(UserControls.Line obj, Helper o)
        {
            try
            {
                // A control that is not inside any DBPanel is left untouched.
                DBPanel mDBPanel = Functions.FindPanelOfControl(obj);
                if (mDBPanel == null)
                {
                    return;
                }
                // The page is found through the panel's Tag and the model through the control's
                // Tag, relying on the Tag/Id pairing set up at creation.
                Pages mActivePage = Global.MainDashboard.PageList.Where(n => n.Id == mDBPanel.Tag.ToString())
                        .FirstOrDefault();
                Dashboard.Line mRemoveItem = mActivePage.Lines.Where(i => i.Id == obj.Tag.ToString()).FirstOrDefault();
                //
                // Remove the control from the Panel
                //
                mDBPanel.Controls.Remove(obj);

                //
                // Remove item from LineList
                //
                mActivePage.Lines.Remove(mRemoveItem);
                //
                // Remove all related objects from the ZOrderDisplay
                //
                o.RemoveAllReferences(mRemoveItem, mDBPanel, mActivePage);
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }
        /// <summary>
        /// Copies the control's Tag, color, width, location and size into a new model; LineType is
        /// not set here, so Create assigns it immediately afterwards.
        /// </summary>
        private Dashboard.Line setupObject(UserControls.Line newLine)
        {
            try
            {
                Dashboard.Line mLine = new Dashboard.Line
                {
                    Id = newLine.Tag.ToString(),
                    Type = ObjectType.Line,
                    LineColor = newLine.LineColor,
                    LineWidth = newLine.LineWidth,
                    Location = newLine.Location,
                    Size = newLine.Size
                };
                return mLine;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }
        internal UserControls.Line GetLine(Dashboard.Line b, Helper o)
        {
            try
            {
                // setupLine gives the control a fresh Guid and default geometry; both are
                // overwritten below so the control matches the stored model.
                UserControls.Line mLine = setupLine(o, b.LineType);
                mLine.Tag = b.Id;
                mLine.Location = b.Location;
                // A line stored as horizontal but taller than it is wide, e.g. size (6,101), is
                // reclassified as vertical; this changes the model itself as well as the control.
                if (b.LineType == LineTypes.Horiz & b.Size.Width < b.Size.Height)
                {
                    b.LineType = LineTypes.Vert;
                }
                mLine.Size = b.Size;
                mLine.LineWidth = b.LineWidth;
                mLine.LineColor = b.LineColor;
                mLine.LineType = b.LineType;
                b.SetTooltip(mLine, o.CurrentForm);
                return mLine;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }
        //
        // Set up the frame for existing dashObject
        //
        private UserControls.Line setupLine(Helper o, LineTypes lineType, Point pastePoint = new Point(), bool bPaste = false)
        {
            try
            {
                // New lines start black, width 5, sized by type (horizontal 101x6, vertical 5x100,
                // other 100x100); any other LineTypes value keeps the control's default size.
                UserControls.Line mLine = new UserControls.Line();
                mLine.Tag = Guid.NewGuid().ToString();
                // Without bPaste the pastePoint argument is ignored and the line starts at
                // (50,50).
                mLine.Location = new Point(bPaste ? pastePoint.X : 50, bPaste ? pastePoint.Y : 50);
                mLine.LineColor = Color.Black;
                mLine.LineWidth = 5;
                mLine.LineType = lineType;
                switch (lineType)
                {
                    case LineTypes.Horiz:
                        mLine.Size = new Size(101, 6);
                        break;
                    case LineTypes.Vert:
                        mLine.Size = new Size(5, 100);
                        break;
                    case LineTypes.Other:
                        mLine.Size = new Size(100, 100);
                        break;
                }
                // Mouse and focus events are routed to the helper, which handles dragging and
                // selection for all dashboard controls.
                mLine.MouseMove += o.OnMouseMove;
                mLine.MouseDown += o.OnMouseDown;
                mLine.MouseUp += o.OnMouseUp;
                mLine.GotFocus += o.GotFocus;
                mLine.ContextMenuStrip = createContextMenuStrip(o);
                return mLine;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }
    }
}
