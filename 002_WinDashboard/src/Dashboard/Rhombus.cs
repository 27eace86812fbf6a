using System;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// A rhombus shape on a page.
    /// </summary>
    [Serializable]
    internal class Rhombus : DrawObject
    {
    }
}
