using System;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// Horizontal scale model (GaugeTypes ScalaHoriz and ScalaHorizAS).
    /// </summary>
    [Serializable]
    internal class Gauge5 : GaugeObject
    {
    }
}
