namespace NewPCLink.General
{
    partial class UC_RadioButton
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
            // UC_RadioButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "UC_RadioButton";
            this.Size = new System.Drawing.Size(200, 27);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.label1_Paint);
            this.ResumeLayout(false);
        }
    }
}
