/*
 * Fits check boxes into ElementFactory, which does the placing, pasting, undo and deleting. This
 * class supplies page.Checkboxes, ObjectType.Checkbox, the menu title and a search mask of 3
 * instead of the base 1. Both AutoCheck and Enabled depend on Global.IsEditMode when the control
 * is built. So in edit mode, clicking does not change Checked by itself, and a stored box is
 * enabled whatever its model says.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using C1.Win.C1Input;
using WinDashboard.Dashboard;
using WinDashboard.Properties;

namespace WinDashboard.SetControls
{
    /// <summary>
    /// Builds, pastes, restores and deletes check boxes (C1CheckBox with Dashboard.Checkbox). In
    /// run mode a click writes the bound bit through Helper.CheckBoxCheckChanged.
    /// </summary>
    internal class Checkbox : ElementFactory<Dashboard.Checkbox, C1CheckBox>
    {
        protected override ObjectType Kind
        {
            get { return ObjectType.Checkbox; }
        }

        protected override string MenuTitle
        {
            get { return Resources.Checkbox; }
        }

        protected override short SearchMask
        {
            get { return 3; }
        }

        protected override Collection<Dashboard.Checkbox> Models(Pages page)
        {
            return page.Checkboxes;
        }

        internal C1CheckBox GetCheckbox(Dashboard.Checkbox b, Helper o)
        {
            return Get(b, o);
        }

        internal static void Delete(C1CheckBox obj, Helper o)
        {
            DeleteFrom(obj, o, p => p.Checkboxes);
        }

        protected override C1CheckBox NewControl(Helper o)
        {
            // The fresh Guid in Tag becomes the model's Id in Create; Get overwrites it with the
            // stored Id.
            var checkBox = new C1CheckBox
            {
                Tag = Guid.NewGuid().ToString(),
                Size = new Size(Constants.TextboxStandardWidth, Constants.TextboxStandardHeight),
                Font = new Font(Constants.StandardFont, Constants.StandardFontSize),
                BackColor = Color.Transparent,
                Text = Resources.Checkbox,
                AutoCheck = !Global.IsEditMode
            };
            AddMouseHandlers(checkBox, o);
            checkBox.CheckedChanged += o.CheckBoxCheckChanged;
            checkBox.ContextMenuStrip = CreateContextMenuStrip(o);
            return checkBox;
        }

        protected override Dashboard.Checkbox NewModel(C1CheckBox control)
        {
            // Only place, size, text and Checked go into a new model; Create then sets Id and
            // Type. A fresh box's English is therefore the default Resources.Checkbox caption.
            return new Dashboard.Checkbox
            {
                Location = control.Location,
                Size = control.Size,
                English = control.Text,
                On = control.Checked
            };
        }

        protected override void Fill(C1CheckBox control, Dashboard.Checkbox model, Helper o)
        {
            model.Update(control);
            // This is set after Update, so this rule decides the final value: always enabled in
            // edit mode, otherwise whatever model.Enabled() returns.
            control.Enabled = Global.IsEditMode || model.Enabled();
        }

        protected override void CopySettings(Dashboard.Checkbox source, Dashboard.Checkbox target)
        {
            // A ref argument must match the parameter type exactly, so Copy takes a
            // Dashboard.Checkbox here, unlike the circle's DrawObject.
            source.Copy(ref target);
        }
    }
}
