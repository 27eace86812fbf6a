using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// A lamp drawn from pictures (control UserControls.BulbImage); BulbSize holds a BulbSizes
    /// name. Its Parent is the Image it lies on, if any.
    /// </summary>
    [Serializable]
    internal class BulbImage : DashObject
    {
        [Browsable(false)]
        public bool On { get; set; }
        [Category("Appearance")]
        public string BulbSize { get; set; }
        [Category("Appearance")]
        public pics OnColor { get; set; }
        [Category("Appearance")]
        public pics OffColor { get; set; }

        internal void Copy(ref BulbImage target)
        {
            ObjectCopy.CopyFields(this, target);
        }

        /// <summary>
        /// A lamp in a selection of several elements is framed green.
        /// </summary>
        internal override void GroupSelect(Control c)
        {
            ((UserControls.BulbImage)c).GroupSelected = Selected;
            c.Invalidate();
        }

        internal override void Update(Control n, bool bPaste = false)
        {
            var bulb = (UserControls.BulbImage)n;
            bulb.BulbSize = BulbSize;
            bulb.Size = Size;
            bulb.OnColor = OnColor;
            bulb.OffColor = OffColor;
            bulb.On = On;
            UpdateLocation(n, bPaste);
        }
    }
}
