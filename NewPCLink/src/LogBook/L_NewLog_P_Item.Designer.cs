namespace NewPCLink.LogBook
{
    partial class L_NewLog_P_Item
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.p_Item = new System.Windows.Forms.Panel();
            this.mtb_symbol = new System.Windows.Forms.MaskedTextBox();
            this.l_unit = new System.Windows.Forms.Label();
            this.pb_Time = new System.Windows.Forms.PictureBox();
            this.pb_Clendar = new System.Windows.Forms.PictureBox();
            this.pb_Commend = new System.Windows.Forms.PictureBox();
            this.pb_cb2 = new System.Windows.Forms.PictureBox();
            this.pb_cb1 = new System.Windows.Forms.PictureBox();
            this.l_Title = new System.Windows.Forms.Label();
            this.pb_Icon = new System.Windows.Forms.PictureBox();
            this.maskedTimeTextBox1 = new NewPCLink.General.MaskedTimeTextBox();
            this.mtb_Date = new NewPCLink.General.MaskedDateTextBox();
            this.ucb_cb3 = new NewPCLink.General.UC_Combobox2();
            this.utb_Type = new NewPCLink.General.UC_MultipleTexbox();
            this.utb_NO4 = new NewPCLink.General.UC_MultipleTexbox();
            this.p_Item.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Time)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Clendar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Commend)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_cb2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_cb1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Icon)).BeginInit();
            this.SuspendLayout();
            // 
            // p_Item
            // 
            this.p_Item.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.p_Item.Controls.Add(this.mtb_symbol);
            this.p_Item.Controls.Add(this.maskedTimeTextBox1);
            this.p_Item.Controls.Add(this.mtb_Date);
            this.p_Item.Controls.Add(this.ucb_cb3);
            this.p_Item.Controls.Add(this.utb_Type);
            this.p_Item.Controls.Add(this.l_unit);
            this.p_Item.Controls.Add(this.pb_Time);
            this.p_Item.Controls.Add(this.pb_Clendar);
            this.p_Item.Controls.Add(this.pb_Commend);
            this.p_Item.Controls.Add(this.pb_cb2);
            this.p_Item.Controls.Add(this.pb_cb1);
            this.p_Item.Controls.Add(this.l_Title);
            this.p_Item.Controls.Add(this.pb_Icon);
            this.p_Item.Controls.Add(this.utb_NO4);
            this.p_Item.Location = new System.Drawing.Point(0, 0);
            this.p_Item.Name = "p_Item";
            this.p_Item.Size = new System.Drawing.Size(350, 389);
            this.p_Item.TabIndex = 0;
            // 
            // mtb_symbol
            // 
            this.mtb_symbol.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mtb_symbol.Location = new System.Drawing.Point(181, 123);
            this.mtb_symbol.Name = "mtb_symbol";
            this.mtb_symbol.Size = new System.Drawing.Size(100, 15);
            this.mtb_symbol.TabIndex = 30;
            this.mtb_symbol.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mtb_symbol_KeyDown);
            this.mtb_symbol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mtb_symbol_KeyPress);
            this.mtb_symbol.Leave += new System.EventHandler(this.mtb_symbol_Leave);
            // 
            // l_unit
            // 
            this.l_unit.AutoSize = true;
            this.l_unit.BackColor = System.Drawing.Color.White;
            this.l_unit.Location = new System.Drawing.Point(232, 336);
            this.l_unit.Name = "l_unit";
            this.l_unit.Size = new System.Drawing.Size(0, 12);
            this.l_unit.TabIndex = 17;
            // 
            // pb_Time
            // 
            this.pb_Time.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_Time.Location = new System.Drawing.Point(31, 123);
            this.pb_Time.Name = "pb_Time";
            this.pb_Time.Size = new System.Drawing.Size(31, 31);
            this.pb_Time.TabIndex = 12;
            this.pb_Time.TabStop = false;
            this.pb_Time.Click += new System.EventHandler(this.pb_cb2_Click);
            // 
            // pb_Clendar
            // 
            this.pb_Clendar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_Clendar.Location = new System.Drawing.Point(31, 64);
            this.pb_Clendar.Name = "pb_Clendar";
            this.pb_Clendar.Size = new System.Drawing.Size(38, 32);
            this.pb_Clendar.TabIndex = 11;
            this.pb_Clendar.TabStop = false;
            this.pb_Clendar.Click += new System.EventHandler(this.pb_cb1_Click);
            // 
            // pb_Commend
            // 
            this.pb_Commend.Location = new System.Drawing.Point(22, 317);
            this.pb_Commend.Name = "pb_Commend";
            this.pb_Commend.Size = new System.Drawing.Size(71, 49);
            this.pb_Commend.TabIndex = 7;
            this.pb_Commend.TabStop = false;
            this.pb_Commend.Click += new System.EventHandler(this.pb_comment_Click);
            this.pb_Commend.MouseEnter += new System.EventHandler(this.pb_Commend_MouseEnter);
            this.pb_Commend.MouseLeave += new System.EventHandler(this.pb_Commend_MouseLeave);
            // 
            // pb_cb2
            // 
            this.pb_cb2.Location = new System.Drawing.Point(22, 114);
            this.pb_cb2.Name = "pb_cb2";
            this.pb_cb2.Size = new System.Drawing.Size(298, 48);
            this.pb_cb2.TabIndex = 3;
            this.pb_cb2.TabStop = false;
            // 
            // pb_cb1
            // 
            this.pb_cb1.Location = new System.Drawing.Point(22, 56);
            this.pb_cb1.Name = "pb_cb1";
            this.pb_cb1.Size = new System.Drawing.Size(298, 48);
            this.pb_cb1.TabIndex = 2;
            this.pb_cb1.TabStop = false;
            // 
            // l_Title
            // 
            this.l_Title.AutoSize = true;
            this.l_Title.Location = new System.Drawing.Point(22, 18);
            this.l_Title.Margin = new System.Windows.Forms.Padding(0);
            this.l_Title.Name = "l_Title";
            this.l_Title.Size = new System.Drawing.Size(33, 12);
            this.l_Title.TabIndex = 1;
            this.l_Title.Text = "label1";
            this.l_Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pb_Icon
            // 
            this.pb_Icon.Location = new System.Drawing.Point(22, 14);
            this.pb_Icon.Name = "pb_Icon";
            this.pb_Icon.Size = new System.Drawing.Size(34, 35);
            this.pb_Icon.TabIndex = 0;
            this.pb_Icon.TabStop = false;
            // 
            // maskedTimeTextBox1
            // 
            this.maskedTimeTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.maskedTimeTextBox1.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.maskedTimeTextBox1.Location = new System.Drawing.Point(75, 123);
            this.maskedTimeTextBox1.Mask = "00:00";
            this.maskedTimeTextBox1.Name = "maskedTimeTextBox1";
            this.maskedTimeTextBox1.Size = new System.Drawing.Size(100, 15);
            this.maskedTimeTextBox1.SkipLiterals = false;
            this.maskedTimeTextBox1.TabIndex = 29;
            this.maskedTimeTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maskedTimeTextBox1.ValidatingType = typeof(System.DateTime);
            this.maskedTimeTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.maskedTimeTextBox1_KeyDown);
            this.maskedTimeTextBox1.Leave += new System.EventHandler(this.maskedTimeTextBox1_Leave);
            // 
            // mtb_Date
            // 
            this.mtb_Date.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mtb_Date.DateValue = null;
            this.mtb_Date.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.mtb_Date.Location = new System.Drawing.Point(75, 68);
            this.mtb_Date.Margin = new System.Windows.Forms.Padding(0);
            this.mtb_Date.Mask = "00/00/0000";
            this.mtb_Date.Name = "mtb_Date";
            this.mtb_Date.Size = new System.Drawing.Size(100, 15);
            this.mtb_Date.SkipLiterals = false;
            this.mtb_Date.TabIndex = 28;
            this.mtb_Date.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mtb_Date.ValidatingType = typeof(System.DateTime);
            this.mtb_Date.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mtb_Date_KeyDown);
            this.mtb_Date.Leave += new System.EventHandler(this.mtb_Date_Leave);
            // 
            // ucb_cb3
            // 
            this.ucb_cb3.BackColor = System.Drawing.Color.Transparent;
            this.ucb_cb3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ucb_cb3.Location = new System.Drawing.Point(22, 172);
            this.ucb_cb3.Name = "ucb_cb3";
            this.ucb_cb3.Size = new System.Drawing.Size(298, 37);
            this.ucb_cb3.TabIndex = 27;
            // 
            // utb_Type
            // 
            this.utb_Type.Location = new System.Drawing.Point(102, 317);
            this.utb_Type.Margin = new System.Windows.Forms.Padding(0);
            this.utb_Type.Name = "utb_Type";
            this.utb_Type.Size = new System.Drawing.Size(135, 49);
            this.utb_Type.TabIndex = 26;
            // 
            // utb_NO4
            // 
            this.utb_NO4.Location = new System.Drawing.Point(22, 230);
            this.utb_NO4.Margin = new System.Windows.Forms.Padding(0);
            this.utb_NO4.Name = "utb_NO4";
            this.utb_NO4.Size = new System.Drawing.Size(298, 48);
            this.utb_NO4.TabIndex = 24;
            // 
            // L_NewLog_P_Item
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.p_Item);
            this.Name = "L_NewLog_P_Item";
            this.Size = new System.Drawing.Size(352, 389);
            this.p_Item.ResumeLayout(false);
            this.p_Item.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Time)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Clendar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Commend)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_cb2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_cb1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Icon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel p_Item;
        private System.Windows.Forms.PictureBox pb_Commend;
        private System.Windows.Forms.PictureBox pb_cb2;
        private System.Windows.Forms.PictureBox pb_cb1;
        private System.Windows.Forms.Label l_Title;
        private System.Windows.Forms.PictureBox pb_Icon;
        private System.Windows.Forms.PictureBox pb_Time;
        private System.Windows.Forms.PictureBox pb_Clendar;
        private System.Windows.Forms.Label l_unit;
        private NewPCLink.General.UC_MultipleTexbox utb_NO4;
        private NewPCLink.General.UC_MultipleTexbox utb_Type;
        private NewPCLink.General.UC_Combobox2 ucb_cb3;
        private NewPCLink.General.MaskedDateTextBox mtb_Date;
        private NewPCLink.General.MaskedTimeTextBox maskedTimeTextBox1;
        private System.Windows.Forms.MaskedTextBox mtb_symbol;
    }
}
