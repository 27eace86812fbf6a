/*
 * Builds, rebuilds and removes the ParameterTextBox controls that show Dashboard.Textbox objects
 * on a dashboard panel, and keeps the owning page's lists in step with them. Create gets a styled
 * control from setupTextbox and a matching model from setupObject. It then fills that model from a
 * pasted object or records an undo entry for a new one, and registers both on the page and panel.
 * Recreate rebuilds a control from a saved change through GetTextbox, and Delete undoes the
 * registration. Most methods catch exceptions, show them with Global.ErrorMessageBox and return
 * null where they return a value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinDashboard.Dashboard;
using WinDashboard.HelperControls.Enums;
using WinDashboard.Properties;
using WinDashboard.UserControls;

namespace WinDashboard.SetControls
{
    /// <summary>
    /// The name matches the model type Dashboard.Textbox, so the model is always written with the
    /// Dashboard. or global:: prefix inside this class.
    /// </summary>
    class Textbox
    {
        // Create textbox
        internal ParameterTextBox Create(Helper o, global::WinDashboard.Dashboard.Textbox dashObjCopy = null, bool bClone = false)
        {
            try
            {
                Pages page = o.FindActivePage()[Global.StandardPanelListIndex];
                bool bPaste = dashObjCopy != null;
                // A new textbox is placed at the point SetMatchedLocation picks; a paste is offset
                // from the copied location, e.g. a copy at (100,40) with a pastePoint of (10,10)
                // lands at (110,50).
                var matchPoint = Functions.SetMatchedLocation(page, ObjectType.Textbox);
                var pastePoint = bPaste ? Point.Add(dashObjCopy.Location, (Size)Global.pastePoint) : matchPoint;

                // bPaste is passed as true in both cases so the location is always the computed
                // pastePoint, never the (50,50) default.
                ParameterTextBox newTb = setupTextbox(o, pastePoint, true);
                Dashboard.Textbox newDashObject = setupObject(newTb);
                DBPanel thisPanel = o.FindActivePanel()[Global.StandardPanelListIndex];
                // The control and its model point at each other from here on; later property
                // changes go through DashObject.
                newTb.DashObject = newDashObject;

                //For Paste -- Read from memory dashboard object
                if (dashObjCopy != null)
                {
                    // Copy fills newDashObject from the clipboard object through the ref, then
                    // Update pushes those values back onto newTb.
                    dashObjCopy.Copy(ref newDashObject);
                    newDashObject.Update(newTb, bPaste);
                    // The model stores locations without scrolling. AutoScrollPosition is negative
                    // when scrolled, so at scroll (0,-200) a control at y 50 is saved as y 250;
                    // Recreate adds the scroll back.
                    newDashObject.Location -= new Size(thisPanel.AutoScrollPosition);
                    Functions.SetDashObjName(page, newDashObject);
                    newTb.IsEnabled = newDashObject.Enabled();
                }
                else
                {
                    //For Click New  -- Read from newly created UserControl
                    thisPanel.AutoScrollPosition = new Point(0, 0);
                    Global.selectionType = SelectionType.Create;
                    Functions.SetDashObjName(page, newDashObject);
                    // Only a fresh creation gets an undo entry here; a paste does not.
                    Global.ActivePage.UnDoObject.InsertUndoRedo(newDashObject, page.Id, newTb.Tag.ToString());
                }

                // A node is created only while the bound view is visible and the object has no
                // ParameterNumber.
                if (Global.bBoundVisible && newDashObject.ParameterNumber == null) { o.CurrentForm.CreateNode(newDashObject.Id, newDashObject.Name, newDashObject.Type.ToString()); }
                // The object is registered in three page lists; Delete removes it from Textboxes
                // and leaves the others to RemoveAllReferences.
                page.Textboxes.Add(newDashObject);
                page.ZOrderDisplay.Add(newDashObject.Id);
                page.ControlNames.Add(newDashObject.ControlName);
                Global.wSearchMask = 1;
                thisPanel.Controls.Add(newTb);
                // Clones are added without changing the current selection.
                if (!bClone) o.SetSelection(newTb);
                newTb.BringToFront();
                newTb.Focus();
                thisPanel.Update();
                return newTb;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                // Callers get null on any failure and must check for it.
                return null;
            }
        }

        // Recreate control from saved dashobject
        internal Control Recreate(Helper o, DashObjectChange dashObjChange)
        {
            try
            {
                DBPanel activePanel = o.FindActivePanel()[Global.StandardPanelListIndex];
                // A change holding another object type makes this cast throw, which ends in the
                // catch below.
                global::WinDashboard.Dashboard.Textbox tmp = (global::WinDashboard.Dashboard.Textbox)dashObjChange.dashObject;

                ParameterTextBox newTb = GetTextbox(tmp, o);
                // Converts the unscrolled stored location back to panel coordinates using the
                // current scroll offset.
                newTb.Location = Point.Add(tmp.Location, (Size)activePanel.AutoScrollPosition);
                Pages updPage = Global.MainDashboard.PageList.Where(x => x.Id == dashObjChange.pageId).FirstOrDefault();

                //for undo/redo
                if (activePanel.Tag.ToString() == dashObjChange.pageId)
                {
                    // Only when the active panel shows the change's page is the object registered
                    // and the control placed; otherwise the built control is returned without
                    // being added.
                    updPage.Textboxes.Add(tmp);
                    updPage.ZOrderDisplay.Add(tmp.Id);
                    updPage.ControlNames.Add(tmp.ControlName);

                    if (tmp.Parameter != null)
                    {
                        // A bound parameter is registered on the page and with the global
                        // parameter set at Standart priority.
                        updPage.AddParams(tmp.Parameter.lNumber);
                        Global.MainParameters.ActivePageParametersAdd(updPage.Id, (tmp.Parameter.CopyLight(HwParameters.priorityType.Standart)));
                    }

                    if (Global.bBoundVisible && tmp.ParameterNumber == null)
                    {
                        o.CurrentForm.CreateNode(tmp.Id, tmp.Name, tmp.Type.ToString());
                    }

                    activePanel.Controls.Add(newTb);
                    newTb.BringToFront();
                    activePanel.Update();
                    // Scrolls so that the restored control is visible after undo or redo.
                    activePanel.ScrollControlIntoView(newTb);
                }
                return newTb;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }

        // Context menu --> different options depending on type of control
        ContextMenuStrip createContextMenuStrip(Helper o)
        {
            // Each textbox gets its own menu: a bold caption item, then order, edit, align,
            // condition and property groups split by separators.
            ContextMenuStrip CMS = new ContextMenuStrip();
            ToolStripMenuItem menuStrip;
            ToolStripSeparator ts;
            DBMenuStrip DBmenu = new DBMenuStrip(o);

            // Text box front
            menuStrip = new ToolStripMenuItem();
            menuStrip.Text = Resources.Textbox;
            menuStrip.Font = new Font(menuStrip.Font.FontFamily, menuStrip.Font.Size, FontStyle.Bold);
            CMS.Items.Add(menuStrip);
            ts = new ToolStripSeparator();
            CMS.Items.Add(ts);

            // Text box other
            DBmenu.MenuFrontBack(menuStrip, ref CMS);
            ts = new ToolStripSeparator();
            CMS.Items.Add(ts);
            DBmenu.MenuDeleteCutCopyPaste(menuStrip, ref CMS);
            DBmenu.MenuAlign(menuStrip, ref CMS);
            ts = new ToolStripSeparator();
            CMS.Items.Add(ts);
            DBmenu.MenuConditions(menuStrip, ref CMS);
            ts = new ToolStripSeparator();
            CMS.Items.Add(ts);
            DBmenu.MenuProperties(menuStrip, ref CMS);
            // The opening handler lets DBMenuStrip adjust the menu items each time the menu is
            // shown.
            CMS.Opening += DBmenu.OnSubMenuOpening;
            return CMS;
        }

        // Delete control
        internal static void Delete(ParameterTextBox obj, Helper o)
        {
            try
            {
                DBPanel activePanel = Functions.FindPanelOfControl(obj);
                // A control that is not on any panel is ignored.
                if (activePanel == null)
                {
                    return;
                }

                // The panel Tag holds the page id, and the control Tag holds the object id set
                // when the control was built.
                Pages updPage = Global.MainDashboard.PageList.Where(n => n.Id == activePanel.Tag.ToString()).FirstOrDefault();
                Dashboard.Textbox tmp = updPage.Textboxes.Where(i => i.Id == obj.Tag.ToString()).FirstOrDefault();
                // The control leaves the panel first, then the model leaves the page, then the
                // remaining references are cleared.
                activePanel.Controls.Remove(obj);
                updPage.Textboxes.Remove(tmp);
                o.RemoveAllReferences(tmp, activePanel, updPage);
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        // Set up dashboard object
        Dashboard.Textbox setupObject(ParameterTextBox newTb)
        {
            try
            {
                // Snapshots the control's current default styling and its Guid tag into a new
                // model object.
                return new Dashboard.Textbox
                {
                    Id = newTb.Tag.ToString(),
                    Type = ObjectType.Textbox,
                    FontSize = newTb.FontUC.Size,
                    Location = newTb.Location,
                    Size = newTb.SizeUC,
                    BorderStyle = newTb.BorderStyleUC,
                    ForeColor = newTb.ForeColor,
                    BackColor = newTb.BackColorUC,
                    TextAlignH = newTb.TextAlignUC,
                    Text = newTb.TextUC,
                    DisabledForeColor = newTb.DisabledForeColorUC
                };
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }

        // Get control from saved information
        internal ParameterTextBox GetTextbox(Dashboard.Textbox tmp, Helper o)
        {
            try
            {
                // The default control's new Guid tag and (50,50) location are replaced by the
                // saved id and location.
                ParameterTextBox newTb = setupTextbox(o);
                newTb.Tag = tmp.Id;
                newTb.Location = tmp.Location;

                // Set font style
                FontStyle fontStyle = FontStyle.Regular;
                // Flags are combined with OR, e.g. Bold and Underline give Bold | Underline.
                if (tmp.Bold) { fontStyle = FontStyle.Bold; }
                if (tmp.Italic) { fontStyle = FontStyle.Italic | fontStyle; }
                if (tmp.Underline) { fontStyle = FontStyle.Underline | fontStyle; }
                if (tmp.Strikeout) { fontStyle = FontStyle.Strikeout | fontStyle; }
                newTb.FontUC = new Font("Microsoft Sans Serif", tmp.FontSize, fontStyle);

                newTb.TextAlignUC = tmp.TextAlignH;

                // The inner box height follows the font. When it differs from the saved height,
                // the control takes the inner height plus 2 and the model takes the inner size;
                // e.g. saved (100,20) with inner height 23 gives a control of (102,25).
                if (newTb.textBox1.Height != tmp.Size.Height)
                {
                    newTb.Size = new Size(tmp.Size.Width + 2, newTb.textBox1.Height + 2);
                    tmp.Size = newTb.textBox1.Size;
                }
                else
                {
                    // The 2 extra pixels in each direction leave room around the inner box.
                    newTb.Size = new Size(tmp.Size.Width + 2, tmp.Size.Height + 2);
                }

                newTb.BorderStyleUC = tmp.BorderStyle;
                newTb.ForeColorUC = tmp.ForeColor;
                newTb.BackColorUC = tmp.BackColor;
                newTb.DisabledForeColorUC = tmp.DisabledForeColor;
                // A DisabledForeColor whose Name is "0", as Color.Empty reports, is replaced in
                // the model by SystemColors.GrayText.
                if (tmp.DisabledForeColor.Name == "0") tmp.DisabledForeColor = SystemColors.GrayText;

                //set dash object to this
                newTb.DashObject = tmp;
                // Read-only and enabled state come from the model's own rules before the text and
                // tooltip are applied.
                newTb.IsReadonly = tmp.Readonly();
                newTb.IsEnabled = tmp.Enabled();
                newTb.SetControlText();
                tmp.SetTooltip(newTb, o.CurrentForm);
                return newTb;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }

        // Set up new control
        ParameterTextBox setupTextbox(Helper o, Point pastePoint = new Point(), bool bPaste = false)
        {
            try
            {
                // Add Textbox to panel and set its styling
                ParameterTextBox newTb = new ParameterTextBox { Tag = Guid.NewGuid().ToString() };
                // Without bPaste the control starts at (50,50).
                newTb.Location = new Point(bPaste ? pastePoint.X : 50, bPaste ? pastePoint.Y : 50);
                newTb.BackColorUC = Color.FromName("White");
                newTb.BorderStyleUC = BorderStyle.Fixed3D;
                newTb.ForeColorUC = Color.FromName("Black");
                newTb.FontUC = new Font("Microsoft Sans Serif", 9F);
                newTb.Size = new Size(102, 23);
                newTb.TextAlignUC = HorizontalAlignment.Right;
                // New controls start disabled with gray disabled text.
                newTb.IsEnabled = false;
                newTb.DisabledForeColorUC = SystemColors.GrayText;
                // Mouse, focus and key events are routed to handlers on the Helper passed in, so
                // the control responds through that Helper.
                newTb.MouseMove += o.OnMouseMove;
                newTb.MouseDown += o.OnMouseDown;
                newTb.MouseUp += o.OnMouseUp;
                newTb.GotFocusUC += o.GotFocus;
                newTb.LeaveUC += o.TextBoxLeave;
                newTb.KeyDownUC += o.TextBoxKeyDown;
                newTb.KeyPressUC += o.TextBoxKeyPress;
                newTb.ContextMenuStrip = createContextMenuStrip(o);
                return newTb;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }
    }
}
