using System;
using System.Collections.ObjectModel;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// Parameter numbers, as text, of a button's trace or monitor list; an empty string is a free
    /// slot.
    /// </summary>
    [Serializable]
    internal class ParameterCollection : Collection<string>
    {
    }
}
