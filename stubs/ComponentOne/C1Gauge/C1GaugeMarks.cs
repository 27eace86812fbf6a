// Stand-in for the ComponentOne library: tick marks at every Interval, Length long and Width wide.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace C1.Win.C1Gauge
{
    public class C1GaugeMarks : C1GaugeScaleDecorator
    {
        public C1GaugeBorder Border { get; } = new C1GaugeBorder();
        public C1GaugeFilling Filling { get; } = new C1GaugeFilling();
        public double Length { get; set; } = 10;
        public double Width { get; set; } = 2;

        internal override void Draw(Graphics g, C1GaugeBase gauge)
        {
            foreach (var v in Values(gauge))
                DrawMark(g, gauge, v, Start(Length), Length, Width, Filling, Border);
        }

        internal static void DrawMark(Graphics g, C1GaugeBase gauge, double value, double from, double length, double width,
            C1GaugeFilling filling, C1GaugeBorder border)
        {
            if (value < System.Math.Min(gauge.Minimum, gauge.Maximum) || value > System.Math.Max(gauge.Minimum, gauge.Maximum))
                return;
            using (var path = new GraphicsPath())
            {
                path.AddPolygon(new[]
                {
                    gauge.At(value, from, -width / 2), gauge.At(value, from + length, -width / 2),
                    gauge.At(value, from + length, width / 2), gauge.At(value, from, width / 2)
                });
                C1GaugeBase.Fill(g, path, filling, null, border);
            }
        }
    }
}
