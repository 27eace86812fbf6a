// Stand-in for the ComponentOne library: one grid column.
using System;

namespace C1.Win.C1FlexGrid
{
    public class Column : RowCol
    {
        private int _width = -1;

        internal Column(C1FlexGrid grid) : base(grid)
        {
            AllowSorting = true;
        }

        public override int Index => Grid == null ? -1 : Grid.Cols.IndexOf(this);

        public string Name { get; set; }

        public string Caption { get; set; }

        // -1 stands for Cols.DefaultSize.
        public int Width
        {
            get { return _width; }
            set
            {
                _width = value;
                Grid?.Invalidate();
            }
        }

        public bool AllowDragging { get; set; }
        public bool AllowResizing { get; set; }
        public bool AllowSorting { get; set; }
        public Type DataType { get; set; }
        public TextAlignEnum TextAlign { get; set; }

        // Each '&' of the mask takes one character; an empty mask puts no limit.
        public string EditMask { get; set; }
    }
}
