// Stand-in for the ComponentOne library: a ring segment about the gauge's centre, drawn as a sector between its two radii.
using System.Drawing.Drawing2D;

namespace C1.Win.C1Gauge
{
    public class C1GaugeSegment : C1GaugeFilledShape
    {
        public double InnerRadius { get; set; }
        public double OuterRadius { get; set; } = 100;
        public double StartAngle { get; set; }
        public double SweepAngle { get; set; } = 360;

        internal override GraphicsPath Path(C1GaugeBase gauge)
        {
            return C1GaugeSector.Ring(gauge.ShapeCenter(this), InnerRadius * gauge.Unit, OuterRadius * gauge.Unit, StartAngle, SweepAngle);
        }
    }
}
