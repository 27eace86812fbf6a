namespace WinDashboard.Dashboard.Enums
{
    /// <summary>
    /// used to trace the stacking of the controls
    /// </summary>
    public enum Moves
    {
        /// <summary>
        /// Home, Forward and Back change the z-order of controls.
        /// </summary>
        Home,
        Forward,
        Back
    }
}
