using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// A check box on a page (a C1CheckBox with the Id in Tag), bound to a bit parameter or to one
    /// bit of a hex parameter: ControlBit16 for parameters up to 255, ControlBit32 above, both
    /// counted from 1. bIsInvert inverts the shown and written state.
    /// </summary>
    [Serializable]
    internal class Checkbox : DashObject
    {
        [Category("Caption")]
        public string German { get; set; }
        [Category("Caption")]
        public string English { get; set; }
        [Category("Caption")]
        public string Russian { get; set; }
        [Category("Caption")]
        public string French { get; set; }
        [Category("Caption")]
        public string Chinese { get; set; }

        [Browsable(false)]
        public bool On { get; set; }
        [Category("Parameter")]
        [DisplayName("Invert")]
        public bool bIsInvert { get; set; }
        [Category("Parameter")]
        public int ControlBit16 { get; set; } = 1;
        [Category("Parameter")]
        public int ControlBit32 { get; set; } = 1;

        internal void Copy(ref Checkbox target)
        {
            ObjectCopy.CopyFields(this, target);
        }

        internal override void Update(Control n, bool bPaste = false)
        {
            n.Text = Translation.GetCaption(this, 0);
            ((CheckBox)n).Checked = On;
            n.Size = Size;
            UpdateLocation(n, bPaste);
        }
    }
}
