// Stand-in for the ComponentOne library: the shape of a chart's data-point symbols.
namespace C1.Win.C1Chart
{
    public enum SymbolShapeEnum
    {
        Box,
    }
}
