using System.Drawing;

namespace WinDashboard.UserControls
{
    /// <summary>
    /// Dial gauge: a half-circle scale with an optional inner second scale (AddScale). The
    /// coloured dial layouts replace this default through c1Gauge1.Load; Range1From..Range3From
    /// keep where their colour bands start. The hidden C1 gauge is drawn by TransparentHost.
    /// </summary>
    internal class Gauge3 : TransparentHost
    {
        public Gauge3()
        {
            HostRadialGauge(new Size(270, 170), -90, 180, 0.5, 0.85, 0.75, 0.5, 0.5, 0.7);
        }

        internal C1.Win.C1Gauge.C1Gauge c1Gauge1
        {
            get { return HostedGauge; }
        }

        internal Dashboard.Enums.GaugeTypes Type { get; set; }
    }
}
