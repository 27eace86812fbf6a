// Stand-in for the ComponentOne library: a shape filled and outlined.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace C1.Win.C1Gauge
{
    public abstract class C1GaugeFilledShape : C1GaugeBaseShape
    {
        public C1GaugeBorder Border { get; } = new C1GaugeBorder();
        public C1GaugeFilling Filling { get; } = new C1GaugeFilling { Color = Color.White };
        public C1GaugeGradient Gradient { get; } = new C1GaugeGradient();

        internal override void Draw(Graphics g, C1GaugeBase gauge)
        {
            using (var path = Path(gauge))
            {
                if (path == null)
                    return;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                C1GaugeBase.Fill(g, path, Filling, Gradient, Border);
            }
        }
    }
}
