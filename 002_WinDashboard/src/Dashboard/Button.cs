using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WinDashboard.Dashboard.Enums;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// An action button on a page (control UserControls.Button). FuncName names the function it
    /// runs (a FunctionName); a SetParameterValue button writes the presets of parametersValues
    /// (parameter number, value), or the older "number;value" of FuncParams. TraceParams and
    /// MonitorParams hold parameter numbers for the curve functions.
    /// </summary>
    [Serializable]
    internal class Button : DashObject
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

        [Category("Appearance")]
        public float FontSize { get; set; }

        [Category("Function")]
        public ParameterCollection TraceParams { get; set; }
        [Category("Function")]
        public ParameterCollection MonitorParams { get; set; }
        [Browsable(false)]
        public List<(int handle, double value)> parametersValues { get; set; }
        [Browsable(false)]
        public string FuncName { get; set; }
        [Category("Function")]
        [ReadOnly(true)]
        public string FuncNameDisplay { get; set; }
        [Browsable(false)]
        public string FuncParams { get; set; }

        public Button()
        {
            TraceParams = new ParameterCollection();
            MonitorParams = new ParameterCollection();
        }

        internal void Copy(ref Button target)
        {
            ObjectCopy.CopyFields(this, target);
        }

        internal override void Update(Control n, bool bPaste = false)
        {
            n.Text = Translation.GetCaption(this, 0);
            n.Font = new Font("Microsoft Sans Serif", FontSize);
            n.Size = Size;
            UpdateLocation(n, bPaste);
        }

        /// <summary>
        /// Reports the first preset whose parameter is unknown or whose value lies outside the
        /// parameter's limits; parameter is SetParameterValueArguments.None when all are right.
        /// </summary>
        internal void ContainWrongSettings(out int parameter, out double value)
        {
            parameter = (int)SetParameterValueArguments.None;
            value = 0;
            if (parametersValues == null)
                return;
            foreach (var preset in parametersValues)
            {
                HwParameters.Parameter p = Global.MainParameters.NumberExist(preset.handle) ? Global.MainParameters.Get(preset.handle) : null;
                if (p == null || preset.value < p.fParMin || preset.value > p.fParMax)
                {
                    parameter = preset.handle;
                    value = preset.value;
                    return;
                }
            }
        }

        /// <summary>
        /// True when other holds the same presets in the same order (null equals an empty list).
        /// </summary>
        internal bool CompareParametersValues(List<(int handle, double value)> other)
        {
            int count = parametersValues == null ? 0 : parametersValues.Count;
            if (count != (other == null ? 0 : other.Count))
                return false;
            for (int i = 0; i < count; i++)
                if (parametersValues[i].handle != other[i].handle || parametersValues[i].value != other[i].value)
                    return false;
            return true;
        }
    }
}
