using System;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// A rectangle shape on a page.
    /// </summary>
    [Serializable]
    internal class Rectangle : DrawObject
    {
    }
}
