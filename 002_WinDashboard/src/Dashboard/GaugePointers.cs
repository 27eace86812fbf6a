using System;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// The two extra pointers of a gauge (GaugeObject.Pointer); a pointer left null is unused.
    /// </summary>
    [Serializable]
    internal class GaugePointers
    {
        public GaugePointer pointer1 { get; set; }
        public GaugePointer pointer2 { get; set; }
    }
}
