// Stand-in for the ComponentOne library: the ribbon's application menu, a drop-down of left- and right-pane items.
using System.Windows.Forms;

namespace C1.Win.C1Ribbon
{
    public class RibbonApplicationMenu
    {
        internal readonly ToolStripDropDownButton Host = new ToolStripDropDownButton { ShowDropDownArrow = false };

        public RibbonApplicationMenu()
        {
            LeftPaneItems = new RibbonItemCollection(ShowItems);
            RightPaneItems = new RibbonItemCollection(ShowItems);
        }

        public string Name { get; set; }
        public RibbonItemCollection LeftPaneItems { get; }
        public RibbonItemCollection RightPaneItems { get; }

        public string Text
        {
            get { return Host.Text; }
            set { Host.Text = value; }
        }

        private void ShowItems()
        {
            var drop = Host.DropDownItems;
            drop.Clear();
            foreach (var item in LeftPaneItems)
                foreach (var t in item.Tools) drop.Add(t);
            // This stub lists both panes in one drop-down with a separator between them, whereas
            // ComponentOne shows the right pane beside the left.
            if (LeftPaneItems.Count > 0 && RightPaneItems.Count > 0) drop.Add(new ToolStripSeparator());
            foreach (var item in RightPaneItems)
                foreach (var t in item.Tools) drop.Add(t);
        }
    }
}
