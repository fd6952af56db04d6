namespace NewPCLink.General
{
    partial class G_MessageImage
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
            this.SuspendLayout();
            // 
            // G_MessageImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Name = "G_MessageImage";
            this.Size = new System.Drawing.Size(40, 40);
            this.ResumeLayout(false);
        }
    }
}
