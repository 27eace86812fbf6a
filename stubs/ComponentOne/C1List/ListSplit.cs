// Stand-in for the ComponentOne library: a view of a C1Combo's list, with its display columns.
using System.Collections.Generic;

namespace C1.Win.C1List
{
    public class ListSplit
    {
        public List<ListDisplayColumn> DisplayColumns { get; } = new List<ListDisplayColumn>();
    }
}
