// Stand-in for the ComponentOne library: where a C1Combo's rows come from.
namespace C1.Win.C1List
{
    public enum DataModeEnum
    {
        AddItem
    }
}
