using System.Drawing;
using C1.Win.C1Gauge;

namespace WinDashboard.UserControls
{
    /// <summary>
    /// Thermometer: a vertical scale, minimum at the bottom, whose single pointer is a bar. The
    /// hidden C1 gauge is drawn by TransparentHost.
    /// </summary>
    internal class Gauge6 : TransparentHost
    {
        public Gauge6()
        {
            var scale = new C1LinearGauge { Orientation = C1GaugeOrientation.Vertical, IsReversed = true, AxisStart = 0.1, AxisLength = 0.8 };
            AddScaleParts(scale, false, 60, 0.5, 0.96);
            HostGauge(new Size(100, 300), scale);
        }

        internal override void setupGauge()
        {
            base.setupGauge();
            C1GaugePointer bar = HostedGauge.Gauges[0].Pointer;
            bar.Shape = C1GaugePointerShape.Rectangle;
            // The bar stands just beside the marks.
            bar.Offset = 45;
        }
    }
}
