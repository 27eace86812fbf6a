// Stand-in for the ComponentOne library: whether a click on a column header sorts the grid.
namespace C1.Win.C1FlexGrid
{
    public enum AllowSortingEnum
    {
        None,
        Default,
    }
}
