// Stand-in for the ComponentOne library: how a cell is drawn. Unset colours and fonts fall through to the next style.
using System.Drawing;

namespace C1.Win.C1FlexGrid
{
    public class CellStyle
    {
        public CellStyle(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Font Font { get; set; }
        public Image BackgroundImage { get; set; }
        public ImageAlignEnum BackgroundImageLayout { get; set; }
    }
}
