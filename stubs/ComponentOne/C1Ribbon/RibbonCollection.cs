// Stand-in for the ComponentOne library: an ordered list of ribbon parts that tells its owner when it changes.
using System;
using System.Collections.ObjectModel;

namespace C1.Win.C1Ribbon
{
    public class RibbonCollection<T> : Collection<T>
    {
        private readonly Action _changed;

        internal RibbonCollection(Action changed)
        {
            _changed = changed;
        }

        internal void Changed()
        {
            _changed?.Invoke();
        }

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); OnItemAdded(item); Changed(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); OnItemAdded(item); Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed(); }
        protected override void ClearItems() { base.ClearItems(); Changed(); }

        protected virtual void OnItemAdded(T item) { }
    }
}
