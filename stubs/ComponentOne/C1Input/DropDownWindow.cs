// Stand-in for the ComponentOne library: the borderless window that shows a C1ComboBox's list.
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;

namespace C1.Win.C1Input
{
    internal class DropDownWindow : Form
    {
        private readonly C1ComboBox _owner;
        private readonly XView _view = new XView { Dock = DockStyle.Fill };

        internal DropDownWindow(C1ComboBox owner)
        {
            _owner = owner;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            Padding = new Padding(1);
            BackColor = SystemColors.WindowFrame;
            Controls.Add(_view);
            _view.ItemClicked += i =>
            {
                Hide();
                _owner.SelectedIndex = i;
                _owner.Focus();
            };
        }

        internal void Open()
        {
            _view.Font = _owner.Font;
            _view.SelectedIndex = _owner.SelectedIndex;
            int rows = Math.Max(1, Math.Min(_owner.Items.Count, 10));
            Bounds = new Rectangle(_owner.PointToScreen(new Point(0, _owner.Height)),
                new Size(_owner.Width, rows * _view.ItemHeight + 2));
            _view.SetItems(_owner.Items);
            Show(_owner.FindForm());
            Activate();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            Hide();
        }
    }
}
