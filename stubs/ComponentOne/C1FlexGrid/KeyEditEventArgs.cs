// Stand-in for the ComponentOne library: a key pressed or released in a cell editor.
using System;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public delegate void KeyEditEventHandler(object sender, KeyEditEventArgs e);

    public class KeyEditEventArgs : EventArgs
    {
        public KeyEditEventArgs(int row, int col, Keys keyData)
        {
            Row = row;
            Col = col;
            KeyData = keyData;
        }

        public int Row { get; }
        public int Col { get; }
        public Keys KeyData { get; }
        public Keys KeyCode => KeyData & Keys.KeyCode;
        public bool Handled { get; set; }
    }
}
