/*
 * Holds the settings of a two-option radio element and pushes them onto its control in Update:
 * font size, the two captions, border style and back colour, then the place through
 * UpdateLocation. The model itself is handed to Translation.GetCaption together with the option
 * index. Copy passes every field to another instance through ObjectCopy.CopyFields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// A two-option radio group on a page (control UserControls.FlowLayoutPanel) bound to a bit
    /// parameter; each language has one caption per option (German0, German1, ...).
    /// </summary>
    [Serializable]
    internal class FlowLayoutPanel : DashObject
    {
        [Category("Caption")]
        public string German0 { get; set; }
        [Category("Caption")]
        public string German1 { get; set; }
        [Category("Caption")]
        public string English0 { get; set; }
        [Category("Caption")]
        public string English1 { get; set; }
        [Category("Caption")]
        public string Russian0 { get; set; }
        [Category("Caption")]
        public string Russian1 { get; set; }
        [Category("Caption")]
        public string French0 { get; set; }
        [Category("Caption")]
        public string French1 { get; set; }
        [Category("Caption")]
        public string Chinese0 { get; set; }
        [Category("Caption")]
        public string Chinese1 { get; set; }

        [Category("Appearance")]
        public BorderStyle BorderStyle { get; set; }
        [Category("Appearance")]
        public Color BackColor { get; set; }
        [Category("Appearance")]
        public float FontSize { get; set; }

        /// <summary>
        /// The ref target is not reassigned here; only what ObjectCopy.CopyFields writes into the
        /// given instance changes it.
        /// </summary>
        internal void Copy(ref FlowLayoutPanel target)
        {
            ObjectCopy.CopyFields(this, target);
        }

        /// <summary>
        /// n must be the UserControls.FlowLayoutPanel of this model, or the cast throws
        /// InvalidCastException; bPaste is only passed on to UpdateLocation.
        /// </summary>
        internal override void Update(Control n, bool bPaste = false)
        {
            var uc = (UserControls.FlowLayoutPanel)n;
            uc.FontSizeUC = FontSize;
            // Index 0 asks Translation.GetCaption for the first option's caption and index 1 for
            // the second.
            uc.Caption0 = Translation.GetCaption(this, 0);
            uc.Caption1 = Translation.GetCaption(this, 1);
            uc.BorderStyleUC = BorderStyle;
            uc.BackColorUC = BackColor;
            UpdateLocation(n, bPaste);
        }
    }
}
