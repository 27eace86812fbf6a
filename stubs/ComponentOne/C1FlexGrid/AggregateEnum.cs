// Stand-in for the ComponentOne library: the function of Aggregate.
namespace C1.Win.C1FlexGrid
{
    public enum AggregateEnum
    {
        Max,
    }
}
