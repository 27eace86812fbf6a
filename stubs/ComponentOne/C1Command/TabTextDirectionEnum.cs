// Stand-in for the ComponentOne library: how tab texts are turned on a vertical tab strip.
namespace C1.Win.C1Command
{
    public enum TabTextDirectionEnum
    {
        VerticalLeft,
        VerticalRight
    }
}
