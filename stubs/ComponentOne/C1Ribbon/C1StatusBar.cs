// Stand-in for the ComponentOne library: the ribbon's status bar, a WinForms StatusStrip.
using System.Windows.Forms;

namespace C1.Win.C1Ribbon
{
    public class C1StatusBar : StatusStrip
    {
    }
}
