namespace WinDashboard.UserControls
{
    /// <summary>
    /// List view of the dashboard (named by the selected-control list).
    /// </summary>
    internal class ListView : System.Windows.Forms.ListView
    {
    }
}
