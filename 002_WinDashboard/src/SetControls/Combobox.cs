/*
 * Fits drop-down lists into ElementFactory with page.Comboboxes, ObjectType.Combobox, the menu
 * title and the base search mask of 1. The selection event of the inner C1 combo box is routed to
 * the helper. Whether the list can be used follows the model in both edit and run mode.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using WinDashboard.Dashboard;
using WinDashboard.Properties;

namespace WinDashboard.SetControls
{
    /// <summary>
    /// Builds, pastes, restores and deletes drop-down lists (UserControls.Combobox with
    /// Dashboard.Combobox). In run mode a selection writes the parameter through
    /// Helper.ListboxSelectionChanged.
    /// </summary>
    internal class Combobox : ElementFactory<Dashboard.Combobox, UserControls.Combobox>
    {
        protected override ObjectType Kind
        {
            get { return ObjectType.Combobox; }
        }

        protected override string MenuTitle
        {
            get { return Resources.Combobox; }
        }

        protected override Collection<Dashboard.Combobox> Models(Pages page)
        {
            return page.Comboboxes;
        }

        internal UserControls.Combobox GetCombobox(Dashboard.Combobox b, Helper o)
        {
            return Get(b, o);
        }

        internal static void Delete(UserControls.Combobox obj, Helper o)
        {
            DeleteFrom(obj, o, p => p.Comboboxes);
        }

        protected override UserControls.Combobox NewControl(Helper o)
        {
            // Color.FromName resolves the constant names; a name that is not a known color gives a
            // color whose ARGB components are all zero.
            var combobox = new UserControls.Combobox
            {
                Tag = Guid.NewGuid().ToString(),
                ForeColorUC = Color.FromName(Constants.ForeColor),
                BackColorUC = Color.FromName(Constants.BackColor),
                BorderColorUC = Color.FromName(Constants.BorderColor),
                FontSizeUC = Constants.StandardFontSize
            };
            AddMouseHandlers(combobox, o);
            // The handler sits on the inner c1ComboBox1, whose selection changes, rather than on
            // the user control itself.
            combobox.c1ComboBox1.SelectedIndexChanged += o.ListboxSelectionChanged;
            combobox.ContextMenuStrip = CreateContextMenuStrip(o);
            return combobox;
        }

        protected override Dashboard.Combobox NewModel(UserControls.Combobox control)
        {
            // Only place, size and back colour go into a new model; fore colour, border colour and
            // font size are left to the model's own defaults.
            return new Dashboard.Combobox
            {
                Location = control.Location,
                Size = control.Size,
                BackColor = control.BackColorUC
            };
        }

        protected override void Fill(UserControls.Combobox control, Dashboard.Combobox model, Helper o)
        {
            model.Update(control);
            // Unlike the check box there is no edit-mode exception: IsEnabled is whatever
            // model.Enabled() returns.
            control.IsEnabled = model.Enabled();
        }

        protected override void CopySettings(Dashboard.Combobox source, Dashboard.Combobox target)
        {
            source.Copy(ref target);
        }
    }
}
