using System.Drawing;
using System.Drawing.Drawing2D;

namespace WinDashboard.UserControls
{
    /// <summary>
    /// Circle (ellipse) shape of a page, fitted to the control's bounds.
    /// </summary>
    internal class Circle : DrawControl
    {
        protected override void AddShape(GraphicsPath path, RectangleF bounds)
        {
            path.AddEllipse(bounds);
        }
    }
}
