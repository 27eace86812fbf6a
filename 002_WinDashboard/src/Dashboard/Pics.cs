namespace WinDashboard.Dashboard
{
    /// <summary>
    /// lists the available image colors
    /// </summary>
    public enum pics
    {
        /// <summary>
        /// Order sets the stored values; add new colors only at the end.
        /// </summary>
        yellow,
        red,
        blue,
        green,
        grey
    }
}
