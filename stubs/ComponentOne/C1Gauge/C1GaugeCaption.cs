// Stand-in for the ComponentOne library: a text on the gauge at CenterPointX/Y, FontSize hundredths of the box's smaller side high,
// aligned to that point by Alignment. NoClip is kept.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace C1.Win.C1Gauge
{
    public class C1GaugeCaption : C1GaugeBaseShape
    {
        public string Text { get; set; }
        public double FontSize { get; set; } = 10;
        public Color Color { get; set; } = Color.Black;
        public Font Font { get; set; }
        public StringAlignment Alignment { get; set; } = StringAlignment.Center;
        public bool NoClip { get; set; }

        internal override GraphicsPath Path(C1GaugeBase gauge) => null;

        internal override void Draw(Graphics g, C1GaugeBase gauge)
        {
            float px = (float)FontSize * gauge.FontUnit;
            if (string.IsNullOrEmpty(Text) || px < 1)
                return;
            using (var f = new Font(Font?.FontFamily ?? SystemFonts.DefaultFont.FontFamily, px, Font?.Style ?? FontStyle.Regular, GraphicsUnit.Pixel))
            using (var brush = new SolidBrush(Color))
            using (var format = new StringFormat { Alignment = Alignment, LineAlignment = StringAlignment.Center })
            {
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                g.DrawString(Text, f, brush, BoxPoint(gauge), format);
            }
        }
    }
}
