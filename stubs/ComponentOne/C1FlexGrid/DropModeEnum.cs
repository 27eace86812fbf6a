// Stand-in for the ComponentOne library: whether the grid accepts drops, raising the Control drag events.
namespace C1.Win.C1FlexGrid
{
    public enum DropModeEnum
    {
        None,
        Manual,
    }
}
