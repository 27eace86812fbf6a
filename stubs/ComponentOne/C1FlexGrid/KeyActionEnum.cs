// Stand-in for the ComponentOne library: what Enter does after an edit.
namespace C1.Win.C1FlexGrid
{
    public enum KeyActionEnum
    {
        None,
        MoveDown,
    }
}
