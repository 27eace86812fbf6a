/*
 * Builds, restores and removes numeric edit controls on a dashboard page, keeping the page's
 * record lists in step with the controls on its panel. Create makes a fresh or pasted control
 * through setupNumericUpDown, derives its record with setupObject, and registers both. Recreate
 * rebuilds a control from a stored change record through GetNumericUpDown. Delete removes the
 * control and its record. The control's Tag string and the record's Id are the same value, and
 * every lookup between control and record relies on that. Each method shows exceptions through
 * Global.ErrorMessageBox and returns null (or nothing) instead of throwing.
 */
using System;
using System.Linq;
using System.Windows.Forms;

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
    internal class NumericUpDown
	{
        //-----------------------------------------------------------------------------------------------------
        internal  WinDashboard.UserControls.NumericEdit Create (Helper o, WinDashboard.Dashboard.NumericUpDown dashObjCopy = null, bool bClone = false)
        {
            // Places the control either at a matched free location on the active page or, when
            // pasting, at dashObjCopy's location shifted by Global.pastePoint. bClone only decides
            // whether the new control ends up selected.
            try
            {
                WinDashboard.Dashboard.Pages pages = o.FindActivePage()[WinDashboard.Dashboard.Global.StandardPanelListIndex];
                bool bPaste = dashObjCopy != null;
                Point MatchedLocation = Functions.SetMatchedLocation(pages, ObjectType.NumericUpDown);
                // Example: a copy at (100, 40) with a paste offset of (10, 10) is placed at (110,
                // 50).
                Point pasteLocation = bPaste ? Point.Add(dashObjCopy.Location, (Size)Global.pastePoint) :
                                 MatchedLocation;
                // bPaste is passed as true in both paths so the computed location is used instead
                // of the default (50, 50).
                WinDashboard.UserControls.NumericEdit newNumeric = this.setupNumericUpDown(o, pasteLocation, true);
                // The record is built from the new control's defaults, so its Id equals the
                // control's Guid Tag before any copying happens.
                WinDashboard.Dashboard.NumericUpDown newNumericdo = this.setupObject(newNumeric);
                WinDashboard.UserControls.DBPanel actPanel = o.FindActivePanel()[WinDashboard.Dashboard.Global.StandardPanelListIndex];
                if (dashObjCopy != null)
                {
                    // Copy fills the new record from the source record. Because it takes the
                    // record by ref it can replace the instance, so DashObject is assigned only
                    // afterwards.
                    dashObjCopy.Copy(ref newNumericdo);
                    newNumeric.DashObject = newNumericdo;
                    
                    newNumericdo.Update(newNumeric, bPaste);
                    // Panel coordinates shift with scrolling, and AutoScrollPosition is negative
                    // when scrolled. Subtracting it stores a scroll-independent position, which
                    // Recreate reverses. Example: control at (110, 50) with AutoScrollPosition (0,
                    // -200) stores (110, 250).
                    newNumericdo.Location -= new Size(actPanel.AutoScrollPosition);
                    Functions.SetDashObjName(pages, newNumericdo);
                    newNumeric.IsEnabled = newNumericdo.Enabled();
                }
                else
                {
                    // A fresh control is placed with the scroll reset to the origin, so its stored
                    // location needs no correction, unlike the paste branch.
                    actPanel.AutoScrollPosition = new Point(0, 0);
                    Global.selectionType = Enums.SelectionType.Create;
                    newNumeric.DashObject = newNumericdo;
                    Functions.SetDashObjName(pages, newNumericdo);
                    // In this method only fresh creations record an undo entry; the paste branch
                    // does not.
                    Global.ActivePage.UnDoObject.InsertUndoRedo(newNumericdo, pages.Id, newNumeric.Tag.ToString());
                }
                
                // A tree node is added only while the bound view is visible and the record has no
                // parameter number.
                if (Global.bBoundVisible && newNumericdo.ParameterNumber == null)
                {
                    o.CurrentForm.CreateNode(newNumericdo.Id, newNumericdo.Name, newNumericdo.Type.ToString());
                }

                // The record, its z-order entry and its control name are added together; Recreate
                // adds the same three entries.
                pages.NumericUpDowns.Add(newNumericdo);
                pages.ZOrderDisplay.Add(newNumericdo.Id);
                pages.ControlNames.Add(newNumericdo.ControlName);

                Global.wSearchMask = 1;
                actPanel.Controls.Add(newNumeric);
                newNumeric.BringToFront();
                newNumeric.Focus();

                // Clones are left unselected, so a caller creating several copies keeps its own
                // selection.
                if(!bClone)
                {
                    o.SetSelection(newNumeric);
                }

                actPanel.Update();

                return newNumeric;
            }
            catch(Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }            
        }
        //-----------------------------------------------------------------------------------------------------
        internal Control Recreate(Helper o, DashObjectChange dashObjChange) 
        {
            // Rebuilds the control from the record held in dashObjChange. The record is registered
            // and the control added only when the active panel shows the change's page; otherwise
            // the control is returned without being placed on any panel.
            try
            {
                UserControls.DBPanel activePanel = o.FindActivePanel()[Global.StandardPanelListIndex];

                Dashboard.NumericUpDown dashObj = (Dashboard.NumericUpDown)dashObjChange.dashObject;

                UserControls.NumericEdit newNumericUpDown = this.GetNumericUpDown(dashObj, o);
                // Converts the scroll-independent stored location back to panel coordinates.
                // Example: stored (110, 250) with AutoScrollPosition (0, -200) gives (110, 50).
                newNumericUpDown.Location = Point.Add(dashObj.Location, (Size)activePanel.AutoScrollPosition);

                Pages actPage = Global.MainDashboard.PageList
                         .Where(x => x.Id == dashObjChange.pageId).FirstOrDefault();
                if (activePanel.Tag.ToString() == dashObjChange.pageId)
                {
                    actPage.NumericUpDowns.Add(dashObj);
                    actPage.ZOrderDisplay.Add(dashObj.Id);
                    actPage.ControlNames.Add(dashObj.ControlName);
                    // For a parameter-bound record, its parameter number is added to the page and
                    // a light copy is added to the global list for that page.
                    if (dashObj.Parameter != null)
                    {
                        actPage.AddParams(dashObj.Parameter.lNumber);
                        Global.MainParameters.ActivePageParametersAdd(actPage.Id, dashObj.Parameter.CopyLight());
                    }

                    if (Global.bBoundVisible && dashObj.ParameterNumber == null)
                    {
                        o.CurrentForm.CreateNode(dashObj.Id, dashObj.Name, dashObj.Type.ToString());
                    }

                    activePanel.Controls.Add(newNumericUpDown);
                    newNumericUpDown.BringToFront();
                    activePanel.Update();
                    // Scrolls the panel so the restored control is visible.
                    activePanel.ScrollControlIntoView(newNumericUpDown);
                }

                return newNumericUpDown;            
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
			// Each call creates its own menu and DBMenuStrip, so every control gets a separate
			// menu. The menu has a bold title item followed by these groups split by separators:
			// front/back, delete/cut/copy/paste plus align, conditions, and properties. Every
			// group builder receives the title item.
			ContextMenuStrip menueLabel = new ContextMenuStrip();
			ToolStripMenuItem TagNumericUpDown;
            ToolStripSeparator separator;

            DBMenuStrip dbMenuStrip = new DBMenuStrip(o);
            
            // Tag menu item
            TagNumericUpDown = new ToolStripMenuItem();
            TagNumericUpDown.Text = Resources.NumericUpDown;
            TagNumericUpDown.Font = new Font(TagNumericUpDown.Font.FontFamily, TagNumericUpDown.Font.Size, FontStyle.Bold);
            menueLabel.Items.Add(TagNumericUpDown);

            separator = new ToolStripSeparator();
            menueLabel.Items.Add(separator);

            dbMenuStrip.MenuFrontBack(TagNumericUpDown, ref menueLabel);

            separator = new ToolStripSeparator();
            menueLabel.Items.Add(separator);

            dbMenuStrip.MenuDeleteCutCopyPaste(TagNumericUpDown, ref menueLabel);

            dbMenuStrip.MenuAlign(TagNumericUpDown, ref menueLabel);

            separator = new ToolStripSeparator();
            menueLabel.Items.Add(separator);

            dbMenuStrip.MenuConditions(TagNumericUpDown, ref menueLabel);

            separator = new ToolStripSeparator();
            menueLabel.Items.Add(separator);

            dbMenuStrip.MenuProperties(TagNumericUpDown, ref menueLabel);

            // The Opening handler belongs to the same DBMenuStrip instance that built the items.
            menueLabel.Opening += new System.ComponentModel.CancelEventHandler(dbMenuStrip.OnSubMenuOpening);

            return menueLabel;
		}
        //-----------------------------------------------------------------------------------------------------
        internal static void Delete(UserControls.NumericEdit obj, Helper o)
        {
            // Finds the panel that holds the control and returns silently if there is none. The
            // page is then found by the panel's Tag and the record by the control's Tag; a failed
            // page lookup throws and ends in the error box before anything is removed.
            try
            {
                UserControls.DBPanel activePanel = Functions.FindPanelOfControl(obj);
                if (activePanel == null)
                {
                    return;
                }
                Pages actPage = Global.MainDashboard.PageList
                         .Where(n => n.Id == activePanel.Tag.ToString()).FirstOrDefault();

                Dashboard.NumericUpDown dashObject = actPage.NumericUpDowns
                    .Where(i => i.Id == obj.Tag.ToString()).FirstOrDefault();

                // The control leaves the panel first, then the record leaves the page list, and
                // RemoveAllReferences clears whatever else refers to it on that page.
                activePanel.Controls.Remove(obj);

                actPage.NumericUpDowns.Remove(dashObject);
                o.RemoveAllReferences(dashObject, activePanel, actPage);
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
            }
        }
        //-----------------------------------------------------------------------------------------------------
        private Dashboard.NumericUpDown setupObject(WinDashboard.UserControls.NumericEdit newTb)
        {
            // Copies the new control's visual state into a fresh record. The size comes from
            // Functions.GetSize rather than the control's own Size property.
            try
            {
                return new Dashboard.NumericUpDown
                {
                    Id = newTb.Tag.ToString(),
                    Type = Dashboard.ObjectType.NumericUpDown,
                    FontSize = newTb.Font.Size,
                    Location = newTb.Location,
                    Size = Functions.GetSize(newTb),
                    BorderStyle = newTb.BorderStyleUC,
                    ForeColor = newTb.ForeColorUC,
                    BackColor = newTb.BackColorUC,
                    TextAlignH = newTb.TextAlign,
                    DisabledForeColor = newTb.DisabledForeColorUC,
                    Text = "0" // nachdem value beim erzeugen 0.00 ...
                };
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }
        }
        //-----------------------------------------------------------------------------------------------------
        internal WinDashboard.UserControls.NumericEdit GetNumericUpDown(WinDashboard.Dashboard.NumericUpDown n, Helper o)
        {
            // Builds a control from a stored record. The fresh Guid tag from setupNumericUpDown is
            // replaced by the record's Id so that Delete can find the record again.
            try
            {
                WinDashboard.UserControls.NumericEdit newNumericUpDown = this.setupNumericUpDown(o);
                newNumericUpDown.Tag = n.Id;

                // Style flags are combined with OR; for example, Bold and Underline together give
                // Bold | Underline.
                FontStyle fStyle = FontStyle.Regular;
                if (n.Bold) { fStyle = FontStyle.Bold; }
                if (n.Italic) { fStyle = FontStyle.Italic | fStyle; }
                if (n.Underline) { fStyle = FontStyle.Underline | fStyle; }
                if (n.Strikeout) { fStyle = FontStyle.Strikeout | fStyle; }

                newNumericUpDown.Font = new Font("Microsoft Sans Serif", n.FontSize, fStyle);
                newNumericUpDown.Location = n.Location;
                // When the control's height after the font is set differs from the stored height,
                // the control's height is written back into the record. Example: a record of
                // 100x20 with a control height of 23 becomes 100x23, and the control becomes
                // 102x25.
                if (newNumericUpDown.Height != n.Size.Height)
                {
                    // Two pixels are added to width and height in both branches; the record keeps
                    // the size without that margin.
                    n.Size = new Size(n.Size.Width, newNumericUpDown.Height);
                    newNumericUpDown.Size = new Size(n.Size.Width + 2, newNumericUpDown.Height + 2);
                }
                else
                {
                    newNumericUpDown.Size = new Size(n.Size.Width + 2, n.Size.Height + 2);
                }
                newNumericUpDown.ForeColorUC = n.ForeColor;
                newNumericUpDown.BackColorUC = n.BackColor;
                newNumericUpDown.DisabledForeColorUC = n.DisabledForeColor;
                newNumericUpDown.TextAlign = n.TextAlignH;
                newNumericUpDown.DashObject = n;
                newNumericUpDown.SetControlText();
                newNumericUpDown.IsReadonly = n.Readonly();
                newNumericUpDown.IsEnabled = n.Enabled();
                // The tooltip is attached through the current form.
                n.SetTooltip(newNumericUpDown, o.CurrentForm);

                return newNumericUpDown;
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }
        }
        //-----------------------------------------------------------------------------------------------------
        private WinDashboard.UserControls.NumericEdit setupNumericUpDown(Helper o, Point pastePoint = default(Point), bool bPaste = false)
        {
            // Creates a control with defaults: a new Guid tag, 9 pt font, size 102x23, black on
            // white, right-aligned, disabled and value 0. pastePoint is used only when bPaste is
            // true; GetNumericUpDown relies on the (50, 50) default and then overwrites the
            // location.
            try
            {
                WinDashboard.UserControls.NumericEdit newTb = new WinDashboard.UserControls.NumericEdit();
                newTb.Tag = System.Guid.NewGuid().ToString();
                newTb.Font = new Font("Microsoft Sans Serif", 9);
                newTb.Location = new Point(bPaste ? pastePoint.X : 50, bPaste ? pastePoint.Y : 50);
                newTb.Size = new Size(102, 23);
                newTb.ForeColorUC = Color.FromName("Black");
                newTb.BackColorUC = Color.FromName("White");
                newTb.DisabledForeColorUC = SystemColors.GrayText;
                newTb.TextAlign = HorizontalAlignment.Right;
                newTb.IsEnabled = false;
                newTb.Value = 0;

                // Mouse, focus, key and value events all go to Helper handlers, so the control's
                // editing behaviour lives in Helper rather than here.
                newTb.MouseMove += new System.Windows.Forms.MouseEventHandler(o.OnMouseMove);
                newTb.MouseDown += new System.Windows.Forms.MouseEventHandler(o.OnMouseDown);
                newTb.MouseUp += new System.Windows.Forms.MouseEventHandler(o.OnMouseUp);
                newTb.Leave += new System.EventHandler(o.NumericUpDownLeave);
                newTb.GotFocus += new System.EventHandler(o.GotFocus);
                newTb.KeyPress += new System.Windows.Forms.KeyPressEventHandler(o.NumericUpDownKeyPress);
                newTb.KeyDown += new System.Windows.Forms.KeyEventHandler(o.NumericUpDownKeyDown);
                newTb.KeyUp += new System.Windows.Forms.KeyEventHandler(o.NumericUpDownKeyUp);
                newTb.ValueChanged += new System.EventHandler(o.NumericUpDownValueChanged);
                newTb.ContextMenuStrip = this.createContextMenuStrip(o);

                return newTb;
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
