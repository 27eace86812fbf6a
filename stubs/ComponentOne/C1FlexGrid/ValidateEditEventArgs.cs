// Stand-in for the ComponentOne library: an edit about to be written to its cell; Cancel keeps the editor open.
using System;

namespace C1.Win.C1FlexGrid
{
    public delegate void ValidateEditEventHandler(object sender, ValidateEditEventArgs e);

    public class ValidateEditEventArgs : EventArgs
    {
        public ValidateEditEventArgs(int row, int col)
        {
            Row = row;
            Col = col;
        }

        public int Row { get; }
        public int Col { get; }
        public bool Cancel { get; set; }
    }
}
