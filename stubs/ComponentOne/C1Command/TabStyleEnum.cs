// Stand-in for the ComponentOne library: the shape of docking-tab tabs.
namespace C1.Win.C1Command
{
    public enum TabStyleEnum
    {
        Office2010
    }
}
