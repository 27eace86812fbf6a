/*
 * Builds, restores and removes on/off switch controls on a dashboard page, keeping the page's
 * OnOffs list, z-order and control names in step with the panel. Create builds the control through
 * setupOnOff and its record through setupObject, then copies a source record over it when pasting.
 * Recreate restores a control from a change record through GetOnOff. Delete finds the record again
 * by matching the control's Tag to the record's Id. Errors are shown through
 * Global.ErrorMessageBox, and the methods then return null or simply return.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using WinDashboard;
using WinDashboard.UserControls;
using WinDashboard.HelperControls;
using Enums = WinDashboard.HelperControls.Enums;
using WinDashboard.Dashboard;
using WinDashboard.Properties;
using System.Drawing;
using System.Collections.Generic;
using C1.C1Zip;
using System.Xml.Linq;
namespace WinDashboard.SetControls
{
    internal class OnOff
    {

        //-----------------------------------------------------------------------------------------------------
        internal WinDashboard.UserControls.OnOff Create(Helper o, WinDashboard.Dashboard.OnOff dashObjCopy = null, bool bClone = false)
        {
            // Creates a switch on the active page at a matched location, or at dashObjCopy's
            // location offset by Global.pastePoint when pasting. bClone only suppresses selecting
            // the new control; null is returned after an error is shown.
            try
            {
                Pages pages = o.FindActivePage()[Global.StandardPanelListIndex];
                bool bPaste = dashObjCopy != null;
                Point MatchedLocation = Functions.SetMatchedLocation(pages, ObjectType.OnOff);
                Point pasteLocation = bPaste ? Point.Add(dashObjCopy.Location, (Size)Global.pastePoint) :
                                 MatchedLocation;
                // bPaste is passed as true so the computed location replaces the default (50, 50).
                WinDashboard.UserControls.OnOff newOnOff = setupOnOff(o, pasteLocation, true);
                Dashboard.OnOff newOnOffdo = this.setupObject(newOnOff);
                WinDashboard.UserControls.DBPanel actPanel = o.FindActivePanel()[Global.StandardPanelListIndex];
                if (dashObjCopy != null)
                {
                    // Copy overwrites the new record from the source through a ref parameter, and
                    // Update then works with the new control and the paste flag.
                    dashObjCopy.Copy(ref newOnOffdo);
                    
                    newOnOffdo.Update(newOnOff, bPaste);
                    // Stores a scroll-independent location. Example: a control at (60, 30) with
                    // AutoScrollPosition (0, -100) stores (60, 130).
                    newOnOffdo.Location -= new Size(actPanel.AutoScrollPosition);
                    Functions.SetDashObjName(pages, newOnOffdo);
                    newOnOff.IsEnabled = newOnOffdo.Enabled();
                }
                else
                {
                    // A fresh switch resets the scroll to the origin, is named, and gets an undo
                    // entry; the paste branch does neither of the last two here.
                    actPanel.AutoScrollPosition = new Point(0, 0);
                    Global.selectionType = Enums.SelectionType.Create;
                    Functions.SetDashObjName(pages, newOnOffdo);
                    Global.ActivePage.UnDoObject.InsertUndoRedo(newOnOffdo, pages.Id, newOnOff.Tag.ToString());
                }
                // A tree node is created only when the bound view is visible and the record has no
                // parameter number.
                if (Global.bBoundVisible && newOnOffdo.ParameterNumber == null)
                {
                    o.CurrentForm.CreateNode(newOnOffdo.Id, newOnOffdo.Name, newOnOffdo.Type.ToString());
                }

                // These three lists are filled together; Recreate adds the same entries.
                pages.OnOffs.Add(newOnOffdo);
                pages.ZOrderDisplay.Add(newOnOffdo.Id);
                pages.ControlNames.Add(newOnOffdo.ControlName);

                actPanel.Controls.Add(newOnOff);
                newOnOff.BringToFront();
                newOnOff.Focus();
                Global.wSearchMask = 2;

                // Clones keep the caller's current selection.
                if(!bClone)
                {
                    o.SetSelection(newOnOff);
                }

                actPanel.Update();

                return newOnOff;
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }
        }
        //-----------------------------------------------------------------------------------------------------
        internal Control Recreate(Helper o, DashObjectChange dashObjChange)
        {
            // Rebuilds a switch from dashObjChange's record. It is registered and placed on the
            // panel only if the active panel's Tag equals the change's page Id; otherwise it is
            // returned unattached.
            try
            {
                UserControls.DBPanel activePanel = o.FindActivePanel()[Global.StandardPanelListIndex];
                WinDashboard.Dashboard.OnOff dashObj = (WinDashboard.Dashboard.OnOff)dashObjChange.dashObject;

                UserControls.OnOff newOnOff = this.GetOnOff(dashObj, o);
                // Converts the stored location back by adding the current AutoScrollPosition.
                // Example: (60, 130) with (0, -100) gives (60, 30).
                newOnOff.Location = Point.Add(dashObj.Location, (Size)activePanel.AutoScrollPosition);

                Pages actPage = Global.MainDashboard.PageList
                         .Where(x => x.Id == dashObjChange.pageId).FirstOrDefault();
                if (activePanel.Tag.ToString() == dashObjChange.pageId)
                {
                    actPage.OnOffs.Add(dashObj);
                    actPage.ZOrderDisplay.Add(dashObj.Id);
                    actPage.ControlNames.Add(dashObj.ControlName);
                    // A parameter-bound record also adds its parameter number to the page and a
                    // light copy to the global list for that page.
                    if (dashObj.Parameter != null)
                    {
                        actPage.AddParams(dashObj.Parameter.lNumber);
                        Global.MainParameters.ActivePageParametersAdd(actPage.Id, dashObj.Parameter.CopyLight());
                    }
                    if (Global.bBoundVisible && dashObj.ParameterNumber == null)
                    {
                        o.CurrentForm.CreateNode(dashObj.Id, dashObj.Name, dashObj.Type.ToString());
                    }

                    activePanel.Controls.Add(newOnOff);
                    newOnOff.BringToFront();
                    activePanel.Update();
                    // Scrolls so the restored switch is visible.
                    activePanel.ScrollControlIntoView(newOnOff);
                }

                return newOnOff;
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }
        }
        //-----------------------------------------------------------------------------------------------------
        private ContextMenuStrip createContextMenuStrip(Helper o)
        {
            // Builds a separate menu per switch. The bold title item comes first, then
            // separator-divided groups for front/back, delete/cut/copy/paste with align,
            // conditions and properties. Opening is handled by the same DBMenuStrip instance.
            DBMenuStrip dbMenuStrip = new DBMenuStrip(o);
            ContextMenuStrip menueLabel = new ContextMenuStrip();
            ToolStripMenuItem TagFlowLayoutPanel;
            ToolStripSeparator separator;


            // Tag menu item
            TagFlowLayoutPanel = new ToolStripMenuItem();
            TagFlowLayoutPanel.Text = Resources.OnOff;
            TagFlowLayoutPanel.Font = new Font(TagFlowLayoutPanel.Font.FontFamily, TagFlowLayoutPanel.Font.Size, FontStyle.Bold);
            menueLabel.Items.Add(TagFlowLayoutPanel);

            separator = new ToolStripSeparator();
            menueLabel.Items.Add(separator);

            dbMenuStrip.MenuFrontBack(TagFlowLayoutPanel, ref menueLabel);

            separator = new ToolStripSeparator();
            menueLabel.Items.Add(separator);

            dbMenuStrip.MenuDeleteCutCopyPaste(TagFlowLayoutPanel, ref menueLabel);

            dbMenuStrip.MenuAlign(TagFlowLayoutPanel, ref menueLabel);

            separator = new ToolStripSeparator();
            menueLabel.Items.Add(separator);

            dbMenuStrip.MenuConditions(TagFlowLayoutPanel, ref menueLabel);

            separator = new ToolStripSeparator();
            menueLabel.Items.Add(separator);

            dbMenuStrip.MenuProperties(TagFlowLayoutPanel, ref menueLabel);

            menueLabel.Opening += new System.ComponentModel.CancelEventHandler(dbMenuStrip.OnSubMenuOpening);

            return menueLabel;
        }
        //-----------------------------------------------------------------------------------------------------
        internal static void Delete(UserControls.OnOff obj, Helper o)
        {
            // Returns without change when the switch is on no panel. Otherwise the page is found
            // by the panel's Tag and the record by the switch's Tag; the control is removed before
            // the record, and RemoveAllReferences cleans up the rest.
            try
            {
                UserControls.DBPanel activePanel = Functions.FindPanelOfControl(obj);
                if (activePanel == null)
                {
                    return;
                }
                Pages actPage = Global.MainDashboard.PageList
                         .Where(n => n.Id == activePanel.Tag.ToString()).FirstOrDefault();

                WinDashboard.Dashboard.OnOff dashObject = actPage.OnOffs
                    .Where(i => i.Id == obj.Tag.ToString()).FirstOrDefault();
                activePanel.Controls.Remove(obj);

                actPage.OnOffs.Remove(dashObject);
                o.RemoveAllReferences(dashObject, activePanel, actPage);
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
            }
        }
        //-----------------------------------------------------------------------------------------------------
        private WinDashboard.Dashboard.OnOff setupObject(UserControls.OnOff newOnOff)
        {
            // The record's size is fixed at 42x42 whatever the control's size is, and On copies
            // the control's Value, which setupOnOff leaves false.
            try
            {
                return new Dashboard.OnOff
                {
                    Id = newOnOff.Tag.ToString(),
                    Type = Dashboard.ObjectType.OnOff,
                    Location = newOnOff.Location,
                    BackColor = newOnOff.BackColorUC,
                    On = newOnOff.Value,
                    Size = new Size(42, 42)
                };
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }
        }
        //-----------------------------------------------------------------------------------------------------
        internal UserControls.OnOff GetOnOff(Dashboard.OnOff l, Helper o)
        {
            // Restores a switch from its record, replacing setupOnOff's Guid tag with the record's
            // Id.
            try
            {
                UserControls.OnOff newOnOff = this.setupOnOff(o);
                newOnOff.Tag = l.Id;
                newOnOff.Location = l.Location;
                // A back colour whose Name is "0" is replaced by white, and the change is written
                // into the record itself, not only the control.
                if(l.BackColor.Name == "0")
                {
                    l.BackColor = Color.White;
                }
                newOnOff.BackColorUC = l.BackColor;
                // The stored size is used as is, without the two-pixel margin used for numeric
                // edits.
                newOnOff.Size = l.Size;
                newOnOff.IsEnabled = l.Enabled();
                // Value is set after setupOnOff has attached ValueChanged, so o.OffValueChanged
                // runs if the control raises that event on assignment.
                newOnOff.Value = l.On;
                l.SetTooltip(newOnOff, o.CurrentForm);
                return newOnOff;
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }
        }
        //-----------------------------------------------------------------------------------------------------
        private UserControls.OnOff setupOnOff(Helper o, Point pastePoint = default(Point), bool bPaste = false)
        {
            // Creates a switch with a new Guid tag, value false, disabled and white. pastePoint is
            // used only when bPaste is true, otherwise (50, 50).
            try
            {
                UserControls.OnOff newOnOff = new UserControls.OnOff();
                newOnOff.Tag = Guid.NewGuid().ToString();
                newOnOff.Location = new Point(bPaste ? pastePoint.X : 50, bPaste ? pastePoint.Y : 50);
                newOnOff.Value = false;
                newOnOff.IsEnabled = false;
                newOnOff.BackColorUC = Color.White;

                // Mouse, focus and value events are routed to Helper handlers; unlike the numeric
                // edit, no key or Leave handlers are attached.
                newOnOff.MouseMove += new System.Windows.Forms.MouseEventHandler(o.OnMouseMove);
                newOnOff.MouseDown += new System.Windows.Forms.MouseEventHandler(o.OnMouseDown);
                newOnOff.MouseUp += new System.Windows.Forms.MouseEventHandler(o.OnMouseUp);
                newOnOff.GotFocus += new System.EventHandler(o.GotFocus);
                newOnOff.ValueChanged += new System.EventHandler(o.OffValueChanged);
                newOnOff.ContextMenuStrip = this.createContextMenuStrip(o);

                return newOnOff;
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }
        }
        //-----------------------------------------------------------------------------------------------------
    }
}
