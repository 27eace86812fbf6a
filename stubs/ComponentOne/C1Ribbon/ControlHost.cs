// Stand-in for the ComponentOne library: hosts a WinForms control among ribbon items, at the size it is given.
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Ribbon
{
    internal class ControlHost : ToolStripControlHost
    {
        internal ControlHost(Control c) : base(c)
        {
            AutoSize = false;
            Size = c.Size;
        }

        public override Size GetPreferredSize(Size constrainingSize)
        {
            return Size;
        }
    }
}
