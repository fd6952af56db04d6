/*
 * Hosts the add-user screen and picks its variant by whether any user profile exists yet. ShowUI
 * replaces the single U_AddNewUser child on each call, detaching the old child's handlers and
 * disposing it first. When the child reports a new user, its numeric user number is looked up and
 * Add_User_Success reports it, with a flag for the first-user variant. Closing the child raises
 * Close_UserMain.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using NewPCLink.General;
using NewPCLink.USER;

namespace NewPCLink.USER
{
    public partial class U_User_Main : UserControl
    {
        /// <summary>
        /// getUser_count is only a dispatch step. ShowUI re-enters itself with a real page, so
        /// page_ ends up holding the page actually shown.
        /// </summary>
        private enum page {
            getUser_count = 0,
            Fasttime_AddNewUser = 1,
            AddNewUser = 2
        };
        /// <summary>
        /// Page last shown. reloadSize rebuilds it, and AddNewUser_Success reads it to set the
        /// first-user flag.
        /// </summary>
        private page page_;

        private U_AddNewUser _UC_AddNewUser = null;

        /// <summary>
        /// Both events are raised without a null check, so the host must subscribe before init is
        /// called.
        /// </summary>
        internal event Add_User_SuccessEvent Add_User_Success;
        internal event Close_UserMain_Event Close_UserMain;

        internal delegate void Add_User_SuccessEvent(int iNo, bool isFastTimeAdd);
        internal delegate void Close_UserMain_Event();

        public U_User_Main()
        {
            InitializeComponent();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000; // WS_EX_COMPOSITED
                return cp;
            }
        }

        public void init()
        {
            // The page chosen depends on the database contents at the moment of the call.
            ShowUI(page.getUser_count);
        }

        private void ShowUI(page _page)
        {
            this.Hide();
            page_ = _page;
            this.Controls.Clear();
            switch (_page)
            {
                case page.getUser_count:
                    List<stUserProfile> _list = MainForm._DBObj.getAllUserProfile();
                    // With any stored profile, the normal page is built with InitUI(false). With
                    // none, the first-time variant is built with InitUI(true).
                    if (_list.Count > 0)
                    {// 進入user
                        ShowUI(page.AddNewUser);

                    }
                    else
                    {
                        // 進入add user快捷
                        ShowUI(page.Fasttime_AddNewUser);
                    }
                    break;
                case page.Fasttime_AddNewUser:
                    this.Controls.Remove(_UC_AddNewUser);
                    // Handlers are detached and the old child disposed before a replacement is
                    // made, so a discarded child cannot raise events into this host.
                    if (_UC_AddNewUser != null)
                    {
                        _UC_AddNewUser.ClosePage -= new U_AddNewUser.close_AddNewUser_Page_Event(Close_AddNewUser);
                        _UC_AddNewUser.AddNewUser_Success -= new U_AddNewUser.AddNewUser_Success_Event(AddNewUser_Success);
                        _UC_AddNewUser.Dispose();
                    }
                    _UC_AddNewUser = new U_AddNewUser();
                    _UC_AddNewUser.ClosePage += new U_AddNewUser.close_AddNewUser_Page_Event(Close_AddNewUser);
                    _UC_AddNewUser.AddNewUser_Success += new U_AddNewUser.AddNewUser_Success_Event(AddNewUser_Success);
                    _UC_AddNewUser.InitUI(true);
                    this.Controls.Add(_UC_AddNewUser);
                    break;

                case page.AddNewUser:
                    this.Controls.Remove(_UC_AddNewUser);
                    if (_UC_AddNewUser != null) {
                        _UC_AddNewUser.ClosePage -= new U_AddNewUser.close_AddNewUser_Page_Event(Close_AddNewUser);
                        _UC_AddNewUser.AddNewUser_Success -= new U_AddNewUser.AddNewUser_Success_Event(AddNewUser_Success);
                        _UC_AddNewUser.Dispose();
                    }
                    _UC_AddNewUser = new U_AddNewUser();
                    _UC_AddNewUser.ClosePage += new U_AddNewUser.close_AddNewUser_Page_Event(Close_AddNewUser);
                    _UC_AddNewUser.AddNewUser_Success += new U_AddNewUser.AddNewUser_Success_Event(AddNewUser_Success);
                    _UC_AddNewUser.InitUI(false);
                    this.Controls.Add(_UC_AddNewUser);
                    break;
            }
            this.Show();
        }

        private void Close_AddNewUser()
        {
            Close_UserMain();
        }

        private void AddNewUser_Success(string sUserID)
        {
            // FindUserNo returns -1 when the string ID is not found. In that case the first-time
            // page is rebuilt instead of raising Add_User_Success.
            int iU_ID = MainForm._DBObj.FindUserNo(sUserID);
            if (iU_ID != -1)
            {
                // 成功找到User ID
                if (page_ == page.Fasttime_AddNewUser)
                    Add_User_Success(iU_ID, true);
                else
                    Add_User_Success(iU_ID, false);
            }
            else
            {
                // 回去User page
                ShowUI(page.Fasttime_AddNewUser);
            }
        }
        internal void reloadSize()
        {
            this.Hide();
            // Builds a fresh U_AddNewUser for the current page so it is laid out at the current
            // scale. The old instance and anything typed into it are disposed.
            ShowUI(page_);
            this.Show();
        }
    }
}
