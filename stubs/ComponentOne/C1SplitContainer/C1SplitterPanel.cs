// Stand-in for the ComponentOne library: one panel of a C1SplitContainer; a non-empty Text shows as a header.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1SplitContainer
{
    /// <summary>
    /// A panel with a header strip, drawn when Text is non-empty, which is taken off the top of
    /// DisplayRectangle so docked children sit below it. Size changes made outside the container's
    /// own Arrange are kept as WantedWidth and WantedHeight and passed to the container.
    /// </summary>
    public class C1SplitterPanel : Panel
    {
        private PanelDockStyle _dock;
        private Color _borderColor = Color.Empty;

        public C1SplitterPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            KeepRelativeSize = true;
            ResizeWhileDragging = true;
        }

        public new PanelDockStyle Dock
        {
            get { return _dock; }
            set { _dock = value; Container?.Arrange(); }
        }

        public bool KeepRelativeSize { get; set; }
        public bool ResizeWhileDragging { get; set; }
        public int MinHeight { get; set; }
        public int MinWidth { get; set; }

        // Percent of the space left for this panel and the ones after it.
        public double SizeRatio { get; set; }

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; Invalidate(); }
        }

        // The width and height last given from outside the container's own layout.
        internal int WantedWidth { get; private set; }
        internal int WantedHeight { get; private set; }

        private C1SplitContainer Container => Parent as C1SplitContainer;
        private int HeaderHeight => string.IsNullOrEmpty(Text) ? 0 : (Container?.HeaderHeight ?? 21);

        public override Rectangle DisplayRectangle
        {
            get
            {
                var r = base.DisplayRectangle;
                int h = HeaderHeight;
                return new Rectangle(r.X, r.Y + h, r.Width, Math.Max(0, r.Height - h));
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            var c = Container;
            if (c != null && c.Arranging) return;
            WantedWidth = Width;
            WantedHeight = Height;
            c?.PanelResized(this);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            PerformLayout();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int h = HeaderHeight;
            if (h > 0)
            {
                var r = new Rectangle(0, 0, Width, h);
                e.Graphics.FillRectangle(SystemBrushes.ControlLight, r);
                TextRenderer.DrawText(e.Graphics, Text, Font, r, ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            if (!_borderColor.IsEmpty)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, _borderColor, ButtonBorderStyle.Solid);
        }
    }
}
