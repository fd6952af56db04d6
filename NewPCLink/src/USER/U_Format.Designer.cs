namespace NewPCLink.USER
{
    partial class U_Format
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(U_Format));
            this.lb_title = new System.Windows.Forms.Label();
            this.Pb_Right = new NewPCLink.General.UC_Label_PictureBox();
            this.Pb_left = new NewPCLink.General.UC_Label_PictureBox();
            this.SuspendLayout();
            // 
            // lb_title
            // 
            this.lb_title.BackColor = System.Drawing.Color.Transparent;
            this.lb_title.Location = new System.Drawing.Point(1, 5);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(708, 63);
            this.lb_title.TabIndex = 0;
            this.lb_title.Text = "label1";
            this.lb_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Pb_Right
            // 
            this.Pb_Right.BackColor = System.Drawing.Color.Transparent;
            this.Pb_Right.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Pb_Right.BackgroundImage")));
            this.Pb_Right.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Pb_Right.Location = new System.Drawing.Point(372, 100);
            this.Pb_Right.Margin = new System.Windows.Forms.Padding(0);
            this.Pb_Right.Name = "Pb_Right";
            this.Pb_Right.Size = new System.Drawing.Size(271, 71);
            this.Pb_Right.TabIndex = 3;
            // 
            // Pb_left
            // 
            this.Pb_left.BackColor = System.Drawing.Color.Transparent;
            this.Pb_left.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Pb_left.BackgroundImage")));
            this.Pb_left.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Pb_left.Location = new System.Drawing.Point(63, 100);
            this.Pb_left.Margin = new System.Windows.Forms.Padding(0);
            this.Pb_left.Name = "Pb_left";
            this.Pb_left.Size = new System.Drawing.Size(271, 71);
            this.Pb_left.TabIndex = 2;
            // 
            // U_Format
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = NewPCLink.Properties.Resources.U_DateTime_frame_2;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.Pb_Right);
            this.Controls.Add(this.Pb_left);
            this.Controls.Add(this.lb_title);
            this.DoubleBuffered = true;
            this.Name = "U_Format";
            this.Size = new System.Drawing.Size(711, 206);
            this.Load += new System.EventHandler(this.UC_Format_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lb_title;
        private General.UC_Label_PictureBox Pb_left;
        private General.UC_Label_PictureBox Pb_Right;

    }
}
