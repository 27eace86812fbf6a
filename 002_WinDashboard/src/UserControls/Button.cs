namespace WinDashboard.UserControls
{
    /// <summary>
    /// Push button of a page; in run mode its Click runs the function assigned to it.
    /// </summary>
    internal class Button : C1.Win.C1Input.C1Button
    {
    }
}
