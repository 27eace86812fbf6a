// Stand-in for the ComponentOne library: the component that holds a form's commands.
using System.ComponentModel;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
    public class C1CommandHolder : Component, ISupportInitialize
    {
        public Form Owner { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
