/*
 * Connects the tab-group grid and the side docking panels to the dashboard model. Grid row i
 * corresponds to Global.MainDashboard.TabGroups[i]: column 0 shows the caption followed by "
 * [ControlName]", column 1 holds a flag read as a boolean, and column 2 holds the group Id. The
 * editing handlers form one sequence. StartEdit strips the suffix and disables the toolbar.
 * KeyDownEdit, AfterEdit or Escape then save or restore the caption and re-enable the toolbar. Row
 * changes redraw the chosen group's pages while the window is locked. The handlers depend on the
 * shared flags bIsAllLoaded, isNewAdded and Global.IsEditMode.
 */
using System;
using System.Data;
using System.Windows.Forms;
using HwParameters;
using System.Linq;
using WinDashboard.Dashboard;
using Dashboard = WinDashboard.Dashboard;
using Enums = WinDashboard.Dashboard.Enums;
using Languages = WinDashboard.Dashboard.Translation;

namespace WinDashboard
{
    public partial class DashboardForm
    {
        /// <summary>
        /// Updates the tooltip only when the pointer moves onto a different row, so moving within
        /// one row does not reset the tooltip on every mouse event. MouseRow or MouseCol of -1
        /// means the pointer is outside the cells. The tooltip text is the user data stored on the
        /// hovered cell, cast to string.
        /// </summary>
        private void C1FlexGrid1_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (rowIndex != c1FlexGrid1.MouseRow && c1FlexGrid1.MouseRow != -1 && c1FlexGrid1.MouseCol != -1)
                {

                    var TooltipText = (string)c1FlexGrid1.GetUserData(c1FlexGrid1.MouseRow, c1FlexGrid1.MouseCol);
                    toolTip1.SetToolTip(c1FlexGrid1, TooltipText);
                }

                // rowIndex is stored even when it is -1. Leaving the grid and returning to the
                // same row therefore counts as a change and sets the tooltip again.
                rowIndex = c1FlexGrid1.MouseRow;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Replaces both the editor text and the cell with the bare caption, without the "
        /// [ControlName]" suffix, so the user edits only the caption text. All five toolbar buttons
        /// stay disabled until AfterEdit or the Escape branch of KeyDownEdit re-enables them. Any
        /// exception here is ignored silently.
        /// </summary>
        private void C1FlexGrid1_StartEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            try
            {
                ((TextBox)c1FlexGrid1.Editor).Text = Languages.GetCaption(Global.MainDashboard.TabGroups[c1FlexGrid1.RowSel], 0);

                c1FlexGrid1[c1FlexGrid1.RowSel, 0] = Languages.GetCaption(Global.MainDashboard.TabGroups[c1FlexGrid1.RowSel], 0);

                toolStripButton1.Enabled = false;
                toolStripButton2.Enabled = false;
                toolStripButton3.Enabled = false;
                toolStripButton4.Enabled = false;
                toolStripButton5.Enabled = false;
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Runs before the selection leaves the current row, while RowSel still points at the old
        /// row. It stores the Tag of the first docking page whose first child control is visible as
        /// that group's FirstPageId. The group is found by matching the Id in column 2.
        /// </summary>
        private void C1FlexGrid1_BeforeRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            try
            {
                if (bIsAllLoaded && isNewAdded)
                {
                    var cindx = c1FlexGrid1.RowSel;

                    // An empty grid has no group to update, so the method stops here.
                    if (c1FlexGrid1.Rows.Count == 0)
                        return;

                    var page = c1DockingTab1.TabPages.OfType<C1.Win.C1Command.C1DockingTabPage>().Where(nn => nn.Controls[0].Visible).FirstOrDefault();

                    if (page != null)
                        if (page.Tag != null)
                            Global.MainDashboard.TabGroups.Where(x => x.Id == c1FlexGrid1[cindx, 2].ToString()).FirstOrDefault().FirstPageId = page.Tag.ToString();

              }
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// While the window is locked, this shows the newly selected group. In edit mode it only
        /// redraws, reselects and loads the property grid when that group is not already Selected.
        /// In view mode it redraws the pages, retitles the panel and restarts value updates.
        /// </summary>
        private void C1FlexGrid1_RowColChange(object sender, EventArgs e)
        {

            try
            {
                // LockWindowUpdate freezes painting of the form while the pages are redrawn. The
                // finally block always passes 0 to unlock it, including after the early returns
                // for an empty grid.
                LockWindowUpdate(Handle.ToInt32());
                var newIndex = c1FlexGrid1.RowSel;
                if (Global.IsEditMode)
                {
                    if (isNewAdded && bIsAllLoaded)
                    {
                        Global.bIsByComboChange = false;

                        if (c1FlexGrid1.Rows.Count == 0)
                            return;
                        if (Global.MainDashboard.TabGroups[newIndex].Selected==false)
                        {
                            o.CutCopyButtonEnabled(false);
                            Global.MainDashboard.DrawPagesGroup(o, Global.MainDashboard.TabGroups[newIndex].ControlName, null);
                            Dashboard.Selection.SetSelectionGroups(Global.MainDashboard.TabGroups[newIndex].ControlName);
                            userPropertyGrid.SelectedObject = Global.MainDashboard.TabGroups[newIndex];
                            userPropertyGrid.TagPG = null;
                            userPropertyGrid.Refreshc1Combo(Global.MainDashboard.TabGroups[newIndex].ControlName + " " + Properties.Resources.GroupName);
                        }
                    }

                    // The up/down buttons (1 and 2) are enabled according to the row position
                    // through FGFunctions. The delete/edit buttons (4 and 5) are set from column 1
                    // of the row.
                    FGFunctions.setUpDownEnabled(c1FlexGrid1, toolStripButton1, toolStripButton2);

                   SetGroupDeleteEditEnabled();
                }

                else
                {
                    if (c1FlexGrid1.Rows.Count == 0)
                        return;
                    if (bIsAllLoaded)
                    {
                      
                        Global.MainDashboard.DrawPagesGroup(o, Global.MainDashboard.TabGroups[newIndex].ControlName, null);
                        c1DockingTabPage1.CaptionText = "";

                        // The panel title is the language entry 1561, then " - ", then the group
                        // caption. The edit-mode variant in AfterEdit adds " - Edit Mode" at the
                        // end.
                        c1DockingTabPage1.CaptionText = Global.sLanguage[1561] + " - " + Languages.GetCaption(Global.MainDashboard.TabGroups[newIndex], 0);
                        StartUpdateValues();
                    }
                }


                c1DockingTabPage5.Focus();

                // oldIndex records the row that was just shown once the redraw has finished.
                oldIndex = c1FlexGrid1.RowSel;
            }

            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
            finally
            {
                LockWindowUpdate(0);
            }

        }



        /// <summary>
        /// Runs when editing ends. It re-enables the toolbar and then either restores or saves the
        /// caption. Blank or whitespace-only text is discarded, and the cell gets back the stored
        /// caption with its suffix. Otherwise the text is saved as the group's caption, the
        /// property grid and panel title are refreshed, and the cell is rebuilt from GetCaption.
        /// For example, caption "Pumps" with ControlName "grp1" is displayed as "Pumps [grp1]".
        /// </summary>
        private void C1FlexGrid1_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            try {
                var indx = c1FlexGrid1.RowSel;
                c1FlexGrid1.EndUpdate();

                FGFunctions.setUpDownEnabled(c1FlexGrid1, toolStripButton1, toolStripButton2);

                toolStripButton3.Enabled = true;
                toolStripButton4.Enabled = true;
                toolStripButton5.Enabled = true;

                if (c1FlexGrid1[indx, 0].ToString().Trim().Length == 0)
                {
                    c1FlexGrid1[indx, 0] = Languages.GetCaption(Global.MainDashboard.TabGroups[indx], 0) + " [" + Global.MainDashboard.TabGroups[indx].ControlName + "]";
                }
                else
                {
                    Languages.saveCaption(Global.MainDashboard.TabGroups[indx], c1FlexGrid1[indx, 0].ToString(), "");
                    userPropertyGrid.RefreshPG();

                    c1DockingTabPage1.CaptionText = ""; 
                     c1DockingTabPage1.CaptionText = Global.sLanguage[1561] + " - " + Languages.GetCaption(Global.MainDashboard.TabGroups[indx], 0) + " - Edit Mode";

                    c1FlexGrid1[indx, 0] = Languages.GetCaption(Global.MainDashboard.TabGroups[indx], 0) + " [" + Global.MainDashboard.TabGroups[indx].ControlName + "]";
                }
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Enter starts editing only in edit mode and only for a group whose IsDefault is false.
        /// Default groups, and any row while not in edit mode, get AllowEditing set to false on
        /// that row instead. That setting stays on the row and is not reset here.
        /// </summary>
        private void C1FlexGrid1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                var indx = c1FlexGrid1.RowSel;
                if (Global.IsEditMode)
                {
                    if (Global.MainDashboard.TabGroups[indx].IsDefault)
                    {
                        c1FlexGrid1.Rows[indx].AllowEditing = false;
                        return;
                    }
                    else
                        c1FlexGrid1.StartEditing();

                }
                else
                    c1FlexGrid1.Rows[indx].AllowEditing = false;
            }
        }

        /// <summary>
        /// Handles keys while the text editor is open. The editor is assumed to be a TextBox, the
        /// same cast that StartEdit uses.
        /// </summary>
        private void C1FlexGrid1_KeyDownEdit(object sender, C1.Win.C1FlexGrid.KeyEditEventArgs e)
        {
            var s = (TextBox)c1FlexGrid1.Editor;

            if (e.KeyCode == Keys.Return)
            {
                var indx = c1FlexGrid1.RowSel;
                // Enter on blank text puts the current caption back into the editor and keeps
                // editing open, so an empty caption is never saved from here.
                if (s.Text.Trim().Length == 0)
                    s.Text = Languages.GetCaption(Global.MainDashboard.TabGroups[indx], 0);
                else
                {

                    // The caption is saved before FinishEditing commits the editor text to the
                    // cell. The property grid is then refreshed to show the new caption.
                    Languages.saveCaption(Global.MainDashboard.TabGroups[indx], s.Text, "");
                    c1FlexGrid1.FinishEditing();
                    userPropertyGrid.RefreshPG();
                }
            }

            if (e.KeyCode == Keys.Right)
            {
                // When more than one character is selected, Right collapses the selection to a
                // caret at the end of the text instead of moving one character.
                if (s.SelectedText.Length > 1)
                {
                    s.Select(s.Text.Length, 0);
                }
            }

            if (e.KeyCode == Keys.Left)
            {
                // Left behaves the same way and also jumps to the end, not the start, when more
                // than one character is selected.
                if (s.SelectedText.Length > 1)
                {
                    s.Select(s.Text.Length, 0);
                }
            }

            // Escape puts back the display form "caption [ControlName]" that StartEdit replaced,
            // and re-enables the toolbar buttons that StartEdit disabled.
            if (e.KeyCode == Keys.Escape)
            {
                FGFunctions.setUpDownEnabled(c1FlexGrid1, toolStripButton1, toolStripButton2);

                c1FlexGrid1[c1FlexGrid1.RowSel, 0] = Languages.GetCaption(Global.MainDashboard.TabGroups[c1FlexGrid1.RowSel], 0) + " [" + Global.MainDashboard.TabGroups[c1FlexGrid1.RowSel].ControlName + "]";
                toolStripButton3.Enabled = true;
                toolStripButton4.Enabled = true;
                toolStripButton5.Enabled = true;
            }
        }

        /// <summary>
        /// Buttons 4 and 5 are disabled when there are no groups or when column 1 of the selected
        /// row converts to true. Otherwise they are enabled. A RowSel below 0 leaves both buttons
        /// unchanged.
        /// </summary>
        private void SetGroupDeleteEditEnabled()
        {
            var indx = c1FlexGrid1.RowSel;

            if (indx < 0)
                return;

            if (Global.MainDashboard.TabGroups.Count == 0 || Convert.ToBoolean(c1FlexGrid1[indx, 1])==true)
            {
                toolStripButton4.Enabled = false;
                toolStripButton5.Enabled = false;
            }
            else
            {
                toolStripButton4.Enabled = true;
                toolStripButton5.Enabled = true;
            }
        }

        /// <summary>
        /// Rebuilds TabGroups in the order of the grid rows. Each group is deep-cloned first
        /// because the list is cleared before it is refilled. For example, rows with Ids B then A
        /// produce [clone of B, clone of A]. Rows whose Id matches no clone are skipped.
        /// </summary>
        private void SaveGroups()
        {
            var TabGroupListCopy = new System.Collections.ObjectModel.Collection<Dashboard.Group>();
     
            foreach (var c1DockingTabPage in Global.MainDashboard.TabGroups)
            {
                var c1DockingTabPageCopy = (Dashboard.Group)Dashboard.Functions.DeepClone(c1DockingTabPage);
                // Makes the copy carry Selected = true whenever the original had it.
                if (c1DockingTabPage.Selected)
                    c1DockingTabPageCopy.Selected = true;
                TabGroupListCopy.Add(c1DockingTabPageCopy);
            }

            Global.MainDashboard.TabGroups.Clear();

            Dashboard.Group defaultGroup= null;
            for (int i = 0; i < c1FlexGrid1.Rows.Count; i++)
            {
                var gr = new Dashboard.Group();
                gr = TabGroupListCopy.Where(x => x.Id == c1FlexGrid1[i, 2].ToString()).FirstOrDefault();
                // The default group is looked up once, on the first row, as the first clone with
                // IsDefault set. With zero grid rows the loop never runs, defaultGroup stays null,
                // and TabGroups ends up empty.
                if (defaultGroup == null)
                    defaultGroup = TabGroupListCopy.Where(x => x.IsDefault).FirstOrDefault();
                if (gr != null)
                    Global.MainDashboard.TabGroups.Add(gr);
            }

            // If no row matched any group, the default group alone is put back, so the list is not
            // left empty while a default exists.
            if (Global.MainDashboard.TabGroups.Count < 1 && defaultGroup != null)
                    Global.MainDashboard.TabGroups.Add(defaultGroup);
        }

        #region DockingTab

        private void c1DockingTabPage5_Click(object sender, EventArgs e)
        {
            // Moves focus to the grid and then calls the grid's MouseDown handler directly with a
            // single left click. The click position is the grid's Location within its parent.
            try

            {
                c1FlexGrid1.Focus();
                C1FlexGrid1_MouseDown(null, new MouseEventArgs(MouseButtons.Left, 1, c1FlexGrid1.Location.X, c1FlexGrid1.Location.Y, 0));

            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }

        }

        // Middle Block
        private void c1DockingTab3_Click(object sender, EventArgs e)
        {
            // For the first tab, in edit mode this enables the page buttons and syncs s.CurPage
            // and Global.ActivePage with the tab selected inside c1DockingTabPage2. The match is
            // made by comparing the selected tab's Tag with the page Id. The second tab disables
            // the page buttons.
            try
            {
                if (Disposing)
                    return;
                // Overview
                if (c1DockingTab3.SelectedIndex == 0)
                {
                    if (Global.IsEditMode)
                        SetPageButtonsEnabled(true);

                        if (bIsAllLoaded)
                        {

                        if (Global.IsEditMode)
                        {
                            // The sync runs when there is no current page or when it differs from
                            // the selected inner tab. This avoids repeating ChangePageSelection
                            // for a page that is already current.
                            if (s.CurPage == null || s.CurPage.Id != ((C1.Win.C1Command.C1DockingTab)c1DockingTabPage2.Controls[0]).SelectedTab.Tag.ToString())
                            {
                                Global.bIsByComboChange = false;
                                s.CurPage = Global.MainDashboard.PageList.Where(n => n.Id == ((C1.Win.C1Command.C1DockingTab)c1DockingTabPage2.Controls[0]).SelectedTab.Tag.ToString()).FirstOrDefault();
                                Global.ActivePage = s.CurPage;
                                s.ChangePageSelection(false);
                            }
                        }
                        
                        ((C1.Win.C1Command.C1DockingTab)c1DockingTabPage2.Controls[0]).Controls[0].Controls[0].Focus();
                    }
                }

                // Layout
                if (c1DockingTab3.SelectedIndex == 1)
                {
                    SetPageButtonsEnabled(false);
                }
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        private void c1DockingTab3_SelectedTabChanged(object sender, EventArgs e)
        {
            // Does the same syncing as the Click handler when the selected tab changes. On the
            // first tab in edit mode it also clears the group selection. It stops if there is no
            // current page yet.
            try
            {
                if (Disposing)
                    return;
                // Overview
                if (c1DockingTab3.SelectedIndex == 0)
                {
                    if (Global.IsEditMode)
                    {
                        SetPageButtonsEnabled(true);
                        Dashboard.Selection.RemoveSelectionGroups();
                    }
                    
                    if (bIsAllLoaded)
                    {
                        if (s.CurPage == null)
                            return;

                        if (Global.IsEditMode && s.CurPage.Id != ((C1.Win.C1Command.C1DockingTab)c1DockingTabPage2.Controls[0]).SelectedTab.Tag.ToString())
                        {
                            Global.bIsByComboChange = false;
                            s.CurPage = Global.MainDashboard.PageList.Where(n => n.Id == ((C1.Win.C1Command.C1DockingTab)c1DockingTabPage2.Controls[0]).SelectedTab.Tag.ToString()).FirstOrDefault();
                            Global.ActivePage = s.CurPage;
                            s.ChangePageSelection(false);
                        }
                    }
                }

                // Layout
                if (c1DockingTab3.SelectedIndex == 1 && Global.IsEditMode)
                {
                    // On the second tab in edit mode, the group in the current grid row becomes
                    // the selection when it is not already Selected. The current page is taken
                    // from the tab selected inside c1DockingTabPage1, and is null when that tab
                    // has no Tag.
                    var cindx = c1FlexGrid1.RowSel;

                    SetPageButtonsEnabled(false);

                    if (!Global.MainDashboard.TabGroups[cindx].Selected)
                    {
                        Global.bIsByComboChange = false;
                        if (((C1.Win.C1Command.C1DockingTab)c1DockingTabPage1.Controls[0]).SelectedTab.Tag != null)
                        {
                            s.CurPage = Global.MainDashboard.PageList.Where(n => n.Id == ((C1.Win.C1Command.C1DockingTab)c1DockingTabPage1.Controls[0]).SelectedTab.Tag.ToString()).FirstOrDefault();
                            Global.ActivePage = s.CurPage;
                            // ChangePageSelection receives true here and false on the first tab.
                            // Both branches pass true, including when CurPage is set to null.
                            s.ChangePageSelection(true);
                        }
                        else
                        {
                            s.CurPage = null;
                            s.ChangePageSelection(true);
                        }
                        Dashboard.Selection.SetSelectionGroups(Global.MainDashboard.TabGroups[cindx].ControlName);
                        userPropertyGrid.SelectedObject = Global.MainDashboard.TabGroups[cindx];
                        userPropertyGrid.TagPG = null;
                        userPropertyGrid.Refreshc1Combo(Global.MainDashboard.TabGroups[cindx].ControlName + " " + Properties.Resources.GroupName);
                    }

                }

            }
            catch (Exception ex)
            {

                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Each of these ribbon handlers makes a side page visible and selects it, using the page's
        /// TabIndex as the tab position. This one also runs C1DockingTabPage2_Click directly,
        /// because a programmatic selection does not supply a click.
        /// </summary>
        private void RibbonButton60_Click(object sender, EventArgs e)
        {
            c1DockingTabPage2.TabVisible = true;
            c1DockingTabPage2.Visible = true;
            c1DockingTab3.SelectedIndex = c1DockingTabPage2.TabIndex;
           C1DockingTabPage2_Click(null,null);
        }

        private void RibbonButton61_Click(object sender, EventArgs e)
        {
            c1DockingTabPage5.TabVisible = true;
            c1DockingTabPage5.Visible = true;
            c1DockingTab3.SelectedIndex = c1DockingTabPage5.TabIndex;
        }

        private void RibbonButton59_Click(object sender, EventArgs e)
        {
            c1DockingTabPage4.TabVisible = true;
            c1DockingTabPage4.Visible = true;
            c1DockingTab4.SelectedIndex = c1DockingTabPage4.TabIndex;
        }

        private void RibbonButton37_Click(object sender, EventArgs e)
        {
            c1DockingTabPage3.TabVisible = true;
            c1DockingTabPage3.Visible = true;
            c1DockingTab4.SelectedIndex = c1DockingTabPage3.TabIndex;
        }


        #endregion

        /// <summary>
        /// When the panel is pinned (AutoHiding is false), this restyles c1DockingTab2 and restores
        /// the saved panel size. LeftPanelWidth is applied as the width when docked left and as the
        /// height when docked at the bottom. Tabs are then shown only if page 5's tab is visible.
        /// When auto-hiding, tabs are shown if groups or the overview are enabled in the
        /// configuration.
        /// </summary>
        private void C1DockingTab3_AutoHidingChanged(object sender, EventArgs e)
        {
            if (!c1DockingTab3.AutoHiding)
            {
                c1DockingTab2.TabStyle = C1.Win.C1Command.TabStyleEnum.Office2010;
                c1DockingTab2.VisualStyle = C1.Win.C1Command.VisualStyle.Office2007Blue;
                if (Global.MainDashboard.Configuration.PanelDock == Enums.PanelDock.Left)
                    c1CommandDock1.Width = LeftPanelWidth;
                if (Global.MainDashboard.Configuration.PanelDock == Enums.PanelDock.Bottom)
                    c1CommandDock1.Height = LeftPanelWidth;

                c1DockingTab3.ShowTabs = c1DockingTabPage5.TabVisible;
                return;
            }

            if (Global.MainDashboard.Configuration.ShowGroups || Global.MainDashboard.Configuration.ShowOvewView)
                c1DockingTab3.ShowTabs = true;

        }

        /// <summary>
        /// Records the panel size after loading, and only while the ribbon is among the form's
        /// controls. The width is recorded when docked left and the height when docked at the
        /// bottom. Sizes of 23 and 0 are not recorded. The configuration is updated only in edit
        /// mode, so view-mode resizing is kept only in the form's LeftPanelWidth.
        /// </summary>
        private void c1DockingTab3_SizeChanged(object sender, EventArgs e)
        {
            if (bIsAllLoaded && Controls.Contains(c1Ribbon1))
            {
                if (Global.MainDashboard.Configuration.PanelDock == Enums.PanelDock.Left
                    && c1CommandDock1.Width != 23 && c1CommandDock1.Width != 0)
                {
                    if (Global.IsEditMode)
                        Global.MainDashboard.Configuration.LeftPanelWidth = c1CommandDock1.Width;
                    LeftPanelWidth = c1CommandDock1.Width;
                }

                if (Global.MainDashboard.Configuration.PanelDock == Enums.PanelDock.Bottom
                    && c1CommandDock1.Height != 23 && c1CommandDock1.Height != 0)
                {
                    if (Global.IsEditMode)
                        Global.MainDashboard.Configuration.LeftPanelWidth = c1CommandDock1.Height;
                    LeftPanelWidth = c1CommandDock1.Height;
                }
            }

        }

        /// <summary>
        /// Sets the edit mode and ribbon buttons from VersionStatus. Both CGWE values force edit
        /// mode on, keep ribbonToggleButton1 pressed and disable it. The video-processing value
        /// also disables buttons 14 and 3. LiEditor leaves IsEditMode as it is and enables button 3
        /// only outside adaptive work mode. Any other value changes nothing.
        /// </summary>
        private void UseVersionStatus()
        {
            try
            {
                switch (VersionStatus)
                {
                    case ConfigPackager.VersionStatus.CGWEVideoProcessing:
                        Global.IsEditMode = true;
                        ribbonToggleButton1.Enabled = false;
                        ribbonButton14.Enabled = false;
                        ribbonButton3.Enabled = false;
                        ribbonToggleButton1.Pressed = true;
                        break;
                    case ConfigPackager.VersionStatus.CGWE:
                        Global.IsEditMode = true;
                        ribbonToggleButton1.Enabled = false;
                        ribbonToggleButton1.Pressed = true;
                        ribbonButton14.Enabled = true;
                        ribbonButton3.Enabled = true;
                        break;
                    case ConfigPackager.VersionStatus.LiEditor:
                        ribbonToggleButton1.Enabled = true;
                        ribbonButton14.Enabled = true;
                        ribbonButton3.Enabled = !Global.isAdaptiveWorkMode;
                        break;
                }
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

    }
}
