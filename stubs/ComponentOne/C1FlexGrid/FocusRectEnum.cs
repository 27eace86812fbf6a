// Stand-in for the ComponentOne library: the frame drawn around the cursor cell.
namespace C1.Win.C1FlexGrid
{
    public enum FocusRectEnum
    {
        Light,
        None,
    }
}
