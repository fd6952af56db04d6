namespace NewPCLink
{
    partial class H_DownloadList
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.uC_dataGridView1 = new NewPCLink.HOME.H_dataGridView();
            this.uC_ScrollBar1 = new NewPCLink.HOME.H_ScrollBar();
            this.SuspendLayout();
            // 
            // uC_dataGridView1
            // 
            this.uC_dataGridView1.BackColor = System.Drawing.Color.White;
            this.uC_dataGridView1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.uC_dataGridView1.Location = new System.Drawing.Point(6, 2);
            this.uC_dataGridView1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.uC_dataGridView1.Name = "uC_dataGridView1";
            this.uC_dataGridView1.Size = new System.Drawing.Size(1036, 612);
            this.uC_dataGridView1.TabIndex = 2;
            // 
            // uC_ScrollBar1
            // 
            this.uC_ScrollBar1.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.uC_ScrollBar1.Location = new System.Drawing.Point(771, 8);
            this.uC_ScrollBar1.MouseDownSliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(235)))), ((int)(((byte)(239)))));
            this.uC_ScrollBar1.MouseOverSliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(158)))), ((int)(((byte)(158)))));
            this.uC_ScrollBar1.Name = "uC_ScrollBar1";
            this.uC_ScrollBar1.Size = new System.Drawing.Size(20, 600);
            this.uC_ScrollBar1.SliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(104)))), ((int)(((byte)(104)))));
            this.uC_ScrollBar1.SliderHeight = 100;
            this.uC_ScrollBar1.SliderWidthPercent = 0.5D;
            this.uC_ScrollBar1.SmallChange = 1;
            this.uC_ScrollBar1.TabIndex = 1;
            this.uC_ScrollBar1.Value = 0;
            this.uC_ScrollBar1.ValueChanged += new System.EventHandler(this.uC_ScrollBar1_ValueChanged);
            // 
            // H_DownloadList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.uC_dataGridView1);
            this.Controls.Add(this.uC_ScrollBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "H_DownloadList";
            this.Size = new System.Drawing.Size(1040, 616);
            this.Load += new System.EventHandler(this.UC_DownloadList_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private NewPCLink.HOME.H_ScrollBar uC_ScrollBar1;
        private NewPCLink.HOME.H_dataGridView uC_dataGridView1;

    }
}
