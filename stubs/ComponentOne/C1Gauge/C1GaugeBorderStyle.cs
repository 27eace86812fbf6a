// Stand-in for the ComponentOne library: whether a gauge shape has an outline.
namespace C1.Win.C1Gauge
{
    public enum C1GaugeBorderStyle
    {
        Solid,
        None,
    }
}
