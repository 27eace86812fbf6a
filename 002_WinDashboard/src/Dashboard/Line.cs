/*
 * Stores the serialized settings of a line; Update copies its size, width, colour and line type to
 * the control and then places it with UpdateLocation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WinDashboard.Dashboard.Enums;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// A horizontal, vertical or free line on a page (control UserControls.Line).
    /// </summary>
    [Serializable]
    internal class Line : DashObject
    {
        /// <summary>
        /// The line type is hidden in the grid, so it cannot be changed there.
        /// </summary>
        [Browsable(false)]
        public LineTypes LineType { get; set; }
        [Category("Appearance")]
        public Color LineColor { get; set; }
        [Category("Appearance")]
        public int LineWidth { get; set; }

        internal void Copy(ref Line target)
        {
            ObjectCopy.CopyFields(this, target);
        }

        /// <summary>
        /// The control must be a UserControls.Line, otherwise the cast throws.
        /// </summary>
        internal override void Update(Control n, bool bPaste = false)
        {
            var line = (UserControls.Line)n;
            line.Size = Size;
            line.LineWidth = LineWidth;
            line.LineColor = LineColor;
            line.LineType = LineType;
            UpdateLocation(n, bPaste);
        }
    }
}
