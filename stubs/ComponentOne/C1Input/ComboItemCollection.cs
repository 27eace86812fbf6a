// Stand-in for the ComponentOne library: the items of a C1ComboBox.
using System;
using System.Collections.ObjectModel;

namespace C1.Win.C1Input
{
    public class ComboItemCollection : Collection<object>
    {
        private readonly Action _changed;

        internal ComboItemCollection(Action changed)
        {
            _changed = changed;
        }

        protected override void InsertItem(int index, object item) { base.InsertItem(index, item); _changed(); }
        protected override void SetItem(int index, object item) { base.SetItem(index, item); _changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); _changed(); }
        protected override void ClearItems() { base.ClearItems(); _changed(); }
    }
}
