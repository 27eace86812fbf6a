// Stand-in for the ComponentOne library: shows one ribbon group, its items on a ToolStrip above its caption.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Ribbon
{
    internal class GroupPanel : Panel
    {
        internal readonly ToolStrip Strip = new ToolStrip
        {
            GripStyle = ToolStripGripStyle.Hidden,
            CanOverflow = false,
            Dock = DockStyle.None,
            AutoSize = true,
            BackColor = Color.Transparent,
            RenderMode = ToolStripRenderMode.System,
            Location = new Point(2, 2)
        };

        internal readonly Label Caption = new Label
        {
            Dock = DockStyle.Bottom,
            TextAlign = ContentAlignment.MiddleCenter,
            ForeColor = SystemColors.GrayText,
            AutoSize = false
        };

        internal GroupPanel()
        {
            Margin = new Padding(0);
            Height = 94;
            Controls.Add(Strip);
            Controls.Add(Caption);
            Strip.SizeChanged += (s, e) => Fit();
            Caption.TextChanged += (s, e) => Fit();
            Fit();
        }

        internal void Fit()
        {
            int captionWidth = TextRenderer.MeasureText(Caption.Text ?? "", Caption.Font).Width + 8;
            Width = Math.Max(Strip.PreferredSize.Width, captionWidth) + 6;
            Caption.Height = Caption.Font.Height + 4;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(SystemPens.ControlDark, Width - 1, 4, Width - 1, Height - 4);
        }
    }
}
