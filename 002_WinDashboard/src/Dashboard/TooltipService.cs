/*
 * Shows a C1SuperTooltip beside whichever item is hovered in a C1ComboBox's drop-down list. The
 * constructor finds the drop-down's XView and listens to its mouse moves. Each move that changes
 * the hovered item shows that item's tooltip text. Dispose detaches the handler and releases the
 * tooltip. ItemToopTip pairs each item's display value with its tooltip text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.C1Input;
using C1.Win.C1SuperTooltip;
using C1.Win.C1Command;

namespace WinDashboard.Dashboard
{
    class ToolTipService : IDisposable
    {
        XView _view;
        C1ComboBox _owner;
        C1SuperTooltip _toolTip;
        /// <summary>
        /// -1 means nothing is hovered yet, so the first hover always shows a tooltip.
        /// </summary>
        int _hoveredIndex = -1;
        public ToolTipService(C1ComboBox owner)
        {
            _toolTip = new C1SuperTooltip();
            _owner = owner;
            Control v = owner.DropDownForm;
            // Descends only through each first child; if this chain ends without an XView, the
            // cast below throws.
            while (v.Controls.Count > 0 && !(v is XView))
                v = v.Controls[0];
            _view = (XView)v;
            _view.MouseMove += Xview_MouseMove;
        }

        public void Dispose()
        {
            if (_view != null)
            {
                _view.MouseMove -= Xview_MouseMove;
                _view = null;
            }

            _owner = null;

            if (_toolTip != null)
            {
                _toolTip.Hide();
                _toolTip.Dispose();
                _toolTip = null;
            }
        }

        private void Xview_MouseMove(object sender, MouseEventArgs e)
        {
            if ((_view.HoveredElement != null) && (_view.HoveredElement.Parent != null))
            {
                // The position among sibling elements is used directly as the Items index, so each
                // item at that position must be an ItemToopTip or the cast throws.
                int idx = _view.HoveredElement.Parent.Children.IndexOf(_view.HoveredElement);
                if (_hoveredIndex != idx)
                {
                    _hoveredIndex = idx;
                    var rect = _view.GetBounds(_view.HoveredElement);
                    Point pt = rect.Location;
                    // Anchors the tooltip at the item's right edge. For example, bounds at (10,
                    // 40) with width 120 give (130, 40).
                    pt.Offset(rect.Width, 0);
                    _toolTip.Show(((ItemToopTip)_owner.Items[_hoveredIndex]).toolTip, _view, pt);
                }
            }
        }
    }

    public class ItemToopTip
    {
        public string value { get; set; }
        public string toolTip { get; set; }

        public ItemToopTip(string value, string toolTip)
        {
            this.value = value;
            this.toolTip = toolTip;
        }

        /// <summary>
        /// The combo box displays this value, not the tooltip text.
        /// </summary>
        public override string ToString()
        {
            return value;
        }
    }
}
