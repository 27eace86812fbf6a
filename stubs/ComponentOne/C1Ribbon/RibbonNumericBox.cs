// Stand-in for the ComponentOne library: a numeric entry box on the ribbon, with a label before it.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace C1.Win.C1Ribbon
{
    public class RibbonNumericBox : RibbonItem
    {
        private readonly ToolStripLabel _label = new ToolStripLabel();

        public RibbonNumericBox() : base(new ControlHost(new NumericUpDown { Minimum = int.MinValue, Maximum = int.MaxValue, Width = 60 }))
        {
            // The box shows a new value only after raising ValueChanged; handlers read the text.
            Box.ValueChanged += (s, e) => { Box.Text = Box.Value.ToString(); ValueChanged?.Invoke(this, e); };
            Box.Leave += (s, e) => LostFocus?.Invoke(this, e);
            Box.MouseLeave += BoxMouseLeave;
            // Keys come up in the box's edit field; Mono does not hand them on to the box.
            foreach (Control c in Box.Controls)
            {
                c.MouseLeave += BoxMouseLeave;
                c.KeyUp += (s, e) => KeyUp?.Invoke(this, e);
            }
        }

        // The box is made of an edit field and arrows: raised only when the pointer leaves the whole box.
        private void BoxMouseLeave(object sender, EventArgs e)
        {
            if (!Box.ClientRectangle.Contains(Box.PointToClient(Control.MousePosition)))
                MouseLeave?.Invoke(this, e);
        }

        public event EventHandler ValueChanged;
        public event KeyEventHandler KeyUp;
        public event EventHandler LostFocus;
        public event EventHandler MouseLeave;

        public decimal Value
        {
            get { return Box.Value; }
            set { Box.Value = value; }
        }

        // The text as typed, before it is taken as the value.
        public override string Text
        {
            get { return Box.Text; }
            set { Box.Text = value; }
        }

        public string Label
        {
            get { return _label.Text; }
            set { _label.Text = value; }
        }

        internal override IEnumerable<ToolStripItem> Tools
        {
            get { yield return _label; yield return Tool; }
        }

        private NumericUpDown Box => (NumericUpDown)((ToolStripControlHost)Tool).Control;
    }
}
