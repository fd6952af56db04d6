namespace NewPCLink.Setting
{
    partial class ST_Main
    {
        #region [Windows フォーム デザイナーで生成されたコード]

        /// <summary >
        /// デザイナー サポートに必要なメソッドです。 このメソッドの内容を変更しないでください。
        /// </ summary>
        private void InitializeComponent()
        {
            this.p_Result = new System.Windows.Forms.Panel();
            this.g_Capture1 = new NewPCLink.General.G_Capture();
            this.SuspendLayout();
            // 
            // p_Result
            // 
            this.p_Result.Location = new System.Drawing.Point(0, 0);
            this.p_Result.Margin = new System.Windows.Forms.Padding(0);
            this.p_Result.Name = "p_Result";
            this.p_Result.Size = new System.Drawing.Size(1890, 729);
            this.p_Result.TabIndex = 0;
            // 
            // g_Capture1
            // 
            this.g_Capture1.Location = new System.Drawing.Point(1776, 626);
            this.g_Capture1.Name = "g_Capture1";
            this.g_Capture1.Size = new System.Drawing.Size(81, 81);
            this.g_Capture1.TabIndex = 1;
            // 
            // ST_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.g_Capture1);
            this.Controls.Add(this.p_Result);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ST_Main";
            this.Size = new System.Drawing.Size(1890, 729);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel p_Result;
        private NewPCLink.General.G_Capture g_Capture1;
    }
}
