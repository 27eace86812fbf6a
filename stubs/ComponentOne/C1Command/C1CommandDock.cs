// Stand-in for the ComponentOne library: a docked side panel whose inner edge can be dragged to resize it.
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
    public class C1CommandDock : Panel
    {
        private const int Grip = 4;
        private Point _dragFrom;
        private Size _sizeFrom;
        private bool _dragging;

        private bool Horizontal => Dock == DockStyle.Left || Dock == DockStyle.Right;

        protected override void OnDockChanged(System.EventArgs e)
        {
            base.OnDockChanged(e);
            Padding = new Padding(Dock == DockStyle.Right ? Grip : 0, Dock == DockStyle.Bottom ? Grip : 0,
                Dock == DockStyle.Left ? Grip : 0, Dock == DockStyle.Top ? Grip : 0);
        }

        private bool OnEdge(Point p)
        {
            switch (Dock)
            {
                case DockStyle.Left: return p.X >= Width - Grip;
                case DockStyle.Right: return p.X < Grip;
                case DockStyle.Top: return p.Y >= Height - Grip;
                case DockStyle.Bottom: return p.Y < Grip;
                default: return false;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && OnEdge(e.Location))
            {
                _dragging = true;
                _dragFrom = PointToScreen(e.Location);
                _sizeFrom = Size;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_dragging)
            {
                var p = PointToScreen(e.Location);
                int dx = p.X - _dragFrom.X, dy = p.Y - _dragFrom.Y;
                if (Dock == DockStyle.Left) Width = System.Math.Max(Grip, _sizeFrom.Width + dx);
                else if (Dock == DockStyle.Right) Width = System.Math.Max(Grip, _sizeFrom.Width - dx);
                else if (Dock == DockStyle.Top) Height = System.Math.Max(Grip, _sizeFrom.Height + dy);
                else if (Dock == DockStyle.Bottom) Height = System.Math.Max(Grip, _sizeFrom.Height - dy);
            }
            else Cursor = OnEdge(e.Location) ? (Horizontal ? Cursors.VSplit : Cursors.HSplit) : Cursors.Default;
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _dragging = false;
            base.OnMouseUp(e);
        }
    }
}
