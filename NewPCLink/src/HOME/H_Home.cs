/*
 * Home page control that shows downloaded records and starts a meter download when the download
 * label is clicked. The click reads profile, connection and supported-meter data on the UI thread,
 * opens a waiting box, then builds and wires a Meter_Connect on a background thread. Meter
 * callbacks arrive on worker threads: most hop to MainForm with BeginInvoke, while the user
 * chooser and SPO2 window creation use blocking Invoke so the worker waits for the result.
 * Follow-up meter calls chosen in dialogs start on new background threads with a captured
 * Meter_Connect. saveUISize records the designer layout once, and reloadSize rescales from it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NewPCLink.General;
using NewPCLink.Properties;
using TeldaLor.BLE_PcLink.Connection;
using TeldaLor.BLE_PcLink.Meter.Record;

namespace NewPCLink.HOME
{
    /// <summary>
    /// 首頁：從機器下載紀錄，並列出最後一次匯入的紀錄。
    /// 機器的通訊在背景執行緒，Meter_Connect 的事件都轉回 MainForm 的執行緒處理
    /// </summary>
    public partial class H_Home : UserControl
    {
        /// <summary>
        /// Member names double as resource key suffixes: setProgress looks up "H_" plus the name,
        /// so ConnectFail reads H_ConnectFail, and renaming a member changes which string is shown.
        /// </summary>
        internal enum DownloadProgressType
        {
            showProgress,
            showTarget,
            showTarget_Setup_OK,
            BluetoothIsNotOpen,
            ConnectFail,
            Fail,
            Fail_2,
            SN_Fail,
            Msg_DB_Save_fail,
            Msg_MeterNoSupport,
            Msg_NoData,
            Msg_NoSupport_del_record
        }

        internal delegate void LoadMsgRead_Event();
        /// <summary>
        /// Raised after downloaded records are shown and called without a null check, so it must be
        /// subscribed before a download completes.
        /// </summary>
        internal event LoadMsgRead_Event LoadMsgRead;

        /// <summary>
        /// Replaced on every download; callbacks copy it into a local before queuing work, so the
        /// later call reaches the instance current at that moment.
        /// </summary>
        private Meter_Connect _Meter;
        /// <summary>
        /// Written on the worker thread by Meter_ExistBT_Reset2UI and read on the UI thread by
        /// chooseBT.
        /// </summary>
        private List<BLEDeviceWatcher.TeldalorDevice> _BT_Devices;
        /// <summary>
        /// An open, undisposed box also acts as a busy flag that ignores further download clicks.
        /// </summary>
        private G_MessageBox _MsgBox;
        /// <summary>
        /// Created lazily by getSPO2Wave and created again after the user closes it.
        /// </summary>
        private H_SPO2Wave _SPO2Wave;

        public H_Home()
        {
            InitializeComponent();
            lb_Download.Font = SoftwareDefined.font_B_36;
            // Must run after the font is set and before any reloadSize call, which casts every Tag
            // to UI_info.
            saveUISize();
        }

        /// <summary>
        /// 顯示手動匯入的紀錄(屬於目前使用者時)，否則顯示資料庫中最後一次匯入的紀錄
        /// </summary>
        internal void UC_Home_init(List<stMRecords> MRecord, int ManualUserNo, bool bPass_RecordCouneIsZero)
        {
            lb_Download.Text = MainForm.rm.GetString("H_Download");
            // Manual records are used only when they exist for the logged-in user; records
            // imported for user 2 while user 3 is logged in fall back to the database list.
            if (MRecord != null && ManualUserNo == MainForm._User_Profile.UserNo)
                showRecords(MRecord, bPass_RecordCouneIsZero);
            else
                showRecords(MainForm._DBObj.getListImport(MainForm._User_Profile.UserNo), bPass_RecordCouneIsZero);
        }

        private void showRecords(List<stMRecords> records, bool bPass_RecordCouneIsZero)
        {
            // With zero records the list stays hidden, unless bPass_RecordCouneIsZero is true, in
            // which case an empty list is shown.
            uC_DownloadList.Visible = records.Count > 0 || bPass_RecordCouneIsZero;
            if (uC_DownloadList.Visible)
                uC_DownloadList.ShowData(MainForm._User_Profile, records);
        }

        #region 下載
        private void lb_Download_Click(object sender, EventArgs e)
        {
            if (_MsgBox != null && !_MsgBox.IsDisposed) return;

            // These values are read here on the UI thread and captured by the worker delegate
            // below.
            stUserProfile userProfile = MainForm._User_Profile;
            stUserConnect userConnect = MainForm._DBObj.getUserConnect(userProfile.UserNo);
            List<DataBase.stSupportMeter> supportMeter = MainForm._DBObj.getSupportMeter();
            showMsg(Resources.Update_gif, MainForm.rm.GetString("H_Downloading"), true);
            runMeter(delegate
            {
                // Handlers are attached before CreateConnectionOrder, so events raised during the
                // connection reach them.
                _Meter = new Meter_Connect();
                _Meter.ExistBT_Reset2UI += new Meter_Connect.ExistBTEvent(Meter_ExistBT_Reset2UI);
                _Meter.DownloadProgress += new Meter_Connect.DownloadProgressEvent(Meter_DownloadProgress);
                _Meter.showChooseUser += new Meter_Connect.showChooseUser_Event(Meter_showChooseUser);
                _Meter.read_DB_MeterMapping += new Meter_Connect.read_DB_MeterMappingEvent(MainForm._DBObj.getMeterMapping);
                _Meter.showMeter_Record += new Meter_Connect.Meter_RecordEvent(Meter_showMeter_Record);
                _Meter.MeterTargetRange2User += new Meter_Connect.MeterTargetRange2UserEvent(Meter_MeterTargetRange2User);
                // An unsupported meter simply makes the connection disconnect itself.
                _Meter.MeterIsNoSupport += new Meter_Connect.MeterIsNoSupportEvent(_Meter.Disconnection);
                _Meter.showTickMSG += new Meter_Connect.showTickMSG_Event(Meter_showTickMSG);
                _Meter.SPO2Wave += new Meter_Connect.SPO2WaveEvent(Meter_SPO2Wave);
                _Meter.SPO2Value += new Meter_Connect.SPO2ValueEvent(Meter_SPO2Value);
                _Meter.setSupportMeter(supportMeter);
                _Meter.CreateConnectionOrder(userProfile, userConnect);
            });
        }

        /// <summary>
        /// Background threads do not keep the process running after the main form closes.
        /// </summary>
        private void runMeter(ThreadStart job)
        {
            Thread t = new Thread(job);
            t.IsBackground = true;
            t.Start();
        }

        private void Meter_ExistBT_Reset2UI(List<BLEDeviceWatcher.TeldalorDevice> Exist_BT)
        {
            _BT_Devices = Exist_BT;
        }

        private void Meter_DownloadProgress(DownloadProgressType type, int iProgress, int iUser)
        {
            // iUser is dropped; only the type and the percentage reach the UI.
            MainForm.Default.BeginInvoke((MethodInvoker)delegate { setProgress(type, iProgress); });
        }

        private void setProgress(DownloadProgressType type, int iProgress)
        {
            switch (type)
            {
                case DownloadProgressType.showProgress:
                    // Any value above 100 means the import finished. For example, 45 shows the
                    // downloading text followed by 45%, and 0 shows the text with no percentage.
                    if (iProgress > 100)
                        showMsg(Resources.H_schedule_Success, MainForm.rm.GetString("H_ImportSuccess"), false);
                    else
                        showMsg(Resources.Update_gif, MainForm.rm.GetString("H_Downloading") + (iProgress > 0 ? " " + iProgress + "%" : ""), true);
                    break;
                case DownloadProgressType.showTarget_Setup_OK:
                    showMsg(Resources.H_schedule_Success, MainForm.rm.GetString("ST_Success"), false);
                    break;
                case DownloadProgressType.Fail_2:// 列出已配對的藍牙機器給使用者選
                    closeMsg();
                    chooseBT();
                    break;
                case DownloadProgressType.showTarget:
                case DownloadProgressType.Msg_NoData:
                    closeMsg();
                    break;
                case DownloadProgressType.BluetoothIsNotOpen:// 下載以其他連線方式繼續，訊息另開視窗
                case DownloadProgressType.Msg_DB_Save_fail:
                case DownloadProgressType.Msg_NoSupport_del_record:
                    // Opens a separate modal box and leaves the waiting box unchanged.
                    new G_Tick_MessageBox(MainForm.rm.GetString("H_" + type), false).ShowDialog();
                    break;
                default:
                    // The remaining types (ConnectFail, Fail, SN_Fail and Msg_MeterNoSupport) turn
                    // the box into a warning with OK.
                    showMsg(Resources.H_warning, MainForm.rm.GetString("H_" + type), false);
                    break;
            }
        }

        /// <summary>
        /// 下載中的訊息框；bWait = false 時顯示 OK 讓使用者關閉
        /// </summary>
        private void showMsg(Image image, string sMessage, bool bWait)
        {
            // An open box is reused, so successive progress updates change one window. A new box
            // is centred over MainForm: a box 400 wide over a form 1000 wide at X=100 lands at
            // X=400.
            if (_MsgBox == null || _MsgBox.IsDisposed)
            {
                _MsgBox = new G_MessageBox(image, sMessage);
                _MsgBox.StartPosition = FormStartPosition.Manual;
                _MsgBox.Location = new Point(MainForm.Default.Location.X + (MainForm.Default.Size.Width - _MsgBox.Size.Width) / 2,
                                             MainForm.Default.Location.Y + (MainForm.Default.Size.Height - _MsgBox.Size.Height) / 2);
                _MsgBox.Show();
            }
            _MsgBox.Update(image, sMessage, bWait);
        }

        private void closeMsg()
        {
            if (_MsgBox != null && !_MsgBox.IsDisposed)
                _MsgBox.Close();
        }

        private void chooseBT()
        {
            // Empty values are passed on when no devices are known, the dialog is cancelled or
            // nothing is checked.
            string sMAC = string.Empty;
            string sDeviceName = string.Empty;
            if (_BT_Devices != null && _BT_Devices.Count > 0)
            {
                H_Form_Choose choose = new H_Form_Choose(MainForm.rm.GetString("H_Choose_BT"),
                    _BT_Devices.Select(d => d.Devicename).ToList(), new List<int>(), false);
                if (choose.ShowDialog() == DialogResult.OK && choose.SelectedIndexes.Count > 0)
                {
                    // Single mode leaves at most one checked index, so the first index is the
                    // choice.
                    sMAC = _BT_Devices[choose.SelectedIndexes[0]].MAC;
                    sDeviceName = _BT_Devices[choose.SelectedIndexes[0]].Devicename;
                }
            }
            // 沒有選機器時以其他連線方式繼續
            showMsg(Resources.Update_gif, MainForm.rm.GetString("H_Downloading"), true);
            // Captured so the worker calls this connection even if _Meter is replaced later.
            Meter_Connect meter = _Meter;
            runMeter(delegate { meter.SelectConnectBT(sMAC, sDeviceName); });
        }

        private List<MeterUserNo> Meter_showChooseUser(int iUserCount, List<int> LMappingUsers)
        {
            List<MeterUserNo> ret = null;
            // Invoke blocks the worker until the dialog closes, so ret is set before it returns.
            // Null means cancelled, unlike an empty list from OK with nothing checked.
            MainForm.Default.Invoke((MethodInvoker)delegate
            {
                List<string> users = new List<string>();
                for (int i = 1; i <= iUserCount; i++)
                    users.Add(MainForm.rm.GetString("F_User") + " " + i);
                H_Form_Choose choose = new H_Form_Choose(MainForm.rm.GetString("H_Choose_User"), users,
                    LMappingUsers.Select(u => u - 1).ToList(), true);
                if (choose.ShowDialog() == DialogResult.OK)
                    ret = choose.SelectedIndexes.Select(i => (MeterUserNo)(i + 1)).ToList();
            });
            return ret;
        }

        private void Meter_showMeter_Record(List<stMRecords> Meter_Records)
        {
            MainForm.Default.BeginInvoke((MethodInvoker)delegate
            {
                // true shows the list even when the download returned no records.
                showRecords(Meter_Records, true);
                LoadMsgRead();
            });
        }

        private void Meter_showTickMSG(string sMSG, bool bType, int Line)
        {
            MainForm.Default.BeginInvoke((MethodInvoker)delegate { new G_Tick_MessageBox(sMSG, bType, Line, false).ShowDialog(); });
        }

        /// <summary>
        /// 機器與使用者的目標範圍不同：由使用者選擇以機器或以電腦的設定為準
        /// </summary>
        private void Meter_MeterTargetRange2User(int Gen_Hi, int Gen_Lo, int AC_Hi, int AC_Lo, int PC_Hi, int PC_Lo)
        {
            Meter_Connect meter = _Meter;
            MainForm.Default.BeginInvoke((MethodInvoker)delegate
            {
                H_Form_TargetRange targetRange = new H_Form_TargetRange();
                targetRange.TargetRange_value(Gen_Hi, Gen_Lo, AC_Hi, AC_Lo, PC_Hi, PC_Lo);
                // Only Yes and No continue the meter step; any other result sends nothing back to
                // the meter.
                switch (targetRange.ShowDialog())
                {
                    case DialogResult.Yes:// Meter → PC
                        MainForm._DBObj.setUserProfile_TargetRange(MainForm._User_Profile.UserID, Gen_Hi, Gen_Lo, AC_Hi, AC_Lo, PC_Hi, PC_Lo);
                        // Reloaded so MainForm._User_Profile carries the ranges just saved before
                        // the meter continues.
                        MainForm._User_Profile = MainForm._DBObj.getUserProfile(MainForm._User_Profile.UserNo.ToString());
                        runMeter(delegate { meter.checkTargetRangerMatchUser(Meter_Connect.Update_Targetrange.By_Meter); });
                        break;
                    case DialogResult.No:// PC → Meter
                        runMeter(delegate { meter.checkTargetRangerMatchUser(Meter_Connect.Update_Targetrange.By_Software); });
                        break;
                }
            });
        }

        private void Meter_SPO2Wave(int iWave0, int iWave1)
        {
            // Runs on the meter's thread; only window creation is marshalled to MainForm.
            getSPO2Wave().UpdateStatus(iWave0, iWave1);
        }

        private void Meter_SPO2Value(int iSPO2Value, int iPulse)
        {
            getSPO2Wave().UpdateValue(iSPO2Value, iPulse);
        }

        private H_SPO2Wave getSPO2Wave()
        {
            // Invoke blocks until the window exists, so the caller gets the new instance; its
            // close path is wired to the captured meter's Disconnection.
            if (_SPO2Wave == null || _SPO2Wave.IsDisposed)
            {
                Meter_Connect meter = _Meter;
                MainForm.Default.Invoke((MethodInvoker)delegate
                {
                    _SPO2Wave = new H_SPO2Wave(meter.Disconnection);
                    _SPO2Wave.Show();
                });
            }
            return _SPO2Wave;
        }
        #endregion

        #region UI自適應
        private void saveUISize()
        {
            // Designer values are captured once here, so repeated reloadSize calls never compound
            // scaling.
            this.Tag = new UI_info(this);
            foreach (Control c in this.Controls)
                c.Tag = new UI_info(c);
        }

        internal void reloadSize()
        {
            this.Size = Public_Function.getReSize(((UI_info)this.Tag).getSize());
            // Text is read again so a language change shows up; the geometry and font come from
            // the captured UI_info.
            lb_Download.Text = MainForm.rm.GetString("H_Download");
            UI_info info = (UI_info)lb_Download.Tag;
            lb_Download.Location = Public_Function.getReLocation(info.getLocalPoint());
            lb_Download.Size = Public_Function.getReSize(info.getSize());
            lb_Download.Font = Public_Function.getReFont(info.getFont());
            // The list control rescales its own children.
            uC_DownloadList.reloadSize();
        }
        #endregion
    }
}
