namespace WinDashboard.Dashboard.Enums
{
    /// <summary>
    /// lists the line types
    /// </summary>
    internal enum LineTypes
    {
        /// <summary>
        /// Horizontal, vertical or any other direction.
        /// </summary>
        Horiz,
        Vert,
        Other
    }
}
