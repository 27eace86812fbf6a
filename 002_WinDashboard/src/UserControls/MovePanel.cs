namespace WinDashboard.UserControls
{
    /// <summary>
    /// Panel that carries controls while they are dragged.
    /// </summary>
    internal class MovePanel : System.Windows.Forms.Panel
    {
    }
}
