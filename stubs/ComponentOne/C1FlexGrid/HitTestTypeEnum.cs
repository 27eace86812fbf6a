// Stand-in for the ComponentOne library: what HitTest found under a point.
namespace C1.Win.C1FlexGrid
{
    public enum HitTestTypeEnum
    {
        None,
        Cell,
    }
}
