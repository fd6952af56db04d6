namespace NewPCLink.LogBook
{
    partial class L_Edit
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該公開 Managed 資源則為 true，否則為 false。</param>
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
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.uC_Edit_Group11 = new NewPCLink.LogBook.L_Edit_Group1();
            this.uC_Edit_Group21 = new NewPCLink.LogBook.L_Edit_Group2(L_Edit_Group2.whoUse.Record);
            this.pictureBoxInfo = new System.Windows.Forms.PictureBox();
            this.lab_Reference = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Helvetica LT Std", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.AutoSize = false;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(1887, 77);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImage = global::NewPCLink.Properties.Resources.L_Previous;
            this.pictureBox1.Location = new System.Drawing.Point(33, 33);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(34, 54);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImage = global::NewPCLink.Properties.Resources.H_ok_click;
            this.pictureBox2.Location = new System.Drawing.Point(833, 615);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(221, 91);
            this.pictureBox2.TabIndex = 2;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // pictureBoxInfo
            // 
            this.pictureBoxInfo.BackgroundImage = global::NewPCLink.Properties.Resources.L_Info;
            this.pictureBoxInfo.Location = new System.Drawing.Point(212, 540);
            this.pictureBoxInfo.Name = "pictureBoxInfo";
            this.pictureBoxInfo.Size = new System.Drawing.Size(42, 42);
            this.pictureBoxInfo.TabIndex = 3;
            this.pictureBoxInfo.TabStop = false;
            this.pictureBoxInfo.Click += new System.EventHandler(this.pictureBoxInfo_Click);
            // 
            // lab_Reference
            // 
            this.lab_Reference.Font = new System.Drawing.Font("Helvetica LT Std", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab_Reference.AutoSize = false;
            this.lab_Reference.Location = new System.Drawing.Point(272, 537);
            this.lab_Reference.Name = "label1";
            this.lab_Reference.Size = new System.Drawing.Size(800, 85);
            this.lab_Reference.TabIndex = 0;
            this.lab_Reference.Text = "label1";
            this.lab_Reference.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // uC_Edit_Group11
            // 
            this.uC_Edit_Group11.BackColor = System.Drawing.Color.Transparent;
            this.uC_Edit_Group11.BackgroundImage = global::NewPCLink.Properties.Resources.L_Edit_Group1;
            this.uC_Edit_Group11.Font = new System.Drawing.Font("Helvetica LT Std", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uC_Edit_Group11.Location = new System.Drawing.Point(173, 169);
            this.uC_Edit_Group11.Margin = new System.Windows.Forms.Padding(6);
            this.uC_Edit_Group11.Name = "uC_Edit_Group11";
            this.uC_Edit_Group11.Size = new System.Drawing.Size(757, 360);
            this.uC_Edit_Group11.TabIndex = 3;
            // 
            // uC_Edit_Group21
            // 
            this.uC_Edit_Group21.Font = new System.Drawing.Font("Helvetica LT Std", 8.999999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uC_Edit_Group21.Location = new System.Drawing.Point(960, 169);
            this.uC_Edit_Group21.Name = "uC_Edit_Group21";
            this.uC_Edit_Group21.Size = new System.Drawing.Size(757, 360);
            this.uC_Edit_Group21.TabIndex = 4;
            // 
            // UC_Edit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.uC_Edit_Group21);
            this.Controls.Add(this.uC_Edit_Group11);
            this.Controls.Add(this.pictureBoxInfo);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lab_Reference);
            this.Font = new System.Drawing.Font("Helvetica LT Std", 8.999999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UC_Edit";
            this.Size = new System.Drawing.Size(1890, 729);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private L_Edit_Group1 uC_Edit_Group11;
        private L_Edit_Group2 uC_Edit_Group21;
        private System.Windows.Forms.PictureBox pictureBoxInfo;
        private System.Windows.Forms.Label lab_Reference;
    }
}
