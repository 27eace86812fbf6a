// Stand-in for the ComponentOne library: a ribbon button with a drop-down list of further items.
using System.Windows.Forms;

namespace C1.Win.C1Ribbon
{
    public class RibbonSplitButton : RibbonItem
    {
        public RibbonSplitButton() : base(new ToolStripSplitButton())
        {
            Items = new RibbonItemCollection(ShowItems);
        }

        public RibbonItemCollection Items { get; }

        private void ShowItems()
        {
            var drop = ((ToolStripSplitButton)Tool).DropDownItems;
            drop.Clear();
            foreach (var item in Items)
                foreach (var t in item.Tools) drop.Add(t);
        }
    }
}
