namespace NewPCLink.HOME
{
    partial class H_SPO2Wave
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.pb_Mini = new System.Windows.Forms.PictureBox();
            this.pb_Cancel = new System.Windows.Forms.PictureBox();
            this.ch_SPO2 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.t_Monitor = new System.Windows.Forms.Timer(this.components);
            this.l_SPO2Value = new System.Windows.Forms.Label();
            this.l_Pulse = new System.Windows.Forms.Label();
            this.l_SPO2_Title = new System.Windows.Forms.Label();
            this.l_PR_Title = new System.Windows.Forms.Label();
            this.l_spo2_target = new System.Windows.Forms.Label();
            this.l_PR_target = new System.Windows.Forms.Label();
            this.l_SPO2_Unit = new System.Windows.Forms.Label();
            this.l_Pulse_Unit = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Mini)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Cancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch_SPO2)).BeginInit();
            this.SuspendLayout();
            // 
            // pb_Mini
            // 
            this.pb_Mini.BackColor = System.Drawing.Color.White;
            this.pb_Mini.Image = global::NewPCLink.Properties.Resources.F_Minimal_b;
            this.pb_Mini.Location = new System.Drawing.Point(941, 12);
            this.pb_Mini.Name = "pb_Mini";
            this.pb_Mini.Size = new System.Drawing.Size(34, 34);
            this.pb_Mini.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pb_Mini.TabIndex = 0;
            this.pb_Mini.TabStop = false;
            this.pb_Mini.Click += new System.EventHandler(this.pb_Mini_Click);
            // 
            // pb_Cancel
            // 
            this.pb_Cancel.BackColor = System.Drawing.Color.White;
            this.pb_Cancel.Image = global::NewPCLink.Properties.Resources.F_close_b;
            this.pb_Cancel.Location = new System.Drawing.Point(981, 12);
            this.pb_Cancel.Name = "pb_Cancel";
            this.pb_Cancel.Size = new System.Drawing.Size(34, 34);
            this.pb_Cancel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pb_Cancel.TabIndex = 1;
            this.pb_Cancel.TabStop = false;
            this.pb_Cancel.Click += new System.EventHandler(this.pb_Cancel_Click);
            // 
            // ch_SPO2
            // 
            chartArea1.AxisX.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.True;
            chartArea1.AxisX.InterlacedColor = System.Drawing.Color.LightGray;
            chartArea1.AxisX.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisX.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;
            chartArea1.AxisX.LineWidth = 2;
            chartArea1.AxisX.MajorGrid.Enabled = false;
            chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea1.AxisX.TitleFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.TitleForeColor = System.Drawing.Color.LightGray;
            chartArea1.AxisX2.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea1.AxisX2.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;
            chartArea1.AxisY.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.True;
            chartArea1.AxisY.LabelStyle.Enabled = false;
            chartArea1.AxisY.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;
            chartArea1.AxisY.LineWidth = 2;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea1.AxisY.MajorGrid.LineWidth = 2;
            chartArea1.AxisY.MajorTickMark.Enabled = false;
            chartArea1.AxisY2.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea1.CursorX.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea1.CursorY.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea1.Name = "ChartArea1";
            this.ch_SPO2.ChartAreas.Add(chartArea1);
            this.ch_SPO2.Cursor = System.Windows.Forms.Cursors.Default;
            this.ch_SPO2.Location = new System.Drawing.Point(12, 12);
            this.ch_SPO2.Name = "ch_SPO2";
            series1.BorderWidth = 2;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Name = "Wave0";
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Name = "Wave1";
            this.ch_SPO2.Series.Add(series1);
            this.ch_SPO2.Series.Add(series2);
            this.ch_SPO2.Size = new System.Drawing.Size(719, 448);
            this.ch_SPO2.TabIndex = 3;
            this.ch_SPO2.Text = "chart1";
            title1.Name = "Title1";
            this.ch_SPO2.Titles.Add(title1);
            this.ch_SPO2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            this.ch_SPO2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
            // 
            // t_Monitor
            // 
            this.t_Monitor.Interval = 500;
            this.t_Monitor.Tick += new System.EventHandler(this.t_Monitor_Tick);
            // 
            // l_SPO2Value
            // 
            this.l_SPO2Value.AutoSize = true;
            this.l_SPO2Value.BackColor = System.Drawing.Color.White;
            this.l_SPO2Value.Font = new System.Drawing.Font("Arial", 48F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_SPO2Value.Location = new System.Drawing.Point(737, 128);
            this.l_SPO2Value.Name = "l_SPO2Value";
            this.l_SPO2Value.Size = new System.Drawing.Size(0, 72);
            this.l_SPO2Value.TabIndex = 4;
            // 
            // l_Pulse
            // 
            this.l_Pulse.AutoSize = true;
            this.l_Pulse.BackColor = System.Drawing.Color.White;
            this.l_Pulse.Font = new System.Drawing.Font("Arial", 48F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_Pulse.Location = new System.Drawing.Point(737, 307);
            this.l_Pulse.Name = "l_Pulse";
            this.l_Pulse.Size = new System.Drawing.Size(0, 72);
            this.l_Pulse.TabIndex = 5;
            // 
            // l_SPO2_Title
            // 
            this.l_SPO2_Title.AutoSize = true;
            this.l_SPO2_Title.BackColor = System.Drawing.Color.White;
            this.l_SPO2_Title.Location = new System.Drawing.Point(737, 79);
            this.l_SPO2_Title.Name = "l_SPO2_Title";
            this.l_SPO2_Title.Size = new System.Drawing.Size(0, 12);
            this.l_SPO2_Title.TabIndex = 6;
            // 
            // l_PR_Title
            // 
            this.l_PR_Title.AutoSize = true;
            this.l_PR_Title.BackColor = System.Drawing.Color.White;
            this.l_PR_Title.Location = new System.Drawing.Point(737, 258);
            this.l_PR_Title.Name = "l_PR_Title";
            this.l_PR_Title.Size = new System.Drawing.Size(0, 12);
            this.l_PR_Title.TabIndex = 7;
            // 
            // l_spo2_target
            // 
            this.l_spo2_target.AutoSize = true;
            this.l_spo2_target.BackColor = System.Drawing.Color.White;
            this.l_spo2_target.Location = new System.Drawing.Point(737, 216);
            this.l_spo2_target.Name = "l_spo2_target";
            this.l_spo2_target.Size = new System.Drawing.Size(0, 12);
            this.l_spo2_target.TabIndex = 8;
            // 
            // l_PR_target
            // 
            this.l_PR_target.AutoSize = true;
            this.l_PR_target.BackColor = System.Drawing.Color.White;
            this.l_PR_target.Location = new System.Drawing.Point(737, 395);
            this.l_PR_target.Name = "l_PR_target";
            this.l_PR_target.Size = new System.Drawing.Size(0, 12);
            this.l_PR_target.TabIndex = 9;
            // 
            // l_SPO2_Unit
            // 
            this.l_SPO2_Unit.AutoSize = true;
            this.l_SPO2_Unit.BackColor = System.Drawing.Color.White;
            this.l_SPO2_Unit.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_SPO2_Unit.Location = new System.Drawing.Point(881, 157);
            this.l_SPO2_Unit.Name = "l_SPO2_Unit";
            this.l_SPO2_Unit.Size = new System.Drawing.Size(0, 36);
            this.l_SPO2_Unit.TabIndex = 10;
            // 
            // l_Pulse_Unit
            // 
            this.l_Pulse_Unit.AutoSize = true;
            this.l_Pulse_Unit.BackColor = System.Drawing.Color.White;
            this.l_Pulse_Unit.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_Pulse_Unit.Location = new System.Drawing.Point(881, 336);
            this.l_Pulse_Unit.Name = "l_Pulse_Unit";
            this.l_Pulse_Unit.Size = new System.Drawing.Size(0, 36);
            this.l_Pulse_Unit.TabIndex = 11;
            // 
            // H_SPO2Wave
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(255, 255, 253);
            this.ClientSize = new System.Drawing.Size(1027, 472);
            this.Controls.Add(this.l_Pulse_Unit);
            this.Controls.Add(this.l_SPO2_Unit);
            this.Controls.Add(this.l_PR_target);
            this.Controls.Add(this.l_spo2_target);
            this.Controls.Add(this.l_PR_Title);
            this.Controls.Add(this.l_SPO2_Title);
            this.Controls.Add(this.l_Pulse);
            this.Controls.Add(this.l_SPO2Value);
            this.Controls.Add(this.pb_Cancel);
            this.Controls.Add(this.pb_Mini);
            this.Controls.Add(this.ch_SPO2);
            this.Name = "H_SPO2Wave";
            this.Text = "H_SPO2Wave";
            this.TransparencyKey = System.Drawing.Color.FromArgb(255, 255, 253);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.H_SPO2Wave_FormClosed);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.pb_Mini)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Cancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch_SPO2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pb_Mini;
        private System.Windows.Forms.PictureBox pb_Cancel;
        private System.Windows.Forms.DataVisualization.Charting.Chart ch_SPO2;
        private System.Windows.Forms.Timer t_Monitor;
        private System.Windows.Forms.Label l_SPO2Value;
        private System.Windows.Forms.Label l_Pulse;
        private System.Windows.Forms.Label l_SPO2_Title;
        private System.Windows.Forms.Label l_PR_Title;
        private System.Windows.Forms.Label l_spo2_target;
        private System.Windows.Forms.Label l_PR_target;
        private System.Windows.Forms.Label l_SPO2_Unit;
        private System.Windows.Forms.Label l_Pulse_Unit;
    }
}
