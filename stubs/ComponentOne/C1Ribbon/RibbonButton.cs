// Stand-in for the ComponentOne library: a ribbon push button.
using System.Windows.Forms;

namespace C1.Win.C1Ribbon
{
    public class RibbonButton : RibbonItem
    {
        public RibbonButton() : base(new ToolStripButton()) { }
    }
}
