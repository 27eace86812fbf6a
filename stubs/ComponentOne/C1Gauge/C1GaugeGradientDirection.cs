// Stand-in for the ComponentOne library: the direction of a gradient fill.
namespace C1.Win.C1Gauge
{
    public enum C1GaugeGradientDirection
    {
        Vertical,
        Horizontal,
        BackwardDiagonal,
        Upward,
        Center,
    }
}
