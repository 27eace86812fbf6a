// Stand-in for the ComponentOne library: a hatch pattern (kept; the stand-in fills no hatches).
namespace C1.Win.C1Gauge
{
    public enum C1GaugeHatchStyle
    {
        None,
        DiagonalCross,
    }
}
