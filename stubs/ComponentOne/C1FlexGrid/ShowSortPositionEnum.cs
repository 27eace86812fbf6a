// Stand-in for the ComponentOne library: the sort glyph in the header (none is drawn).
namespace C1.Win.C1FlexGrid
{
    public enum ShowSortPositionEnum
    {
        None,
    }
}
