// Stand-in for the ComponentOne library: the ribbon, a strip of tab headers over the selected tab's groups.
using System;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1Ribbon
{
    public class C1Ribbon : Control
    {
        private const int BodyHeight = 100;
        private readonly ToolStrip _header = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, CanOverflow = false, Dock = DockStyle.Top };
        private readonly Panel _body = new Panel { Dock = DockStyle.Fill };
        private RibbonApplicationMenu _applicationMenu;
        private RibbonTab _selected;
        private bool _minimized;

        public C1Ribbon()
        {
            Dock = DockStyle.Top;
            Controls.Add(_body);
            Controls.Add(_header);
            Tabs = new RibbonCollection<RibbonTab>(TabsChanged);
            ConfigItems = new RibbonItemCollection(ShowHeader);
            _applicationMenu = new RibbonApplicationMenu();
            ShowHeader();
            FitHeight();
        }

        public event EventHandler MinimizedChanged;

        public RibbonCollection<RibbonTab> Tabs { get; }

        // Items shown at the right end of the tab headers, so they stay reachable while minimized.
        public RibbonItemCollection ConfigItems { get; }

        public RibbonApplicationMenu ApplicationMenu
        {
            get { return _applicationMenu; }
            set { _applicationMenu = value; ShowHeader(); }
        }

        // A minimized ribbon shows only its tab headers.
        public bool Minimized
        {
            get { return _minimized; }
            set
            {
                if (_minimized == value) return;
                _minimized = value;
                FitHeight();
                MinimizedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void TabVisibleChanged(RibbonTab tab)
        {
            if (_selected == null || !_selected.Visible) SelectTab(Tabs.FirstOrDefault(t => t.Visible));
        }

        private void TabsChanged()
        {
            foreach (var tab in Tabs)
            {
                if (tab.Ribbon == this) continue;
                tab.Ribbon = this;
                tab.Header.Click += (s, e) => SelectTab(tab);
                tab.Header.DoubleClick += (s, e) => Minimized = !Minimized;
            }
            ShowHeader();
            if (_selected == null || !Tabs.Contains(_selected) || !_selected.Visible) SelectTab(Tabs.FirstOrDefault(t => t.Visible));
        }

        private void SelectTab(RibbonTab tab)
        {
            _selected = tab;
            foreach (var t in Tabs) t.Header.Checked = t == tab;
            _body.Controls.Clear();
            if (tab != null) _body.Controls.Add(tab.Host);
        }

        private void ShowHeader()
        {
            _header.Items.Clear();
            if (_applicationMenu != null) _header.Items.Add(_applicationMenu.Host);
            foreach (var tab in Tabs) _header.Items.Add(tab.Header);
            foreach (var item in ConfigItems.Reverse())
                foreach (var t in item.Tools.Reverse())
                {
                    t.Alignment = ToolStripItemAlignment.Right;
                    _header.Items.Add(t);
                }
        }

        private void FitHeight()
        {
            Height = _header.Height + (_minimized ? 0 : BodyHeight);
        }
    }
}
