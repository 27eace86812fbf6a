/*
 * Supplies the text label kind to the shared ElementFactory base. It builds a transparent,
 * standard-sized label with its own Guid tag, mouse handlers and context menu. It creates a model
 * from the label's location, size, back colour and text, and restores a label's size, content and
 * enabled state from a saved model.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using WinDashboard.Dashboard;
using WinDashboard.Properties;

namespace WinDashboard.SetControls
{
    /// <summary>
    /// Builds, pastes, restores and deletes text labels (UserControls.Label with Dashboard.Label).
    /// </summary>
    internal class Label : ElementFactory<Dashboard.Label, UserControls.Label>
    {
        protected override ObjectType Kind
        {
            get { return ObjectType.Label; }
        }

        protected override string MenuTitle
        {
            // Both the menu title and the default caption of a new label come from
            // Resources.Label.
            get { return Resources.Label; }
        }

        protected override Collection<Dashboard.Label> Models(Pages page)
        {
            return page.Labels;
        }

        internal UserControls.Label GetLabel(Dashboard.Label b, Helper o)
        {
            return Get(b, o);
        }

        internal static void Delete(UserControls.Label obj, Helper o)
        {
            DeleteFrom(obj, o, p => p.Labels);
        }

        protected override UserControls.Label NewControl(Helper o)
        {
            // A new label gets the standard text box size and a transparent background, so the
            // page shows behind the text.
            var label = new UserControls.Label
            {
                Tag = Guid.NewGuid().ToString(),
                Size = new Size(Constants.TextboxStandardWidth, Constants.TextboxStandardHeight),
                Font = new Font(Constants.StandardFont, Constants.StandardFontSize),
                BackColorUC = Color.Transparent,
                TextUC = Resources.Label
            };
            AddMouseHandlers(label, o);
            label.ContextMenuStrip = CreateContextMenuStrip(o);
            return label;
        }

        protected override Dashboard.Label NewModel(UserControls.Label control)
        {
            // Unlike the container rows, no DashObject link from control to model is set here.
            return new Dashboard.Label
            {
                Location = control.Location,
                Size = control.Size,
                BackColor = control.BackColorUC,
                English = control.TextUC
            };
        }

        protected override void Fill(UserControls.Label control, Dashboard.Label model, Helper o)
        {
            // The saved size is applied before model.Update, so the update works on a control
            // already at its stored size.
            control.Size = model.Size;
            model.Update(control);
            control.IsEnabled = model.Enabled();
        }

        protected override void CopySettings(Dashboard.Label source, Dashboard.Label target)
        {
            source.Copy(ref target);
        }
    }
}
