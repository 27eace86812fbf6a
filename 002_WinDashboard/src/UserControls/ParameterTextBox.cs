using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using WinDashboard.Dashboard;

namespace WinDashboard.UserControls
{
    /// <summary>
    /// Text box bound to a parameter (model Dashboard.Textbox). SetControlText shows the bound
    /// value, SetValue parses the typed text and sends it to the host, as the value box of
    /// LTLcontainer does. Controls[0] is the text box; the *UC events are the text box's own, so
    /// handlers get the text box as sender.
    /// </summary>
    internal class ParameterTextBox : UserControl, IEnabled
    {
        internal TextBox textBox1;
        private bool _enabled = true;
        private bool _enabledCond = true;
        private bool _readonly;
        private Color _foreColor = Color.Black;
        private Color _disabledForeColor = SystemColors.GrayText;
        private Color _backColor = Color.White;

        public ParameterTextBox()
        {
            textBox1 = new TextBox { Location = new Point(1, 1) };
            textBox1.MouseDown += (s, e) => OnMouseDown(e);
            textBox1.MouseMove += (s, e) => OnMouseMove(e);
            textBox1.MouseUp += (s, e) => OnMouseUp(e);
            Controls.Add(textBox1);
        }

        public DashObject DashObject { get; set; }

        /// <summary>
        /// The value last shown or entered: the parameter value, or the text of a text parameter.
        /// </summary>
        internal object Value { get; set; }

        internal string TextUC
        {
            get { return textBox1.Text; }
            set { textBox1.Text = value; }
        }

        internal Size SizeUC
        {
            get { return textBox1.Size; }
        }

        internal Font FontUC
        {
            get { return textBox1.Font; }
            set { textBox1.Font = value; }
        }

        internal HorizontalAlignment TextAlignUC
        {
            get { return textBox1.TextAlign; }
            set { textBox1.TextAlign = value; }
        }

        public BorderStyle BorderStyleUC
        {
            get { return textBox1.BorderStyle; }
            set { textBox1.BorderStyle = value; }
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

        internal event EventHandler GotFocusUC
        {
            add { textBox1.GotFocus += value; }
            remove { textBox1.GotFocus -= value; }
        }

        internal event EventHandler LeaveUC
        {
            add { textBox1.Leave += value; }
            remove { textBox1.Leave -= value; }
        }

        internal event KeyEventHandler KeyDownUC
        {
            add { textBox1.KeyDown += value; }
            remove { textBox1.KeyDown -= value; }
        }

        internal event KeyPressEventHandler KeyPressUC
        {
            add { textBox1.KeyPress += value; }
            remove { textBox1.KeyPress -= value; }
        }

        protected override void OnResize(EventArgs e)
        {
            textBox1.Width = Math.Max(0, Width - 2);
            base.OnResize(e);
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
        /// In edit mode the box is read-only; in run mode a disabled box (by its object or by a
        /// condition) is greyed, one its object disables is read-only too (leaving it writes
        /// nothing), and a read-only one shows its value in the disabled colour.
        /// </summary>
        private void refresh()
        {
            textBox1.Enabled = Global.IsEditMode || _enabled || _readonly;
            textBox1.ReadOnly = Global.IsEditMode || _readonly || !_enabled;
            if ((_enabled || _readonly) && _enabledCond)
            {
                textBox1.BackColor = _backColor;
                textBox1.ForeColor = _readonly ? _disabledForeColor : _foreColor;
            }
            else
            {
                textBox1.BackColor = SystemColors.ControlLight;
                textBox1.ForeColor = _disabledForeColor;
                if (!_enabledCond)
                    textBox1.Enabled = false;
            }
            textBox1.Cursor = Global.IsEditMode ? Cursors.Hand : (textBox1.ReadOnly || !_enabled ? Cursors.Arrow : Cursors.IBeam);
        }

        /// <summary>
        /// Shows the bound parameter's value: hex, clear text or the parameter's own format. An
        /// unbound box is emptied.
        /// </summary>
        internal void SetControlText()
        {
            if (DashObject == null || DashObject.ParameterNumber == null || DashObject.Parameter == null)
            {
                TextUC = "";
                Value = string.Empty;
                return;
            }
            Value = DashObject.Parameter.fValue;
            setFormat(Value);
        }

        /// <summary>
        /// A hex value of an error-number parameter shows bit 15 in red and bit 14 in magenta;
        /// both bits are left out of the shown number.
        /// </summary>
        private void setFormat(object value)
        {
            HwParameters.Parameter par = DashObject.Parameter;
            if (par.bHexValue)
            {
                int intValue = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                if (Global.MainParameters.IsErrorNumber(par.lNumber))
                {
                    if ((intValue & 0x8000) > 0)
                    {
                        DisabledForeColorUC = Color.Red;
                        ForeColorUC = Color.Red;
                    }
                    else if ((intValue & 0x4000) > 0)
                    {
                        DisabledForeColorUC = Color.Magenta;
                        ForeColorUC = Color.Magenta;
                    }
                    else
                        ForeColorUC = Color.Black;
                    intValue &= ~0xC000;
                }
                textBox1.MaxLength = par.fIntMax > 255 ? 4 : 2;
                TextUC = intValue.ToString(par.fIntMax > 255 ? "X4" : "X2");
            }
            else
            {
                textBox1.MaxLength = 0;
                if (par.bBit || (par.ClearTextValues != null && par.ClearTextValues.Count > 0))
                    TextUC = Global.bBitParamsInClearText && par.ClearTextValues != null && par.ClearTextValues.TryGetValue(Convert.ToInt32(value, CultureInfo.InvariantCulture), out string clearText) ? clearText : value.ToString();
                else
                    TextUC = Global.MainParameters.GetParamFormat(par.lNumber, par.fValue, true);
            }
        }

        /// <summary>
        /// Takes the typed text as the parameter's new value and sends it to the host. Hex
        /// parameters are read as hex, others as decimals with ',' or '.'; the value is clamped to
        /// the parameter's limits and, for clear-text parameters, moved up to the next known key.
        /// An empty entry restores the current value; a text parameter sends its text as it is.
        /// </summary>
        internal void SetValue()
        {
            try
            {
                HwParameters.Parameter par = DashObject.Parameter;
                if (!Global.MainParameters.NumberExist(par.lNumber))
                    return;
                bool isText = par.bText && par.lNumber == par.lFieldRefNumber;
                if (TextUC.Length == 0 && !isText)
                {
                    Value = par.fValue;
                    SetControlText();
                    return;
                }
                if (isText)
                {
                    Value = TextUC;
                    Global.MainParameters.UpdateToHost(par, Value.ToString());
                    return;
                }
                double dCurValue;
                if (par.bHexValue)
                    dCurValue = int.Parse(TextUC, NumberStyles.HexNumber);
                else if (!double.TryParse(TextUC.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out dCurValue))
                    dCurValue = par.fValue;
                dCurValue = Math.Min(Math.Max(dCurValue, par.fParMin), par.fParMax);
                if (Global.bBitParamsInClearText && par.ClearTextValues != null && par.ClearTextValues.Count > 0
                    && !par.ClearTextValues.ContainsKey((int)dCurValue))
                    dCurValue = par.ClearTextValues.Keys.Where(k => k > dCurValue).DefaultIfEmpty(par.ClearTextValues.Keys.Max()).Min();
                Value = dCurValue;
                par.fValue = dCurValue;
                setFormat(dCurValue);
                Global.MainParameters.UpdateToHost(par);
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }
    }
}
