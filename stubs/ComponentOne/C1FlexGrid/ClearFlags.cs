// Stand-in for the ComponentOne library: what Row.Clear removes: contents, style and user data.
namespace C1.Win.C1FlexGrid
{
    public enum ClearFlags
    {
        All,
    }
}
