/*
 * Edits one stored user profile. set_UserProfile loads the profile into the profile sub-control,
 * the two on/off switches and the avatar, and the save button reads the edited values back,
 * rewrites the avatar file and updates the database. Avatar changes go through a U_Icon dialog
 * whose replies update imgICon, sIconFormat and bOpen, and the save step reads those fields.
 * Deleting removes the user selected in the settings from the database along with its icon file,
 * then raises events so the host can refresh. Geometry is captured once in the constructor and
 * rescaled in reloadSize, which also reapplies localized text and re-centres the switch rows.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Collections.Generic;
using NewPCLink.General;
using System.Drawing;

namespace NewPCLink.USER
{
    public partial class U_ModifyUser : UserControl
    {
        /// <summary>
        /// Dialog opened by the most recent avatar click. Show_User_icon shows or closes this
        /// instance.
        /// </summary>
        private U_Icon u_Icon = null;
        /// <summary>
        /// Full-size avatar to be written on save. When it is null, the profile is saved without an
        /// icon.
        /// </summary>
        private Image imgICon = null;
        /// <summary>
        /// True while the default avatar is shown and false while a custom icon is loaded. It is
        /// handed to U_Icon on each avatar click.
        /// </summary>
        private bool bOpen =true;
        /// <summary>
        /// Text appended directly to the user number to form the icon file name when saving. It is
        /// taken from the loaded profile and from dialog replies.
        /// </summary>
        private string sIconFormat;
        /// <summary>
        /// Last profile loaded or saved. Its sIconFormat names the old icon file to remove, and its
        /// userIcon flag is read when the dialog reports no change.
        /// </summary>
        private stUserProfile _Source_Profile;

        /// <summary>
        /// Current state of the delete-data and sync-time switches. They are copied into
        /// IsClearRecord and IsSyncTime only when the user saves.
        /// </summary>
        private bool bDelete_On_off;
        private bool bSync_On_Off;
        /// <summary>
        /// These events are raised without a null check, so the host must subscribe before the save
        /// or delete buttons are used.
        /// </summary>
        internal event UpdateUser_Event UpdateUser;
        internal event Go2FirstUser_Event Go2FirstUser;
        internal event deleteUser_Event DeleteUser;

        internal delegate void Go2FirstUser_Event();
        internal delegate void UpdateUser_Event();
        internal delegate void deleteUser_Event(int iID);

        public U_ModifyUser()
        {
            InitializeComponent();

            // saveUISize has to run here, after InitializeComponent and before any rescale,
            // because reloadSize casts every child's Tag to UI_info.
            if (!this.DesignMode)
            {
                init_Font_color();
                saveUISize();
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Composited painting double-buffers this control together with its children,
                // which cuts flicker while many children are moved and resized.
                cp.ExStyle |= 0x02000000; // WS_EX_COMPOSITED
                return cp;
            }
        }

        /// <summary>
        /// Resets the delete-data row to visible on every call, then hides it again for some
        /// languages. reloadSize calls it before measuring label text.
        /// </summary>
        private void Load_rmString()
        {
            label1.Visible = true;
            pb_deleteData.Visible = true;
            pb_deleteData.Enabled = true;
            lb_title.Text = MainForm.rm.GetString("U_UserProfile");
            label2.Text = MainForm.rm.GetString("U_DELETEDATA_1");
            // In English the caption is split in two. label2 carries the first part and label1 the
            // rest, and reloadSize lays them side by side.
            if (MainForm.APPLang == "en")
                label1.Text = MainForm.rm.GetString("U_DELETEDATA_2");
            else if (MainForm.APPLang == "sl" || MainForm.APPLang == "fi")
            {
                // For "sl" and "fi" the delete-data option is hidden and forced off, so a later
                // save stores IsClearRecord as false whatever the loaded profile held.
                label1.Visible = pb_deleteData.Visible = pb_deleteData.Enabled = bDelete_On_off = false;
            }
            else
            {
                label1.Text = MainForm.rm.GetString("U_DELETEDATA");
            }
            l_synctime.Text = MainForm.rm.GetString("U_SyncTime");
            l_synctime.Visible = true;
        }

        private void init_Font_color()
        {
            lb_title.BackColor = Color.Transparent;
            lb_title.Font = SoftwareDefined.font_B_36;
            lb_title.ForeColor = SoftwareDefined.color_black;
            label2.Font = SoftwareDefined.font_B_18;
            label1.Font = SoftwareDefined.font_L_18;
            l_synctime.Font = SoftwareDefined.font_B_18;
            uC_basic_profile1.setCombobox();
        }

        internal void set_UserProfile(stUserProfile stUserProfile)
        {
            _Source_Profile = stUserProfile;
            // The switches mirror the stored flags, so saving without touching them keeps the
            // values unchanged.
            if (stUserProfile.IsClearRecord == true)
            {
                bDelete_On_off = true;
                pb_deleteData.BackgroundImage = (Image)Properties.Resources.U_on;
            }
            else
            {
                bDelete_On_off = false;
                pb_deleteData.BackgroundImage = (Image)Properties.Resources.U_off;
            }

            if (stUserProfile.IsSyncTime == true)
            {
                bSync_On_Off = true;
                pb_synctime.BackgroundImage = (Image)Properties.Resources.U_on;
            }
            else
            {
                bSync_On_Off = false;
                pb_synctime.BackgroundImage = (Image)Properties.Resources.U_off;
            }

            // A value of 1 means a custom icon file should exist. Any other value shows the
            // default avatar and clears imgICon.
            if (stUserProfile.userIcon == 1)
            {
                // 開啟icon
                FileStream fs = null;
                try
                {
                    // The file name is UserNo followed directly by sIconFormat, with no separator
                    // added, in the TeldalorData folder beside the executable.
                    string _ImgUrl1 = Application.StartupPath + "\\TeldalorData\\" + stUserProfile.UserNo + stUserProfile.sIconFormat; ;
                    fs = new FileStream(_ImgUrl1, FileMode.Open, FileAccess.Read);
                    // An image made by Image.FromStream needs its stream to stay open, so it is
                    // copied into a new Bitmap. That frees the file to be closed and later deleted
                    // or overwritten.
                    using (Image _tmp = Image.FromStream(fs))
                        imgICon = new Bitmap(_tmp);
                    sIconFormat = stUserProfile.sIconFormat;
                    // Only the preview is scaled. imgICon keeps the full image for saving.
                    pb_Avatar.BackgroundImage = Public_Function.ScaleImage(imgICon, pb_Avatar.Size);
                    bOpen = false;

                    fs.Close();
                }
                catch (System.Exception e)
                {
                    // A missing or unreadable file falls back to the default avatar, and bOpen is
                    // set as if the user had no icon.
                    if (fs != null)
                        fs.Close();
                    pb_Avatar.BackgroundImage = (Image)Properties.Resources.U_Avatar;
                    bOpen = true;
                }
            }
            else
            {
                imgICon = null;
                pb_Avatar.BackgroundImage = (Image)Properties.Resources.U_Avatar;
                bOpen = true;
            }
            uC_basic_profile1.setValue(stUserProfile);
        }

        private void pb_deleteData_Click(object sender, EventArgs e)
        {
            // Toggling only changes the field and the picture. Nothing is stored until the save
            // button is pressed.
            bDelete_On_off = !bDelete_On_off;
            if (bDelete_On_off)
                pb_deleteData.BackgroundImage = (Image)Properties.Resources.U_on;
            else
                pb_deleteData.BackgroundImage = (Image)Properties.Resources.U_off;
        }

        private void pb_synctime_Click(object sender, EventArgs e)
        {
            bSync_On_Off = !bSync_On_Off;
            if (bSync_On_Off)
                pb_synctime.BackgroundImage = (Image)Properties.Resources.U_on;
            else
                pb_synctime.BackgroundImage = (Image)Properties.Resources.U_off;

        }

        /// <summary>
        /// Deletes the user numbered by Properties.Settings.Default.UserNo, not
        /// _Source_Profile.UserNo. DeleteUser is raised only when the database delete succeeds, but
        /// Go2FirstUser runs after any confirmed attempt.
        /// </summary>
        private void pb_DeleteUser_Click(object sender, EventArgs e)
        {
            G_Ask_MessageBox _alert = new G_Ask_MessageBox(MainForm.rm.GetString("U_ask_delete_user"));
            _alert.ShowDialog();
            if (_alert.DialogResult == DialogResult.OK)
            {
                if (MainForm._DBObj.DeleteUser(Properties.Settings.Default.UserNo.ToString()))
                {
                    del_Icon(Properties.Settings.Default.UserNo.ToString());
                    G_Tick_MessageBox _tick = new G_Tick_MessageBox(MainForm.rm.GetString("G_DeleteSuccess"), true);
                    _tick.ShowDialog();
                    DeleteUser(Properties.Settings.Default.UserNo);
                }
                else
                {
                    G_Tick_MessageBox _tick = new G_Tick_MessageBox(MainForm.rm.GetString("G_DeleteFail"), true);
                    _tick.ShowDialog();
                }

                // The list is re-read after the delete attempt to tell whether the last remaining
                // user was just removed.
                List<stUserProfile> _list = MainForm._DBObj.getAllUserProfile();
                if (_list == null || _list.Count <= 0)
                {  // 此代表將最後一位user刪除
                    MainForm._DBObj.setDateTime("1", "1");  // 2020-07-03 紀錄最後一位user狀態，為1代表為未新增狀態
                }
                Go2FirstUser();
            }

        }

        private void del_Icon(string sU_No)
        {
            // Uses the format stored in _Source_Profile, so it removes the file written under the
            // previously saved extension even if the dialog has since chosen another one.
            string _ImgUrl = Application.StartupPath + "\\TeldalorData\\" + sU_No + _Source_Profile.sIconFormat;
            if (File.Exists(_ImgUrl))
                File.Delete(_ImgUrl);
        }

        private void pb_Modify_user_Click(object sender, EventArgs e)
        {
            // getValue returning null means the form fields failed its checks, and nothing is
            // written.
            stUserProfile _Profile = uC_basic_profile1.getValue();
            if (_Profile == null)
            {
                G_Tick_MessageBox _tick = new G_Tick_MessageBox(MainForm.rm.GetString("ST_Fail"), false);
                _tick.ShowDialog();
            }
            else
            {
                _Profile.IsClearRecord = bDelete_On_off;
                _Profile.IsSyncTime = bSync_On_Off;
                // The old icon file is removed before the new one is written, so a change of
                // extension does not leave a stale file behind.
                del_Icon(_Profile.UserNo.ToString());
                // Any non-null imgICon is written out again, including an unchanged icon loaded by
                // set_UserProfile.
                if (imgICon == null)
                {
                    _Profile.userIcon = 0;
                    _Profile.sIconFormat = "";
                }
                else
                {
                    string _ImgUrl = Application.StartupPath + "\\TeldalorData\\" + _Profile.UserNo + sIconFormat;
                    imgICon.Save(_ImgUrl.Replace('\\', Path.DirectorySeparatorChar)); // Mono: MONO_IOMAP does not reach GDI+'s own file writing

                    _Profile.userIcon = 1;
                    _Profile.sIconFormat = sIconFormat;
                }

                if (MainForm._DBObj.UpdateUserProfile(_Profile))
                {
                    // After a successful update, the saved profile becomes both the application's
                    // current profile and the reference for later icon deletion.
                    MainForm._User_Profile = _Profile;
                    _Source_Profile = MainForm._User_Profile;

                    G_Tick_MessageBox _tick = new G_Tick_MessageBox(MainForm.rm.GetString("ST_Success"), true);
                    _tick.ShowDialog();

                    UpdateUser();// 更新左列表
                }
                else
                {
                    G_Tick_MessageBox _tick = new G_Tick_MessageBox(MainForm.rm.GetString("ST_Fail"), false);
                    _tick.ShowDialog();
                }
            }
        }

        internal void set_DeviceList(List<string[]> list)
        {
            uC_deviceList1.setDeviceList(list);
        }

        private void pb_Avatar_Click(object sender, EventArgs e)
        {
            // A new dialog is built on every click. It receives the current icon path, bOpen and
            // imgICon so it can show what is already set.
            u_Icon = new U_Icon(Application.StartupPath + "\\TeldalorData\\" + Properties.Settings.Default.UserNo.ToString() + _Source_Profile.sIconFormat, bOpen, imgICon);
            u_Icon.Reply += new U_Icon.Reply_Event(User_icon);
            u_Icon.IsShow += new U_Icon.isShow_Event(Show_User_icon);
            u_Icon.StartPosition = FormStartPosition.Manual;
            // Centres the dialog on the main form. For example, with the form at x 100, 1920 wide,
            // and an 800-wide dialog, x is 100 + (1920 - 800) / 2 = 660. Show is modeless, so this
            // control stays usable.
            u_Icon.Location = new Point(MainForm.Default.Location.X + (MainForm.Default.Size.Width - u_Icon.Size.Width) / 2, MainForm.Default.Location.Y + (MainForm.Default.Size.Height - u_Icon.Size.Height) / 2);
            u_Icon.Show();
        }

        private void Show_User_icon(bool bShow)
        {
            if (bShow)
                u_Icon.Show();
            else
                u_Icon.Close();
        }

        /// <summary>
        /// Receives the dialog's result. Only the fields read by pb_Modify_user_Click and the
        /// preview are changed; nothing is written to disk here.
        /// </summary>
        private void User_icon(U_Icon.U_Icon_status _status, Image img, string sFormat)
        {
            switch (_status)
            {
                case U_Icon.U_Icon_status.No_change:
                    // On no change, bOpen is recomputed from the stored userIcon flag.
                    if (_Source_Profile.userIcon == 1)
                        bOpen = false;
                    else
                        bOpen = true;
                    break;
                case U_Icon.U_Icon_status.Change:
                    imgICon = img;
                    sIconFormat = sFormat;
                    pb_Avatar.BackgroundImage = Public_Function.ScaleImage(img, pb_Avatar.Size);
                    // The flag is set right away, so a later No_change reply keeps the custom-icon
                    // state.
                    _Source_Profile.userIcon = 1;
                    bOpen = false;
                    break;
                case U_Icon.U_Icon_status.Del:
                    // The default avatar is shown here, but the save step stores no icon only if
                    // the image passed in is null, because it tests imgICon.
                    imgICon = img;
                    sIconFormat = sFormat;
                    pb_Avatar.BackgroundImage = (Image)Properties.Resources.U_Avatar;
                    _Source_Profile.userIcon = 0;
                    bOpen = true;
                    break;
            }
        }

        private void saveUISize()
        {
            // Records the original size, location and font of this control and each child.
            // reloadSize always scales from these values, so repeated calls never compound.
            Tag = new UI_info(this);
            foreach (Control c in this.Controls)
            {
                UI_info _tagInfo = new UI_info(c);
                c.Tag = _tagInfo;
            }
        }

        internal void reloadSize()
        {
            this.Size = Public_Function.getReSize(((UI_info)Tag).getSize());
            foreach (Control c in this.Controls)
            {
                // Picture boxes switch to stretching so their images follow the rescaled size. The
                // nested user controls rescale their own children.
                if (c is PictureBox)
                {
                    ((PictureBox)c).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)c).BackgroundImageLayout = ImageLayout.Stretch;
                }
                else if (c is U_basic_profile)
                {
                    ((U_basic_profile)c).reloadSize();
                }
                else if (c is U_deviceList)
                {
                    ((U_deviceList)c).reloadSize();
                }
                UI_info _tagInfo = (UI_info)c.Tag;
                if (c is G_Capture)
                    ((G_Capture)c).reloadSize();
                // Position, size and font all come from the snapshot taken in the constructor, not
                // from the current values.
                c.Location = Public_Function.getReLocation(_tagInfo.getLocalPoint());
                c.Size = Public_Function.getReSize(_tagInfo.getSize());
                c.Font = Public_Function.getReFont(_tagInfo.getFont());
                if (c.Equals(pb_Avatar))
                    Console.WriteLine("原尺寸:" + _tagInfo.getSize() + " 改為:" + c.Size);
            }
            // Localized text must be in place before the captions are measured below.
            Load_rmString();

            if (MainForm.APPLang == "en")
            {
                label2.Visible = true;
                label2.TextAlign = ContentAlignment.MiddleRight;
                label1.TextAlign = ContentAlignment.MiddleLeft;
                Size size_label2 = TextRenderer.MeasureText(label2.Text, label2.Font);
                Size size_label1 = TextRenderer.MeasureText(label1.Text, label1.Font);

                // Centres the caption and switch as one row. For example, with width 1890, label2
                // 110, label1 222 and switch 79, the row starts at (1890 - 411) / 2 = 739.
                int iLocation = (this.Size.Width - (size_label2.Width + size_label1.Width + pb_deleteData.Width)) / 2;

                label2.Size = new Size(size_label2.Width, pb_deleteData.Height);
                label1.Size = new Size(size_label1.Width, pb_deleteData.Height);

                label2.Location = new Point(iLocation, Public_Function.getReSizeLength(530));
                // label1 starts 12 scaled pixels inside label2's right edge, so the two captions
                // overlap slightly. The switch follows directly after label1.
                label1.Location = new Point(label2.Location.X + label2.Size.Width - Public_Function.getReSizeLength(12), Public_Function.getReSizeLength(530));
                pb_deleteData.Location = new Point(label1.Location.X + label1.Size.Width, Public_Function.getReSizeLength(530));
                label2.BringToFront();
            }
            else
            {
                // Other languages hide label2, and label1 plus the switch are centred together.
                label2.Visible = false;
                label1.TextAlign = ContentAlignment.MiddleCenter;
                Size size_label = TextRenderer.MeasureText(label1.Text, label1.Font);

                int iLocation = (this.Size.Width - (size_label.Width + pb_deleteData.Width)) / 2;


                label1.Size = new Size(size_label.Width, pb_deleteData.Height);

                label1.Location = new Point(iLocation, Public_Function.getReSizeLength(530));
                pb_deleteData.Location = new Point(label1.Location.X + label1.Size.Width, Public_Function.getReSizeLength(530));
            }

            // 2020-06-09 新增SYNCHRONIZE
            if (label2.Visible)
            {
                l_synctime.Location = new Point(label1.Location.X, label1.Location.Y + Public_Function.getReSizeLength(50));
                l_synctime.MinimumSize = label1.Size;
                l_synctime.TextAlign = ContentAlignment.MiddleRight;
            }
            else
            {
                l_synctime.Location = new Point(label2.Location.X, label1.Location.Y + Public_Function.getReSizeLength(50));
                l_synctime.MinimumSize = label2.Size;
                l_synctime.TextAlign = ContentAlignment.MiddleRight;
            }
            l_synctime.Size = new Size(label1.Size.Width + label2.Size.Width, label1.Size.Height);
            // The sync switch sits one row, 50 scaled pixels, below the delete-data switch.
            pb_synctime.Location = new Point(pb_deleteData.Location.X, pb_deleteData.Location.Y + Public_Function.getReSizeLength(50));
            // This overrides the locations set above. The label's right edge now meets
            // pb_synctime, with its text right-aligned against the switch.
            l_synctime.Location = new Point(pb_synctime.Location.X - l_synctime.Size.Width, pb_synctime.Location.Y);
        }
    }
}
