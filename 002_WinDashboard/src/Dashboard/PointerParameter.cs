using System;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// The parameter an extra gauge pointer follows, by its number as text.
    /// </summary>
    [Serializable]
    internal class PointerParameter
    {
        public string ParameterNumber { get; set; }
    }
}
