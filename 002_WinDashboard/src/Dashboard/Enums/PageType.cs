using System;

namespace WinDashboard.Dashboard.Enums
{
    /// <summary>
    /// select what kind of page is used: Standard page or Overview page
    /// </summary>
    [Serializable]
    internal enum PageType
    {
        /// <summary>
        /// Sets the naming prefix: Standard pages use Page and Overview pages use Overview.
        /// </summary>
        Standard,
        Overview
    }
}
