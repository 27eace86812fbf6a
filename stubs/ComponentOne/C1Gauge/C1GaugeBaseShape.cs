// Stand-in for the ComponentOne library: a shape on a gauge's face or cover, at CenterPointX/Y (fractions of the gauge's box).
using System.Drawing;
using System.Drawing.Drawing2D;

namespace C1.Win.C1Gauge
{
    public abstract class C1GaugeBaseShape
    {
        protected C1GaugeBaseShape()
        {
            Clippings = new C1GaugeItemCollection<C1GaugeClipping>(c => c.ShapeName);
        }

        public string Name { get; set; }
        public double CenterPointX { get; set; } = 0.5;
        public double CenterPointY { get; set; } = 0.5;
        public C1GaugeItemCollection<C1GaugeClipping> Clippings { get; }
        public bool HitTestable { get; set; } = true;
        public bool Visible { get; set; } = true;

        internal PointF BoxPoint(C1GaugeBase gauge)
        {
            var box = gauge.Box;
            return new PointF(box.X + (float)(CenterPointX * box.Width), box.Y + (float)(CenterPointY * box.Height));
        }

        // The outline, for filling and for clipping other shapes; null for a shape with none.
        internal abstract GraphicsPath Path(C1GaugeBase gauge);

        internal abstract void Draw(Graphics g, C1GaugeBase gauge);

        internal void DrawClipped(Graphics g, C1GaugeBase gauge)
        {
            if (!Visible)
                return;
            var clip = g.Clip;
            foreach (var c in Clippings)
                c.Apply(g, gauge, this);
            Draw(g, gauge);
            g.Clip = clip;
        }
    }
}
