// Stand-in for the ComponentOne library: one shown column of a C1Combo's list.
namespace C1.Win.C1List
{
    public class ListDisplayColumn
    {
        public string Caption { get; set; }
        public int Width { get; set; }
    }
}
