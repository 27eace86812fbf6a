/*
 * Handles the ribbon and form events of the dashboard window: the raster size input, switching
 * between edit and run mode, refreshing placed controls from their dash objects, keyboard routing,
 * closing with a save prompt, and pushing changed parameter values into pages. The edit toggle
 * sets IsEditMode, which ShowPropertyGrid and ParameterUpdated read later; leaving edit mode
 * re-applies page conditions and then starts value updates. UpdateControls walks the panels of
 * both docking tabs and calls UpdateProperies for each control. That method hides the resize
 * rectangle of a single selection, reapplies the object and shows the rectangle again. FormClosing
 * saves layout state, may ask to save, and then releases the lock and the temp folder.
 */
using C1.Win;
using C1.Win.C1Command;
using C1.Win.C1Ribbon;
using HwParameters;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WinDashboard.Dashboard;
using WinDashboard.HelperControls;
using WinDashboard.PropertyForms;
using WinDashboard.SetControls;
using WinDashboard.UserControls;
using static WinDashboard.Dashboard.Global;
using static WinDashboard.Dashboard.Translation;
using BulbImage = WinDashboard.UserControls.BulbImage;

namespace WinDashboard
{
    public partial class DashboardForm : Form
    {
        /// <summary>
        /// Change the raster pixel.
        /// </summary>
        private void RibbonNumericBox1_LostFocus(object sender, EventArgs e)
        {
            // Convert.ToInt32 throws on non-numeric text, and the catch then puts the current
            // RasterPixel back into the box. For example, -3 or 0 reverts the box, 1200 is clamped
            // to 900, and 25 becomes the new raster.
            try
            {
                // A value of zero or below is never stored; the box shows the old raster again,
                // but the panels are still refreshed.
                if (Convert.ToInt32(ribbonNumericBox1.Text) <= 0) ribbonNumericBox1.Value = RasterPixel;
                else if (Convert.ToInt32(ribbonNumericBox1.Text) > 900)
                {
                    // The upper bound is 900: typing 1200 stores 900 and writes 900 back into the
                    // box so the box and the field agree.
                    RasterPixel = 900;
                    ribbonNumericBox1.Value = RasterPixel;
                }
                else RasterPixel = Convert.ToInt32(ribbonNumericBox1.Text);
                // The result of FindActivePanel is indexed at 0 and 1, and both panels are redrawn
                // so the new raster is visible at once.
                var activePage = o.FindActivePanel();
                activePage[0].Refresh();
                activePage[1].Refresh();
            }
            catch
            {
                // Any exception in the block lands here, including one from the refresh, so the
                // box always ends up showing the stored raster.
                ribbonNumericBox1.Value = RasterPixel;
            }
        }

        /// <summary>
        /// Change the raster pixel.
        /// </summary>
        private void RibbonNumericBox1_MouseLeave(object sender, EventArgs e)
        {
            // This repeats the LostFocus logic so that a typed raster takes effect as soon as the
            // pointer leaves the box, without waiting for focus to move. Both handlers must be
            // changed together.
            try
            {
                if (Convert.ToInt32(ribbonNumericBox1.Text) <= 0) ribbonNumericBox1.Value = RasterPixel;
                else if (Convert.ToInt32(ribbonNumericBox1.Text) > 900)
                {
                    RasterPixel = 900;
                    ribbonNumericBox1.Value = RasterPixel;
                }
                else RasterPixel = Convert.ToInt32(ribbonNumericBox1.Text);
                var activePage = o.FindActivePanel();
                activePage[0].Refresh();
                activePage[1].Refresh();
            }
            catch
            {
                ribbonNumericBox1.Value = RasterPixel;
            }
        }

        /// <summary>
        /// The toggle's pressed state after the click decides the direction: not pressed leaves
        /// edit mode, pressed enters it.
        /// </summary>
        private void RibbonToggleButton1_Click(object sender, EventArgs e)
        {
            if (!ribbonToggleButton1.Pressed)
            {
                IsEditMode = false;
                // The current page is remembered as PrevPage before the selection and the selected
                // page are cleared.
                s.PrevPage = s.CurPage;
                s.RemoveSelection();
                s.RemoveSelectionPage();
                InitGroup(MainDashboard, false);
            }
            else
            {
                // Entering edit mode ends adaptive work mode first. The user is warned, the
                // current form is set to open read-only, the version is reloaded and the panels
                // are redrawn before editing starts.
                if (isAdaptiveWorkMode)
                {
                    MessageBox.Show(sLanguage[2036], sLanguage[1561], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    isAdaptiveWorkMode = false;
                    o.CurrentForm.OpenActions = HelperControls.Enums.OpenAction.OpenReadonly;
                    VersionStatus = ConfigPackager.VersionStatus.Readonly;
                    LoadVersion();
                    RefreshPanel();
                }
                // If a parameter text box or LTL container has focus, its leave handling runs now,
                // so pending input is processed before edit mode takes over.
                if (ActiveControl is UserControls.ParameterTextBox || ActiveControl is UserControls.LTLcontainer)
                {
                    o.TextBoxLeave(ActiveControl, null);
                }
                IsEditMode = true;
                bIsSaveChange = true; //So no save is necessary
                MakeAllTabsVisible();
                SetSelectionPagebyTab();
                InitGroup(MainDashboard, false);
            }
            // These three calls run for both directions, so configuration, controls and toggled
            // ribbon items follow the new IsEditMode.
            o.LoadConfiguration();
            RefreshControls();
            ToggleControls();
            // This runs only after leaving edit mode. Every visible tab with a page id in Tag, in
            // both docking tabs, gets its page's conditions applied, and then value updating
            // starts. Tabs with a null Tag are skipped.
            if (!IsEditMode)
            {
                foreach (C1DockingTabPage tp in c1DockingTab1.TabPages)
                {
                    // The first child of each tab page must be a DBPanel, or the cast throws.
                    var p = (DBPanel)tp.Controls[0];
                    if (tp.Tag != null && tp.TabVisible)
                    {
                        var pg = MainDashboard.PageList.Where(m => m.Id == tp.Tag.ToString()).FirstOrDefault();
                        c.SetConditionPage(p, pg);
                    }
                }
                foreach (C1DockingTabPage tp in c1DockingTab2.TabPages)
                {
                    DBPanel p = (DBPanel)tp.Controls[0];
                    if (tp.Tag != null && tp.TabVisible)
                    {
                        var pg = MainDashboard.PageList.Where(m => m.Id == tp.Tag.ToString()).FirstOrDefault();
                        c.SetConditionPage(p, pg);
                    }
                }
                StartUpdateValues();
            }
            RefreshPanel();
        }
        
        /// <summary>
        /// Shows the form to set the conditions.
        /// </summary>
        private void RibbonButton36_Click(object sender, EventArgs e)
        {
            // The conditions dialog for the active page opens modally and is owned by this form;
            // its result is not read.
            new FrmConditions(ActivePage, null) { ShowInTaskbar = false }.ShowDialog(this);
        }

        /// <summary>
        /// Button to replace parameter.
        /// </summary>
        private void RibbonButton69_Click(object sender, EventArgs e)
        {
            // Only an OK result refreshes all control properties. The bound tree is rebuilt as
            // well when it is shown.
            var fr = new FrmParameterReplce(ActivePage) { ShowInTaskbar = false };
            fr.ShowDialog(this);

            if (fr.DialogResult == DialogResult.OK)
            {
                UpdateControls();

                if (bBoundVisible)
                    InitTree();
            }
        }

        /// <summary>
        /// Locks the dashboard.
        /// </summary>
        private void RibbonToggleButton8_Click(object sender, EventArgs e)
        {
            // The out handle hLockClient records the lock state: zero selects one caption and
            // non-zero the other. FormClosing calls the same method again while the handle is
            // non-zero.
            MainParameters.LockUnlockWindow(this, out hLockClient, "DashBoard");
            if (hLockClient == 0)
                ribbonToggleButton8.Text = sLanguage[1521];
            else
                ribbonToggleButton8.Text = sLanguage[1520];
        }

        private void RibbonToggleButton7_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// In edit mode the side dock is shown if either the property grid or the bound tree flag
        /// is set, and the property tab follows bGridPropertyVisible. Outside edit mode the dock is
        /// hidden.
        /// </summary>
        internal void ShowPropertyGrid()
        {
            if (IsEditMode)
            {
                c1CommandDock3.Visible = bGridPropertyVisible || bBoundVisible;
                c1DockingTabPage4.TabVisible = bGridPropertyVisible;
                c1DockingTab4.SelectedIndex = c1DockingTabPage4.TabIndex;
                userPropertyGrid.RefreshPG();
            }
            else
            {
                c1CommandDock3.Visible = false;
            }
        }

        /// <summary>
        /// Sets properties of controls.
        /// </summary>
        private void UpdateControls()
        {
            try
            {
                // For each tab of the first docking tab that holds a page id, every control on its
                // panel is matched by its Tag id to a dash object of that page and reapplied. If
                // that control is the only selection, it is rebound to the property grid.
                foreach (C1DockingTabPage tp in c1DockingTab1.TabPages)
                {
                    if (tp.Tag != null)
                    {
                        var page = MainDashboard.PageList.Where(m => m.Id == tp.Tag.ToString()).FirstOrDefault();
                        foreach (Control ctrl in tp.Controls[0].Controls)
                        {
                            // Each control carries its dash object id in Tag. A control without
                            // one raises an exception that ends the whole update and is reported
                            // by ErrorMessageBox.
                            DashObject dashControl = Functions.GetDashObjectbyId(ctrl.Tag.ToString(), page);
                            if (dashControl != null)
                            {
                                UpdateProperies(ctrl, dashControl);
                                if (SelectedControls.Count == 1 && SelectedControls[0].Tag.ToString() == dashControl.Id)
                                {
                                    userPropertyGrid.SetObject(dashControl, SelectedControls[0]);
                                }
                            }
                        }
                    }
                }

                // The second docking tab is handled the same way. Here the page lookup happens
                // inside the control loop and gives the same page each time.
                foreach (C1DockingTabPage tp in c1DockingTab2.TabPages)
                {
                    if (tp.Tag == null) continue;
                    foreach (Control ctrl in tp.Controls[0].Controls)
                    {
                        var page = MainDashboard.PageList.Where(m => m.Id == tp.Tag.ToString()).FirstOrDefault();
                        DashObject dashControl = Functions.GetDashObjectbyId(ctrl.Tag.ToString(), page);
                        if (dashControl != null)
                        {
                            UpdateProperies(ctrl, dashControl);
                            if (SelectedControls.Count == 1 && SelectedControls[0].Tag.ToString() == dashControl.Id)
                            {
                                userPropertyGrid.SetObject(dashControl, SelectedControls[0]);
                            }
                        }
                    }
                }
                // The tag grid is updated and invalidated once, after both loops.
                userPropertyGrid.TagPG.Update();
                userPropertyGrid.TagPG.Invalidate();
            }
            catch (Exception err)
            {
                ErrorMessageBox(err);
            }
        }

        /// <summary>
        /// Update the properties.
        /// </summary>
        internal void UpdateProperies(object sender, object dashObject, Point offset = new Point())
        {
            // With exactly one selected control, genObject is rebuilt by reflection from every
            // public property of dashObject. Each property carries its first Category attribute,
            // or "General properties" when it has none. The resize rectangle of the panel holding
            // the selection is hidden while the object is reapplied.
            DBPanel activePage = null;
            if (SelectedControls.Count == 1)
            {
                activePage = Functions.FindPanelOfControl(SelectedControls[0]);
                genObject.Clear();
                foreach (PropertyInfo prop in dashObject.GetType().GetProperties())
                {
                    CustomProperty dynProp;
                    var attributes = (CategoryAttribute[])prop.GetCustomAttributes(typeof(CategoryAttribute), false);
                    if (attributes.Length > 0)
                        dynProp = new CustomProperty(prop.Name, prop.GetValue(dashObject, null), false, attributes[0].Category);
                    else
                        dynProp = new CustomProperty(prop.Name, prop.GetValue(dashObject, null), false, "General properties");
                    genObject.Add(dynProp);
                }
                activePage.DrawResizeRectangle(HelperControls.Enums.SizableRectAction.Hide);
            }
            // The sender must be a Control, or this cast throws.
            Control currentControl = (Control)sender;

            // A DashObject writes its values to the control and sets its tooltip. The type checks
            // below handle senders that stand for a whole page.
            if (dashObject is DashObject)
            {
                ((DashObject)dashObject).Update(currentControl, false);
                ((DashObject)dashObject).SetTooltip(currentControl, this);
            }

            //hack to set the page properties correctly
            if (sender.GetType() == typeof(DBPanel))
            {
                // When the sender is a DBPanel, dashObject must be a Pages. Its caption goes to
                // the parent tab page, and its color and scroll margins go to the panel. Negative
                // margins are clamped on the page object itself, so a MarginRight of -5 is stored
                // as 0.
                activePage = (DBPanel)sender;
                var tp = (C1DockingTabPage)activePage.Parent;
                var pg = (Pages)dashObject;
                tp.Text = GetCaption(pg);
                activePage.BackColor = pg.PanelColor;
                if (pg.MarginRight < 0)
                    pg.MarginRight = 0;
                if (pg.MarginBottom < 0)
                    pg.MarginBottom = 0;
                activePage.AutoScrollMargin = new Size(pg.MarginRight, pg.MarginBottom);
            }
            //hack to set the background of the full screen
            if (sender.GetType() == typeof(C1DockingTab))
            {
                // For a docking tab, the panel taken is the DBPanel in the selected tab whose Tag
                // equals that tab's Tag.
                var dt = (C1DockingTab)sender;
                var pg = (Pages)dashObject;
                activePage = dt.SelectedTab.Controls.OfType<DBPanel>().Where(x => x.Tag.ToString() == dt.SelectedTab.Tag.ToString()).FirstOrDefault();
                dt.SelectedTab.Text = GetCaption(pg);
                activePage.BackColor = pg.PanelColor;
                if (pg.MarginRight < 0)
                    pg.MarginRight = 0;
                if (pg.MarginBottom < 0)
                    pg.MarginBottom = 0;
                activePage.AutoScrollMargin = new Size(pg.MarginRight, pg.MarginBottom);
            }
            //hack to set the page properties correctly
            if (sender.GetType() == typeof(C1DockingTabPage))
            {
                // For a tab page, the panel is searched among the page's own controls by the same
                // Tag match.
                var tp = (C1DockingTabPage)sender;
                var pg = (Pages)dashObject;
                activePage = tp.Controls.OfType<DBPanel>().Where(x => x.Tag.ToString() == tp.Tag.ToString()).FirstOrDefault();
                tp.Text = GetCaption(pg);
                activePage.BackColor = pg.PanelColor;
                if (pg.MarginRight < 0)
                    pg.MarginRight = 0;
                if (pg.MarginBottom < 0)
                    pg.MarginBottom = 0;
                activePage.AutoScrollMargin = new Size(pg.MarginRight, pg.MarginBottom);
            }

            // controlRectangle takes the control's new bounds before the rectangle is shown again,
            // so the rectangle follows any size or position change.
            if (SelectedControls.Count == 1)
            {
                controlRectangle = currentControl.Bounds;
                activePage.DrawResizeRectangle(HelperControls.Enums.SizableRectAction.Show);
            }
        }

        private void DashboardForm_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl+Q goes to the MainParameters key handler, and the form it returns is
                // discarded. Other keys go to o.GlobalKeyHandler unless focus is on a C1FlexGrid
                // or on a control inside one, so the grid keeps its own keys. With no active
                // control, nothing happens.
                if (e.KeyCode == Keys.Q && e.Modifiers == Keys.Control)
                    MainParameters.GlobalKeyHandler(e, out Form dummy);
                else
                {
                    if (ActiveControl == null) return;
                    if (!(ActiveControl.Parent != null && ActiveControl.Parent.GetType() == typeof(C1.Win.C1FlexGrid.C1FlexGrid)))
                        if (!(ActiveControl.GetType() == typeof(C1.Win.C1FlexGrid.C1FlexGrid)))
                            o.GlobalKeyHandler(sender, e);
                }
            }
            catch (Exception err)
            {
                ErrorMessageBox(err);
            }
        }

        private void DashboardForm_KeyUp(object sender, KeyEventArgs e)
        {
            // The cursor is reset only when its Tag is set: it becomes SizeAll while bIsMove is
            // true, otherwise the default cursor.
            if (this.Cursor.Tag != null)
            {
                if (bIsMove) this.Cursor = Cursors.SizeAll;
                else this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Before closing, determine if anything has changed. If so the user will get asked to exit the program.
        /// </summary>
        private void DashboardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any exception during closing is swallowed by the empty catch, and the form then
            // closes unless Cancel was already set.
            try
            {
                isFormClosing = true;

                // The dock size is saved only when the dock is visible and not auto-hiding. Bottom
                // docking stores its height, any other docking its width.
                if (c1CommandDock1.Visible && !c1DockingTab3.AutoHiding)
                    LeftPanelWidth = MainDashboard.Configuration.PanelDock == Dashboard.Enums.PanelDock.Bottom ? c1CommandDock1.Height : c1CommandDock1.Width;

                LeftPanelVisible = !c1DockingTab3.AutoHiding;
                // A dashboard without a FileId gets a new GUID, which is also copied to FileId.
                if (MainDashboard.FileId == null)
                {
                    MainDashboard.FileId = Guid.NewGuid().ToString();
                }
                FileId = MainDashboard.FileId;
                // Without a temp folder the method returns here, before the save prompt and the
                // cleanup.
                if (!Directory.Exists(TempFolder)) return;
                var activePanel = o.FindActivePanel();
                // Flashing bulbs on both active panels are stopped. ToList takes a snapshot of
                // them first.
                foreach (BulbImage bi in activePanel[0].Controls.OfType<BulbImage>().Select(u => u).ToList())
                    bi.flashStop();
                foreach (BulbImage bi in activePanel[1].Controls.OfType<BulbImage>().Select(u => u).ToList())
                    bi.flashStop();

                // The light version and read-only versions close without asking. Otherwise,
                // outside adaptive mode and when IsEqualFiles is false, the user chooses: Yes
                // saves through RibbonButton3_Click and closes, No closes, and Cancel restores the
                // visual selection and keeps the form open.
                if (kProgramLightVersion || VersionStatus == ConfigPackager.VersionStatus.Readonly) e.Cancel = false;
                else if (!isAdaptiveWorkMode && !IsEqualFiles())
                {
                    var dr = MessageBox.Show(sLanguage[1645].Replace("xxx", CurrentFile), sLanguage[172], MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes)
                    {
                        RibbonButton3_Click(sender, null);
                        e.Cancel = false;
                    }
                    else if (dr == DialogResult.No)
                        e.Cancel = false;
                    else
                    {
                        s.SetVisualSelection(true);
                        e.Cancel = true;
                    }
                }
                // Cleanup runs only when closing goes ahead. Focus moves, a held lock is released,
                // adaptive mode is cleared, the clipboard is emptied, and the temp folder is
                // deleted recursively and its path cleared.
                if (!e.Cancel)
                {
                    c1DockingTab1.Focus();
                    if (hLockClient != 0)
                    {
                        MainParameters.LockUnlockWindow(this, out hLockClient, "DashBoard");
                    }
                    isAdaptiveWorkMode = false;
                    Clipboard.Clear();
                    Directory.Delete(TempFolder, true);
                    TempFolder = "";
                }
            }
            catch
            { }
        }

        /// <summary>
        /// After a resize, if the selected tab of the first docking tab has no page Tag, its
        /// panel's link labels are refreshed. Errors here are ignored.
        /// </summary>
        private void DashboardForm_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (c1DockingTab1.SelectedIndex != -1 && c1DockingTab1.TabPages[c1DockingTab1.SelectedIndex].Tag == null)
                {
                    ((DBPanel)c1DockingTab1.TabPages[c1DockingTab1.SelectedIndex].Controls[0]).RefreshLinkLabels();
                }
            }
            catch { }
        }

        private void DashboardForm_Activated(object sender, EventArgs e)
        {
            RefreshPanel(false);
        }

        /// <summary>
        /// Applies one changed parameter in two passes. The first covers the pages in
        /// CurrentPagesId that have cached parameters: the matching cached entry takes the new
        /// value and unit, and loaded pages get their controls and conditions updated. The second
        /// covers the pages of the tab group selected in the grid plus overview pages: cached
        /// values are updated and page conditions recomputed.
        /// </summary>
        private void ParameterUpdated(Parameter par, string sValue = null)
        {
            var activePage = o.FindActivePage(); //Only the active page is populated with parameter (optimization)
            var activePanel = o.FindActivePanel();
            int count = 0;
            int activeRow = c1FlexGrid1.RowSel;

            o.FillCurrentPagesId();
            foreach (var pageId in CurrentPagesId)
            {
                if (pageId != null && MainParameters.ActivePageParameters.ContainsKey(pageId))
                {
                    var pg = MainDashboard.PageList.Where(x => x.Id == pageId).FirstOrDefault();

                    var panel = activePanel.Where(x => x.Tag != null && x.Tag.ToString() == pg.Id).FirstOrDefault();

                    // An entry matches by lNumber only if its value or unit differs, or if par is
                    // a text parameter referring to itself. For example, a cached 10 and a new 12
                    // match. An equal value and unit do not match, so controls stay untouched.
                    var tmp = MainParameters.ActivePageParameters[pageId].Where(x => par != null && x.lNumber == par.lNumber && (x.fValue != par.fValue || x.sUnit != par.sUnit || par.bText && par.lNumber == par.lFieldRefNumber)).FirstOrDefault();

                    if (tmp != null)
                    {
                        tmp.fValue = par.fValue;
                        tmp.sUnit = par.sUnit;
                        if (pg.IsLoaded)
                        {
                            UpdateControlsValue(par, panel, pg, o);

                            c.SetConditions(panel, pg, par.lNumber);
                        }
                    }
                    count++;
                }
            }

            // In edit mode with the grid shown, a single selection bound to the same parameter
            // number gets its property grid refreshed.
            if (IsEditMode && bGridPropertyVisible)
            {
                if (SelectedControls.Count == 1)
                {
                    DashObject dynControl = (DashObject)o.CurrentForm.userPropertyGrid.propertyGrid1.SelectedObject;
                    if (dynControl.Parameter != null && dynControl.Parameter.lNumber == par.lNumber) o.CurrentForm.userPropertyGrid.RefreshPG();
                }
            }

            // The grid's selected row indexes TabGroups directly. This pass updates only fValue,
            // not the unit. In adaptive mode it skips conditions for parameters the file's list
            // marks as variable.
            foreach (Pages pg in MainDashboard.PageList.Where(x => x.GroupName == MainDashboard.TabGroups[activeRow].ControlName || x.PageType == Dashboard.Enums.PageType.Overview).ToList())
            {
                if (MainParameters.ActivePageParameters.ContainsKey(pg.Id))
                {
                    var tmp = MainParameters.ActivePageParameters[pg.Id].Where(x => par != null && x.lNumber == par.lNumber).FirstOrDefault();
                    if (tmp != null)
                    {
                        tmp.fValue = par.fValue;
                        if (!isAdaptiveWorkMode || !MainDashboard.IsListFromFileContainVariableParameter(par.lNumber, out Parameter dummyParameter))
                            c.SetConditionPage(o.FindPanelofPage(pg.Id), pg, par.lNumber);
                    }
                }
            }
        }
    }
}
