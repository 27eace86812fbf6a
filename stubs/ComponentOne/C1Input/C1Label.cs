// Stand-in for the ComponentOne library: a label whose Value is shown as its text.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    public class C1Label : Label, ISupportInitialize
    {
        private object _value;

        public object Value
        {
            get { return _value; }
            set
            {
                _value = value;
                Text = Convert.ToString(value);
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
