// Stand-in for the ComponentOne library: the disc over a radial gauge's pointer origin; Radius is in hundredths of the gauge radius.
namespace C1.Win.C1Gauge
{
    public class C1GaugeCap
    {
        public C1GaugeBorder Border { get; } = new C1GaugeBorder();
        public C1GaugeFilling Filling { get; } = new C1GaugeFilling();
        public C1GaugeGradient Gradient { get; } = new C1GaugeGradient();
        public C1GaugeShadow Shadow { get; } = new C1GaugeShadow();
        public double Radius { get; set; } = 5;
    }
}
