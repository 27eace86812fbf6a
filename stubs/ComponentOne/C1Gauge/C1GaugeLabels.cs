// Stand-in for the ComponentOne library: the scale's numbers at every Interval, in Format (a .NET number format), FontSize hundredths of the
// box's smaller side high, placed by OrthogonalAlignment and OrthogonalOffset; IsRotated turns them with a radial scale.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace C1.Win.C1Gauge
{
    public class C1GaugeLabels : C1GaugeScaleDecorator
    {
        public Color Color { get; set; } = Color.Black;
        public Font Font { get; set; }
        public double FontSize { get; set; } = 10;
        public string Format { get; set; }
        public bool IsRotated { get; set; }
        public C1GaugeAlignment OrthogonalAlignment { get; set; }
        public double OrthogonalOffset { get; set; }

        internal override void Draw(Graphics g, C1GaugeBase gauge)
        {
            foreach (var v in Values(gauge))
                DrawText(g, gauge, v, Text(v),
                    Location + OrthogonalOffset, OrthogonalAlignment, IsRotated, Font, FontSize, Color);
        }

        private string Text(double value)
        {
            try
            {
                if (string.IsNullOrEmpty(Format))
                    return value.ToString(CultureInfo.CurrentCulture);
                return Format.Contains("{0") ? string.Format(CultureInfo.CurrentCulture, Format, value) : value.ToString(Format, CultureInfo.CurrentCulture);
            }
            catch (FormatException)
            {
                return value.ToString(CultureInfo.CurrentCulture);
            }
        }

        internal static void DrawText(Graphics g, C1GaugeBase gauge, double value, string text, double location,
            C1GaugeAlignment alignment, bool rotated, Font font, double fontSize, Color color)
        {
            float px = (float)fontSize * gauge.FontUnit;
            if (px < 1 || string.IsNullOrEmpty(text))
                return;
            using (var f = new Font(font?.FontFamily ?? SystemFonts.DefaultFont.FontFamily, px, font?.Style ?? FontStyle.Regular, GraphicsUnit.Pixel))
            using (var brush = new SolidBrush(color))
            {
                var size = g.MeasureString(text, f);
                var p = gauge.At(value, location);
                var d = gauge.Outward(value);
                float extent = rotated ? size.Height / 2 : Math.Abs(d.X) * size.Width / 2 + Math.Abs(d.Y) * size.Height / 2;
                float shift = alignment == C1GaugeAlignment.Out ? extent
                    : alignment == C1GaugeAlignment.In || alignment == C1GaugeAlignment.Near ? -extent : 0;
                var state = g.Save();
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                g.TranslateTransform(p.X + d.X * shift, p.Y + d.Y * shift);
                var radial = gauge as C1RadialGauge;
                if (rotated && radial != null)
                    g.RotateTransform((float)radial.AngleOf(value));
                g.DrawString(text, f, brush, -size.Width / 2, -size.Height / 2);
                g.Restore(state);
            }
        }
    }
}
