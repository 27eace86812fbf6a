using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// A drop-down list on a page (control UserControls.Combobox); Key is the selected key of its
    /// parameter, BackColor the colour a condition falls back to.
    /// </summary>
    [Serializable]
    internal class Combobox : DashObject
    {
        [Browsable(false)]
        public int Key { get; set; }
        [Category("Appearance")]
        public Color BackColor { get; set; }

        internal void Copy(ref Combobox target)
        {
            ObjectCopy.CopyFields(this, target);
        }

        internal override void Update(Control n, bool bPaste = false)
        {
            ((UserControls.Combobox)n).BackColorUC = BackColor;
            n.Size = Size;
            SetList(((UserControls.Combobox)n).c1ComboBox1);
            UpdateLocation(n, bPaste);
        }

        /// <summary>
        /// Refills the list with the parameter's possible values, as the list box does, and selects
        /// the entry of Key; without possible values the list stays empty.
        /// </summary>
        internal void SetList(C1.Win.C1Input.C1ComboBox combo)
        {
            combo.Items.Clear();
            if (Parameter == null || Parameter.ParPossibleValues == null)
                return;
            foreach (var item in Parameter.ParPossibleValues)
                combo.Items.Add(Listbox.Item(item));
            combo.SelectedIndex = Parameter.ParPossibleValues.ToList().FindIndex(v => v.Key == Key);
        }
    }
}
