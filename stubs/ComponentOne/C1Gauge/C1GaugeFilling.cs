// Stand-in for the ComponentOne library: the fill of a gauge shape, pointer or decorator. The hatch style is kept but not drawn.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace C1.Win.C1Gauge
{
    public class C1GaugeFilling
    {
        public C1GaugeBrushType BrushType { get; set; }
        public Color Color { get; set; } = Color.Black;
        public Color Color2 { get; set; }
        public double Opacity { get; set; } = 1;
        public double Opacity2 { get; set; } = double.NaN;
        public C1GaugeHatchStyle HatchStyle { get; set; }

        internal static Color Fade(Color c, double opacity)
        {
            return Color.FromArgb((int)Math.Max(0, Math.Min(255, c.A * opacity)), c);
        }

        internal Brush CreateBrush(RectangleF bounds, C1GaugeGradient gradient)
        {
            var c1 = Fade(Color, Opacity);
            if (BrushType == C1GaugeBrushType.SolidColor || bounds.Width < 1 || bounds.Height < 1)
                return new SolidBrush(c1);
            var c2 = Fade(Color2.IsEmpty ? Color : Color2, double.IsNaN(Opacity2) ? Opacity : Opacity2);
            var direction = gradient == null ? C1GaugeGradientDirection.Vertical : gradient.Direction;
            if (direction == C1GaugeGradientDirection.Center)
            {
                var path = new GraphicsPath();
                path.AddEllipse(bounds);
                return new PathGradientBrush(path) { CenterColor = c1, SurroundColors = new[] { c2 } };
            }
            float angle = direction == C1GaugeGradientDirection.Horizontal ? 0
                : direction == C1GaugeGradientDirection.BackwardDiagonal ? 135
                : direction == C1GaugeGradientDirection.Upward ? 270 : 90;
            return new LinearGradientBrush(bounds, c1, c2, angle);
        }
    }
}
