namespace NewPCLink.LogBook
{
    partial class L_Commments_Messagebox
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.RichTextBox rtb_Comment;
        private System.Windows.Forms.Label l_Title;
        private System.Windows.Forms.PictureBox pb_cancel;
        private System.Windows.Forms.PictureBox pb_Ok;
        private System.Windows.Forms.PictureBox pb_back;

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
            this.rtb_Comment = new System.Windows.Forms.RichTextBox();
            this.l_Title = new System.Windows.Forms.Label();
            this.pb_cancel = new System.Windows.Forms.PictureBox();
            this.pb_Ok = new System.Windows.Forms.PictureBox();
            this.pb_back = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pb_cancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Ok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_back)).BeginInit();
            this.SuspendLayout();
            // 
            // rtb_Comment
            // 
            this.rtb_Comment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtb_Comment.Location = new System.Drawing.Point(51, 61);
            this.rtb_Comment.MaxLength = 150;
            this.rtb_Comment.Name = "rtb_Comment";
            this.rtb_Comment.Size = new System.Drawing.Size(481, 181);
            this.rtb_Comment.TabIndex = 0;
            this.rtb_Comment.Text = "";
            this.rtb_Comment.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InputExpressionRchTxt_KeyDown);
            // 
            // l_Title
            // 
            this.l_Title.AutoSize = true;
            this.l_Title.Location = new System.Drawing.Point(228, 14);
            this.l_Title.Name = "l_Title";
            this.l_Title.Size = new System.Drawing.Size(41, 12);
            this.l_Title.TabIndex = 1;
            this.l_Title.Text = "lb_Title";
            this.l_Title.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pb_cancel
            // 
            this.pb_cancel.Location = new System.Drawing.Point(35, 295);
            this.pb_cancel.Name = "pb_cancel";
            this.pb_cancel.Size = new System.Drawing.Size(234, 106);
            this.pb_cancel.TabIndex = 2;
            this.pb_cancel.TabStop = false;
            this.pb_cancel.Click += new System.EventHandler(this.pb_cancel_Click);
            // 
            // pb_Ok
            // 
            this.pb_Ok.Location = new System.Drawing.Point(312, 295);
            this.pb_Ok.Name = "pb_Ok";
            this.pb_Ok.Size = new System.Drawing.Size(234, 106);
            this.pb_Ok.TabIndex = 3;
            this.pb_Ok.TabStop = false;
            this.pb_Ok.Click += new System.EventHandler(this.pb_Ok_Click);
            // 
            // pb_back
            // 
            this.pb_back.Location = new System.Drawing.Point(35, 54);
            this.pb_back.Name = "pb_back";
            this.pb_back.Size = new System.Drawing.Size(511, 198);
            this.pb_back.TabIndex = 4;
            this.pb_back.TabStop = false;
            this.pb_back.Paint += new System.Windows.Forms.PaintEventHandler(this.pb_back_Paint);
            // 
            // L_Commments_Messagebox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(587, 450);
            this.Controls.Add(this.pb_Ok);
            this.Controls.Add(this.pb_cancel);
            this.Controls.Add(this.l_Title);
            this.Controls.Add(this.rtb_Comment);
            this.Controls.Add(this.pb_back);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "L_Commments_Messagebox";
            this.Text = "L_Commments_Messagebox";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.L_Commments_Messagebox_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pb_cancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Ok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_back)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
