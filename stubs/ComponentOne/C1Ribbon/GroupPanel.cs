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
            LayoutStyle = ToolStripLayoutStyle.Flow,
            Dock = DockStyle.Fill,
            AutoSize = false,
            RenderMode = ToolStripRenderMode.System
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
            Padding = new Padding(0, 0, 2, 0);
            // Leaves room below for the scroll bar of a tab whose groups do not fit the window.
            Height = 80;
            Controls.Add(Strip);
            Controls.Add(Caption);
            Caption.TextChanged += (s, e) => Fit();
            Strip.Layout += (s, e) => Fit();
            Fit();
        }

        // Wide enough for its caption and its shown items side by side.
        internal void Fit()
        {
            int items = 0;
            foreach (ToolStripItem t in Strip.Items)
                if (t.Available) items += t.GetPreferredSize(Size.Empty).Width + t.Margin.Horizontal;
            int captionWidth = TextRenderer.MeasureText(Caption.Text ?? "", Caption.Font).Width + 8;
            Width = Math.Max(items + Strip.Padding.Horizontal, captionWidth) + 8;
            Caption.Height = Caption.Font.Height + 4;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(SystemPens.ControlDark, Width - 1, 4, Width - 1, Height - 4);
        }
    }
}
