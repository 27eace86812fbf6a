// Stand-in for the ComponentOne library: how a style's background image fills the cell (stretched).
namespace C1.Win.C1FlexGrid
{
    public enum ImageAlignEnum
    {
        TileStretch,
    }
}
