// Stand-in for the ComponentOne library: whether OwnerDrawCell is raised for each cell.
namespace C1.Win.C1FlexGrid
{
    public enum DrawModeEnum
    {
        Normal,
        OwnerDraw,
    }
}
