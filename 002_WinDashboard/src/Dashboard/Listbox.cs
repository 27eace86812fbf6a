using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// A list on a page (a plain WinForms ListBox); Key is the selected key of its parameter.
    /// </summary>
    [Serializable]
    internal class Listbox : DashObject
    {
        [Browsable(false)]
        public int Key { get; set; }
        [Category("Appearance")]
        public float FontSize { get; set; }

        internal void Copy(ref Listbox target)
        {
            ObjectCopy.CopyFields(this, target);
        }

        /// <summary>
        /// Refills the list from the parameter: its possible values as "[key] text" (a tooltip may
        /// follow "t/" in the text), else every whole value from minimum to maximum; then selects
        /// the entry of the current value. Without a parameter the list is emptied.
        /// </summary>
        internal void SetList(ListBox list)
        {
            list.Items.Clear();
            if (Parameter == null)
                return;
            string current;
            if (Parameter.ParPossibleValues != null && Parameter.ParPossibleValues.Count != 0)
            {
                foreach (var item in Parameter.ParPossibleValues)
                    list.Items.Add(Item(item));
                current = "[" + Key + "]";
            }
            else
            {
                for (double v = Math.Ceiling(Parameter.fParMin); v <= Parameter.fParMax && list.Items.Count < 1000; v++)
                    list.Items.Add(new ItemToopTip(v.ToString(Parameter.sFormat), ""));
                current = Parameter.fValue.ToString(Parameter.sFormat);
            }
            for (int i = 0; i < list.Items.Count; i++)
            {
                string value = ((ItemToopTip)list.Items[i]).value;
                if (value == current || value.StartsWith(current + " "))
                {
                    if (list.SelectionMode != SelectionMode.None)
                        list.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// The entry of a possible value: "[key] text", with the tooltip that may follow "t/".
        /// </summary>
        internal static ItemToopTip Item(KeyValuePair<int, string> value)
        {
            string text = value.Value, toolTip = "";
            int tip = text.IndexOf("t/");
            if (tip >= 0)
            {
                toolTip = text.Substring(tip + 2);
                text = text.Substring(0, tip);
            }
            return new ItemToopTip(string.Format("[{0}] {1}", value.Key, text), toolTip);
        }

        internal override void Update(Control n, bool bPaste = false)
        {
            var list = (ListBox)n;
            list.Font = new Font("Microsoft Sans Serif", FontSize);
            list.Size = Size;
            SetList(list);
            UpdateLocation(n, bPaste);
        }
    }
}
