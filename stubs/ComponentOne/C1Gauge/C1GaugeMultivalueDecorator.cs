// Stand-in for the ComponentOne library: a decorator over a span of values, from ScaleFrom (the gauge minimum when unset) to the maximum.
namespace C1.Win.C1Gauge
{
    public abstract class C1GaugeMultivalueDecorator : C1GaugeDecorator
    {
        public double ScaleFrom { get; set; } = double.NaN;

        internal double From(C1GaugeBase gauge) => double.IsNaN(ScaleFrom) ? gauge.Minimum : ScaleFrom;
    }
}
