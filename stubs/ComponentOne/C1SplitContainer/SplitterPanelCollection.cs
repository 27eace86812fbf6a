// Stand-in for the ComponentOne library: the panels of a C1SplitContainer, its child controls in the order added.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace C1.Win.C1SplitContainer
{
    /// <summary>
    /// Holds no list of its own: every member reads or adds to the owner's child controls.
    /// </summary>
    public class SplitterPanelCollection : IEnumerable<C1SplitterPanel>
    {
        private readonly C1SplitContainer _owner;

        internal SplitterPanelCollection(C1SplitContainer owner)
        {
            _owner = owner;
        }

        public int Count => _owner.Controls.OfType<C1SplitterPanel>().Count();

        public C1SplitterPanel this[int index] => _owner.Controls.OfType<C1SplitterPanel>().ElementAt(index);

        public void Add(C1SplitterPanel panel)
        {
            _owner.Controls.Add(panel);
        }

        public IEnumerator<C1SplitterPanel> GetEnumerator() => _owner.Controls.OfType<C1SplitterPanel>().ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
