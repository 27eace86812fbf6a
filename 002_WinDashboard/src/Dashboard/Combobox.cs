using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// A drop-down list on a page (control UserControls.Combobox); Key is the selected key of its
    /// parameter, BackColor the colour a condition falls back to.
    /// </summary>
    [Serializable]
    internal class Combobox : DashObject
    {
        [Browsable(false)]
        public int Key { get; set; }
        [Category("Appearance")]
        public Color BackColor { get; set; }

        internal void Copy(ref Combobox target)
        {
            ObjectCopy.CopyFields(this, target);
        }

        internal override void Update(Control n, bool bPaste = false)
        {
            ((UserControls.Combobox)n).BackColorUC = BackColor;
            n.Size = Size;
            UpdateLocation(n, bPaste);
        }
    }
}
