/*
 * Adds three range start values to the common gauge settings. Update copies them onto the dial
 * control, then calls GaugeObject.Update for the shared scale settings and the place.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// Dial gauge model; its colour bands start at Range1From, Range2From and Range3From.
    /// </summary>
    [Serializable]
    internal class Gauge3 : GaugeObject
    {
        [Category("Scale")]
        public double Range1From { get; set; }
        [Category("Scale")]
        public double Range2From { get; set; }
        [Category("Scale")]
        public double Range3From { get; set; }

        /// <summary>
        /// The cast needs a UserControls.Gauge3 control, or it throws.
        /// </summary>
        internal override void Update(Control n, bool bPaste = false)
        {
            var uc = (UserControls.Gauge3)n;
            uc.Range1From = Range1From;
            uc.Range2From = Range2From;
            uc.Range3From = Range3From;
            base.Update(n, bPaste);
        }
    }
}
