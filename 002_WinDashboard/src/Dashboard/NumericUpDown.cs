/*
 * Keeps the look of a numeric input field as serializable settings and applies it to a
 * UserControls.NumericEdit. Update builds a font from the size and the four style flags, then sets
 * colours and alignment, widens the control and lets UpdateLocation place it. Copy hands the work
 * to ObjectCopy.CopyFields, so a pasted field gets its own values rather than shared ones.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// A numeric input field on a page (control UserControls.NumericEdit); same look settings as a
    /// Textbox.
    /// </summary>
    [Serializable]
    internal class NumericUpDown : DashObject
    {
        [Category("Appearance")]
        public float FontSize { get; set; }
        [Category("Appearance")]
        public bool Bold { get; set; }
        [Category("Appearance")]
        public bool Italic { get; set; }
        [Category("Appearance")]
        public bool Underline { get; set; }
        [Category("Appearance")]
        public bool Strikeout { get; set; }
        [Category("Appearance")]
        public BorderStyle BorderStyle { get; set; }
        [Category("Appearance")]
        public Color ForeColor { get; set; }
        [Category("Appearance")]
        public Color BackColor { get; set; }
        [Category("Appearance")]
        public Color DisabledForeColor { get; set; }
        [Category("Appearance")]
        public HorizontalAlignment TextAlignH { get; set; }
        /// <summary>
        /// Hidden from the property grid, so the grid neither shows it nor keeps it among the
        /// values it snapshots.
        /// </summary>
        [Browsable(false)]
        public string Text { get; set; }

        /// <summary>
        /// The target must have the same runtime type; otherwise CopyFields returns and the target
        /// is left unchanged.
        /// </summary>
        internal void Copy(ref NumericUpDown target)
        {
            ObjectCopy.CopyFields(this, target);
        }

        internal override void Update(Control n, bool bPaste = false)
        {
            // A control of any other type makes this cast throw InvalidCastException.
            var ne = (UserControls.NumericEdit)n;
            // Each flag adds one bit: Bold and Underline give Bold | Underline, and no flags leave
            // Regular.
            FontStyle style = FontStyle.Regular;
            if (Bold) style |= FontStyle.Bold;
            if (Italic) style |= FontStyle.Italic;
            if (Underline) style |= FontStyle.Underline;
            if (Strikeout) style |= FontStyle.Strikeout;
            // A new Font is built on every call, and a FontSize of zero or less makes the Font
            // constructor throw.
            ne.Font = new Font("Microsoft Sans Serif", FontSize, style);
            ne.ForeColorUC = ForeColor;
            ne.BackColorUC = BackColor;
            ne.DisabledForeColorUC = DisabledForeColor;
            ne.TextAlign = TextAlignH;
            // Only the width comes from the model, plus 2 pixels (a stored 100 gives 102); the
            // height stays whatever the control has.
            ne.Size = new Size(Size.Width + 2, ne.Height);
            UpdateLocation(n, bPaste);
        }
    }
}
