namespace NewPCLink.USER
{
    partial class U_AddNewUser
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
            this.lb_title = new System.Windows.Forms.Label();
            this.pb_AddnewUser_cancel = new System.Windows.Forms.PictureBox();
            this.pb_AddnewUser = new System.Windows.Forms.PictureBox();
            this.uC_Format_Time = new NewPCLink.USER.U_Format();
            this.uC_Format_Date = new NewPCLink.USER.U_Format();
            this.uC_basic_profile1 = new NewPCLink.USER.U_basic_profile();
            this.pb_Avatar = new System.Windows.Forms.PictureBox();
            this.g_Capture1 = new NewPCLink.General.G_Capture();
            ((System.ComponentModel.ISupportInitialize)(this.pb_AddnewUser_cancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_AddnewUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Avatar)).BeginInit();
            this.SuspendLayout();
            // 
            // lb_title
            // 
            this.lb_title.Font = new System.Drawing.Font("新細明體", 22.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lb_title.Location = new System.Drawing.Point(0, 0);
            this.lb_title.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(1890, 75);
            this.lb_title.TabIndex = 0;
            this.lb_title.Text = "Add New User";
            this.lb_title.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // pb_AddnewUser_cancel
            // 
            this.pb_AddnewUser_cancel.BackgroundImage = global::NewPCLink.Properties.Resources.H_cancel;
            this.pb_AddnewUser_cancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_AddnewUser_cancel.Location = new System.Drawing.Point(710, 600);
            this.pb_AddnewUser_cancel.Name = "pb_AddnewUser_cancel";
            this.pb_AddnewUser_cancel.Size = new System.Drawing.Size(221, 91);
            this.pb_AddnewUser_cancel.TabIndex = 2;
            this.pb_AddnewUser_cancel.TabStop = false;
            this.pb_AddnewUser_cancel.Click += new System.EventHandler(this.pb_AddnewUser_cancel_Click);
            // 
            // pb_AddnewUser
            // 
            this.pb_AddnewUser.BackgroundImage = global::NewPCLink.Properties.Resources.H_ok_click;
            this.pb_AddnewUser.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_AddnewUser.Location = new System.Drawing.Point(959, 600);
            this.pb_AddnewUser.Name = "pb_AddnewUser";
            this.pb_AddnewUser.Size = new System.Drawing.Size(221, 91);
            this.pb_AddnewUser.TabIndex = 2;
            this.pb_AddnewUser.TabStop = false;
            this.pb_AddnewUser.Click += new System.EventHandler(this.pb_AddnewUser_Click);
            // 
            // uC_Format_Time
            // 
            this.uC_Format_Time.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.uC_Format_Time.Location = new System.Drawing.Point(959, 311);
            this.uC_Format_Time.Name = "uC_Format_Time";
            this.uC_Format_Time.Size = new System.Drawing.Size(711, 206);
            this.uC_Format_Time.TabIndex = 3;
            // 
            // uC_Format_Date
            // 
            this.uC_Format_Date.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.uC_Format_Date.Location = new System.Drawing.Point(959, 87);
            this.uC_Format_Date.Name = "uC_Format_Date";
            this.uC_Format_Date.Size = new System.Drawing.Size(711, 206);
            this.uC_Format_Date.TabIndex = 3;
            // 
            // uC_basic_profile1
            // 
            this.uC_basic_profile1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.uC_basic_profile1.Location = new System.Drawing.Point(275, 87);
            this.uC_basic_profile1.Margin = new System.Windows.Forms.Padding(2);
            this.uC_basic_profile1.Name = "uC_basic_profile1";
            this.uC_basic_profile1.Size = new System.Drawing.Size(656, 431);
            this.uC_basic_profile1.TabIndex = 1;
            // 
            // pb_Avatar
            // 
            this.pb_Avatar.BackgroundImage = global::NewPCLink.Properties.Resources.U_Avatar;
            this.pb_Avatar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_Avatar.Location = new System.Drawing.Point(24, 87);
            this.pb_Avatar.Name = "pb_Avatar";
            this.pb_Avatar.Size = new System.Drawing.Size(161, 161);
            this.pb_Avatar.TabIndex = 1;
            this.pb_Avatar.TabStop = false;
            this.pb_Avatar.Click += new System.EventHandler(this.pb_Avatar_Click);
            // 
            // g_Capture1
            // 
            this.g_Capture1.Location = new System.Drawing.Point(1776, 626);
            this.g_Capture1.Name = "g_Capture1";
            this.g_Capture1.Size = new System.Drawing.Size(83, 83);
            this.g_Capture1.TabIndex = 4;
            // 
            // U_AddNewUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.g_Capture1);
            this.Controls.Add(this.uC_Format_Time);
            this.Controls.Add(this.uC_Format_Date);
            this.Controls.Add(this.pb_AddnewUser);
            this.Controls.Add(this.pb_AddnewUser_cancel);
            this.Controls.Add(this.uC_basic_profile1);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.pb_Avatar);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "U_AddNewUser";
            this.Size = new System.Drawing.Size(1890, 729);
            ((System.ComponentModel.ISupportInitialize)(this.pb_AddnewUser_cancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_AddnewUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Avatar)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lb_title;
        private U_basic_profile uC_basic_profile1;
        private System.Windows.Forms.PictureBox pb_AddnewUser_cancel;
        private System.Windows.Forms.PictureBox pb_AddnewUser;
        private U_Format uC_Format_Date;
        private U_Format uC_Format_Time;
        private System.Windows.Forms.PictureBox pb_Avatar;
        private NewPCLink.General.G_Capture g_Capture1;
    }
}
