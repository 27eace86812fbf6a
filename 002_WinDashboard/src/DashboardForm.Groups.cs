/*
 * Manages the dashboard's tab groups shown in c1FlexGrid1, where each grid row's index matches the
 * group's position in Global.MainDashboard.TabGroups; column 0 holds the caption, and hidden
 * columns 1 and 2 hold IsDefault and Id. InitGroup either fills the grid from the collection or
 * seeds it with one default group. The toolbar handlers add, rename, delete and reorder groups by
 * changing the collection and the matching grid row at the same index. The grid events set cell
 * style, editability and the property-grid selection. The form fields oldIndex, rowIndex and
 * isNewAdded are shared across these handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.C1Zip;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using C1.Win.C1Input;
using C1.Win.C1Command;
using System.Xml.Serialization;
using System.Drawing;
using C1.Win.C1Gauge;
using C1.Win.C1Chart;

namespace WinDashboard
{
    using WinDashboard.Dashboard;
    using WinDashboard.SetControls;
    using WinDashboard.UserControls;

    public partial class DashboardForm : Form
    {
        /// <summary>
        /// Returns false if any of the listed Parameter fields of a and b differ, and true
        /// otherwise. Every check runs even after a mismatch, because a mismatch only sets ret.
        /// When a.Parameter is null the result is true without looking at b at all. When
        /// a.Parameter is non-null, b.Parameter must also be non-null, or the first comparison
        /// throws NullReferenceException.
        /// </summary>
        private bool CompareParam(DashObject a, DashObject b)
        {
            bool ret = true;
            if (a.Parameter == null)
            {
                return true;
            }
            if (a.Parameter.bBit != b.Parameter.bBit) ret = false;
            if (a.Parameter.bFieldMaskLoadOn != b.Parameter.bFieldMaskLoadOn) ret = false;
            if (a.Parameter.bFieldMaskOn != b.Parameter.bFieldMaskOn) ret = false;
            if (a.Parameter.bFieldMaskParamOn != b.Parameter.bFieldMaskParamOn) ret = false;
            if (a.Parameter.bFieldMaskSelectOn != b.Parameter.bFieldMaskSelectOn) ret = false;
            if (a.Parameter.bHexValue != b.Parameter.bHexValue) ret = false;
            if (a.Parameter.bNorm != b.Parameter.bNorm) ret = false;
            if (a.Parameter.bParamField != b.Parameter.bParamField) ret = false;
            if (a.Parameter.bParamInList != b.Parameter.bParamInList) ret = false;
            if (a.Parameter.bParamInMask != b.Parameter.bParamInMask) ret = false;
            if (a.Parameter.bParamValueExceed != b.Parameter.bParamValueExceed) ret = false;
            if (a.Parameter.bText != b.Parameter.bText) ret = false;
            if (a.Parameter.bVarLimit != b.Parameter.bVarLimit) ret = false;
            if (a.Parameter.bVarLimitRef != b.Parameter.bVarLimitRef) ret = false;
            if (a.Parameter.bWordOrByte != b.Parameter.bWordOrByte) ret = false;
            if (a.Parameter.fIntMax != b.Parameter.fIntMax) ret = false;
            if (a.Parameter.fIntMin != b.Parameter.fIntMin) ret = false;
            if (a.Parameter.fNk != b.Parameter.fNk) ret = false;
            if (a.Parameter.fParMax != b.Parameter.fParMax) ret = false;
            if (a.Parameter.fParMin != b.Parameter.fParMin) ret = false;
            if (a.Parameter.lFieldRefNumber != b.Parameter.lFieldRefNumber) ret = false;
            if (a.Parameter.lNumber != b.Parameter.lNumber) ret = false;
            if (a.Parameter.lParNoMaxRef != b.Parameter.lParNoMaxRef) ret = false;
            if (a.Parameter.lParNoMinRef != b.Parameter.lParNoMinRef) ret = false;
            if (a.Parameter.lParValDescriptionIndex != b.Parameter.lParValDescriptionIndex) ret = false;
            if (a.Parameter.lUnValue != b.Parameter.lUnValue) ret = false;
            // Possible values are compared only by Count, and only when both lists exist. Two
            // lists of 3 different items count as equal, and a null list on either side skips this
            // check.
            if (a.Parameter.ParPossibleValues != null && b.Parameter.ParPossibleValues != null && a.Parameter.ParPossibleValues.Count != b.Parameter.ParPossibleValues.Count)
                ret = false;
            if (a.Parameter.sFormat != b.Parameter.sFormat) ret = false;
            if (a.Parameter.sName != b.Parameter.sName) ret = false;
            if (a.Parameter.sOriginalName != b.Parameter.sOriginalName) ret = false;
            if (a.Parameter.sOriginalUnit != b.Parameter.sOriginalUnit) ret = false;
            if (a.Parameter.sParNameRange != b.Parameter.sParNameRange) ret = false;
            if (a.Parameter.sUnit != b.Parameter.sUnit) ret = false;
            if (a.Parameter.wFieldMaxIndex != b.Parameter.wFieldMaxIndex) ret = false;
            if (a.Parameter.wLevel != b.Parameter.wLevel) ret = false;
            if (a.Parameter.wListNumber != b.Parameter.wListNumber) ret = false;

            return ret;
        }
        #region Group methods
        /// <summary>
        /// With isNew set, the groups are discarded and a single default group is seeded. If the
        /// global group list is missing or its first entry is null, a fresh collection with one
        /// default group is created. Otherwise one grid row is built per existing group. Any
        /// exception is reported through Global.ErrorMessageBox rather than rethrown.
        /// </summary>
        private void InitGroup(Dashboard.Main main, bool isNew = false)
        {
            try
            {
                c1FlexGrid1.Clear();
                c1FlexGrid1.AllowSorting = AllowSortingEnum.None;
                c1FlexGrid1.Cols[1].Visible = false;
                c1FlexGrid1.Cols[2].Visible = false;
                c1FlexGrid1.KeyActionEnter = KeyActionEnum.None;
                // The two named styles are created only when the grid lacks them, so repeated
                // calls reuse the existing styles instead of adding them again.
                if (!c1FlexGrid1.Styles.Contains("CustomStyle"))
                {
                    CustomStyle = c1FlexGrid1.Styles.Add("CustomStyle");
                    CustomStyle.ForeColor = Color.LightGray;
                }
                if (!c1FlexGrid1.Styles.Contains("DefaultStyle"))
                {
                    DefaultStyle = c1FlexGrid1.Styles.Add("DefaultStyle");
                    DefaultStyle.ForeColor = Color.Black;
                }



                if (isNew)
                {
                    main.TabGroups.Clear();
                    c1FlexGrid1.Rows.Count = 1;
                    AddDefaultGroup(main);
                }
                else if (Global.MainDashboard.TabGroups == null || Global.MainDashboard.TabGroups.Count > 0 && Global.MainDashboard.TabGroups[0] == null)
                {
                    // This recovery path also records the current left-panel visibility and width
                    // in the configuration, and shows or hides the two docking pages to match.
                    main.TabGroups = new Collection<Group>();
                    c1FlexGrid1.Rows.Count = 1;
                    AddDefaultGroup(main);
                    main.Configuration.ShowOvewView = Global.LeftPanelVisible;
                    main.Configuration.LeftPanelWidth = LeftPanelWidth;
                    c1DockingTabPage2.Visible = Global.LeftPanelVisible;
                    c1DockingTabPage5.Visible = Global.LeftPanelVisible;
                }
                else
                {
                    // Insert grid with Groups
                    c1FlexGrid1.SelectionMode = SelectionModeEnum.RowRange;
                    c1FlexGrid1.HighLight = HighLightEnum.Always;
                    c1FlexGrid1.FocusRect = FocusRectEnum.None;
                    for (int i = 0; i < Global.MainDashboard.TabGroups.Count; i++)
                    {
                        Group gr = Global.MainDashboard.TabGroups[i];
                        c1FlexGrid1.Rows.Add();
                        // A height of 30 matches the rows written by AddDefaultGroup and by the
                        // add-group button, so all group rows look alike.
                        c1FlexGrid1.Rows[i].Height = 30;
                        c1FlexGrid1[i, 1] = gr.IsDefault;
                        // A group loaded without an Id gets a new GUID here, so hidden column 2 is
                        // filled for every row this loop writes.
                        if (gr.Id == null)
                        {
                            gr.Id = Guid.NewGuid().ToString();
                        }
                        c1FlexGrid1[i, 2] = gr.Id;
                        // Outside edit mode, a group with no pages in PageList gets a hidden row;
                        // in edit mode every group row stays visible so it can still be edited.
                        if (Global.MainDashboard.PageList.Where(x => x.GroupName == gr.ControlName).Count() == 0)
                            c1FlexGrid1.Rows[i].Visible = Global.IsEditMode;
                        if (Global.IsEditMode)
                        {
                            // In edit mode the caption gets " [ControlName]" appended. The delete
                            // handler later searches for this exact form with FindRow.
                            c1FlexGrid1[i, 0] = Translation.GetCaption(gr, 0) + " [" + gr.ControlName + "]";
                        }
                        else
                        {
                            c1FlexGrid1[i, 0] = Translation.GetCaption(gr, 0);
                        }
                        c1FlexGrid1.SetUserData(i, 0, Translation.GetTooltipText(Global.MainDashboard.TabGroups[i]));
                    }
                    // Trims the grid to exactly one row per group, so grid row i and TabGroups[i]
                    // refer to the same group.
                    c1FlexGrid1.Rows.Count = Global.MainDashboard.TabGroups.Count;
                    int r = c1FlexGrid1.RowSel;
                    // In view mode, if the selected row is hidden, its index is saved in oldIndex
                    // and the selection moves to the row returned by FGFunctions.getFirstVibleRow
                    // starting from it. Otherwise the selection is moved only while bIsAllLoaded
                    // is false.
                    if (!Global.IsEditMode)
                    {
                        if (!c1FlexGrid1.Rows[r].Visible)
                        {
                            oldIndex = r;
                            c1FlexGrid1.Row = FGFunctions.getFirstVibleRow(c1FlexGrid1, r);
                        }
                        else if (!bIsAllLoaded)
                            c1FlexGrid1.Row = FGFunctions.getFirstVibleRow(c1FlexGrid1, 0);
                    }
                    else if (!bIsAllLoaded)
                        c1FlexGrid1.Row = FGFunctions.getFirstVibleRow(c1FlexGrid1, 0);
                }
                FGFunctions.setUpDownEnabled(c1FlexGrid1, toolStripButton1, toolStripButton2);
                SetGroupDeleteEditEnabled();
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }
        /// <summary>
        /// Expects grid row 0 to exist; both callers set Rows.Count to 1 first. isNewAdded is false
        /// while the cells are written and true once the row is complete. The caption written is
        /// always "Default [Default]", whatever the edit mode, while the group's Name comes from
        /// the GroupName resource plus " 1".
        /// </summary>
        private void AddDefaultGroup(Dashboard.Main main)
        {
            isNewAdded = false;
            Group g = new Group()
            {
                Name = Properties.Resources.GroupName + " 1",
                ControlName = "Default",
                English = "Default",
                Id = Guid.NewGuid().ToString(),
                IsDefault = true,
                Enabled = true
            };
            main.TabGroups.Add(g);
            c1FlexGrid1.Rows[0].Height = 30;
            c1FlexGrid1[0, 0] = "Default" + " [" + main.TabGroups[0].ControlName + "]";
            c1FlexGrid1[0, 1] = main.TabGroups[0].IsDefault;
            c1FlexGrid1[0, 2] = main.TabGroups[0].Id;
            c1FlexGrid1.SetCellStyle(0, 0, DefaultStyle);

            isNewAdded = true;
        }
        #endregion
        #region Buttons & Grid events

        #region Buttons
        /// <summary>
        /// Adds a group by inserting a new grid row at the top and filling it from the group
        /// returned by Dashboard.TabGroups.AddGroup. The row is then selected, and the page buttons
        /// are disabled.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            c1DockingTabPage5.Focus();
            isNewAdded = false;
            c1FlexGrid1.Rows.Insert(0);
            Dashboard.Group newGroup = Dashboard.TabGroups.AddGroup();
            c1FlexGrid1[0, 0] = Translation.GetCaption(newGroup, 0) + " [" + newGroup.ControlName + "]";
            c1FlexGrid1[0, 1] = newGroup.IsDefault;
            c1FlexGrid1[0, 2] = newGroup.Id;
            c1FlexGrid1.Rows[0].Height = 30;
            rowIndex = 0;
            isNewAdded = true;
            c1FlexGrid1.Row = 0;
            FGFunctions.setUpDownEnabled(c1FlexGrid1, toolStripButton1, toolStripButton2);
            // Every existing row shifted down one place because of the insert at index 0, so the
            // remembered index moves with it; for example, a remembered index of 2 becomes 3.
            oldIndex = oldIndex + 1;
            SetPageButtonsEnabled(false);
        }

        /// <summary>
        /// Rename: opens the in-place editor on the current cell. The mouse-down handler only
        /// allows this on non-default rows in edit mode.
        /// </summary>
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            c1DockingTabPage5.Focus();
            c1FlexGrid1.StartEditing();
        }

        /// <summary>
        /// Deletes the selected group. The default group is refused with a warning. A group without
        /// pages is removed directly. A group that has pages asks for confirmation, then moves its
        /// pages and their docking tabs into the "Default" group before the group itself is
        /// removed.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            try
            {
                c1DockingTabPage5.Focus();
                if (Global.MainDashboard.TabGroups[c1FlexGrid1.RowSel].IsDefault)
                {
                    MessageBox.Show(Global.sLanguage[1846], Global.sLanguage[847], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                List<Dashboard.Pages> pages = Global.MainDashboard.PageList.Where(x => x.GroupName == Global.MainDashboard.TabGroups[c1FlexGrid1.RowSel].ControlName).ToList();
                // The group to remove is found again by ControlName, so if several groups share
                // that ControlName the first match is removed.
                Dashboard.Group groupToRemove = Global.MainDashboard.TabGroups.Where(x => x.ControlName == Global.MainDashboard.TabGroups[c1FlexGrid1.RowSel].ControlName).FirstOrDefault();
                if (pages.Count == 0)
                {
                    if (groupToRemove != null)
                    {
                        Global.MainDashboard.TabGroups.Remove(groupToRemove);
                        int row = c1FlexGrid1.RowSel;
                        if (oldIndex != 0)
                        {
                            oldIndex -= 1;
                        }
                        // After the row is removed, RowSel refers to a neighbouring row, and the
                        // group at that index becomes the displayed and selected group.
                        c1FlexGrid1.Rows.Remove(row);

                        var gr = Global.MainDashboard.TabGroups[c1FlexGrid1.RowSel];
                        Global.MainDashboard.DrawPagesGroup(o, gr.ControlName, null);
                        Selection.SetSelectionGroups(Global.MainDashboard.TabGroups[c1FlexGrid1.RowSel].ControlName);
                        userPropertyGrid.SelectedObject = Global.MainDashboard.TabGroups[c1FlexGrid1.RowSel];
                        userPropertyGrid.TagPG = null;
                        userPropertyGrid.Refreshc1Combo(Global.MainDashboard.TabGroups[c1FlexGrid1.RowSel].ControlName + " " + Properties.Resources.GroupName);
                        c1DockingTabPage1.CaptionText = "";
                        c1DockingTabPage1.CaptionText = Global.sLanguage[1561] + " - " + Translation.GetCaption(Global.MainDashboard.TabGroups[c1FlexGrid1.RowSel], 0) + " - Edit Mode";
                        FGFunctions.setUpDownEnabled(c1FlexGrid1, toolStripButton1, toolStripButton2);
                        SetGroupDeleteEditEnabled();
                        SetPageButtonsEnabled(false);
                    }
                }
                else
                {
                    if (MessageBox.Show(Global.sLanguage[1847], Global.sLanguage[847], MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        Dashboard.Group firstPageGroup = Global.MainDashboard.TabGroups.Where(x => x.ControlName == "Default").FirstOrDefault();
                        int row = c1FlexGrid1.RowSel;
                        if (oldIndex != 0)
                        {
                            oldIndex -= 1;
                        }
                        // The handler is detached so that removing the row programmatically does
                        // not raise C1FlexGrid1_BeforeRowColChange; it is reattached right after.
                        c1FlexGrid1.BeforeRowColChange -= C1FlexGrid1_BeforeRowColChange;
                        c1FlexGrid1.Rows.Remove(row);
                        c1FlexGrid1.BeforeRowColChange += C1FlexGrid1_BeforeRowColChange;
                        // Each page is inserted in front of the current first "Default" page, so
                        // the list is processed back to front to keep its order. For example,
                        // pages A,B,C are handled as C, B, A: C goes before the old first page D,
                        // then B before C, then A before B, giving A,B,C,D.
                        pages.Reverse();
                        // After the reversal, the last element is the group's original first page
                        // (A in the example above), and it becomes the first page of the Default
                        // group.
                        firstPageGroup.FirstPageId = pages[pages.Count - 1].Id;
                        foreach (var pg in pages)
                        {
                            Global.MainDashboard.PageList.Remove(pg);
                            // This lookup runs after pg is removed and before its GroupName
                            // changes, so it finds the earliest remaining Default page. On the
                            // second pass that is the page moved just before.
                            Dashboard.Pages firstPage = Global.MainDashboard.PageList.Where(x => x.GroupName == "Default").FirstOrDefault();
                            int index = Global.MainDashboard.PageList.IndexOf(firstPage);
                            pg.GroupName = "Default";
                            if (index == -1)
                            {
                                Global.MainDashboard.PageList.Add(pg);
                            }
                            else
                            {
                                Global.MainDashboard.PageList.Insert(index, pg);
                            }

                            // Tabs are matched to pages by Tag text equal to the page Id. A tab is
                            // reinserted before the first Default page's tab, or appended at the
                            // end when no such tab is found.
                            C1DockingTabPage cp = form.c1DockingTab1.Controls.OfType<C1DockingTabPage>().Where(x => x.Tag.ToString() == pg.Id).FirstOrDefault();
                            form.c1DockingTab1.TabPages.Remove(cp);
                            C1DockingTabPage firstPageCp = null;
                            int firstIndex = -1;
                            if (firstPage != null)
                            {
                                firstPageCp = form.c1DockingTab1.Controls.OfType<C1DockingTabPage>().Where(x => x.Tag.ToString() == firstPage.Id).FirstOrDefault();
                                firstIndex = form.c1DockingTab1.TabPages.IndexOf(firstPageCp);
                            }
                            if (firstIndex == -1)
                            {
                                form.c1DockingTab1.TabPages.Add(cp);
                            }
                            else
                            {
                                form.c1DockingTab1.TabPages.Insert(firstIndex, cp);
                            }
                        }
                        // The group is removed only after all its pages have been reassigned, so
                        // no page is left pointing to a missing group.
                        Global.MainDashboard.TabGroups.Remove(groupToRemove);
                        Global.MainDashboard.DrawPagesGroup(o, firstPageGroup.ControlName, null);
                        Selection.SetSelectionGroups(firstPageGroup.ControlName);
                        userPropertyGrid.SelectedObject = firstPageGroup;
                        userPropertyGrid.TagPG = null;

                        userPropertyGrid.Refreshc1Combo(firstPageGroup.ControlName + " " + Properties.Resources.GroupName);
                        FGFunctions.setUpDownEnabled(c1FlexGrid1, toolStripButton1, toolStripButton2);
                        c1DockingTabPage1.CaptionText = "";
                        c1DockingTabPage1.CaptionText = Global.sLanguage[1561] + " - " + Translation.GetCaption(firstPageGroup, 0) + " - Edit Mode";
                        SetGroupDeleteEditEnabled();
                        SetPageButtonsEnabled(false);
                        c1DockingTabPage5.Focus();
                        // Reselects the Default group's row by searching column 0 for the
                        // edit-mode caption form "caption [ControlName]".
                        c1FlexGrid1.Row = c1FlexGrid1.FindRow(Translation.GetCaption(firstPageGroup, 0) + " [" + firstPageGroup.ControlName + "]", 0, 0, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Moves the selected group up one place, in both TabGroups and the grid, at the same
        /// indices so the two stay aligned. The moved group is marked Selected.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            try
            {
                c1DockingTabPage5.Focus();
                int index = c1FlexGrid1.RowSel;
                // The target index is clamped at the top: index 3 moves to 2, and index 0 stays at
                // 0.
                int gr = index > 0 ? index - 1 : 0;
                Dashboard.Group row = Global.MainDashboard.TabGroups[index];
                Global.MainDashboard.TabGroups.Remove(row);
                Global.MainDashboard.TabGroups.Insert(gr, row);
                row.Selected = true;
                // The handler is detached so that the programmatic row move does not raise
                // C1FlexGrid1_BeforeRowColChange.
                c1FlexGrid1.BeforeRowColChange -= C1FlexGrid1_BeforeRowColChange;
                c1FlexGrid1.Rows.Move(index, gr);
                c1FlexGrid1.BeforeRowColChange += C1FlexGrid1_BeforeRowColChange;
                oldIndex = gr;
                FGFunctions.setUpDownEnabled(c1FlexGrid1, toolStripButton1, toolStripButton2);
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Moves the selected group down one place, in both TabGroups and the grid, and marks it
        /// Selected. oldIndex then follows the moved row.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            c1DockingTabPage5.Focus();
            int index = c1FlexGrid1.RowSel;
            // With 5 rows, index 2 moves to 3 and index 3 moves to 4. Index 4 also maps to 4
            // (Rows.Count - 1), so the last row stays where it is.
            int gr = index < c1FlexGrid1.Rows.Count - 2 ? index + 1 : c1FlexGrid1.Rows.Count - 1;
            Dashboard.Group row = Global.MainDashboard.TabGroups[index];
            Global.MainDashboard.TabGroups.Remove(row);
            Global.MainDashboard.TabGroups.Insert(gr, row);
            row.Selected = true;
            c1FlexGrid1.BeforeRowColChange -= C1FlexGrid1_BeforeRowColChange;
            c1FlexGrid1.Rows.Move(index, gr);
            c1FlexGrid1.BeforeRowColChange += C1FlexGrid1_BeforeRowColChange;
            oldIndex = gr;
            FGFunctions.setUpDownEnabled(c1FlexGrid1, toolStripButton1, toolStripButton2);
        }
        #endregion

        #region grid
        /// <summary>
        /// Hidden column 1 holds IsDefault. The default group's row is drawn with CustomStyle
        /// (light gray) in edit mode and with DefaultStyle (black) otherwise; all other rows use
        /// DefaultStyle.
        /// </summary>
        private void C1FlexGrid1_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            if (Convert.ToBoolean(c1FlexGrid1[e.Row, 1]))
            {
                if (!Global.IsEditMode)
                {
                    e.Style = DefaultStyle;
                }
                else
                {
                    e.Style = CustomStyle;
                }
            }
            else
            {
                e.Style = DefaultStyle;
            }
        }

        /// <summary>
        /// On a left click on a cell in edit mode, the clicked group becomes the property-grid
        /// selection unless it is already marked Selected. The click also decides whether the row
        /// may be edited in place. Every mouse-down disables the page buttons.
        /// </summary>
        private void C1FlexGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            c1FlexGrid1.HighLight = HighLightEnum.Always;
            SetPageButtonsEnabled(false);
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                var hit = c1FlexGrid1.HitTest(e.X, e.Y);
                if (hit.Type == HitTestTypeEnum.Cell)
                {
                    int row = c1FlexGrid1.RowSel;
                    if (Global.IsEditMode)
                    {
                        if (!Global.MainDashboard.TabGroups[row].Selected)
                        {
                            s.RemoveSelection();
                            Selection.SetSelectionGroups(Global.MainDashboard.TabGroups[row].ControlName);
                            userPropertyGrid.FillComboBoxControlsOrGroups(true);
                            userPropertyGrid.SelectedObject = Global.MainDashboard.TabGroups[row];
                            userPropertyGrid.TagPG = null;
                        }
                        // The default group's row is never editable, so its caption cannot be
                        // renamed in the grid. Outside edit mode no row is editable.
                        if (Global.MainDashboard.TabGroups[row].IsDefault)
                        {
                            c1FlexGrid1.Rows[row].AllowEditing = false;
                        }
                        else
                        {
                            c1FlexGrid1.Rows[row].AllowEditing = true;
                        }
                    }
                    else
                    {
                        c1FlexGrid1.Rows[row].AllowEditing = false;
                    }
                }
            }
            // rowIndex is -1 after the mouse has left the grid, so oldIndex is overwritten only
            // when rowIndex holds a row, such as the 0 set by the add-group button.
            if (rowIndex != -1)
            {
                oldIndex = rowIndex;
            }
        }

        /// <summary>
        /// Clears rowIndex so that the next mouse-down does not copy it into oldIndex.
        /// </summary>
        private void C1FlexGrid1_MouseLeave(object sender, EventArgs e)
        {
            rowIndex = -1;
        }
        #endregion

        #endregion
    }
}
