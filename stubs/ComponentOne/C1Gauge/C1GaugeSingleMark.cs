// Stand-in for the ComponentOne library: one mark at Value.
using System.Drawing;

namespace C1.Win.C1Gauge
{
    public class C1GaugeSingleMark : C1GaugeDecorator
    {
        public double Value { get; set; }
        public C1GaugeFilling Filling { get; } = new C1GaugeFilling();

        internal override void Draw(Graphics g, C1GaugeBase gauge)
        {
            C1GaugeMarks.DrawMark(g, gauge, Value, Start(10), 10, 4, Filling, null);
        }
    }
}
