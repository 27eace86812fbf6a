// Stand-in for the ComponentOne library: how a clipping shape combines with the clip.
namespace C1.Win.C1Gauge
{
    public enum C1GaugeClipOperation
    {
        Intersect,
        Replace,
    }
}
