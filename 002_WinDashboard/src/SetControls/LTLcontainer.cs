/*
 * Supplies the text-field row kind to the shared ElementFactory base: its ObjectType, its menu
 * title, the page collection that holds its models, how a fresh control is built and wired, how a
 * model is created from a control, and how a control is filled from a saved model. GetLTLcontainer
 * and Delete are thin entry points onto the base's Get and DeleteFrom. Delete passes a lambda that
 * picks each page's LTLcontainers collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using WinDashboard.Dashboard;

namespace WinDashboard.SetControls
{
    /// <summary>
    /// Builds, pastes, restores and deletes "name | value | unit" rows with a text field
    /// (UserControls.LTLcontainer with Dashboard.LTLcontainer). In run mode the typed value goes
    /// to the parameter through the helper's text box handlers.
    /// </summary>
    internal class LTLcontainer : ElementFactory<Dashboard.LTLcontainer, UserControls.LTLcontainer>
    {
        protected override ObjectType Kind
        {
            get { return ObjectType.LTLcontainer; }
        }

        protected override string MenuTitle
        {
            // The title is read from the Global.sLanguage table by index, like the numeric row's
            // title but at a different index.
            get { return Global.sLanguage[1585]; }
        }

        protected override Collection<Dashboard.LTLcontainer> Models(Pages page)
        {
            return page.LTLcontainers;
        }

        internal UserControls.LTLcontainer GetLTLcontainer(Dashboard.LTLcontainer b, Helper o)
        {
            return Get(b, o);
        }

        internal static void Delete(UserControls.LTLcontainer obj, Helper o)
        {
            // The lambda selects the page collection the shared delete code works on; no factory
            // instance is needed.
            DeleteFrom(obj, o, p => p.LTLcontainers);
        }

        protected override UserControls.LTLcontainer NewControl(Helper o)
        {
            // Each row gets a distinct Guid tag and starts disabled. Its font is set through
            // FontLTL, not FontUC as on the numeric row.
            var row = new UserControls.LTLcontainer
            {
                Tag = Guid.NewGuid().ToString(),
                FontLTL = new Font(Constants.StandardFont, Constants.StandardFontSize),
                ForeColorUC = Color.FromName(Constants.ForeColor),
                BackColorUC = Color.FromName(Constants.BackColor),
                DisabledForeColorUC = SystemColors.GrayText,
                TextAlign = HorizontalAlignment.Right,
                NameCaption = "Name",
                UnitCaption = string.Empty,
                IsEnabled = false
            };
            row.MouseMove += o.OnMouseMove;
            row.MouseDown += o.OnMouseDown;
            row.MouseUp += o.OnMouseUp;
            row.GotFocusUC += o.GotFocus;
            // Only Leave, KeyDown and KeyPress are forwarded to the helper's text box handlers.
            // There is no KeyUp or ValueChanged hook as on the numeric row.
            row.LeaveUC += o.TextBoxLeave;
            row.KeyDownUC += o.TextBoxKeyDown;
            row.KeyPressUC += o.TextBoxKeyPress;
            row.ContextMenuStrip = CreateContextMenuStrip(o);
            return row;
        }

        protected override Dashboard.LTLcontainer NewModel(UserControls.LTLcontainer control)
        {
            var model = new Dashboard.LTLcontainer
            {
                Location = control.Location,
                Size = control.Size,
                BackColor = control.BackColorUC,
                English = control.NameCaption,
                UnitCaption = control.UnitCaption,
                NameWidth = control.NameWidth,
                ParameterWidth = control.ParameterWidth,
                UnitWidth = control.UnitWidth
            };
            // The control is linked back to the model built from its layout, captions and column
            // widths.
            control.DashObject = model;
            return model;
        }

        protected override void Fill(UserControls.LTLcontainer control, Dashboard.LTLcontainer model, Helper o)
        {
            // Update runs before the flags are set. SetControlText comes last, after DashObject
            // and the read-only and enabled state from the model are applied.
            model.Update(control);
            control.DashObject = model;
            control.IsReadonly = model.Readonly();
            control.IsEnabled = model.Enabled();
            control.SetControlText();
        }

        protected override void CopySettings(Dashboard.LTLcontainer source, Dashboard.LTLcontainer target)
        {
            source.Copy(ref target);
        }
    }
}
