// Stand-in for the ComponentOne library: the grid's columns, found by index or by name.
using System.Collections;
using System.Collections.Generic;

namespace C1.Win.C1FlexGrid
{
    public class ColumnCollection : IEnumerable<Column>
    {
        private readonly C1FlexGrid _grid;
        private readonly List<Column> _cols = new List<Column>();
        private int _fixed;
        private int _defaultSize = 100;

        internal ColumnCollection(C1FlexGrid grid)
        {
            _grid = grid;
        }

        public int Count
        {
            get { return _cols.Count; }
            set
            {
                if (value < 0)
                    value = 0;
                if (_cols.Count > value)
                {
                    _cols.RemoveRange(value, _cols.Count - value);
                    foreach (var row in _grid.Rows)
                        row.TrimCells(value);
                }
                while (_cols.Count < value)
                    _cols.Add(new Column(_grid));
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

        public Column this[int index] => _cols[index];

        public Column this[string name] => _cols.Find(c => c.Name == name);

        public Column Add()
        {
            var col = new Column(_grid);
            _cols.Add(col);
            _grid.StructureChanged();
            return col;
        }

        public IEnumerator<Column> GetEnumerator() => _cols.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal int IndexOf(Column col) => _cols.IndexOf(col);
    }
}
