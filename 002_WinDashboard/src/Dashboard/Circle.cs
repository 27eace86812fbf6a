using System;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// A circle shape on a page.
    /// </summary>
    [Serializable]
    internal class Circle : DrawObject
    {
    }
}
