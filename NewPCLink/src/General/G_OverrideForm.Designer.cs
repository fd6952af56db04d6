namespace NewPCLink.General
{
    partial class G_OverrideForm
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // G_OverrideForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 250);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "G_OverrideForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
