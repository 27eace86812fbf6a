using System;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// Half-round gauge model, open to the left (GaugeTypes HalfRoundLeft and HalfRoundLeftAS).
    /// </summary>
    [Serializable]
    internal class Gauge2 : GaugeObject
    {
    }
}
