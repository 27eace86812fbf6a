/*
 * Adds the colours and values of two single marks to the gauge model. Update writes them onto the
 * vertical-scale control, then lets GaugeObject.Update set the common scale and pointer settings
 * and the place.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// Vertical scale model, with two optional single marks at Mark1Value and Mark2Value.
    /// </summary>
    [Serializable]
    internal class Gauge4 : GaugeObject
    {
        [Category("Marks")]
        public Color SingleMark1Color { get; set; }
        [Category("Marks")]
        public Color SingleMark2Color { get; set; }
        [Category("Marks")]
        public double Mark1Value { get; set; }
        [Category("Marks")]
        public double Mark2Value { get; set; }

        /// <summary>
        /// The marks are set before base.Update runs, and the cast needs a UserControls.Gauge4.
        /// </summary>
        internal override void Update(Control n, bool bPaste = false)
        {
            var uc = (UserControls.Gauge4)n;
            uc.SingleMark1Color = SingleMark1Color;
            uc.SingleMark2Color = SingleMark2Color;
            uc.Mark1Value = Mark1Value;
            uc.Mark2Value = Mark2Value;
            base.Update(n, bPaste);
        }
    }
}
