namespace WinDashboard.PropertyForms
{
    partial class ConfigScala
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown3 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown4 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown5 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown6 = new System.Windows.Forms.NumericUpDown();
            this.c1Gauge1 = new C1.Win.C1Gauge.C1Gauge();
            this.c1RadialGauge1 = new C1.Win.C1Gauge.C1RadialGauge();
            this.c1RadialGauge2 = new C1.Win.C1Gauge.C1RadialGauge();
            this.c1RadialGauge3 = new C1.Win.C1Gauge.C1RadialGauge();
            this.c1RadialGauge4 = new C1.Win.C1Gauge.C1RadialGauge();
            this.c1LinearGauge1 = new C1.Win.C1Gauge.C1LinearGauge();
            this.c1LinearGauge2 = new C1.Win.C1Gauge.C1LinearGauge();
            this.c1LinearGauge3 = new C1.Win.C1Gauge.C1LinearGauge();
            this.c1LinearGauge4 = new C1.Win.C1Gauge.C1LinearGauge();
            this.c1Button1 = new C1.Win.C1Input.C1Button();
            this.c1Button2 = new C1.Win.C1Input.C1Button();
            this.c1Button3 = new C1.Win.C1Input.C1Button();
            this.SuspendLayout();
            //
            // labels and fields: min, max, label interval, marks 1 and marks 2 intervals
            //
            System.Windows.Forms.Label[] labels = { this.label1, this.label2, this.label3, this.label4, this.label5 };
            System.Windows.Forms.NumericUpDown[] fields = { this.numericUpDown2, this.numericUpDown3, this.numericUpDown4, this.numericUpDown5, this.numericUpDown6 };
            string[] captions = { "Minimum", "Maximum", "Label interval", "Marks interval", "Minor marks interval" };
            for (int i = 0; i < fields.Length; i++)
            {
                labels[i].AutoSize = true;
                labels[i].Location = new System.Drawing.Point(12, 17 + i * 32);
                labels[i].Text = captions[i];
                fields[i].Location = new System.Drawing.Point(140, 14 + i * 32);
                fields[i].Size = new System.Drawing.Size(110, 20);
                fields[i].TabIndex = i;
                fields[i].Enter += new System.EventHandler(this.selectOnFocus);
                this.Controls.Add(labels[i]);
                this.Controls.Add(fields[i]);
            }
            this.numericUpDown2.ValueChanged += new System.EventHandler(this.numericUpDown2_ValueChanged);
            this.numericUpDown2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDown2_KeyDown);
            this.numericUpDown2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDown2_KeyUp);
            this.numericUpDown3.ValueChanged += new System.EventHandler(this.numericUpDown3_ValueChanged);
            this.numericUpDown3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDown3_KeyDown);
            this.numericUpDown3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDown3_KeyUp);
            this.numericUpDown4.ValueChanged += new System.EventHandler(this.numericUpDown4_ValueChanged);
            this.numericUpDown4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDown4_KeyDown);
            this.numericUpDown4.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDown4_KeyUp);
            this.numericUpDown4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.numericUpDown4_MouseDown);
            this.numericUpDown5.ValueChanged += new System.EventHandler(this.numericUpDown5_ValueChanged);
            this.numericUpDown5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDown5_KeyDown);
            this.numericUpDown5.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDown5_KeyUp);
            this.numericUpDown6.ValueChanged += new System.EventHandler(this.numericUpDown6_ValueChanged);
            this.numericUpDown6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDown6_KeyDown);
            this.numericUpDown6.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDown6_KeyUp);
            //
            // preview gauges, one shown at a time: round, quarter, half and full-circle radial
            // scales; horizontal, vertical reversed, horizontal bar and vertical bar linear scales
            //
            this.c1RadialGauge1.Radius = 0.45;
            this.c1RadialGauge2.StartAngle = -90;
            this.c1RadialGauge2.SweepAngle = 90;
            this.c1RadialGauge2.PointerOriginX = 0.85;
            this.c1RadialGauge2.PointerOriginY = 0.85;
            this.c1RadialGauge2.Radius = 0.75;
            this.c1RadialGauge3.StartAngle = -90;
            this.c1RadialGauge3.SweepAngle = 180;
            this.c1RadialGauge3.PointerOriginY = 0.75;
            this.c1RadialGauge4.StartAngle = 0;
            this.c1RadialGauge4.SweepAngle = 360;
            addScaleParts(this.c1RadialGauge1, 95, 0.5, 0.75);
            addScaleParts(this.c1RadialGauge2, 95, 0.55, 0.7);
            addScaleParts(this.c1RadialGauge3, 95, 0.5, 0.65);
            addScaleParts(this.c1RadialGauge4, 95, 0.5, 0.75);
            this.c1LinearGauge2.Orientation = C1.Win.C1Gauge.C1GaugeOrientation.Vertical;
            this.c1LinearGauge2.IsReversed = true;
            this.c1LinearGauge3.AxisStart = 0.2;
            this.c1LinearGauge3.AxisLength = 0.7;
            this.c1LinearGauge4.Orientation = C1.Win.C1Gauge.C1GaugeOrientation.Vertical;
            this.c1LinearGauge4.IsReversed = true;
            addScaleParts(this.c1LinearGauge1, 50, 0.5, 0.85);
            addScaleParts(this.c1LinearGauge2, 50, 0.8, 0.5);
            addScaleParts(this.c1LinearGauge3, 50, 0.5, 0.85);
            addScaleParts(this.c1LinearGauge4, 50, 0.8, 0.5);
            this.c1Gauge1.Gauges.AddRange(new C1.Win.C1Gauge.C1GaugeBase[] {
                this.c1RadialGauge1, this.c1RadialGauge2, this.c1RadialGauge3, this.c1RadialGauge4,
                this.c1LinearGauge1, this.c1LinearGauge2, this.c1LinearGauge3, this.c1LinearGauge4 });
            this.c1Gauge1.Location = new System.Drawing.Point(270, 12);
            this.c1Gauge1.Name = "c1Gauge1";
            this.c1Gauge1.Size = new System.Drawing.Size(180, 180);
            //
            // c1Button3 (defaults), c1Button2 (apply), c1Button1 (cancel)
            //
            this.c1Button3.Location = new System.Drawing.Point(12, 200);
            this.c1Button3.Size = new System.Drawing.Size(100, 26);
            this.c1Button3.TabIndex = 5;
            this.c1Button3.Text = "Defaults";
            this.c1Button3.Click += new System.EventHandler(this.c1Button3_Click);
            this.c1Button2.Location = new System.Drawing.Point(244, 200);
            this.c1Button2.Size = new System.Drawing.Size(100, 26);
            this.c1Button2.TabIndex = 6;
            this.c1Button2.Text = Dashboard.Global.sLanguage[1980];
            this.c1Button2.Click += new System.EventHandler(this.c1Button2_Click);
            this.c1Button1.Location = new System.Drawing.Point(350, 200);
            this.c1Button1.Size = new System.Drawing.Size(100, 26);
            this.c1Button1.TabIndex = 7;
            this.c1Button1.Text = Dashboard.Global.sLanguage[1560];
            this.c1Button1.Click += new System.EventHandler(this.c1Button1_Click);
            //
            // ConfigScala
            //
            this.CancelButton = this.c1Button1;
            this.ClientSize = new System.Drawing.Size(462, 238);
            this.Controls.Add(this.c1Gauge1);
            this.Controls.Add(this.c1Button3);
            this.Controls.Add(this.c1Button2);
            this.Controls.Add(this.c1Button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigScala";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Scale";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigParameter_FormClosing);
            this.Load += new System.EventHandler(this.ConfigScala_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConfigParameter_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numericUpDown2;
        private System.Windows.Forms.NumericUpDown numericUpDown3;
        private System.Windows.Forms.NumericUpDown numericUpDown4;
        private System.Windows.Forms.NumericUpDown numericUpDown5;
        private System.Windows.Forms.NumericUpDown numericUpDown6;
        private C1.Win.C1Gauge.C1Gauge c1Gauge1;
        private C1.Win.C1Gauge.C1RadialGauge c1RadialGauge1;
        private C1.Win.C1Gauge.C1RadialGauge c1RadialGauge2;
        private C1.Win.C1Gauge.C1RadialGauge c1RadialGauge3;
        private C1.Win.C1Gauge.C1RadialGauge c1RadialGauge4;
        private C1.Win.C1Gauge.C1LinearGauge c1LinearGauge1;
        private C1.Win.C1Gauge.C1LinearGauge c1LinearGauge2;
        private C1.Win.C1Gauge.C1LinearGauge c1LinearGauge3;
        private C1.Win.C1Gauge.C1LinearGauge c1LinearGauge4;
        private C1.Win.C1Input.C1Button c1Button1;
        private C1.Win.C1Input.C1Button c1Button2;
        private C1.Win.C1Input.C1Button c1Button3;
    }
}
