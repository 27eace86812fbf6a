// Stand-in for the ComponentOne library: the handler of C1DockingTab.SelectedIndexChanging.
namespace C1.Win.C1Command
{
    public delegate void SelectedIndexChangingEventHandler(object sender, SelectedIndexChangingEventArgs e);
}
