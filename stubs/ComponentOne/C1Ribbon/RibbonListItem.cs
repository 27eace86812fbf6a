// Stand-in for the ComponentOne library: a ribbon item that shows a list of other items in its place.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1Ribbon
{
    public class RibbonListItem : RibbonItem
    {
        public RibbonListItem() : base(null)
        {
            Items = new RibbonItemCollection(() => Owner?.Changed());
        }

        public RibbonItemCollection Items { get; }

        internal override IEnumerable<ToolStripItem> Tools => Items.SelectMany(i => i.Tools);
    }
}
