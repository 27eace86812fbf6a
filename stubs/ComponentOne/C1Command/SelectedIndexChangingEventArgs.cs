// Stand-in for the ComponentOne library: lets a handler cancel a change of the selected tab.
using System.ComponentModel;

namespace C1.Win.C1Command
{
    public class SelectedIndexChangingEventArgs : CancelEventArgs
    {
    }
}
