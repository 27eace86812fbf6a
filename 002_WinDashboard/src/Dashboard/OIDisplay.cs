namespace WinDashboard.Dashboard
{
    /// <summary>
    /// How a label shows its parameter in the bound-objects tree; None leaves it out.
    /// </summary>
    internal enum OIDisplay
    {
        None,
    }
}
