namespace NewPCLink.LogBook
{
    partial class G_MonthCalendar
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
            this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
            this.pb_Ok = new System.Windows.Forms.PictureBox();
            this.pb_Cancel = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Ok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Cancel)).BeginInit();
            this.SuspendLayout();
            // 
            // monthCalendar1
            // 
            this.monthCalendar1.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.monthCalendar1.Location = new System.Drawing.Point(20, 20);
            this.monthCalendar1.MaxSelectionCount = 1;
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.ShowTodayCircle = true;
            this.monthCalendar1.TabIndex = 0;
            this.monthCalendar1.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateSelected);
            // 
            // pb_Cancel
            // 
            this.pb_Cancel.BackColor = System.Drawing.Color.Transparent;
            this.pb_Cancel.Location = new System.Drawing.Point(20, 280);
            this.pb_Cancel.Name = "pb_Cancel";
            this.pb_Cancel.Size = new System.Drawing.Size(150, 50);
            this.pb_Cancel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_Cancel.TabIndex = 1;
            this.pb_Cancel.TabStop = false;
            this.pb_Cancel.Click += new System.EventHandler(this.pb_Cancel_Click);
            // 
            // pb_Ok
            // 
            this.pb_Ok.BackColor = System.Drawing.Color.Transparent;
            this.pb_Ok.Location = new System.Drawing.Point(190, 280);
            this.pb_Ok.Name = "pb_Ok";
            this.pb_Ok.Size = new System.Drawing.Size(150, 50);
            this.pb_Ok.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_Ok.TabIndex = 2;
            this.pb_Ok.TabStop = false;
            this.pb_Ok.Click += new System.EventHandler(this.pb_Ok_Click);
            // 
            // G_MonthCalendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(360, 350);
            this.Controls.Add(this.pb_Ok);
            this.Controls.Add(this.pb_Cancel);
            this.Controls.Add(this.monthCalendar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "G_MonthCalendar";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.pb_Ok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Cancel)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.MonthCalendar monthCalendar1;
        private System.Windows.Forms.PictureBox pb_Ok;
        private System.Windows.Forms.PictureBox pb_Cancel;
    }
}
