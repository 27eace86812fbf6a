// Stand-in for the ComponentOne library: a gauge pointer at its value, from Offset over Length (hundredths of the gauge unit), Width wide.
// SweepTime, Alignment, ShapeAngle and ViewTag are kept; the pointer moves at once.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace C1.Win.C1Gauge
{
    public class C1GaugePointer
    {
        public string Name { get; set; }
        public double Value { get; set; }
        public double SweepTime { get; set; }
        public C1GaugePointerShape Shape { get; set; } = C1GaugePointerShape.Rectangle;
        public double Length { get; set; } = 80;
        public double Width { get; set; } = 5;
        public double Offset { get; set; }
        public bool Visible { get; set; } = true;
        public C1GaugeAlignment Alignment { get; set; }
        public bool FlipShape { get; set; }
        public double ShapeAngle { get; set; }
        public long ViewTag { get; set; }
        public C1GaugeBorder Border { get; } = new C1GaugeBorder();
        public C1GaugeFilling Filling { get; } = new C1GaugeFilling();
        public C1GaugeGradient Gradient { get; } = new C1GaugeGradient();
        public C1GaugeShadow Shadow { get; } = new C1GaugeShadow();

        internal void Draw(Graphics g, C1GaugeBase gauge)
        {
            if (!Visible || Length <= 0)
                return;
            var outline = new List<PointF>();
            foreach (var p in Outline())
            {
                double u = FlipShape ? 1 - p.X : p.X;
                outline.Add(gauge.At(Value, Offset + u * Length, p.Y * Width));
            }
            using (var path = new GraphicsPath())
            {
                path.AddPolygon(outline.ToArray());
                g.SmoothingMode = SmoothingMode.AntiAlias;
                gauge.Shadow(g, path, Shadow);
                C1GaugeBase.Fill(g, path, Filling, Gradient, Border);
            }
        }

        // The shape in fractions: X along the pointer (0..1), Y across it (-0.5..0.5).
        private IEnumerable<PointF> Outline()
        {
            switch (Shape)
            {
                case C1GaugePointerShape.Triangle:
                    return new[] { new PointF(0, -0.5f), new PointF(1, 0), new PointF(0, 0.5f) };
                case C1GaugePointerShape.Thumb:
                    return new[] { new PointF(0, -0.5f), new PointF(0.8f, -0.5f), new PointF(1, 0), new PointF(0.8f, 0.5f), new PointF(0, 0.5f) };
                case C1GaugePointerShape.Arrow1:
                case C1GaugePointerShape.Arrow2:
                case C1GaugePointerShape.Arrow3:
                    return new[]
                    {
                        new PointF(0, -0.2f), new PointF(0.7f, -0.2f), new PointF(0.7f, -0.5f), new PointF(1, 0),
                        new PointF(0.7f, 0.5f), new PointF(0.7f, 0.2f), new PointF(0, 0.2f)
                    };
                case C1GaugePointerShape.Round:
                    var round = new List<PointF>();
                    for (int i = 0; i < 24; i++)
                    {
                        double a = i * Math.PI / 12;
                        round.Add(new PointF((float)(0.5 + 0.5 * Math.Cos(a)), (float)(0.5 * Math.Sin(a))));
                    }
                    return round;
                default:
                    return new[] { new PointF(0, -0.5f), new PointF(1, -0.5f), new PointF(1, 0.5f), new PointF(0, 0.5f) };
            }
        }
    }
}
