// Stand-in for the ComponentOne library: what rows and columns share.
namespace C1.Win.C1FlexGrid
{
    public abstract class RowCol
    {
        private bool _visible = true;
        private CellStyle _style;

        internal RowCol(C1FlexGrid grid)
        {
            Grid = grid;
            AllowEditing = true;
        }

        internal C1FlexGrid Grid { get; set; }

        public abstract int Index { get; }

        public bool AllowEditing { get; set; }

        public string ComboList { get; set; }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                Grid?.StructureChanged();
            }
        }

        public CellStyle StyleNew => _style ?? (_style = new CellStyle(null));

        internal CellStyle Style => _style;
    }
}
