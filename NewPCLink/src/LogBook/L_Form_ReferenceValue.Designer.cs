namespace NewPCLink.LogBook
{
    partial class L_Form_ReferenceValue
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
            this.pb_Exit = new System.Windows.Forms.PictureBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.lb_Title = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Exit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // pb_Exit
            // 
            this.pb_Exit.BackColor = System.Drawing.Color.White;
            this.pb_Exit.BackgroundImage = global::NewPCLink.Properties.Resources.L_Reference_Close;
            this.pb_Exit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_Exit.Location = new System.Drawing.Point(868, 11);
            this.pb_Exit.Margin = new System.Windows.Forms.Padding(2);
            this.pb_Exit.Name = "pb_Exit";
            this.pb_Exit.Size = new System.Drawing.Size(33, 33);
            this.pb_Exit.TabIndex = 6;
            this.pb_Exit.TabStop = false;
            this.pb_Exit.Click += new System.EventHandler(this.pb_OK_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(22, 126);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(2);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 27;
            this.dataGridView1.Size = new System.Drawing.Size(777, 212);
            this.dataGridView1.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label2.Location = new System.Drawing.Point(90, 534);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(709, 52);
            this.label2.TabIndex = 2;
            this.label2.Text = "Paired";
            // 
            // lb_Title
            // 
            this.lb_Title.BackColor = System.Drawing.Color.White;
            this.lb_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lb_Title.Location = new System.Drawing.Point(50, 34);
            this.lb_Title.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lb_Title.Name = "lb_Title";
            this.lb_Title.Size = new System.Drawing.Size(732, 55);
            this.lb_Title.TabIndex = 2;
            this.lb_Title.Text = "Paired";
            // 
            // L_Form_ReferenceValue
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(255, 255, 253);
            this.ClientSize = new System.Drawing.Size(912, 591);
            this.ControlBox = false;
            this.Controls.Add(this.pb_Exit);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lb_Title);
            this.Name = "L_Form_ReferenceValue";
            this.Text = "L_Form_ReferenceValue";
            this.TransparencyKey = System.Drawing.Color.FromArgb(255, 255, 253);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.L_Form_ReferenceValue_FormClosing);
            this.Load += new System.EventHandler(this.L_Form_ReferenceValue_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pb_Exit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lb_Title;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pb_Exit;
    }
}
