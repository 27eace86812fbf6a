using System;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// One extra pointer of a gauge; it follows the parameter of ParameterPointer.
    /// </summary>
    [Serializable]
    internal class GaugePointer
    {
        public PointerParameter ParameterPointer { get; set; }
    }
}
