// Stand-in for the ComponentOne library: the grid's look, taken from its own styles.
namespace C1.Win.C1FlexGrid
{
    public enum VisualStyle
    {
        Custom,
    }
}
