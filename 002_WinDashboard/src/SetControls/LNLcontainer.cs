/*
 * Supplies the numeric-field row kind to the shared ElementFactory base: its ObjectType, its menu
 * title, the page collection that holds its models, how a fresh control is built and wired, how a
 * model is created from a control, and how a control is filled from a saved model. GetLNLcontainer
 * and Delete are thin entry points onto the base's Get and DeleteFrom. Delete is static and passes
 * a lambda that picks each page's LNLcontainers collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using WinDashboard.Dashboard;

namespace WinDashboard.SetControls
{
    /// <summary>
    /// Builds, pastes, restores and deletes "name | value | unit" rows with a numeric field
    /// (UserControls.LNLcontainer with Dashboard.LNLcontainer). In run mode the value goes to
    /// the parameter through the helper's numeric field handlers.
    /// </summary>
    internal class LNLcontainer : ElementFactory<Dashboard.LNLcontainer, UserControls.LNLcontainer>
    {
        protected override ObjectType Kind
        {
            get { return ObjectType.LNLcontainer; }
        }

        protected override string MenuTitle
        {
            // The title is read from the Global.sLanguage table by index, not from Resources as
            // the Label factory's title is.
            get { return Global.sLanguage[1628]; }
        }

        protected override Collection<Dashboard.LNLcontainer> Models(Pages page)
        {
            return page.LNLcontainers;
        }

        internal UserControls.LNLcontainer GetLNLcontainer(Dashboard.LNLcontainer b, Helper o)
        {
            return Get(b, o);
        }

        internal static void Delete(UserControls.LNLcontainer obj, Helper o)
        {
            // The lambda tells the shared delete code which page collection holds these models;
            // being static, Delete needs no factory instance.
            DeleteFrom(obj, o, p => p.LNLcontainers);
        }

        protected override UserControls.LNLcontainer NewControl(Helper o)
        {
            // Each new row gets a fresh Guid string as Tag, so rows built from the same source
            // still carry distinct tags. It starts disabled until Fill sets IsEnabled from the
            // model.
            var row = new UserControls.LNLcontainer
            {
                Tag = Guid.NewGuid().ToString(),
                FontUC = new Font(Constants.StandardFont, Constants.StandardFontSize),
                ForeColorUC = Color.FromName(Constants.ForeColor),
                BackColorUC = Color.FromName(Constants.BackColor),
                DisabledForeColorUC = SystemColors.GrayText,
                TextAlignUC = HorizontalAlignment.Right,
                NameCaption = "Name",
                UnitCaption = string.Empty,
                IsEnabled = false
            };
            row.MouseMove += o.OnMouseMove;
            row.MouseDown += o.OnMouseDown;
            row.MouseUp += o.OnMouseUp;
            row.GotFocusUC += o.GotFocus;
            // Leave, KeyUp, ValueChanged, KeyDown and KeyPress all go to the helper's numeric
            // handlers. Unlike the text row, this row also forwards KeyUp and ValueChanged.
            row.LeaveUC += o.NumericUpDownLeave;
            row.KeyUpUC += o.NumericUpDownKeyUp;
            row.ValueChangedUC += o.NumericUpDownValueChanged;
            row.KeyDownUC += o.NumericUpDownKeyDown;
            row.KeyPressUC += o.NumericUpDownKeyPress;
            row.ContextMenuStrip = CreateContextMenuStrip(o);
            return row;
        }

        protected override Dashboard.LNLcontainer NewModel(UserControls.LNLcontainer control)
        {
            var model = new Dashboard.LNLcontainer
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
            // The control keeps a reference to the model that was just built from its current
            // layout and captions.
            control.DashObject = model;
            return model;
        }

        protected override void Fill(UserControls.LNLcontainer control, Dashboard.LNLcontainer model, Helper o)
        {
            // The model updates the control first. DashObject and the read-only and enabled flags
            // are set after that, and SetControlText runs last, once all state from the model is
            // in place.
            model.Update(control);
            control.DashObject = model;
            control.IsReadonly = model.Readonly();
            control.IsEnabled = model.Enabled();
            control.SetControlText();
        }

        protected override void CopySettings(Dashboard.LNLcontainer source, Dashboard.LNLcontainer target)
        {
            source.Copy(ref target);
        }
    }
}
