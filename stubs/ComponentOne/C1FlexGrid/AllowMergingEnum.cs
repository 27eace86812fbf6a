// Stand-in for the ComponentOne library: whether MergedRanges are drawn as one cell.
namespace C1.Win.C1FlexGrid
{
    public enum AllowMergingEnum
    {
        None,
        Custom,
    }
}
