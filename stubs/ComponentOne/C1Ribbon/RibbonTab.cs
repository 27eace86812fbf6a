// Stand-in for the ComponentOne library: a ribbon tab, a header that shows a row of groups.
using System.Windows.Forms;

namespace C1.Win.C1Ribbon
{
    public class RibbonTab
    {
        private bool _visible = true;

        internal readonly ToolStripButton Header = new ToolStripButton { DoubleClickEnabled = true };
        // Groups that do not fit the window are reached by scrolling the row.
        internal readonly FlowLayoutPanel Host = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };

        public RibbonTab()
        {
            Groups = new RibbonCollection<RibbonGroup>(ShowGroups);
        }

        public string Name { get; set; }
        public RibbonCollection<RibbonGroup> Groups { get; }
        internal C1Ribbon Ribbon { get; set; }

        public string Text
        {
            get { return Header.Text; }
            set { Header.Text = value; }
        }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                Header.Available = value;
                Ribbon?.TabVisibleChanged(this);
            }
        }

        private void ShowGroups()
        {
            Host.Controls.Clear();
            foreach (var g in Groups) Host.Controls.Add(g.Host);
        }
    }
}
