// Stand-in for the ComponentOne library: a band along the scale from ScaleFrom to the maximum, from Location outwards, Width wide at its start and Width2 at its end.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace C1.Win.C1Gauge
{
    public class C1GaugeRange : C1GaugeMultivalueDecorator
    {
        public C1GaugeRangeAntiAliasing AntiAliasing { get; set; }
        public C1GaugeBorder Border { get; } = new C1GaugeBorder();
        public C1GaugeFilling Filling { get; } = new C1GaugeFilling();
        public C1GaugeGradient Gradient { get; } = new C1GaugeGradient();
        public double Width { get; set; } = 4;
        public double Width2 { get; set; } = double.NaN;

        internal override void Draw(Graphics g, C1GaugeBase gauge)
        {
            double from = From(gauge), to = System.Math.Max(gauge.Minimum, gauge.Maximum);
            double w2 = double.IsNaN(Width2) ? Width : Width2;
            if (to <= from)
                return;
            int steps = gauge is C1RadialGauge ? 48 : 1;
            var inner = new List<PointF>();
            var outer = new List<PointF>();
            for (int i = 0; i <= steps; i++)
            {
                double t = (double)i / steps, v = from + t * (to - from), w = Width + t * (w2 - Width);
                inner.Add(gauge.At(v, Start(w)));
                outer.Add(gauge.At(v, Start(w) + w));
            }
            outer.Reverse();
            inner.AddRange(outer);
            g.SmoothingMode = AntiAliasing == C1GaugeRangeAntiAliasing.High ? SmoothingMode.AntiAlias : SmoothingMode.None;
            using (var path = new GraphicsPath())
            {
                path.AddPolygon(inner.ToArray());
                C1GaugeBase.Fill(g, path, Filling, Gradient, Border);
            }
        }
    }
}
