namespace NewPCLink.HOME
{
    partial class H_ScrollBar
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
            // H_ScrollBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "H_ScrollBar";
            this.Size = new System.Drawing.Size(20, 600);
            this.ResumeLayout(false);
        }
    }
}
