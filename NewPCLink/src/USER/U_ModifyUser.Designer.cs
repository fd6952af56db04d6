namespace NewPCLink.USER
{
    partial class U_ModifyUser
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
            this.lb_title = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pb_Modify_user = new System.Windows.Forms.PictureBox();
            this.pb_DeleteUser = new System.Windows.Forms.PictureBox();
            this.pb_deleteData = new System.Windows.Forms.PictureBox();
            this.uC_basic_profile1 = new NewPCLink.USER.U_basic_profile();
            this.uC_deviceList1 = new NewPCLink.USER.U_deviceList();
            this.label2 = new System.Windows.Forms.Label();
            this.pb_Avatar = new System.Windows.Forms.PictureBox();
            this.g_Capture1 = new NewPCLink.General.G_Capture();
            this.l_synctime = new System.Windows.Forms.Label();
            this.pb_synctime = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Modify_user)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_DeleteUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_deleteData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Avatar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_synctime)).BeginInit();
            this.SuspendLayout();
            // 
            // lb_title
            // 
            this.lb_title.Font = new System.Drawing.Font("新細明體", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lb_title.Location = new System.Drawing.Point(0, 0);
            this.lb_title.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(1890, 75);
            this.lb_title.TabIndex = 0;
            this.lb_title.Text = "User Profile";
            this.lb_title.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = false;
            this.label1.Font = new System.Drawing.Font("新細明體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label1.Location = new System.Drawing.Point(808, 530);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(222, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = " of the meter after importing to PC";
            // 
            // l_synctime
            // 
            this.l_synctime.AutoSize = false;
            this.l_synctime.Font = new System.Drawing.Font("新細明體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.l_synctime.Location = new System.Drawing.Point(808, 591);
            this.l_synctime.Name = "l_synctime";
            this.l_synctime.Size = new System.Drawing.Size(222, 16);
            this.l_synctime.Text = "SYNCHRONIZE the meter time";
            // 
            // pb_Modify_user
            // 
            this.pb_Modify_user.BackgroundImage = global::NewPCLink.Properties.Resources.H_ok_click;
            this.pb_Modify_user.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_Modify_user.Location = new System.Drawing.Point(959, 640);
            this.pb_Modify_user.Name = "pb_Modify_user";
            this.pb_Modify_user.Size = new System.Drawing.Size(221, 91);
            this.pb_Modify_user.TabIndex = 4;
            this.pb_Modify_user.TabStop = false;
            this.pb_Modify_user.Click += new System.EventHandler(this.pb_Modify_user_Click);
            // 
            // pb_DeleteUser
            // 
            this.pb_DeleteUser.BackgroundImage = global::NewPCLink.Properties.Resources.U_delete;
            this.pb_DeleteUser.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_DeleteUser.Location = new System.Drawing.Point(710, 640);
            this.pb_DeleteUser.Name = "pb_DeleteUser";
            this.pb_DeleteUser.Size = new System.Drawing.Size(221, 91);
            this.pb_DeleteUser.TabIndex = 4;
            this.pb_DeleteUser.TabStop = false;
            this.pb_DeleteUser.Click += new System.EventHandler(this.pb_DeleteUser_Click);
            // 
            // pb_deleteData
            // 
            this.pb_deleteData.BackgroundImage = global::NewPCLink.Properties.Resources.U_off;
            this.pb_deleteData.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_deleteData.Location = new System.Drawing.Point(1036, 538);
            this.pb_deleteData.Name = "pb_deleteData";
            this.pb_deleteData.Size = new System.Drawing.Size(79, 43);
            this.pb_deleteData.TabIndex = 3;
            this.pb_deleteData.TabStop = false;
            this.pb_deleteData.Click += new System.EventHandler(this.pb_deleteData_Click);
            // 
            // pb_synctime
            // 
            this.pb_synctime.BackgroundImage = global::NewPCLink.Properties.Resources.U_off;
            this.pb_synctime.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_synctime.Location = new System.Drawing.Point(1036, 599);
            this.pb_synctime.Name = "pb_synctime";
            this.pb_synctime.Size = new System.Drawing.Size(79, 43);
            this.pb_synctime.TabIndex = 3;
            this.pb_synctime.TabStop = false;
            this.pb_synctime.Click += new System.EventHandler(this.pb_synctime_Click);
            // 
            // uC_basic_profile1
            // 
            this.uC_basic_profile1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.uC_basic_profile1.Location = new System.Drawing.Point(420, 87);
            this.uC_basic_profile1.Margin = new System.Windows.Forms.Padding(2);
            this.uC_basic_profile1.Name = "uC_basic_profile1";
            this.uC_basic_profile1.Size = new System.Drawing.Size(656, 432);
            this.uC_basic_profile1.TabIndex = 1;
            // 
            // uC_deviceList1
            // 
            this.uC_deviceList1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.uC_deviceList1.Location = new System.Drawing.Point(1100, 87);
            this.uC_deviceList1.Margin = new System.Windows.Forms.Padding(2);
            this.uC_deviceList1.Name = "uC_deviceList1";
            this.uC_deviceList1.Size = new System.Drawing.Size(505, 432);
            this.uC_deviceList1.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = false;
            this.label2.Font = new System.Drawing.Font("新細明體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label2.Location = new System.Drawing.Point(705, 551);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "DELETE DATA";
            // 
            // pb_Avatar
            // 
            this.pb_Avatar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_Avatar.Location = new System.Drawing.Point(244, 87);
            this.pb_Avatar.Name = "pb_Avatar";
            this.pb_Avatar.Size = new System.Drawing.Size(161, 161);
            this.pb_Avatar.TabIndex = 3;
            this.pb_Avatar.TabStop = false;
            this.pb_Avatar.Click += new System.EventHandler(this.pb_Avatar_Click);
            // 
            // g_Capture1
            // 
            this.g_Capture1.Location = new System.Drawing.Point(1776, 626);
            this.g_Capture1.Name = "g_Capture1";
            this.g_Capture1.Size = new System.Drawing.Size(83, 83);
            this.g_Capture1.TabIndex = 6;
            // 
            // U_ModifyUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.g_Capture1);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.pb_Modify_user);
            this.Controls.Add(this.pb_DeleteUser);
            this.Controls.Add(this.pb_deleteData);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uC_deviceList1);
            this.Controls.Add(this.uC_basic_profile1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pb_Avatar);
            this.Controls.Add(this.l_synctime);
            this.Controls.Add(this.pb_synctime);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "U_ModifyUser";
            this.Size = new System.Drawing.Size(1890, 729);
            ((System.ComponentModel.ISupportInitialize)(this.pb_Modify_user)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_DeleteUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_deleteData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Avatar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_synctime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lb_title;
        private U_basic_profile uC_basic_profile1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pb_deleteData;
        private System.Windows.Forms.PictureBox pb_DeleteUser;
        private System.Windows.Forms.PictureBox pb_Modify_user;
        private U_deviceList uC_deviceList1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pb_Avatar;
        private NewPCLink.General.G_Capture g_Capture1;
        private System.Windows.Forms.Label l_synctime;
        private System.Windows.Forms.PictureBox pb_synctime;
    }
}
