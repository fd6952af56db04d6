namespace NewPCLink.LogBook
{
    partial class L_TimePicker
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
            this.nud_Hour = new System.Windows.Forms.NumericUpDown();
            this.nud_Minute = new System.Windows.Forms.NumericUpDown();
            this.l_Colon = new System.Windows.Forms.Label();
            this.pb_Ok = new System.Windows.Forms.PictureBox();
            this.pb_Cancel = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.nud_Hour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_Minute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Ok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Cancel)).BeginInit();
            this.SuspendLayout();
            // 
            // nud_Hour
            // 
            this.nud_Hour.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_Hour.Location = new System.Drawing.Point(60, 30);
            this.nud_Hour.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
            this.nud_Hour.Name = "nud_Hour";
            this.nud_Hour.Size = new System.Drawing.Size(100, 44);
            this.nud_Hour.TabIndex = 0;
            this.nud_Hour.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // l_Colon
            // 
            this.l_Colon.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_Colon.Location = new System.Drawing.Point(160, 30);
            this.l_Colon.Name = "l_Colon";
            this.l_Colon.Size = new System.Drawing.Size(40, 44);
            this.l_Colon.TabIndex = 1;
            this.l_Colon.Text = ":";
            this.l_Colon.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nud_Minute
            // 
            this.nud_Minute.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_Minute.Location = new System.Drawing.Point(200, 30);
            this.nud_Minute.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.nud_Minute.Name = "nud_Minute";
            this.nud_Minute.Size = new System.Drawing.Size(100, 44);
            this.nud_Minute.TabIndex = 2;
            this.nud_Minute.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // pb_Cancel
            // 
            this.pb_Cancel.BackColor = System.Drawing.Color.Transparent;
            this.pb_Cancel.Location = new System.Drawing.Point(20, 100);
            this.pb_Cancel.Name = "pb_Cancel";
            this.pb_Cancel.Size = new System.Drawing.Size(150, 50);
            this.pb_Cancel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_Cancel.TabIndex = 3;
            this.pb_Cancel.TabStop = false;
            this.pb_Cancel.Click += new System.EventHandler(this.pb_Cancel_Click);
            // 
            // pb_Ok
            // 
            this.pb_Ok.BackColor = System.Drawing.Color.Transparent;
            this.pb_Ok.Location = new System.Drawing.Point(190, 100);
            this.pb_Ok.Name = "pb_Ok";
            this.pb_Ok.Size = new System.Drawing.Size(150, 50);
            this.pb_Ok.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_Ok.TabIndex = 4;
            this.pb_Ok.TabStop = false;
            this.pb_Ok.Click += new System.EventHandler(this.pb_Ok_Click);
            // 
            // L_TimePicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(360, 170);
            this.Controls.Add(this.pb_Ok);
            this.Controls.Add(this.pb_Cancel);
            this.Controls.Add(this.nud_Minute);
            this.Controls.Add(this.l_Colon);
            this.Controls.Add(this.nud_Hour);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "L_TimePicker";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.nud_Hour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_Minute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Ok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Cancel)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.NumericUpDown nud_Hour;
        private System.Windows.Forms.NumericUpDown nud_Minute;
        private System.Windows.Forms.Label l_Colon;
        private System.Windows.Forms.PictureBox pb_Ok;
        private System.Windows.Forms.PictureBox pb_Cancel;
    }
}
