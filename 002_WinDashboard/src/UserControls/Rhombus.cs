using System.Drawing;
using System.Drawing.Drawing2D;

namespace WinDashboard.UserControls
{
    /// <summary>
    /// Rhombus shape of a page: its corners are the midpoints of the control's sides.
    /// </summary>
    internal class Rhombus : DrawControl
    {
        protected override void AddShape(GraphicsPath path, RectangleF bounds)
        {
            float midX = bounds.Left + bounds.Width / 2f;
            float midY = bounds.Top + bounds.Height / 2f;
            path.AddPolygon(new PointF[]
            {
                new PointF(midX, bounds.Top), new PointF(bounds.Right, midY),
                new PointF(midX, bounds.Bottom), new PointF(bounds.Left, midY)
            });
        }
    }
}
