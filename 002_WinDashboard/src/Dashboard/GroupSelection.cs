using System.Windows.Forms;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// Base of the floating window that shows a dragged group of controls.
    /// </summary>
    public class GroupSelection : Form
    {
    }
}
