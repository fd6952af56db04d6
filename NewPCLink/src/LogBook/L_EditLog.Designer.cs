namespace NewPCLink.LogBook
{
    partial class L_EditLog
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
            this.pb_Previous = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Previous)).BeginInit();
            this.SuspendLayout();
            // 
            // pb_Previous
            // 
            this.pb_Previous.BackgroundImage = global::NewPCLink.Properties.Resources.L_Previous;
            this.pb_Previous.Location = new System.Drawing.Point(33, 33);
            this.pb_Previous.Name = "pb_Previous";
            this.pb_Previous.Size = new System.Drawing.Size(34, 54);
            this.pb_Previous.TabIndex = 0;
            this.pb_Previous.TabStop = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Helvetica LT Std", 36F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(1887, 77);
            this.label1.TabIndex = 1;
            this.label1.Text = "label1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // L_EditLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pb_Previous);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Helvetica LT Std", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "L_EditLog";
            this.Size = new System.Drawing.Size(1890, 729);
            ((System.ComponentModel.ISupportInitialize)(this.pb_Previous)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pb_Previous;
        private System.Windows.Forms.Label label1;
    }
}
