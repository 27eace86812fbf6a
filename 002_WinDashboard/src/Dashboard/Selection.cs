/*
 * Tracks which dashboard controls and which page are selected in the designer, and moves the
 * selection between three states: nothing selected, one control shown with a resize rectangle, or
 * a group of controls marked through GroupSelect. Callers set CurControl, CurDashObject and
 * CurPage before calling one of the Selection methods, and PrevPage is also written by
 * RemoveSelectionPage. Each method updates the shared Global.SelectedControls list through
 * SelectedControlList, redraws markers on the owning DBPanel and points the property grid at the
 * result. Most of them end by writing the new state to Global.selectionType. The previous control
 * is not stored but read back as the first entry of Global.SelectedControls, so every step that
 * reads PrevControl depends on that list's order at that moment. Page changes go through
 * ChangePageSelection, which clears the old page, control and tab-group selection, then selects
 * the new page and refreshes captions, the tree node and the property grid combobox.
 */
using C1.Win.C1FlexGrid;
using System;
using System.Linq;
using System.Windows.Forms;
using WinDashboard.Dashboard;
using WinDashboard.HelperControls.Enums;
using WinDashboard.SetControls;
using WinDashboard.UserControls;

namespace WinDashboard.Dashboard
{
    internal class Selection
    {
        Helper o { get; set; }

        internal Selection(Helper o)
        {
            this.o = o;
        }

        #region Property
        internal DashObject CurDashObject { get; set; }
        /// <summary>
        /// Looked up again on every read from the id of PrevControl. The lookup uses PrevPage when
        /// the page has changed and PrevPage is set, otherwise CurPage. For example, CurPage B with
        /// PrevPage A searches A, and a null PrevPage searches CurPage. It is null when nothing is
        /// selected.
        /// </summary>
        private DashObject PrevDashObject
        {
            get
            {
                if (PrevControl != null)
                {
                    return Functions.GetDashObjectbyId(Functions.GetControlId(PrevControl), CurPage != PrevPage & PrevPage != null ? PrevPage : CurPage);
                }
                return null;
            }
        }
        internal Pages CurPage { get; set; }
        internal Pages PrevPage { get; set; }
        internal Control CurControl { get; set; }
        /// <summary>
        /// Derived rather than stored: the first entry of Global.SelectedControls, or null for an
        /// empty list. Its value therefore shifts whenever SelectedControlList adds or removes
        /// entries.
        /// </summary>
        internal Control PrevControl
        {
            get
            {
                if (Global.SelectedControls.Count != 0)
                {
                    return Global.SelectedControls[0];
                }
                return null;
            }
        }
        #endregion
        #region SelectionMethod
        /// <summary>
        /// Starts a single selection from the empty state. SelectedControls[0] is read after
        /// Update, so the resize rectangle goes on the panel of whichever control is first in the
        /// list once CurControl has been added.
        /// </summary>
        internal void SelectionNone()
        {
            Functions.ShowProperties(CurDashObject);
            SelectedControlList.Update(CurControl, CurDashObject);
            Functions.FindPanelOfControl(Global.SelectedControls[0]).DrawResizeRectangle(SizableRectAction.Create);
            o.CurrentForm.userPropertyGrid.SetObject(CurDashObject, CurControl);
            Global.selectionType = SelectionType.Simple;
        }
        internal void SelectionSimple()
        {
            // Ctrl together with a pressed mouse button is the only way a single selection grows
            // into a group; without it a click can only replace the selection.
            if (Control.ModifierKeys == Keys.Control && Control.MouseButtons != MouseButtons.None)
            {
                // Ctrl-clicking the control that is already selected deselects it and shows the
                // page in the property grid instead.
                if (CurControl == PrevControl)
                {
                    RemoveSelectionControl();
                    o.CurrentForm.userPropertyGrid.SetObject(CurPage);
                    Global.selectionType = SelectionType.None;
                }
                else
                {
                    // A Ctrl-click on a control of another page cannot extend the selection, so it
                    // falls back to a plain single selection of the new control.
                    if (PrevPage != CurPage)
                    {
                        if (PrevControl != null)
                        {
                            RemoveSelectionControl();
                        }
                        Functions.ShowProperties(CurDashObject);
                        SelectedControlList.Update(CurControl, CurDashObject);
                        Functions.FindPanelOfControl(Global.SelectedControls[0]).DrawResizeRectangle(SizableRectAction.Create);
                        o.CurrentForm.userPropertyGrid.SetObject(CurDashObject, CurControl);
                        Global.selectionType = SelectionType.Simple;

                    }
                    else
                    {
                        // Same page: both controls are flagged Selected and redrawn through
                        // GroupSelect, and the resize rectangle of the former single selection is
                        // deleted because group members are drawn with group markers instead.
                        Functions.ShowProperties(CurDashObject);
                        SelectedControlList.Update(CurControl, CurDashObject);
                        CurDashObject.Selected = true;
                        CurDashObject.GroupSelect(CurControl);
                        PrevDashObject.Selected = true;
                        PrevDashObject.GroupSelect(PrevControl);
                        Functions.FindPanelOfControl(Global.SelectedControls[0]).DrawResizeRectangle(SizableRectAction.Delete);
                        o.CurrentForm.userPropertyGrid.SetObject(CurDashObject, CurControl);
                        Global.selectionType = SelectionType.GroupCtrl;
                    }
                }
            }
            else
            {
                // Without Ctrl, clicking the selected control again changes nothing; any other
                // control replaces it.
                if (CurControl != PrevControl)
                {
                    if (PrevControl != null)
                    {
                        RemoveSelectionControl();
                    }
                    Functions.ShowProperties(CurDashObject);
                    SelectedControlList.Update(CurControl, CurDashObject);
                    Functions.FindPanelOfControl(Global.SelectedControls[0]).DrawResizeRectangle(SizableRectAction.Create);
                    o.CurrentForm.userPropertyGrid.SetObject(CurDashObject, CurControl);
                    Global.selectionType = SelectionType.Simple;
                }
            }
        }
        internal void SelectionGroupCtrl()
        {
            Pages Page = CurPage != PrevPage ? PrevPage : CurPage;
            // With Ctrl a click toggles a control in or out of the group; without Ctrl, a click on
            // a control outside the group drops the whole group.
            if (Control.ModifierKeys == Keys.Control)
            {
                //erneutes Auswählen = Entfernen aus der Datenstruktur
                //neu = Hinzufügen & Neu zeichnen
                if (Global.SelectedControls.Contains(CurControl))
                {
                    // Its group marker is cleared before Delete takes it out of the list, while
                    // the control is still a member.
                    CurDashObject.Selected = false;
                    CurDashObject.GroupSelect(CurControl);
                    SelectedControlList.Delete(CurControl, CurDashObject);
                    o.CurrentForm.userPropertyGrid.SetObject(CurDashObject, CurControl);
                    //wenn das letzte sel Element
                    if (Global.SelectedControls.Count == 1)
                    {
                        // Only one control is left, so PrevControl and PrevDashObject now resolve
                        // to that survivor, which is turned back into a simple selection with a
                        // resize rectangle.
                        Functions.ShowProperties(PrevDashObject);
                        DBPanel p = Functions.FindPanelOfControl(Global.SelectedControls[0]);
                        PrevDashObject.Selected = false;
                        PrevDashObject.GroupSelect(PrevControl);
                        p.DrawResizeRectangle(SizableRectAction.Create);
                        o.CurrentForm.userPropertyGrid.SetObject(PrevDashObject, PrevControl);
                        Global.selectionType = SelectionType.Simple;
                    }
                }
                else
                {
                    if (CurPage == PrevPage)     //wenn die letzten Elemente auf gleiche Seite
                    {
                        // The new control joins the group, and its object is also added to the
                        // property grid's combobox so group members can be picked there.
                        Functions.ShowProperties(CurDashObject);
                        CurDashObject.Selected = true;
                        CurDashObject.GroupSelect(CurControl);
                        PrevDashObject.Selected = true;
                        PrevDashObject.GroupSelect(PrevControl);
                        SelectedControlList.Update(CurControl, CurDashObject);
                        o.CurrentForm.userPropertyGrid.SetObject(CurDashObject, CurControl);
                        o.CurrentForm.userPropertyGrid.AddObjectInCombobox(CurDashObject);
                        Global.selectionType = SelectionType.GroupCtrl;
                    }
                    else
                    {
                        Functions.ShowProperties(CurDashObject);
                        // The pages differ in this branch, so the conditional yields PrevPage and
                        // the old group is cleared on its own page. The new control then becomes a
                        // simple selection before ChangePageSelection switches pages.
                        RemoveSelectionGroup(CurPage == PrevPage ? CurPage : PrevPage);
                        SelectedControlList.Update(CurControl, CurDashObject);                                    //select
                        Functions.FindPanelOfControl(Global.SelectedControls[0]).DrawResizeRectangle(SizableRectAction.Create);            //Prevcontrol zu Simple Selection mit Quadraten
                        ChangePageSelection();
                        o.CurrentForm.userPropertyGrid.SetObject(CurDashObject, CurControl);
                        Global.selectionType = SelectionType.Simple;
                    }
                }
            }
            else
            {
                // Clicking a group member without Ctrl keeps the group unchanged; a non-member
                // replaces it with a single selection.
                if (!Global.SelectedControls.Contains(CurControl))
                {
                    RemoveSelectionGroup(CurPage == PrevPage ? CurPage : PrevPage);
                    Functions.ShowProperties(CurDashObject);
                    SelectedControlList.Update(CurControl, CurDashObject);
                    Functions.FindPanelOfControl(Global.SelectedControls[0]).DrawResizeRectangle(SizableRectAction.Create);
                    o.CurrentForm.userPropertyGrid.SetObject(CurDashObject, CurControl);
                    Global.selectionType = SelectionType.Simple;
                }
            }
        }

        internal void SelectionPage()
        {
            // Equals PrevPage either way, since the two branches only differ in which operand is
            // returned when both pages are the same object.
            Pages Page = CurPage == PrevPage ? CurPage : PrevPage;
            // The state is set to None up front. The clearing below treats exactly one control as
            // a simple selection and any other count, including zero, as a group.
            Global.selectionType = SelectionType.None;
            if (Global.SelectedControls.Count == 1)
            {
                RemoveSelectionControl();
            }
            else
            {
                RemoveSelectionGroup(Page);
            }
            // Clicking a different page runs the full page switch; clicking the current page again
            // only shows it in the property grid.
            if (PrevPage != CurPage)
            {
                ChangePageSelection();
            }
            else
            {
                if (CurPage != null)
                {
                    o.CurrentForm.userPropertyGrid.SetObject(CurPage);
                }
            }
        }
        /// <summary>
        /// Selects a control as the only selection after clearing whatever was selected before,
        /// raises it in the z-order and enables cut and copy. An exception shows a message box
        /// instead of propagating.
        /// </summary>
        internal void SelectionCreate()
        {
            try
            {
                RemoveSelection();
                // A TransparentHost is raised through its own BringHostToFront; every other
                // control uses Control.BringToFront.
                if (CurControl is TransparentHost)
                {
                    ((TransparentHost)CurControl).BringHostToFront();
                }
                else
                {
                    CurControl.BringToFront();
                }
                SelectedControlList.Create(CurControl, CurDashObject);

                Functions.FindPanelOfControl(Global.SelectedControls[0]).DrawResizeRectangle(SizableRectAction.Create);
                Functions.ShowProperties(CurDashObject);
                o.CurrentForm.userPropertyGrid.SetObject(CurDashObject, CurControl);

                o.CutCopyButtonEnabled(true);
                Global.selectionType = SelectionType.Simple;
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
            }
        }
        /// <summary>
        /// Adds CurControl to the selection as a group member and shows it in the property grid. It
        /// leaves Global.selectionType and the resize rectangles untouched.
        /// </summary>
        internal void SelectionGroup()
        {
            var p = Functions.FindPanelOfControl(CurControl);
            Functions.ShowProperties(CurDashObject);
            SelectedControlList.Update(CurControl, CurDashObject);
            CurDashObject.Selected = true;
            CurDashObject.GroupSelect(CurControl);
            o.CurrentForm.userPropertyGrid.SetObject(CurDashObject, CurControl);
        }
        #endregion
        #region RemoveSelection
        /// <summary>
        /// Drops a single selection and does nothing when PrevDashObject cannot be found. The
        /// rectangle is removed through SelectedControls[0] before Delete runs, while that entry is
        /// still the control being removed.
        /// </summary>
        private void RemoveSelectionControl()
        {
            if (PrevDashObject != null)
            {
                PrevDashObject.Selected = false;
                Functions.FindPanelOfControl(Global.SelectedControls[0]).DrawResizeRectangle(SizableRectAction.Delete);
                SelectedControlList.Delete(PrevControl, PrevDashObject);
            }
        }
        /// <summary>
        /// Clears the Selected flag of each selected control's object on the given page and redraws
        /// it through GroupSelect. Controls with no object on that page are skipped but still leave
        /// the list when Clear runs. A single remaining control also loses its resize rectangle.
        /// </summary>
        private void RemoveSelectionGroup(Pages curPage)
        {
            try
            {
                DashObject d;
                foreach (Control c in Global.SelectedControls)
                {
                    d = Functions.GetDashObjectbyId(Functions.GetControlId(c), curPage);
                    if (d != null)
                    {
                        d.Selected = false;
                        d.GroupSelect(c);
                    }
                }
                if (Global.SelectedControls.Count == 1)
                {
                    Functions.FindPanelOfControl(Global.SelectedControls[0]).DrawResizeRectangle(SizableRectAction.Delete);
                }
                SelectedControlList.Clear();
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
            }
        }
        /// <summary>
        /// Exactly one selected control takes the single path; any other count, including zero,
        /// goes through RemoveSelectionGroup, which then just empties the list. The page used for
        /// lookups follows the same rule as PrevDashObject.
        /// </summary>
        internal void RemoveSelection()
        {
            try
            {
                if (Global.SelectedControls.Count == 1)
                {
                    RemoveSelectionControl();
                }
                else
                {
                    RemoveSelectionGroup(CurPage != PrevPage & PrevPage != null ? PrevPage : CurPage);
                }
                Global.selectionType = SelectionType.None;
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
            }
        }
        /// <summary>
        /// Clears only the first tab group whose Selected flag is set and returns true if there was
        /// one. It returns false when none is selected or an exception occurs.
        /// </summary>
        internal static bool RemoveSelectionGroups()
        {
            try
            {
                Group g = Global.MainDashboard.TabGroups.Where(x => x.Selected).FirstOrDefault();
                if (g != null)
                {
                    g.Selected = false;
                    return true;
                }
                else return false;
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
                return false;
            }
        }
        /// <summary>
        /// Marks the tab group with the given control name as the one selected group; no match
        /// leaves everything unchanged.
        /// </summary>
        internal static void SetSelectionGroups(string controlName)
        {
            try
            {
                Group g = Global.MainDashboard.TabGroups.Where(x => x.ControlName == controlName).FirstOrDefault();
                if (g != null)
                {
                    // If g itself was the selected group, it is cleared here and set again on the
                    // next line.
                    RemoveSelectionGroups();
                    g.Selected = true;
                }
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }
        /// <summary>
        /// Shows or hides the selection markers without changing the selection list. A single
        /// control gets its resize rectangle drawn or deleted; several controls get their Selected
        /// flag set to select and are redrawn through GroupSelect. All lookups use CurPage only.
        /// </summary>
        internal void SetVisualSelection(bool select)
        {
            try
            {
                if (Global.SelectedControls.Count == 0) return;
                if (Global.SelectedControls.Count == 1)
                {
                    Control curControl = Global.SelectedControls[0];
                    DBPanel p = Functions.FindPanelOfControl(Global.SelectedControls[0]);

                    DashObject c = Functions.GetDashObjectbyId(Functions.GetControlId(curControl), CurPage);
                    if (select)
                    {
                        p.DrawResizeRectangle(SizableRectAction.Create);
                    }
                    else
                    {
                        p.DrawResizeRectangle(SizableRectAction.Delete);

                    }
                }
                else
                {
                    DashObject d;
                    foreach (Control c in Global.SelectedControls)
                    {
                        d = Functions.GetDashObjectbyId(Functions.GetControlId(c), CurPage);
                        d.Selected = select;
                        d.GroupSelect(c);
                    }
                }
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
            }
        }
        /// <summary>
        /// Stores the currently selected page in PrevPage, clears its Selected flag and rebuilds
        /// the tab captions without the edit-mode suffix. The tab group named in the captions is
        /// TabGroups at the flex grid's selected row, so grid rows and TabGroups are read as
        /// matching by index.
        /// </summary>
        internal void RemoveSelectionPage()
        {
            try
            {
                Pages Page = Global.MainDashboard.PageList.Where(n => n.Selected).FirstOrDefault();
                PrevPage = Page;

                if (Page != null)
                {
                    // For an overview page the second tab caption is reset; the first tab caption
                    // is reset to its plain text only when the current tab group is the default
                    // one.
                    if (Page.PageType == Enums.PageType.Overview)
                    {
                        o.CurrentForm.c1DockingTabPage2.CaptionText = "";
                        o.CurrentForm.c1DockingTabPage2.CaptionText = Global.sLanguage[273];
                        if (Global.MainDashboard.TabGroups[o.CurrentForm.c1FlexGrid1.RowSel].IsDefault == true)
                        {
                            o.CurrentForm.c1DockingTabPage1.CaptionText = Global.sLanguage[1561];
                        }
                    }
                    // For a standard page the caption includes the tab group's caption in edit
                    // mode, or outside edit mode when the group is not the default one.
                    if (Page.PageType == Enums.PageType.Standard)
                    {
                        o.CurrentForm.c1DockingTabPage1.CaptionText = "";
                        if (Global.IsEditMode)
                        {
                            o.CurrentForm.c1DockingTabPage1.CaptionText = Global.sLanguage[1561] + " - " + Translation.GetCaption(Global.MainDashboard.TabGroups[o.CurrentForm.c1FlexGrid1.RowSel]);
                        }
                        else
                        {
                            if (Global.MainDashboard.TabGroups[o.CurrentForm.c1FlexGrid1.RowSel].IsDefault == true)
                            {
                                o.CurrentForm.c1DockingTabPage1.CaptionText = Global.sLanguage[1561];
                            }
                            else
                            {
                                o.CurrentForm.c1DockingTabPage1.CaptionText = Global.sLanguage[1561] + " - " + Translation.GetCaption(Global.MainDashboard.TabGroups[o.CurrentForm.c1FlexGrid1.RowSel]);
                            }
                        }
                    }
                    Page.Selected = false;
                }
                else
                {
                    // No page is selected, so the first tab caption falls back to its plain text.
                    o.CurrentForm.c1DockingTabPage1.CaptionText = Global.sLanguage[1561];
                }

            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
            }
        }
        #endregion
        #region GetSelection
        /// <summary>
        /// Applies CurPage as the selected page. It marks the page, toggles the ribbon tabs, writes
        /// edit-mode captions, shows the page's DBPanel size in the status bar and, unless exactly
        /// one control is selected, puts the page into the property grid. The DBPanel is reached
        /// through three nested Controls[0] levels under the docking tab page.
        /// </summary>
        internal void SetSelectionPage()
        {
            try
            {
                // No page: the ribbon tabs are disabled and the standard panel, index 0, is
                // treated as current.
                if (CurPage == null)
                {

                    o.CurrentForm.c1DockingTabPage1.CaptionText = "";
                    o.CurrentForm.c1DockingTabPage1.CaptionText = Global.sLanguage[1561] + " - " + Translation.GetCaption(Global.MainDashboard.TabGroups[o.CurrentForm.c1FlexGrid1.RowSel]) + " - Edit Mode";

                    Global.StandardPanelListIndex = 0;

                    o.CurrentForm.SetEnabledRibbonTabs(false);
                    o.CurrentForm.ShowSizeLocationInStatus((DBPanel)((Control)o.CurrentForm.c1DockingTabPage1).Controls[0].Controls[0].Controls[0]);
                }
                else
                {
                    CurPage.Selected = true;
                    o.CurrentForm.SetEnabledRibbonTabs(true);
                    if (CurPage.PageType == Enums.PageType.Standard)
                    {
                        if (Global.IsEditMode)
                        {
                            o.CurrentForm.c1DockingTabPage1.CaptionText = "";
                            o.CurrentForm.c1DockingTabPage1.CaptionText = Global.sLanguage[1561] + " - " + Translation.GetCaption(Global.MainDashboard.TabGroups[o.CurrentForm.c1FlexGrid1.RowSel]) + " - Edit Mode";

                            // The DBPanel is read only when the container below the tab page has
                            // children, because the chained Controls[0] access needs them.
                            if (((Control)o.CurrentForm.c1DockingTabPage1).Controls[0].Controls.Count > 0)
                            {
                                o.CurrentForm.ShowSizeLocationInStatus((DBPanel)((Control)o.CurrentForm.c1DockingTabPage1).Controls[0].Controls[0].Controls[0]);
                            }

                            Global.StandardPanelListIndex = 0;
                            // With exactly one control selected the grid keeps showing that
                            // control. Otherwise the page is shown, its docking tab is stored in
                            // TagPG and that tab receives focus.
                            if (Global.SelectedControls.Count != 1)
                            { 
                                o.CurrentForm.userPropertyGrid.SelectedObject = CurPage;
                                o.CurrentForm.userPropertyGrid.TagPG = o.CurrentForm.c1DockingTab1.SelectedTab;
                                o.CurrentForm.ActiveControl = o.CurrentForm.c1DockingTab1.SelectedTab;
                            }

                            Functions.ShowProperty(CurPage, "GroupName");
                            o.CurrentForm.userPropertyGrid.RefreshPG();
                        }
                        else
                        {
                            o.CurrentForm.c1DockingTabPage1.CaptionText = "";
                            if (Global.IsEditMode)
                            {
                                o.CurrentForm.c1DockingTabPage1.CaptionText = Global.sLanguage[1561] + " - " + Translation.GetCaption(Global.MainDashboard.TabGroups[o.CurrentForm.c1FlexGrid1.RowSel]);
                            }
                            else
                            {
                                if (Global.MainDashboard.TabGroups[o.CurrentForm.c1FlexGrid1.RowSel].IsDefault == true)
                                {
                                    o.CurrentForm.c1DockingTabPage1.CaptionText = Global.sLanguage[1561];
                                }
                                else
                                {
                                    o.CurrentForm.c1DockingTabPage1.CaptionText = Global.sLanguage[1561] + " - " + Translation.GetCaption(Global.MainDashboard.TabGroups[o.CurrentForm.c1FlexGrid1.RowSel]);
                                }
                            }
                        }
                    }
                    if (CurPage.PageType == Enums.PageType.Overview)
                    {
                        // Appends to the existing caption, so it depends on RemoveSelectionPage
                        // having reset it first, as ChangePageSelection does. Calling this again
                        // without that reset adds the suffix a second time.
                        o.CurrentForm.c1DockingTabPage2.CaptionText = o.CurrentForm.c1DockingTabPage2.CaptionText + " - Edit Mode";
                        // StandardPanelListIndex is 0 for standard pages and 1 for overview pages.
                        Global.StandardPanelListIndex = 1;
                        o.CurrentForm.ShowSizeLocationInStatus((DBPanel)((Control)o.CurrentForm.c1DockingTabPage2).Controls[0].Controls[0].Controls[0]);
                        if (Global.SelectedControls.Count != 1)
                        {
                            o.CurrentForm.userPropertyGrid.SelectedObject = CurPage;
                            o.CurrentForm.userPropertyGrid.TagPG = o.CurrentForm.c1DockingTab2.SelectedTab;
                            o.CurrentForm.ActiveControl = o.CurrentForm.c1DockingTab2.SelectedTab;
                        }

                        Functions.ShowProperty(CurPage, "GroupName", false);
                        o.CurrentForm.userPropertyGrid.RefreshPG();
                    }
                    // ActivePage and the selected tree node follow CurPage; an empty string stands
                    // for a missing previous page here.
                    Global.ActivePage = CurPage;
                    o.CurrentForm.SelectNode(CurPage.Name, PrevPage != null ? PrevPage.Name : "");
                    o.CurrentForm.UnDoObject_EnableDisableUndoRedoFeature(null, null);
                }

            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
            }
        }
        #endregion
        #region ChangeSelection
        /// <summary>
        /// Order matters here. RemoveSelectionPage first stores the old selected page in PrevPage,
        /// so the following RemoveSelection looks up the old controls on that page. The tab-group
        /// selection is cleared before SetSelectionPage marks CurPage. The tree node is then
        /// selected again with null for a missing page, and the property grid combobox is refilled
        /// in group mode when bChangeFromGroup is true.
        /// </summary>
        internal void ChangePageSelection(bool bChangeFromGroup = false)
        {
            try
            {
                RemoveSelectionPage();
                if (Global.SelectedControls.Count != 0)
                {
                    RemoveSelection();
                }
                RemoveSelectionGroups();
                SetSelectionPage();
                if (CurPage != null)
                {
                    if (PrevPage != null)
                    {
                        o.CurrentForm.SelectNode(CurPage.Name, PrevPage.Name);
                    }
                    else
                    {
                        o.CurrentForm.SelectNode(CurPage.Name, null);
                    }

                }
                else
                    if (PrevPage != null)
                {
                    o.CurrentForm.SelectNode(null, PrevPage.Name);
                }
                // The combo-change flag is reset on every page change, whatever triggered it.
                Global.bIsByComboChange = false;
                if (bChangeFromGroup)
                {
                    o.CurrentForm.userPropertyGrid.FillComboBoxControlsOrGroups(true);
                }
                else
                {
                    o.CurrentForm.userPropertyGrid.FillComboBoxControlsOrGroups(false);
                }
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
            }
        }
        #endregion
    }
}
