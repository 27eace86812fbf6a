// Stand-in for the ComponentOne library: the direction of a gradient fill. Centre point, focus and falloff are kept but not drawn.
namespace C1.Win.C1Gauge
{
    public class C1GaugeGradient
    {
        public C1GaugeGradientDirection Direction { get; set; }
        public double CenterPointX { get; set; } = 0.5;
        public double CenterPointY { get; set; } = 0.5;
        public double Focus { get; set; } = 1;
        public C1GaugeGradientFalloff Falloff { get; set; }
    }
}
