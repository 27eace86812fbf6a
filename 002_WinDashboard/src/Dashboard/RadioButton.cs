using System;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// A radio button of a page's RadioButtons list; nothing creates one yet.
    /// </summary>
    [Serializable]
    internal class RadioButton : DashObject
    {
    }
}
