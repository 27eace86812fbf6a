/*
 * Keeps the outline and fill settings shared by the shape elements. Update pushes them, together
 * with size and location, onto the shape's control, and Copy hands all fields to
 * ObjectCopy.CopyFields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// Common part of the shapes (Rectangle, Rhombus, Circle): outline colour and width, fill
    /// colour.
    /// </summary>
    [Serializable]
    internal class DrawObject : DashObject
    {
        [Category("Appearance")]
        public Color LineColor { get; set; }
        [Category("Appearance")]
        public float LineWidth { get; set; }
        [Category("Appearance")]
        public Color FillColor { get; set; }

        /// <summary>
        /// The target reference is passed by ref but is not replaced here; only its fields are
        /// filled.
        /// </summary>
        internal void Copy(ref DrawObject target)
        {
            ObjectCopy.CopyFields(this, target);
        }

        internal override void Update(Control n, bool bPaste = false)
        {
            // Only a DrawControl takes the colours and the width; any other control still gets its
            // size and location.
            if (n is UserControls.DrawControl shape)
            {
                shape.LineColor = LineColor;
                shape.LineWidth = LineWidth;
                shape.FillColor = FillColor;
            }
            n.Size = Size;
            UpdateLocation(n, bPaste);
        }
    }
}
