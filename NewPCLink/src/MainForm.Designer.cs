using NewPCLink.Properties;
namespace NewPCLink
{
    partial class MainForm 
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

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.lb_User = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.F_pb_Home = new System.Windows.Forms.PictureBox();
            this.F_pb_Logbook = new System.Windows.Forms.PictureBox();
            this.F_pb_Statistics = new System.Windows.Forms.PictureBox();
            this.F_pb_Setting = new System.Windows.Forms.PictureBox();
            this.F_lb_Home = new System.Windows.Forms.Label();
            this.F_lb_Logbook = new System.Windows.Forms.Label();
            this.F_lb_Statistics = new System.Windows.Forms.Label();
            this.F_lb_Setting = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.F_pb_Close = new System.Windows.Forms.PictureBox();
            this.F_pb_Modify_User = new System.Windows.Forms.PictureBox();
            this.F_pb_Max = new System.Windows.Forms.PictureBox();
            this.F_pb_Min = new System.Windows.Forms.PictureBox();
            this.lb_Copyright = new System.Windows.Forms.Label();
            this.uC_User = new NewPCLink.General.UC_Combobox2();
            this.messageimage1 = new NewPCLink.General.G_MessageImage();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.F_pb_Home)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.F_pb_Logbook)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.F_pb_Statistics)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.F_pb_Setting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.F_pb_Close)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.F_pb_Modify_User)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.F_pb_Max)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.F_pb_Min)).BeginInit();
            this.SuspendLayout();
            // 
            // lb_User
            // 
            this.lb_User.AutoSize = true;
            this.lb_User.Location = new System.Drawing.Point(24, 217);
            this.lb_User.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lb_User.MinimumSize = new System.Drawing.Size(120, 0);
            this.lb_User.Name = "lb_User";
            this.lb_User.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lb_User.Size = new System.Drawing.Size(120, 14);
            this.lb_User.TabIndex = 8;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Image = global::NewPCLink.Properties.Resources.F_LOGO;
            this.pictureBox1.Location = new System.Drawing.Point(37, 29);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(272, 133);
            this.pictureBox1.TabIndex = 15;
            this.pictureBox1.TabStop = false;
            // 
            // F_pb_Home
            // 
            this.F_pb_Home.BackColor = System.Drawing.Color.Transparent;
            this.F_pb_Home.BackgroundImage = global::NewPCLink.Properties.Resources.F_home;
            this.F_pb_Home.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.F_pb_Home.Location = new System.Drawing.Point(433, 0);
            this.F_pb_Home.Margin = new System.Windows.Forms.Padding(0);
            this.F_pb_Home.Name = "F_pb_Home";
            this.F_pb_Home.Size = new System.Drawing.Size(181, 191);
            this.F_pb_Home.TabIndex = 15;
            this.F_pb_Home.TabStop = false;
            this.F_pb_Home.Click += new System.EventHandler(this.F_pb_Click);
            // 
            // F_pb_Logbook
            // 
            this.F_pb_Logbook.BackColor = System.Drawing.Color.Transparent;
            this.F_pb_Logbook.BackgroundImage = global::NewPCLink.Properties.Resources.F_logbook;
            this.F_pb_Logbook.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.F_pb_Logbook.Location = new System.Drawing.Point(616, 0);
            this.F_pb_Logbook.Margin = new System.Windows.Forms.Padding(0);
            this.F_pb_Logbook.Name = "F_pb_Logbook";
            this.F_pb_Logbook.Size = new System.Drawing.Size(181, 191);
            this.F_pb_Logbook.TabIndex = 15;
            this.F_pb_Logbook.TabStop = false;
            this.F_pb_Logbook.Click += new System.EventHandler(this.F_pb_Click);
            // 
            // F_pb_Statistics
            // 
            this.F_pb_Statistics.BackColor = System.Drawing.Color.Transparent;
            this.F_pb_Statistics.BackgroundImage = global::NewPCLink.Properties.Resources.F_statistics;
            this.F_pb_Statistics.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.F_pb_Statistics.Location = new System.Drawing.Point(798, 0);
            this.F_pb_Statistics.Margin = new System.Windows.Forms.Padding(0);
            this.F_pb_Statistics.Name = "F_pb_Statistics";
            this.F_pb_Statistics.Size = new System.Drawing.Size(181, 191);
            this.F_pb_Statistics.TabIndex = 15;
            this.F_pb_Statistics.TabStop = false;
            this.F_pb_Statistics.Click += new System.EventHandler(this.F_pb_Click);
            // 
            // F_pb_Setting
            // 
            this.F_pb_Setting.BackColor = System.Drawing.Color.Transparent;
            this.F_pb_Setting.BackgroundImage = global::NewPCLink.Properties.Resources.F_setting;
            this.F_pb_Setting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.F_pb_Setting.Location = new System.Drawing.Point(981, 0);
            this.F_pb_Setting.Margin = new System.Windows.Forms.Padding(0);
            this.F_pb_Setting.Name = "F_pb_Setting";
            this.F_pb_Setting.Size = new System.Drawing.Size(181, 191);
            this.F_pb_Setting.TabIndex = 15;
            this.F_pb_Setting.TabStop = false;
            this.F_pb_Setting.Click += new System.EventHandler(this.F_pb_Click);
            // 
            // F_lb_Home
            // 
            this.F_lb_Home.BackColor = System.Drawing.Color.Transparent;
            this.F_lb_Home.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.F_lb_Home.ForeColor = System.Drawing.SystemColors.Control;
            this.F_lb_Home.Location = new System.Drawing.Point(433, 105);
            this.F_lb_Home.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.F_lb_Home.Name = "F_lb_Home";
            this.F_lb_Home.Size = new System.Drawing.Size(181, 59);
            this.F_lb_Home.TabIndex = 16;
            this.F_lb_Home.Text = "Home";
            this.F_lb_Home.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.F_lb_Home.Click += new System.EventHandler(this.F_pb_2_Click);
            // 
            // F_lb_Logbook
            // 
            this.F_lb_Logbook.BackColor = System.Drawing.Color.Transparent;
            this.F_lb_Logbook.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.F_lb_Logbook.ForeColor = System.Drawing.SystemColors.Control;
            this.F_lb_Logbook.Location = new System.Drawing.Point(616, 105);
            this.F_lb_Logbook.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.F_lb_Logbook.Name = "F_lb_Logbook";
            this.F_lb_Logbook.Size = new System.Drawing.Size(181, 59);
            this.F_lb_Logbook.TabIndex = 16;
            this.F_lb_Logbook.Text = "Log Book";
            this.F_lb_Logbook.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.F_lb_Logbook.Click += new System.EventHandler(this.F_pb_2_Click);
            // 
            // F_lb_Statistics
            // 
            this.F_lb_Statistics.BackColor = System.Drawing.Color.Transparent;
            this.F_lb_Statistics.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.F_lb_Statistics.ForeColor = System.Drawing.SystemColors.Control;
            this.F_lb_Statistics.Location = new System.Drawing.Point(798, 105);
            this.F_lb_Statistics.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.F_lb_Statistics.Name = "F_lb_Statistics";
            this.F_lb_Statistics.Size = new System.Drawing.Size(181, 59);
            this.F_lb_Statistics.TabIndex = 16;
            this.F_lb_Statistics.Text = "Statistics";
            this.F_lb_Statistics.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.F_lb_Statistics.Click += new System.EventHandler(this.F_pb_2_Click);
            // 
            // F_lb_Setting
            // 
            this.F_lb_Setting.BackColor = System.Drawing.Color.Transparent;
            this.F_lb_Setting.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.F_lb_Setting.ForeColor = System.Drawing.SystemColors.Control;
            this.F_lb_Setting.Location = new System.Drawing.Point(981, 105);
            this.F_lb_Setting.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.F_lb_Setting.Name = "F_lb_Setting";
            this.F_lb_Setting.Size = new System.Drawing.Size(181, 59);
            this.F_lb_Setting.TabIndex = 16;
            this.F_lb_Setting.Text = "Setting";
            this.F_lb_Setting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.F_lb_Setting.Click += new System.EventHandler(this.F_pb_2_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Location = new System.Drawing.Point(13, 258);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1890, 729);
            this.panel1.TabIndex = 17;
            // 
            // F_pb_Close
            // 
            this.F_pb_Close.BackColor = System.Drawing.Color.Transparent;
            this.F_pb_Close.BackgroundImage = global::NewPCLink.Properties.Resources.F_close;
            this.F_pb_Close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.F_pb_Close.Location = new System.Drawing.Point(1874, 12);
            this.F_pb_Close.Margin = new System.Windows.Forms.Padding(2);
            this.F_pb_Close.Name = "F_pb_Close";
            this.F_pb_Close.Size = new System.Drawing.Size(34, 34);
            this.F_pb_Close.TabIndex = 18;
            this.F_pb_Close.TabStop = false;
            this.F_pb_Close.Click += new System.EventHandler(this.F_pb_Close_Click);
            // 
            // F_pb_Modify_User
            // 
            this.F_pb_Modify_User.BackColor = System.Drawing.Color.Transparent;
            this.F_pb_Modify_User.BackgroundImage = global::NewPCLink.Properties.Resources.F_userProfile;
            this.F_pb_Modify_User.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.F_pb_Modify_User.Location = new System.Drawing.Point(558, 217);
            this.F_pb_Modify_User.Name = "F_pb_Modify_User";
            this.F_pb_Modify_User.Size = new System.Drawing.Size(27, 27);
            this.F_pb_Modify_User.TabIndex = 20;
            this.F_pb_Modify_User.TabStop = false;
            this.F_pb_Modify_User.Click += new System.EventHandler(this.F_pb_Click);
            // 
            // F_pb_Max
            // 
            this.F_pb_Max.BackColor = System.Drawing.Color.Transparent;
            this.F_pb_Max.BackgroundImage = global::NewPCLink.Properties.Resources.F_maximum;
            this.F_pb_Max.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.F_pb_Max.Location = new System.Drawing.Point(1834, 12);
            this.F_pb_Max.Name = "F_pb_Max";
            this.F_pb_Max.Size = new System.Drawing.Size(34, 34);
            this.F_pb_Max.TabIndex = 23;
            this.F_pb_Max.TabStop = false;
            this.F_pb_Max.Click += new System.EventHandler(this.F_pb_Max_Click);
            // 
            // F_pb_Min
            // 
            this.F_pb_Min.BackColor = System.Drawing.Color.Transparent;
            this.F_pb_Min.BackgroundImage = global::NewPCLink.Properties.Resources.F_Minimal;
            this.F_pb_Min.Location = new System.Drawing.Point(1794, 12);
            this.F_pb_Min.Name = "F_pb_Min";
            this.F_pb_Min.Size = new System.Drawing.Size(34, 34);
            this.F_pb_Min.TabIndex = 23;
            this.F_pb_Min.TabStop = false;
            this.F_pb_Min.Click += new System.EventHandler(this.F_pb_Min_Click);
            // 
            // lb_Copyright
            // 
            this.lb_Copyright.BackColor = System.Drawing.Color.Transparent;
            this.lb_Copyright.Location = new System.Drawing.Point(13, 1014);
            this.lb_Copyright.Name = "lb_Copyright";
            this.lb_Copyright.Size = new System.Drawing.Size(1890, 52);
            this.lb_Copyright.TabIndex = 24;
            this.lb_Copyright.Text = "label1";
            this.lb_Copyright.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // uC_User
            // 
            this.uC_User.BackColor = System.Drawing.Color.Transparent;
            this.uC_User.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uC_User.Location = new System.Drawing.Point(150, 204);
            this.uC_User.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.uC_User.Name = "uC_User";
            this.uC_User.Size = new System.Drawing.Size(352, 150);
            this.uC_User.TabIndex = 22;
            //
            // messageimage1
            //
            this.messageimage1.BackColor = System.Drawing.Color.Green;
            this.messageimage1.Location = new System.Drawing.Point(591, 204);
            this.messageimage1.Name = "messageimage1";
            this.messageimage1.Size = new System.Drawing.Size(40, 40);
            this.messageimage1.TabIndex = 27;
            this.messageimage1.Click += new System.EventHandler(this.messageimage1_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = global::NewPCLink.Properties.Resources.F_background;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(1920, 1061);
            this.Controls.Add(this.messageimage1);
            this.Controls.Add(this.lb_Copyright);
            this.Controls.Add(this.F_pb_Min);
            this.Controls.Add(this.F_pb_Max);
            this.Controls.Add(this.uC_User);
            this.Controls.Add(this.F_pb_Modify_User);
            this.Controls.Add(this.F_pb_Close);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.F_lb_Setting);
            this.Controls.Add(this.F_lb_Statistics);
            this.Controls.Add(this.F_lb_Logbook);
            this.Controls.Add(this.F_lb_Home);
            this.Controls.Add(this.F_pb_Setting);
            this.Controls.Add(this.F_pb_Statistics);
            this.Controls.Add(this.F_pb_Logbook);
            this.Controls.Add(this.F_pb_Home);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lb_User);
            this.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "MainForm";
            this.Text = "MyLink";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.F_pb_Home)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.F_pb_Logbook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.F_pb_Statistics)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.F_pb_Setting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.F_pb_Close)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.F_pb_Modify_User)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.F_pb_Max)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.F_pb_Min)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label lb_User;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox F_pb_Home;
        private System.Windows.Forms.PictureBox F_pb_Logbook;
        private System.Windows.Forms.PictureBox F_pb_Statistics;
        private System.Windows.Forms.PictureBox F_pb_Setting;
        private System.Windows.Forms.Label F_lb_Home;
        private System.Windows.Forms.Label F_lb_Logbook;
        private System.Windows.Forms.Label F_lb_Statistics;
        private System.Windows.Forms.Label F_lb_Setting;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox F_pb_Close;
        private System.Windows.Forms.PictureBox F_pb_Modify_User;
        private General.UC_Combobox2 uC_User;
        private System.Windows.Forms.PictureBox F_pb_Max;
        private System.Windows.Forms.PictureBox F_pb_Min;
        private System.Windows.Forms.Label lb_Copyright;
        private General.G_MessageImage messageimage1;
    }
}
