namespace NewPCLink.LogBook
{
    partial class L_LogBook_Main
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
            this.g_Capture1 = new NewPCLink.General.G_Capture();
            this.SuspendLayout();
            // 
            // g_Capture1
            // 
            this.g_Capture1.Location = new System.Drawing.Point(1776, 626);
            this.g_Capture1.Name = "g_Capture1";
            this.g_Capture1.Size = new System.Drawing.Size(81, 81);
            this.g_Capture1.TabIndex = 0;
            // 
            // L_LogBook_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.g_Capture1);
            this.Name = "L_LogBook_Main";
            this.Size = new System.Drawing.Size(1890, 729);
            this.ResumeLayout(false);
        }

        private NewPCLink.General.G_Capture g_Capture1;
    }
}
