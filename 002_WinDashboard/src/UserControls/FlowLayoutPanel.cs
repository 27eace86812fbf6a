using System.Drawing;
using System.Windows.Forms;

namespace WinDashboard.UserControls
{
    /// <summary>
    /// Two-option field of a bit parameter: radioButton1 stands for the parameter's minimum,
    /// radioButton2 for its maximum. Both sit in the child panel "flowLayoutPanel1", whose mouse
    /// events are raised as this control's own so the designer can select and drag it.
    /// </summary>
    internal class FlowLayoutPanel : UserControl, IEnabled
    {
        internal System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        internal RadioButton radioButton1;
        internal RadioButton radioButton2;
        private bool _enabled = true;
        private bool _readonly;

        public FlowLayoutPanel()
        {
            radioButton1 = new RadioButton { Name = "radioButton1", AutoSize = true };
            radioButton2 = new RadioButton { Name = "radioButton2", AutoSize = true };
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel { Name = "flowLayoutPanel1", Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            flowLayoutPanel1.Controls.Add(radioButton1);
            flowLayoutPanel1.Controls.Add(radioButton2);
            flowLayoutPanel1.MouseDown += (s, e) => OnMouseDown(e);
            flowLayoutPanel1.MouseMove += (s, e) => OnMouseMove(e);
            flowLayoutPanel1.MouseUp += (s, e) => OnMouseUp(e);
            Controls.Add(flowLayoutPanel1);
        }

        public Color BackColorUC
        {
            get { return flowLayoutPanel1.BackColor; }
            set { flowLayoutPanel1.BackColor = value; }
        }

        public BorderStyle BorderStyleUC
        {
            get { return BorderStyle; }
            set { BorderStyle = value; }
        }

        public string Caption0
        {
            get { return radioButton1.Text; }
            set { radioButton1.Text = value; }
        }

        public string Caption1
        {
            get { return radioButton2.Text; }
            set { radioButton2.Text = value; }
        }

        public float FontSizeUC
        {
            get { return Font.Size; }
            set { Font = new Font(Font.FontFamily, value, Font.Style); }
        }

        public bool IsEnabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                setupState();
            }
        }

        /// <summary>
        /// A read-only field shows the value but the user cannot switch it.
        /// </summary>
        public bool IsReadonly
        {
            get { return _readonly; }
            set
            {
                _readonly = value;
                setupState();
            }
        }

        /// <summary>
        /// True checks the first option (the parameter's minimum), false the second.
        /// </summary>
        public bool Value
        {
            get { return radioButton1.Checked; }
            set
            {
                radioButton1.Checked = value;
                radioButton2.Checked = !value;
            }
        }

        private void setupState()
        {
            radioButton1.Enabled = radioButton2.Enabled = _enabled;
            radioButton1.AutoCheck = radioButton2.AutoCheck = !_readonly;
        }
    }
}
