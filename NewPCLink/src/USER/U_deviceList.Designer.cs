namespace NewPCLink.USER
{
    partial class U_deviceList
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
            this.lb_title = new System.Windows.Forms.Label();
            this.h_ScrollBar1 = new NewPCLink.HOME.H_ScrollBar();
            this.SuspendLayout();
            // 
            // lb_title
            // 
            this.lb_title.BackColor = System.Drawing.Color.Transparent;
            this.lb_title.Location = new System.Drawing.Point(0, 5);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(502, 63);
            this.lb_title.TabIndex = 0;
            this.lb_title.Text = "Device List";
            this.lb_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // h_ScrollBar1
            // 
            this.h_ScrollBar1.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(66)))));
            this.h_ScrollBar1.Location = new System.Drawing.Point(431, 81);
            this.h_ScrollBar1.MouseDownSliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(235)))), ((int)(((byte)(239)))));
            this.h_ScrollBar1.MouseOverSliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(158)))), ((int)(((byte)(158)))));
            this.h_ScrollBar1.Name = "h_ScrollBar1";
            this.h_ScrollBar1.Size = new System.Drawing.Size(20, 327);
            this.h_ScrollBar1.SliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(104)))), ((int)(((byte)(104)))));
            this.h_ScrollBar1.SliderHeight = 100;
            this.h_ScrollBar1.SliderWidthPercent = 0.5D;
            this.h_ScrollBar1.SmallChange = 1;
            this.h_ScrollBar1.TabIndex = 3;
            this.h_ScrollBar1.Value = 0;
            this.h_ScrollBar1.ValueChanged += new System.EventHandler(this.uC_ScrollBar1_ValueChanged);
            // 
            // U_deviceList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.h_ScrollBar1);
            this.Controls.Add(this.lb_title);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "U_deviceList";
            this.Size = new System.Drawing.Size(505, 432);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lb_title;
        private HOME.H_ScrollBar h_ScrollBar1;
    }
}
