// Stand-in for the ComponentOne library: the grid's merged blocks (drawn as one cell with AllowMerging Custom).
using System.Collections.Generic;

namespace C1.Win.C1FlexGrid
{
    public class CellRangeCollection
    {
        private readonly C1FlexGrid _grid;
        private readonly List<CellRange> _ranges = new List<CellRange>();

        internal CellRangeCollection(C1FlexGrid grid)
        {
            _grid = grid;
        }

        internal IList<CellRange> Items => _ranges;

        public int Add(CellRange range)
        {
            _ranges.Add(range);
            _grid.Invalidate();
            return _ranges.Count - 1;
        }

        public void Remove(CellRange range)
        {
            int i = _ranges.FindIndex(x => x.SameCells(range));
            if (i >= 0)
            {
                _ranges.RemoveAt(i);
                _grid.Invalidate();
            }
        }

        public void Clear()
        {
            _ranges.Clear();
            _grid.Invalidate();
        }
    }
}
