// Stand-in for the ComponentOne library: the outline of a gauge shape, pointer or decorator.
using System.Drawing;

namespace C1.Win.C1Gauge
{
    public class C1GaugeBorder
    {
        public Color Color { get; set; } = Color.Black;
        public C1GaugeBorderStyle LineStyle { get; set; }
        public double Thickness { get; set; } = 1;

        internal Pen CreatePen()
        {
            if (LineStyle == C1GaugeBorderStyle.None || Thickness <= 0)
                return null;
            return new Pen(Color, (float)Thickness);
        }
    }
}
