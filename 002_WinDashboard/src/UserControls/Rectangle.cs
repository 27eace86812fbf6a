using System.Drawing;
using System.Drawing.Drawing2D;

namespace WinDashboard.UserControls
{
    /// <summary>
    /// Rectangle shape of a page.
    /// </summary>
    internal class Rectangle : DrawControl
    {
        protected override void AddShape(GraphicsPath path, RectangleF bounds)
        {
            path.AddRectangle(bounds);
        }
    }
}
