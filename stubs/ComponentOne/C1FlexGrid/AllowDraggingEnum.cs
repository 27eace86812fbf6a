// Stand-in for the ComponentOne library: whether the user drags rows or columns (the grid itself drags none).
namespace C1.Win.C1FlexGrid
{
    public enum AllowDraggingEnum
    {
        None,
    }
}
