using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WinDashboard.Dashboard.Enums;

namespace WinDashboard.UserControls
{
    /// <summary>
    /// Line of a page. A horizontal line runs along the middle of the control's height, a
    /// vertical one along the middle of its width, and any other from the top left to the bottom
    /// right corner.
    /// </summary>
    internal class Line : UserControl
    {
        private Color _lineColor = Color.Black;
        private int _lineWidth = 1;
        private LineTypes _lineType = LineTypes.Horiz;

        public Line()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.Transparent;
        }

        public Color LineColor
        {
            get { return _lineColor; }
            set { _lineColor = value; Invalidate(); }
        }

        public int LineWidth
        {
            get { return _lineWidth; }
            set { _lineWidth = value; Invalidate(); }
        }

        public LineTypes LineType
        {
            get { return _lineType; }
            set { _lineType = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Pen pen = new Pen(LineColor, LineWidth))
            {
                switch (LineType)
                {
                    case LineTypes.Horiz:
                        e.Graphics.DrawLine(pen, 0, Height / 2f, Width, Height / 2f);
                        break;
                    case LineTypes.Vert:
                        e.Graphics.DrawLine(pen, Width / 2f, 0, Width / 2f, Height);
                        break;
                    default:
                        e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                        e.Graphics.DrawLine(pen, 0, 0, Width, Height);
                        break;
                }
            }
            base.OnPaint(e);
        }
    }
}
