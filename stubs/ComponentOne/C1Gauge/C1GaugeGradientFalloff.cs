// Stand-in for the ComponentOne library: how a gradient fades (kept; the stand-in fades linearly).
namespace C1.Win.C1Gauge
{
    public enum C1GaugeGradientFalloff
    {
        Linear,
    }
}
