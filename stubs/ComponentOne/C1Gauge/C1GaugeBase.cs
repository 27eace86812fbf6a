// Stand-in for the ComponentOne library: one scale of a C1Gauge, with its pointers, decorators and shapes. Locations, lengths and widths of
// decorators and pointers are in hundredths of the gauge's unit (a linear gauge's cross size, a radial gauge's radius).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace C1.Win.C1Gauge
{
    public abstract class C1GaugeBase
    {
        protected C1GaugeBase()
        {
            Pointer = new C1GaugePointer();
            MorePointers = new C1GaugeItemCollection<C1GaugePointer>(p => p.Name);
            Decorators = new C1GaugeItemCollection<C1GaugeDecorator>(d => d.Name);
            FaceShapes = new C1GaugeItemCollection<C1GaugeBaseShape>(s => s.Name);
            CoverShapes = new C1GaugeItemCollection<C1GaugeBaseShape>(s => s.Name);
            Viewport = new C1GaugeViewport();
        }

        public string Name { get; set; }
        public long ViewTag { get; set; }
        public bool Visible { get; set; } = true;
        public double Minimum { get; set; }
        public double Maximum { get; set; } = 100;
        public bool SlidingScale { get; set; }
        public bool IsReversed { get; set; }

        public double Value
        {
            get { return Pointer.Value; }
            set { Pointer.Value = value; }
        }

        public C1GaugePointer Pointer { get; }
        public C1GaugeItemCollection<C1GaugePointer> MorePointers { get; }
        public C1GaugeItemCollection<C1GaugeDecorator> Decorators { get; }
        public C1GaugeItemCollection<C1GaugeBaseShape> FaceShapes { get; }
        public C1GaugeItemCollection<C1GaugeBaseShape> CoverShapes { get; }
        public C1GaugeViewport Viewport { get; }

        // The gauge's box in the image being drawn.
        internal RectangleF Box { get; private set; }

        // Pixels per hundredth of the unit.
        internal abstract float Unit { get; }

        // Pixels per point of a font size.
        internal float FontUnit => Math.Min(Box.Width, Box.Height) / 100f;

        // The point at a value, at a location across (linear) or out from the centre (radial).
        internal abstract PointF At(double value, double location);

        // The unit vector in which the location grows at a value.
        internal abstract PointF Outward(double value);

        // The centre of arc shapes.
        internal abstract PointF ShapeCenter(C1GaugeBaseShape shape);

        internal double Fraction(double value)
        {
            double span = Maximum - Minimum;
            double f = span == 0 ? 0 : (Math.Max(Math.Min(value, Math.Max(Minimum, Maximum)), Math.Min(Minimum, Maximum)) - Minimum) / span;
            return IsReversed ? 1 - f : f;
        }

        internal PointF Along(double value) => Perpendicular(Outward(value));

        internal static PointF Perpendicular(PointF v) => new PointF(-v.Y, v.X);

        // A point at a value and location, moved sideways (along the scale) by the given hundredths.
        internal PointF At(double value, double location, double side)
        {
            var p = At(value, location);
            var a = Along(value);
            return new PointF(p.X + a.X * (float)side * Unit, p.Y + a.Y * (float)side * Unit);
        }

        internal void Draw(Graphics g, RectangleF area)
        {
            Box = Viewport.Fit(area);
            var state = g.Save();
            foreach (var s in FaceShapes)
                s.DrawClipped(g, this);
            foreach (var d in Decorators)
                d.Draw(g, this);
            foreach (var p in MorePointers)
                p.Draw(g, this);
            Pointer.Draw(g, this);
            DrawCap(g);
            foreach (var s in CoverShapes)
                s.DrawClipped(g, this);
            g.Restore(state);
        }

        internal virtual void DrawCap(Graphics g)
        {
        }

        internal static void Fill(Graphics g, GraphicsPath path, C1GaugeFilling filling, C1GaugeGradient gradient, C1GaugeBorder border)
        {
            var bounds = path.GetBounds();
            using (var brush = filling.CreateBrush(bounds, gradient))
                g.FillPath(brush, path);
            using (var pen = border?.CreatePen())
                if (pen != null)
                    g.DrawPath(pen, path);
        }

        internal void Shadow(Graphics g, GraphicsPath path, C1GaugeShadow shadow)
        {
            if (!shadow.Visible)
                return;
            using (var moved = (GraphicsPath)path.Clone())
            using (var m = new Matrix())
            using (var brush = new SolidBrush(C1GaugeFilling.Fade(shadow.Color, shadow.Opacity)))
            {
                float d = Math.Max(1, Unit * 1.5f);
                m.Translate(d, d);
                moved.Transform(m);
                g.FillPath(brush, moved);
            }
        }
    }
}
