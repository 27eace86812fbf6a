// Stand-in for the ComponentOne library: the side of a split container a panel is placed against.
namespace C1.Win.C1SplitContainer
{
    public enum PanelDockStyle
    {
        Top,
        Left
    }
}
