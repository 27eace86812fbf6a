using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WinDashboard.UserControls
{
    /// <summary>
    /// Base of the drawn shapes: the shape is filled with FillColor and outlined with LineColor
    /// at LineWidth, inside the control's bounds. A transparent back colour lets the page show
    /// around it.
    /// </summary>
    internal abstract class DrawControl : UserControl
    {
        private Color _lineColor = Color.Black;
        private float _lineWidth = 1f;
        private Color _fillColor = Color.Transparent;

        protected DrawControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Color LineColor
        {
            get { return _lineColor; }
            set { _lineColor = value; Invalidate(); }
        }

        public float LineWidth
        {
            get { return _lineWidth; }
            set { _lineWidth = value; Invalidate(); }
        }

        public Color FillColor
        {
            get { return _fillColor; }
            set { _fillColor = value; Invalidate(); }
        }

        /// <summary>
        /// Adds the shape's outline, fitted to the given bounds, to the path.
        /// </summary>
        protected abstract void AddShape(GraphicsPath path, RectangleF bounds);

        protected override void OnPaint(PaintEventArgs e)
        {
            // The pen is centred on the outline, so the outline is inset by half the line width
            // to keep the whole stroke inside the control.
            float half = LineWidth / 2f;
            RectangleF bounds = new RectangleF(half, half, Width - LineWidth - 1f, Height - LineWidth - 1f);
            if (bounds.Width > 0 && bounds.Height > 0)
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                using (GraphicsPath path = new GraphicsPath())
                {
                    AddShape(path, bounds);
                    if (FillColor.A > 0)
                        using (Brush brush = new SolidBrush(FillColor))
                            e.Graphics.FillPath(brush, path);
                    if (LineWidth > 0)
                        using (Pen pen = new Pen(LineColor, LineWidth))
                            e.Graphics.DrawPath(pen, path);
                }
            }
            base.OnPaint(e);
        }
    }
}
