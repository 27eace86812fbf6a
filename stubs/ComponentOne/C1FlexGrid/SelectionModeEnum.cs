// Stand-in for the ComponentOne library: how the grid's selection extends.
namespace C1.Win.C1FlexGrid
{
    public enum SelectionModeEnum
    {
        Default,
        Row,
        RowRange,
    }
}
