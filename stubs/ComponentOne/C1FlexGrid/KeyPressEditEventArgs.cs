// Stand-in for the ComponentOne library: a character typed into a cell editor.
using System;

namespace C1.Win.C1FlexGrid
{
    public delegate void KeyPressEditEventHandler(object sender, KeyPressEditEventArgs e);

    public class KeyPressEditEventArgs : EventArgs
    {
        public KeyPressEditEventArgs(int row, int col, char keyChar)
        {
            Row = row;
            Col = col;
            KeyChar = keyChar;
        }

        public int Row { get; }
        public int Col { get; }
        public char KeyChar { get; }
        public bool Handled { get; set; }
    }
}
