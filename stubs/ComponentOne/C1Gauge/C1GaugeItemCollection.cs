// Stand-in for the ComponentOne library: a gauge's list of gauges, pointers, decorators, shapes or clippings. The name indexer gives null for an absent name.
using System;
using System.Collections;
using System.Collections.Generic;

namespace C1.Win.C1Gauge
{
    public class C1GaugeItemCollection<T> : IEnumerable<T> where T : class
    {
        private readonly List<T> _items = new List<T>();
        private readonly Func<T, string> _name;

        internal C1GaugeItemCollection(Func<T, string> name)
        {
            _name = name;
        }

        public int Count => _items.Count;

        public T this[int index] => _items[index];

        public T this[string name] => _items.Find(x => _name(x) == name);

        public void Add(T item)
        {
            _items.Add(item);
        }

        public void AddRange(T[] items)
        {
            _items.AddRange(items);
        }

        internal void Clear()
        {
            _items.Clear();
        }

        public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
