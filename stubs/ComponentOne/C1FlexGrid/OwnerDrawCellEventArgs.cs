// Stand-in for the ComponentOne library: the cell about to be drawn; a handler may give it another style.
using System;

namespace C1.Win.C1FlexGrid
{
    public delegate void OwnerDrawCellEventHandler(object sender, OwnerDrawCellEventArgs e);

    public class OwnerDrawCellEventArgs : EventArgs
    {
        public OwnerDrawCellEventArgs(int row, int col, CellStyle style)
        {
            Row = row;
            Col = col;
            Style = style;
        }

        public int Row { get; }
        public int Col { get; }
        public CellStyle Style { get; set; }
    }
}
