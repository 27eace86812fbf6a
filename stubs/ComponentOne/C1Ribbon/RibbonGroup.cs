// Stand-in for the ComponentOne library: a captioned group of items on a ribbon tab.
namespace C1.Win.C1Ribbon
{
    public class RibbonGroup
    {
        internal readonly GroupPanel Host = new GroupPanel();

        public RibbonGroup()
        {
            Items = new RibbonItemCollection(ShowItems);
        }

        public string Name { get; set; }
        public RibbonItemCollection Items { get; }

        public string Text
        {
            get { return Host.Caption.Text; }
            set { Host.Caption.Text = value; }
        }

        private bool _visible = true;

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; Host.Visible = value; }
        }

        private void ShowItems()
        {
            Host.Strip.Items.Clear();
            foreach (var item in Items)
                foreach (var t in item.Tools) Host.Strip.Items.Add(t);
            Host.Fit();
        }
    }
}
