// Stand-in for the ComponentOne library: a text on the ribbon or in a menu.
using System.Windows.Forms;

namespace C1.Win.C1Ribbon
{
    public class RibbonLabel : RibbonItem
    {
        public RibbonLabel() : base(new ToolStripLabel()) { }
    }
}
