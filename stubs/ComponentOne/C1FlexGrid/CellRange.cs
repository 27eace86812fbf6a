// Stand-in for the ComponentOne library: a block of cells of one grid; its setters change the grid's cells.
using System;

namespace C1.Win.C1FlexGrid
{
    public struct CellRange
    {
        private readonly C1FlexGrid _grid;
        public int r1;
        public int c1;
        public int r2;
        public int c2;

        internal CellRange(C1FlexGrid grid, int row1, int col1, int row2, int col2)
        {
            _grid = grid;
            r1 = Math.Min(row1, row2);
            r2 = Math.Max(row1, row2);
            c1 = Math.Min(col1, col2);
            c2 = Math.Max(col1, col2);
        }

        /// <summary>
        /// Write-only here, while C1FlexGrid also lets a range's Style and Data be read.
        /// </summary>
        public CellStyle Style
        {
            set { var g = _grid; Each((r, c) => g.SetCellStyle(r, c, value)); }
        }

        public object Data
        {
            set { var g = _grid; Each((r, c) => g[r, c] = value); }
        }

        public object UserData
        {
            set { var g = _grid; Each((r, c) => g.SetUserData(r, c, value)); }
        }

        internal bool Contains(int row, int col) => row >= r1 && row <= r2 && col >= c1 && col <= c2;

        internal bool SameCells(CellRange other) => r1 == other.r1 && r2 == other.r2 && c1 == other.c1 && c2 == other.c2;

        private void Each(Action<int, int> action)
        {
            for (int r = r1; r <= r2; r++)
                for (int c = c1; c <= c2; c++)
                    action(r, c);
        }
    }
}
