// Stand-in for the ComponentOne library: one grid row with its cells' data, user data and styles.
using System.Collections.Generic;

namespace C1.Win.C1FlexGrid
{
    public class Row : RowCol
    {
        private readonly List<Cell> _cells = new List<Cell>();
        private int _height = -1;

        internal Row(C1FlexGrid grid) : base(grid)
        {
        }

        public override int Index => Grid == null ? -1 : Grid.Rows.IndexOf(this);

        // -1 stands for Rows.DefaultSize.
        public int Height
        {
            get { return _height; }
            set
            {
                _height = value;
                Grid?.StructureChanged();
            }
        }

        public bool Selected => Grid != null && Grid.IsRowSelected(Index);

        public object this[string colName]
        {
            get { return Grid[Index, colName]; }
            set { Grid[Index, colName] = value; }
        }

        public void Clear(ClearFlags flags)
        {
            _cells.Clear();
            Grid?.Invalidate();
        }

        internal Cell CellAt(int col, bool create)
        {
            if (col < _cells.Count)
                return _cells[col];
            if (!create)
                return null;
            while (_cells.Count <= col)
                _cells.Add(new Cell());
            return _cells[col];
        }

        internal void TrimCells(int count)
        {
            if (_cells.Count > count)
                _cells.RemoveRange(count, _cells.Count - count);
        }

        internal class Cell
        {
            public object Data;
            public object UserData;
            public CellStyle Style;
        }
    }
}
