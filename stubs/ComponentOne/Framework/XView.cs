// Stand-in for the ComponentOne library: a control that draws a list of elements and tracks the one under the mouse.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Framework
{
    /// <summary>
    /// Shows the items given to SetItems as one text row each, ItemHeight pixels tall, scrolling
    /// vertically. The row under the mouse is highlighted, or the SelectedIndex row when no row is
    /// under it, and releasing the left button over a row raises ItemClicked with that row's index.
    /// </summary>
    public class XView : ScrollableControl
    {
        private readonly Element _root = new Element();
        private Element _hovered;

        public XView()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            AutoScroll = true;
            BackColor = SystemColors.Window;
        }

        public Element HoveredElement => _hovered;

        internal int SelectedIndex { get; set; } = -1;
        internal int ItemHeight => Font.Height + 4;

        // Raised with the index of the element the user clicked.
        internal event Action<int> ItemClicked;

        // The elements' bounds in client coordinates, following the scroll position.
        public Rectangle GetBounds(Element element)
        {
            var r = element.Bounds;
            return new Rectangle(0, r.Y + AutoScrollPosition.Y, ClientSize.Width, r.Height);
        }

        // One child element of the root for each item, in the order of the items.
        internal void SetItems(IEnumerable items)
        {
            _root.Clear();
            _hovered = null;
            int y = 0;
            foreach (var item in items)
            {
                _root.Add(new Element { Content = item, Bounds = new Rectangle(0, y, 0, ItemHeight) });
                y += ItemHeight;
            }
            AutoScrollMinSize = new Size(0, y);
            Invalidate();
        }

        private Element HitTest(Point p)
        {
            foreach (var e in _root.Children)
                if (GetBounds(e).Contains(p)) return e;
            return null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            var hit = HitTest(e.Location);
            if (hit != _hovered)
            {
                _hovered = hit;
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _hovered = null;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            var hit = HitTest(e.Location);
            if (hit != null && e.Button == MouseButtons.Left)
                ItemClicked?.Invoke(_root.Children.IndexOf(hit));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int i = 0;
            foreach (var el in _root.Children)
            {
                var r = GetBounds(el);
                bool lit = el == _hovered || (_hovered == null && i == SelectedIndex);
                if (lit) e.Graphics.FillRectangle(SystemBrushes.Highlight, r);
                TextRenderer.DrawText(e.Graphics, Convert.ToString(el.Content), Font, r,
                    lit ? SystemColors.HighlightText : ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                i++;
            }
        }
    }
}
