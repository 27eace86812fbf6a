/*
 * Ties the dashboard form to element editing: a static clipboard, copy, paste and delete, undo
 * dispatch by element type, edit-mode mouse dragging, and run-mode handlers that send values to
 * hardware parameters. Copy fills the clipboard and resets Global.pastePoint; each later paste
 * moves that point by (10,10) and records all pasted elements as one undo step. OnMouseDown arms a
 * drag in dragOrigins and dragStart, OnMouseMove moves the selection once the pointer has passed a
 * 3-pixel threshold, and OnMouseUp records either the moves or dropped copies. Global.bIsMove and
 * _isFirstMove carry the drag state between the three handlers. Run-mode handlers write a
 * parameter's fValue and pass it to Global.MainParameters.UpdateToHost.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using C1.Win.C1Command;
using WinDashboard.Dashboard;
using WinDashboard.UserControls;

namespace WinDashboard.SetControls
{
    /// <summary>
    /// The form link, the clipboard, deleting and undo dispatch, and the edit-mode mouse and
    /// run-mode key handlers of the elements.
    /// </summary>
    partial class Helper
    {
        /// <summary>
        /// Static: the last non-null form given to any helper, used by every helper whose own form
        /// is null.
        /// </summary>
        private static DashboardForm mainForm;
        private DashboardForm currentForm;
        /// <summary>
        /// Static and shared by all helpers, so an element copied through one helper can be pasted
        /// through another; each copy replaces the whole list.
        /// </summary>
        private static List<DashObjectWithConditions> clipboard = new List<DashObjectWithConditions>();
        /// <summary>
        /// The location of each selected control at mouse down; null while no drag is armed, and
        /// OnMouseMove then does nothing.
        /// </summary>
        private Dictionary<Control, Point> dragOrigins;
        /// <summary>
        /// Kept in screen coordinates, so the offset stays correct whichever control raises the
        /// later mouse events.
        /// </summary>
        private Point dragStart;
        internal bool _isRemoveSelection;
        /// <summary>
        /// True until the pointer leaves the 3-pixel dead zone of a drag; afterwards a cleared
        /// Global.bIsMove means the move was ended.
        /// </summary>
        internal bool _isFirstMove = true;

        /// <summary>
        /// A helper made without a form (the pages make their own) works on the main form.
        /// </summary>
        internal DashboardForm CurrentForm
        {
            get { return currentForm ?? mainForm; }
            set
            {
                currentForm = value;
                // Setting null clears only this helper's form; mainForm keeps the last real one.
                if (value != null) mainForm = value;
            }
        }

        [DllImport("user32.dll", EntryPoint = "HideCaret")]
        private static extern bool NativeHideCaret(IntPtr hWnd);

        /// <summary>
        /// Hides the text cursor; a runtime without user32 (Mono) keeps it.
        /// </summary>
        internal static bool HideCaret(IntPtr hWnd)
        {
            // Only these two load failures are caught and turned into false; any other exception
            // propagates.
            try { return NativeHideCaret(hWnd); }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) { return false; }
        }

        #region Panels and pages

        /// <summary>
        /// The panel shown in each page docking tab: [0] the standard page, [1] the overview page.
        /// A group without pages hides every tab; its first (hidden) page then stands in.
        /// </summary>
        internal List<DBPanel> FindActivePanel()
        {
            // Index 0 comes from c1DockingTab1 and index 1 from c1DockingTab2; an entry is null
            // when its tab control has no pages or its tab holds no DBPanel.
            return new[] { CurrentForm.c1DockingTab1, CurrentForm.c1DockingTab2 }
                .Select(t => t.SelectedTab ?? t.TabPages.FirstOrDefault())
                .Select(tp => tp == null ? null : tp.Controls.OfType<DBPanel>().FirstOrDefault())
                .ToList();
        }

        internal List<Pages> FindActivePage()
        {
            // A panel's Tag holds its page id; nulls are kept so the indexes match
            // FindActivePanel, e.g. Global.StandardPanelListIndex in CopyObject.
            return FindActivePanel()
                .Select(p => p == null || p.Tag == null ? null : Global.MainDashboard.PageList.Where(x => x.Id == p.Tag.ToString()).FirstOrDefault())
                .ToList();
        }

        internal DBPanel FindPanelofPage(string pageId)
        {
            // Searches every tab page of both tab controls, not only the selected ones; returns
            // null when no panel carries that id.
            return new[] { CurrentForm.c1DockingTab1, CurrentForm.c1DockingTab2 }
                .SelectMany(t => t.TabPages.SelectMany(tp => tp.Controls.OfType<DBPanel>()))
                .Where(p => p.Tag != null && p.Tag.ToString() == pageId).FirstOrDefault();
        }

        internal void FillCurrentPagesId()
        {
            // Rebuilt with one entry per tab control, null where no page is shown.
            Global.CurrentPagesId.Clear();
            foreach (DBPanel panel in FindActivePanel())
                Global.CurrentPagesId.Add(panel == null || panel.Tag == null ? null : panel.Tag.ToString());
        }

        /// <summary>
        /// The menu of an empty spot of a page: paste, conditions and properties of the page.
        /// </summary>
        internal ContextMenuStrip PanelContextMenuStrip()
        {
            DBMenuStrip menuStrip = new DBMenuStrip(this);
            ContextMenuStrip menu = new ContextMenuStrip();
            ToolStripMenuItem caption = new ToolStripMenuItem { Text = Properties.Resources.Page };
            caption.Font = new Font(caption.Font, FontStyle.Bold);
            menu.Items.Add(caption);
            menu.Items.Add(new ToolStripSeparator());
            menuStrip.MenuDeleteCutCopyPaste(caption, ref menu);
            menu.Items.Add(new ToolStripSeparator());
            menuStrip.MenuConditions(caption, ref menu);
            menu.Items.Add(new ToolStripSeparator());
            menuStrip.MenuProperties(caption, ref menu);
            // The menu strip's opening handler runs before each showing of this menu.
            menu.Opening += menuStrip.OnSubMenuOpening;
            return menu;
        }

        /// <summary>
        /// Applies the dashboard's layout: where the side panel docks and its size.
        /// </summary>
        internal void LoadConfiguration()
        {
            Configuration conf = Global.MainDashboard.Configuration;
            // Without a stored configuration the dock keeps its current place and size.
            if (conf == null) return;
            Control dock = CurrentForm.c1CommandDock1;
            // Any PanelDock value other than Bottom docks the panel on the left.
            bool bottom = conf.PanelDock == Dashboard.Enums.PanelDock.Bottom;
            dock.Dock = bottom ? DockStyle.Bottom : DockStyle.Left;
            // A stored width of 0 or less keeps the form's current width; when docked at the
            // bottom the same number sets the height, e.g. width 250 with Bottom gives a dock 250
            // pixels high.
            if (conf.LeftPanelWidth > 0) CurrentForm.LeftPanelWidth = conf.LeftPanelWidth;
            if (CurrentForm.LeftPanelWidth <= 0) return;
            if (bottom) dock.Height = CurrentForm.LeftPanelWidth;
            else dock.Width = CurrentForm.LeftPanelWidth;
        }

        #endregion

        #region Ribbon buttons

        internal void PasteButtonEnabled(bool enabled)
        {
            CurrentForm.ribbonSplitButton6.Enabled = enabled;
            CurrentForm.ribbonButton62.Enabled = enabled;
            CurrentForm.ribbonButton63.Enabled = enabled;
        }

        internal void CutCopyButtonEnabled(bool enabled)
        {
            CurrentForm.ribbonButton40.Enabled = enabled;
            CurrentForm.ribbonButton41.Enabled = enabled;
        }

        #endregion

        #region Copy, paste, delete

        /// <summary>
        /// copy: the selected elements go to the clipboard with their conditions. Otherwise the
        /// clipboard is pasted onto the selected page, 10 pixels further each time, as one undo
        /// step; link also pastes the conditions of the elements.
        /// </summary>
        internal void CopyObject(object obj, bool fromMenu, bool copy, bool link)
        {
            try
            {
                if (copy)
                {
                    // Copy with nothing selected leaves the clipboard as it was.
                    if (Global.SelectedControls.Count == 0) return;
                    // Every selected element is looked up on the first one's page; those not found
                    // there are dropped by the null filter.
                    Pages source = Functions.FindPageOfControl(Global.SelectedControls[0]);
                    // Each record is wrapped with the condition heads and conditions whose
                    // ControlName matches its own.
                    clipboard = Global.SelectedControls
                        .Select(c => Functions.GetDashObjectbyId(Functions.GetControlId(c), source))
                        .Where(d => d != null)
                        .Select(d => (DashObjectWithConditions)Functions.DeepClone(new DashObjectWithConditions(d,
                            source.ConditionHeads.Where(h => h.ControlName == d.ControlName).ToList(),
                            source.Conditions.Where(c => c.ControlName == d.ControlName).ToList())))
                        .ToList();
                    // After a copy the paste offset restarts, so three pastes move it to (10,10),
                    // (20,20) and (30,30).
                    Global.pastePoint = new Point(0, 0);
                    return;
                }
                if (clipboard.Count == 0) return;
                // Pasting goes to the page shown in the standard docking tab; nothing is pasted
                // when that tab shows no page.
                Pages page = FindActivePage()[Global.StandardPanelListIndex];
                if (page == null) return;
                CurrentForm.s.RemoveSelection();
                // Several elements are pasted as one selected group, as undo and redo restore them.
                if (clipboard.Count > 1) Global.selectionType = HelperControls.Enums.SelectionType.Group;
                Global.pastePoint = Global.pastePoint + new Size(10, 10);
                List<DashObjectChange> undo = new List<DashObjectChange>();
                foreach (DashObjectWithConditions item in clipboard)
                {
                    // PasteConditions rewrites the ids and names of the heads and conditions it
                    // gets, so it works on the DeepClone result rather than on the clipboard item.
                    DashObjectWithConditions buffered = (DashObjectWithConditions)Functions.DeepClone(item);
                    Control pasted = PasteObject(buffered.CommonDashObject, fromMenu, obj as Control);
                    // An element that fails to paste, or whose record is not found on the page, is
                    // skipped and not recorded for undo.
                    if (pasted == null) continue;
                    DashObject added = Functions.GetDashObjectbyId(pasted.Tag.ToString(), page);
                    if (added == null) continue;
                    // The changes are collected so that one InsertObjectforUndoRedo call records
                    // the whole paste as a single undo step.
                    undo.Add(page.UnDoObject.Insert(added, page.Id, pasted.Tag.ToString(), null));
                    if (link) PasteConditions(buffered, added, page);
                }
                // Nothing is recorded when no element was pasted.
                if (undo.Count != 0) page.UnDoObject.InsertObjectforUndoRedo(undo);
                // With a single clipboard element neither selection type is set, so the selection
                // type stays as it was.
                if (clipboard.Count > 1) Global.selectionType = HelperControls.Enums.SelectionType.GroupCtrl;
            }
            catch (Exception ex)
            {
                // An exception ends the paste: elements pasted before it stay on the page, and the
                // undo step is not recorded.
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// The copied conditions now govern the pasted element, under new head ids.
        /// </summary>
        private static void PasteConditions(DashObjectWithConditions buffered, DashObject added, Pages page)
        {
            foreach (ConditionHead head in buffered.lstConditionHeads)
            {
                // The old id must be read before the head gets its new one; it is the only link to
                // the head's conditions.
                int oldHid = head.Hid;
                // The head takes the target page's next head index and the pasted element's name,
                // so the copy refers to the new element.
                head.Hid = Functions.GetNextConditionHeadIndex(page);
                head.ControlName = added.ControlName;
                page.ConditionHeads.Add(head);
                foreach (Condition condition in buffered.lstConditions.Where(c => c.Hid == oldHid))
                {
                    condition.Hid = head.Hid;
                    condition.ControlName = added.ControlName;
                    page.Conditions.Add(condition);
                    // Each pasted condition's parameter number is passed to the page's parameter
                    // list.
                    page.updatePageParamsList(0, condition.ParamNumber, false);
                }
            }
        }

        /// <summary>
        /// Deletes the selected elements as one undo step.
        /// </summary>
        internal void DeleteAll()
        {
            try
            {
                if (Global.SelectedControls.Count == 0) return;
                // The list is copied first, so the loop does not depend on what the later steps do
                // to Global.SelectedControls.
                List<Control> controls = Global.SelectedControls.ToList();
                // All records are looked up on the first control's page.
                Pages page = Functions.FindPageOfControl(controls[0]);
                CurrentForm.s.RemoveSelection();
                List<DashObjectChange> undo = new List<DashObjectChange>();
                foreach (Control control in controls)
                {
                    DashObject dashObject = Functions.GetDashObjectbyId(Functions.GetControlId(control), page);
                    // A control without a record is still removed, but it leaves nothing to undo.
                    if (dashObject != null)
                        undo.Add(page.UnDoObject.Delete(dashObject, page.Id, dashObject.Id));
                    // false is passed on only to the image deletion.
                    DeleteControl(control, false);
                }
                if (undo.Count != 0) page.UnDoObject.InsertObjectforUndoRedo(undo);
                // After deleting, the property grid shows the page.
                CurrentForm.userPropertyGrid.SetObject(page);
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Removes one element through the Delete of its kind.
        /// </summary>
        internal void DeleteControl(Control control, bool isUndo)
        {
            if (control == null) return;
            // Under Mono no key reaches the form while the focus stays on a control taken off its
            // page: the focus goes back to the pages' tab control.
            bool focused = control.ContainsFocus;
            // The checks run in order and the first matching type wins; a control of none of these
            // types is not removed, though the focus step below still runs.
            if (control is UserControls.Gauge1) Gauge1.Delete((UserControls.Gauge1)control, this);
            else if (control is UserControls.Gauge2) Gauge2.Delete((UserControls.Gauge2)control, this);
            else if (control is UserControls.Gauge3) Gauge3.Delete((UserControls.Gauge3)control, this);
            else if (control is UserControls.Gauge4) Gauge4.Delete((UserControls.Gauge4)control, this);
            else if (control is UserControls.Gauge5) Gauge5.Delete((UserControls.Gauge5)control, this);
            else if (control is UserControls.Gauge6) Gauge6.Delete((UserControls.Gauge6)control, this);
            else if (control is UserControls.Gauge7) Gauge7.Delete((UserControls.Gauge7)control, this);
            else if (control is UserControls.Gauge9) Gauge9.Delete((UserControls.Gauge9)control, this);
            else if (control is UserControls.Gauge10) Gauge10.Delete((UserControls.Gauge10)control, this);
            else if (control is UserControls.Line) Line.Delete((UserControls.Line)control, this);
            else if (control is UserControls.Rectangle) Rectangle.Delete((UserControls.Rectangle)control, this);
            else if (control is UserControls.Rhombus) Rhombus.Delete((UserControls.Rhombus)control, this);
            else if (control is UserControls.Circle) Circle.Delete((UserControls.Circle)control, this);
            else if (control is ParameterTextBox) Textbox.Delete((ParameterTextBox)control, this);
            else if (control is UserControls.Label) Label.Delete((UserControls.Label)control, this);
            else if (control is NumericEdit) NumericUpDown.Delete((NumericEdit)control, this);
            else if (control is UserControls.OnOff) OnOff.Delete((UserControls.OnOff)control, this);
            else if (control is UserControls.FlowLayoutPanel) FlowLayoutPanel.Delete((UserControls.FlowLayoutPanel)control, this);
            else if (control is UserControls.Button) Button.Delete((UserControls.Button)control, this);
            else if (control is UserControls.BulbImage) BulbImage.Delete((UserControls.BulbImage)control, this);
            else if (control is ImageBox) Image.Delete((ImageBox)control, this, isUndo);
            else if (control is UserControls.Combobox) Combobox.Delete((UserControls.Combobox)control, this);
            else if (control is UserControls.LTLcontainer) LTLcontainer.Delete((UserControls.LTLcontainer)control, this);
            else if (control is UserControls.LNLcontainer) LNLcontainer.Delete((UserControls.LNLcontainer)control, this);
            else if (control is UserControls.Chart) Chart.Delete((UserControls.Chart)control, this);
            else if (control is C1.Win.C1Input.C1CheckBox) Checkbox.Delete((C1.Win.C1Input.C1CheckBox)control, this);
            else if (control is ListBox) Listbox.Delete((ListBox)control, this);
            if (focused) CurrentForm.c1DockingTab1.Focus();
        }

        /// <summary>
        /// Undo and redo: builds an element again from its recorded change.
        /// </summary>
        internal Control Recreate(DashObjectChange change)
        {
            // Compares exact runtime types, so each record type needs its own line; a new factory
            // instance is made for each call.
            Type type = change.dashObject.GetType();
            if (type == typeof(Dashboard.Gauge1)) return new Gauge1().Recreate(this, change);
            if (type == typeof(Dashboard.Gauge2)) return new Gauge2().Recreate(this, change);
            if (type == typeof(Dashboard.Gauge3)) return new Gauge3().Recreate(this, change);
            if (type == typeof(Dashboard.Gauge4)) return new Gauge4().Recreate(this, change);
            if (type == typeof(Dashboard.Gauge5)) return new Gauge5().Recreate(this, change);
            if (type == typeof(Dashboard.Gauge6)) return new Gauge6().Recreate(this, change);
            if (type == typeof(Dashboard.Gauge7)) return new Gauge7().Recreate(this, change);
            if (type == typeof(Dashboard.Gauge9)) return new Gauge9().Recreate(this, change);
            if (type == typeof(Dashboard.Gauge10)) return new Gauge10().Recreate(this, change);
            if (type == typeof(Dashboard.Line)) return new Line().Recreate(this, change);
            if (type == typeof(Dashboard.Rectangle)) return new Rectangle().Recreate(this, change);
            if (type == typeof(Dashboard.Rhombus)) return new Rhombus().Recreate(this, change);
            if (type == typeof(Dashboard.Circle)) return new Circle().Recreate(this, change);
            if (type == typeof(Dashboard.Textbox)) return new Textbox().Recreate(this, change);
            if (type == typeof(Dashboard.Label)) return new Label().Recreate(this, change);
            if (type == typeof(Dashboard.NumericUpDown)) return new NumericUpDown().Recreate(this, change);
            if (type == typeof(Dashboard.OnOff)) return new OnOff().Recreate(this, change);
            if (type == typeof(Dashboard.FlowLayoutPanel)) return new FlowLayoutPanel().Recreate(this, change);
            if (type == typeof(Dashboard.Button)) return new Button().Recreate(this, change);
            if (type == typeof(Dashboard.BulbImage)) return new BulbImage().Recreate(this, change);
            if (type == typeof(Dashboard.Image)) return new Image().Recreate(this, change);
            if (type == typeof(Dashboard.Checkbox)) return new Checkbox().Recreate(this, change);
            if (type == typeof(Dashboard.Listbox)) return new Listbox().Recreate(this, change);
            if (type == typeof(Dashboard.Combobox)) return new Combobox().Recreate(this, change);
            if (type == typeof(Dashboard.LTLcontainer)) return new LTLcontainer().Recreate(this, change);
            if (type == typeof(Dashboard.LNLcontainer)) return new LNLcontainer().Recreate(this, change);
            // Any other record type yields null, and no control is built.
            return null;
        }

        /// <summary>
        /// After an element and its record are gone: its z-order entry, name, parameter use,
        /// conditions and tree node go too.
        /// </summary>
        internal void RemoveAllReferences(DashObject obj, DBPanel panel, Pages page)
        {
            // With no element or no page nothing is removed.
            if (obj == null || page == null) return;
            page.ZOrderDisplay.Remove(obj.Id);
            page.ControlNames.Remove(obj.ControlName);
            // The element's parameter number is released from the page; a gauge's second parameter
            // is released only when Parameter2Number parses as an integer, e.g. "12" releases 12
            // and an empty text releases nothing.
            if (obj.Parameter != null) page.deletePageParamsList(obj.Parameter.lNumber);
            if (obj is GaugeObject gauge && int.TryParse(gauge.Parameter2Number, out int number2))
                page.deletePageParamsList(number2);
            // Conditions are removed by control name, so they must go before another element takes
            // that name.
            Conditions.DeleteConditions(page, obj.ControlName);
            CurrentForm.DeleteNode(obj.Name);
            // The panel may be null; otherwise it is repainted without the element.
            panel?.Invalidate();
        }

        #endregion

        #region Mouse: select and drag in edit mode

        internal void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (!Global.IsEditMode) return;
            // Any button updates the selection; only the left button with something selected arms
            // a drag.
            SetSelection(sender);
            if (e.Button != MouseButtons.Left || Global.SelectedControls.Count == 0) return;
            dragStart = ((Control)sender).PointToScreen(e.Location);
            _isFirstMove = true;
            // Every selected control's start position is stored, so the whole selection moves
            // together.
            dragOrigins = Global.SelectedControls.ToDictionary(c => c, c => Functions.GetLocation(c));
        }

        internal void OnMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Moves are followed only in edit mode, while a drag is armed and the left button
                // is held.
                if (!Global.IsEditMode || dragOrigins == null || e.Button != MouseButtons.Left) return;
                // Escape ended the move (GlobalKeyHandler) and put the elements back.
                if (!_isFirstMove && !Global.bIsMove)
                {
                    dragOrigins = null;
                    return;
                }
                Point position = ((Control)sender).PointToScreen(e.Location);
                Size delta = new Size(position.X - dragStart.X, position.Y - dragStart.Y);
                if (_isFirstMove)
                {
                    // A 3-pixel dead zone keeps clicks from moving elements: an offset of (2,-1)
                    // is ignored, while (3,0) starts the move.
                    if (Math.Abs(delta.Width) < 3 && Math.Abs(delta.Height) < 3) return;
                    _isFirstMove = false;
                    // Setting bIsMove marks the drag as a move; OnMouseUp records nothing without
                    // it.
                    Global.bIsMove = true;
                    if (Global.SelectedControls.Count == 1)
                        Functions.FindPanelOfControl(Global.SelectedControls[0]).DrawResizeRectangle(HelperControls.Enums.SizableRectAction.Hide);
                    CurrentForm.Cursor = Cursors.SizeAll;
                }
                // Only the first control is snapped, and all controls get its corrected offset, so
                // a group keeps its layout. With raster 10, a start of (13,7) and an offset of
                // (25,6), the target (38,13) snaps to (30,10) and everything moves by (17,3).
                KeyValuePair<Control, Point> first = dragOrigins.First();
                Point target = first.Value + delta;
                if (Global.RasterActive && Global.RasterPixel > 0)
                    target = new Point(target.X - target.X % Global.RasterPixel, target.Y - target.Y % Global.RasterPixel);
                delta = new Size(target.X - first.Value.X, target.Y - first.Value.Y);
                foreach (KeyValuePair<Control, Point> origin in dragOrigins)
                    SetLocation(origin.Key, origin.Value + delta);
                // The status bar shows the first control's size and place.
                CurrentForm.ShowSizeLocationInStatus(first.Key);
            }
            catch (Exception ex)
            {
                // A failing move disarms the drag, so further mouse moves do nothing.
                dragOrigins = null;
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// The end of a drag stores the new places in the records and the old ones as one undo
        /// step.
        /// </summary>
        internal void OnMouseUp(object sender, MouseEventArgs e)
        {
            // The drag state is cleared before anything else, so an early return or an exception
            // cannot leave a drag armed.
            Dictionary<Control, Point> origins = dragOrigins;
            dragOrigins = null;
            _isFirstMove = true;
            // A press that never passed the dead zone was a click, and nothing is recorded.
            if (origins == null || !Global.bIsMove) return;
            try
            {
                Global.bIsMove = false;
                // Ctrl held while dragging (the clone cursor) drops copies and leaves the
                // originals in place.
                bool clone = "cloneCursor".Equals(CurrentForm.Cursor.Tag) || Control.ModifierKeys == Keys.Control;
                CurrentForm.Cursor = Cursors.Default;
                Control first = origins.Keys.First();
                Pages page = Functions.FindPageOfControl(first);
                // Page and panel come from the first control and are used for all dragged
                // controls.
                DBPanel panel = Functions.FindPanelOfControl(first);
                List<DashObjectChange> undo = new List<DashObjectChange>();
                if (clone)
                {
                    CurrentForm.s.RemoveSelection();
                    foreach (KeyValuePair<Control, Point> origin in origins)
                    {
                        // AutoScrollPosition is negative when scrolled, so subtracting it gives
                        // content coordinates: scrolled down 100 with the control at (20,50), the
                        // drop point is (20,150).
                        Point dropped = Functions.GetLocation(origin.Key) - new Size(panel.AutoScrollPosition);
                        // The original goes back to its start, and the copy is made from its
                        // record.
                        SetLocation(origin.Key, origin.Value);
                        DashObject copy = (DashObject)Functions.DeepClone(Functions.GetDashObjectbyId(Functions.GetControlId(origin.Key), page));
                        // The current paste offset is taken off the drop point: with an offset of
                        // (20,20), a drop at (120,150) gives (100,130).
                        copy.Location = dropped - (Size)Global.pastePoint;
                        Control pasted = PasteObject(copy);
                        DashObject added = pasted == null ? null : Functions.GetDashObjectbyId(pasted.Tag.ToString(), page);
                        if (added != null) undo.Add(page.UnDoObject.Insert(added, page.Id, added.Id, null));
                    }
                    if (undo.Count != 0) page.UnDoObject.InsertObjectforUndoRedo(undo);
                    // A clone drop records only the inserts; the originals have not moved, so no
                    // move is recorded.
                    return;
                }
                foreach (KeyValuePair<Control, Point> origin in origins)
                {
                    // The start position, taken back to content coordinates, is what undo
                    // restores; an element without a tagged parent belongs to the page.
                    Point unscrolled = origin.Value - new Size(panel.AutoScrollPosition);
                    string parentId = origin.Key.Parent == null || origin.Key.Parent.Tag == null ? page.Id : origin.Key.Parent.Tag.ToString();
                    undo.Add(page.UnDoObject.Move(unscrolled, Functions.GetControlId(origin.Key), parentId));
                    // The control's new place is written back to its record.
                    Functions.SetDashObject(origin.Key, 0);
                }
                page.UnDoObject.InsertObjectforUndoRedo(undo);
                if (Global.SelectedControls.Count == 1)
                    panel.DrawResizeRectangle(HelperControls.Enums.SizableRectAction.Show);
                // The property grid is refreshed only while it is shown.
                if (Global.bGridPropertyVisible) CurrentForm.userPropertyGrid.RefreshPG();
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        private static void SetLocation(Control control, Point location)
        {
            // A TransparentHost is placed through HostLocation and every other control through
            // Location; both drag handlers go through here.
            if (control is TransparentHost host) host.HostLocation = location;
            else control.Location = location;
        }

        #endregion

        #region Run mode: buttons, radio buttons, numeric and text fields

        /// <summary>
        /// Runs the function assigned to a button.
        /// </summary>
        internal void ButtonClick(object sender, EventArgs e)
        {
            // Buttons run their function only in run mode.
            if (Global.IsEditMode) return;
            try
            {
                // The record is found by the control's Tag on its own page; a record of another
                // type throws, and the catch below shows the error.
                Dashboard.Button button = (Dashboard.Button)Functions.GetDashObjectbyId(((Control)sender).Tag.ToString(), Functions.FindPageOfControl(sender));
                if (button == null || button.FuncName == null) return;
                // FuncName is compared with enum names as text; any name not matched here goes to
                // LoadCurveOrMap, and an unset delegate does nothing.
                if (button.FuncName == Dashboard.Enums.FunctionName.SetParameterValue.ToString())
                    UserFunctions.SetParameterValue(sender, this);
                else if (button.FuncName == Dashboard.Enums.FunctionName.ResetControlUnit.ToString())
                    Global.MainParameters.ResetControlUnit?.Invoke();
                else if (button.FuncName == Dashboard.Enums.FunctionName.CurveTime.ToString())
                    Global.MainParameters.LoadFrmT?.Invoke(button.TraceParams.ToList(), button.MonitorParams.ToList());
                else
                    Global.MainParameters.LoadCurveOrMap?.Invoke(button.FuncName, button.FuncParams);
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Writes the option chosen in a two-option panel to its bit parameter: the first option
        /// is the parameter's minimum, the second its maximum.
        /// </summary>
        internal void RadioButtonCheckChanged(object sender, EventArgs e)
        {
            if (Global.IsEditMode) return;
            try
            {
                // The panel is two parents above the radio button; any other layout, or a disabled
                // or read-only panel, ends here.
                UserControls.FlowLayoutPanel panel = ((Control)sender).Parent.Parent as UserControls.FlowLayoutPanel;
                if (panel == null || !panel.IsEnabled || panel.IsReadonly) return;
                Dashboard.FlowLayoutPanel dashObj = Functions.FindPageOfControl(panel).FlowLayoutPanels.Where(x => x.Id == panel.Tag.ToString()).FirstOrDefault();
                if (dashObj == null || dashObj.Parameter == null)
                {
                    MessageBox.Show(Properties.Resources.ParameterNotSet, Global.sLanguage[75], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // A parameter number the host does not know is ignored without a message.
                if (!Global.MainParameters.NumberExist(dashObj.Parameter.lNumber)) return;
                // Value true picks the minimum and false the maximum, e.g. min 0 and max 1 with
                // Value true give 0.
                double value = panel.Value ? dashObj.Parameter.fParMin : dashObj.Parameter.fParMax;
                // Values from the device reach the panel, not its model: the device's last value decides.
                if (value == Global.MainParameters.Get(dashObj.Parameter.lNumber).fValue) return;
                dashObj.Parameter.fValue = value;
                // The record's parameter takes the new value before it is sent.
                Global.MainParameters.UpdateToHost(dashObj.Parameter);
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Sends a numeric field's value to its parameter when it differs from the last one
        /// shown.
        /// </summary>
        private static void CommitNumeric(NumericEdit edit)
        {
            if (Global.IsEditMode || edit.DashObject == null || edit.DashObject.Parameter == null) return;
            // The field of a name/value/unit row stays disabled itself; the row holds its state.
            Control row = edit.Parent;
            while (row != null && !(row is UserControls.LNLcontainer)) row = row.Parent;
            UserControls.LNLcontainer lnl = row as UserControls.LNLcontainer;
            if (lnl != null ? !lnl.IsEnabled || !lnl.IsEnabledCond || lnl.IsReadonly : !edit.IsEnabled || !edit.IsEnabledCond || edit.IsReadonly) return;
            // An unchanged value is not sent, so Enter followed by leaving the field sends once,
            // because the first commit updates OldValue.
            if (edit.Value == edit.OldValue) return;
            HwParameters.Parameter par = edit.DashObject.Parameter;
            if (!Global.MainParameters.NumberExist(par.lNumber)) return;
            par.fValue = Convert.ToDouble(edit.Value);
            // OldValue is updated before sending, so a repeat of the same value is not sent again.
            edit.OldValue = edit.Value;
            Global.MainParameters.UpdateToHost(par);
        }

        internal void NumericUpDownLeave(object sender, EventArgs e)
        {
            CommitNumeric((NumericEdit)sender);
        }

        internal void NumericUpDownValueChanged(object sender, EventArgs e)
        {
            // Only a change the user makes (spin buttons) is sent; values from the device arrive
            // while the field has no focus.
            NumericEdit edit = (NumericEdit)sender;
            if (edit.ContainsFocus) CommitNumeric(edit);
        }

        internal void NumericUpDownKeyPress(object sender, KeyPressEventArgs e)
        {
            NumericEdit edit = (NumericEdit)sender;
            // Typing is blocked in edit mode and in read-only fields.
            if (Global.IsEditMode || edit.IsReadonly) e.Handled = true;
        }

        internal void NumericUpDownKeyDown(object sender, KeyEventArgs e)
        {
            // Enter is suppressed on KeyDown and committed on KeyUp.
            if (e.KeyCode == Keys.Enter) e.SuppressKeyPress = true;
        }

        internal void NumericUpDownKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) CommitNumeric((NumericEdit)sender);
        }

        /// <summary>
        /// Enter sends the typed value; Up and Down step it through the host (or through the clear
        /// texts) and send it.
        /// </summary>
        internal void TextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (Global.IsEditMode) return;
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    e.SuppressKeyPress = true;
                    // Enter sends the value through the same path as leaving the field.
                    TextBoxLeave(sender, e);
                    return;
                }
                if (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down) return;
                Control owner = Functions.GetParentTextBox((Control)sender);
                // The owner is either a ParameterTextBox or an LTLcontainer; any other owner
                // throws, and the catch shows the error.
                DashObject dashObject = owner is ParameterTextBox ? ((ParameterTextBox)owner).DashObject : ((UserControls.LTLcontainer)owner).DashObject;
                // Without a known parameter, Up and Down keep their normal behaviour.
                if (dashObject == null || dashObject.Parameter == null || !Global.MainParameters.NumberExist(dashObject.Parameter.lNumber)) return;
                e.SuppressKeyPress = true;
                if (Global.bBitParamsInClearText && dashObject.Parameter.ClearTextValues != null && dashObject.Parameter.ClearTextValues.Count != 0)
                {
                    // In clear-text mode Up and Down move through the clear texts, with Up passed
                    // as true; nothing is sent from here.
                    dashObject.GetClearTextValues(e.KeyCode == Keys.Up);
                    return;
                }
                // Without a step function the key is swallowed and nothing changes.
                if (Global.MainParameters.ParamValueStepChange == null) return;
                ((TextBox)sender).Text = Global.MainParameters.ParamValueStepChange(dashObject.Parameter.lNumber, e);
                // The stepped text replaces the field's text and is then sent like a typed value.
                TextBoxLeave(sender, e);
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        internal void TextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            // A sender that is not a TextBox is blocked only in edit mode.
            if (Global.IsEditMode || (textBox != null && textBox.ReadOnly)) e.Handled = true;
        }

        #endregion
    }
}
