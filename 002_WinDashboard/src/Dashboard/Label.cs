using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// A text label on a page (control UserControls.Label). Its caption is kept per language;
    /// ParameterDisplay says what it shows: the caption (Freetext), its parameter's value (Value),
    /// the value with its unit (Unit) or the parameter's name as title with value and unit (Name).
    /// </summary>
    [Serializable]
    internal class Label : DashObject
    {
        [Category("Caption")]
        public string German { get; set; }
        [Category("Caption")]
        public string English { get; set; }
        [Category("Caption")]
        public string Russian { get; set; }
        [Category("Caption")]
        public string French { get; set; }
        [Category("Caption")]
        public string Chinese { get; set; }

        [Category("Parameter")]
        public Enums.ParameterDisplay ParameterDisplay { get; set; }

        [Category("Appearance")]
        public Color BackColor { get; set; }

        internal void Copy(ref Label target)
        {
            ObjectCopy.CopyFields(this, target);
        }

        /// <summary>
        /// Writes the label's text into the control; with no control it does nothing. A label
        /// without a parameter shows its caption; a value shown in clear text shows its state name.
        /// </summary>
        internal void SetText(UserControls.Label uc)
        {
            if (uc == null)
                return;
            if (ParameterDisplay == Enums.ParameterDisplay.Freetext || Parameter == null)
            {
                uc.TextUC = Translation.GetCaption(this, 0);
                return;
            }
            string text;
            if (Global.bBitParamsInClearText && Parameter.ClearTextValues != null && Parameter.ClearTextValues.ContainsKey((int)Parameter.fValue))
                text = Parameter.ClearTextValues[(int)Parameter.fValue];
            else
                text = Parameter.fValue.ToString(Parameter.sFormat);
            if (ParameterDisplay != Enums.ParameterDisplay.Value)
                text += " " + Parameter.sUnit;
            if (ParameterDisplay == Enums.ParameterDisplay.Name)
                text = Parameter.sName + ": " + text;
            uc.TextUC = text;
        }

        internal override void Update(Control n, bool bPaste = false)
        {
            var uc = (UserControls.Label)n;
            uc.BackColorUC = BackColor;
            SetText(uc);
            UpdateLocation(n, bPaste);
        }
    }
}
