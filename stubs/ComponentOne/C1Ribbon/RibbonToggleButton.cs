// Stand-in for the ComponentOne library: a ribbon button that stays pressed until clicked again.
using System.Windows.Forms;

namespace C1.Win.C1Ribbon
{
    public class RibbonToggleButton : RibbonItem
    {
        public RibbonToggleButton() : base(new ToolStripButton()) { }

        public bool Pressed
        {
            get { return ((ToolStripButton)Tool).Checked; }
            set { ((ToolStripButton)Tool).Checked = value; }
        }

        // The new state is in place when Click is raised.
        protected override void OnToolClick()
        {
            Pressed = !Pressed;
            base.OnToolClick();
        }
    }
}
