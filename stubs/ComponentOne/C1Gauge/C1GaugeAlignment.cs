// Stand-in for the ComponentOne library: which side of its location a decorator or label lies on.
namespace C1.Win.C1Gauge
{
    public enum C1GaugeAlignment
    {
        Center,
        In,
        Out,
        Near,
    }
}
