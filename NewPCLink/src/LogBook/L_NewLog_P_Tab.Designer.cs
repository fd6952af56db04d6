namespace NewPCLink.LogBook
{
    partial class L_NewLog_P_Tab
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
            this.pb_Imgchange = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Imgchange)).BeginInit();
            this.SuspendLayout();
            // 
            // pb_Imgchange
            // 
            this.pb_Imgchange.BackColor = System.Drawing.Color.Transparent;
            this.pb_Imgchange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_Imgchange.Location = new System.Drawing.Point(0, 0);
            this.pb_Imgchange.Name = "pb_Imgchange";
            this.pb_Imgchange.Size = new System.Drawing.Size(91, 91);
            this.pb_Imgchange.TabIndex = 0;
            this.pb_Imgchange.TabStop = false;
            // 
            // L_NewLog_P_Tab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.pb_Imgchange);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "L_NewLog_P_Tab";
            this.Size = new System.Drawing.Size(91, 91);
            ((System.ComponentModel.ISupportInitialize)(this.pb_Imgchange)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pb_Imgchange;
    }
}
