// Stand-in for the ComponentOne library: the grid's named styles.
using System.Collections.Generic;
using System.Drawing;

namespace C1.Win.C1FlexGrid
{
    public class CellStyleCollection
    {
        private readonly Dictionary<string, CellStyle> _styles = new Dictionary<string, CellStyle>();

        internal CellStyleCollection()
        {
            // Only Fixed exists here; C1FlexGrid also builds in Normal, Alternate, Highlight and
            // Focus styles.
            Fixed = Add("Fixed");
            Fixed.BackColor = SystemColors.Control;
            Fixed.ForeColor = SystemColors.ControlText;
        }

        public CellStyle Fixed { get; }

        public CellStyle this[string name]
        {
            get
            {
                CellStyle s;
                return _styles.TryGetValue(name, out s) ? s : null;
            }
        }

        public bool Contains(string name) => _styles.ContainsKey(name);

        public CellStyle Add(string name)
        {
            var s = new CellStyle(name);
            _styles[name] = s;
            return s;
        }
    }
}
