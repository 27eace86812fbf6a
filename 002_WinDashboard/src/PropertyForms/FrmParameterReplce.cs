/*
 * A dialog built in code that takes the page to edit in its constructor. OK first looks the target
 * number up among the main parameters, warns and stays open when none matches, then rebinds
 * through replace. A count of zero also keeps the dialog open, with a notice. In a modal dialog,
 * Cancel closes through its DialogResult without touching the page.
 */
using HwParameters;
using System;
using System.Linq;
using System.Windows.Forms;
using WinDashboard.Dashboard;
using NumericUpDown = System.Windows.Forms.NumericUpDown;

namespace WinDashboard.PropertyForms
{
    /// <summary>
    /// Binds every element of a page that shows parameter number X to parameter number Y. The
    /// dialog ends with OK only when an element was changed.
    /// </summary>
    public class FrmParameterReplce : Form
    {
        private readonly Pages page;

        internal FrmParameterReplce(Pages page)
        {
            InitializeComponent();
            this.page = page;
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Both fields range from 0 to int.MaxValue with no decimal places set, so the
                // casts to int keep the whole value.
                int oldNumber = (int)numericUpDown1.Value;
                Parameter p = Global.MainParameters.ParameterCollection.FirstOrDefault(n => n.lNumber == (int)numericUpDown2.Value);
                if (p == null)
                {
                    MessageBox.Show("Parameter " + numericUpDown2.Value + " does not exist.", Global.sLanguage[1285], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // replace has already rebound every match when this check runs, so a zero here
                // means the page is unchanged.
                if (replace(oldNumber, p) == 0)
                {
                    MessageBox.Show("No element of the page shows parameter " + oldNumber + ".", Global.sLanguage[138], MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // Any exception is shown and the dialog stays open, with DialogResult not set to
                // OK.
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Rebinds the elements as the property grid binds one, keeping the page's parameter
        /// counts and active parameters; returns how many were changed.
        /// </summary>
        private int replace(int oldNumber, Parameter p)
        {
            int count = 0;
            // ToList runs the filter before the loop, so reassigning Parameter inside the body
            // cannot change which elements are visited.
            foreach (DashObject d in Functions.GetDashObjects(page).Where(d => d.Parameter != null && d.Parameter.lNumber == oldNumber).ToList())
            {
                d.Parameter = p.Copy();
                d.UpdateParamterLabels();
                // This runs once per rebound element, so with three matches the page's list moves
                // from oldNumber to the new number three times.
                page.updatePageParamsList(oldNumber, p.lNumber);
                d.AddParametersToPage(page.Id, priorityType.Standart);
                count++;
            }
            return count;
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new NumericUpDown();
            this.numericUpDown2 = new NumericUpDown();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 17);
            this.label1.Text = "Replace parameter number";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 49);
            this.label2.Text = "with parameter number";
            this.numericUpDown1.Location = new System.Drawing.Point(190, 14);
            this.numericUpDown1.Maximum = int.MaxValue;
            this.numericUpDown1.Size = new System.Drawing.Size(90, 20);
            this.numericUpDown1.TabIndex = 0;
            this.numericUpDown2.Location = new System.Drawing.Point(190, 46);
            this.numericUpDown2.Maximum = int.MaxValue;
            this.numericUpDown2.Size = new System.Drawing.Size(90, 20);
            this.numericUpDown2.TabIndex = 1;
            this.cmdOk.Location = new System.Drawing.Point(94, 82);
            this.cmdOk.Size = new System.Drawing.Size(90, 26);
            this.cmdOk.TabIndex = 2;
            this.cmdOk.Text = Global.sLanguage[1980];
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(190, 82);
            this.cmdCancel.Size = new System.Drawing.Size(90, 26);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = Global.sLanguage[1560];
            this.AcceptButton = this.cmdOk;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(294, 120);
            this.Controls.AddRange(new Control[] { this.label1, this.label2, this.numericUpDown1, this.numericUpDown2, this.cmdOk, this.cmdCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmParameterReplce";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Global.sLanguage[1871];
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        internal NumericUpDown numericUpDown1;
        internal NumericUpDown numericUpDown2;
        internal System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
    }
}
