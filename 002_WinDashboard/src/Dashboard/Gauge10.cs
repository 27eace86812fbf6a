using System;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// Ruler gauge model.
    /// </summary>
    [Serializable]
    internal class Gauge10 : GaugeObject
    {
    }
}
