// Stand-in for the ComponentOne library: the outline of a gauge pointer.
namespace C1.Win.C1Gauge
{
    public enum C1GaugePointerShape
    {
        Custom,
        Arrow1,
        Arrow2,
        Arrow3,
        Rectangle,
        Round,
        Thumb,
        Triangle,
    }
}
