// Stand-in for the ComponentOne library: the pages of a C1DockingTab, which are its child controls in tab order.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace C1.Win.C1Command
{
    public class DockingTabPageCollection : IEnumerable<C1DockingTabPage>
    {
        private readonly C1DockingTab _owner;

        internal DockingTabPageCollection(C1DockingTab owner)
        {
            _owner = owner;
        }

        private IEnumerable<C1DockingTabPage> Pages => _owner.Controls.OfType<C1DockingTabPage>();

        public int Count => Pages.Count();

        public C1DockingTabPage this[int index] => Pages.ElementAt(index);

        public int IndexOf(C1DockingTabPage page)
        {
            int i = 0;
            foreach (var p in Pages)
            {
                if (p == page) return i;
                i++;
            }
            return -1;
        }

        public void Add(C1DockingTabPage page)
        {
            _owner.Controls.Add(page);
        }

        public void Insert(int index, C1DockingTabPage page)
        {
            _owner.Controls.Add(page);
            _owner.MovePage(page, index);
        }

        public void Remove(C1DockingTabPage page)
        {
            _owner.Controls.Remove(page);
        }

        public IEnumerator<C1DockingTabPage> GetEnumerator() => Pages.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
