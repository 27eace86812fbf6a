// Stand-in for the ComponentOne library: whether a C1Combo takes typed text or only list choices.
namespace C1.Win.C1List
{
    public enum ComboStyleEnum
    {
        DropdownList
    }
}
