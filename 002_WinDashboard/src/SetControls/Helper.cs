/*
 * Handles the dashboard editor's interaction: it rebuilds a visual control from a copied dashboard
 * object, routes keyboard shortcuts, writes input changes back to parameters in run mode, and
 * updates the selection when something is clicked. PasteObject maps each concrete dashboard object
 * type to its matching creator class and returns the built control. GlobalKeyHandler acts on edit
 * shortcuts only while Global.IsEditMode is true. Before anything else it refreshes
 * CurrentForm.s.CurPage, and it uses CopyObject and DeleteAll for copy, cut and paste. The
 * value-changed handlers return at once in edit mode; in run mode they find the dashboard object
 * by the control's Tag id on its page, check that the parameter number exists and call
 * UpdateToHost. SetSelection stores the current page, control and dashboard object in
 * CurrentForm.s and then dispatches on Global.selectionType.
 */
using System;
using System.Windows.Forms;
using WinDashboard.HelperControls.Enums;
using WinDashboard.Dashboard;
using System.Linq;
using WinDashboard.UserControls;
using System.IO;
using System.Collections.Generic;


namespace WinDashboard.SetControls

{
    partial class Helper
    {
        #region Paste
        /// <summary>
        /// Compares the exact runtime type of pasteObj with each dashboard type, so a subclass of a
        /// listed type matches none of them and null comes back. Each creator receives this Helper,
        /// the object and false. bFromMenu and ToPasteControl are passed only to the BulbImage
        /// creator. The checks are separate ifs, so all of them are evaluated, but only one can
        /// match because GetType returns a single type.
        /// </summary>
        internal Control PasteObject(DashObject pasteObj, bool bFromMenu = false, Control ToPasteControl = null)
        {
            Control pastedControl = null;
            
            if (pasteObj.GetType() == typeof(Dashboard.Label)) pastedControl = new Label().Create(this, (Dashboard.Label)pasteObj, false);
            if (pasteObj.GetType() == typeof(Dashboard.Textbox)) pastedControl =  new Textbox().Create(this, (Dashboard.Textbox)pasteObj, false);            
            // Gauges 1 to 5 and 7, and Line further down, also pass their GaugeType or LineType to
            // Create; Gauge6, Gauge9 and Gauge10 take only the object.
            if (pasteObj.GetType() == typeof(Dashboard.Gauge1)) pastedControl = new Gauge1().Create(this, ((Dashboard.Gauge1)pasteObj).GaugeType, (Dashboard.Gauge1)pasteObj, false);           
            if (pasteObj.GetType() == typeof(Dashboard.Gauge2)) pastedControl = new Gauge2().Create(this, ((Dashboard.Gauge2)pasteObj).GaugeType, (Dashboard.Gauge2)pasteObj, false);            
            if (pasteObj.GetType() == typeof(Dashboard.Gauge3)) pastedControl = new Gauge3().Create(this, ((Dashboard.Gauge3)pasteObj).GaugeType, (Dashboard.Gauge3)pasteObj, false);            
            if (pasteObj.GetType() == typeof(Dashboard.Gauge4)) pastedControl = new Gauge4().Create(this, ((Dashboard.Gauge4)pasteObj).GaugeType, (Dashboard.Gauge4)pasteObj, false);            
            if (pasteObj.GetType() == typeof(Dashboard.Gauge5)) pastedControl = new Gauge5().Create(this, ((Dashboard.Gauge5)pasteObj).GaugeType, (Dashboard.Gauge5)pasteObj, false);            
            if (pasteObj.GetType() == typeof(Dashboard.Gauge6)) pastedControl = new Gauge6().Create(this, (Dashboard.Gauge6)pasteObj, false);            
            if (pasteObj.GetType() == typeof(Dashboard.Gauge7)) pastedControl = new Gauge7().Create(this, ((Dashboard.Gauge7)pasteObj).GaugeType, (Dashboard.Gauge7)pasteObj, false);            
            if (pasteObj.GetType() == typeof(Dashboard.Gauge9)) pastedControl = new Gauge9().Create(this, (Dashboard.Gauge9)pasteObj, false);            
            if (pasteObj.GetType() == typeof(Dashboard.Gauge10)) pastedControl = new Gauge10().Create(this, (Dashboard.Gauge10)pasteObj, false);
            if (pasteObj.GetType() == typeof(Dashboard.BulbImage)) pastedControl = new BulbImage().Create(this, (Dashboard.BulbImage)pasteObj, false, bFromMenu, ToPasteControl);            
            if (pasteObj.GetType() == typeof(Dashboard.Line)) pastedControl = new Line().Create(this, ((Dashboard.Line)pasteObj).LineType, (Dashboard.Line)pasteObj, false);
           
            if (pasteObj.GetType() == typeof(Dashboard.Rectangle))
                 pastedControl = new Rectangle().Create(this, (Dashboard.Rectangle)pasteObj, false);
                           
            if (pasteObj.GetType() == typeof(Dashboard.Circle)) pastedControl = new  Circle().Create(this, (Dashboard.Circle)pasteObj, false);
                       
            if (pasteObj.GetType() == typeof(Dashboard.Image))
            {
                // The image file path is used twice: once when the control is created and again
                // for LoadAsync, before the control is returned.
                UserControls.ImageBox im = new Image().Create(this, ((Dashboard.Image)pasteObj).File, (Dashboard.Image)pasteObj, false);
                im.LoadAsync(((Dashboard.Image)pasteObj).File);
                pastedControl = im;
            }
            
            if (pasteObj.GetType() == typeof(Dashboard.OnOff)) pastedControl = new OnOff().Create(this, (Dashboard.OnOff)pasteObj, false);
            
            if (pasteObj.GetType() == typeof(Dashboard.Checkbox))
                 pastedControl = new Checkbox().Create(this, (Dashboard.Checkbox)pasteObj, false);
                        
            if (pasteObj.GetType() == typeof(Dashboard.Listbox)) pastedControl = new Listbox().Create(this, (Dashboard.Listbox)pasteObj, false);            
            if (pasteObj.GetType() == typeof(Dashboard.Combobox)) pastedControl = new Combobox().Create(this, (Dashboard.Combobox)pasteObj, false);           
            if (pasteObj.GetType() == typeof(Dashboard.NumericUpDown)) pastedControl = new NumericUpDown().Create(this, (Dashboard.NumericUpDown)pasteObj, false);
            if (pasteObj.GetType() == typeof(Dashboard.FlowLayoutPanel)) pastedControl = new FlowLayoutPanel().Create(this, (Dashboard.FlowLayoutPanel)pasteObj, false);
           
            if (pasteObj.GetType() == typeof(Dashboard.Button)) pastedControl = new Button().Create(this, (Dashboard.Button)pasteObj, false);                   
            if (pasteObj.GetType() == typeof(Dashboard.LTLcontainer)) pastedControl = new LTLcontainer().Create(this, (Dashboard.LTLcontainer)pasteObj, false);            
            if (pasteObj.GetType() == typeof(Dashboard.LNLcontainer)) pastedControl = new LNLcontainer().Create(this, (Dashboard.LNLcontainer)pasteObj, false);            
            if (pasteObj.GetType() == typeof(Dashboard.Rhombus)) pastedControl = new Rhombus().Create(this, (Dashboard.Rhombus)pasteObj, false);

            // Null when the type of pasteObj is none of the types listed above, so callers must
            // allow for a null control.
            return pastedControl;
        }
        #endregion Paste

        #region Key handler

        /// <summary>
        /// Everything except F2 is gated by Global.IsEditMode. F2 is passed to
        /// Global.MainParameters in any mode unless the light version flag is set. Keys are tested
        /// one after another without else, so a single press can go through the switch and several
        /// if blocks. For example, Ctrl+C reaches both the copy block and the Ctrl cursor block.
        /// </summary>
        internal void GlobalKeyHandler(object sender, KeyEventArgs e)
        {
            if (Global.IsEditMode)
            {
                // CurPage is refreshed to the first page flagged Selected among those
                // FindActivePage returns. This must happen before the blocks below, which resolve
                // dashboard objects against CurPage.
                List <Pages>  thePgs = FindActivePage();
                CurrentForm.s.CurPage = thePgs.Where(c => c.Selected).FirstOrDefault();


                switch (e.KeyCode)
                {
                    case Keys.Return: // disable beep with Enter key
                        e.SuppressKeyPress = true;
                        break;

                    case Keys.Delete:
                        // Delete is ignored while the property grid or the ribbon holds focus, so
                        // deleting text there does not remove dashboard controls. It is also
                        // ignored when nothing is selected.
                        if (CurrentForm.ActiveControl.Name == "userPropertyGrid" ||
                          Functions.GetParent(CurrentForm.ActiveControl).GetType() == typeof(C1.Win.C1Ribbon.C1Ribbon) ||
                          Global.SelectedControls.Count == 0) return;

                        if (MessageBox.Show(Global.sLanguage[1644], Global.sLanguage[847],
                           MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            DeleteAll();
                            CutCopyButtonEnabled(false);
                        }
                        // The key press is suppressed whether or not the user confirms the
                        // deletion.
                        e.SuppressKeyPress = true;
                        break;
                }

                #region Block Cut/Copy/Paste/Escape handling when property grid focused
                // Copy is skipped when the property grid has focus or nothing is selected. Copy
                // and cut call CopyObject with true as the third argument, and paste calls it with
                // false.
                if (e.KeyCode == Keys.C && e.Modifiers == Keys.Control)
                {
                    if (CurrentForm.ActiveControl == CurrentForm.userPropertyGrid || Global.SelectedControls.Count == 0)
                        return;
                    CopyObject(null, false, true, false);
                    PasteButtonEnabled(true);
                }

                if (e.KeyCode == Keys.V && e.Modifiers == Keys.Control)
                {
                    // Paste also needs the focused control to carry a Tag; an untagged active
                    // control cancels it.
                    if (CurrentForm.ActiveControl == CurrentForm.userPropertyGrid || CurrentForm.ActiveControl.Tag == null) return;
                    CopyObject(null, false, false, false);
                }

                // Cut is a copy followed by DeleteAll, without the confirmation that Delete asks
                // for. The buttons are then left as after a copy plus a delete: paste on, cut and
                // copy off.
                if (e.KeyCode == Keys.X && e.Modifiers == Keys.Control)
                {
                    if (CurrentForm.ActiveControl == CurrentForm.userPropertyGrid || Global.SelectedControls.Count == 0)
                        return;
                    CopyObject(null, false, true, false);
                    DeleteAll();
                    PasteButtonEnabled(true);
                    CutCopyButtonEnabled(false);
                }
                #endregion

                #region Undo/Redo
                if (e.KeyCode == Keys.Z && e.Modifiers == Keys.Control)
                {
                    CurrentForm.Undo();
                }
                if (e.KeyCode == Keys.Y && e.Modifiers == Keys.Control)
                {
                    CurrentForm.Redo();
                }
                #endregion


                if (e.KeyCode == Keys.F4)
                {
                    Global.bGridPropertyVisible = true;
                    CurrentForm.ShowPropertyGrid();
                }

                if (e.KeyCode == Keys.Escape && Global.SelectedControls.Count > 0)
                {
                    // Escape during a drag puts every selected control back at the location stored
                    // in its dashboard object (scroll-free), which is only updated once the move is
                    // accepted.
                    if (Global.bIsMove)
                    {
                        // restore control position
                        foreach (Control ctrl in Global.SelectedControls)
                        {
                            // The object is looked up by the control's Tag id on CurPage. Its
                            // stored Location is in unscrolled panel coordinates, so for a control
                            // inside a DBPanel the panel's AutoScrollPosition, which is negative
                            // when scrolled, is added. Example: a stored location of (100, 300) in
                            // a panel scrolled down by 120 has AutoScrollPosition (0, -120), which
                            // gives a control location of (100, 180).
                            DashObject dashObj = Functions.GetDashObjectbyId(ctrl.Tag.ToString(), CurrentForm.s.CurPage);
                            ctrl.Location = dashObj.Location + (ctrl.Parent is DBPanel ? new System.Drawing.Size(((DBPanel)ctrl.Parent).AutoScrollPosition) : System.Drawing.Size.Empty);
                        }

                        // restore resizable rectangles
                        if (Global.SelectedControls.Count == 1)
                        {
                            // With a single selected control the resize handles are restored from
                            // Global.prevState: hidden handles are shown again and deleted ones
                            // are recreated. Any other state is left as it is.
                            DBPanel control = Functions.FindPanelOfControl(Global.SelectedControls[0]);

                            if (Global.prevState == SizableRectAction.Hide)
                                control.DrawResizeRectangle(SizableRectAction.Show);

                            if (Global.prevState == SizableRectAction.Delete)
                                control.DrawResizeRectangle(SizableRectAction.Create);
                        }
                        // Resetting bIsMove makes a following Escape take the else branch and
                        // select the page.
                        Global.bIsMove = false;
                        _isRemoveSelection = false;
                    }
                    else
                    {
                        // Outside a drag, Escape records the current page as the previous one and
                        // switches to selecting the page itself.
                        CurrentForm.s.PrevPage = CurrentForm.s.CurPage;
                        CurrentForm.s.SelectionPage();
                    }
                }

                if (e.Modifiers == Keys.Control)
                {
                    // Holding Ctrl during a move, once the first move step is past, replaces the
                    // form cursor with one built from an embedded resource and tagged
                    // "cloneCursor".
                    if (Global.bIsMove && !_isFirstMove)
                        CurrentForm.Cursor = new Cursor(new MemoryStream(Properties.Resources.move_m)) { Tag = "cloneCursor" };
                }
            }

            // F2 is handled in both edit and run mode unless the program runs as the light
            // version. MainParameters' handler receives the key arguments and returns a form
            // through frm, which this method does not read afterwards.
            if (!Global.kProgramLightVersion && e.KeyCode == Keys.F2) 
            {
                Form frm = CurrentForm;
                Global.MainParameters.GlobalKeyHandler(e, out frm);
                e.SuppressKeyPress = true;
            }
        }
        #endregion  Key handler

        #region valueChanged
        /// <summary>
        /// Run-mode handler for the TrackBar of an on/off switch. The dashboard object is found by
        /// the Tag of the TrackBar's parent, on the page that holds the sender. A value of 1 writes
        /// 1 to the parameter and any other value writes 0. Any exception outside the inner try,
        /// such as a missing Tag or object, is silently swallowed by the outer catch.
        /// </summary>
        internal void OffValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (Global.IsEditMode) return;

                TrackBar o = (TrackBar)sender;
                string id = o.Parent.Tag.ToString();
                Dashboard.OnOff dashObj = Functions.FindPageOfControl(sender).OnOffs.Where(x => x.Id == id).FirstOrDefault();

                if (dashObj.Parameter == null)
                {
                    MessageBox.Show(Properties.Resources.ParameterNotSet, Global.sLanguage[75], MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    return;
                }

                // Prüfung ob Parameter gesetzt ist und vorhanden
                try
                {
                    // A parameter number that MainParameters does not know ends the handler
                    // without a message; a failure while writing shows an error box instead.
                    if (!Global.MainParameters.NumberExist(dashObj.Parameter.lNumber)) return;

                    dashObj.Parameter.fValue = o.Value == 1 ? 1 : 0;
                    Global.MainParameters.UpdateToHost(dashObj.Parameter);
                }
                catch
                {
                    MessageBox.Show(Global.sLanguage[1647], Global.sLanguage[75], MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Writes a checkbox state to its parameter in run mode. For hex parameters a single bit of
        /// the value is set or cleared; otherwise the whole value becomes 0 or 1. In both cases
        /// bIsInvert reverses the mapping. Exceptions from the write are swallowed.
        /// </summary>
        internal void CheckBoxCheckChanged(object sender, EventArgs e)
        {
            C1.Win.C1Input.C1CheckBox cb = (C1.Win.C1Input.C1CheckBox)sender;
            // Status wird im RunMode geändert
            if (Global.IsEditMode) return;

            // Statuswert schreiben
            string id = cb.Tag.ToString(); ;
            Dashboard.Checkbox dashObj = Functions.FindPageOfControl(sender).Checkboxes.Where(x => x.Id == id).FirstOrDefault();

            if (dashObj.Parameter == null)
            {
                MessageBox.Show(Properties.Resources.ParameterNotSet, Global.sLanguage[75], MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }

            // Prüfung ob Parameter gesetzt ist und vorhanden
            try
            {
                if (!Global.MainParameters.NumberExist(dashObj.Parameter.lNumber)) return;

                if (dashObj.Parameter.bHexValue)
                {
                    int indexBit;
                    // The bit setting is 1-based and is chosen by the parameter's range: above 255
                    // ControlBit32 is used, otherwise ControlBit16. Example: ControlBit16 = 3
                    // gives indexBit 2.
                    if (dashObj.Parameter.fIntMax > 255)
                        indexBit = Convert.ToInt16(dashObj.ControlBit32) - 1;
                    else
                        indexBit = Convert.ToInt16(dashObj.ControlBit16) - 1;

                    // Convert.ToInt32 rounds fValue to the nearest integer, with ties to even,
                    // before the bit is changed.
                    int newValue = Functions.SetValueInBits(Convert.ToInt32(dashObj.Parameter.fValue), indexBit,
                      dashObj.bIsInvert ? Convert.ToByte(!cb.Checked) : Convert.ToByte(cb.Checked));

                    // A result above fParMax is rejected. The parameter is left unchanged and the
                    // box is set to unchecked, or to checked when inverted.
                    if (newValue > dashObj.Parameter.fParMax)
                    {
                        MessageBox.Show(Global.sLanguage[1838], Global.sLanguage[75], MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        cb.Checked = dashObj.bIsInvert ? true : false;
                    }
                    else
                    {
                        dashObj.Parameter.fValue = newValue;
                        Global.MainParameters.UpdateToHost(dashObj.Parameter);
                    }

                    // Hex parameters end here so that the plain 0/1 path below is not applied to
                    // them.
                    return;
                }

                // The value is written only when the box disagrees with the stored value read
                // through the same inversion; any non-zero fValue counts as true. Example: an
                // inverted box with fValue 0 reads as checked, so checking it sends nothing, while
                // unchecking it writes 1.
                if (cb.Checked != (dashObj.bIsInvert ? !Convert.ToBoolean(dashObj.Parameter.fValue) : Convert.ToBoolean(dashObj.Parameter.fValue)))
                {
                    dashObj.Parameter.fValue = dashObj.bIsInvert ? Convert.ToByte(!cb.Checked) : Convert.ToByte(cb.Checked);
                    Global.MainParameters.UpdateToHost(dashObj.Parameter);
                }
            }
            catch { }
        }

        /// <summary>
        /// Run-mode handler shared by the plain ListBox and the C1ComboBox; the exact sender type
        /// chooses the branch, and both branches follow the same steps. When the parameter has
        /// possible values, each item's text starts with a bracketed key, and the text between the
        /// first character and the first ']' becomes the value. Otherwise the whole item text is
        /// parsed as a number.
        /// </summary>
        internal void ListboxSelectionChanged(object sender, EventArgs e)
        {
            // Status wird im RunMode geändert
            if (Global.IsEditMode) return;

            string val = "";
            bool IsListWithIndexValues = true;
            Pages page = Functions.FindPageOfControl(sender);
            string id = "";

            try
            {
                if (sender.GetType() == typeof(ListBox))
                {
                    ListBox lb = (ListBox)sender;
                    id = lb.Tag.ToString();
                    // A SelectedIndex of -1 makes this indexer throw, and the outer catch absorbs
                    // it silently.
                    val = lb.Items[lb.SelectedIndex].ToString();
                    Dashboard.Listbox dashObj = page.Listboxes.Where(x => x.Id == id).FirstOrDefault();

                    if (dashObj.Parameter == null || dashObj.Parameter.ParPossibleValues.Count == 0) IsListWithIndexValues = false;
                    else IsListWithIndexValues = true;

                    if (IsListWithIndexValues)
                    {
                        // Example: the item "[12] Fast" gives Substring(1, 2) = "12", so both Key
                        // and the written value become 12. An empty text skips the Substring, but
                        // Convert.ToInt32 then throws, and the handler ends in the outer catch
                        // without a message.
                        if (!string.IsNullOrEmpty(val)) val = val.Substring(1, val.IndexOf(']') - 1);
                        dashObj.Key = Convert.ToInt32(val);
                    }

                    if (dashObj.Parameter == null)
                    {
                        MessageBox.Show(Properties.Resources.ParameterNotSet, Global.sLanguage[75],
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    try
                    {
                        if (!Global.MainParameters.NumberExist(dashObj.Parameter.lNumber)) return;

                        // Without possible values the item text must parse as a double in the
                        // current culture; otherwise the catch shows the write-error box.
                        if (IsListWithIndexValues)
                            dashObj.Parameter.fValue = Convert.ToDouble(dashObj.Key);
                        else
                            dashObj.Parameter.fValue = Convert.ToDouble(val);

                        Global.MainParameters.UpdateToHost(dashObj.Parameter);
                    }
                    catch
                    {
                        MessageBox.Show(Global.sLanguage[1647], Global.sLanguage[75], MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    }
                }

                if (sender.GetType() == typeof(C1.Win.C1Input.C1ComboBox))
                {
                    C1.Win.C1Input.C1ComboBox cb = (C1.Win.C1Input.C1ComboBox)sender;
                    // Unlike the ListBox, the combobox's id is read from its parent's Tag, and the
                    // text comes from Value rather than from an item index.
                    id = ((Control)cb).Parent.Tag.ToString();
                    val = cb.Value.ToString();
                    Dashboard.Combobox dashObj = page.Comboboxes.Where(x => x.Id == id).FirstOrDefault();

                    if (dashObj.Parameter == null || dashObj.Parameter.ParPossibleValues.Count == 0) IsListWithIndexValues = false;
                    else IsListWithIndexValues = true;

                    if (IsListWithIndexValues)
                    {
                        if (!string.IsNullOrEmpty(val)) val = val.Substring(1, val.IndexOf(']') - 1);
                        dashObj.Key = Convert.ToInt32(val);
                    }

                    if (dashObj.Parameter == null)
                    {
                        MessageBox.Show(Properties.Resources.ParameterNotSet, Global.sLanguage[75],
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    try
                    {
                        if (!Global.MainParameters.NumberExist(dashObj.Parameter.lNumber)) return;

                        if (IsListWithIndexValues)
                            dashObj.Parameter.fValue = Convert.ToDouble(dashObj.Key);
                        else
                            dashObj.Parameter.fValue = Convert.ToDouble(val);

                        Global.MainParameters.UpdateToHost(dashObj.Parameter);
                    }
                    catch
                    {
                        MessageBox.Show(Global.sLanguage[1647], Global.sLanguage[75], MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    }

                }
            }
            catch { }
        }
        #endregion

        #region Selection
        /// <summary>
        /// Focus handler for text entry controls. In edit mode the caret is always hidden. In run
        /// mode it is hidden only when the owning control is disabled or its enable condition is
        /// false. Unless the box is read-only, all of its text is then selected through
        /// BeginInvoke, which queues the selection to run after the current focus message has been
        /// handled.
        /// </summary>
        internal void GotFocus(object sender, EventArgs e)
        {
            try
            {
                if (sender.GetType() == typeof(TextBox))
                {
                    TextBox tb = (TextBox)sender;
                    if (Global.IsEditMode) HideCaret(tb.Handle);
                    else
                    {
                        // GetParentTextBox returns the owning control. Anything that is not a
                        // ParameterTextBox is treated as an LTLcontainer, and both expose the
                        // dashboard object and the two enable flags.
                        Control ctrl = Functions.GetParentTextBox((Control)sender);

                        DashObject dashObj;
                        if (ctrl is UserControls.ParameterTextBox)
                        {
                            dashObj = ((ParameterTextBox)ctrl).DashObject;
                            if ((!((ParameterTextBox)ctrl).IsEnabled) || (!((ParameterTextBox)ctrl).IsEnabledCond)) HideCaret(tb.Handle);
                        }
                        else
                        {
                            dashObj = ((UserControls.LTLcontainer)ctrl).DashObject;
                            if ((!((UserControls.LTLcontainer)ctrl).IsEnabled) || (!((UserControls.LTLcontainer)ctrl).IsEnabledCond)) HideCaret(tb.Handle);
                        }

                        // In run mode the text is selected only when a dashboard object is
                        // attached whose parameter number exists; otherwise the method returns
                        // before selecting.
                        if (dashObj == null) return;
                        if (dashObj.Parameter == null) return;
                        if (!Global.MainParameters.NumberExist(dashObj.Parameter.lNumber)) return;
                    }

                    if (!tb.ReadOnly) tb.BeginInvoke((System.Action)(() => { tb.Select(0, tb.TextLength); }));
                }

                // NumericEdit keeps its text box at Controls[1]. In run mode the caret of that
                // inner box is hidden, and the selection length is taken from it.
                if (sender.GetType() == typeof(NumericEdit))
                {
                    NumericEdit c1neb = (NumericEdit)sender;
                    if (Global.IsEditMode) HideCaret(c1neb.Handle);
                    else
                        if ((!c1neb.IsEnabled) || (!c1neb.IsEnabledCond)) HideCaret(c1neb.Controls[1].Handle);

                    if (!c1neb.ReadOnly) c1neb.BeginInvoke((System.Action)(() => { c1neb.Select(0, ((TextBox)c1neb.Controls[1]).TextLength); }));
                }

            }
            catch (Exception ex) { Global.ErrorMessageBox(ex); }
        }

        internal void LostFocus(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Group selections are removed first, and the boolean result is kept for later. PrevPage
        /// is taken from the page list before any selection change, so it is the page selected
        /// before this click. Clicking a DBPanel selects the page itself. Anything else enables cut
        /// and copy, becomes CurControl, and is finished by the routine for Global.selectionType.
        /// Errors are reported through Global.ErrorMessageBox.
        /// </summary>
        internal void SetSelection(object sender)
        {
            try
            {
                Selection s = CurrentForm.s;

                bool isRemoveSelectionFromPasteNew = Selection.RemoveSelectionGroups();
                s.CurPage = Functions.FindPageOfControl(sender);
                s.PrevPage = Global.MainDashboard.PageList.Where(n => n.Selected == true).FirstOrDefault();
                s.CurControl = null;

                CurrentForm.SetPageButtonsEnabled(true);
               
                if (sender.GetType() == typeof(DBPanel))
                {
                    s.CurControl = (DBPanel)sender;
                    s.SelectionPage();
                }
                else
                {
                    CutCopyButtonEnabled(true);

                    // Status control shouldn't have "focus" and "selection"
                    if (sender.GetType() == typeof(System.Windows.Forms.RadioButton))
                        s.CurControl = ((Control)sender).Parent;
                    else
                        s.CurControl = (Control)sender;

                    // The dashboard object is looked up by the control id on the clicked control's
                    // page. The object's exact type then sets Global.wSearchMask: 2 for
                    // FlowLayoutPanel and OnOff, 3 for Checkbox and BulbImage, and 1 for every
                    // other type.
                    s.CurDashObject = Functions.GetDashObjectbyId(Functions.GetControlId(s.CurControl), s.CurPage);

                    // Ist der derzeit ausgewählte Control ein Control der in der Search Liste verwendet wird
                    // suche muss auf false gesetzt werden
                    if (s.CurDashObject.GetType() == typeof(Dashboard.FlowLayoutPanel) || s.CurDashObject.GetType() == typeof(Dashboard.OnOff))
                        Global.wSearchMask = 2;   // from 31.10 parameters
                    else if (s.CurDashObject.GetType() == typeof(Dashboard.Checkbox) || s.CurDashObject.GetType() == typeof(Dashboard.BulbImage))
                        Global.wSearchMask = 3; // from alm parameters
                    else
                        Global.wSearchMask = 1;   // from active parameters

                    // When a previous page is known, the page selection changes if the clicked
                    // control sits on a page of a different PageType. When the group removal above
                    // returned true, the property grid's combo box is refilled and the clicked
                    // page is selected if it is not already.
                    if (s.PrevPage != null)
                    {
                        //select selected control's page
                        if (s.PrevPage.PageType != s.CurPage.PageType)
                            s.ChangePageSelection(false);

                        // user control group'lari yeniden secildiginde combo box'a control'leri fill etsin diye.
                        if (isRemoveSelectionFromPasteNew)
                        {
                            CurrentForm.userPropertyGrid.FillComboBoxControlsOrGroups(false);

                            if (!s.CurPage.Selected)
                                s.ChangePageSelection(false);
                        }
                    }

                    // Global.selectionType picks which Selection routine completes the selection
                    // of CurControl.
                    switch (Global.selectionType)
                    {
                        case SelectionType.None: s.SelectionNone(); break;
                        case SelectionType.Create: s.SelectionCreate(); break;
                        case SelectionType.Simple: s.SelectionSimple(); break;
                        case SelectionType.GroupCtrl: s.SelectionGroupCtrl(); break;
                        case SelectionType.Group: s.SelectionGroup(); break;
                    }
                }

                // A TransparentHost also activates its host parent; this runs in both the panel
                // case and the control case.
                if (sender is TransparentHost) ((TransparentHost)sender).ActivateHostParent();

                // The status bar shows the size and location of CurControl, which is the panel
                // itself when a DBPanel was clicked.
                CurrentForm.ShowSizeLocationInStatus(s.CurControl);
            }
            catch (Exception ex) { Global.ErrorMessageBox(ex); }
        }
        #endregion
    }
}
