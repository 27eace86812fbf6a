// Stand-in for the ComponentOne library: a ring sector about the gauge's centre (a radial gauge's pointer origin, else CenterPointX/Y), radii in
// hundredths of the gauge unit (a negative inner radius fills to the centre). CenterRadius and CornerRadius are kept.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace C1.Win.C1Gauge
{
    public class C1GaugeSector : C1GaugeFilledShape
    {
        public double CenterRadius { get; set; }
        public double CornerRadius { get; set; }
        public double InnerRadius { get; set; } = -1;
        public double OuterRadius { get; set; } = 100;
        public double StartAngle { get; set; }
        public double SweepAngle { get; set; } = 360;

        internal override GraphicsPath Path(C1GaugeBase gauge)
        {
            return Ring(gauge.ShapeCenter(this), InnerRadius * gauge.Unit, OuterRadius * gauge.Unit, StartAngle, SweepAngle);
        }

        internal static GraphicsPath Ring(PointF c, double r1, double r2, double start, double sweep)
        {
            float inner = (float)Math.Max(0, Math.Min(r1, r2)), outer = (float)Math.Max(r1, r2);
            if (outer < 0.5f || sweep == 0)
                return null;
            float a = (float)start - 90, s = (float)Math.Max(-360, Math.Min(360, sweep));
            var path = new GraphicsPath();
            if (Math.Abs(s) >= 360 && inner <= 0)
                path.AddEllipse(c.X - outer, c.Y - outer, 2 * outer, 2 * outer);
            else if (inner <= 0)
                path.AddPie(c.X - outer, c.Y - outer, 2 * outer, 2 * outer, a, s);
            else
            {
                path.AddArc(c.X - outer, c.Y - outer, 2 * outer, 2 * outer, a, s);
                path.AddArc(c.X - inner, c.Y - inner, 2 * inner, 2 * inner, a + s, -s);
                path.CloseFigure();
            }
            return path;
        }
    }
}
