namespace NewPCLink.HOME
{
    partial class H_MsgMain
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
            this.dgv_Msg = new System.Windows.Forms.DataGridView();
            this.col_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Msg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Delete = new System.Windows.Forms.DataGridViewImageColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Msg)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv_Msg
            // 
            this.dgv_Msg.AllowUserToAddRows = false;
            this.dgv_Msg.AllowUserToDeleteRows = false;
            this.dgv_Msg.AllowUserToResizeRows = false;
            this.dgv_Msg.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_Msg.BackgroundColor = System.Drawing.Color.White;
            this.dgv_Msg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgv_Msg.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgv_Msg.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgv_Msg.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_Date,
            this.col_Msg,
            this.col_Delete});
            this.dgv_Msg.EnableHeadersVisualStyles = false;
            this.dgv_Msg.Location = new System.Drawing.Point(60, 40);
            this.dgv_Msg.MultiSelect = false;
            this.dgv_Msg.Name = "dgv_Msg";
            this.dgv_Msg.ReadOnly = true;
            this.dgv_Msg.RowHeadersVisible = false;
            this.dgv_Msg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_Msg.Size = new System.Drawing.Size(1770, 650);
            this.dgv_Msg.TabIndex = 0;
            this.dgv_Msg.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_Msg_CellClick);
            // 
            // col_Date
            // 
            this.col_Date.FillWeight = 25F;
            this.col_Date.Name = "col_Date";
            this.col_Date.ReadOnly = true;
            this.col_Date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col_Msg
            // 
            this.col_Msg.FillWeight = 70F;
            this.col_Msg.HeaderText = " ";
            this.col_Msg.Name = "col_Msg";
            this.col_Msg.ReadOnly = true;
            this.col_Msg.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col_Delete
            // 
            this.col_Delete.FillWeight = 5F;
            this.col_Delete.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.col_Delete.HeaderText = " ";
            this.col_Delete.Name = "col_Delete";
            this.col_Delete.ReadOnly = true;
            // 
            // H_MsgMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.dgv_Msg);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "H_MsgMain";
            this.Size = new System.Drawing.Size(1890, 729);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Msg)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgv_Msg;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Msg;
        private System.Windows.Forms.DataGridViewImageColumn col_Delete;
    }
}
