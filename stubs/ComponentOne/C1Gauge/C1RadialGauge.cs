// Stand-in for the ComponentOne library: a round scale about the pointer origin (fractions of the box), of Radius (a fraction of the box's
// smaller side). Angles are degrees clockwise from straight up; locations are hundredths of the radius.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace C1.Win.C1Gauge
{
    public class C1RadialGauge : C1GaugeBase
    {
        public C1GaugeCap Cap { get; } = new C1GaugeCap();
        public double PointerOriginX { get; set; } = 0.5;
        public double PointerOriginY { get; set; } = 0.5;
        public double Radius { get; set; } = 0.45;
        public double StartAngle { get; set; } = -135;
        public double SweepAngle { get; set; } = 270;

        internal PointF Origin => new PointF(Box.X + (float)(PointerOriginX * Box.Width), Box.Y + (float)(PointerOriginY * Box.Height));

        internal override float Unit => (float)(Radius * Math.Min(Box.Width, Box.Height)) / 100f;

        internal double AngleOf(double value) => StartAngle + Fraction(value) * SweepAngle;

        internal override PointF Outward(double value)
        {
            double a = AngleOf(value) * Math.PI / 180;
            return new PointF((float)Math.Sin(a), (float)-Math.Cos(a));
        }

        internal override PointF At(double value, double location)
        {
            var o = Origin;
            var d = Outward(value);
            float r = (float)location * Unit;
            return new PointF(o.X + d.X * r, o.Y + d.Y * r);
        }

        internal override PointF ShapeCenter(C1GaugeBaseShape shape) => Origin;

        internal override void DrawCap(Graphics g)
        {
            float r = (float)Cap.Radius * Unit;
            if (r <= 0)
                return;
            var o = Origin;
            using (var path = new GraphicsPath())
            {
                path.AddEllipse(o.X - r, o.Y - r, 2 * r, 2 * r);
                Shadow(g, path, Cap.Shadow);
                Fill(g, path, Cap.Filling, Cap.Gradient, Cap.Border);
            }
        }
    }
}
