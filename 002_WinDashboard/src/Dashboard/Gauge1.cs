using System;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// Round gauge model (GaugeTypes Round and RoundAS).
    /// </summary>
    [Serializable]
    internal class Gauge1 : GaugeObject
    {
    }
}
