namespace NewPCLink.LogBook
{
    partial class L_Edit_Group1
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private bool bX;
        private bool bAC;
        private bool bPC;
        private bool bExercise;
        private bool bFasting;
        private bool bBedTime;
        private bool bCarbs;
        private bool bInsulin;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pb_1;
        private System.Windows.Forms.PictureBox pb_2;
        private System.Windows.Forms.PictureBox pb_3;
        private System.Windows.Forms.PictureBox pb_4;
        private System.Windows.Forms.PictureBox pb_5;
        private System.Windows.Forms.PictureBox pb_6;
        private System.Windows.Forms.Label lab_1;
        private System.Windows.Forms.Label lab_2;
        private System.Windows.Forms.Label lab_3;
        private System.Windows.Forms.Label lab_4;
        private System.Windows.Forms.Label lab_5;
        private System.Windows.Forms.Label lab_6;
        private L_image_label uC_image_label1;
        private L_image_label uC_image_label2;
        private System.Windows.Forms.ToolTip tooltip_1 = new System.Windows.Forms.ToolTip();
        private L_Label_1 uC_Label_11;
        private L_Label_1 uC_Label_12;
        private L_Label_1 uC_Label_13;
        private System.Windows.Forms.PictureBox pb_Bolus;
        private System.Windows.Forms.ToolTip toolTip1;
        private L_Label_1 uC_Label_Tag2;
        private L_Label_1 uC_Label_Value2;
        private L_Label_1 uC_Label_Para2;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置][，則為 true，否則為 false。</param>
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
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.pb_1 = new System.Windows.Forms.PictureBox();
            this.pb_2 = new System.Windows.Forms.PictureBox();
            this.pb_3 = new System.Windows.Forms.PictureBox();
            this.pb_4 = new System.Windows.Forms.PictureBox();
            this.pb_5 = new System.Windows.Forms.PictureBox();
            this.pb_6 = new System.Windows.Forms.PictureBox();
            this.lab_1 = new System.Windows.Forms.Label();
            this.lab_2 = new System.Windows.Forms.Label();
            this.lab_3 = new System.Windows.Forms.Label();
            this.lab_4 = new System.Windows.Forms.Label();
            this.lab_5 = new System.Windows.Forms.Label();
            this.lab_6 = new System.Windows.Forms.Label();
            this.pb_Bolus = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.uC_Label_13 = new NewPCLink.LogBook.L_Label_1();
            this.uC_Label_12 = new NewPCLink.LogBook.L_Label_1();
            this.uC_Label_11 = new NewPCLink.LogBook.L_Label_1();
            this.uC_image_label2 = new NewPCLink.LogBook.L_image_label();
            this.uC_image_label1 = new NewPCLink.LogBook.L_image_label();
            this.uC_Label_Tag2 = new NewPCLink.LogBook.L_Label_1();
            this.uC_Label_Value2 = new NewPCLink.LogBook.L_Label_1();
            this.uC_Label_Para2 = new NewPCLink.LogBook.L_Label_1();
            ((System.ComponentModel.ISupportInitialize)(this.pb_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Bolus)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Helvetica LT Std", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 205);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(751, 40);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // pb_1
            // 
            this.pb_1.BackgroundImage = global::NewPCLink.Properties.Resources.L_Omit_D;
            this.pb_1.Location = new System.Drawing.Point(40, 248);
            this.pb_1.Name = "pb_1";
            this.pb_1.Size = new System.Drawing.Size(105, 57);
            this.pb_1.TabIndex = 1;
            this.pb_1.TabStop = false;
            this.pb_1.Click += new System.EventHandler(this.pb_Click);
            this.pb_1.MouseEnter += new System.EventHandler(this.pb_MouseEnter);
            this.pb_1.MouseLeave += new System.EventHandler(this.pb_MouseLeave);
            // 
            // pb_2
            // 
            this.pb_2.BackgroundImage = global::NewPCLink.Properties.Resources.S_AC;
            this.pb_2.Location = new System.Drawing.Point(154, 248);
            this.pb_2.Name = "pb_2";
            this.pb_2.Size = new System.Drawing.Size(105, 57);
            this.pb_2.TabIndex = 1;
            this.pb_2.TabStop = false;
            this.pb_2.Click += new System.EventHandler(this.pb_Click);
            this.pb_2.MouseEnter += new System.EventHandler(this.pb_MouseEnter);
            this.pb_2.MouseLeave += new System.EventHandler(this.pb_MouseLeave);
            // 
            // pb_3
            // 
            this.pb_3.BackgroundImage = global::NewPCLink.Properties.Resources.S_PC;
            this.pb_3.Location = new System.Drawing.Point(268, 248);
            this.pb_3.Name = "pb_3";
            this.pb_3.Size = new System.Drawing.Size(105, 57);
            this.pb_3.TabIndex = 1;
            this.pb_3.TabStop = false;
            this.pb_3.Click += new System.EventHandler(this.pb_Click);
            this.pb_3.MouseEnter += new System.EventHandler(this.pb_MouseEnter);
            this.pb_3.MouseLeave += new System.EventHandler(this.pb_MouseLeave);
            // 
            // pb_4
            // 
            this.pb_4.BackgroundImage = global::NewPCLink.Properties.Resources.S_Exercise;
            this.pb_4.Location = new System.Drawing.Point(382, 248);
            this.pb_4.Name = "pb_4";
            this.pb_4.Size = new System.Drawing.Size(105, 57);
            this.pb_4.TabIndex = 1;
            this.pb_4.TabStop = false;
            this.pb_4.Click += new System.EventHandler(this.pb_Click);
            this.pb_4.MouseEnter += new System.EventHandler(this.pb_MouseEnter);
            this.pb_4.MouseLeave += new System.EventHandler(this.pb_MouseLeave);
            // 
            // pb_5
            // 
            this.pb_5.BackgroundImage = global::NewPCLink.Properties.Resources.S_Fasting;
            this.pb_5.Location = new System.Drawing.Point(496, 248);
            this.pb_5.Name = "pb_5";
            this.pb_5.Size = new System.Drawing.Size(105, 57);
            this.pb_5.TabIndex = 1;
            this.pb_5.TabStop = false;
            this.pb_5.Click += new System.EventHandler(this.pb_Click);
            this.pb_5.MouseEnter += new System.EventHandler(this.pb_MouseEnter);
            this.pb_5.MouseLeave += new System.EventHandler(this.pb_MouseLeave);
            // 
            // pb_6
            // 
            this.pb_6.BackgroundImage = global::NewPCLink.Properties.Resources.S_BedTime;
            this.pb_6.Location = new System.Drawing.Point(610, 248);
            this.pb_6.Name = "pb_6";
            this.pb_6.Size = new System.Drawing.Size(105, 57);
            this.pb_6.TabIndex = 1;
            this.pb_6.TabStop = false;
            this.pb_6.Click += new System.EventHandler(this.pb_Click);
            this.pb_6.MouseEnter += new System.EventHandler(this.pb_MouseEnter);
            this.pb_6.MouseLeave += new System.EventHandler(this.pb_MouseLeave);
            // 
            // lab_1
            // 
            this.lab_1.Location = new System.Drawing.Point(23, 317);
            this.lab_1.Name = "lab_1";
            this.lab_1.Size = new System.Drawing.Size(140, 32);
            this.lab_1.TabIndex = 2;
            this.lab_1.Text = "label2";
            this.lab_1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lab_2
            // 
            this.lab_2.Location = new System.Drawing.Point(137, 317);
            this.lab_2.Name = "lab_2";
            this.lab_2.Size = new System.Drawing.Size(140, 32);
            this.lab_2.TabIndex = 2;
            this.lab_2.Text = "label2";
            this.lab_2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lab_3
            // 
            this.lab_3.Location = new System.Drawing.Point(251, 317);
            this.lab_3.Name = "lab_3";
            this.lab_3.Size = new System.Drawing.Size(140, 32);
            this.lab_3.TabIndex = 2;
            this.lab_3.Text = "label2";
            this.lab_3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lab_4
            // 
            this.lab_4.Location = new System.Drawing.Point(365, 317);
            this.lab_4.Name = "lab_4";
            this.lab_4.Size = new System.Drawing.Size(140, 32);
            this.lab_4.TabIndex = 2;
            this.lab_4.Text = "label2";
            this.lab_4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lab_5
            // 
            this.lab_5.Location = new System.Drawing.Point(479, 317);
            this.lab_5.Name = "lab_5";
            this.lab_5.Size = new System.Drawing.Size(140, 32);
            this.lab_5.TabIndex = 2;
            this.lab_5.Text = "label2";
            this.lab_5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lab_6
            // 
            this.lab_6.Location = new System.Drawing.Point(593, 317);
            this.lab_6.Name = "lab_6";
            this.lab_6.Size = new System.Drawing.Size(140, 32);
            this.lab_6.TabIndex = 2;
            this.lab_6.Text = "label2";
            this.lab_6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pb_Bolus
            // 
            this.pb_Bolus.BackgroundImage = global::NewPCLink.Properties.Resources.L_Bolus;
            this.pb_Bolus.Location = new System.Drawing.Point(530, 30);
            this.pb_Bolus.Name = "pb_Bolus";
            this.pb_Bolus.Size = new System.Drawing.Size(185, 57);
            this.pb_Bolus.TabIndex = 5;
            this.pb_Bolus.TabStop = false;
            this.pb_Bolus.Click += new System.EventHandler(this.pb_Bolus_Click);
            // 
            // uC_Label_13
            // 
            this.uC_Label_13.BackColor = System.Drawing.Color.Silver;
            this.uC_Label_13.Font = new System.Drawing.Font("Helvetica LT Std", 8.999999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uC_Label_13.Location = new System.Drawing.Point(515, 99);
            this.uC_Label_13.Name = "uC_Label_13";
            this.uC_Label_13.Size = new System.Drawing.Size(200, 57);
            this.uC_Label_13.TabIndex = 4;
            // 
            // uC_Label_12
            // 
            this.uC_Label_12.BackColor = System.Drawing.Color.Silver;
            this.uC_Label_12.Font = new System.Drawing.Font("Helvetica LT Std", 8.999999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uC_Label_12.Location = new System.Drawing.Point(242, 99);
            this.uC_Label_12.Name = "uC_Label_12";
            this.uC_Label_12.Size = new System.Drawing.Size(271, 57);
            this.uC_Label_12.TabIndex = 4;
            // 
            // uC_Label_11
            // 
            this.uC_Label_11.BackColor = System.Drawing.Color.Silver;
            this.uC_Label_11.Font = new System.Drawing.Font("Helvetica LT Std", 8.999999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uC_Label_11.Location = new System.Drawing.Point(40, 99);
            this.uC_Label_11.Name = "uC_Label_11";
            this.uC_Label_11.Size = new System.Drawing.Size(200, 57);
            this.uC_Label_11.TabIndex = 4;
            // 
            // uC_image_label2
            // 
            this.uC_image_label2.Location = new System.Drawing.Point(287, 35);
            this.uC_image_label2.Name = "uC_image_label2";
            this.uC_image_label2.Size = new System.Drawing.Size(200, 52);
            this.uC_image_label2.TabIndex = 3;
            this.uC_image_label2.Load += new System.EventHandler(this.uC_image_label1_Load);
            // 
            // uC_image_label1
            // 
            this.uC_image_label1.Location = new System.Drawing.Point(64, 35);
            this.uC_image_label1.Name = "uC_image_label1";
            this.uC_image_label1.Size = new System.Drawing.Size(200, 52);
            this.uC_image_label1.TabIndex = 3;
            this.uC_image_label1.Load += new System.EventHandler(this.uC_image_label1_Load);
            // 
            // uC_Label_Tag2
            // 
            this.uC_Label_Tag2.BackColor = System.Drawing.Color.Silver;
            this.uC_Label_Tag2.Font = new System.Drawing.Font("Helvetica LT Std", 8.999999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uC_Label_Tag2.Location = new System.Drawing.Point(515, 157);
            this.uC_Label_Tag2.Name = "uC_Label_Tag2";
            this.uC_Label_Tag2.Size = new System.Drawing.Size(200, 57);
            this.uC_Label_Tag2.TabIndex = 6;
            // 
            // uC_Label_Value2
            // 
            this.uC_Label_Value2.BackColor = System.Drawing.Color.Silver;
            this.uC_Label_Value2.Font = new System.Drawing.Font("Helvetica LT Std", 8.999999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uC_Label_Value2.Location = new System.Drawing.Point(242, 157);
            this.uC_Label_Value2.Name = "uC_Label_Value2";
            this.uC_Label_Value2.Size = new System.Drawing.Size(271, 57);
            this.uC_Label_Value2.TabIndex = 7;
            // 
            // uC_Label_Para2
            // 
            this.uC_Label_Para2.BackColor = System.Drawing.Color.Silver;
            this.uC_Label_Para2.Font = new System.Drawing.Font("Helvetica LT Std", 8.999999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uC_Label_Para2.Location = new System.Drawing.Point(40, 157);
            this.uC_Label_Para2.Name = "uC_Label_Para2";
            this.uC_Label_Para2.Size = new System.Drawing.Size(200, 57);
            this.uC_Label_Para2.TabIndex = 8;
            // 
            // L_Edit_Group1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::NewPCLink.Properties.Resources.L_Edit_Group1;
            this.Controls.Add(this.uC_Label_Tag2);
            this.Controls.Add(this.uC_Label_Value2);
            this.Controls.Add(this.uC_Label_Para2);
            this.Controls.Add(this.pb_Bolus);
            this.Controls.Add(this.uC_Label_13);
            this.Controls.Add(this.uC_Label_12);
            this.Controls.Add(this.uC_Label_11);
            this.Controls.Add(this.uC_image_label2);
            this.Controls.Add(this.uC_image_label1);
            this.Controls.Add(this.lab_6);
            this.Controls.Add(this.lab_5);
            this.Controls.Add(this.lab_3);
            this.Controls.Add(this.lab_4);
            this.Controls.Add(this.lab_2);
            this.Controls.Add(this.lab_1);
            this.Controls.Add(this.pb_6);
            this.Controls.Add(this.pb_5);
            this.Controls.Add(this.pb_4);
            this.Controls.Add(this.pb_3);
            this.Controls.Add(this.pb_2);
            this.Controls.Add(this.pb_1);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Helvetica LT Std", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "L_Edit_Group1";
            this.Size = new System.Drawing.Size(757, 360);
            ((System.ComponentModel.ISupportInitialize)(this.pb_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Bolus)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
