// Stand-in for the ComponentOne library: panels side by side or stacked, with draggable splitters between them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Framework;

namespace C1.Win.C1SplitContainer
{
    /// <summary>
    /// Lays out its C1SplitterPanel children one after another along one axis, with a splitter
    /// strip of SplitterWidth pixels between neighbours and a border-width inset when a border
    /// style is set. The axis runs left to right when the first panel docks Left, and top to bottom
    /// otherwise. Adding or removing children, resizing the container and EndInit each call
    /// Arrange, as does a panel that resizes itself. Nothing is rearranged between BeginInit and
    /// EndInit, or while Arrange is already running. Dragging a splitter with the left button
    /// resizes the panel before it, and also the one after it unless that one is last; Arrange then
    /// gives the last panel whatever space remains.
    /// </summary>
    public class C1SplitContainer : Control, ISupportInitialize
    {
        private int _splitterWidth = 4;
        private BorderStyle _borderStyle = BorderStyle.None;
        private Color _borderColor = SystemColors.ControlDark;
        private int _borderWidth = 1;
        private Color _splitterColor = SystemColors.Control;
        private bool _initializing;
        private int _dragSplitter = -1;
        private int _dragFrom;

        public C1SplitContainer()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            Panels = new SplitterPanelCollection(this);
            HeaderHeight = 21;
        }

        public SplitterPanelCollection Panels { get; }

        public AutoSizeElement AutoSizeElement { get; set; }
        public Color CollapsingCueColor { get; set; }
        public Color FixedLineColor { get; set; }
        public bool UseParentVisualStyle { get; set; }
        public int HeaderHeight { get; set; }

        public int SplitterWidth { get { return _splitterWidth; } set { _splitterWidth = Math.Max(0, value); Arrange(); } }
        public BorderStyle BorderStyle { get { return _borderStyle; } set { _borderStyle = value; Arrange(); } }
        public int BorderWidth { get { return _borderWidth; } set { _borderWidth = value; Arrange(); } }
        public Color BorderColor { get { return _borderColor; } set { _borderColor = value; Invalidate(); } }
        public Color SplitterColor { get { return _splitterColor; } set { _splitterColor = value; Invalidate(); } }

        internal bool Arranging { get; private set; }

        private List<C1SplitterPanel> PanelList => Controls.OfType<C1SplitterPanel>().ToList();
        private bool Horizontal => PanelList.FirstOrDefault()?.Dock == PanelDockStyle.Left;
        private int Border => _borderStyle == BorderStyle.None ? 0 : _borderWidth;

        public void BeginInit()
        {
            _initializing = true;
        }

        public void EndInit()
        {
            _initializing = false;
            Arrange();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            Arrange();
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            Arrange();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Arrange();
        }

        // Each panel but the last takes its ratio of the space left, or the size it was given;
        // the last takes what remains.
        internal void Arrange()
        {
            if (_initializing || Arranging) return;
            var panels = PanelList;
            if (panels.Count == 0) return;
            bool horizontal = Horizontal;
            var inner = Rectangle.Inflate(ClientRectangle, -Border, -Border);
            int pos = horizontal ? inner.Left : inner.Top;
            int end = horizontal ? inner.Right : inner.Bottom;
            Arranging = true;
            try
            {
                for (int i = 0; i < panels.Count; i++)
                {
                    var p = panels[i];
                    int left = Math.Max(0, end - pos - (panels.Count - 1 - i) * _splitterWidth);
                    int size;
                    if (i == panels.Count - 1) size = left;
                    else
                    {
                        size = p.KeepRelativeSize && p.SizeRatio > 0 ? (int)(left * p.SizeRatio / 100) : (horizontal ? p.WantedWidth : p.WantedHeight);
                        size = Math.Min(Math.Max(size, horizontal ? p.MinWidth : p.MinHeight), left);
                    }
                    if (horizontal) p.SetBounds(pos, inner.Top, size, inner.Height);
                    else p.SetBounds(inner.Left, pos, inner.Width, size);
                    pos += size + _splitterWidth;
                }
            }
            finally
            {
                Arranging = false;
            }
            Invalidate();
        }

        // A panel that keeps its relative size takes the ratio of its new size to the space it had.
        internal void PanelResized(C1SplitterPanel panel)
        {
            var panels = PanelList;
            int i = panels.IndexOf(panel);
            if (!_initializing && panel.KeepRelativeSize && panel.SizeRatio > 0 && i < panels.Count - 1)
            {
                var inner = Rectangle.Inflate(ClientRectangle, -Border, -Border);
                int left = Horizontal ? inner.Right - panel.Left : inner.Bottom - panel.Top;
                left -= (panels.Count - 1 - i) * _splitterWidth;
                if (left > 0) panel.SizeRatio = 100.0 * (Horizontal ? panel.Width : panel.Height) / left;
            }
            Arrange();
        }

        // The index of the panel before the splitter at the point, or -1.
        private int SplitterAt(Point pt)
        {
            if (_splitterWidth == 0) return -1;
            var panels = PanelList;
            for (int i = 0; i < panels.Count - 1; i++)
            {
                var b = panels[i].Bounds;
                int edge = Horizontal ? b.Right : b.Bottom;
                int at = Horizontal ? pt.X : pt.Y;
                if (at >= edge && at < edge + _splitterWidth) return i;
            }
            return -1;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _dragSplitter = SplitterAt(e.Location);
                _dragFrom = Horizontal ? e.X : e.Y;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_dragSplitter >= 0)
            {
                var panels = PanelList;
                int at = Horizontal ? e.X : e.Y;
                int delta = at - _dragFrom;
                _dragFrom = at;
                var p = panels[_dragSplitter];
                if (Horizontal) p.Width += delta; else p.Height += delta;
                var next = panels[_dragSplitter + 1];
                if (_dragSplitter + 1 < panels.Count - 1)
                {
                    if (Horizontal) next.Width -= delta; else next.Height -= delta;
                }
            }
            else Cursor = SplitterAt(e.Location) >= 0 ? (Horizontal ? Cursors.VSplit : Cursors.HSplit) : Cursors.Default;
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _dragSplitter = -1;
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var panels = PanelList;
            using (var brush = new SolidBrush(_splitterColor))
                for (int i = 0; i < panels.Count - 1 && _splitterWidth > 0; i++)
                {
                    var b = panels[i].Bounds;
                    var r = Horizontal ? new Rectangle(b.Right, b.Top, _splitterWidth, b.Height) : new Rectangle(b.Left, b.Bottom, b.Width, _splitterWidth);
                    e.Graphics.FillRectangle(brush, r);
                }
            if (_borderStyle == BorderStyle.Fixed3D) ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Sunken);
            else if (_borderStyle == BorderStyle.FixedSingle && _borderWidth > 0)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, _borderColor, _borderWidth, ButtonBorderStyle.Solid,
                    _borderColor, _borderWidth, ButtonBorderStyle.Solid, _borderColor, _borderWidth, ButtonBorderStyle.Solid,
                    _borderColor, _borderWidth, ButtonBorderStyle.Solid);
        }
    }
}
