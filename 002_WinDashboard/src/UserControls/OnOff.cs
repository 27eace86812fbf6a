using System;
using System.Drawing;
using System.Windows.Forms;

namespace WinDashboard.UserControls
{
    /// <summary>
    /// On/off switch of a bit parameter: Controls[0] and Controls[1] are the "0" and "1"
    /// captions, Controls[2] the two-position track bar. ValueChanged is the track bar's own
    /// event, so handlers get the track bar as sender and find this control as its Parent.
    /// </summary>
    internal class OnOff : UserControl, IEnabled
    {
        private readonly System.Windows.Forms.Label label1;
        private readonly System.Windows.Forms.Label label2;
        private readonly TrackBar trackBar1;
        private bool _enabled = true;

        public OnOff()
        {
            Font smallFont = new Font("Microsoft Sans Serif", 7F);
            label1 = new System.Windows.Forms.Label { Text = "0", Font = smallFont, AutoSize = false, Location = new Point(2, 0), Size = new Size(14, 14) };
            label2 = new System.Windows.Forms.Label { Text = "1", Font = smallFont, AutoSize = false, Location = new Point(26, 0), Size = new Size(14, 14), TextAlign = ContentAlignment.TopRight };
            trackBar1 = new TrackBar { Minimum = 0, Maximum = 1, SmallChange = 1, LargeChange = 1, TickStyle = TickStyle.None, AutoSize = false, Location = new Point(0, 14), Size = new Size(42, 26) };
            Controls.Add(label1);
            Controls.Add(label2);
            Controls.Add(trackBar1);
            foreach (Control c in Controls)
            {
                c.MouseDown += (s, e) => OnMouseDown(e);
                c.MouseMove += (s, e) => OnMouseMove(e);
                c.MouseUp += (s, e) => OnMouseUp(e);
            }
            Size = new Size(42, 42);
        }

        public bool Value
        {
            get { return trackBar1.Value == 1; }
            set { trackBar1.Value = value ? 1 : 0; }
        }

        /// <summary>
        /// A disabled switch shows its state but cannot be moved.
        /// </summary>
        public bool IsEnabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                trackBar1.Enabled = value;
            }
        }

        public Color BackColorUC
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        public event EventHandler ValueChanged
        {
            add { trackBar1.ValueChanged += value; }
            remove { trackBar1.ValueChanged -= value; }
        }
    }
}
