namespace WinDashboard.Dashboard.Enums
{
    /// <summary>
    /// lists the docking sides of a panel
    /// </summary>
    public enum PanelDock
    {
        /// <summary>
        /// Side of the window where a panel docks.
        /// </summary>
        Left,
        Bottom
    }
}
