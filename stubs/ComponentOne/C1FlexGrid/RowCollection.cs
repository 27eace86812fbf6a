// Stand-in for the ComponentOne library: the grid's rows; the first Fixed rows are the header.
using System.Collections;
using System.Collections.Generic;

namespace C1.Win.C1FlexGrid
{
    public class RowCollection : IEnumerable<Row>
    {
        private readonly C1FlexGrid _grid;
        private readonly List<Row> _rows = new List<Row>();
        private int _fixed = 1;
        private int _defaultSize = 20;

        internal RowCollection(C1FlexGrid grid)
        {
            _grid = grid;
        }

        public int Count
        {
            get { return _rows.Count; }
            set
            {
                if (value < 0)
                    value = 0;
                while (_rows.Count > value)
                    Detach(_rows.Count - 1);
                while (_rows.Count < value)
                    _rows.Add(new Row(_grid));
                _grid.StructureChanged();
            }
        }

        public int Fixed
        {
            get { return _fixed; }
            set
            {
                _fixed = value;
                _grid.StructureChanged();
            }
        }

        public int DefaultSize
        {
            get { return _defaultSize; }
            set
            {
                _defaultSize = value;
                _grid.Invalidate();
            }
        }

        public Row this[int index] => _rows[index];

        public Row Add()
        {
            var row = new Row(_grid);
            _rows.Add(row);
            _grid.StructureChanged();
            return row;
        }

        public Row Insert(int index)
        {
            var row = new Row(_grid);
            _rows.Insert(index, row);
            _grid.RowsShifted(index, 1);
            return row;
        }

        public void Remove(int index)
        {
            RemoveRange(index, 1);
        }

        public void RemoveRange(int index, int count)
        {
            for (int i = 0; i < count; i++)
                Detach(index);
            _grid.RowsShifted(index, -count);
        }

        public void Move(int indexOld, int indexNew)
        {
            MoveRange(indexOld, 1, indexNew);
        }

        public void MoveRange(int index, int count, int indexNew)
        {
            var moved = _rows.GetRange(index, count);
            _rows.RemoveRange(index, count);
            _rows.InsertRange(indexNew, moved);
            _grid.RowsMoved(index, count, indexNew);
        }

        public IEnumerator<Row> GetEnumerator() => _rows.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal int IndexOf(Row row) => _rows.IndexOf(row);

        internal void Sort(int from, IComparer<Row> comparer)
        {
            if (from < _rows.Count)
                _rows.Sort(from, _rows.Count - from, comparer);
        }

        private void Detach(int index)
        {
            _rows[index].Grid = null;
            _rows.RemoveAt(index);
        }
    }
}
