namespace NewPCLink.Setting
{
    partial class ST_About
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
            this.lnk_About = new System.Windows.Forms.LinkLabel();
            this.l_version = new System.Windows.Forms.Label();
            this.l_Agreement = new System.Windows.Forms.LinkLabel();
            this.l_UserManual = new System.Windows.Forms.LinkLabel();
            this.lb_manu_1 = new System.Windows.Forms.Label();
            this.lb_ECREP_1 = new System.Windows.Forms.Label();
            this.lab_Copyright = new System.Windows.Forms.Label();
            this.lb_UK_REP = new System.Windows.Forms.Label();
            this.lb_Enable_TeleHealth = new System.Windows.Forms.Label();
            this.lb_UDI = new System.Windows.Forms.Label();
            this.pb_TeleHealth = new System.Windows.Forms.PictureBox();
            this.pb_UKREP = new System.Windows.Forms.PictureBox();
            this.pb_Manufacturer = new System.Windows.Forms.PictureBox();
            this.pb_MD = new System.Windows.Forms.PictureBox();
            this.pb_UKCE = new System.Windows.Forms.PictureBox();
            this.pb_ECREP = new System.Windows.Forms.PictureBox();
            this.pb_CE = new System.Windows.Forms.PictureBox();
            this.pb_Manual = new System.Windows.Forms.PictureBox();
            this.pb_License = new System.Windows.Forms.PictureBox();
            this.pb_Mail = new System.Windows.Forms.PictureBox();
            this.pb_UDI = new System.Windows.Forms.PictureBox();
            this.pb_About = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pb_TeleHealth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_UKREP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Manufacturer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_MD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_UKCE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ECREP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_CE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Manual)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_License)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Mail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_UDI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_About)).BeginInit();
            this.SuspendLayout();
            // 
            // lnk_About
            // 
            this.lnk_About.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lnk_About.Location = new System.Drawing.Point(725, 445);
            this.lnk_About.Name = "lnk_About";
            this.lnk_About.Size = new System.Drawing.Size(472, 75);
            this.lnk_About.TabIndex = 1;
            this.lnk_About.TabStop = true;
            this.lnk_About.Text = "linkLabel1";
            this.lnk_About.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_About_LinkClicked);
            // 
            // l_version
            // 
            this.l_version.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_version.Location = new System.Drawing.Point(1208, 220);
            this.l_version.Name = "l_version";
            this.l_version.Size = new System.Drawing.Size(261, 25);
            this.l_version.TabIndex = 3;
            this.l_version.Text = "Version";
            // 
            // l_Agreement
            // 
            this.l_Agreement.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_Agreement.Location = new System.Drawing.Point(725, 295);
            this.l_Agreement.Name = "l_Agreement";
            this.l_Agreement.Size = new System.Drawing.Size(472, 75);
            this.l_Agreement.TabIndex = 4;
            this.l_Agreement.TabStop = true;
            this.l_Agreement.Text = "End";
            this.l_Agreement.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.l_Agreement_LinkClicked);
            // 
            // l_UserManual
            // 
            this.l_UserManual.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_UserManual.Location = new System.Drawing.Point(725, 370);
            this.l_UserManual.Name = "l_UserManual";
            this.l_UserManual.Size = new System.Drawing.Size(472, 75);
            this.l_UserManual.TabIndex = 6;
            this.l_UserManual.TabStop = true;
            this.l_UserManual.Text = "User Manual";
            this.l_UserManual.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.l_UserManual_LinkClicked);
            // 
            // lb_manu_1
            // 
            this.lb_manu_1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lb_manu_1.AutoSize = true;
            this.lb_manu_1.Location = new System.Drawing.Point(725, 520);
            this.lb_manu_1.Name = "lb_manu_1";
            this.lb_manu_1.Size = new System.Drawing.Size(93, 12);
            this.lb_manu_1.TabIndex = 8;
            this.lb_manu_1.Text = "Teldalor Technokgy";
            // 
            // lb_ECREP_1
            // 
            this.lb_ECREP_1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lb_ECREP_1.Location = new System.Drawing.Point(1280, 370);
            this.lb_ECREP_1.Name = "lb_ECREP_1";
            this.lb_ECREP_1.Size = new System.Drawing.Size(585, 75);
            this.lb_ECREP_1.TabIndex = 8;
            this.lb_ECREP_1.Text = "label1";
            // 
            // lab_Copyright
            // 
            this.lab_Copyright.AutoSize = true;
            this.lab_Copyright.Location = new System.Drawing.Point(161, 703);
            this.lab_Copyright.Name = "lab_Copyright";
            this.lab_Copyright.Size = new System.Drawing.Size(53, 12);
            this.lab_Copyright.TabIndex = 8;
            this.lab_Copyright.Text = "Copyright";
            this.lab_Copyright.Visible = false;
            // 
            // lb_UK_REP
            // 
            this.lb_UK_REP.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lb_UK_REP.Location = new System.Drawing.Point(1280, 445);
            this.lb_UK_REP.Name = "lb_UK_REP";
            this.lb_UK_REP.Size = new System.Drawing.Size(585, 75);
            this.lb_UK_REP.TabIndex = 8;
            this.lb_UK_REP.Text = "label1";
            // 
            // lb_Enable_TeleHealth
            // 
            this.lb_Enable_TeleHealth.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lb_Enable_TeleHealth.Location = new System.Drawing.Point(725, 620);
            this.lb_Enable_TeleHealth.Name = "lb_Enable_TeleHealth";
            this.lb_Enable_TeleHealth.Size = new System.Drawing.Size(288, 65);
            this.lb_Enable_TeleHealth.TabIndex = 5;
            this.lb_Enable_TeleHealth.Text = "Enable TeleHealth Service";
            // 
            // lb_UDI
            // 
            this.lb_UDI.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lb_UDI.Location = new System.Drawing.Point(1280, 297);
            this.lb_UDI.Name = "lb_UDI";
            this.lb_UDI.Size = new System.Drawing.Size(585, 56);
            this.lb_UDI.TabIndex = 16;
            this.lb_UDI.Text = "UDI 訊息";
            // 
            // pb_TeleHealth
            // 
            this.pb_TeleHealth.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pb_TeleHealth.BackgroundImage = global::NewPCLink.Properties.Resources.U_off;
            this.pb_TeleHealth.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_TeleHealth.Location = new System.Drawing.Point(1010, 620);
            this.pb_TeleHealth.Name = "pb_TeleHealth";
            this.pb_TeleHealth.Size = new System.Drawing.Size(79, 43);
            this.pb_TeleHealth.TabIndex = 14;
            this.pb_TeleHealth.TabStop = false;
            this.pb_TeleHealth.Click += new System.EventHandler(this.pb_TeleHealth_Click);
            // 
            // pb_UKREP
            // 
            this.pb_UKREP.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pb_UKREP.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_UKREP.Location = new System.Drawing.Point(1210, 445);
            this.pb_UKREP.Name = "pb_UKREP";
            this.pb_UKREP.Size = new System.Drawing.Size(54, 18);
            this.pb_UKREP.TabIndex = 7;
            this.pb_UKREP.TabStop = false;
            // 
            // pb_Manufacturer
            // 
            this.pb_Manufacturer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pb_Manufacturer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_Manufacturer.Location = new System.Drawing.Point(674, 520);
            this.pb_Manufacturer.Name = "pb_Manufacturer";
            this.pb_Manufacturer.Size = new System.Drawing.Size(35, 35);
            this.pb_Manufacturer.TabIndex = 7;
            this.pb_Manufacturer.TabStop = false;
            this.pb_Manufacturer.Click += new System.EventHandler(this.pb_Manufacturer_Click);
            this.pb_Manufacturer.DoubleClick += new System.EventHandler(this.pb_Manufacturer_DoubleClick);
            // 
            // pb_MD
            // 
            this.pb_MD.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pb_MD.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_MD.Location = new System.Drawing.Point(1210, 520);
            this.pb_MD.Name = "pb_MD";
            this.pb_MD.Size = new System.Drawing.Size(50, 35);
            this.pb_MD.TabIndex = 7;
            this.pb_MD.TabStop = false;
            // 
            // pb_UKCE
            // 
            this.pb_UKCE.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pb_UKCE.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_UKCE.Location = new System.Drawing.Point(1350, 520);
            this.pb_UKCE.Name = "pb_UKCE";
            this.pb_UKCE.Size = new System.Drawing.Size(50, 35);
            this.pb_UKCE.TabIndex = 7;
            this.pb_UKCE.TabStop = false;
            // 
            // pb_ECREP
            // 
            this.pb_ECREP.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pb_ECREP.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_ECREP.Location = new System.Drawing.Point(1210, 370);
            this.pb_ECREP.Name = "pb_ECREP";
            this.pb_ECREP.Size = new System.Drawing.Size(54, 18);
            this.pb_ECREP.TabIndex = 7;
            this.pb_ECREP.TabStop = false;
            // 
            // pb_CE
            // 
            this.pb_CE.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pb_CE.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_CE.Location = new System.Drawing.Point(1280, 520);
            this.pb_CE.Name = "pb_CE";
            this.pb_CE.Size = new System.Drawing.Size(50, 35);
            this.pb_CE.TabIndex = 7;
            this.pb_CE.TabStop = false;
            // 
            // pb_Manual
            // 
            this.pb_Manual.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pb_Manual.Location = new System.Drawing.Point(674, 370);
            this.pb_Manual.Name = "pb_Manual";
            this.pb_Manual.Size = new System.Drawing.Size(35, 26);
            this.pb_Manual.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_Manual.TabIndex = 16;
            this.pb_Manual.TabStop = false;
            // 
            // pb_License
            // 
            this.pb_License.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pb_License.Location = new System.Drawing.Point(674, 295);
            this.pb_License.Name = "pb_License";
            this.pb_License.Size = new System.Drawing.Size(35, 26);
            this.pb_License.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pb_License.TabIndex = 16;
            this.pb_License.TabStop = false;
            // 
            // pb_Mail
            // 
            this.pb_Mail.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pb_Mail.Location = new System.Drawing.Point(674, 445);
            this.pb_Mail.Name = "pb_Mail";
            this.pb_Mail.Size = new System.Drawing.Size(35, 35);
            this.pb_Mail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pb_Mail.TabIndex = 16;
            this.pb_Mail.TabStop = false;
            // 
            // pb_UDI
            // 
            this.pb_UDI.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pb_UDI.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_UDI.Location = new System.Drawing.Point(1210, 295);
            this.pb_UDI.Name = "pb_UDI";
            this.pb_UDI.Size = new System.Drawing.Size(54, 35);
            this.pb_UDI.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pb_UDI.TabIndex = 16;
            this.pb_UDI.TabStop = false;
            // 
            // pb_About
            // 
            this.pb_About.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_About.Location = new System.Drawing.Point(725, 83);
            this.pb_About.Name = "pb_About";
            this.pb_About.Size = new System.Drawing.Size(464, 193);
            this.pb_About.TabIndex = 0;
            this.pb_About.TabStop = false;
            // 
            // ST_About
            // 
            this.Controls.Add(this.pb_TeleHealth);
            this.Controls.Add(this.l_Agreement);
            this.Controls.Add(this.lb_Enable_TeleHealth);
            this.Controls.Add(this.lb_UK_REP);
            this.Controls.Add(this.lb_manu_1);
            this.Controls.Add(this.pb_UKREP);
            this.Controls.Add(this.pb_Manufacturer);
            this.Controls.Add(this.lb_ECREP_1);
            this.Controls.Add(this.pb_MD);
            this.Controls.Add(this.pb_UKCE);
            this.Controls.Add(this.pb_ECREP);
            this.Controls.Add(this.pb_CE);
            this.Controls.Add(this.lnk_About);
            this.Controls.Add(this.lb_UDI);
            this.Controls.Add(this.pb_Manual);
            this.Controls.Add(this.pb_License);
            this.Controls.Add(this.pb_Mail);
            this.Controls.Add(this.pb_UDI);
            this.Controls.Add(this.l_UserManual);
            this.Controls.Add(this.lab_Copyright);
            this.Controls.Add(this.l_version);
            this.Controls.Add(this.pb_About);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ST_About";
            this.Size = new System.Drawing.Size(1890, 729);
            ((System.ComponentModel.ISupportInitialize)(this.pb_TeleHealth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_UKREP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Manufacturer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_MD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_UKCE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ECREP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_CE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Manual)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_License)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Mail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_UDI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_About)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pb_About;
        private System.Windows.Forms.LinkLabel lnk_About;
        private System.Windows.Forms.Label l_version;
        private System.Windows.Forms.LinkLabel l_Agreement;
        private System.Windows.Forms.LinkLabel l_UserManual;
        private System.Windows.Forms.PictureBox pb_Manufacturer;
        private System.Windows.Forms.PictureBox pb_ECREP;
        private System.Windows.Forms.PictureBox pb_CE;
        private System.Windows.Forms.Label lb_manu_1;
        private System.Windows.Forms.Label lb_ECREP_1;
        private System.Windows.Forms.Label lab_Copyright;
        private System.Windows.Forms.PictureBox pb_UKCE;
        private System.Windows.Forms.PictureBox pb_UKREP;
        private System.Windows.Forms.Label lb_UK_REP;
        private System.Windows.Forms.Label lb_Enable_TeleHealth;
        private System.Windows.Forms.PictureBox pb_TeleHealth;
        private System.Windows.Forms.Label lb_UDI;
        private System.Windows.Forms.PictureBox pb_UDI;
        private System.Windows.Forms.PictureBox pb_Mail;
        private System.Windows.Forms.PictureBox pb_License;
        private System.Windows.Forms.PictureBox pb_Manual;
        private System.Windows.Forms.PictureBox pb_MD;
    }
}
