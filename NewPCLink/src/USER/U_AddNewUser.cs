/*
 * A user-control page that collects a new user's profile, an optional avatar image and, in the
 * first-time flow, date and time display formats, then stores them through MainForm._DBObj. InitUI
 * must run before the page is shown: it arranges the controls for the chosen mode, records their
 * design geometry in each Tag once, rescales them through reloadSize and seeds the profile editor
 * with the system's default target ranges and units. The avatar dialog reports back through
 * User_icon, which keeps the chosen image and format in fields that the save handler reads later.
 * Results leave the control only through the ClosePage and AddNewUser_Success events.
 */
#region

using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NewPCLink.General;
using NewPCLink.Properties;

#endregion

namespace NewPCLink.USER
{
    public partial class U_AddNewUser : UserControl
    {
        /// <summary>
        /// Raised with the UserID of the stored profile, after the success dialog has been closed.
        /// </summary>
        internal delegate void AddNewUser_Success_Event(string sUserID); //新增使用者成功

        /// <summary>
        /// Raised by the cancel button; the handler invokes it without a null check, so a
        /// subscriber must be attached before that button can be clicked.
        /// </summary>
        internal delegate void close_AddNewUser_Page_Event();

        internal event close_AddNewUser_Page_Event ClosePage;
        internal event AddNewUser_Success_Event AddNewUser_Success;

        /// <summary>
        /// Passed to each new U_Icon as its second argument; User_icon sets it false after a
        /// picture is chosen and true after a delete.
        /// </summary>
        private bool bOpen = true;
        /// <summary>
        /// Full-size image last sent by the avatar dialog; when it is non-null at save time, the
        /// profile gets userIcon = 1 and the image is written to disk.
        /// </summary>
        private Image imgICon;
        /// <summary>
        /// Copy of InitUI's argument, read again by reloadSize to decide whether to re-center the
        /// profile editor and the OK button.
        /// </summary>
        private bool isFastTimeAdd = false;
        /// <summary>
        /// The most recent avatar dialog; each avatar click replaces it, and Show_User_icon acts
        /// only on this one.
        /// </summary>
        private U_Icon u_Icon;
        /// <summary>
        /// True while a custom picture is shown on pb_Avatar; the No_change reply derives bOpen
        /// from it.
        /// </summary>
        private bool userIcon = false;
        /// <summary>
        /// Format string from the dialog, appended to the user number to form the icon file name.
        /// </summary>
        private string sIconFormat;

        public U_AddNewUser()
        {
            InitializeComponent();
            init_Font_color();
            // Records this control's geometry so reloadSize has a base; saveUISize replaces it on
            // the first InitUI call.
            Tag = new UI_info(this);
        }
        /// <summary>
        /// Fills every caption from the MainForm.rm resource strings and sets the initial toggle
        /// values from the saved settings.
        /// </summary>
        private void init_Font_color()
        {
            lb_title.Text = MainForm.rm.GetString("U_add_new_user");
            lb_title.BackColor = Color.Transparent;
            lb_title.Font = SoftwareDefined.font_B_36;
            lb_title.ForeColor = SoftwareDefined.color_black;

            //U_Format
            uC_Format_Date.setTitle(MainForm.rm.GetString("U_Date_format"), SoftwareDefined.font_B_28,
                SoftwareDefined.color_black);
            uC_Format_Date.setLeft(MainForm.rm.GetString("U_Date_format_MMDDYYYY"), SoftwareDefined.font_L_18,
                SoftwareDefined.color_white);
            uC_Format_Date.setRight(MainForm.rm.GetString("U_Date_format_DDMMYYYY"), SoftwareDefined.font_L_18,
                SoftwareDefined.color_white);

            uC_Format_Time.setTitle(MainForm.rm.GetString("U_Time_format"), SoftwareDefined.font_B_28,
              SoftwareDefined.color_black);

            // For German, French and Spanish the time panel offers a single 24-hour option that is
            // forced on; the save handler matches this by always writing "0" for these languages.
            if ((MainForm.APPLang.ToLower() == "de")|| (MainForm.APPLang.ToLower() == "fr") || (MainForm.APPLang.ToLower() == "es"))
            {
                uC_Format_Time.VisibleRight(false);
                uC_Format_Time.setLeft(MainForm.rm.GetString("U_Time_format_24H"), SoftwareDefined.font_L_18,
                    SoftwareDefined.color_white);
                uC_Format_Time.setValue(true);

            }
            else
            {
                uC_Format_Time.VisibleRight(true);
                uC_Format_Time.setLeft(MainForm.rm.GetString("U_Time_format_12H"), SoftwareDefined.font_L_18,
                    SoftwareDefined.color_white);
                uC_Format_Time.setRight(MainForm.rm.GetString("U_Time_format_24H"), SoftwareDefined.font_L_18,
                    SoftwareDefined.color_white);
                // A stored "0" gives setValue(false), and the save handler turns false back into
                // "0", so an untouched toggle writes back the same setting.
                uC_Format_Time.setValue(Settings.Default.TimeFormat.Equals("0") == false);
            }

            // Runs once from the constructor, so it comes before every setValue call that InitUI
            // makes on the profile editor.
            uC_basic_profile1.setCombobox();
            // Inverse of the time mapping: a stored "0" gives setValue(true), and the save handler
            // turns true back into "0".
            uC_Format_Date.setValue(Settings.Default.DateFormat.Equals("0"));
        }

        private void pb_AddnewUser_Click(object sender, EventArgs e)
        {
            // A null result means the profile editor rejected its input; the failure dialog is
            // shown and nothing is written.
            var vUserProfile = uC_basic_profile1.getValue();
            if (vUserProfile == null)
            {
                var _MesageBox2 = new G_Tick_MessageBox(MainForm.rm.GetString("ST_Fail"), false);
                _MesageBox2.ShowDialog();
                return;
            }

            if(imgICon != null)
                vUserProfile.userIcon = 1;
            else
                vUserProfile.userIcon = 0;
            vUserProfile.sIconFormat = sIconFormat;

            string sDateFormat = "";
            string sTimeFormat = "";
            // Toggle true becomes "0", false becomes "1".
            sDateFormat = uC_Format_Date.getValue().Equals(true) == true ? "0" : "1";
            if (MainForm.APPLang.ToLower() == "de" || MainForm.APPLang.ToLower() == "fr" || (MainForm.APPLang.ToLower() == "es"))
            {
                sTimeFormat = "0";
            }
            else
            {
                sTimeFormat = uC_Format_Time.getValue().Equals(false) == true ? "0" : "1";
            }
            // Runs before UserProfile_add, so the chosen formats are stored even when adding the
            // user then fails.
            MainForm._DBObj.setDateTime(sDateFormat, sTimeFormat);
    

            var iReply = MainForm._DBObj.UserProfile_add(vUserProfile); // 使用者基本資料存到DB
            if (iReply == DataBase.UserProfile_Reply.Success)
            {
                // The system default query gets the new user's number, looked up by UserID, and is
                // saved as that user's query.
                UserQueryClass query = MainForm._sysDefine.UserDefaultQuery;
                query.UserNo = MainForm._DBObj.FindUserNo(vUserProfile.UserID);
                MainForm._DBObj.Update_UserQuery(query);

                if (imgICon != null)
                {
                    // With user number 12 and a format of ".png", the path is
                    // StartupPath\TeldalorData\12.png; an existing file is deleted first so Save
                    // writes a fresh one.
                    string sPath = Application.StartupPath + "\\TeldalorData\\" + query.UserNo + vUserProfile.sIconFormat;
                    if (File.Exists(sPath))
                    {
                        File.Delete(sPath);
                    }

                    imgICon.Save(sPath.Replace('\\', Path.DirectorySeparatorChar)); // Mono: MONO_IOMAP does not reach GDI+'s own file writing
                }

                var _MesageBox3 = new G_Tick_MessageBox(MainForm.rm.GetString("ST_Success"), true);
                _MesageBox3.ShowDialog();

                // Invoked without a null check, so a subscriber must be attached before a save can
                // succeed.
                AddNewUser_Success(vUserProfile.UserID); //將新增的使用者UserID再傳給MainForm做後續日誌處理
            }
            else if (iReply == DataBase.UserProfile_Reply.UserID_Exist)
            {
                var _MesageBox3 = new G_Tick_MessageBox(MainForm.rm.GetString("ST_Fail"), false);
                _MesageBox3.ShowDialog();

                //因為userid 重複，所以請他重新輸入一個不重複的userid
                uC_basic_profile1.User_repeat();
            }
            else
            {
                // Every other reply from UserProfile_add shows the same failure dialog and leaves
                // the form as it is.
                var _MesageBox3 = new G_Tick_MessageBox(MainForm.rm.GetString("ST_Fail"), false);
                _MesageBox3.ShowDialog();
            }
        }

        private void pb_AddnewUser_cancel_Click(object sender, EventArgs e)
        {
            ClosePage();
        }

        /// <summary>
        /// With p true the format panels show, cancel is hidden and OK is centered; with p false
        /// the formats hide and the profile editor is centered, with the cancel and OK buttons side
        /// by side.
        /// </summary>
        internal void InitUI(bool p)
        {
            isFastTimeAdd = p;

            // pb_Avatar.Tag is null only until this block sets it, so design-unit placement and
            // geometry capture happen once per instance, and the captured geometry is that of the
            // mode used on the first call.
            if (pb_Avatar.Tag == null)
            {
                if (p)
                {
                    uC_Format_Date.Visible = uC_Format_Time.Visible = true;
                    uC_basic_profile1.Location = new Point(275, 87);
                    // With the designer sizes, X = 275 + 656 + 28 = 959, and the time panel's Y =
                    // 87 + 206 + 17 = 310.
                    uC_Format_Date.Location = new Point(uC_basic_profile1.Location.X + uC_basic_profile1.Size.Width + 28, 87);
                    uC_Format_Time.Location = new Point(uC_Format_Date.Location.X,
                        uC_Format_Date.Location.Y + uC_Format_Date.Size.Height + 17);
                    pb_AddnewUser_cancel.Visible = false;
                    // Centered horizontally: (1890 - 221) / 2 = 834.
                    pb_AddnewUser.Location = new Point((Size.Width - pb_AddnewUser.Size.Width) / 2,
                        pb_AddnewUser.Location.Y);
                }
                else
                {
                    uC_Format_Date.Visible = uC_Format_Time.Visible = false;
                    // Centered: (1890 - 656) / 2 = 617.
                    uC_basic_profile1.Location = new Point((Size.Width - uC_basic_profile1.Size.Width) / 2, 87);
                    pb_AddnewUser_cancel.Visible = true;
                    pb_AddnewUser_cancel.Location = new Point(710, 600);
                    // OK sits 21 units right of cancel: 710 + 221 + 21 = 952.
                    pb_AddnewUser.Location = new Point(pb_AddnewUser_cancel.Location.X + pb_AddnewUser_cancel.Size.Width + 21,
                        pb_AddnewUser_cancel.Location.Y);
                }

                // Avatar sits 20 units left of the profile editor, e.g. 275 - 161 - 20 = 94 in the
                // first-time layout.
                pb_Avatar.Location = new Point(uC_basic_profile1.Location.X - pb_Avatar.Size.Width - 20,
                    uC_basic_profile1.Location.Y);

                uC_basic_profile1.Tag = new UI_info(uC_basic_profile1);
                uC_Format_Date.Tag = new UI_info(uC_Format_Date);
                uC_Format_Time.Tag = new UI_info(uC_Format_Time);
                pb_AddnewUser_cancel.Tag = new UI_info(pb_AddnewUser_cancel);
                pb_AddnewUser.Tag = new UI_info(pb_AddnewUser);
                pb_Avatar.Tag = new UI_info(pb_Avatar);

                // Must follow the placement above so that the captured positions are the ones just
                // computed.
                saveUISize();
            }

            // Visibility is set again on every call, because later calls skip the block above.
            if (p)
            {
                uC_Format_Date.Visible = uC_Format_Time.Visible = true;
                pb_AddnewUser_cancel.Visible = false;
            }
            else
            {
                uC_Format_Date.Visible = uC_Format_Time.Visible = false;
                pb_AddnewUser_cancel.Visible = true;
            }

            // Converts the captured design geometry to the current scale for every child.
            reloadSize();

            // After scaling, the profile editor is centered on the scaled width, and OK is placed
            // beside the scaled cancel button.
            if (!p)
            {
                uC_basic_profile1.Location = new Point((Size.Width - uC_basic_profile1.Size.Width) / 2,
                    uC_basic_profile1.Location.Y);
                pb_AddnewUser.Location = new Point(pb_AddnewUser_cancel.Location.X + pb_AddnewUser_cancel.Size.Width + 21,
                    pb_AddnewUser_cancel.Location.Y);
            }

            // A new user starts from the system-wide target ranges; the Fast fields are read from
            // the matching Fasting fields.
            var stUserProfile = new stUserProfile();
            var SysDefineTargetRange = MainForm._sysDefine.SysDefineTargetRange;
            stUserProfile.TG_BGGen_Lo = SysDefineTargetRange.TG_BGGen_Lo;
            stUserProfile.TG_BGGen_Hi = SysDefineTargetRange.TG_BGGen_Hi;
            stUserProfile.TG_BGAC_Lo = SysDefineTargetRange.TG_BGAC_Lo;
            stUserProfile.TG_BGAC_Hi = SysDefineTargetRange.TG_BGAC_Hi;
            stUserProfile.TG_BGPC_Lo = SysDefineTargetRange.TG_BGPC_Lo;
            stUserProfile.TG_BGPC_Hi = SysDefineTargetRange.TG_BGPC_Hi;
            stUserProfile.TG_BGExercise_Lo = SysDefineTargetRange.TG_BGExercise_Lo;
            stUserProfile.TG_BGExercise_Hi = SysDefineTargetRange.TG_BGExercise_Hi;
            stUserProfile.TG_BGFast_Lo = SysDefineTargetRange.TG_BGFasting_Lo;
            stUserProfile.TG_BGFast_Hi = SysDefineTargetRange.TG_BGFasting_Hi;
            stUserProfile.TG_BGBedTime_Lo = SysDefineTargetRange.TG_BGBedTime_Lo;
            stUserProfile.TG_BGBedTime_Hi = SysDefineTargetRange.TG_BGBedTime_Hi;
            stUserProfile.TG_KT_Lo = SysDefineTargetRange.TG_KT_Lo;
            stUserProfile.TG_KT_Hi = SysDefineTargetRange.TG_KT_Hi;
            stUserProfile.TG_CHOL_Lo = SysDefineTargetRange.TG_CHOL_Lo;
            stUserProfile.TG_CHOL_Hi = SysDefineTargetRange.TG_CHOL_Hi;
            stUserProfile.TG_UA_Lo = SysDefineTargetRange.TG_UA_Lo;
            stUserProfile.TG_UA_Hi = SysDefineTargetRange.TG_UA_Hi;
            stUserProfile.TG_Lac_Lo = SysDefineTargetRange.TG_Lac_Lo;
            stUserProfile.TG_Lac_Hi = SysDefineTargetRange.TG_Lac_Hi;
            stUserProfile.TG_TG_Lo = SysDefineTargetRange.TG_TG_Lo;
            stUserProfile.TG_TG_Hi = SysDefineTargetRange.TG_TG_Hi;
            stUserProfile.TG_Hb_Lo = SysDefineTargetRange.TG_Hb_Lo;
            stUserProfile.TG_Hb_Hi = SysDefineTargetRange.TG_Hb_Hi;
            stUserProfile.TG_Hb_Lo_1 = SysDefineTargetRange.TG_Hb_Lo_1;
            stUserProfile.TG_Hb_Hi_1 = SysDefineTargetRange.TG_Hb_Hi_1;
            stUserProfile.TG_Hb_Lo_F = SysDefineTargetRange.TG_Hb_Lo_F;
            stUserProfile.TG_Hb_Hi_F = SysDefineTargetRange.TG_Hb_Hi_F;
            stUserProfile.TG_Hb_Lo_1_F = SysDefineTargetRange.TG_Hb_Lo_1_F;
            stUserProfile.TG_Hb_Hi_1_F = SysDefineTargetRange.TG_Hb_Hi_1_F;
            stUserProfile.TG_BGGen_Lo_1 = SysDefineTargetRange.TG_BGGen_Lo_1;
            stUserProfile.TG_BGGen_Hi_1 = SysDefineTargetRange.TG_BGGen_Hi_1;
            stUserProfile.TG_BGAC_Lo_1 = SysDefineTargetRange.TG_BGAC_Lo_1;
            stUserProfile.TG_BGAC_Hi_1 = SysDefineTargetRange.TG_BGAC_Hi_1;
            stUserProfile.TG_BGPC_Lo_1 = SysDefineTargetRange.TG_BGPC_Lo_1;
            stUserProfile.TG_BGPC_Hi_1 = SysDefineTargetRange.TG_BGPC_Hi_1;
            stUserProfile.TG_BGExercise_Lo_1 = SysDefineTargetRange.TG_BGExercise_Lo_1;
            stUserProfile.TG_BGExercise_Hi_1 = SysDefineTargetRange.TG_BGExercise_Hi_1;
            stUserProfile.TG_BGFast_Lo_1 = SysDefineTargetRange.TG_BGFasting_Lo_1;
            stUserProfile.TG_BGFast_Hi_1 = SysDefineTargetRange.TG_BGFasting_Hi_1;
            stUserProfile.TG_BGBedTime_Lo_1 = SysDefineTargetRange.TG_BGBedTime_Lo_1;
            stUserProfile.TG_BGBedTime_Hi_1 = SysDefineTargetRange.TG_BGBedTime_Hi_1;
            stUserProfile.TG_CHOL_Lo_1 = SysDefineTargetRange.TG_CHOL_Lo_1;
            stUserProfile.TG_CHOL_Hi_1 = SysDefineTargetRange.TG_CHOL_Hi_1;
            stUserProfile.TG_UA_Lo_2 = SysDefineTargetRange.TG_UA_Lo_2;
            stUserProfile.TG_UA_Hi_2 = SysDefineTargetRange.TG_UA_Hi_2;
            stUserProfile.TG_TG_Lo_1 = SysDefineTargetRange.TG_TG_Lo_1;
            stUserProfile.TG_TG_Hi_1 = SysDefineTargetRange.TG_TG_Hi_1;
            stUserProfile.TG_SBP_Lo = SysDefineTargetRange.TG_SBP_Lo;
            stUserProfile.TG_SBP_Hi = SysDefineTargetRange.TG_SBP_Hi;
            stUserProfile.TG_DBP_Lo = SysDefineTargetRange.TG_DBP_Lo;
            stUserProfile.TG_DBP_Hi = SysDefineTargetRange.TG_DBP_Hi;
            stUserProfile.TG_HR_Hi = SysDefineTargetRange.TG_HR_Hi;
            stUserProfile.TG_HR_Lo = SysDefineTargetRange.TG_HR_Lo;
            stUserProfile.TG_BW_Hi = SysDefineTargetRange.TG_BW_Hi;
            stUserProfile.TG_BW_Lo = SysDefineTargetRange.TG_BW_Lo;
            stUserProfile.TG_BMI_Hi = SysDefineTargetRange.TG_BMI_Hi;
            stUserProfile.TG_BMI_Lo = SysDefineTargetRange.TG_BMI_Lo;
            stUserProfile.TG_IRT_GEN_Hi = SysDefineTargetRange.TG_IRT_GEN_Hi;
            stUserProfile.TG_IRT_GEN_Lo = SysDefineTargetRange.TG_IRT_GEN_Lo;
            stUserProfile.TG_IRT_Ear_Hi = SysDefineTargetRange.TG_IRT_Ear_Hi;
            stUserProfile.TG_IRT_Ear_Lo = SysDefineTargetRange.TG_IRT_Ear_Lo;
            stUserProfile.TG_IRT_Child_Hi = SysDefineTargetRange.TG_IRT_Child_Hi;
            stUserProfile.TG_IRT_Child_Lo = SysDefineTargetRange.TG_IRT_Child_Lo;
            stUserProfile.TG_O2_Lo = SysDefineTargetRange.TG_O2_Lo;
            stUserProfile.TG_SBP_Hi_1 = SysDefineTargetRange.TG_SBP_Hi_1;
            stUserProfile.TG_SBP_Lo_1 = SysDefineTargetRange.TG_SBP_Lo_1;
            stUserProfile.TG_DBP_Hi_1 = SysDefineTargetRange.TG_DBP_Hi_1;
            stUserProfile.TG_DBP_Lo_1 = SysDefineTargetRange.TG_DBP_Lo_1;
            stUserProfile.TG_BW_Hi_1 = SysDefineTargetRange.TG_BW_Hi_1;
            stUserProfile.TG_BW_Lo_1 = SysDefineTargetRange.TG_BW_Lo_1;
            stUserProfile.TG_IRT_GEN_Hi_1 = SysDefineTargetRange.TG_IRT_GEN_Hi_1;
            stUserProfile.TG_IRT_GEN_Lo_1 = SysDefineTargetRange.TG_IRT_GEN_Lo_1;
            stUserProfile.TG_IRT_Ear_Hi_1 = SysDefineTargetRange.TG_IRT_Ear_Hi_1;
            stUserProfile.TG_IRT_Ear_Lo_1 = SysDefineTargetRange.TG_IRT_Ear_Lo_1;
            stUserProfile.TG_IRT_Child_Hi_1 = SysDefineTargetRange.TG_IRT_Child_Hi_1;
            stUserProfile.TG_IRT_Child_Lo_1 = SysDefineTargetRange.TG_IRT_Child_Lo_1;

            // Measurement units are also copied from the system settings.
            var SysDefineUnit = MainForm._sysDefine.SysDefineUnit;
            stUserProfile.BGUnit = SysDefineUnit.S_BG_Unit;
            stUserProfile.KTUnit = SysDefineUnit.S_KT_Unit;
            stUserProfile.CHOLUnit = SysDefineUnit.S_CHOL_Unit;
            stUserProfile.UAUnit = SysDefineUnit.S_UA_Unit;
            stUserProfile.LACUnit = SysDefineUnit.S_Lac_Unit;
            stUserProfile.HCTUnit = SysDefineUnit.S_HCT_Unit;
            stUserProfile.TGUnit = SysDefineUnit.S_TG_Unit;
            stUserProfile.HbUnit = SysDefineUnit.S_Hb_Unit;
            stUserProfile.BP_Unit = SysDefineUnit.S_BP_Unit;
            stUserProfile.IRT_Unit = SysDefineUnit.S_IRT_Unit;
            stUserProfile.WS_Unit = SysDefineUnit.S_WS_Unit;
            // These three flags are fixed for every new user, whatever the system settings are.
            stUserProfile.IsClearRecord = false;
            stUserProfile.IsPowerOff = true;
            stUserProfile.IsSyncTime = true;
            // The profile stored by the save handler comes from this editor's getValue.
            uC_basic_profile1.setValue(stUserProfile); // 使用者資訊
        }

        /// <summary>
        /// Each click opens a new modeless dialog that receives bOpen and the image held now, then
        /// centers it over MainForm.Default.
        /// </summary>
        private void pb_Avatar_Click(object sender, EventArgs e)
        {

            u_Icon = new U_Icon("", bOpen, imgICon);
            u_Icon.Reply += User_icon;
            u_Icon.IsShow += Show_User_icon;

            u_Icon.StartPosition = FormStartPosition.Manual;
            // For example, MainForm at X 100 with width 1920 and a dialog 600 wide gives X = 100 +
            // (1920 - 600) / 2 = 760.
            u_Icon.Location = new Point(MainForm.Default.Location.X + (MainForm.Default.Size.Width - u_Icon.Size.Width) / 2,
                    MainForm.Default.Location.Y + (MainForm.Default.Size.Height - u_Icon.Size.Height) / 2);
            u_Icon.Show();
        }

        /// <summary>
        /// Shows or closes only the dialog that u_Icon holds now.
        /// </summary>
        private void Show_User_icon(bool bShow)
        {
            if (bShow)
                u_Icon.Show();
            else
                u_Icon.Close();
        }


        /// <summary>
        /// Updates the held image, the format and the avatar preview from the dialog's reply.
        /// </summary>
        private void User_icon(U_Icon.U_Icon_status _status, Image img, string sFormat)
        {
            switch (_status)
            {
                case U_Icon.U_Icon_status.No_change: //不變更使用者圖示
                    // bOpen becomes the inverse of userIcon: false while a custom picture is
                    // shown, true otherwise.
                    if (userIcon)
                        bOpen = false;
                    else
                        bOpen = true;
                    break;
                case U_Icon.U_Icon_status.Change: //變更使用者圖示
                    imgICon = img;
                    sIconFormat = sFormat;
                    // Only the preview is scaled to the avatar box; imgICon keeps the full image
                    // that is saved to disk.
                    pb_Avatar.BackgroundImage = img.ScaleImage(pb_Avatar.Size);
                    userIcon = true;
                    bOpen = false;
                    break;
                case U_Icon.U_Icon_status.Del: //刪除使用者圖示
                    // The dialog's image and format replace the held ones, so whether save writes
                    // a file depends on whether this image is null.
                    imgICon = img;
                    sIconFormat = sFormat;
                    pb_Avatar.BackgroundImage = Resources.U_Avatar;
                    userIcon = false;
                    bOpen = true;
                    break;

            }
        }

        /// <summary>
        /// Records the geometry of this control and of each direct child in its Tag; picture boxes
        /// are switched to stretch so their images follow the scaled sizes.
        /// </summary>
        private void saveUISize()
        {
            Tag = new UI_info(this);
            foreach (Control c in Controls)
            {
                if (c is PictureBox)
                {
                    ((PictureBox)c).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)c).BackgroundImageLayout = ImageLayout.Stretch;
                }

                UI_info u = new UI_info(c);
                c.Tag = u;
            }
        }


        /// <summary>
        /// Scales this control and each child from the geometry stored in its Tag through
        /// Public_Function, then repeats the mode-specific placement.
        /// </summary>
        internal void reloadSize()
        {
            Size = Public_Function.getReSize(((UI_info)this.Tag).getSize());
            Location = Public_Function.getReLocation(((UI_info)this.Tag).getLocalPoint());

            foreach (Control c in Controls)
            {
                // Each child's Tag must be a UI_info or null, or this cast throws.
                UI_info u = (UI_info)c.Tag;

                // Composite children rescale their own contents first, even when they have no
                // stored geometry.
                if (c is U_basic_profile)
                    ((U_basic_profile)c).reloadSize();
                else if (c is U_Format)
                    ((U_Format)c).reloadSize();
                else if (c is G_Capture)
                    ((G_Capture)c).reloadSize();

                // A child with no Tag keeps its current location, size and font.
                if (u == null)
                    continue;

                c.Location = Public_Function.getReLocation(u.getLocalPoint());
                c.Size = Public_Function.getReSize(u.getSize());
                c.Font = Public_Function.getReFont(u.getFont());
            }

            // In the normal mode, scaling the captured positions does not by itself center the
            // editor, so it is re-centered on the scaled width here.
            if (!isFastTimeAdd)
            {
                uC_basic_profile1.Location = new Point((Size.Width - uC_basic_profile1.Size.Width) / 2,
                    uC_basic_profile1.Location.Y);
                pb_AddnewUser.Location = new Point(pb_AddnewUser_cancel.Location.X + pb_AddnewUser_cancel.Size.Width + 21,
                    pb_AddnewUser_cancel.Location.Y);
            }

            // The 20-unit gap is scaled too, so the spacing matches the scaled layout.
            pb_Avatar.Location = new Point(uC_basic_profile1.Location.X - pb_Avatar.Size.Width
                    - Public_Function.getReSizeLength(20),
                uC_basic_profile1.Location.Y);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // With this style bit cleared, the control's own painting is no longer clipped to
                // exclude the areas of its child windows.
                cp.Style &= ~0x02000000; // WS_CLIPCHILDREN
                return cp;
            }
        }
    }
}
