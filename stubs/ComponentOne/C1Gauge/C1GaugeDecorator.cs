// Stand-in for the ComponentOne library: something drawn along a gauge's scale at Location (hundredths of the gauge unit).
using System.Drawing;

namespace C1.Win.C1Gauge
{
    public abstract class C1GaugeDecorator
    {
        public string Name { get; set; }
        public double Location { get; set; } = 50;
        public long ViewTag { get; set; }
        public C1GaugeAlignment Alignment { get; set; }

        internal abstract void Draw(Graphics g, C1GaugeBase gauge);

        // Where something of the given length starts across the scale, by Alignment.
        internal double Start(double length)
        {
            switch (Alignment)
            {
                case C1GaugeAlignment.In:
                case C1GaugeAlignment.Near:
                    return Location - length;
                case C1GaugeAlignment.Out:
                    return Location;
                default:
                    return Location - length / 2;
            }
        }
    }
}
