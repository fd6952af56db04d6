/*
 * Runs the program's borderless main window, from start-up to shutdown. Form1_Load opens the
 * shared database, upgrades its schema and copies system and software settings into application
 * settings. It then applies the language and builds the page controls once, and either makes the
 * saved user current or opens the add-user page. Navigation goes from the tab pictures through
 * F_pb_Click to ShowPage, which hosts one page control at a time in panel1; the current user
 * number lives in Properties.Settings.Default.UserNo, and changeUser swaps that user's units and
 * filters in and out of settings. Scaling works from design-time geometry that saveUISize stores
 * in each control's Tag, which MainForm_MouseUp and reloadSize rescale by dRatioBase. The update
 * check downloads update.xml, may fetch a newer updater zip, and finally offers to start the
 * updater.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Management;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using NewPCLink.General;

namespace NewPCLink
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Read only in the constructor to choose the window title, so it has to be set before a
        /// MainForm is built to have any effect.
        /// </summary>
        public static bool bIsRelease = true;
        public static FontFamily _FontFamily = new FontFamily("Arial");
        /// <summary>
        /// Assigned only in the constructor, so it stays null until the first MainForm exists.
        /// </summary>
        public static FontFamily _FontLight;
        /// <summary>
        /// Starting culture name; setLocalResource overwrites it with the name of the culture it
        /// applies to the thread.
        /// </summary>
        public static string APPLang = "en-US";
        /// <summary>
        /// Database object shared by every method here; Form1_Load opens it and Form1_FormClosing
        /// closes it.
        /// </summary>
        public static DataBase _DBObj = new DataBase();
        /// <summary>
        /// Scale factor currently applied to the layout. MainForm_MouseUp sets it to the screen
        /// ratio or to 0.7 of it, and compares it with dRatioBase_Max and dRatioBase_Second to skip
        /// rescaling when nothing changed.
        /// </summary>
        public static decimal dRatioBase = decimal.One;
        /// <summary>
        /// Created in setLocalResource. Every localized text lookup in this class goes through it,
        /// so those lookups need setLocalResource to have run first.
        /// </summary>
        public static System.Resources.ResourceManager rm;
        /// <summary>
        /// Filled by Read_SysDefine; ShowPage uses its MaxUser to refuse the add-user page once
        /// that many users exist.
        /// </summary>
        internal static SysDefineClass _sysDefine;
        /// <summary>
        /// Profile of the selected user. changeUser reloads it, and so does ShowPage when the
        /// Setting page is being left. It is null until a user is chosen, which LoadMsgUnRead
        /// checks before querying messages.
        /// </summary>
        public static stUserProfile _User_Profile;
        /// <summary>
        /// Reference values for the current language number, reloaded on every user change.
        /// </summary>
        public static List<DataBase.stReferenceValue> _stReferenceValue;

        /// <summary>
        /// Base address for update downloads, read from the application config with a fixed
        /// fallback. Check_Version and Load_XML append the company name and a slash to it.
        /// </summary>
        private static readonly string UpdateBaseUrl = System.Configuration.ConfigurationManager.AppSettings["UpdateBaseUrl"] ?? "http://updates.example/download/pclink/MyLink/";

        /// <summary>
        /// One downloader serves both update steps. Load_XML swaps its DownloadCompleted handler,
        /// so the updater zip's result reaches Completed_downloadUpdate instead of starting
        /// NewVersion again.
        /// </summary>
        private UpDate.UP_Internet webclient;
        /// <summary>
        /// Messages of the current user, rebuilt by LoadMsgUnRead; it stays an empty list when no
        /// profile is loaded or the query fails.
        /// </summary>
        private List<DataBase.MsgRecord> _MsgRecord;
        /// <summary>
        /// Page controls from here on are created once in Form1_Load and reused. ShowPage moves
        /// them in and out of panel1 rather than rebuilding them.
        /// </summary>
        private HOME.H_Home _UC_Home;
        private LogBook.L_LogBook_Main _LogMain;
        private USER.U_User_Main _U_User_Main;
        private USER.U_ModifyUser _UC_ModifyUser;
        private Statistics.StatisticsMain _StatisticsMain;
        private Setting.ST_Main _SettingMain;
        private HOME.H_MsgMain _MsgMain;
        /// <summary>
        /// Holds the negated mouse position inside the form at button press; MainForm_MouseMove
        /// adds it to the screen cursor position to move the form.
        /// </summary>
        private Point mouse_offset;
        /// <summary>
        /// Backing field for Default. Default clears it when its form closes, so the next access
        /// builds a fresh form.
        /// </summary>
        private static MainForm defaultInstance;
        /// <summary>
        /// Imported records handed over by go2Home, together with the user number in iManualUserNo.
        /// They are passed to the home page and cleared when that user is deleted or no user
        /// remains.
        /// </summary>
        private List<stMRecords> ManualRecords;
        private int iManualUserNo;

        /// <summary>
        /// True while the add-user page is shown. ShowPage shows that page without changing
        /// rightNow_Page, and reloadSize uses this flag to rescale it.
        /// </summary>
        private bool isAdd = false;
        /// <summary>
        /// Page to return to: ShowPage never stores AddNewUser here itself, so closing or refusing
        /// the add-user page can restore the previous page.
        /// </summary>
        private SoftwareDefined.UI_Page_Status rightNow_Page = SoftwareDefined.UI_Page_Status.Main;
        /// <summary>
        /// Starts true, so the first scale is the full screen ratio; F_pb_Max_Click flips it to
        /// choose the 70 percent scale instead.
        /// </summary>
        private bool isMax = true;
        /// <summary>
        /// Ratio last applied in each mode; 0 means none has been applied yet, so the next
        /// MainForm_MouseUp in that mode rescales.
        /// </summary>
        private decimal dRatioBase_Max = 0m;
        private decimal dRatioBase_Second = 0m;
        /// <summary>
        /// Executable folder: update.xml is read from here and the updater is started from here.
        /// </summary>
        private string sPath = Path.GetDirectoryName(Application.ExecutablePath);
        private string sVer_xml = "";
        /// <summary>
        /// Set by the first ShowMsg and never reset in this class, so at most one update error box
        /// appears for each form.
        /// </summary>
        private bool bShowError = false;

        /// <summary>
        /// Parameterless delegate that LoadMsgUnRead uses to call itself again on the UI thread.
        /// </summary>
        private delegate void CallBack_1();

        /// <summary>
        /// Lazily created shared instance. The constructor also takes the empty slot, so a form
        /// built with new becomes Default as well, but only a form created here gets the FormClosed
        /// hook that clears the slot.
        /// </summary>
        public static MainForm Default
        {
            get
            {
                if (defaultInstance == null)
                {
                    defaultInstance = new MainForm();
                    defaultInstance.FormClosed += new FormClosedEventHandler(defaultInstance_FormClosed);
                }
                return defaultInstance;
            }
        }

        private static void defaultInstance_FormClosed(object sender, FormClosedEventArgs e)
        {
            defaultInstance = null;
        }

        public MainForm()
        {
            this.DoubleBuffered = true;
            Activated += (sender, e) => { this.Invalidate(); };
            InitializeComponent();
            // Repeats the designer's DPI scaling values after InitializeComponent has run.
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            webclient = new UpDate.UP_Internet();
            webclient.DownloadProgress += new UpDate.UP_Internet.DownloadProgressEvent(Webclient_DownloadProgress);
            webclient.DownloadCompleted += new UpDate.UP_Internet.DownloadCompletedEvent(Webclient_DownloadCompleted);
            _FontFamily = new FontFamily("Arial");
            _FontLight = new FontFamily("Arial");
            StartPosition = FormStartPosition.CenterParent;
            if (defaultInstance == null) defaultInstance = this;
            panel1.BackColor = Color.Transparent;
            this.DoubleBuffered = true;
            uC_User.setBackgroundImage(Properties.Resources.S_CustomRange2);
            // Replaces the designer title with one chosen by bIsRelease.
            if (bIsRelease) this.Text = "MyLink Plus"; else this.Text = "MyLinkPlus_test";
        }

        /// <summary>
        /// Handler for the modify-user page's UpdateUser event: rebuilds the user list and reloads
        /// the message state after a profile change.
        /// </summary>
        public void Update_User()
        {
            Load_UserLast();
            LoadMsgUnRead();
        }

        /// <summary>
        /// Drops the imported manual records only when they belong to the deleted user; imports for
        /// other users stay.
        /// </summary>
        public void Delete_User(int iID)
        {
            if (iManualUserNo == iID)
            {
                if (ManualRecords != null) ManualRecords.Clear();
            }
        }

        /// <summary>
        /// Saves settings, hands the language number to the database and stores the current user's
        /// filters before closing. Form1_FormClosing, which runs on every close, does not repeat
        /// these saves.
        /// </summary>
        private void F_pb_Close_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.Save();
            _DBObj.setLang(Properties.Settings.Default.LangNo);
            save2UserQuery();
            Close();
        }

        /// <summary>
        /// Deletes update leftovers in the executable folder, then closes the database. Each delete
        /// swallows its own errors, so one locked file does not stop the rest.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            string exeDir = Path.GetDirectoryName(Application.ExecutablePath);
            deleteFile(exeDir + "\\MyLink_Update.zip");
            deleteFile(exeDir + "\\MyLink.zip");
            deleteDirectory(exeDir + "\\MyLinkUpdate_backup");
            deleteFile(exeDir + "\\update.xml");
            _DBObj.Close();
        }

        /// <summary>
        /// Deletes the folder with its contents; a missing folder or any exception is ignored.
        /// </summary>
        private void deleteDirectory(string delZip)
        {
            try
            {
                if (Directory.Exists(delZip)) Directory.Delete(delZip, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Deletes the file if it exists; any exception is ignored.
        /// </summary>
        private void deleteFile(string sFile)
        {
            try
            {
                if (File.Exists(sFile)) File.Delete(sFile);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads the stored schema version, starting from 1, and asks the database to upgrade from
        /// it. It returns false if either step fails, and Form1_Load then warns and closes.
        /// </summary>
        private bool upDateDB()
        {
            int dbVersion = 1;
            if (!_DBObj.getDBVer(ref dbVersion)) return false;
            return _DBObj.UpDate(dbVersion);
        }

        /// <summary>
        /// Keeps the system definition in _sysDefine and copies its flags into application
        /// settings. A null result returns false before any setting is changed.
        /// </summary>
        private bool Read_SysDefine()
        {
            _sysDefine = _DBObj.Query_SysDefine();
            if (_sysDefine == null) return false;
            Properties.Settings.Default.ActiveBolus = _sysDefine.ActiveBolus;
            Properties.Settings.Default.ActiveImport = _sysDefine.ActiveManualImport;
            Properties.Settings.Default.DBVersion = _sysDefine.DBVersion;
            Properties.Settings.Default.IsShowRoom = _sysDefine.IsShowRoom;
            Properties.Settings.Default.IsShowSurface = _sysDefine.IsShowSurface;
            return true;
        }

        /// <summary>
        /// Reads four groups in order: formats, language and QC; CE marking; UKCA; cloud. It stops
        /// at the first failing read, so groups read before that have already been written to
        /// settings.
        /// </summary>
        private bool Read_SoftwareSetting()
        {
            string dateFormat = string.Empty;
            string timeFormat = string.Empty;
            int langNo = 0;
            bool activeQC = false;
            if (!_DBObj.Read_SoftwareSetting(ref dateFormat, ref timeFormat, ref langNo, ref activeQC)) return false;
            Properties.Settings.Default.DateFormat = dateFormat;
            Properties.Settings.Default.TimeFormat = timeFormat;
            Properties.Settings.Default.LangNo = langNo;
            Properties.Settings.Default.ActiveQC = activeQC;

            string ceManu = string.Empty;
            string ceEcRep = string.Empty;
            bool showCE = false;
            if (!_DBObj.Read_SoftwareSetting_CE(ref showCE, ref ceManu, ref ceEcRep)) return false;
            Properties.Settings.Default.ShowCE = showCE;
            Properties.Settings.Default.CE_Manu = ceManu;
            Properties.Settings.Default.CE_ECREP = ceEcRep;

            string ukRep = string.Empty;
            bool showUKCA = false;
            if (!_DBObj.Read_SoftwareSetting_UKCA(ref showUKCA, ref ukRep)) return false;
            Properties.Settings.Default.ShowUKCA = showUKCA;
            Properties.Settings.Default.UK_REP = ukRep;

            bool activeCloud = false;
            if (!_DBObj.Read_SoftwareSetting_TeleHealth(ref activeCloud)) return false;
            Properties.Settings.Default.ActiveCloud = activeCloud;
            return true;
        }

        /// <summary>
        /// Modal box centered on the screen, used when start-up fails while the form is loading.
        /// </summary>
        private void Warning(string s)
        {
            G_Tick_MessageBox msgBox = new G_Tick_MessageBox(s, false, 1, false);
            msgBox.StartPosition = FormStartPosition.CenterScreen;
            msgBox.ShowDialog();
        }

        /// <summary>
        /// Start-up chain: each step runs only if the previous one succeeded (open, upgrade, read
        /// settings), and a failure warns and closes. setLocalResource runs before any page control
        /// is created and before init_Font_color, which reads rm.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Puts the tab pictures into their unselected state before anything else is shown.
            initialization_F_PB();
            if (!_DBObj.Open())
            {
                Warning(rm.GetString("H_open_fail"));
                Close();
            }
            else if (!upDateDB())
            {
                Warning(rm.GetString("H_update_fail"));
                Close();
            }
            else if (!Read_SysDefine() || !Read_SoftwareSetting())
            {
                Warning(rm.GetString("H_open_fail"));
                Close();
            }
            else
            {
                setLocalResource(Properties.Settings.Default.LangNo);
                _UC_Home = new HOME.H_Home();
                _UC_Home.LoadMsgRead += new HOME.H_Home.LoadMsgRead_Event(LoadMsgUnRead);
                _U_User_Main = new USER.U_User_Main();
                _U_User_Main.Close_UserMain += new USER.U_User_Main.Close_UserMain_Event(Close_AddNewUser);
                _U_User_Main.Add_User_Success += new USER.U_User_Main.Add_User_SuccessEvent(Add_User_Success);
                _UC_ModifyUser = new USER.U_ModifyUser();
                _UC_ModifyUser.UpdateUser += new USER.U_ModifyUser.UpdateUser_Event(Update_User);
                _UC_ModifyUser.Go2FirstUser += new USER.U_ModifyUser.Go2FirstUser_Event(Go2FirstUser);
                _UC_ModifyUser.DeleteUser += new USER.U_ModifyUser.deleteUser_Event(Delete_User);
                uC_User.select += new UC_Combobox2.Select_Event(changeUser);
                uC_User.setFont(SoftwareDefined.font_B_20);
                uC_User.setDropdown_backgroundColor(SoftwareDefined.color_UserComboBox);
                _LogMain = new LogBook.L_LogBook_Main();
                _LogMain.go2BolusSetup += new LogBook.L_LogBook_Main.go2BolusSetup_Event(go2BolusSet);
                _SettingMain = new Setting.ST_Main();
                _MsgMain = new HOME.H_MsgMain();
                _MsgMain.LoadUnRead += new HOME.H_MsgMain.LoadUnRead_Event(LoadMsgUnRead);
                _SettingMain.Go2HomePage += new Setting.ST_Main.Go2Home_Event(go2Home);
                // Clicks on any child of the message image open the message list too, not only
                // clicks on its own surface.
                foreach (Control child in messageimage1.Controls)
                {
                    child.Click += new EventHandler(messageimage1_Click);
                }
                init_Font_color();
                // Stores design geometry in each control's Tag. It has to come before
                // MainForm_MouseUp below, because reloadSize casts those tags.
                saveUISize();
                // With this set, the first changeUser below redraws Home.
                rightNow_Page = SoftwareDefined.UI_Page_Status.Home;
                _StatisticsMain = new Statistics.StatisticsMain();
                // Called directly, with null arguments, to apply the first scale; isMax is true
                // here, so the form is sized to the full screen ratio.
                MainForm_MouseUp(null, null);
                // The saved number is replaced by the database's answer, and -1 is taken as no
                // user. In that case only the add-user page is shown and no tab is selected.
                Properties.Settings.Default.UserNo = _DBObj.findUserNo(Properties.Settings.Default.UserNo);
                if (Properties.Settings.Default.UserNo == -1)
                {
                    rightNow_Page = SoftwareDefined.UI_Page_Status.AddNewUser;
                    ShowPage(rightNow_Page);
                }
                else
                {
                    _User_Profile = _DBObj.getUserProfile(Properties.Settings.Default.UserNo.ToString());
                    // false skips saving a previous user's query, because none has been loaded yet
                    // in this run.
                    changeUser(Properties.Settings.Default.UserNo.ToString(), false);
                    F_pb_Click(F_pb_Home, null);
                }
                // The update check starts last, after the window and the pages are ready.
                Check_Version();
            }
        }

        /// <summary>
        /// Compares the OS caption with spaces removed and upper-cased. The first instance naming
        /// Windows 10 or 11 decides the result, and anything else gives false.
        /// </summary>
        private bool IsWin11OS()
        {
            ManagementClass osClass = new ManagementClass("Win32_OperatingSystem");
            foreach (ManagementObject os in osClass.GetInstances())
            {
                string caption = os.Properties["Caption"].Value.ToString().Replace(" ", "").ToUpper();
                if (caption.Contains("Windows10".ToUpper())) return false;
                if (caption.Contains("Windows11".ToUpper())) return true;
            }
            return false;
        }

        /// <summary>
        /// Writes seven localized updater messages in UTF-8, one per line, replacing any earlier
        /// file. Line order is the only key, so whatever reads the file depends on this exact
        /// order.
        /// </summary>
        private void SaveFile2MyLinkUpdate()
        {
            string langFile = Path.GetDirectoryName(Application.ExecutablePath) + "\\MyUpdate_Language.txt";
            if (File.Exists(langFile)) File.Delete(langFile);
            using (StreamWriter writer = new StreamWriter(langFile, false, Encoding.UTF8))
            {
                writer.WriteLine(rm.GetString("AU_Update_fail"));
                writer.WriteLine(rm.GetString("AU_Download_progress"));
                writer.WriteLine(rm.GetString("AU_DownLoad_fail"));
                writer.WriteLine(rm.GetString("AU_Internet_fail"));
                writer.WriteLine(rm.GetString("AU_Unzio_fail"));
                writer.WriteLine(rm.GetString("AU_Read_XML_fail"));
                writer.WriteLine(rm.GetString("AU_CRC32_fail"));
                writer.Close();
            }
        }

        /// <summary>
        /// Called off the UI thread, it re-enters itself through Invoke. Exceptions are swallowed,
        /// so a failed message query leaves _MsgRecord as the empty list created first.
        /// </summary>
        private void LoadMsgUnRead()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    CallBack_1 callback = new CallBack_1(LoadMsgUnRead);
                    this.Invoke(callback, new object[0]);
                }
                else
                {
                    _MsgRecord = new List<DataBase.MsgRecord>();
                    if (_User_Profile != null)
                    {
                        _MsgRecord = _DBObj.getAllMsg(_User_Profile.UserNo);
                        messageimage1.Refresh();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handler for the setting page's Go2HomePage event. It stores the imported records and
        /// their user, then passes a throwaway PictureBox named _formImportData to F_pb_Click,
        /// which marks Home and shows it with bPass_RecordCouneIsZero true.
        /// </summary>
        private void go2Home(List<stMRecords> MRecord, int ManualUserNo)
        {
            ManualRecords = MRecord;
            iManualUserNo = ManualUserNo;
            PictureBox importMarker = new PictureBox();
            importMarker.Name = "_formImportData";
            F_pb_Click(importMarker, null);
            // Shows Home again, now with the flag false. When UserNo is -1, F_pb_Click returns at
            // once and only this call shows Home.
            ShowPage(SoftwareDefined.UI_Page_Status.Home);
        }

        /// <summary>
        /// Handler for the modify-user page's Go2FirstUser event. It looks up the first user's ID
        /// and then that user's number, and refreshes the list and messages. With a number other
        /// than -1 it switches to that user on Home; with -1 nothing is switched.
        /// </summary>
        private void Go2FirstUser()
        {
            string firstUserId = _DBObj.FindFirstUserID();
            int userNo = _DBObj.FindUserNo(firstUserId);
            Load_UserLast();
            LoadMsgUnRead();
            if (userNo != -1)
            {
                rightNow_Page = SoftwareDefined.UI_Page_Status.Home;
                changeUser(userNo.ToString());
                F_pb_Click(F_pb_Home, null);
            }
        }

        /// <summary>
        /// Re-enables navigation and makes the new user current on Home. When isFastTimeAdd is true
        /// the previous user's query is not saved.
        /// </summary>
        private void Add_User_Success(int iNo, bool isFastTimeAdd)
        {
            UI_Page_Status(true);
            rightNow_Page = SoftwareDefined.UI_Page_Status.Home;
            if (isFastTimeAdd) changeUser(iNo.ToString(), false); else changeUser(iNo.ToString());
            F_pb_Click(F_pb_Home, null);
        }

        private void changeUser(string sNo)
        {
            changeUser(sNo, true);
        }

        /// <summary>
        /// Does nothing while the database has no users. "+" is the add-user entry of the user list
        /// and opens that page without changing user. Any other value must be a number, since
        /// Convert.ToInt32 throws otherwise.
        /// </summary>
        private void changeUser(string sNo, bool bSaveUserQuery)
        {
            List<stUserProfile> profiles = _DBObj.getAllUserProfile();
            if (!(profiles.Count > 0)) return;
            // Must run before UserNo is overwritten below, because save2UserQuery writes under the
            // current UserNo.
            if (bSaveUserQuery) save2UserQuery();
            if (sNo == "+")
            {
                ShowPage(SoftwareDefined.UI_Page_Status.AddNewUser);
            }
            else
            {
                Properties.Settings.Default.UserNo = Convert.ToInt32(sNo);
                _User_Profile = _DBObj.getUserProfile(Properties.Settings.Default.UserNo.ToString());
                // The ten unit choices of the profile are stored as bytes; each enum value has to
                // fit in 0–255, or Convert.ToByte throws.
                Properties.Settings.Default.BG_Unit = Convert.ToByte((int)_User_Profile.BGUnit);
                Properties.Settings.Default.KET_Unit = Convert.ToByte((int)_User_Profile.KTUnit);
                Properties.Settings.Default.CHOL_Unit = Convert.ToByte((int)_User_Profile.CHOLUnit);
                Properties.Settings.Default.UA_Unit = Convert.ToByte((int)_User_Profile.UAUnit);
                Properties.Settings.Default.LAC_Unit = Convert.ToByte((int)_User_Profile.LACUnit);
                Properties.Settings.Default.TG_Unit = Convert.ToByte((int)_User_Profile.TGUnit);
                Properties.Settings.Default.Hb_Unit = Convert.ToByte((int)_User_Profile.HbUnit);
                Properties.Settings.Default.BP_Unit = Convert.ToByte((int)_User_Profile.BP_Unit);
                Properties.Settings.Default.BW_Unit = Convert.ToByte((int)_User_Profile.WS_Unit);
                Properties.Settings.Default.Irt_Unit = Convert.ToByte((int)_User_Profile.IRT_Unit);
                LoadMsgUnRead();
                LoadUserQuery();
                // Reference values depend on the language number only, but they are reloaded on
                // each user change.
                _stReferenceValue = _DBObj.getReferenceValue(Properties.Settings.Default.LangNo);
                ShowPage(rightNow_Page);
            }
        }

        /// <summary>
        /// Copies the user's stored date range, item switches and BG tag filters into application
        /// settings. It is the inverse of save2UserQuery.
        /// </summary>
        private void LoadUserQuery()
        {
            UserQueryClass query = _DBObj.Query_UserQuery(Properties.Settings.Default.UserNo);
            Properties.Settings.Default.DatePeriod = query.DatePeriod;
            Properties.Settings.Default.QueryFromDay = query.FromDate;
            Properties.Settings.Default.QueryEndDay = query.EndDate;
            Properties.Settings.Default.ActiveBG = query.ShowBG;
            Properties.Settings.Default.ActiveKET = query.ShowKET;
            Properties.Settings.Default.ActiveCHOL = query.ShowCHOL;
            Properties.Settings.Default.ActiveTG = query.ShowTG;
            Properties.Settings.Default.ActiveUA = query.ShowUA;
            Properties.Settings.Default.ActiveLAC = query.ShowLAC;
            Properties.Settings.Default.ActiveA1C = query.ShowA1C;
            Properties.Settings.Default.ActiveHb = query.ShowHb;
            Properties.Settings.Default.ActiveD_Carbs = query.ShowCarbs;
            Properties.Settings.Default.ActiveD_Exercise = query.ShowExercise;
            Properties.Settings.Default.ActiveD_Medicine = query.ShowMedication;
            Properties.Settings.Default.ActiveD_Injection = query.ShowInjection;
            Properties.Settings.Default.ActiveBP = query.ShowBP;
            Properties.Settings.Default.ActiveBW = query.ShowBW;
            Properties.Settings.Default.ActiveIrt = query.ShowIrt;
            Properties.Settings.Default.ActiveSPO2 = query.ShowSPO2;
            Properties.Settings.Default.BGFilter_Gen = query.ShowTagGen;
            Properties.Settings.Default.BGFilter_AC = query.ShowTagAC;
            Properties.Settings.Default.BGFilter_PC = query.ShowTagPC;
            Properties.Settings.Default.BGFilter_Fasting = query.ShowTagFasting;
            Properties.Settings.Default.BGFilter_Exercise = query.ShowTagExercise;
            Properties.Settings.Default.BGFilter_Bedtime = query.ShowTagBedTime;
            Properties.Settings.Default.BGFilter_Carbs = query.ShowTagCarbs;
            Properties.Settings.Default.BGFilter_Insulin = query.ShowTagInsulin;
        }

        /// <summary>
        /// Returns without writing when the current UserNo is not in the database. Otherwise it
        /// stores every filter setting from application settings under that number.
        /// </summary>
        private void save2UserQuery()
        {
            if (!_DBObj.checkUserNo_exist(Properties.Settings.Default.UserNo)) return;
            UserQueryClass query = new UserQueryClass();
            query.UserNo = Properties.Settings.Default.UserNo;
            query.DatePeriod = Properties.Settings.Default.DatePeriod;
            query.FromDate = Properties.Settings.Default.QueryFromDay;
            query.EndDate = Properties.Settings.Default.QueryEndDay;
            query.ShowBG = Properties.Settings.Default.ActiveBG;
            query.ShowKET = Properties.Settings.Default.ActiveKET;
            query.ShowCHOL = Properties.Settings.Default.ActiveCHOL;
            query.ShowTG = Properties.Settings.Default.ActiveTG;
            query.ShowUA = Properties.Settings.Default.ActiveUA;
            query.ShowLAC = Properties.Settings.Default.ActiveLAC;
            query.ShowA1C = Properties.Settings.Default.ActiveA1C;
            query.ShowHb = Properties.Settings.Default.ActiveHb;
            query.ShowCarbs = Properties.Settings.Default.ActiveD_Carbs;
            query.ShowExercise = Properties.Settings.Default.ActiveD_Exercise;
            query.ShowMedication = Properties.Settings.Default.ActiveD_Medicine;
            query.ShowInjection = Properties.Settings.Default.ActiveD_Injection;
            query.ShowTagGen = Properties.Settings.Default.BGFilter_Gen;
            query.ShowTagAC = Properties.Settings.Default.BGFilter_AC;
            query.ShowTagPC = Properties.Settings.Default.BGFilter_PC;
            query.ShowTagFasting = Properties.Settings.Default.BGFilter_Fasting;
            query.ShowTagExercise = Properties.Settings.Default.BGFilter_Exercise;
            query.ShowTagBedTime = Properties.Settings.Default.BGFilter_Bedtime;
            query.ShowTagCarbs = Properties.Settings.Default.BGFilter_Carbs;
            query.ShowTagInsulin = Properties.Settings.Default.BGFilter_Insulin;
            query.ShowBP = Properties.Settings.Default.ActiveBP;
            query.ShowSPO2 = Properties.Settings.Default.ActiveSPO2;
            query.ShowBW = Properties.Settings.Default.ActiveBW;
            query.ShowIrt = Properties.Settings.Default.ActiveIrt;
            _DBObj.Update_UserQuery(query);
        }

        /// <summary>
        /// Rebuilds the user list with one item per user (the ID as text, the number as value),
        /// then "+" for adding, and selects the saved user. With no users it opens the add-user
        /// page and drops imported records. ShowPage(AddNewUser) does not call back here, so there
        /// is no loop.
        /// </summary>
        public void Load_UserLast()
        {
            uC_User.Clear_All_Item();
            List<stUserProfile> profiles = _DBObj.getAllUserProfile();
            if (profiles != null && profiles.Count > 0)
            {
                foreach (stUserProfile profile in profiles)
                {
                    uC_User.addItem(profile.UserID, profile.UserNo.ToString());
                }
                uC_User.addItem("+", "+");
                uC_User.setSelect(Properties.Settings.Default.UserNo.ToString());
            }
            else
            {
                ShowPage(SoftwareDefined.UI_Page_Status.AddNewUser);
                if (ManualRecords != null) ManualRecords.Clear();
            }
            uC_User.reloadSize();
            uC_User.BringToFront();
        }

        /// <summary>
        /// Reads rm, so it must run after setLocalResource.
        /// </summary>
        private void init_Font_color()
        {
            lb_User.Font = SoftwareDefined.font_L_18;
            lb_User.ForeColor = SoftwareDefined.color_black;
            lb_User.Text = rm.GetString("F_User");
            lb_User.BackColor = Color.Transparent;
            lb_Copyright.ForeColor = SoftwareDefined.color_Copyright;
            lb_Copyright.Font = SoftwareDefined.font_L_12;
            lb_Copyright.Text = rm.GetString("F_Copyright");
        }

        /// <summary>
        /// Opens the bolus part of settings from the log book. F_pb_Click is bypassed here, so the
        /// Setting tab is marked by hand.
        /// </summary>
        private void go2BolusSet()
        {
            initialization_F_PB();
            F_pb_Setting.BackgroundImage = Properties.Resources.F_setting_click;
            F_lb_Setting.ForeColor = SoftwareDefined.color_Marker_BackColor_odd;
            ShowPage(SoftwareDefined.UI_Page_Status.SettingBolus);
        }

        private void ShowPage(SoftwareDefined.UI_Page_Status Page)
        {
            ShowPage(Page, false);
        }

        /// <summary>
        /// panel1 is emptied first, so only one page is hosted at a time. Leaving Setting reloads
        /// the profile from the database. AddNewUser only sets isAdd and leaves rightNow_Page
        /// alone, so the previous page can be restored.
        /// </summary>
        private void ShowPage(SoftwareDefined.UI_Page_Status Page, bool bPass_RecordCouneIsZero)
        {
            this.DoubleBuffered = true;
            panel1.Controls.Clear();
            if (rightNow_Page == SoftwareDefined.UI_Page_Status.Setting) _User_Profile = _DBObj.getUserProfile(Properties.Settings.Default.UserNo.ToString());
            if (Page != SoftwareDefined.UI_Page_Status.AddNewUser)
            {
                rightNow_Page = Page;
                isAdd = false;
            }
            else
            {
                isAdd = true;
            }
            // Runs on every page change, including when Setting itself is shown again.
            _SettingMain.LeaveCheck();
            switch (Page)
            {
                case SoftwareDefined.UI_Page_Status.Main:
                    break;
                case SoftwareDefined.UI_Page_Status.Home:
                    panel1.Controls.Add(_UC_Home);
                    Load_UserLast();
                    LoadMsgUnRead();
                    // Home gets the imported records, their user number and the caller's flag.
                    _UC_Home.UC_Home_init(ManualRecords, iManualUserNo, bPass_RecordCouneIsZero);
                    break;
                case SoftwareDefined.UI_Page_Status.LogBook:
                    panel1.Controls.Add(_LogMain);
                    _LogMain.loadControls();
                    break;
                case SoftwareDefined.UI_Page_Status.Statistics:
                    panel1.Controls.Add(_StatisticsMain);
                    _StatisticsMain.NowStatisticType = Statistics.StatisticsTypeEnum.Chart;
                    _StatisticsMain.NowChartType = Statistics.ChartTypeEnum.Trend;
                    _StatisticsMain.loadControls();
                    break;
                case SoftwareDefined.UI_Page_Status.Setting:
                    panel1.Controls.Add(_SettingMain);
                    _SettingMain.loadControls();
                    break;
                case SoftwareDefined.UI_Page_Status.AddNewUser:
                    List<stUserProfile> users = _DBObj.getAllUserProfile();
                    // Zero users disables all navigation, so the add-user page cannot be left
                    // until a user exists.
                    if (users.Count == 0) UI_Page_Status(false);
                    // Example: with MaxUser 5 and five users, the notice shows the U_Users_Max
                    // text followed by "5", and then rightNow_Page is shown again.
                    if (users.Count < _sysDefine.MaxUser)
                    {
                        initialization_F_PB();
                        _U_User_Main.init();
                        panel1.Controls.Add(_U_User_Main);
                    }
                    else
                    {
                        G_Tick_MessageBox msgBox = new G_Tick_MessageBox(rm.GetString("U_Users_Max") + _sysDefine.MaxUser.ToString(), false, 1, false);
                        msgBox.ShowDialog();
                        ShowPage(rightNow_Page);
                    }
                    break;
                case SoftwareDefined.UI_Page_Status.ModifyUser:
                    // The modify page gets the profile loaded most recently and the device mapping
                    // of the current UserNo.
                    _UC_ModifyUser.set_UserProfile(_User_Profile);
                    _UC_ModifyUser.set_DeviceList(_DBObj.getMeterMapping(Properties.Settings.Default.UserNo.ToString()));
                    _UC_ModifyUser.reloadSize();
                    panel1.Controls.Add(_UC_ModifyUser);
                    break;
                case SoftwareDefined.UI_Page_Status.MessageList:
                    panel1.Controls.Add(_MsgMain);
                    _MsgMain.loadControls();
                    break;
                case SoftwareDefined.UI_Page_Status.SettingBolus:
                    panel1.Controls.Add(_SettingMain);
                    _SettingMain.loadLeft();
                    _SettingMain.go2SetBolus();
                    break;
            }
        }

        /// <summary>
        /// Enables or disables all navigation together: message image, user list, the four tabs and
        /// the modify-user picture.
        /// </summary>
        private void UI_Page_Status(bool v)
        {
            messageimage1.Enabled = uC_User.Enabled = F_pb_Home.Enabled = F_pb_Logbook.Enabled = F_pb_Statistics.Enabled = F_pb_Setting.Enabled = F_pb_Modify_User.Enabled = v;
        }

        /// <summary>
        /// Falls back to en-US when the language lookup throws. It sets both the UI culture and the
        /// formatting culture of the current thread, builds rm, and relabels the four tabs.
        /// </summary>
        public void setLocalResource(int Lang)
        {
            string langId = "en-US";
            try
            {
                DataBase.Language language = _DBObj.getLangFromLang(Lang);
                langId = language.LangID;
            }
            catch
            {
            }
            CultureInfo culture = new CultureInfo(langId, true);
            Thread.CurrentThread.CurrentUICulture = culture;
            Thread.CurrentThread.CurrentCulture = culture;
            // Culture name actually applied, e.g. "en-US" after the fallback.
            APPLang = CultureInfo.CurrentCulture.CompareInfo.Name.ToString();
            rm = new System.Resources.ResourceManager("NewPCLink.LocalResource.Teldalor", System.Reflection.Assembly.GetExecutingAssembly());
            F_lb_Home.Text = rm.GetString("F_Home");
            F_lb_Logbook.Text = rm.GetString("F_LogBook");
            F_lb_Statistics.Text = rm.GetString("F_Statistics");
            F_lb_Setting.Text = rm.GetString("F_Setting");
            setLocalAndTransparent(F_lb_Home, F_pb_Home, SoftwareDefined.color_white);
            setLocalAndTransparent(F_lb_Logbook, F_pb_Logbook, SoftwareDefined.color_white);
            setLocalAndTransparent(F_lb_Statistics, F_pb_Statistics, SoftwareDefined.color_white);
            setLocalAndTransparent(F_lb_Setting, F_pb_Setting, SoftwareDefined.color_white);
            F_lb_Home.Font = SoftwareDefined.font_L_18;
            F_lb_Logbook.Font = SoftwareDefined.font_L_18;
            F_lb_Statistics.Font = SoftwareDefined.font_L_18;
            F_lb_Setting.Font = SoftwareDefined.font_L_18;
        }

        /// <summary>
        /// Moves a label onto its picture so its transparent background shows the picture. The
        /// location is converted to picture coordinates: Home's label at (433,105) over its picture
        /// at (433,0) becomes (0,105). Each label may be moved only once, because a second call
        /// subtracts the offset again.
        /// </summary>
        private void setLocalAndTransparent(Label lb, PictureBox pb, Color color)
        {
            lb.Parent = pb;
            lb.BackColor = Color.Transparent;
            lb.Location = new Point(lb.Location.X - pb.Location.X, lb.Location.Y - pb.Location.Y);
            lb.ForeColor = color;
        }

        /// <summary>
        /// All four tabs go back to their unselected image and white text; callers then mark the
        /// chosen tab.
        /// </summary>
        private void initialization_F_PB()
        {
            F_pb_Home.BackgroundImage = Properties.Resources.F_home;
            F_pb_Logbook.BackgroundImage = Properties.Resources.F_logbook;
            F_pb_Statistics.BackgroundImage = Properties.Resources.F_statistics;
            F_pb_Setting.BackgroundImage = Properties.Resources.F_setting;
            F_lb_Home.ForeColor = F_lb_Logbook.ForeColor = F_lb_Statistics.ForeColor = F_lb_Setting.ForeColor = SoftwareDefined.color_white;
        }

        /// <summary>
        /// Shared by the tab pictures, the modify-user picture and go2Home's throwaway picture. It
        /// does nothing while there is no user, and it first resets the user list to the saved user
        /// before showing a page.
        /// </summary>
        private void F_pb_Click(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.UserNo == -1) return;
            uC_User.setSelect(Properties.Settings.Default.UserNo.ToString());
            PictureBox clicked = (PictureBox)sender;
            initialization_F_PB();
            // The name test comes first, because the throwaway picture matches none of the tab
            // fields.
            if (clicked.Name == "_formImportData")
            {
                F_pb_Home.BackgroundImage = Properties.Resources.F_home_click;
                F_lb_Home.ForeColor = SoftwareDefined.color_Marker_BackColor_odd;
                ShowPage(SoftwareDefined.UI_Page_Status.Home, true);
            }
            else if (clicked == F_pb_Home)
            {
                F_pb_Home.BackgroundImage = Properties.Resources.F_home_click;
                F_lb_Home.ForeColor = SoftwareDefined.color_Marker_BackColor_odd;
                ShowPage(SoftwareDefined.UI_Page_Status.Home);
            }
            else if (clicked == F_pb_Logbook)
            {
                F_pb_Logbook.BackgroundImage = Properties.Resources.F_logbook_click;
                F_lb_Logbook.ForeColor = SoftwareDefined.color_Marker_BackColor_odd;
                ShowPage(SoftwareDefined.UI_Page_Status.LogBook);
            }
            else if (clicked == F_pb_Statistics)
            {
                F_pb_Statistics.BackgroundImage = Properties.Resources.F_statistics_click;
                F_lb_Statistics.ForeColor = SoftwareDefined.color_Marker_BackColor_odd;
                ShowPage(SoftwareDefined.UI_Page_Status.Statistics);
            }
            else if (clicked == F_pb_Setting)
            {
                F_pb_Setting.BackgroundImage = Properties.Resources.F_setting_click;
                F_lb_Setting.ForeColor = SoftwareDefined.color_Marker_BackColor_odd;
                ShowPage(SoftwareDefined.UI_Page_Status.Setting);
            }
            else if (clicked == F_pb_Modify_User)
            {
                // Modify-user leaves every tab unselected after the reset above.
                ShowPage(SoftwareDefined.UI_Page_Status.ModifyUser);
            }
        }

        private void Close_AddNewUser()
        {
            uC_User.setSelect(Properties.Settings.Default.UserNo.ToString());
            ShowPage(rightNow_Page);
        }

        private void F_pb_Min_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// The form has no border, so it is dragged by hand. Example: pressing at (100,50) inside
        /// the form stores (-100,-50).
        /// </summary>
        private void MainForm_MouseDown(object sender, MouseEventArgs e)
        {
            mouse_offset = new Point(-e.X, -e.Y);
        }

        /// <summary>
        /// Continuing that example: with the cursor at (700,400) on the screen, the form moves to
        /// (600,350), keeping the grab point under the cursor.
        /// </summary>
        private void MainForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point mousePos = Control.MousePosition;
                mousePos.Offset(mouse_offset.X, mouse_offset.Y);
                Location = mousePos;
            }
        }

        /// <summary>
        /// Also called from Form1_Load and F_pb_Max_Click with null arguments, so it never reads e.
        /// It recomputes the ratio for the screen that now holds the form, so a drag onto another
        /// screen rescales. Example: ratioMax 1.0 gives ratioSecond 0.7.
        /// </summary>
        private void MainForm_MouseUp(object sender, MouseEventArgs e)
        {
            decimal ratioMax = Public_Function.getRatioBase(Screen.FromControl(this).WorkingArea);
            decimal ratioSecond = ratioMax * 0.7m;
            if (isMax)
            {
                F_pb_Max.BackgroundImage = Properties.Resources.F_zoom;
                // Skips the rescale only when the stored ratio is both applied and still current.
                // After a mode switch dRatioBase holds the other mode's value, so the switch
                // always rescales.
                if (dRatioBase == dRatioBase_Max && dRatioBase_Max == ratioMax) return;
                dRatioBase_Max = dRatioBase = ratioMax;
                // Clears the stored second-mode ratio whenever the full scale is applied.
                dRatioBase_Second = 0m;
                reloadSize();
            }
            else
            {
                F_pb_Max.BackgroundImage = Properties.Resources.F_maximum;
                if (dRatioBase == dRatioBase_Second && dRatioBase_Second == ratioSecond) return;
                dRatioBase_Second = dRatioBase = ratioSecond;
                reloadSize();
            }
        }

        /// <summary>
        /// Tab labels sit on their pictures, so a label click is forwarded as a click on the
        /// matching picture.
        /// </summary>
        private void F_pb_2_Click(object sender, EventArgs e)
        {
            Label clicked = (Label)sender;
            if (clicked == F_lb_Home) F_pb_Click(F_pb_Home, e);
            if (clicked == F_lb_Logbook) F_pb_Click(F_pb_Logbook, e);
            if (clicked == F_lb_Statistics) F_pb_Click(F_pb_Statistics, e);
            if (clicked == F_lb_Setting) F_pb_Click(F_pb_Setting, e);
        }

        /// <summary>
        /// Switches between the full and the 70 percent scale and applies it at once.
        /// </summary>
        private void F_pb_Max_Click(object sender, EventArgs e)
        {
            isMax = !isMax;
            MainForm_MouseUp(null, null);
        }

        /// <summary>
        /// Keeps each control's design geometry in its Tag, so reloadSize scales from the originals
        /// instead of from values it already scaled. The tab labels were moved onto their pictures
        /// by setLocalAndTransparent, so they are not in this.Controls and are tagged separately,
        /// with picture-relative locations.
        /// </summary>
        private void saveUISize()
        {
            this.Tag = new UI_info(this);
            this.BackgroundImageLayout = ImageLayout.Stretch;
            foreach (Control control in this.Controls)
            {
                // Images are stretched so they follow the scaled control sizes.
                if (control is PictureBox)
                {
                    ((PictureBox)control).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)control).BackgroundImageLayout = ImageLayout.Stretch;
                }
                control.Tag = new UI_info(control);
            }
            messageimage1.Tag = new UI_info(messageimage1);
            F_lb_Setting.Tag = new UI_info(F_lb_Setting);
            F_lb_Statistics.Tag = new UI_info(F_lb_Statistics);
            F_lb_Logbook.Tag = new UI_info(F_lb_Logbook);
            F_lb_Home.Tag = new UI_info(F_lb_Home);
        }

        /// <summary>
        /// Moves the form to the top-left of its working area and sizes it as a scaled 1920×1080.
        /// It then rescales each direct child from its Tag. Every child needs a UI_info Tag by
        /// then, or the cast fails, so saveUISize must run first.
        /// </summary>
        public void reloadSize()
        {
            this.DoubleBuffered = true;
            lb_User.MinimumSize = new Size(Public_Function.getReSizeLength(lb_User.MinimumSize.Width), 0);
            Location = Screen.GetWorkingArea(this).Location;
            Size = new Size(Public_Function.getReSizeLength(1920), Public_Function.getReSizeLength(1080));
            foreach (Control control in this.Controls)
            {
                if (control is UC_Combobox2)
                {
                    ((UC_Combobox2)control).reloadSize();
                }
                if (control is G_MessageImage)
                {
                    ((G_MessageImage)control).reloadSize();
                }
                UI_info controlInfo = (UI_info)control.Tag;
                control.Location = Public_Function.getReLocation(controlInfo.getLocalPoint());
                control.Size = Public_Function.getReSize(controlInfo.getSize());
                control.Font = Public_Function.getReFont(controlInfo.getFont());
            }
            UI_info info = (UI_info)F_lb_Setting.Tag;
            F_lb_Setting.Location = Public_Function.getReLocation(info.getLocalPoint());
            F_lb_Setting.Size = Public_Function.getReSize(info.getSize());
            F_lb_Setting.Font = Public_Function.getReFont(info.getFont());
            info = (UI_info)F_lb_Statistics.Tag;
            F_lb_Statistics.Location = Public_Function.getReLocation(info.getLocalPoint());
            F_lb_Statistics.Size = Public_Function.getReSize(info.getSize());
            F_lb_Statistics.Font = Public_Function.getReFont(info.getFont());
            info = (UI_info)F_lb_Logbook.Tag;
            F_lb_Logbook.Location = Public_Function.getReLocation(info.getLocalPoint());
            F_lb_Logbook.Size = Public_Function.getReSize(info.getSize());
            F_lb_Logbook.Font = Public_Function.getReFont(info.getFont());
            info = (UI_info)F_lb_Home.Tag;
            F_lb_Home.Location = Public_Function.getReLocation(info.getLocalPoint());
            F_lb_Home.Size = Public_Function.getReSize(info.getSize());
            F_lb_Home.Font = Public_Function.getReFont(info.getFont());
            // Rebuilds the user list after the list control has been resized.
            Load_UserLast();
            _UC_Home.reloadSize();
            _LogMain.reloadSize();
            // Statistics is rebuilt only while it is the current page; the other pages are resized
            // in any case.
            if (rightNow_Page == SoftwareDefined.UI_Page_Status.Statistics) _StatisticsMain.loadControls();
            else if (rightNow_Page == SoftwareDefined.UI_Page_Status.ModifyUser) _UC_ModifyUser.reloadSize();
            if (isAdd) _U_User_Main.reloadSize();
            _SettingMain.reloadSize();
            _MsgMain.reloadSize();
            // Runs last, because the chained positions it computes depend on the sizes set above.
            Load_rmString();
        }

        /// <summary>
        /// Places the user row left to right from lb_User, each control centered vertically on the
        /// one before. The combo sits 6 scaled units after the label, the modify-user picture 23
        /// after the combo, and the message image 6 after that and 8 higher. Example: label at x
        /// 24, width 120, and getReSizeLength(6) giving 6 put the combo at x 150.
        /// </summary>
        private void Load_rmString()
        {
            lb_User.Text = rm.GetString("F_User");
            lb_Copyright.Text = rm.GetString("F_Copyright");
            uC_User.Location = new Point(lb_User.Location.X + lb_User.Size.Width + Public_Function.getReSizeLength(6), lb_User.Location.Y + (lb_User.Size.Height - uC_User.Size.Height) / 2);
            F_pb_Modify_User.Location = new Point(uC_User.Location.X + uC_User.Size.Width + Public_Function.getReSizeLength(23), uC_User.Location.Y + (uC_User.Size.Height - F_pb_Modify_User.Size.Height) / 2);
            messageimage1.Location = new Point(F_pb_Modify_User.Location.X + F_pb_Modify_User.Size.Width + Public_Function.getReSizeLength(6), F_pb_Modify_User.Location.Y + (F_pb_Modify_User.Size.Height - messageimage1.Size.Height) / 2 - Public_Function.getReSizeLength(8));
        }

        /// <summary>
        /// Does nothing while there is no user. The message list is not a tab, so all tab
        /// highlights are cleared after it is shown.
        /// </summary>
        private void messageimage1_Click(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.UserNo == -1) return;
            ShowPage(SoftwareDefined.UI_Page_Status.MessageList);
            initialization_F_PB();
        }

        /// <summary>
        /// First update step: downloads update.xml into the executable folder. The second field is
        /// left empty here, while Load_XML passes a CRC there for the updater zip. Success leads to
        /// NewVersion through Webclient_DownloadCompleted.
        /// </summary>
        private void Check_Version()
        {
            List<string[]> files = new List<string[]>();
            files.Add(new string[] { "update.xml", "" });
            webclient.downloadFile(UpdateBaseUrl + Application.CompanyName + "/", files, Path.GetDirectoryName(Application.ExecutablePath));
        }

        /// <summary>
        /// Reads the downloaded update.xml; every further update step starts inside Load_XML.
        /// </summary>
        public void NewVersion()
        {
            sVer_xml = "";
            Load_XML(sPath + "\\update.xml", ref sVer_xml);
        }

        public static void ThreadProc()
        {
        }

        private bool Compare_Ver(string[] _Service, string[] _PC)
        {
            int count = _Service.Length;
            string[] service = new string[] { "0", "0", "0", "0" };
            string[] pc = new string[] { "0", "0", "0", "0" };
            for (int i = 0; i < _Service.Length; i++)
            {
                service[i] = _Service[i];
            }
            for (int i = 0; i < _PC.Length; i++)
            {
                pc[i] = _PC[i];
            }
            for (int i = 0; i < count; i++)
            {
                if (Convert.ToInt32(service[i]) > Convert.ToInt32(pc[i])) return true;
                if (Convert.ToInt32(service[i]) < Convert.ToInt32(pc[i])) return false;
            }
            return false;
        }

        /// <summary>
        /// With XmlResolver set to null, the document does not fetch external resources. It reads
        /// the app's latest version plus the updater's version and CRC, and any error, including a
        /// missing node, ends the check silently.
        /// </summary>
        private void Load_XML(string xml_File, ref string sVer)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(xml_File);
                sVer = doc.SelectSingleNode("MyLink/Update/LatestVersion").ChildNodes[0].Value;
                string updaterVersion = doc.SelectSingleNode("MyLink/MyLinkUpdate/LatestVersion").ChildNodes[0].Value;
                string updaterCrc = doc.SelectSingleNode("MyLink/MyLinkUpdate/CRC32").ChildNodes[0].Value;
                // Stays "0.0" when MyLink_Update.exe in the current directory cannot be read, so
                // any server version above 0.0 counts as newer.
                string localUpdaterVersion = "0.0";
                try
                {
                    System.Diagnostics.FileVersionInfo versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Path.Combine(Environment.CurrentDirectory, "MyLink_Update.exe"));
                    localUpdaterVersion = versionInfo.FileVersion;
                }
                catch
                {
                }
                if (Compare_Ver(updaterVersion.Split('.'), localUpdaterVersion.Split('.')))
                {
                    // The handler is swapped, so the zip download finishes in
                    // Completed_downloadUpdate instead of calling NewVersion again.
                    webclient.DownloadCompleted -= new UpDate.UP_Internet.DownloadCompletedEvent(Webclient_DownloadCompleted);
                    webclient.DownloadCompleted += new UpDate.UP_Internet.DownloadCompletedEvent(Completed_downloadUpdate);
                    List<string[]> files = new List<string[]>();
                    files.Add(new string[] { "MyLink_Update.zip", updaterCrc });
                    webclient.downloadFile(UpdateBaseUrl + Application.CompanyName + "/", files, Path.GetDirectoryName(Application.ExecutablePath));
                }
                else
                {
                    checkShowUpdata_Form();
                }
            }
            catch
            {
            }
        }

        private void checkShowUpdata_Form()
        {
            // Prompts only when the version in update.xml is newer than ProductVersion. Yes starts
            // the updater from the executable folder and closes this form; any other answer only
            // closes the dialog.
            if (Compare_Ver(sVer_xml.Split('.'), Application.ProductVersion.Split('.')))
            {
                UpDate.UP_Form_checkVer checkVer = new UpDate.UP_Form_checkVer();
                checkVer.setVersion(Application.ProductVersion, sVer_xml);
                checkVer.StartPosition = FormStartPosition.CenterScreen;
                checkVer.ShowInTaskbar = false;
                DialogResult result = checkVer.ShowDialog();
                if (result == DialogResult.Yes)
                {
                    checkVer.Close();
                    System.Diagnostics.Process.Start(sPath + "\\MyLink_Update.exe");
                    Close();
                }
                else
                {
                    checkVer.Close();
                }
            }
        }

        private void Webclient_DownloadProgress(int _Progress)
        {
        }

        /// <summary>
        /// Only Success goes on; every other status of the update.xml download ends the check
        /// without a message.
        /// </summary>
        private void Webclient_DownloadCompleted(UpDate.UP_Internet.Status _Status)
        {
            switch (_Status)
            {
                case UpDate.UP_Internet.Status.Success:
                    NewVersion();
                    break;
            }
        }

        /// <summary>
        /// Result of the updater zip download. Success goes on to the version prompt, each listed
        /// failure shows one localized message through ShowMsg, and other statuses are ignored.
        /// </summary>
        private void Completed_downloadUpdate(UpDate.UP_Internet.Status _Status)
        {
            switch (_Status)
            {
                case UpDate.UP_Internet.Status.Success:
                    checkShowUpdata_Form();
                    break;
                case UpDate.UP_Internet.Status.Download_Failure:
                    ShowMsg(rm.GetString("AU_DownLoad_fail"));
                    break;
                case UpDate.UP_Internet.Status.Disconnection:
                    ShowMsg(rm.GetString("AU_Internet_fail"));
                    break;
                case UpDate.UP_Internet.Status.Unzipfailed:
                    ShowMsg(rm.GetString("AU_Unzio_fail"));
                    break;
                case UpDate.UP_Internet.Status.Backup_failed:
                    ShowMsg(rm.GetString("AU_Update_fail"));
                    break;
                case UpDate.UP_Internet.Status.ZipCRC32_failed:
                    ShowMsg(rm.GetString("AU_CRC32_fail"));
                    break;
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Centers the box on Default by hand. Example: form at (0,0) sized 1920×1080 and box
        /// 400×200 give (760,440).
        /// </summary>
        private void ShowMsg(string MSG)
        {
            if (bShowError) return;
            bShowError = true;
            G_Tick_MessageBox msgBox = new G_Tick_MessageBox(MSG, false, 1, false);
            msgBox.StartPosition = FormStartPosition.Manual;
            msgBox.Location = new Point(Default.Location.X + (Default.Size.Width - msgBox.Size.Width) / 2, Default.Location.Y + (Default.Size.Height - msgBox.Size.Height) / 2);
            msgBox.ShowDialog();
        }

        /// <summary>
        /// Read-only pair of a name and an ID, set only through the constructor.
        /// </summary>
        private class UserData
        {
            private string name;
            private int id;

            public UserData(string Name, int Id)
            {
                name = Name;
                id = Id;
            }

            public string Name
            {
                get { return name; }
            }

            public int Id
            {
                get { return id; }
            }
        }
    }
}
