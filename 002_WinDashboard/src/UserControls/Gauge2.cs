using System.Drawing;

namespace WinDashboard.UserControls
{
    /// <summary>
    /// Half-round left gauge: a quarter-circle scale from the left to the top, pivoting near the
    /// bottom right, with an optional inner second scale (AddScale). The hidden C1 gauge is drawn
    /// by TransparentHost.
    /// </summary>
    internal class Gauge2 : TransparentHost
    {
        public Gauge2()
        {
            HostRadialGauge(new Size(170, 170), -90, 90, 0.9, 0.84, 0.8, 0.55, 0.6, 0.75);
        }
    }
}
