using System.Windows.Forms;

namespace WinDashboard.Common
{
    /// <summary>
    /// Frame of the dashboard's boxed controls (base of the combo box). It adds no child of its
    /// own, so the derived control's first child stays Controls[0].
    /// </summary>
    internal class Ramen : UserControl
    {
        /// <summary>
        /// Set by the combo box; nothing here reads it.
        /// </summary>
        internal bool DoRecreateHandle { get; set; }
    }
}
