namespace NewPCLink.Setting
{
    partial class ST_Bolus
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
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.rtb_Comment = new System.Windows.Forms.RichTextBox();
            this.pb_click_ok = new System.Windows.Forms.PictureBox();
            this.pb_Comment = new System.Windows.Forms.PictureBox();
            this.p_Bolus = new System.Windows.Forms.Panel();
            this.utb_Target = new NewPCLink.General.UC_MultipleTexbox();
            this.utb_Carbotydrate = new NewPCLink.General.UC_MultipleTexbox();
            this.utb_ISF = new NewPCLink.General.UC_MultipleTexbox();
            this.utb_Duration = new NewPCLink.General.UC_MultipleTexbox();
            this.utb_Maximum = new NewPCLink.General.UC_MultipleTexbox();
            this.pb_Bolus_click = new System.Windows.Forms.PictureBox();
            this.l_mgdl = new System.Windows.Forms.Label();
            this.l_gu = new System.Windows.Forms.Label();
            this.l_mgdlu = new System.Windows.Forms.Label();
            this.l_hr = new System.Windows.Forms.Label();
            this.l_units = new System.Windows.Forms.Label();
            this.l_Target = new System.Windows.Forms.Label();
            this.l_Carbohydrate = new System.Windows.Forms.Label();
            this.l_ISF = new System.Windows.Forms.Label();
            this.l_Duration = new System.Windows.Forms.Label();
            this.l_Maximum = new System.Windows.Forms.Label();
            this.pl_Comment = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pb_click_ok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Comment)).BeginInit();
            this.p_Bolus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Bolus_click)).BeginInit();
            this.pl_Comment.SuspendLayout();
            this.SuspendLayout();
            // 
            // rtb_Comment
            // 
            this.rtb_Comment.BackColor = System.Drawing.SystemColors.Control;
            this.rtb_Comment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtb_Comment.CausesValidation = false;
            this.rtb_Comment.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.rtb_Comment.Location = new System.Drawing.Point(782, 198);
            this.rtb_Comment.Margin = new System.Windows.Forms.Padding(2);
            this.rtb_Comment.Name = "rtb_Comment";
            this.rtb_Comment.ReadOnly = true;
            this.rtb_Comment.Size = new System.Drawing.Size(538, 249);
            this.rtb_Comment.TabIndex = 5;
            this.rtb_Comment.TabStop = false;
            this.rtb_Comment.Text = "";
            // 
            // pb_click_ok
            // 
            this.pb_click_ok.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_click_ok.Location = new System.Drawing.Point(458, 638);
            this.pb_click_ok.Margin = new System.Windows.Forms.Padding(2);
            this.pb_click_ok.Name = "pb_click_ok";
            this.pb_click_ok.Size = new System.Drawing.Size(241, 99);
            this.pb_click_ok.TabIndex = 27;
            this.pb_click_ok.TabStop = false;
            this.pb_click_ok.Click += new System.EventHandler(this.pb_Ok_Click);
            // 
            // pb_Comment
            // 
            this.pb_Comment.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_Comment.Location = new System.Drawing.Point(766, 181);
            this.pb_Comment.Margin = new System.Windows.Forms.Padding(2);
            this.pb_Comment.Name = "pb_Comment";
            this.pb_Comment.Size = new System.Drawing.Size(570, 286);
            this.pb_Comment.TabIndex = 26;
            this.pb_Comment.TabStop = false;
            // 
            // p_Bolus
            // 
            this.p_Bolus.BackgroundImage = global::NewPCLink.Properties.Resources.ST_BolusPanel;
            this.p_Bolus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.p_Bolus.Controls.Add(this.utb_Target);
            this.p_Bolus.Controls.Add(this.utb_Carbotydrate);
            this.p_Bolus.Controls.Add(this.utb_ISF);
            this.p_Bolus.Controls.Add(this.utb_Duration);
            this.p_Bolus.Controls.Add(this.utb_Maximum);
            this.p_Bolus.Controls.Add(this.pb_Bolus_click);
            this.p_Bolus.Controls.Add(this.l_mgdl);
            this.p_Bolus.Controls.Add(this.l_gu);
            this.p_Bolus.Controls.Add(this.l_mgdlu);
            this.p_Bolus.Controls.Add(this.l_hr);
            this.p_Bolus.Controls.Add(this.l_units);
            this.p_Bolus.Controls.Add(this.l_Target);
            this.p_Bolus.Controls.Add(this.l_Carbohydrate);
            this.p_Bolus.Controls.Add(this.l_ISF);
            this.p_Bolus.Controls.Add(this.l_Duration);
            this.p_Bolus.Controls.Add(this.l_Maximum);
            this.p_Bolus.Location = new System.Drawing.Point(24, 62);
            this.p_Bolus.Margin = new System.Windows.Forms.Padding(2);
            this.p_Bolus.Name = "p_Bolus";
            this.p_Bolus.Size = new System.Drawing.Size(649, 405);
            this.p_Bolus.TabIndex = 0;
            // 
            // utb_Target
            // 
            this.utb_Target.Location = new System.Drawing.Point(224, 265);
            this.utb_Target.Margin = new System.Windows.Forms.Padding(0);
            this.utb_Target.Name = "utb_Target";
            this.utb_Target.Size = new System.Drawing.Size(101, 33);
            this.utb_Target.TabIndex = 35;
            this.utb_Target.Leave += new System.EventHandler(this.utb_Target_Leave);
            // 
            // utb_Carbotydrate
            // 
            this.utb_Carbotydrate.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.utb_Carbotydrate.Location = new System.Drawing.Point(224, 201);
            this.utb_Carbotydrate.Margin = new System.Windows.Forms.Padding(0);
            this.utb_Carbotydrate.Name = "utb_Carbotydrate";
            this.utb_Carbotydrate.Size = new System.Drawing.Size(101, 33);
            this.utb_Carbotydrate.TabIndex = 34;
            this.utb_Carbotydrate.Leave += new System.EventHandler(this.utb_Carbotydrate_Leave);
            // 
            // utb_ISF
            // 
            this.utb_ISF.Location = new System.Drawing.Point(224, 143);
            this.utb_ISF.Margin = new System.Windows.Forms.Padding(0);
            this.utb_ISF.Name = "utb_ISF";
            this.utb_ISF.Size = new System.Drawing.Size(101, 33);
            this.utb_ISF.TabIndex = 33;
            this.utb_ISF.Leave += new System.EventHandler(this.utb_ISF_Leave);
            // 
            // utb_Duration
            // 
            this.utb_Duration.Location = new System.Drawing.Point(219, 84);
            this.utb_Duration.Margin = new System.Windows.Forms.Padding(0);
            this.utb_Duration.Name = "utb_Duration";
            this.utb_Duration.Size = new System.Drawing.Size(101, 33);
            this.utb_Duration.TabIndex = 32;
            this.utb_Duration.Leave += new System.EventHandler(this.utb_Duration_Leave);
            // 
            // utb_Maximum
            // 
            this.utb_Maximum.Location = new System.Drawing.Point(220, 30);
            this.utb_Maximum.Margin = new System.Windows.Forms.Padding(0);
            this.utb_Maximum.Name = "utb_Maximum";
            this.utb_Maximum.Size = new System.Drawing.Size(133, 51);
            this.utb_Maximum.TabIndex = 31;
            this.utb_Maximum.Leave += new System.EventHandler(this.utb_Maximum_Leave);
            // 
            // pb_Bolus_click
            // 
            this.pb_Bolus_click.BackColor = System.Drawing.Color.Transparent;
            this.pb_Bolus_click.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_Bolus_click.Location = new System.Drawing.Point(230, 318);
            this.pb_Bolus_click.Margin = new System.Windows.Forms.Padding(2);
            this.pb_Bolus_click.Name = "pb_Bolus_click";
            this.pb_Bolus_click.Size = new System.Drawing.Size(179, 58);
            this.pb_Bolus_click.TabIndex = 25;
            this.pb_Bolus_click.TabStop = false;
            this.pb_Bolus_click.Click += new System.EventHandler(this.pb_Bolus_click_Click);
            // 
            // l_mgdl
            // 
            this.l_mgdl.AutoSize = true;
            this.l_mgdl.BackColor = System.Drawing.Color.Transparent;
            this.l_mgdl.Location = new System.Drawing.Point(388, 248);
            this.l_mgdl.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_mgdl.Name = "l_mgdl";
            this.l_mgdl.Size = new System.Drawing.Size(39, 12);
            this.l_mgdl.TabIndex = 24;
            this.l_mgdl.Text = "label15";
            // 
            // l_gu
            // 
            this.l_gu.AutoSize = true;
            this.l_gu.Location = new System.Drawing.Point(388, 201);
            this.l_gu.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_gu.Name = "l_gu";
            this.l_gu.Size = new System.Drawing.Size(39, 12);
            this.l_gu.TabIndex = 23;
            this.l_gu.Text = "label14";
            // 
            // l_mgdlu
            // 
            this.l_mgdlu.AutoSize = true;
            this.l_mgdlu.Location = new System.Drawing.Point(388, 150);
            this.l_mgdlu.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_mgdlu.Name = "l_mgdlu";
            this.l_mgdlu.Size = new System.Drawing.Size(39, 12);
            this.l_mgdlu.TabIndex = 22;
            this.l_mgdlu.Text = "label13";
            // 
            // l_hr
            // 
            this.l_hr.AutoSize = true;
            this.l_hr.Location = new System.Drawing.Point(388, 105);
            this.l_hr.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_hr.Name = "l_hr";
            this.l_hr.Size = new System.Drawing.Size(39, 12);
            this.l_hr.TabIndex = 21;
            this.l_hr.Text = "label12";
            // 
            // l_units
            // 
            this.l_units.AutoSize = true;
            this.l_units.Location = new System.Drawing.Point(393, 62);
            this.l_units.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_units.Name = "l_units";
            this.l_units.Size = new System.Drawing.Size(39, 12);
            this.l_units.TabIndex = 20;
            this.l_units.Text = "label11";
            // 
            // l_Target
            // 
            this.l_Target.AutoSize = true;
            this.l_Target.Location = new System.Drawing.Point(112, 236);
            this.l_Target.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Target.Name = "l_Target";
            this.l_Target.Size = new System.Drawing.Size(33, 12);
            this.l_Target.TabIndex = 4;
            this.l_Target.Text = "label5";
            // 
            // l_Carbohydrate
            // 
            this.l_Carbohydrate.AutoSize = true;
            this.l_Carbohydrate.Location = new System.Drawing.Point(112, 188);
            this.l_Carbohydrate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Carbohydrate.Name = "l_Carbohydrate";
            this.l_Carbohydrate.Size = new System.Drawing.Size(33, 12);
            this.l_Carbohydrate.TabIndex = 3;
            this.l_Carbohydrate.Text = "label4";
            // 
            // l_ISF
            // 
            this.l_ISF.AutoSize = true;
            this.l_ISF.Location = new System.Drawing.Point(112, 150);
            this.l_ISF.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_ISF.Name = "l_ISF";
            this.l_ISF.Size = new System.Drawing.Size(33, 12);
            this.l_ISF.TabIndex = 2;
            this.l_ISF.Text = "label3";
            // 
            // l_Duration
            // 
            this.l_Duration.AutoSize = true;
            this.l_Duration.Location = new System.Drawing.Point(112, 102);
            this.l_Duration.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Duration.Name = "l_Duration";
            this.l_Duration.Size = new System.Drawing.Size(33, 12);
            this.l_Duration.TabIndex = 1;
            this.l_Duration.Text = "label2";
            // 
            // l_Maximum
            // 
            this.l_Maximum.AutoSize = true;
            this.l_Maximum.Location = new System.Drawing.Point(112, 69);
            this.l_Maximum.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Maximum.Name = "l_Maximum";
            this.l_Maximum.Size = new System.Drawing.Size(33, 12);
            this.l_Maximum.TabIndex = 0;
            this.l_Maximum.Text = "label1";
            // 
            // pl_Comment
            // 
            this.pl_Comment.Controls.Add(this.rtb_Comment);
            this.pl_Comment.Location = new System.Drawing.Point(782, 192);
            this.pl_Comment.Name = "pl_Comment";
            this.pl_Comment.Size = new System.Drawing.Size(538, 263);
            this.pl_Comment.TabIndex = 0;
            // 
            // ST_Bolus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pl_Comment);
            this.Controls.Add(this.pb_click_ok);
            this.Controls.Add(this.pb_Comment);
            this.Controls.Add(this.p_Bolus);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ST_Bolus";
            this.Size = new System.Drawing.Size(1890, 729);
            ((System.ComponentModel.ISupportInitialize)(this.pb_click_ok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Comment)).EndInit();
            this.p_Bolus.ResumeLayout(false);
            this.p_Bolus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Bolus_click)).EndInit();
            this.pl_Comment.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel p_Bolus;
        private System.Windows.Forms.Label l_mgdl;
        private System.Windows.Forms.Label l_gu;
        private System.Windows.Forms.Label l_mgdlu;
        private System.Windows.Forms.Label l_hr;
        private System.Windows.Forms.Label l_units;
        private System.Windows.Forms.Label l_Target;
        private System.Windows.Forms.Label l_Carbohydrate;
        private System.Windows.Forms.Label l_ISF;
        private System.Windows.Forms.Label l_Duration;
        private System.Windows.Forms.Label l_Maximum;
        private System.Windows.Forms.PictureBox pb_Bolus_click;
        private System.Windows.Forms.PictureBox pb_Comment;
        private System.Windows.Forms.PictureBox pb_click_ok;
        private System.Windows.Forms.RichTextBox rtb_Comment;
        private NewPCLink.General.UC_MultipleTexbox utb_Maximum;
        private NewPCLink.General.UC_MultipleTexbox utb_Target;
        private NewPCLink.General.UC_MultipleTexbox utb_Carbotydrate;
        private NewPCLink.General.UC_MultipleTexbox utb_ISF;
        private NewPCLink.General.UC_MultipleTexbox utb_Duration;
        private System.Windows.Forms.Panel pl_Comment;
    }
}
