// Stand-in for the ComponentOne library: a check box on the ribbon, shown as a button with a check glyph.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Ribbon
{
    public class RibbonCheckBox : RibbonItem
    {
        private static readonly Image On = Glyph(ButtonState.Checked);
        private static readonly Image Off = Glyph(ButtonState.Normal);
        private bool _checked;

        public RibbonCheckBox() : base(new ToolStripButton { Image = Off, ImageScaling = ToolStripItemImageScaling.None }) { }

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value) return;
                _checked = value;
                Tool.Image = value ? On : Off;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnToolClick()
        {
            Checked = !Checked;
            base.OnToolClick();
        }

        private static Image Glyph(ButtonState state)
        {
            var b = new Bitmap(13, 13);
            using (var g = Graphics.FromImage(b)) ControlPaint.DrawCheckBox(g, 0, 0, 13, 13, state | ButtonState.Flat);
            return b;
        }
    }
}
