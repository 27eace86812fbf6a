// Stand-in for the ComponentOne library: a column's text alignment.
namespace C1.Win.C1FlexGrid
{
    public enum TextAlignEnum
    {
        LeftCenter,
        RightCenter,
    }
}
