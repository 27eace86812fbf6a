/*
 * Keeps an undo stack and a redo stack of change batches for the dashboard designer and replays
 * them on the panel and page that are active when Undo or Redo runs. Editing code records a batch
 * through InsertObjectforUndoRedo, or through InsertUndoRedo, ChangePropertyUndoRedo and
 * ChangePage, and recording a batch empties the redo stack. Undo pops a batch and writes each
 * recorded state back onto the live control and its DashObject. While doing so it builds an
 * inverse batch from the values it overwrites and pushes that onto the redo stack. Redo does the
 * same in the other direction. Locations are stored in page coordinates and converted through the
 * panel's AutoScrollPosition, and Undo, Redo and InsertObjectforUndoRedo raise
 * EnableDisableUndoRedoFeature when they finish normally.
 */
using C1.Win.C1Input;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WinDashboard.SetControls;
using WinDashboard.UserControls;
using WinDashboard.HelperControls.Enums;
using WinDashboard.Dashboard.Enums;
using C1.Win.C1Command;
using System.IO;

namespace WinDashboard.Dashboard
{

    /// <summary>
    /// Both stacks belong to this instance, so each UndoRedo keeps its own history; the Helper
    /// passed in supplies the active panel and page, the form with its property grid, and the
    /// operations that delete, recreate and select controls.
    /// </summary>
    internal class UndoRedo
    {
        /// <summary>
        /// Helper used for every lookup of the active panel and page and for control deletion,
        /// recreation and selection during replay.
        /// </summary>
        private Helper o { get; set; }

        internal UndoRedo(Helper o)
        {
            this.o = o;
        }

        /// <summary>
        /// Each stack entry is one user step: a list of DashObjectChange records applied together,
        /// so a group move or multi-delete undoes as a single step. Undo pops from here and pushes
        /// the inverse onto the redo stack.
        /// </summary>
        [NonSerialized]
        private Stack<List<DashObjectChange>> _UndoActionsCollection = new Stack<List<DashObjectChange>>();
        /// <summary>
        /// Filled only by Undo and emptied by any newly recorded step (InsertObjectforUndoRedo) or
        /// by clearUnRedo, so redo is only possible directly after one or more undos.
        /// </summary>
        [NonSerialized]
        private Stack<List<DashObjectChange>> _RedoActionsCollection = new Stack<List<DashObjectChange>>();

        /// <summary>
        /// Raised with a null sender and null arguments after the stacks change, so listeners can
        /// call IsUndoPossible and IsRedoPossible to refresh their buttons.
        /// </summary>
        internal event EventHandler EnableDisableUndoRedoFeature;
        /// <summary>
        /// Undoes up to level batches; for each one it restores the recorded state and collects the
        /// state it replaces into one redo batch. With level 3 and two batches on the stack, two
        /// are undone and the loop then stops on the empty stack.
        /// </summary>
        internal void Undo(int level)
        {
            try
            {
                // The panel and page are fetched once, so every level undone in this call works on
                // the page that is active now, whatever page the step was recorded on.
                DBPanel CurrentVisiblePanel = o.FindActivePanel()[Global.StandardPanelListIndex];
                Pages CurrentVisiblePage = o.FindActivePage()[Global.StandardPanelListIndex];
                for (int i = 1; i <= level; i++)
                {
                    // Returning here leaves the method before the event is raised, so a call that
                    // runs out of batches does not signal listeners.
                    if (this._UndoActionsCollection.Count == 0)
                    {
                        return;
                    }
                    // Once popped, the batch is off the undo stack; if an exception is thrown
                    // before the push at the end, it is on neither stack.
                    List<DashObjectChange> Undoobj = this._UndoActionsCollection.Pop();
                    List<DashObjectChange> RedoObject = new List<DashObjectChange>();
                    // With exactly one control selected its resize frame is removed before the
                    // selection list is cleared; the selection is rebuilt after the batch has been
                    // replayed.
                    if (Global.SelectedControls.Count == 1) { CurrentVisiblePanel.DrawResizeRectangle(SizableRectAction.Delete); }
                    SelectedControlList.Clear();
                    // The selection type is set before replay so that SetSelection calls during
                    // and after replay treat a one-record batch as a single control and a larger
                    // batch as a group.
                    if (Undoobj.Count == 1) //single control is there
                    {
                        Global.selectionType = SelectionType.Create;
                    }
                    else //more than one  controls
                    {
                        Global.selectionType = SelectionType.Group;
                    }
                    // Only the first record decides; when the batch is an insert, the paste point
                    // steps back by 10 pixels per axis, e.g. from (40,40) to (30,30), and Redo
                    // moves it forward again. A paste point of (0,0) is left unchanged.
                    if (Undoobj.Count != 0 && Undoobj[0].action == ActionType.Insert)
                    {
                        if (Global.pastePoint != new Point(0, 0))
                            Global.pastePoint = Global.pastePoint - new Size(10, 10);
                    }
                    foreach (DashObjectChange c in Undoobj)
                    {
                        // Found by the control id stored as its Tag; for a Delete record the
                        // control no longer exists, so this is null and is not used in that
                        // branch.
                        Control ctrl = Functions.GetControlbyTag(c.controlId, CurrentVisiblePanel);
                        if (c.action == ActionType.Delete)
                        {
                            // The control is recreated from the stored object clone, with the
                            // conditions it had, and the redo entry that deletes it again is built
                            // from the same clone.
                            o.Recreate(c);
                            RestoreConditions(c);
                            DashObjectChange d = Delete(c.dashObject, c.pageId, c.controlId);
                            RedoObject.Add(d);
                        }
                        else if (c.action == ActionType.Insert)
                        {
                            // The inserted control is removed; the redo entry keeps a clone of its
                            // object and its conditions so redo can rebuild it with the same id,
                            // parent and conditions.
                            DashObjectChange d = Insert(c.dashObject, c.pageId, c.controlId, c.parentId);
                            o.DeleteControl(ctrl, true);
                            o.CurrentForm.userPropertyGrid.SetObject(CurrentVisiblePage);
                            RedoObject.Add(d);
                        }
                        else if (c.action == ActionType.Resize)
                        {
                            // Locations are stored in page coordinates. With the panel scrolled
                            // 100 pixels down, AutoScrollPosition is (0,-100), so a control shown
                            // at Y 50 is stored as 50 - (-100) = 150 and restored as 150 + (-100)
                            // = 50.
                            Point Undolocaion;
                            Size Undosize;
                            // This test matches only types whose direct base class is
                            // TransparentHost; their position and size are set through
                            // HostLocation and HostSize rather than Location and Size.
                            if (ctrl.GetType().BaseType == typeof(TransparentHost))
                            {
                                Undolocaion = new Point(((TransparentHost)ctrl).HostLocation.X - CurrentVisiblePanel.AutoScrollPosition.X, ((TransparentHost)ctrl).HostLocation.Y - CurrentVisiblePanel.AutoScrollPosition.Y);
                                Undosize = ((TransparentHost)ctrl).HostSize;
                                ((TransparentHost)ctrl).HostSize = c.size;
                                ((TransparentHost)ctrl).HostLocation = c.location + (Size)CurrentVisiblePanel.AutoScrollPosition;
                            }
                            else
                            {
                                Undolocaion = new Point(ctrl.Location.X - CurrentVisiblePanel.AutoScrollPosition.X, ctrl.Location.Y - CurrentVisiblePanel.AutoScrollPosition.Y);
                                Undosize = ctrl.Size;
                                ctrl.Size = c.size;
                                ctrl.Location = new Point(c.location.X + CurrentVisiblePanel.AutoScrollPosition.X, c.location.Y + CurrentVisiblePanel.AutoScrollPosition.Y);
                            }
                            // The redo record holds the location and size captured before the
                            // control was changed, so Redo puts the control back where it was
                            // before this undo.
                            DashObjectChange d = RedoResize(Undolocaion, Undosize, ctrl.Tag.ToString(), ctrl);
                            RedoObject.Add(d);
                            // The DashObject is updated after the control so its Size is read back
                            // from the control through Functions.GetSize instead of being copied
                            // from the record.
                            DashObject dashobj = Functions.GetDashObjectbyId(c.controlId, CurrentVisiblePage);
                            dashobj.Location = c.location;
                            dashobj.Size = Functions.GetSize(ctrl);
                        }
                        else if (c.action == ActionType.Move)
                        {
                            Point Undolocation;
                            // The DashObject is fetched before the parent changes, because the
                            // redo record below is built from its current Parent.
                            DashObject dashobj = Functions.GetDashObjectbyId(c.controlId, CurrentVisiblePage);
                            // Unlike the Resize branch, this uses is, so any type derived from
                            // TransparentHost takes this path and is moved only through
                            // HostLocation, without a parent change.
                            if (ctrl is TransparentHost)
                            {
                                Undolocation = new Point(((TransparentHost)ctrl).HostLocation.X - CurrentVisiblePanel.AutoScrollPosition.X, ((TransparentHost)ctrl).HostLocation.Y - CurrentVisiblePanel.AutoScrollPosition.Y);
                                ((TransparentHost)ctrl).HostLocation = new Point(c.location.X + CurrentVisiblePanel.AutoScrollPosition.X, c.location.Y + CurrentVisiblePanel.AutoScrollPosition.Y);
                            }
                            else
                            {
                                Undolocation = new Point(ctrl.Location.X - CurrentVisiblePanel.AutoScrollPosition.X, ctrl.Location.Y - CurrentVisiblePanel.AutoScrollPosition.Y);
                                // When the recorded parent differs from the current one, the
                                // control is reattached: the page id means the panel itself, any
                                // other id names a container control found by its tag. When the
                                // parent's Tag is null, the location is restored and the parent is
                                // left unchanged.
                                if (ctrl.Parent.Tag != null && c.parentId != ctrl.Parent.Tag.ToString())
                                {
                                    if (c.parentId == CurrentVisiblePage.Id)
                                    {
                                        ctrl.Location = new Point(c.location.X + CurrentVisiblePanel.AutoScrollPosition.X, c.location.Y + CurrentVisiblePanel.AutoScrollPosition.Y);
                                        ctrl.Parent = CurrentVisiblePanel;
                                    }
                                    else
                                    {
                                        Control control = Functions.GetControlbyTag(c.parentId, CurrentVisiblePanel);
                                        ctrl.Parent = control;

                                        ctrl.Location = new Point(c.location.X + CurrentVisiblePanel.AutoScrollPosition.X, c.location.Y + CurrentVisiblePanel.AutoScrollPosition.Y);
                                    }
                                }
                                else
                                {
                                    ctrl.Location = new Point(c.location.X + CurrentVisiblePanel.AutoScrollPosition.X, c.location.Y + CurrentVisiblePanel.AutoScrollPosition.Y);
                                }
                                // An image box that has moved is passed to
                                // Functions.SetImageboxOnBulbs together with the panel.
                                if (ctrl.GetType() == typeof(ImageBox))
                                {

                                    Functions.SetImageboxOnBulbs((ImageBox)ctrl, CurrentVisiblePanel);

                                }
                                // Sends the control's parent to the back of its own container's
                                // z-order after the move.
                                ctrl.Parent.SendToBack();
                            }

                            // The parent id is taken from the DashObject before its Parent is
                            // overwritten below; a top-level object has no Parent, so the redo
                            // record carries null.
                            DashObjectChange newObject = RedoMove(Undolocation, ctrl.Tag.ToString(), dashobj.Parent == null ? null : dashobj.Parent.Id);
                            RedoObject.Add(newObject);
                            dashobj.Location = c.location;
                            dashobj.Parent = Functions.GetDashObjectbyId(c.parentId, CurrentVisiblePage);
                        }
                        else if (c.action == ActionType.ChangeProperty)
                        {
                            // if 1. control name changed then it should be changed on old object also.
                            // 2. parameter number changed
                            DashObject dashObjectToBeRedefined = Functions.GetDashObjectbyId(c.controlId, CurrentVisiblePage);
                            DashObjectChange newProp;
                            // A name containing "#" addresses one element of a collection
                            // property. For "A #2" the '#' is at index 2, the property name is the
                            // first 1 character, "A", and the element index parsed below is 2; the
                            // name therefore must have one character between the property name and
                            // the '#'.
                            String propName = c.propertyName.Contains("#") ? c.propertyName.Substring(0, (c.propertyName.IndexOf("#") - 1)) : c.propertyName;
                            object objprevValue;
                            PropertyInfo propControl = dashObjectToBeRedefined.GetType().GetProperty(propName);
                            // The old name is still on the DashObject at this point, so
                            // conditions, the page's name list and the grid's object combobox are
                            // renamed from it to the recorded name before the property itself is
                            // written.
                            if (c.propertyName == "ControlName") // update Conditions object also
                            {
                                Conditions.UpdateConrolNameInConditions(CurrentVisiblePage, dashObjectToBeRedefined.ControlName, c.propertyValue.ToString());
                                CurrentVisiblePage.ControlNames.Remove(dashObjectToBeRedefined.ControlName);
                                CurrentVisiblePage.ControlNames.Add(c.propertyValue.ToString());
                                o.CurrentForm.userPropertyGrid.ChangeObjectNameCombobox(dashObjectToBeRedefined, dashObjectToBeRedefined.ControlName, c.propertyValue.ToString());
                            }

                            // A property that is currently null cannot be a collection, so it is
                            // written directly, as in Redo.
                            if (propControl.GetValue(dashObjectToBeRedefined, null) != null && propControl.GetValue(dashObjectToBeRedefined, null).GetType() == typeof(ParameterCollection))
                            {
                                ParameterCollection parameterCollection = new ParameterCollection();
                                // The digits after '#' are converted with Convert.ToInt16, which
                                // throws on text that is not a number; the exception is caught at
                                // the end of Undo.
                                int Index = Convert.ToInt16(c.propertyName.Substring(c.propertyName.IndexOf("#") + 1, c.propertyName.Length - (c.propertyName.IndexOf("#") + 1)));
                                // The element is read before it is overwritten so the redo record
                                // can put the current value back; only that element changes, the
                                // rest of the collection is kept.
                                objprevValue = ((ParameterCollection)propControl.GetValue(dashObjectToBeRedefined, null))[Index];
                                parameterCollection = (ParameterCollection)propControl.GetValue(dashObjectToBeRedefined, null);
                                parameterCollection[Index] = c.propertyValue.ToString();
                                propControl.SetValue(dashObjectToBeRedefined, parameterCollection, null);
                            }
                            else
                            {
                                // The current value is read first; it becomes the redo value and
                                // is also the base for the width differences worked out below.
                                objprevValue = propControl.GetValue(dashObjectToBeRedefined, null);
                                propControl.SetValue(dashObjectToBeRedefined, c.propertyValue, null);
                                // When the restored image is a Bitmap whose Tag holds a path, the
                                // image object's File is set to the file name part of that path.
                                if (c.propertyName == "FileImage")
                                {
                                    if (c.propertyValue != null && ((Bitmap)c.propertyValue).Tag != null)
                                        ((Image)dashObjectToBeRedefined).File = Path.GetFileName(((Bitmap)c.propertyValue).Tag.ToString());
                                }
                                else if (c.propertyName == "NameWidth")
                                {
                                    // Undoing NameWidth keeps the total width: if the name width
                                    // goes from 40 back to 60, Width is 60 - 40 = 20 and
                                    // ParameterWidth is reduced by those 20 pixels.
                                    int Width = ((int)c.propertyValue) - (int)objprevValue;
                                    propControl = dashObjectToBeRedefined.GetType().GetProperty("ParameterWidth");
                                    object value = propControl.GetValue(dashObjectToBeRedefined, null);
                                    propControl.SetValue(dashObjectToBeRedefined, (int)value - Width, null);
                                }
                                else if (c.propertyName == "ParameterWidth")
                                {
                                    // ParameterWidth ends at objprevValue + Width, which equals
                                    // the recorded value, and UnitWidth absorbs the opposite
                                    // change, e.g. 80 back to 70 gives Width -10 and UnitWidth
                                    // grows by 10.
                                    int Width = ((int)c.propertyValue) - (int)objprevValue;
                                    propControl.SetValue(dashObjectToBeRedefined, (int)objprevValue + Width, null);
                                    propControl = dashObjectToBeRedefined.GetType().GetProperty("UnitWidth");
                                    object value = propControl.GetValue(dashObjectToBeRedefined, null);
                                    propControl.SetValue(dashObjectToBeRedefined, (int)value - Width, null);
                                }
                                else if (c.propertyName == "UnitWidth")
                                {//Unit width is changed, revoked changes major width
                                    // Here the change goes into the object's overall Size:
                                    // restoring UnitWidth from 30 to 50 widens Size by 20 and
                                    // leaves its height as it is.
                                    int widthDiff = ((int)c.propertyValue) - (int)objprevValue;
                                    propControl = dashObjectToBeRedefined.GetType().GetProperty("Size");
                                    object value = propControl.GetValue(dashObjectToBeRedefined, null);
                                    propControl.SetValue(dashObjectToBeRedefined, new Size(((Size)value).Width + widthDiff, ((Size)value).Height), null);
                                }
                            }
                            // These properties also change dependent values, so they are passed on
                            // to the property grid, which applies the follow-up changes with the
                            // restored number.
                            if ((c.propertyName == "ParameterNumber") || (c.propertyName == "CalcMinValue") || (c.propertyName == "CalcMaxValue") || (c.propertyName == "IntervalLabel") || (c.propertyName == "IntervalMarks1") || (c.propertyName == "IntervalMarks2"))
                            {
                                // For a gauge the redo record carries a clone of the object as it
                                // is now, because UpdateGaugeParameterNumber is given both the
                                // live gauge and the object stored in the record.
                                if (c.propertyName == "ParameterNumber" && (dashObjectToBeRedefined as GaugeObject) != null)
                                {
                                    newProp = RedoChangeProperty(dashObjectToBeRedefined, c.propertyName, objprevValue, ctrl.Tag.ToString());
                                    RedoObject.Add(newProp);
                                    o.CurrentForm.userPropertyGrid.UpdateGaugeParameterNumber((dashObjectToBeRedefined as GaugeObject), (c.dashObject as GaugeObject), Convert.ToDouble(c.propertyValue));
                                }
                                else
                                {
                                    newProp = RedoChangeProperty(c.propertyName, objprevValue, ctrl.Tag.ToString());
                                    RedoObject.Add(newProp);
                                    o.CurrentForm.userPropertyGrid.UpdateSpecialProperties(c.propertyName, dashObjectToBeRedefined, Convert.ToDouble(c.propertyValue), 0);
                                }
                                // The control is selected if it is not already, since the grid
                                // updates above work on the selected object.
                                if (!dashObjectToBeRedefined.Selected) { o.SetSelection(ctrl); }
                            }
                            else
                            {
                                newProp = RedoChangeProperty(c.propertyName, objprevValue, ctrl.Tag.ToString());
                                RedoObject.Add(newProp);

                                // A name change has already been carried into the grid and
                                // conditions above, so the general control update is skipped for
                                // it.
                                if (c.propertyName != "ControlName")
                                    o.CurrentForm.UpdateProperies(ctrl, dashObjectToBeRedefined);
                            }
                            // Every property except BulbSize repaints the control here.
                            if (c.propertyName != "BulbSize") { ctrl.Refresh(); }
                        }
                        else if (c.action == ActionType.ChangePage)
                        {
                            // Page records name a property of Pages; the current value is captured
                            // for the redo record before the recorded one is written back by
                            // reflection.
                            PropertyInfo propControl = CurrentVisiblePage.GetType().GetProperty(c.propertyName);
                            DashObjectChange newObject = RedoChangePage(c.propertyName, propControl.GetValue(CurrentVisiblePage, null));
                            RedoObject.Add(newObject);
                            propControl.SetValue(CurrentVisiblePage, c.propertyValue, null);
                            // The page colour is also copied onto the panel, and a changed caption
                            // in any of the five languages renames the docking tab that holds the
                            // panel.
                            if (c.propertyName == "PanelColor")
                            {
                                CurrentVisiblePanel.BackColor = CurrentVisiblePage.PanelColor;
                            }
                            else if ((c.propertyName == "English") || (c.propertyName == "German") || (c.propertyName == "Russian") || (c.propertyName == "French") || (c.propertyName == "Chinese"))
                            {
                                ((C1DockingTabPage)CurrentVisiblePanel.Parent).Text = Translation.GetCaption(CurrentVisiblePage);
                            }
                            o.CurrentForm.userPropertyGrid.SelectedObject = CurrentVisiblePage;
                        }
                    }
                    // The grid is refreshed once per batch, after all its records have been
                    // applied.
                    o.CurrentForm.userPropertyGrid.RefreshPG();
                    // A second pass reselects the changed controls; inserted ones were deleted
                    // during undo and page records have no control, so both are skipped.
                    foreach (DashObjectChange c in Undoobj)
                    {
                        Control ctrl = Functions.GetControlbyTag(c.controlId, CurrentVisiblePanel);
                        if (c.action != ActionType.Insert && c.action != ActionType.ChangePage)
                        {
                            o.SetSelection(ctrl);
                        }
                    }
                    // After reselection a multi-record batch is left as a control group selection.
                    if (Undoobj.Count > 1) { Global.selectionType = SelectionType.GroupCtrl; }
                    // The inverse batch is pushed even when some records in it were skipped, so
                    // one undo step always maps to one redo step.
                    this._RedoActionsCollection.Push(RedoObject);
                }
                // Listeners are told once per call, after all levels have been processed.
                if (EnableDisableUndoRedoFeature != null)
                {
                    this.EnableDisableUndoRedoFeature(null, null);
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the remaining levels and is shown to the user instead of
                // being thrown on.
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Mirrors Undo: pops up to level redo batches, applies them and pushes one inverse batch
        /// per step onto the undo stack. Unlike Undo, the active panel and page are looked up again
        /// for every level.
        /// </summary>
        internal void Redo(int level)
        {
            try
            {
                // An empty redo stack ends the call early, without raising the event.
                for (int i = 1; i <= level; i++)
                {
                    if (this._RedoActionsCollection.Count == 0)
                    {
                        return;
                    }
                    List<DashObjectChange> Redoobj = this._RedoActionsCollection.Pop();
                    List<DashObjectChange> UndoObject = new List<DashObjectChange>();
                    // Collects every control this batch creates or changes so that all of them can
                    // be selected together after replay.
                    List<Control> ctrlUndoObject = new List<Control>();
                    DBPanel CurrentVisiblePanel = o.FindActivePanel()[Global.StandardPanelListIndex];
                    Pages CurrentVisiblePage = o.FindActivePage()[Global.StandardPanelListIndex];
                    if (Global.SelectedControls.Count == 1) { CurrentVisiblePanel.DrawResizeRectangle(SizableRectAction.Delete); }
                    SelectedControlList.Clear();
                    // Holds the paste point as it was before the step forward below.
                    Point pasteControltagId = new Point();
                    if (Redoobj.Count == 1) //single control is there
                    {
                        Global.selectionType = SelectionType.Create;
                    }
                    else //more than one  controls
                    {
                        Global.selectionType = SelectionType.Group;
                    }

                    // Redoing an insert moves the paste point 10 pixels right and down, the
                    // reverse of the step in Undo; a paste point of (0,0) stays as it is.
                    if (Redoobj.Count != 0 && Redoobj[0].action == ActionType.Insert)
                    {
                        pasteControltagId = Global.pastePoint;
                        if (pasteControltagId != new Point(0, 0))
                            Global.pastePoint = Global.pastePoint + new Size(10, 10);
                    }
                    foreach (DashObjectChange c in Redoobj)
                    {
                        Control ctrl = Functions.GetControlbyTag(c.controlId, CurrentVisiblePanel);
                        if (c.action == ActionType.Delete)
                        {
                            // The undo record, with the element's conditions, is built while the
                            // control is still on the page, and only then is the control deleted.
                            DashObjectChange d = RedoDelete(c.dashObject, c.pageId, c.controlId);
                            o.DeleteControl(ctrl, true);
                            o.CurrentForm.userPropertyGrid.SetObject(CurrentVisiblePage);
                            UndoObject.Add(d);
                        }
                        else if (c.action == ActionType.Insert)
                        {
                            // The recreated control is kept for reselection, and its stored
                            // conditions go back onto the page.
                            ctrlUndoObject.Add(o.Recreate(c));
                            RestoreConditions(c);
                            // This record carries no conditions; when it is undone, Undo's Insert
                            // branch reads the conditions afresh from the page.
                            DashObjectChange d = RedoInsert(c.dashObject, c.pageId, c.controlId, c.parentId);
                            UndoObject.Add(d);
                        }
                        else if (c.action == ActionType.Resize)
                        {
                            Point CurrentLocation;
                            Size CurrentSize;
                            if (ctrl.GetType().BaseType == typeof(TransparentHost))
                            {
                                CurrentLocation = new Point(((TransparentHost)ctrl).HostLocation.X - CurrentVisiblePanel.AutoScrollPosition.X, ((TransparentHost)ctrl).HostLocation.Y - CurrentVisiblePanel.AutoScrollPosition.Y);
                                CurrentSize = ((TransparentHost)ctrl).HostSize;
                            }
                            else
                            {
                                CurrentLocation = new Point(ctrl.Location.X - CurrentVisiblePanel.AutoScrollPosition.X, ctrl.Location.Y - CurrentVisiblePanel.AutoScrollPosition.Y);
                                CurrentSize = ctrl.Size;
                            }
                            // The undo record is taken from the control's current page-coordinate
                            // location and size before anything changes.
                            DashObjectChange d = Resize(CurrentLocation, CurrentSize, c.controlId);
                            UndoObject.Add(d);

                            // For host controls the location and size are read again here and then
                            // replaced by the recorded ones.
                            if (ctrl.GetType().BaseType == typeof(TransparentHost))
                            {
                                CurrentLocation = new Point(((TransparentHost)ctrl).HostLocation.X - CurrentVisiblePanel.AutoScrollPosition.X, ((TransparentHost)ctrl).HostLocation.Y - CurrentVisiblePanel.AutoScrollPosition.Y);
                                CurrentSize = ((TransparentHost)ctrl).HostSize;
                                ((TransparentHost)ctrl).HostSize = c.size;
                                ((TransparentHost)ctrl).HostLocation = c.location + (Size)CurrentVisiblePanel.AutoScrollPosition;
                            }
                            else
                            {
                                // As in Undo, the recorded page location is shown under the
                                // current scroll. The control is hidden while it changes
                                // so the move and resize show as one update.
                                CurrentLocation = new Point(ctrl.Location.X, ctrl.Location.Y);
                                CurrentSize = ctrl.Size;
                                ctrl.Visible = false;
                                ctrl.Location = c.location + (Size)CurrentVisiblePanel.AutoScrollPosition;
                                ctrl.Size = c.size;
                                ctrl.Visible = true;
                            }
                            // The DashObject takes the recorded location and the size read back
                            // from the control.
                            DashObject dashobj = Functions.GetDashObjectbyId(c.controlId, CurrentVisiblePage);
                            dashobj.Location = c.location;
                            dashobj.Size = Functions.GetSize(ctrl);
                            ctrlUndoObject.Add(ctrl);
                            // The grid is refreshed after every resize record, not only once per
                            // batch.
                            o.CurrentForm.userPropertyGrid.RefreshPG();
                        }
                        else if (c.action == ActionType.Move)
                        {
                            Point CurrentLocation;
                            if (ctrl.GetType().BaseType == typeof(TransparentHost))
                            {
                                // The current location is converted to page coordinates by
                                // removing the scroll offset, as in Undo.
                                CurrentLocation = new Point(((TransparentHost)ctrl).HostLocation.X - CurrentVisiblePanel.AutoScrollPosition.X, ((TransparentHost)ctrl).HostLocation.Y - CurrentVisiblePanel.AutoScrollPosition.Y);
                            }
                            else
                            {
                                CurrentLocation = new Point(ctrl.Location.X - CurrentVisiblePanel.AutoScrollPosition.X, ctrl.Location.Y - CurrentVisiblePanel.AutoScrollPosition.Y);
                            }
                            // The undo record stores the Tag of the current parent control as the
                            // parent id to return to.
                            DashObjectChange d = Move(CurrentLocation, c.controlId, ctrl.Parent == null ? null : ctrl.Parent.Tag.ToString());
                            UndoObject.Add(d);
                            DashObject dashobj = Functions.GetDashObjectbyId(c.controlId, CurrentVisiblePage);
                            if (ctrl.GetType().BaseType == typeof(TransparentHost))
                            {
                                ((TransparentHost)ctrl).HostLocation = new Point(c.location.X + CurrentVisiblePanel.AutoScrollPosition.X, c.location.Y + CurrentVisiblePanel.AutoScrollPosition.Y);
                            }
                            else
                            {
                                // A record with a parent id reattaches the control when that id
                                // differs from the current parent's tag; a record without one
                                // moves the control back onto the panel if it is inside another
                                // container.
                                if (c.parentId != null)
                                {
                                    if (ctrl.Parent.Tag != null && c.parentId != ctrl.Parent.Tag.ToString())
                                    {
                                        if (c.parentId == CurrentVisiblePage.Id)
                                        {
                                            ctrl.Parent = CurrentVisiblePanel;
                                            dashobj.Parent = null;
                                        }
                                        else
                                        {
                                            Control control = Functions.GetControlbyTag(c.parentId, CurrentVisiblePanel);
                                            ctrl.Parent = control;

                                            ctrl.Location = new Point(c.location.X + CurrentVisiblePanel.AutoScrollPosition.X, c.location.Y + CurrentVisiblePanel.AutoScrollPosition.Y);
                                            dashobj.Parent = Functions.GetDashObjectbyId(c.parentId, CurrentVisiblePage);
                                        }
                                    }
                                }
                                else if (ctrl.Parent != CurrentVisiblePanel)
                                {
                                    ctrl.Location = new Point(c.location.X + CurrentVisiblePanel.AutoScrollPosition.X, c.location.Y + CurrentVisiblePanel.AutoScrollPosition.Y);
                                    ctrl.Parent = CurrentVisiblePanel;
                                    dashobj.Parent = null;
                                }
                                else
                                {
                                    ctrl.Location = new Point(c.location.X + CurrentVisiblePanel.AutoScrollPosition.X, c.location.Y + CurrentVisiblePanel.AutoScrollPosition.Y);
                                }

                                // Image boxes are passed to Functions.SetImageboxOnBulbs and
                                // repainted; every other control sends its parent to the back.
                                if (ctrl.GetType() == typeof(ImageBox))
                                {
                                    Functions.SetImageboxOnBulbs((ImageBox)ctrl, CurrentVisiblePanel);
                                    ((ImageBox)ctrl).Refresh();
                                }
                                else
                                {
                                    ctrl.Parent.SendToBack();
                                }
                            }
                            // The recorded location is written to the DashObject whichever branch
                            // above ran.
                            dashobj.Location = c.location;
                            ctrlUndoObject.Add(ctrl);
                        }
                        else if (c.action == ActionType.ChangeProperty)
                        {
                            object objPreValue;
                            DashObject dashObjectToBeRedefined = Functions.GetDashObjectbyId(c.controlId, CurrentVisiblePage);
                            // Same parsing as in Undo: for "A #2" the property is "A" and the
                            // element index is 2.
                            String propName = c.propertyName.Contains("#") ? c.propertyName.Substring(0, (c.propertyName.IndexOf("#") - 1)) : c.propertyName;
                            PropertyInfo propControl = dashObjectToBeRedefined.GetType().GetProperty(propName);
                            // Renames conditions, the page's name list and the combobox from the
                            // old name while the DashObject still holds it.
                            if (c.propertyName == "ControlName") // update Conditions object also
                            {
                                Conditions.UpdateConrolNameInConditions(CurrentVisiblePage, dashObjectToBeRedefined.ControlName, c.propertyValue.ToString());
                                CurrentVisiblePage.ControlNames.Remove(dashObjectToBeRedefined.ControlName);
                                CurrentVisiblePage.ControlNames.Add(c.propertyValue.ToString());
                                o.CurrentForm.userPropertyGrid.ChangeObjectNameCombobox(dashObjectToBeRedefined, dashObjectToBeRedefined.ControlName, c.propertyValue.ToString());
                            }

                            DashObjectChange newProp;
                            // A collection can only be detected on a non-null value; a null
                            // current value is replaced directly in the branch further down.
                            if (propControl.GetValue(dashObjectToBeRedefined, null) != null)
                            {
                                if (propControl.GetValue(dashObjectToBeRedefined, null).GetType() == typeof(ParameterCollection))
                                {
                                    ParameterCollection parameterCollection = new ParameterCollection();
                                    // Only the addressed element of the collection changes; its
                                    // previous value goes into the undo record.
                                    int Index = Convert.ToInt16(c.propertyName.Substring(c.propertyName.IndexOf("#") + 1, c.propertyName.Length - (c.propertyName.IndexOf("#") + 1)));
                                    objPreValue = ((ParameterCollection)propControl.GetValue(dashObjectToBeRedefined, null))[Index];
                                    parameterCollection = (ParameterCollection)propControl.GetValue(dashObjectToBeRedefined, null);
                                    parameterCollection[Index] = c.propertyValue.ToString();
                                    propControl.SetValue(dashObjectToBeRedefined, parameterCollection, null);

                                }
                                else
                                {
                                    objPreValue = propControl.GetValue(dashObjectToBeRedefined, null);
                                    propControl.SetValue(dashObjectToBeRedefined, c.propertyValue, null);
                                    if (c.propertyName == "FileImage")
                                    {
                                        if (((Bitmap)c.propertyValue).Tag != null)
                                            ((Image)dashObjectToBeRedefined).File = Path.GetFileName(((Bitmap)c.propertyValue).Tag.ToString());
                                    }
                                    else if (c.propertyName == "NameWidth")
                                    {
                                        // The name width change is taken out of ParameterWidth so
                                        // the sum stays the same: 40 to 60 moves 20 pixels from
                                        // ParameterWidth.
                                        int Width = ((int)c.propertyValue) - (int)objPreValue;
                                        propControl = dashObjectToBeRedefined.GetType().GetProperty("ParameterWidth");
                                        object value = propControl.GetValue(dashObjectToBeRedefined, null);
                                        propControl.SetValue(dashObjectToBeRedefined, (int)value - Width, null);
                                    }
                                    else if (c.propertyName == "ParameterWidth")
                                    {
                                        // UnitWidth takes the opposite change so the parameter and
                                        // unit widths keep their total.
                                        int Width = ((int)c.propertyValue) - (int)objPreValue;
                                        propControl.SetValue(dashObjectToBeRedefined, (int)objPreValue + Width, null);
                                        propControl = dashObjectToBeRedefined.GetType().GetProperty("UnitWidth");
                                        object value = propControl.GetValue(dashObjectToBeRedefined, null);
                                        propControl.SetValue(dashObjectToBeRedefined, (int)value - Width, null);
                                    }
                                    else if (c.propertyName == "UnitWidth")
                                    {
                                        // A change in UnitWidth changes the overall Size width by
                                        // the same amount, e.g. 50 to 30 narrows it by 20.
                                        int widthDiff = ((int)c.propertyValue) - (int)objPreValue;
                                        propControl = dashObjectToBeRedefined.GetType().GetProperty("Size");
                                        object value = propControl.GetValue(dashObjectToBeRedefined, null);
                                        propControl.SetValue(dashObjectToBeRedefined, new Size(((Size)value).Width + widthDiff, ((Size)value).Height), null);
                                    }
                                }
                            }
                            else
                            {
                                // Here the previous value is null, which the undo record keeps; an
                                // image box with no image is checked for a null value before its
                                // file name is set.
                                objPreValue = propControl.GetValue(dashObjectToBeRedefined, null);
                                propControl.SetValue(dashObjectToBeRedefined, c.propertyValue, null);
                                if ((c.propertyName == "FileImage") && c.propertyValue != null && (((Bitmap)c.propertyValue).Tag != null))  // for Imageboxes without any image
                                {
                                     ((Image)dashObjectToBeRedefined).File = Path.GetFileName(((Bitmap)c.propertyValue).Tag.ToString());
                                }
                            }
                            // As in Undo, these properties go through the property grid so the
                            // values that depend on them follow the new number.
                            if ((c.propertyName == "ParameterNumber") || (c.propertyName == "CalcMinValue") || (c.propertyName == "CalcMaxValue") || (c.propertyName == "IntervalLabel") || (c.propertyName == "IntervalMarks1") || (c.propertyName == "IntervalMarks2"))
                            {
                                if (c.propertyName == "ParameterNumber" && (dashObjectToBeRedefined as GaugeObject) != null)
                                {
                                    // The gauge's current state is cloned into the undo record for
                                    // the same reason as in Undo.
                                    newProp = RedoChangeProperty(dashObjectToBeRedefined, c.propertyName, objPreValue, ctrl.Tag.ToString());
                                    UndoObject.Add(newProp);
                                    o.CurrentForm.userPropertyGrid.UpdateGaugeParameterNumber((dashObjectToBeRedefined as GaugeObject), (c.dashObject as GaugeObject), Convert.ToDouble(c.propertyValue));
                                }
                                else
                                {
                                    newProp = RedoChangeProperty(c.propertyName, objPreValue, ctrl.Tag.ToString());
                                    UndoObject.Add(newProp);
                                    o.CurrentForm.userPropertyGrid.UpdateSpecialProperties(c.propertyName, dashObjectToBeRedefined, Convert.ToDouble(c.propertyValue), 0);
                                }
                                if (!dashObjectToBeRedefined.Selected) { o.SetSelection(ctrl); }
                            }
                            else
                            {
                                newProp = RedoChangeProperty(c.propertyName, objPreValue, ctrl.Tag.ToString());
                                UndoObject.Add(newProp);
                                // A name change was already handled above, so the general control
                                // update runs for every other property.
                                if (c.propertyName != "ControlName")
                                {
                                    o.CurrentForm.UpdateProperies(ctrl, dashObjectToBeRedefined);
                                }
                            }
                            // The control is queued for reselection; BulbSize changes skip the
                            // repaint below.
                            ctrlUndoObject.Add(ctrl);
                            if (c.propertyName != "BulbSize") { ctrl.Refresh(); }
                        }
                        else if (c.action == ActionType.ChangePage)
                        {
                            // The page property is read by reflection before the recorded value is
                            // written, so the undo record gets the current value.
                            PropertyInfo propControl = CurrentVisiblePage.GetType().GetProperty(c.propertyName);
                            DashObjectChange newObject = RedoChangePage(c.propertyName, propControl.GetValue(CurrentVisiblePage, null));
                            UndoObject.Add(newObject);
                            propControl.SetValue(CurrentVisiblePage, c.propertyValue, null);
                            if (c.propertyName == "PanelColor")
                            {
                                CurrentVisiblePanel.BackColor = CurrentVisiblePage.PanelColor;
                            }
                            else if (c.propertyName == "ControlName")
                            {
                                // A page rename also renames the page's entry in the combobox,
                                // from the value just stored for undo to the recorded one.
                                o.CurrentForm.userPropertyGrid.ChangeObjectNameCombobox(CurrentVisiblePage, newObject.propertyValue.ToString(), c.propertyValue.ToString());
                            }
                            else if ((c.propertyName == "English") || (c.propertyName == "German") || (c.propertyName == "Russian") || (c.propertyName == "French") || (c.propertyName == "Chinese"))
                            {
                                ((C1DockingTabPage)CurrentVisiblePanel.Parent).Text = Translation.GetCaption(CurrentVisiblePage);
                            }
                            o.CurrentForm.userPropertyGrid.SelectedObject = CurrentVisiblePage;
                        }
                    }
                    // Selection is rebuilt from the collected controls only, so deleted controls
                    // and page changes select nothing.
                    foreach (Control c in ctrlUndoObject) { o.SetSelection(c); }
                    // The inverse batch goes back onto the undo stack, so the step can be undone
                    // again.
                    this._UndoActionsCollection.Push(UndoObject);
                    // Set after selection, as in Undo, so a multi-record batch stays selected as a
                    // group.
                    if (Redoobj.Count > 1) { Global.selectionType = SelectionType.GroupCtrl; }
                    o.CurrentForm.userPropertyGrid.RefreshPG();
                }
                if (EnableDisableUndoRedoFeature != null)
                {
                    this.EnableDisableUndoRedoFeature(null, null);
                }
            }
            catch (Exception ex)
            {
                // An exception ends the call and is shown; a batch popped before it is lost from
                // both stacks.
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Records a new user step; callers pass the full batch of records for one action, and an
        /// empty list still counts as one undo step.
        /// </summary>
        internal void InsertObjectforUndoRedo(List<DashObjectChange> dataobjectList)
        {
            try
            {
                // Any new step makes the redo history obsolete, so it is cleared right after the
                // push.
                this._UndoActionsCollection.Push(dataobjectList);
                this._RedoActionsCollection.Clear();

                if (EnableDisableUndoRedoFeature != null)
                {
                    this.EnableDisableUndoRedoFeature(null, null);
                }
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }
        /// <summary>
        /// This fonction returns a PropertyInfo of a given propertName.  If the property name does not exist, the function returns null
        /// </summary>
        /// <param name="c">Control to look up the property on</param>
        /// <param name="propertyName">PropertyName to check for</param>
        /// <returns></returns>
        private PropertyInfo getPropertyInfo(Control c, string propertyName)
        {
            try
            {
                // The four font style flags are not separate control properties; all of them map
                // to the control's Font.
                if ((propertyName == "Bold") || (propertyName == "Italic") || (propertyName == "Underline") || (propertyName == "Strikeout"))
                {
                    propertyName = "Font";
                }
                // Captions in every language are shown through the control's Text property.
                if ((propertyName == "English") || (propertyName == "German") || (propertyName == "Russian") || (propertyName == "French") || (propertyName == "Chinese"))
                {
                    propertyName = "Text";
                }
                // Controls that expose ForeColorUC or BackColorUC are coloured through those
                // properties instead of the standard ones.
                if (propertyName == "ForeColor" && c.GetType().GetProperty("ForeColorUC") != null)
                {
                    propertyName = "ForeColorUC";
                }
                if (propertyName == "BackColor" && c.GetType().GetProperty("BackColorUC") != null)
                {
                    propertyName = "BackColorUC";
                }
                // Font size goes to FontSizeUC when the control has it, otherwise to the whole
                // Font, which setPropertyValue rebuilds.
                if (propertyName == "FontSize")
                {
                    if (c.GetType().GetProperty("FontSizeUC") != null)
                    {
                        propertyName = "FontSizeUC";
                    }
                    else
                    {
                        propertyName = "Font";
                    }
                }
                // These two are applied by setPropertyValue through the property grid and the
                // form's tooltip, so no reflection target is returned for them.
                if ((propertyName == "ParameterNumber") || (propertyName == "ToolTip"))
                {
                    return null;
                }
                return c.GetType().GetProperty(propertyName);
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }

        /// <summary>
        /// Turns a dashboard value into what the control property expects, for example a bool into
        /// a Font, and sets it through the PropertyInfo from getPropertyInfo. With a null
        /// PropertyInfo only the switch's side effects and the repaint happen.
        /// </summary>
        private void setPropertyValue(Control c, DashObject dashObject, PropertyInfo propControl, string propertyName, object propertyValue)
        {
            try
            {
                // Each font flag case rebuilds the style from the current font: the named flag
                // comes from the bool value, and the other three flags are kept by checking the
                // style's text form.
                switch (propertyName)
                {
                    case "Italic":
                        string temp = c.Font.Style.ToString();
                        FontStyle newstyle = FontStyle.Regular;
                        if ((bool)propertyValue) { newstyle = FontStyle.Italic; }
                        // For example, a font showing "Bold, Underline" with Italic set to true
                        // becomes Italic | Bold | Underline; with false it becomes Bold |
                        // Underline.
                        if (temp.Contains("Bold")) { newstyle = FontStyle.Bold | newstyle; }
                        if (temp.Contains("Underline")) { newstyle = FontStyle.Underline | newstyle; }
                        if (temp.Contains("Strikeout")) { newstyle = FontStyle.Strikeout | newstyle; }
                        propertyValue = new Font(c.Font, newstyle);
                        break;
                    case "Bold":
                        temp = c.Font.Style.ToString();
                        newstyle = FontStyle.Regular;
                        if ((bool)propertyValue) { newstyle = FontStyle.Bold; }
                        if (temp.Contains("Italic")) { newstyle = FontStyle.Italic | newstyle; }
                        if (temp.Contains("Underline")) { newstyle = FontStyle.Underline | newstyle; }
                        if (temp.Contains("Strikeout")) { newstyle = FontStyle.Strikeout | newstyle; }
                        propertyValue = new Font(c.Font, newstyle);
                        break;
                    case "Underline":
                        temp = c.Font.Style.ToString();
                        newstyle = FontStyle.Regular;
                        if ((bool)propertyValue) { newstyle = FontStyle.Underline; }
                        if (temp.Contains("Bold")) { newstyle = FontStyle.Bold | newstyle; }
                        if (temp.Contains("Italic")) { newstyle = FontStyle.Italic | newstyle; }
                        if (temp.Contains("Strikeout")) { newstyle = FontStyle.Strikeout | newstyle; }
                        propertyValue = new Font(c.Font, newstyle);
                        break;
                    case "Strikeout":
                        temp = c.Font.Style.ToString();
                        newstyle = FontStyle.Regular;
                        if ((bool)propertyValue) { newstyle = FontStyle.Strikeout; }
                        if (temp.Contains("Bold")) { newstyle = FontStyle.Bold | newstyle; }
                        if (temp.Contains("Underline")) { newstyle = FontStyle.Underline | newstyle; }
                        if (temp.Contains("Italic")) { newstyle = FontStyle.Italic | newstyle; }
                        propertyValue = new Font(c.Font, newstyle);
                        break;
                    case "FontSize":
                        // A control with FontSizeUC takes the value unchanged; otherwise a new
                        // Font is built with the control's style. The value must be a boxed float,
                        // since unboxing any other type throws.
                        if (c.GetType().GetProperty("FontSizeUC") != null) { break; }
                        FontStyle newstyle1 = c.Font.Style;
                        propertyValue = new Font("Microsoft Sans Serif", (float)propertyValue, newstyle1);
                        break;
                    // For every language the control text becomes Translation.GetCaption of the
                    // whole object, not the single value passed in.
                    case "English":
                        propertyValue = Translation.GetCaption(dashObject);
                        break;
                    case "German":
                        propertyValue = Translation.GetCaption(dashObject);
                        break;
                    case "Russian":
                        propertyValue = Translation.GetCaption(dashObject);
                        break;
                    case "French":
                        propertyValue = Translation.GetCaption(dashObject);
                        break;
                    case "Chinese":
                        propertyValue = Translation.GetCaption(dashObject);
                        break;
                    // The parameter number is handed to the property grid, which updates the
                    // dependent properties itself.
                    case "ParameterNumber":
                        o.CurrentForm.userPropertyGrid.UpdateSpecialProperties(propertyName, dashObject, Convert.ToDouble(propertyValue));
                        break;
                    case "ToolTip":
                        // An empty tooltip text is passed as null.
                        o.CurrentForm.toolTip1.SetToolTip(c, propertyValue.ToString().Length != 0 ? propertyValue.ToString() : null);
                        break;
                    default:
                        break;
                }
                // Font and text values prepared above are only written when a property was found;
                // a null PropertyInfo writes nothing.
                if (propControl != null)
                {
                    propControl.SetValue(c, propertyValue, null);
                }

                // The control is repainted even when nothing was written.
                c.Refresh();
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }
        internal DashObjectChange Insert(DashObject dashObject, string pageId, Control control)
        {
            return null;
        }
        /// <summary>
        /// Builds the record that deletes an inserted element again: a clone of the object, its
        /// ids, its parent and the conditions that go with it.
        /// </summary>
        internal DashObjectChange Insert(DashObject dashObject, string pageId, string controlId, string parentId)
        {
            return WithConditions(new DashObjectChange { action = ActionType.Insert, dashObject = dashObject.Clone(), controlId = controlId, pageId = pageId, parentId = parentId });
        }
        /// <summary>
        /// A record that removes an element keeps the element's conditions, which go with it.
        /// </summary>
        private static DashObjectChange WithConditions(DashObjectChange change)
        {
            // The page must exist in Global.MainDashboard.PageList; FirstOrDefault returns null
            // for an unknown id and the next line would then throw.
            Pages page = Global.MainDashboard.PageList.FirstOrDefault(x => x.Id == change.pageId);
            // Conditions are matched by the element's ControlName, so the name on the cloned
            // object decides which heads and conditions are taken.
            change.conditionHeads = page.ConditionHeads.Where(h => h.ControlName == change.dashObject.ControlName).ToList();
            change.conditions = page.Conditions.Where(c => c.ControlName == change.dashObject.ControlName).ToList();
            return change;
        }
        /// <summary>
        /// The conditions of a rebuilt element are back on its page, with their parameters.
        /// </summary>
        private static void RestoreConditions(DashObjectChange change)
        {
            // The page is looked up first, but it is only used when the record carries condition
            // heads.
            Pages page = Global.MainDashboard.PageList.FirstOrDefault(x => x.Id == change.pageId);
            // A record without condition heads restores nothing, its conditions included.
            if (change.conditionHeads == null) return;
            foreach (ConditionHead head in change.conditionHeads) page.ConditionHeads.Add(head);
            foreach (Condition condition in change.conditions)
            {
                page.Conditions.Add(condition);
                // Each restored condition's parameter number is also passed to the page through
                // updatePageParamsList.
                page.updatePageParamsList(0, condition.ParamNumber, false);
            }
        }
        /// <summary>
        /// Records a single insert as its own step: no parent id and no conditions are stored, so
        /// undoing it deletes the element and Undo collects its conditions at that point.
        /// </summary>
        internal void InsertUndoRedo(DashObject dashObject, string pageId, string controlId)
        {
            DashObjectChange change = new DashObjectChange();
            change.action = ActionType.Insert;
            change.dashObject = dashObject.Clone();
            change.controlId = controlId;
            change.pageId = pageId;
            List<DashObjectChange> changeList = new List<DashObjectChange>();
            changeList.Add(change);
            InsertObjectforUndoRedo(changeList);
        }
        /// <summary>
        /// Builds the record that brings a deleted element back: a clone of the object plus its
        /// conditions, which RestoreConditions adds back to the page.
        /// </summary>
        internal DashObjectChange Delete(DashObject dashObject, string pageId, string controlId)
        {
            return WithConditions(new DashObjectChange { action = ActionType.Delete, dashObject = dashObject.Clone(), controlId = controlId, pageId = pageId });
        }
        /// <summary>
        /// Builds a move record with the given page-coordinate location and parent id; its size is
        /// set to zero and is not read for moves.
        /// </summary>
        internal DashObjectChange Move(Point locaion, string controlId, string parentId)
        {
            return new DashObjectChange { action = ActionType.Move, location = locaion, size = new Size(0, 0), controlId = controlId, parentId = parentId };
        }
        /// <summary>
        /// Builds a resize record holding the page-coordinate location and size to return to.
        /// </summary>
        internal DashObjectChange Resize(Point locaion, Size size, string controlId)
        {
            return new DashObjectChange { action = ActionType.Resize, location = locaion, size = size, controlId = controlId };
        }
        /// <summary>
        /// Builds a property record without an object clone; the value is the one to write back
        /// when the record is replayed.
        /// </summary>
        internal DashObjectChange ChangeProperty(string propertyName, object propertyValue, string controlId)
        {
            return new DashObjectChange { action = ActionType.ChangeProperty, propertyName = propertyName, propertyValue = propertyValue, controlId = controlId };
        }
        /// <summary>
        /// Builds a property record that carries only a clone of the object, with no property name
        /// or value.
        /// </summary>
        internal DashObjectChange ChangeFunc(DashObject dashObject, string controlId)
        {
            return new DashObjectChange { action = ActionType.ChangeProperty, dashObject = dashObject.Clone(), controlId = controlId };
        }
        /// <summary>
        /// Records one property change as a step; propertyValue must be the value to restore, since
        /// Undo writes it back, and the object is cloned so later edits do not alter the record.
        /// </summary>
        internal void ChangePropertyUndoRedo(DashObject dashObject, string propertyName, object propertyValue, string controlId)
        {
            DashObjectChange change = new DashObjectChange();
            change.action = ActionType.ChangeProperty;
            change.dashObject = dashObject.Clone();
            change.propertyName = propertyName;
            // The value is stored as given; a reference type is not copied here.
            change.propertyValue = propertyValue;
            change.controlId = controlId;
            List<DashObjectChange> changeList = new List<DashObjectChange>();
            changeList.Add(change);
            InsertObjectforUndoRedo(changeList);
        }
        /// <summary>
        /// Records a page property change as a step; Undo and Redo apply it to whichever page is
        /// active when they run, not to a page named by the record.
        /// </summary>
        internal void ChangePage(string propertyName, object propertyValue, string controlId)
        {
            DashObjectChange change = new DashObjectChange();
            change.action = ActionType.ChangePage;
            change.propertyName = propertyName;
            change.propertyValue = propertyValue;
            change.controlId = controlId;
            List<DashObjectChange> changeList = new List<DashObjectChange>();
            changeList.Add(change);
            InsertObjectforUndoRedo(changeList);
        }
        /// <summary>
        /// Clears the undo and the redo history.
        /// </summary>
        internal void clearUnRedo()
        {
            this._UndoActionsCollection.Clear();
            this._RedoActionsCollection.Clear();
        }
        /// <summary>
        /// Builds the insert record used by Redo; unlike Insert it stores no conditions.
        /// </summary>
        internal DashObjectChange RedoInsert(DashObject dashObject, string pageId, string controlId, string parentId)
        {
            return new DashObjectChange { action = ActionType.Insert, dashObject = dashObject.Clone(), controlId = controlId, pageId = pageId, parentId = parentId };
        }
        /// <summary>
        /// Builds the delete record used by Redo and reads the element's conditions from the page
        /// at the time of the call.
        /// </summary>
        internal DashObjectChange RedoDelete(DashObject dashObject, string pageId, string controlId)
        {
            return WithConditions(new DashObjectChange { action = ActionType.Delete, dashObject = dashObject.Clone(), pageId = pageId, controlId = controlId });
        }
        /// <summary>
        /// Builds a move record with the same fields as Move.
        /// </summary>
        internal DashObjectChange RedoMove(Point locaion, string controlId, string parentId)
        {
            return new DashObjectChange { action = ActionType.Move, location = locaion, size = new Size(0, 0), controlId = controlId, parentId = parentId };
        }
        /// <summary>
        /// Builds a resize record from the location and size captured before a change.
        /// </summary>
        internal DashObjectChange RedoResize(Point locaion, Size size, string controlId, Control control)
        {
            return new DashObjectChange { action = ActionType.Resize, location = locaion, size = size, controlId = controlId };
        }
        /// <summary>
        /// Builds a property record holding the value captured before the property was overwritten.
        /// </summary>
        internal DashObjectChange RedoChangeProperty(string propertyName, object propertyValue, string controlId)
        {
            return new DashObjectChange { action = ActionType.ChangeProperty, propertyName = propertyName, propertyValue = propertyValue, controlId = controlId };
        }
        /// <summary>
        /// Variant that also stores a clone of the object, which gauge parameter number changes
        /// need when they are replayed.
        /// </summary>
        internal DashObjectChange RedoChangeProperty(DashObject dashObject, string propertyName, object propertyValue, string controlId)
        {
            return new DashObjectChange { action = ActionType.ChangeProperty, dashObject = dashObject.Clone(), propertyName = propertyName, propertyValue = propertyValue, controlId = controlId };
        }
        /// <summary>
        /// Builds a page property record; no control id or page id is stored.
        /// </summary>
        internal DashObjectChange RedoChangePage(string propertyName, object propertyValue)
        {
            return new DashObjectChange { action = ActionType.ChangePage, propertyName = propertyName, propertyValue = propertyValue };
        }
        /// <summary>
        /// True while at least one batch is waiting on the undo stack.
        /// </summary>
        internal bool IsUndoPossible()
        {
            if (this._UndoActionsCollection.Count != 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// True while at least one batch is waiting on the redo stack.
        /// </summary>
        internal bool IsRedoPossible()
        {
            if (this._RedoActionsCollection.Count != 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

}
