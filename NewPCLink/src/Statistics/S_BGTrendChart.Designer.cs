namespace NewPCLink.Statistics
{
    partial class S_BGTrendChart
    {
        private System.Windows.Forms.PictureBox pb_Item;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pb_Item = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Item)).BeginInit();
            this.SuspendLayout();
            // 
            // pb_Item
            // 
            this.pb_Item.Location = new System.Drawing.Point(15, 15);
            this.pb_Item.Name = "pb_Item";
            this.pb_Item.Size = new System.Drawing.Size(101, 51);
            this.pb_Item.TabIndex = 2;
            this.pb_Item.TabStop = false;
            // 
            // S_BGTrendChart
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pb_Item);
            this.Name = "S_BGTrendChart";
            this.Size = new System.Drawing.Size(800, 400);
            ((System.ComponentModel.ISupportInitialize)(this.pb_Item)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
