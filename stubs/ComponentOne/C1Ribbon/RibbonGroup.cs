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

        // Adds the tools of new items only: a hosted control taken off the strip and added again is
        // left detached from it under Mono (the box shows blank and takes no clicks or keys).
        private void ShowItems()
        {
            foreach (var item in Items)
                foreach (var t in item.Tools)
                    if (!Host.Strip.Items.Contains(t)) Host.Strip.Items.Add(t);
            Host.Fit();
        }
    }
}
