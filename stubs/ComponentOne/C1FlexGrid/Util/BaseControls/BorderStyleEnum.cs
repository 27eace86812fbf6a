// Stand-in for the ComponentOne library: the grid's outer border.
namespace C1.Win.C1FlexGrid.Util.BaseControls
{
    public enum BorderStyleEnum
    {
        None,
        FixedSingle,
    }
}
