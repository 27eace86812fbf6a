// Stand-in for the ComponentOne library: whether a range is drawn smoothed.
namespace C1.Win.C1Gauge
{
    public enum C1GaugeRangeAntiAliasing
    {
        None,
        High,
    }
}
