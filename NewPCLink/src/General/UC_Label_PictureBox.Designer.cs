namespace NewPCLink.General
{
    partial class UC_Label_PictureBox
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
            this.pb_Img = new System.Windows.Forms.PictureBox();
            this.lb_Label = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Img)).BeginInit();
            this.SuspendLayout();
            // 
            // pb_Img
            // 
            this.pb_Img.BackColor = System.Drawing.Color.Transparent;
            this.pb_Img.Location = new System.Drawing.Point(18, 18);
            this.pb_Img.Name = "pb_Img";
            this.pb_Img.Size = new System.Drawing.Size(35, 35);
            this.pb_Img.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_Img.TabIndex = 0;
            this.pb_Img.TabStop = false;
            this.pb_Img.Click += new System.EventHandler(this.UC_Label_PictureBox_Click);
            // 
            // lb_Label
            // 
            this.lb_Label.BackColor = System.Drawing.Color.Transparent;
            this.lb_Label.Location = new System.Drawing.Point(63, 0);
            this.lb_Label.Name = "lb_Label";
            this.lb_Label.Size = new System.Drawing.Size(205, 71);
            this.lb_Label.TabIndex = 1;
            this.lb_Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_Label.Click += new System.EventHandler(this.UC_Label_PictureBox_Click);
            // 
            // UC_Label_PictureBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.lb_Label);
            this.Controls.Add(this.pb_Img);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UC_Label_PictureBox";
            this.Size = new System.Drawing.Size(271, 71);
            base.Click += new System.EventHandler(this.UC_Label_PictureBox_Click);
            ((System.ComponentModel.ISupportInitialize)(this.pb_Img)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pb_Img;
        private System.Windows.Forms.Label lb_Label;
    }
}
