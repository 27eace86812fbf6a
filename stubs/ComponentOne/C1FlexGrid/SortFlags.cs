// Stand-in for the ComponentOne library: the direction of Sort.
namespace C1.Win.C1FlexGrid
{
    public enum SortFlags
    {
        Ascending,
        Descending,
    }
}
