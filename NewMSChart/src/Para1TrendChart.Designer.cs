namespace NewMSChart
{
    partial class Para1TrendChart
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
            this.SuspendLayout();
            // 
            // Para1TrendChart
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "Para1TrendChart";
            this.Size = new System.Drawing.Size(568, 262);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
