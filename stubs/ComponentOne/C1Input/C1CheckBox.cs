// Stand-in for the ComponentOne library: the input library's check box, a plain WinForms CheckBox.
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    public class C1CheckBox : CheckBox
    {
    }
}
