// Stand-in for the ComponentOne library: a straight scale. The axis runs from AxisStart over AxisLength (fractions of the box); locations
// are hundredths of the box's cross size. Vertical scales grow downwards unless IsReversed. BaseOrigin and BaseFactor are kept.
using System.Drawing;

namespace C1.Win.C1Gauge
{
    public class C1LinearGauge : C1GaugeBase
    {
        public double AxisLength { get; set; } = 0.8;
        public double AxisStart { get; set; } = 0.1;
        public double BaseFactor { get; set; } = 1;
        public double BaseOrigin { get; set; }
        public C1GaugeOrientation Orientation { get; set; }

        private bool IsVertical => Orientation == C1GaugeOrientation.Vertical;

        internal override float Unit => (IsVertical ? Box.Width : Box.Height) / 100f;

        internal override PointF At(double value, double location)
        {
            double f = AxisStart + Fraction(value) * AxisLength;
            float cross = (float)location * Unit;
            if (IsVertical)
                return new PointF(Box.X + cross, Box.Y + (float)(f * Box.Height));
            return new PointF(Box.X + (float)(f * Box.Width), Box.Y + cross);
        }

        internal override PointF Outward(double value) => IsVertical ? new PointF(1, 0) : new PointF(0, 1);

        internal override PointF ShapeCenter(C1GaugeBaseShape shape)
        {
            return new PointF(Box.X + (float)(shape.CenterPointX * Box.Width), Box.Y + (float)(shape.CenterPointY * Box.Height));
        }
    }
}
