// Stand-in for the ComponentOne library: a tooltip shown on demand at a point of a control.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1SuperTooltip
{
    public class C1SuperTooltip : Component
    {
        private readonly ToolTip _tip = new ToolTip();
        private Control _shownOn;

        // The location is in the control's client coordinates.
        public void Show(string text, Control control, Point location)
        {
            Hide();
            if (string.IsNullOrEmpty(text)) return;
            _shownOn = control;
            _tip.Show(text, control, location);
        }

        public void Hide()
        {
            if (_shownOn != null && !_shownOn.IsDisposed) _tip.Hide(_shownOn);
            _shownOn = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _tip.Dispose();
            base.Dispose(disposing);
        }
    }
}
