// Stand-in for the ComponentOne library: whether a combo box takes typed text or only list choices.
namespace C1.Win.C1Input
{
    public enum DropDownStyle
    {
        DropDownList
    }
}
