using System;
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
        /// When set, a move rebuilds the handle so the frame is painted anew at the new place.
        /// </summary>
        internal bool DoRecreateHandle { get; set; }

        protected override void OnMove(EventArgs e)
        {
            if (DoRecreateHandle)
                RecreateHandle();
            base.OnMove(e);
        }
    }
}
