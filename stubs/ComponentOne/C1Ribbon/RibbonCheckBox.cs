// Stand-in for the ComponentOne library: a check box on the ribbon.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Ribbon
{
    public class RibbonCheckBox : RibbonItem
    {
        public RibbonCheckBox() : base(new ToolStripControlHost(new CheckBox { AutoSize = true, BackColor = Color.Transparent }))
        {
            Box.CheckedChanged += (s, e) => CheckedChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get { return Box.Checked; }
            set { Box.Checked = value; }
        }

        private CheckBox Box => (CheckBox)((ToolStripControlHost)Tool).Control;
    }
}
