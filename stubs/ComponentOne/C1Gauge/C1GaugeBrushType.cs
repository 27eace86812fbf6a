// Stand-in for the ComponentOne library: how a gauge shape is filled.
namespace C1.Win.C1Gauge
{
    public enum C1GaugeBrushType
    {
        SolidColor,
        Gradient,
        LinearGradient,
    }
}
