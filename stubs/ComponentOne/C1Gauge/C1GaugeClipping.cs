// Stand-in for the ComponentOne library: a clip of a shape to another shape of the same gauge, found by name and scaled about its centre. A name no shape has is ignored.
using System.Drawing.Drawing2D;
using System.Drawing;

namespace C1.Win.C1Gauge
{
    public class C1GaugeClipping
    {
        public C1GaugeClipping(string shapeName, C1GaugeClipOperation operation, double scaleFactor)
        {
            ShapeName = shapeName;
            Operation = operation;
            ScaleFactor = scaleFactor;
        }

        public string ShapeName { get; }
        public C1GaugeClipOperation Operation { get; }
        public double ScaleFactor { get; }

        internal void Apply(Graphics g, C1GaugeBase gauge, C1GaugeBaseShape owner)
        {
            var shape = gauge.FaceShapes[ShapeName] ?? gauge.CoverShapes[ShapeName];
            var path = shape == null || shape == owner ? null : shape.Path(gauge);
            if (path == null)
                return;
            using (path)
            using (var m = new Matrix())
            {
                var b = path.GetBounds();
                float s = (float)ScaleFactor, cx = b.X + b.Width / 2, cy = b.Y + b.Height / 2;
                m.Translate(cx, cy);
                m.Scale(s, s);
                m.Translate(-cx, -cy);
                path.Transform(m);
                g.SetClip(path, Operation == C1GaugeClipOperation.Replace ? CombineMode.Replace : CombineMode.Intersect);
            }
        }
    }
}
