using System.Drawing;

namespace WinDashboard.UserControls
{
    /// <summary>
    /// Round gauge: a 270° scale with an optional inner second scale (AddScale). The hidden C1
    /// gauge is drawn by TransparentHost.
    /// </summary>
    internal class Gauge1 : TransparentHost
    {
        public Gauge1()
        {
            HostRadialGauge(new Size(270, 270), -135, 270, 0.5, 0.5, 0.45, 0.28, 0.5, 0.75);
        }
    }
}
