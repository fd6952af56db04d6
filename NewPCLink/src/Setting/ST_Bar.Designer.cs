namespace NewPCLink.Setting
{
    partial class ST_Bar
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
            this.pb_filter = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pb_filter)).BeginInit();
            this.SuspendLayout();
            // 
            // pb_filter
            // 
            this.pb_filter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_filter.Location = new System.Drawing.Point(-1, -1);
            this.pb_filter.Margin = new System.Windows.Forms.Padding(2);
            this.pb_filter.Name = "pb_filter";
            this.pb_filter.Size = new System.Drawing.Size(75, 463);
            this.pb_filter.TabIndex = 0;
            this.pb_filter.TabStop = false;
            // 
            // ST_Bar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pb_filter);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ST_Bar";
            this.Size = new System.Drawing.Size(112, 522);
            ((System.ComponentModel.ISupportInitialize)(this.pb_filter)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pb_filter;
    }
}
