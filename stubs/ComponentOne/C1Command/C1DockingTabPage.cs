// Stand-in for the ComponentOne library: one page of a C1DockingTab, with its tab text and caption text.
using System;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
    public class C1DockingTabPage : Control
    {
        private string _captionText = "";
        private bool _tabVisible = true;

        public event EventHandler TabVisibleChanged;

        // The text of the caption bar above the page; the tab shows Text.
        public string CaptionText
        {
            get { return _captionText; }
            set { _captionText = value ?? ""; Parent?.Invalidate(); }
        }

        public bool TabVisible
        {
            get { return _tabVisible; }
            set
            {
                if (_tabVisible == value) return;
                _tabVisible = value;
                (Parent as C1DockingTab)?.PageTabVisibleChanged(this);
                TabVisibleChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool IsSelected => (Parent as C1DockingTab)?.SelectedTab == this;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Parent?.Invalidate();
        }
    }
}
