/*
 * Lets the user pick an element, page or tab group in a combo and edit it in a PropertyGrid.
 * Setting SelectedObject or calling RefreshPG snapshots the browsable values into _shownValues, so
 * a grid change can still recover the value it replaced. PropertyValueChanged sends each change,
 * by the selected object's type, to PageChanged, GroupChanged, SelectionChanged or ObjectChanged.
 * These record undo steps and push the look to the control through o.CurrentForm.UpdateProperies.
 * Refills and selections made by the code set _filling, so SelectedIndexChanged ignores them.
 * Choices made in the combo do nothing until o is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Command;
using HwParameters;
using WinDashboard.Properties;
using WinDashboard.SetControls;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// The property panel: a combo of the objects of the page (or of the tab groups) over the
    /// property grid. Edits made in the grid are applied to the element or page, recorded for
    /// undo and shown on the control.
    /// </summary>
    internal class UserPropertyGrid : UserControl
    {
        /// <summary>
        /// Gives access to the current form and the selection; FindTab and FindControl return null
        /// while it or its CurrentForm is null.
        /// </summary>
        internal Helper o;
        internal ComboBox comboBox1;
        internal PropertyGrid propertyGrid1;
        /// <summary>
        /// True only while the code itself refills or reselects the combo, so the selection handler
        /// does not take those changes as user choices.
        /// </summary>
        private bool _filling;
        /// <summary>
        /// Maps property name to the value last read from the shown object; it is cleared and
        /// refilled on every selection and refresh.
        /// </summary>
        private readonly Dictionary<string, object> _shownValues = new Dictionary<string, object>();

        public UserPropertyGrid()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The Fill grid is added before the Top combo so that docking lays out the combo first and
        /// the grid takes only the space left below it.
        /// </summary>
        private void InitializeComponent()
        {
            comboBox1 = new ComboBox { Name = "comboBox1", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            propertyGrid1 = new PropertyGrid { Name = "propertyGrid1", Dock = DockStyle.Fill, ToolbarVisible = false };
            SuspendLayout();
            Controls.Add(propertyGrid1);
            Controls.Add(comboBox1);
            Name = "userPropertyGrid";
            Size = new Size(250, 400);
            comboBox1.SelectedIndexChanged += ComboBox1_SelectedIndexChanged;
            propertyGrid1.PropertyValueChanged += PropertyGrid1_PropertyValueChanged;
            ResumeLayout(false);
        }

        internal object SelectedObject
        {
            get { return propertyGrid1.SelectedObject; }
            // The values are re-read on every set, even when the same object is set again.
            set
            {
                propertyGrid1.SelectedObject = value;
                ReadShownValues();
            }
        }

        /// <summary>
        /// Keeps the values the grid shows, so that a change knows the value it replaces: Mono's
        /// PropertyGrid hands the new value as PropertyValueChangedEventArgs.OldValue.
        /// </summary>
        private void ReadShownValues()
        {
            _shownValues.Clear();
            if (SelectedObject == null)
                return;
            // Only browsable properties are read, matching what the grid lists.
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(SelectedObject, new Attribute[] { BrowsableAttribute.Yes }))
                _shownValues[p.Name] = p.GetValue(SelectedObject);
        }

        /// <summary>
        /// The control whose properties are shown: an element, or the tab of the shown page.
        /// </summary>
        internal Control TagPG { get; set; }

        /// <summary>
        /// Takes a new snapshot after the redraw, so the next change is compared with what is shown
        /// now.
        /// </summary>
        internal void RefreshPG()
        {
            propertyGrid1.Refresh();
            ReadShownValues();
        }

        /// <summary>
        /// Shows the object of the same id again, taken from the dashboard's pages and groups as
        /// they are now (a save replaces them by their clones).
        /// </summary>
        internal void ShowSameObjectAnew()
        {
            // Each branch matches by Id; if nothing matches, null is set and the grid goes empty.
            if (SelectedObject is Group)
                SelectedObject = Global.MainDashboard.TabGroups.FirstOrDefault(g => g.Id == ((Group)SelectedObject).Id);
            else if (SelectedObject is Pages)
                SelectedObject = Global.MainDashboard.PageList.FirstOrDefault(p => p.Id == ((Pages)SelectedObject).Id);
            else if (SelectedObject is DashObject)
            {
                string id = ((DashObject)SelectedObject).Id;
                // Pages are searched in list order, and the first page that holds the id wins.
                SelectedObject = Global.MainDashboard.PageList.Select(p => Functions.GetDashObjectbyId(id, p)).FirstOrDefault(d => d != null);
            }
        }

        internal void SetObject(DashObject obj, Control control)
        {
            TagPG = control;
            // With more than one control selected, the grid shows the shared Global.genObject,
            // while the combo still marks obj's entry.
            SelectedObject = Global.SelectedControls.Count > 1 ? (object)Global.genObject : obj;
            if (obj != null)
                SelectItem(obj.Id);
        }

        internal void SetObject(Pages page)
        {
            TagPG = FindTab(page);
            SelectedObject = page;
            SelectItem(page.Id);
        }

        #region Object combo

        /// <summary>
        /// Starts the combo with the given page item, followed by the elements of that page.
        /// </summary>
        internal void InitCombo(ComboxItem item)
        {
            // The page whose Id matches item comes first, followed by its elements; if no page
            // matches, only the item itself is listed.
            Fill(new[] { item }.Concat(Functions.GetDashObjects(Global.MainDashboard.PageList.FirstOrDefault(p => p.Id == item.Id)).Select(Item)));
            SelectItem(item.Id);
        }

        /// <summary>
        /// Lists the tab groups, or the selected page and its elements.
        /// </summary>
        internal void FillComboBoxControlsOrGroups(bool groups)
        {
            if (groups)
            {
                // Group entries read "<ControlName> <group word>", the form that Refreshc1Combo
                // searches for.
                Fill(Global.MainDashboard.TabGroups.Select(g => new ComboxItem { Text = g.ControlName + " " + Resources.GroupName, Name = g.Name, Id = g.Id }));
                var group = SelectedObject as Group;
                if (group != null)
                    SelectItem(group.Id);
                return;
            }
            // A page flagged Selected is preferred over Global.ActivePage; with neither, the combo
            // is emptied.
            Pages page = Global.MainDashboard.PageList.FirstOrDefault(p => p.Selected) ?? Global.ActivePage;
            if (page == null)
            {
                Fill(new ComboxItem[0]);
                return;
            }
            Fill(new[] { Item(page) }.Concat(Functions.GetDashObjects(page).Select(Item)));
            var obj = SelectedObject as DashObject;
            // Keeps the shown element selected if there is one, otherwise the page entry; an id
            // not in the list clears the selection.
            SelectItem(obj != null ? obj.Id : page.Id);
        }

        internal void AddObjectInCombobox(DashObject obj)
        {
            // Adds nothing if an entry with that Id exists, so calling it twice leaves one entry.
            if (!comboBox1.Items.Cast<ComboxItem>().Any(x => x.Id == obj.Id))
                comboBox1.Items.Add(Item(obj));
        }

        /// <summary>
        /// Selects the entry with that text ("&lt;name&gt; &lt;kind&gt;").
        /// </summary>
        internal void Refreshc1Combo(string text)
        {
            // An unknown text makes the combo refill with the groups, so text not found among them
            // selects nothing.
            if (!comboBox1.Items.Cast<ComboxItem>().Any(x => x.Text == text))
                FillComboBoxControlsOrGroups(true);
            ComboxItem item = comboBox1.Items.Cast<ComboxItem>().FirstOrDefault(x => x.Text == text);
            if (item != null)
                SelectItem(item.Id);
        }

        internal void ChangeObjectNameCombobox(object obj, string oldName, string newName)
        {
            // For any other type the id is null, and only entries whose Id is null would then
            // match.
            string id = obj is DashObject ? ((DashObject)obj).Id : obj is Pages ? ((Pages)obj).Id : obj is Group ? ((Group)obj).Id : null;
            for (int i = 0; i < comboBox1.Items.Count; i++)
            {
                var item = (ComboxItem)comboBox1.Items[i];
                if (item.Id != id)
                    continue;
                // Only the leading name is replaced and the kind is kept: "Pump1 Textbox" renamed
                // to "Valve" becomes "Valve Textbox". Text that does not start with the old name
                // stays as it is.
                if (item.Text.StartsWith(oldName))
                    item.Text = newName + item.Text.Substring(oldName.Length);
                item.Name = newName;
                // Writing the item back makes the combo redraw its text; _filling stops that from
                // counting as a user choice.
                _filling = true;
                comboBox1.Items[i] = item;
                _filling = false;
            }
        }

        private static ComboxItem Item(DashObject d)
        {
            return new ComboxItem { Text = d.ControlName + " " + d.Type, Name = d.Name, Id = d.Id };
        }

        private static ComboxItem Item(Pages page)
        {
            return new ComboxItem { Text = page.ControlName + " " + (page.PageType == Enums.PageType.Overview ? Resources.Overview : Resources.Page), Name = page.Name, Id = page.Id };
        }

        /// <summary>
        /// Clearing can change the selection, so the guard covers both the clear and the refill.
        /// </summary>
        private void Fill(System.Collections.Generic.IEnumerable<ComboxItem> items)
        {
            _filling = true;
            comboBox1.Items.Clear();
            comboBox1.Items.AddRange(items.Cast<object>().ToArray());
            _filling = false;
        }

        private void SelectItem(string id)
        {
            _filling = true;
            // A missing id gives null, which leaves nothing selected.
            comboBox1.SelectedItem = comboBox1.Items.Cast<ComboxItem>().FirstOrDefault(x => x.Id == id);
            _filling = false;
        }

        /// <summary>
        /// Choosing an entry selects that element, page or group.
        /// </summary>
        private void ComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            var item = comboBox1.SelectedItem as ComboxItem;
            if (_filling || item == null || o == null)
                return;
            try
            {
                Global.bIsByComboChange = true;
                // Groups are tried first, then pages, then controls on the tabs, each matched by
                // Id.
                Group group = Global.MainDashboard.TabGroups.FirstOrDefault(g => g.Id == item.Id);
                if (group != null)
                {
                    // A group has no control, so TagPG is cleared and edits go through
                    // GroupChanged alone.
                    SelectedObject = group;
                    TagPG = null;
                    return;
                }
                Pages page = Global.MainDashboard.PageList.FirstOrDefault(p => p.Id == item.Id);
                if (page != null)
                {
                    // A page is selected through the first child of its tab; a tab with no
                    // children selects nothing.
                    Control tab = FindTab(page);
                    if (tab != null && tab.Controls.Count > 0)
                        o.SetSelection(tab.Controls[0]);
                    return;
                }
                Control control = FindControl(item.Id);
                if (control != null)
                    o.SetSelection(control);
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        #endregion

        #region Edits

        private void PropertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            try
            {
                string name = e.ChangedItem.PropertyDescriptor.Name;
                object value = e.ChangedItem.Value;
                object oldValue = e.OldValue;
                // A property of the object itself (not a part of one, such as Location.X).
                if (e.ChangedItem.Parent.GridItemType != GridItemType.Property && _shownValues.ContainsKey(name))
                    oldValue = _shownValues[name];
                // Each change goes by the type of the shown object; any other type records
                // nothing, but the grid is still refreshed.
                if (SelectedObject is Pages)
                    PageChanged((Pages)SelectedObject, name, oldValue, value);
                else if (SelectedObject is Group)
                    GroupChanged((Group)SelectedObject, name, oldValue, value);
                else if (SelectedObject is GeneralObject)
                    SelectionChanged(name);
                else if (SelectedObject is DashObject)
                    ObjectChanged((DashObject)SelectedObject, name, oldValue, value);
                // Takes a new snapshot so the next edit sees this new value as the old one.
                RefreshPG();
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        private void PageChanged(Pages page, string name, object oldValue, object value)
        {
            // Records the old value for undo before anything else reacts to the change.
            page.UnDoObject.ChangePage(name, oldValue, page.Id);
            if (name == "ControlName")
                ChangeObjectNameCombobox(page, Convert.ToString(oldValue), Convert.ToString(value));
            // Without TagPG, the tab is looked up by the page Id.
            Control tab = TagPG ?? FindTab(page);
            if (tab != null)
                o.CurrentForm.UpdateProperies(tab, page);
            // A page moved to another group leaves the shown group.
            int row = o.CurrentForm.c1FlexGrid1.RowSel;
            // The row must index an existing group; with 3 groups and row 2 selected, the pages of
            // the third group are redrawn.
            if (name == "GroupName" && row >= 0 && row < Global.MainDashboard.TabGroups.Count)
                Global.MainDashboard.DrawPagesGroup(o, Global.MainDashboard.TabGroups[row].ControlName, null);
        }

        /// <summary>
        /// A new group name is taken only when no other group has it; its pages follow it.
        /// </summary>
        private void GroupChanged(Group group, string name, object oldValue, object value)
        {
            // Only a rename gets handling; other group properties stay as the grid set them, with
            // no undo step.
            if (name != "ControlName")
                return;
            // The grid has already written the new name, so the old one is put back and EditGroup
            // decides; a rejected name leaves the old one in place.
            group.ControlName = Convert.ToString(oldValue);
            if (TabGroups.EditGroup(Convert.ToString(value), Global.MainDashboard.TabGroups.IndexOf(group)))
                ChangeObjectNameCombobox(group, Convert.ToString(oldValue), group.ControlName);
        }

        /// <summary>
        /// A shared value set for several selected elements goes to each of them, as one undo step.
        /// </summary>
        private void SelectionChanged(string name)
        {
            // The grid has edited Global.genObject; each selected element is now brought in line
            // and recorded.
            var changes = new System.Collections.Generic.List<DashObjectChange>();
            // A snapshot of the selection, so the loop is not disturbed if the selection changes
            // during updates.
            foreach (Control control in Global.SelectedControls.ToList())
            {
                DashObject d = Functions.GetDashObjectbyId(Functions.GetControlId(control), Functions.FindPageOfControl(control));
                if (d == null)
                    continue;
                var info = d.GetType().GetProperty(name);
                // The value is read before UpdateGeneralProperties runs, so the undo step holds
                // the element's value from before that call. Elements without such a property add
                // no step but are still updated.
                if (info != null)
                    changes.Add(Global.ActivePage.UnDoObject.ChangeProperty(name, info.GetValue(d, null), control.Tag.ToString()));
                d.UpdateGeneralProperties();
                o.CurrentForm.UpdateProperies(control, d);
            }
            // All entries form one undo step; when none were gathered, nothing is recorded.
            if (changes.Count > 0)
                Global.ActivePage.UnDoObject.InsertObjectforUndoRedo(changes);
        }

        private void ObjectChanged(DashObject d, string name, object oldValue, object value)
        {
            Pages page = PageOf(d);
            Control control = TagPG ?? FindControl(d.Id);
            // Undo gets the old value before any follow-up changes below.
            page.UnDoObject.ChangePropertyUndoRedo(d, name, oldValue, d.Id);
            switch (name)
            {
                case "ControlName":
                    // A rename also rewrites conditions that use the old name and swaps the name
                    // in the page's name list. It returns before UpdateProperies.
                    Conditions.UpdateConrolNameInConditions(page, Convert.ToString(oldValue), Convert.ToString(value));
                    page.ControlNames.Remove(Convert.ToString(oldValue));
                    page.ControlNames.Add(Convert.ToString(value));
                    ChangeObjectNameCombobox(d, Convert.ToString(oldValue), Convert.ToString(value));
                    return;
                case "ParameterNumber":
                    // An empty value becomes 0, which unbinds; non-numeric text throws, and the
                    // catch in the grid handler shows the error.
                    UpdateSpecialProperties(name, d, string.IsNullOrEmpty(Convert.ToString(value)) ? 0 : Convert.ToDouble(value));
                    return;
                // The widths of a name/value/unit element share their total, as undo restores it.
                case "NameWidth":
                    // Width moves from one column to the next: NameWidth from 40 to 50 lowers
                    // ParameterWidth by 10. Both values must be boxed ints.
                    AddTo(d, "ParameterWidth", (int)oldValue - (int)value);
                    break;
                case "ParameterWidth":
                    AddTo(d, "UnitWidth", (int)oldValue - (int)value);
                    break;
                case "UnitWidth":
                    // The last column changes the overall width: UnitWidth from 20 to 30 adds 10
                    // to the element's width.
                    d.Size = new Size(d.Size.Width + (int)value - (int)oldValue, d.Size.Height);
                    break;
                case "FileImage":
                    // The bitmap's Tag holds its path; only the file name is stored, so
                    // "pics\logo.png" gives "logo.png".
                    if (value is Bitmap && ((Bitmap)value).Tag != null)
                        ((Image)d).File = Path.GetFileName(((Bitmap)value).Tag.ToString());
                    break;
            }
            if (control != null)
                o.CurrentForm.UpdateProperies(control, d);
        }

        /// <summary>
        /// The property must exist and be an int; a missing name makes info null and the call
        /// throws.
        /// </summary>
        private static void AddTo(DashObject d, string property, int delta)
        {
            var info = d.GetType().GetProperty(property);
            info.SetValue(d, (int)info.GetValue(d, null) + delta, null);
        }

        /// <summary>
        /// Binds the element to parameter number value (0 or an unknown number unbinds it), keeps
        /// the page's parameter counts and the bound-objects tree, and shows it on the control.
        /// </summary>
        internal void UpdateSpecialProperties(string prop, DashObject obj, double value, int x = 0)
        {
            // Null when the element is on no page; the page counts and page registration are then
            // skipped.
            Pages page = PageOf(obj);
            if (prop == "ParameterNumber")
            {
                // An unbound element counts as number 0.
                int oldNumber = obj.Parameter == null ? 0 : obj.Parameter.lNumber;
                // The number is truncated to int, so 12.7 looks up 12; no match unbinds the
                // element.
                Parameter p = Global.MainParameters.ParameterCollection.FirstOrDefault(n => n.lNumber == (int)value);
                if (p == null)
                    obj.ClearParameter();
                else
                {
                    // The element gets its own copy, not the shared entry of the parameter
                    // collection.
                    obj.Parameter = p.Copy();
                    obj.UpdateParamterLabels();
                }
                if (page != null)
                {
                    // Moves the page's count from the old number to the new one, with 0 standing
                    // for none.
                    page.updatePageParamsList(oldNumber, p == null ? 0 : p.lNumber);
                    obj.AddParametersToPage(page.Id, priorityType.Standart);
                }
                // Binding removes the element's node from the tree; unbinding adds it back only
                // while Global.bBoundVisible is true.
                if (p != null)
                    o.CurrentForm.DeleteNode(obj.Name);
                else if (Global.bBoundVisible)
                    o.CurrentForm.CreateNode(obj.Id, obj.Name, obj.Type.ToString());
            }
            // The control is looked up after the model has changed, so the updates below show the
            // new binding.
            Control control = FindControl(obj.Id);
            // A parameter field can be used in view mode only when the element may write its parameter.
            if (prop == "ParameterNumber" && control is UserControls.IEnabled)
                ((UserControls.IEnabled)control).IsEnabled = obj.Enabled();
            // A text field shows its new parameter's value (leaving it compares the text with it).
            if (prop == "ParameterNumber" && control is UserControls.ParameterTextBox)
                ((UserControls.ParameterTextBox)control).SetControlText();
            else if (prop == "ParameterNumber" && control is UserControls.LTLcontainer)
                ((UserControls.LTLcontainer)control).SetControlText();
            // Finally the control takes the element's look, including any parameter labels set
            // above.
            if (control != null)
                o.CurrentForm.UpdateProperies(control, obj);
        }

        /// <summary>
        /// A gauge bound to another parameter takes that parameter's scale.
        /// </summary>
        internal void UpdateGaugeParameterNumber(GaugeObject gauge, GaugeObject recorded, double value)
        {
            // Binds the gauge through the same path as any other element.
            UpdateSpecialProperties("ParameterNumber", gauge, value);
        }

        #endregion

        /// <summary>
        /// A linear search over all pages; null if no page holds the element.
        /// </summary>
        private static Pages PageOf(DashObject obj)
        {
            return Global.MainDashboard.PageList.FirstOrDefault(p => Functions.GetDashObjects(p).Contains(obj));
        }

        private Control FindTab(Pages page)
        {
            if (o == null || o.CurrentForm == null)
                return null;
            // Searches the tabs of both docking tab controls; a tab matches when its Tag text
            // equals the page Id.
            return o.CurrentForm.c1DockingTab1.TabPages.Cast<C1DockingTabPage>().Concat(o.CurrentForm.c1DockingTab2.TabPages.Cast<C1DockingTabPage>())
                .FirstOrDefault(t => t.Tag != null && t.Tag.ToString() == page.Id);
        }

        private Control FindControl(string id)
        {
            if (o == null || o.CurrentForm == null)
                return null;
            foreach (C1DockingTabPage tab in o.CurrentForm.c1DockingTab1.TabPages.Cast<C1DockingTabPage>().Concat(o.CurrentForm.c1DockingTab2.TabPages.Cast<C1DockingTabPage>()))
            {
                // Each tab is searched through its first child only; a tab with no children is
                // skipped.
                Control control = tab.Controls.Count > 0 ? Functions.GetControlbyTag(id, tab.Controls[0]) : null;
                if (control != null)
                    return control;
            }
            return null;
        }
    }
}
