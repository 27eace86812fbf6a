/*
 * Stores a page switch's state and back color, copies them onto a pasted object through
 * ObjectCopy, and pushes color, size, state and location onto its control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// An on/off switch on a page (control UserControls.OnOff), bound to a bit parameter.
    /// </summary>
    [Serializable]
    internal class OnOff : DashObject
    {
        [Browsable(false)]
        public bool On { get; set; }
        [Category("Appearance")]
        public Color BackColor { get; set; }

        internal void Copy(ref OnOff target)
        {
            ObjectCopy.CopyFields(this, target);
        }

        internal override void Update(Control n, bool bPaste = false)
        {
            // Any control other than UserControls.OnOff makes this cast throw
            // InvalidCastException.
            var uc = (UserControls.OnOff)n;
            uc.BackColorUC = BackColor;
            uc.Size = Size;
            uc.Value = On;
            UpdateLocation(n, bPaste);
        }
    }
}
