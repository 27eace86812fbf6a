// Stand-in for the ComponentOne library: a rectangle of Width by Height (fractions of the box; the sign is ignored), with rounded corners.
using System;
using System.Drawing.Drawing2D;

namespace C1.Win.C1Gauge
{
    public class C1GaugeRectangle : C1GaugeFilledShape
    {
        public double CornerRadius { get; set; }
        public double Width { get; set; } = -1;
        public double Height { get; set; } = -1;

        internal override GraphicsPath Path(C1GaugeBase gauge)
        {
            var c = BoxPoint(gauge);
            float w = (float)Math.Abs(Width) * gauge.Box.Width, h = (float)Math.Abs(Height) * gauge.Box.Height;
            if (w <= 0 || h <= 0)
                return null;
            float x = c.X - w / 2, y = c.Y - h / 2;
            float d = Math.Min(2 * (float)CornerRadius * gauge.FontUnit, Math.Min(w, h));
            var path = new GraphicsPath();
            if (d < 1)
            {
                path.AddRectangle(new System.Drawing.RectangleF(x, y, w, h));
                return path;
            }
            path.AddArc(x, y, d, d, 180, 90);
            path.AddArc(x + w - d, y, d, d, 270, 90);
            path.AddArc(x + w - d, y + h - d, d, d, 0, 90);
            path.AddArc(x, y + h - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
