// Stand-in for the ComponentOne library: the shadow drawn under a pointer or cap.
using System.Drawing;

namespace C1.Win.C1Gauge
{
    public class C1GaugeShadow
    {
        public Color Color { get; set; } = Color.Black;
        public double Opacity { get; set; } = 0.5;
        public bool Visible { get; set; }
    }
}
