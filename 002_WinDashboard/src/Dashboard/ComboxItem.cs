namespace WinDashboard.Dashboard
{
    /// <summary>
    /// One entry of the property panel's object combo: the shown text, the object's name and Id.
    /// </summary>
    internal class ComboxItem
    {
        public string Text { get; set; }
        public string Name { get; set; }
        public string Id { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
