using System;
using System.Drawing;
using System.Windows.Forms;
using WinDashboard.Dashboard;

namespace WinDashboard.UserControls
{
    /// <summary>
    /// Numeric field bound to a parameter (model Dashboard.NumericUpDown, and the value part of
    /// LNLcontainer). Controls[0] are the spin buttons, Controls[1] the edit box. The spin step is
    /// one unit of the parameter's last digit (1 / fNk).
    /// </summary>
    internal class NumericEdit : System.Windows.Forms.NumericUpDown, IEnabled
    {
        private bool _enabled = true;
        private bool _enabledCond = true;
        private bool _readonly;
        private Color _foreColor = Color.Black;
        private Color _disabledForeColor = SystemColors.GrayText;
        private Color _backColor = Color.White;

        /// <summary>
        /// Mono hands the edit box's KeyDown and KeyPress on to the field but not its KeyUp, which
        /// the field raises itself, as it does on Windows.
        /// </summary>
        public NumericEdit()
        {
            Controls[1].KeyUp += delegate(object sender, KeyEventArgs e) { OnKeyUp(e); };
        }

        public DashObject DashObject { get; set; }

        /// <summary>
        /// The value last set by the program; a different Value means the user changed it.
        /// </summary>
        internal decimal OldValue { get; set; }

        public BorderStyle BorderStyleUC
        {
            get { return BorderStyle; }
            set { BorderStyle = value; }
        }

        public Color ForeColorUC
        {
            get { return _foreColor; }
            set { _foreColor = value; refresh(); }
        }

        internal Color DisabledForeColorUC
        {
            get { return _disabledForeColor; }
            set { _disabledForeColor = value; refresh(); }
        }

        public Color BackColorUC
        {
            get { return _backColor; }
            set { _backColor = value; refresh(); }
        }

        public bool IsEnabled
        {
            get { return _enabled; }
            set { _enabled = value; refresh(); }
        }

        internal bool IsEnabledCond
        {
            get { return _enabledCond; }
            set { _enabledCond = value; refresh(); }
        }

        internal bool IsReadonly
        {
            get { return _readonly; }
            set { _readonly = value; refresh(); }
        }

        /// <summary>
        /// Shows the bound parameter's value within its limits, with as many decimals as its
        /// scaling has. An unbound field stays empty.
        /// </summary>
        internal void SetControlText()
        {
            if (DashObject == null || DashObject.Parameter == null)
            {
                Text = string.Empty;
                return;
            }
            HwParameters.Parameter par = DashObject.Parameter;
            try
            {
                DecimalPlaces = par.fNk > 1 ? (int)Math.Round(Math.Log10(par.fNk)) : 0;
                Minimum = Convert.ToDecimal(Math.Min(par.fParMin, par.fParMax));
                Maximum = Convert.ToDecimal(Math.Max(par.fParMin, par.fParMax));
                Value = Math.Min(Math.Max(Convert.ToDecimal(par.fValue), Minimum), Maximum);
                OldValue = Value;
            }
            catch (OverflowException)
            {
                Text = par.fValue.ToString(par.sFormat);
            }
            refresh();
        }

        /// <summary>
        /// Global.IsEditMode is only read, never watched, so callers refresh after switching mode
        /// (as the LTL/LNL containers do).
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            refresh();
        }

        /// <summary>
        /// In edit mode the field cannot be changed; in run mode a disabled field (by its object
        /// or by a condition) is greyed and a read-only one shows its value in the disabled colour.
        /// </summary>
        private void refresh()
        {
            if (Controls.Count < 2)
                return;
            bool usable = !Global.IsEditMode && _enabled && _enabledCond && !_readonly;
            Controls[0].Enabled = usable;
            Controls[1].Enabled = Global.IsEditMode || _enabled || _readonly;
            ReadOnly = Global.IsEditMode || _readonly;
            if ((_enabled || _readonly) && _enabledCond)
            {
                BackColor = _backColor;
                ForeColor = _readonly ? _disabledForeColor : _foreColor;
            }
            else
            {
                BackColor = SystemColors.ControlLight;
                ForeColor = _disabledForeColor;
                if (!_enabledCond)
                    Controls[1].Enabled = false;
            }
            Cursor = Controls[1].Cursor = Global.IsEditMode ? Cursors.Hand : (usable ? Cursors.IBeam : Cursors.Arrow);
            if (usable && DashObject != null && DashObject.Parameter != null && DashObject.Parameter.fNk > 0)
                Increment = (decimal)(1.0 / DashObject.Parameter.fNk);
            else if (!usable)
                Increment = 0m;
        }
    }
}
