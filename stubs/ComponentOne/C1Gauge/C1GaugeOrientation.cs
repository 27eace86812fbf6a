// Stand-in for the ComponentOne library: the direction of a linear gauge's axis.
namespace C1.Win.C1Gauge
{
    public enum C1GaugeOrientation
    {
        Horizontal,
        Vertical,
    }
}
