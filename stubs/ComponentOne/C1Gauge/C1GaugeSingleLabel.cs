// Stand-in for the ComponentOne library: one number at Value.
using System.Drawing;
using System.Globalization;

namespace C1.Win.C1Gauge
{
    public class C1GaugeSingleLabel : C1GaugeDecorator
    {
        public double Value { get; set; }
        public Color Color { get; set; } = Color.Black;

        internal override void Draw(Graphics g, C1GaugeBase gauge)
        {
            if (Value < System.Math.Min(gauge.Minimum, gauge.Maximum) || Value > System.Math.Max(gauge.Minimum, gauge.Maximum))
                return;
            C1GaugeLabels.DrawText(g, gauge, Value, Value.ToString("G", CultureInfo.CurrentCulture), Location, Alignment, false, null, 10, Color);
        }
    }
}
