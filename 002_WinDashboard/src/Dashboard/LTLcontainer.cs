using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// A row of label, text box and unit on a page (control UserControls.LTLcontainer). The caption is the
    /// label's text per language; NameWidth, ParameterWidth and UnitWidth split the row's width.
    /// </summary>
    [Serializable]
    internal class LTLcontainer : DashObject
    {
        [Category("Caption")]
        public string German { get; set; }
        [Category("Caption")]
        public string English { get; set; }
        [Category("Caption")]
        public string Russian { get; set; }
        [Category("Caption")]
        public string French { get; set; }
        [Category("Caption")]
        public string Chinese { get; set; }

        [Category("Appearance")]
        public Color BackColor { get; set; }
        [Category("Appearance")]
        public string UnitCaption { get; set; }
        [Category("Layout")]
        public int NameWidth { get; set; }
        [Category("Layout")]
        public int ParameterWidth { get; set; }
        [Category("Layout")]
        public int UnitWidth { get; set; }

        [Browsable(false)]
        public string Text { get; set; }

        internal void Copy(ref LTLcontainer target)
        {
            ObjectCopy.CopyFields(this, target);
        }

        /// <summary>
        /// A row in a selection of several elements is shaded green.
        /// </summary>
        internal override void GroupSelect(Control c)
        {
            ((UserControls.LTLcontainer)c).GroupSelected = Selected;
        }

        internal override void Update(Control n, bool bPaste = false)
        {
            var uc = (UserControls.LTLcontainer)n;
            uc.Size = Size;
            uc.NameCaption = Translation.GetCaption(this, 0);
            uc.UnitCaption = UnitCaption;
            if (!BackColor.IsEmpty)
                uc.BackColorUC = BackColor;
            if (NameWidth > 0)
            {
                uc.NameWidth = NameWidth;
                uc.ParameterWidth = ParameterWidth;
                uc.UnitWidth = UnitWidth;
            }
            UpdateLocation(n, bPaste);
        }

        /// <summary>
        /// True when the unit captions differ for another reason than the switch between metric
        /// and imperial units, which changes convertible units on its own.
        /// </summary>
        internal bool CompareUnitCaptions(LTLcontainer other)
        {
            return LNLcontainer.UnitCaptionsDiffer(UnitCaption, other.UnitCaption);
        }
    }
}
