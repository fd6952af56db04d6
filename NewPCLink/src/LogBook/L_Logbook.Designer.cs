namespace NewPCLink.LogBook
{
    partial class L_Logbook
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pb_Filter = new System.Windows.Forms.PictureBox();
            this.pb_AddData = new System.Windows.Forms.PictureBox();
            this.pb_Print = new System.Windows.Forms.PictureBox();
            this.uC_Combobox1 = new NewPCLink.General.UC_Combobox2();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Filter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_AddData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Print)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(1890, 78);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::NewPCLink.Properties.Resources.S_bar;
            this.pictureBox1.Location = new System.Drawing.Point(195, 81);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(1477, 67);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // pb_Filter
            // 
            this.pb_Filter.BackColor = System.Drawing.Color.Black;
            this.pb_Filter.BackgroundImage = global::NewPCLink.Properties.Resources.L_Display_Selected;
            this.pb_Filter.Location = new System.Drawing.Point(429, 90);
            this.pb_Filter.Name = "pb_Filter";
            this.pb_Filter.Size = new System.Drawing.Size(49, 49);
            this.pb_Filter.TabIndex = 2;
            this.pb_Filter.TabStop = false;
            // 
            // pb_AddData
            // 
            this.pb_AddData.BackColor = System.Drawing.Color.Black;
            this.pb_AddData.BackgroundImage = global::NewPCLink.Properties.Resources.L_AddLog;
            this.pb_AddData.Location = new System.Drawing.Point(1171, 90);
            this.pb_AddData.Name = "pb_AddData";
            this.pb_AddData.Size = new System.Drawing.Size(145, 49);
            this.pb_AddData.TabIndex = 4;
            this.pb_AddData.TabStop = false;
            this.pb_AddData.Click += new System.EventHandler(this.pb_AddData_Click);
            // 
            // pb_Print
            // 
            this.pb_Print.BackColor = System.Drawing.SystemColors.Desktop;
            this.pb_Print.BackgroundImage = global::NewPCLink.Properties.Resources.L_Print;
            this.pb_Print.Location = new System.Drawing.Point(1327, 90);
            this.pb_Print.Name = "pb_Print";
            this.pb_Print.Size = new System.Drawing.Size(145, 49);
            this.pb_Print.TabIndex = 4;
            this.pb_Print.TabStop = false;
            this.pb_Print.Click += new System.EventHandler(this.pb_Print_Click);
            // 
            // uC_Combobox1
            // 
            this.uC_Combobox1.BackColor = System.Drawing.Color.Transparent;
            this.uC_Combobox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uC_Combobox1.Location = new System.Drawing.Point(496, 90);
            this.uC_Combobox1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.uC_Combobox1.Name = "uC_Combobox1";
            this.uC_Combobox1.Size = new System.Drawing.Size(213, 49);
            this.uC_Combobox1.TabIndex = 3;
            // 
            // L_Logbook
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pb_Print);
            this.Controls.Add(this.pb_AddData);
            this.Controls.Add(this.uC_Combobox1);
            this.Controls.Add(this.pb_Filter);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Helvetica LT Std", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "L_Logbook";
            this.Size = new System.Drawing.Size(1890, 729);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Filter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_AddData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Print)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pb_Filter;
        private NewPCLink.General.UC_Combobox2 uC_Combobox1;
        private System.Windows.Forms.PictureBox pb_AddData;
        private System.Windows.Forms.PictureBox pb_Print;
    }
}
