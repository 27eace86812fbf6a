// Stand-in for the ComponentOne library: what lies under a point of the grid.
namespace C1.Win.C1FlexGrid
{
    public struct HitTestInfo
    {
        public HitTestInfo(HitTestTypeEnum type, int row, int column)
        {
            Type = type;
            Row = row;
            Column = column;
        }

        public HitTestTypeEnum Type { get; }
        public int Row { get; }
        public int Column { get; }
    }
}
