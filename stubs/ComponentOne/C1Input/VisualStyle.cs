// Stand-in for the ComponentOne library: the colour schemes of the input controls.
namespace C1.Win.C1Input
{
    public enum VisualStyle
    {
        Office2010Silver,
        Office2010Black
    }
}
