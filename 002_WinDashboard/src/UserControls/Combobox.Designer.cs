using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using C1.Win.C1Input;

namespace WinDashboard.UserControls
{
    partial class Combobox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal C1.Win.C1Input.C1ComboBox c1ComboBox1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.c1ComboBox1 = new C1.Win.C1Input.C1ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.c1ComboBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // c1ComboBox1
            // 
            this.c1ComboBox1.AllowSpinLoop = false;
            this.c1ComboBox1.AutoChangePosition = false;
            this.c1ComboBox1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.c1ComboBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1ComboBox1.DropDownStyle = C1.Win.C1Input.DropDownStyle.DropDownList;
            this.c1ComboBox1.ForeColor = System.Drawing.Color.Black;
            this.c1ComboBox1.GapHeight = 0;
            this.c1ComboBox1.ImagePadding = new System.Windows.Forms.Padding(0);
            this.c1ComboBox1.ImageTransparentColor = System.Drawing.Color.Empty;
            this.c1ComboBox1.ItemsDisplayMember = "";
            this.c1ComboBox1.ItemsValueMember = "";
            this.c1ComboBox1.Location = new System.Drawing.Point(0, 0);
            this.c1ComboBox1.Name = "c1ComboBox1";
            this.c1ComboBox1.Size = new System.Drawing.Size(187, 18);
            this.c1ComboBox1.TabIndex = 0;
            this.c1ComboBox1.Tag = null;
            this.c1ComboBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox1_MouseDown);
            this.c1ComboBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.comboBox1_MouseMove);
            this.c1ComboBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.comboBox1_MouseUp);
            // 
            // Combobox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.c1ComboBox1);
            this.Name = "Combobox";
            this.Size = new System.Drawing.Size(187, 23);
            ((System.ComponentModel.ISupportInitialize)(this.c1ComboBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
