/*
 * Adds arrow and fill colours, the From and To band bounds, two end labels and a back colour to
 * the gauge model. Update copies all seven onto the synchroscope control, then calls
 * GaugeObject.Update for the shared scale settings and the place.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// Synchroscope model: an arrow, a band filled from From to To, and the two end labels.
    /// </summary>
    [Serializable]
    internal class Gauge9 : GaugeObject
    {
        [Category("Appearance")]
        public Color ArrowColor { get; set; }
        [Category("Appearance")]
        public Color FillColor { get; set; }
        [Category("Scale")]
        public double From { get; set; }
        [Category("Scale")]
        public double To { get; set; }
        [Category("Scale")]
        public string Label1 { get; set; }
        [Category("Scale")]
        public string Label2 { get; set; }
        [Category("Appearance")]
        public Color BackColor { get; set; }

        /// <summary>
        /// The cast needs a UserControls.Gauge9. The base call runs last, so its SetGauge writes
        /// follow these.
        /// </summary>
        internal override void Update(Control n, bool bPaste = false)
        {
            var uc = (UserControls.Gauge9)n;
            uc.ArrowColor = ArrowColor;
            uc.FillColor = FillColor;
            uc.From = From;
            uc.To = To;
            uc.Label1 = Label1;
            uc.Label2 = Label2;
            uc.BackColor = BackColor;
            base.Update(n, bPaste);
        }
    }
}
