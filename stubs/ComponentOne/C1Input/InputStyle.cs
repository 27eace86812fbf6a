// Stand-in for the ComponentOne library: the drawing style of a C1ComboBox.
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    public class InputStyle
    {
        private readonly Control _owner;

        internal InputStyle(Control owner)
        {
            _owner = owner;
        }

        public Font Font
        {
            get { return _owner.Font; }
            set { _owner.Font = value; }
        }
    }
}
