/*
 * Keeps the look of a parameter text box as serializable settings and applies it to a
 * UserControls.ParameterTextBox. GetFontStyle turns the four flags into one FontStyle, and Update
 * uses it to rebuild the font. Update then sets alignment, border and colours and sizes the
 * control from the stored width and the inner text box height. Last, UpdateLocation places the
 * control. Copy uses ObjectCopy.CopyFields, so a pasted text box shares no reference-type values
 * with its source.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// A parameter text box on a page (control UserControls.ParameterTextBox). Text holds the last
    /// formatted value; the font flags rebuild the font.
    /// </summary>
    [Serializable]
    internal class Textbox : DashObject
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
        /// Hidden from the grid (Browsable false), so editing it there and taking an undo snapshot
        /// of it never happen.
        /// </summary>
        [Browsable(false)]
        public string Text { get; set; }

        /// <summary>
        /// Combines the flags bitwise; Italic and Strikeout give Italic | Strikeout, and no flags
        /// give Regular.
        /// </summary>
        internal FontStyle GetFontStyle()
        {
            FontStyle style = FontStyle.Regular;
            if (Bold) style |= FontStyle.Bold;
            if (Italic) style |= FontStyle.Italic;
            if (Underline) style |= FontStyle.Underline;
            if (Strikeout) style |= FontStyle.Strikeout;
            return style;
        }

        /// <summary>
        /// Does nothing unless the target has the same runtime type as this object.
        /// </summary>
        internal void Copy(ref Textbox target)
        {
            ObjectCopy.CopyFields(this, target);
        }

        /// <summary>
        /// Puts the copied look onto the new control and takes the control's location.
        /// </summary>
        internal override void Update(Control n, bool bPaste = false)
        {
            var tb = (UserControls.ParameterTextBox)n;
            // The font is rebuilt on each call, and a FontSize of zero or less makes the Font
            // constructor throw.
            tb.FontUC = new Font("Microsoft Sans Serif", FontSize, GetFontStyle());
            tb.TextAlignUC = TextAlignH;
            tb.BorderStyleUC = BorderStyle;
            tb.ForeColorUC = ForeColor;
            tb.BackColorUC = BackColor;
            tb.DisabledForeColorUC = DisabledForeColor;
            // The width is the stored width plus 2 and the height is the inner text box height
            // plus 2, so a stored 100 and an inner height of 20 give 102 by 22.
            tb.Size = new Size(Size.Width + 2, tb.textBox1.Height + 2);
            UpdateLocation(n, bPaste);
        }
    }
}
