// Stand-in for the ComponentOne library: one drawn element of an XView, in a tree of elements.
using System.Collections.Generic;
using System.Drawing;

namespace C1.Framework
{
    public class Element
    {
        private readonly List<Element> _children = new List<Element>();

        public Element Parent { get; private set; }
        public IList<Element> Children => _children;

        internal Rectangle Bounds { get; set; }
        internal object Content { get; set; }

        internal void Add(Element child)
        {
            child.Parent = this;
            _children.Add(child);
        }

        internal void Clear()
        {
            foreach (var c in _children) c.Parent = null;
            _children.Clear();
        }
    }
}
