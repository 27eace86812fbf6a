using System;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// Half-round gauge model, open to the right (GaugeTypes HalfRoundRight and HalfRoundRightAS).
    /// </summary>
    [Serializable]
    internal class Gauge7 : GaugeObject
    {
    }
}
