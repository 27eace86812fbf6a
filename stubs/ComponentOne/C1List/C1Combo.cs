// Stand-in for the ComponentOne library: a combo box filled item by item, on the WinForms ComboBox.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1List
{
    public class C1Combo : ComboBox, ISupportInitialize
    {
        private readonly ListSplit _split = new ListSplit();

        public C1Combo()
        {
            Splits = new List<ListSplit> { _split };
        }

        public event CancelEventHandler BeforeOpen;

        public List<ListSplit> Splits { get; }
        public List<Image> Images { get; } = new List<Image>();

        public bool AllowColSelect { get; set; }
        public string Caption { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
        public bool ColumnHeaders { get; set; }
        public int ColumnWidth { get; set; }
        public ComboStyleEnum ComboStyle { get; set; }
        public DataModeEnum DataMode { get; set; }
        public Color DeadAreaBackColor { get; set; }
        public long MatchEntryTimeout { get; set; }
        public Color RowSubDividerColor { get; set; }
        public string PropBag { get; set; }

        public Cursor MouseCursor
        {
            get { return Cursor; }
            set { Cursor = value; }
        }

        // The column titles, separated by ';'; each becomes a display column of the first split.
        public void AddItemTitles(string titles)
        {
            _split.DisplayColumns.Clear();
            foreach (var t in titles.Split(';'))
                _split.DisplayColumns.Add(new ListDisplayColumn { Caption = t, Width = ColumnWidth });
        }

        public void AddItem(string item)
        {
            Items.Add(item);
        }

        public void ClearItems()
        {
            Items.Clear();
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnDropDown(EventArgs e)
        {
            var args = new CancelEventArgs();
            BeforeOpen?.Invoke(this, args);
            if (args.Cancel) BeginInvoke((Action)(() => DroppedDown = false));
            base.OnDropDown(e);
        }

        // A drop-down list takes no typed text; the text comes from the list or from code.
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (ComboStyle == ComboStyleEnum.DropdownList) e.Handled = true;
            base.OnKeyPress(e);
        }
    }
}
