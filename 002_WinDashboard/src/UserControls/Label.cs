using System;
using System.Drawing;
using System.Windows.Forms;

namespace WinDashboard.UserControls
{
    /// <summary>
    /// Text label of a page. Controls[0] is the WinForms label that shows the text; its mouse
    /// events are raised as this control's own, so the designer can select and drag it.
    /// </summary>
    internal class Label : UserControl, IEnabled
    {
        private readonly System.Windows.Forms.Label label1;
        private bool _enabled = true;
        private Color _backColor = Color.Transparent;

        public Label()
        {
            label1 = new System.Windows.Forms.Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, BackColor = Color.Transparent };
            label1.MouseDown += (s, e) => OnMouseDown(e);
            label1.MouseMove += (s, e) => OnMouseMove(e);
            label1.MouseUp += (s, e) => OnMouseUp(e);
            label1.Click += (s, e) => OnClick(e);
            Controls.Add(label1);
            BackColor = Color.Transparent;
        }

        public string TextUC
        {
            get { return label1.Text; }
            set { label1.Text = value; }
        }

        public override string Text
        {
            get { return TextUC; }
            set { TextUC = value; }
        }

        public Color BackColorUC
        {
            get { return _backColor; }
            set
            {
                _backColor = value;
                BackColor = value;
            }
        }

        /// <summary>
        /// A disabled label (by condition or by its object) shows its text greyed.
        /// </summary>
        public bool IsEnabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                label1.Enabled = value;
            }
        }
    }
}
