namespace NewPCLink.HOME
{
    partial class H_Home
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

        private void InitializeComponent()
        {
            this.lb_Download = new System.Windows.Forms.Label();
            this.uC_DownloadList = new NewPCLink.H_DownloadList();
            this.SuspendLayout();
            // 
            // lb_Download
            // 
            this.lb_Download.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(255)))));
            this.lb_Download.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_Download.ForeColor = System.Drawing.Color.White;
            this.lb_Download.Location = new System.Drawing.Point(150, 280);
            this.lb_Download.Name = "lb_Download";
            this.lb_Download.Size = new System.Drawing.Size(460, 140);
            this.lb_Download.TabIndex = 0;
            this.lb_Download.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_Download.Click += new System.EventHandler(this.lb_Download_Click);
            // 
            // uC_DownloadList
            // 
            this.uC_DownloadList.BackColor = System.Drawing.Color.White;
            this.uC_DownloadList.Location = new System.Drawing.Point(780, 56);
            this.uC_DownloadList.Margin = new System.Windows.Forms.Padding(0);
            this.uC_DownloadList.Name = "uC_DownloadList";
            this.uC_DownloadList.Size = new System.Drawing.Size(1040, 616);
            this.uC_DownloadList.TabIndex = 1;
            this.uC_DownloadList.Visible = false;
            // 
            // H_Home
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lb_Download);
            this.Controls.Add(this.uC_DownloadList);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "H_Home";
            this.Size = new System.Drawing.Size(1890, 729);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lb_Download;
        private NewPCLink.H_DownloadList uC_DownloadList;
    }
}
