// Stand-in for the ComponentOne library: the colour schemes of the command controls.
namespace C1.Win.C1Command
{
    public enum VisualStyle
    {
        Office2007Blue
    }
}
