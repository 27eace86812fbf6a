// Stand-in for the ComponentOne library: the base of the ribbon's items, each shown by WinForms ToolStrip items.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Ribbon
{
    public abstract class RibbonItem
    {
        private readonly ToolStripItem _tool;
        private Image _smallImage;
        private Image _largeImage;
        private bool _enabled = true;
        private bool _visible = true;

        protected RibbonItem(ToolStripItem tool)
        {
            _tool = tool;
            var split = tool as ToolStripSplitButton;
            if (split != null) split.ButtonClick += (s, e) => OnToolClick();
            else if (tool != null) tool.Click += (s, e) => OnToolClick();
        }

        public event EventHandler Click;

        public string Name { get; set; }
        public object Tag { get; set; }

        public virtual string Text
        {
            get { return _tool?.Text; }
            set
            {
                if (_tool == null) return;
                _tool.Text = value;
                FitLarge();
            }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; foreach (var t in Tools) t.Enabled = value; }
        }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                // Mono lays out an item made available again only when its strip lays out anew.
                foreach (var t in Tools) { t.Available = value; t.Owner?.PerformLayout(); }
            }
        }

        public string ToolTip
        {
            get { return _tool?.ToolTipText; }
            set { foreach (var t in Tools) t.ToolTipText = value; }
        }

        public Image SmallImage
        {
            get { return _smallImage; }
            set { _smallImage = value; ShowImage(); }
        }

        public Image LargeImage
        {
            get { return _largeImage; }
            set { _largeImage = value; ShowImage(); }
        }

        internal ToolStripItem Tool => _tool;
        internal RibbonItemCollection Owner { get; set; }

        // The ToolStrip items that show this item, in order.
        internal virtual IEnumerable<ToolStripItem> Tools
        {
            get { if (_tool != null) yield return _tool; }
        }

        protected virtual void OnToolClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        private void ShowImage()
        {
            if (_tool == null) return;
            _tool.Image = _largeImage ?? _smallImage;
            _tool.ImageScaling = ToolStripItemImageScaling.None;
            _tool.TextImageRelation = _largeImage != null ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
            FitLarge();
        }

        // A large image stands above the text; the item is sized to hold both.
        private void FitLarge()
        {
            if (_largeImage == null) return;
            var text = TextRenderer.MeasureText(_tool.Text ?? "", _tool.Font);
            _tool.AutoSize = false;
            _tool.Size = new Size(Math.Max(_largeImage.Width, text.Width) + 8, _largeImage.Height + text.Height + 8);
        }
    }
}
