namespace WinDashboard.Dashboard
{
    /// <summary>
    /// lists all possible image sizes. Used for bulbs.
    /// </summary>
    internal enum BulbSizes
    {
        /// <summary>
        /// Sizes from smallest to largest; the order is relied on.
        /// </summary>
        very_small,
        small,
        medium,
        big
    }
}
