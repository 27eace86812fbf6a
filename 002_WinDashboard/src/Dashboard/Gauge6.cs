/*
 * Adds a back colour to the gauge model. Update sets it on the thermometer control and hands the
 * rest to GaugeObject.Update.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// Thermometer model (one pointer).
    /// </summary>
    [Serializable]
    internal class Gauge6 : GaugeObject
    {
        [Category("Appearance")]
        public Color BackColor { get; set; }

        internal override void Update(Control n, bool bPaste = false)
        {
            var uc = (UserControls.Gauge6)n;
            uc.BackColor = BackColor;
            base.Update(n, bPaste);
        }
    }
}
