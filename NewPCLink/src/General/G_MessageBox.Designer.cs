namespace NewPCLink.General
{
    partial class G_MessageBox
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
            this.pb_Icon = new System.Windows.Forms.PictureBox();
            this.lb_Message = new System.Windows.Forms.Label();
            this.pb_Ok = new System.Windows.Forms.PictureBox();
            this.pb_Cancel = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Icon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Ok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Cancel)).BeginInit();
            this.SuspendLayout();
            // 
            // pb_Icon
            // 
            this.pb_Icon.BackColor = System.Drawing.Color.Transparent;
            this.pb_Icon.Location = new System.Drawing.Point(220, 25);
            this.pb_Icon.Name = "pb_Icon";
            this.pb_Icon.Size = new System.Drawing.Size(80, 80);
            this.pb_Icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pb_Icon.TabIndex = 0;
            this.pb_Icon.TabStop = false;
            // 
            // lb_Message
            // 
            this.lb_Message.BackColor = System.Drawing.Color.Transparent;
            this.lb_Message.ForeColor = System.Drawing.Color.Black;
            this.lb_Message.Location = new System.Drawing.Point(30, 120);
            this.lb_Message.Name = "lb_Message";
            this.lb_Message.Size = new System.Drawing.Size(460, 36);
            this.lb_Message.TabIndex = 1;
            this.lb_Message.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pb_Ok
            // 
            this.pb_Ok.BackColor = System.Drawing.Color.Transparent;
            this.pb_Ok.Location = new System.Drawing.Point(170, 181);
            this.pb_Ok.Name = "pb_Ok";
            this.pb_Ok.Size = new System.Drawing.Size(180, 60);
            this.pb_Ok.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_Ok.TabIndex = 2;
            this.pb_Ok.TabStop = false;
            this.pb_Ok.Click += new System.EventHandler(this.pb_Ok_Click);
            // 
            // pb_Cancel
            // 
            this.pb_Cancel.BackColor = System.Drawing.Color.Transparent;
            this.pb_Cancel.Location = new System.Drawing.Point(70, 181);
            this.pb_Cancel.Name = "pb_Cancel";
            this.pb_Cancel.Size = new System.Drawing.Size(180, 60);
            this.pb_Cancel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_Cancel.TabIndex = 3;
            this.pb_Cancel.TabStop = false;
            this.pb_Cancel.Click += new System.EventHandler(this.pb_Cancel_Click);
            // 
            // G_MessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(520, 266);
            this.Controls.Add(this.pb_Cancel);
            this.Controls.Add(this.pb_Ok);
            this.Controls.Add(this.lb_Message);
            this.Controls.Add(this.pb_Icon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "G_MessageBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.pb_Icon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Ok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Cancel)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pb_Icon;
        private System.Windows.Forms.Label lb_Message;
        private System.Windows.Forms.PictureBox pb_Ok;
        private System.Windows.Forms.PictureBox pb_Cancel;
    }
}
