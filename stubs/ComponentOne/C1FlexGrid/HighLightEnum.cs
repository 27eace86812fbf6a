// Stand-in for the ComponentOne library: whether the selection is highlighted.
namespace C1.Win.C1FlexGrid
{
    public enum HighLightEnum
    {
        Always,
        Never,
    }
}
