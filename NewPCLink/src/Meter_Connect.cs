/*
 * Drives one session with a measuring meter over BLE, USB HID or a serial port and feeds what it
 * reads into the local database and the UI. A queue of connection steps is built from the user's
 * saved connection and the system's ConnectOrder. TryConnectMeter pops steps until a meter
 * connects and its project number passes checkSupport. Import_process then syncs the clock, reads
 * the serial number and the stored mapping, optionally asks which meter users to import, reads
 * units, date format and target ranges, and downloads records up to the last raw record seen
 * before. It then saves, clears, compares target ranges, and finally disconnects or starts the
 * SPO2 live stream. All steps share connecting_Meter_info, the two driver fields and
 * ProjectNo/SubModel, and report only through events such as DownloadProgress, which are invoked
 * without null checks, so handlers must be attached before a session starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using TeldaLor.PcLink;
using TeldaLor.PcLink.Connection;
using System.Threading.Tasks;

using TeldaLor.BLE_PcLink;
using TeldaLor.BLE_PcLink.Meter;
using TeldaLor.BLE_PcLink.Meter.Record;
using TeldaLor.BLE_PcLink.Connection;
using BLEConnection = TeldaLor.BLE_PcLink.Connection.BLEConnection;
using TeldaLor.BLE_PcLink.Exceptions;
using System.Data;
using System.Text.RegularExpressions;
using NewPCLink.General;
using NewPCLink.Setting;
using NewPCLink.HOME;

namespace NewPCLink
{
    partial class Meter_Connect
    {
        //  BLE 功能

        private const ushort MeterVID = 0x10C4;
        /// <summary>
        /// Together with MeterVID this pair identifies the first kind of HID cable;
        /// AddConnectionOrderbySystem formats the pair as upper-case hex text "VID,PID" and
        /// ConnectMeter_HID compares list entries against exactly that text.
        /// </summary>
        private const ushort MeterPID = 0xEA80;
        /// <summary>
        /// Second HID vendor/product pair, probed the same way but opened through a different
        /// connection class in ConnectMeter_HID_ST.
        /// </summary>
        private const ushort MeterVID_ST = 0x255A;
        private const ushort MeterPID_ST = 0x4FFF;

        /// <summary>
        /// Kind of meter on the current connection, kept in nowParasType and in each stRecord; it
        /// decides which reads Import_process runs (only MP gets blood unit, date format and target
        /// range, only BP gets the pressure unit) and whether the session ends by disconnecting or
        /// by starting the SPO2 stream.
        /// </summary>
        public enum ParasType
        {
            MP,
            BP,
            IRT,
            SPO2,
            BW,
            Is2in1
        }

        /// <summary>
        /// Raised by TryConnectMeter for the Get_BT_DeviceList step with the paired devices whose
        /// names match a configured prefix; the UI then continues the session through
        /// SelectConnectBT.
        /// </summary>
        internal delegate void ExistBTEvent(List<BLEDeviceWatcher.TeldalorDevice> Exist_BT);
        internal event ExistBTEvent ExistBT_Reset2UI;
        /// <summary>
        /// Created lazily by start_Watch only while Bluetooth is on, and stopped and set back to
        /// null when Bluetooth is found off, so every use goes through start_Watch first.
        /// </summary>
        BLEDeviceWatcher _BLE_Watch = null;

        internal delegate void ConnectFailEvent();
        internal event ConnectFailEvent ConnectFailed;

        public enum eIrtMeterTag
        {
            Ear = 0, General = 1, Child = 2, Room = 3, Surface = 4
        }

        /// <summary>
        /// Set by SelectConnectBT; ConnectMeter_BT searches it for the substrings "3400", "8255"
        /// and "8201" to choose the connection mode and driver type.
        /// </summary>
        private string _sDeviceName = string.Empty;
        public string DeviceName
        {
            get { return _sDeviceName; }
            set { _sDeviceName = value; }
        }

        private const int reTryCommand = 2;
        private const int BLE_RxTimeout = 450;
        /// <summary>
        /// Milliseconds slept after each progress event in DownloadAllRecord_HID_pass_Para2 when
        /// Length is at most 1, that is when the meter holds ten or fewer records.
        /// </summary>
        private const int HID_RxTimeout = 100;
        private const int reTryConnect = 2;//一個序列的Command 重試次數

        #region OutSide Start CMD
        private enum waitUserSelect_BT { BT, HID }
        private waitUserSelect_BT waitUser;
        /// <summary>
        /// Queue of connection methods, tried front first. TryConnectMeter removes each step before
        /// trying it and clears the rest on success; CreateConnectionOrder appends, SelectConnectBT
        /// inserts at the front, and checkTargetRangerMatchUser(Update_Targetrange) re-queues the
        /// way that worked.
        /// </summary>
        private List<Connect_status> lConnect_Step = new List<Connect_status>();
        /// <summary>
        /// Low/high limit pair for one slot; only the Gen, AC and PC instances in
        /// Connecting_Meter_info are filled, by Read_TargetRange.
        /// </summary>
        internal struct stTargetRange
        {
            public BloodParameter1 BloodParameterType;
            public int lowValue;
            public int HighValue;
        }
        /// <summary>
        /// Receives Msg_Records, the filtered list meant for display, rather than the full
        /// downloaded list that goes to the database.
        /// </summary>
        internal delegate void Meter_RecordEvent(List<stMRecords> Meter_Records);
        internal event Meter_RecordEvent showMeter_Record;

        /// <summary>
        /// Gets the meter's own Gen, AC and PC targets, high before low for each, when
        /// Import_process finds that they differ from the user's profile.
        /// </summary>
        internal delegate void MeterTargetRange2UserEvent(int Gen_Hi, int Gen_Lo, int AC_Hi, int AC_Lo, int PC_Hi, int PC_Lo);
        internal event MeterTargetRange2UserEvent MeterTargetRange2User;

        /// <summary>
        /// Looks up the stored mapping by serial number and user; a null result keeps the defaults
        /// set by init_Meter_info.
        /// </summary>
        internal delegate stMeterMapping read_DB_MeterMappingEvent(string sMeterSN, int sUserNo);
        internal event read_DB_MeterMappingEvent read_DB_MeterMapping;

        /// <summary>
        /// Main channel back to the UI: the type says what happened and iProgress carries a
        /// percentage in steps of 10 during downloads; Import_process also sends 101 and the target
        /// setter sends 999.
        /// </summary>
        internal delegate void DownloadProgressEvent(H_Home.DownloadProgressType type, int iProgress, int iUser);
        internal event DownloadProgressEvent DownloadProgress;

        /// <summary>
        /// Raised by TryConnectMeter when a meter connects but its project number is not in the
        /// supported list.
        /// </summary>
        internal delegate void MeterIsNoSupportEvent();
        internal event MeterIsNoSupportEvent MeterIsNoSupport;

        internal delegate void showTickMSG_Event(string sMSG, bool bType, int Line);
        internal event showTickMSG_Event showTickMSG;

        /// <summary>
        /// Called only when the supported list gives the meter more than one user; receives the
        /// user count and the users stored in the mapping, and returns the chosen users, where null
        /// or an empty list means the choice was cancelled.
        /// </summary>
        internal delegate List<MeterUserNo> showChooseUser_Event(int iUserCount, List<int> LMappingUsers);
        internal event showChooseUser_Event showChooseUser;

        /// <summary>
        /// Result of each meter command in Import_process: CMD_Fail and SN_Fail stop every later
        /// read, the download and the target check, while No_Support only records that a feature is
        /// missing and lets the sequence go on.
        /// </summary>
        internal enum CMD_status
        {
            CMD_Fail = 0,
            Support = 1,
            No_Support = 2,
            SN_Fail = 3
        }

        /// <summary>
        /// Choice given to checkTargetRangerMatchUser(Update_Targetrange): By_Meter keeps the
        /// meter's values, By_Software writes the profile's values to the meter.
        /// </summary>
        internal enum Update_Targetrange { By_Software, By_Meter }
        /// <summary>
        /// Set while connecting: ConnectMeter_BT sets it from the BLE meter type, while the HID and
        /// serial paths set it only to BP when the driver is a GenBpmMeter and otherwise leave the
        /// earlier value, whose default is MP.
        /// </summary>
        Meter_Connect.ParasType nowParasType;
        /// <summary>
        /// Per-session state replaced by init_Meter_info: the profile and connection the session
        /// started from, the mapping saved back to the database, the way that connected, and units,
        /// formats and target ranges read from the meter.
        /// </summary>
        internal struct Connecting_Meter_info
        {
            public stUserProfile _stUserProfile;
            public stUserConnect _stUserConnect;
            public stMeterMapping _stMeterMapping;

            /// <summary>
            /// Connection way that succeeded; checkTargetRangerMatchUser(Update_Targetrange) queues
            /// it again so the follow-up reconnects the same way.
            /// </summary>
            public Connect_status CS;
            //設定和抓取有差異.1.抓取的日期Exp 2.抓取的單位
            public GenBgmMeter.UnitStruct unit;
            public DateExpressionEnum mDateExp;
            public TimeExpressionEnum mTimeExp;
            public stTargetRange TargetRamge_Gen;
            public stTargetRange TargetRamge_AC;
            public stTargetRange TargetRamge_PC;

            public GenBpmMeter.UnitStruct unit_bp;

            /// <summary>
            /// First user picked in the user dialog; DeleteRecord and DownloadAllRecord_HID work on
            /// this user only.
            /// </summary>
            public MeterUserNo meterUserNo;
        }

        /// <summary>
        /// Step values held in lConnect_Step; in the system ConnectOrder the characters '0', '1'
        /// and '2' map to Get_BT_DeviceList, Connect_HID and Connect_RS232.
        /// </summary>
        internal enum Connect_status
        {
            Get_BT_DeviceList = 0, Connect_BT = 1, Connect_HID = 2, Connect_RS232 = 3
        }

        /// <summary>
        /// OneRec_Fail comes from getRecord when the number of raw records per measurement is
        /// neither 1 nor 2.
        /// </summary>
        enum getRecord_status
        {
            Download_OK = 0, Download_Fail = 1, OneRec_Fail = 2
        }

        /// <summary>
        /// Flat intermediate form of one downloaded record with fields for every meter kind;
        /// parasType says which group of fields is meaningful, and getRecord_pass_Para2 copies that
        /// group into an stMRecords.
        /// </summary>
        private struct stRecord
        {
            public string sDate;
            public string sTime;
            public Meter_Connect.ParasType parasType;
            public BloodParameter2 BloodParameter;
            public BloodMeasuredStatus MeasuredStatus;
            public string sValue;
            public BloodParameter1 SlotType;
            public BloodPressureMeasuredStatus BloodPressureStatus;
            public Arrhythmia BloodPressureArrhythmia;
            public BloodPressureParameter BloodPressureParameter1;
            public BloodPressureParameter BloodPressureParameter2;
            public BloodPressureParameter BloodPressureParameter3;
            public string sSystolicValue;
            public string sDiastolicValue;
            public string sPulse;
            public int iMeterUserNo;
            public TemperatureType IRTParameter;
            public string sIRTValue;
            public WeightScaleParameter BWParameter1;
            public WeightScaleParameter BWParameter2;
            public string sWeightValue;
            public string sBMIValue;
            public SPO2Parameter SPO2Parameter1;
            public SPO2Parameter SPO2Parameter2;
            public string sSPO2;
        }

        Connecting_Meter_info connecting_Meter_info;
        /// <summary>
        /// Supported meter IDs with user counts, read by checkSupport; it must be set through
        /// setSupportMeter before any connection attempt, since checkSupport iterates it directly.
        /// </summary>
        List<DataBase.stSupportMeter> _supportMeter;
        internal void setSupportMeter(List<DataBase.stSupportMeter> supportMeter)
        {
            _supportMeter = supportMeter;
        }
        #endregion


        #region 整合BT與HID
        //整合BT與HID
        TeldaLor.BLE_PcLink.Meter.AbstractMeter myMeter_BLE = null;
        /// <summary>
        /// Driver for HID and serial connections, while myMeter_BLE serves BLE; every command
        /// method picks one of the two by the ConWay of the user connection.
        /// </summary>
        private TeldaLor.PcLink.Meter.AbstractMeter myMeter = null;

        /// <summary>
        /// Entries are "VID,PID" hex strings; ConnectMeter_HID removes duplicates before trying
        /// them.
        /// </summary>
        List<string> HID_List = new List<string>();
        /// <summary>
        /// Port numbers as digit strings; connectRS232 adds the "COM" prefix when opening them.
        /// </summary>
        List<string> RS232_List = new List<string>();

        RS232Connection myRSConn = null;

        /// <summary>
        /// Project and submodel reported by the connected meter; both are cleared before each
        /// attempt in TryConnectMeter and later compared with literals such as "4261" to skip
        /// commands.
        /// </summary>
        string ProjectNo = string.Empty;
        string SubModel = string.Empty;
        BLEPublicFunction _BLE_Function = new BLEPublicFunction();

        /// <summary>
        /// Calls start_Watch once and ignores its result; later device queries call start_Watch
        /// again, so Bluetooth switched on after construction is still picked up.
        /// </summary>
        public Meter_Connect()
        {
            start_Watch();
        }

        /// <summary>
        /// Returns whether Bluetooth is on, creating the watcher on the first true call and tearing
        /// it down on a false one. The thread culture is switched to English on every call. The
        /// name filter is the semicolon-separated BLEPrefix list, e.g. "AB;CD" gives ["AB","CD"],
        /// and the watcher waits 8000 ms for data.
        /// </summary>
        private bool start_Watch()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en");
            if (_BLE_Function.BluetoothIsOpen())
            {
                if (_BLE_Watch == null)
                {
                    _BLE_Watch = new BLEDeviceWatcher(BLEDeviceWatcher.eWatchMode.Both);
                    _BLE_Watch.FilterDeviceName = MainForm._sysDefine.BLEPrefix.Split(';').ToList();
                    _BLE_Watch.Waitingdatatime = 8000; //8s
                }
                return true;
            }
            else
            {
                if (_BLE_Watch != null)
                {
                    _BLE_Watch.Stop();
                    _BLE_Watch = null;
                }
                return false;
            }
        }

        /// <summary>
        /// Replaces the whole session state. The three support flags start as Unread, so the unit,
        /// format and target reads try the meter unless a stored mapping later says No_Support;
        /// lastRawByte starts as a new 8-byte array. lConnect_Step, HID_List and RS232_List are not
        /// touched here, and the connect routines remove duplicate ports and pairs before trying
        /// them.
        /// </summary>
        private void init_Meter_info()
        {
            connecting_Meter_info = new Connecting_Meter_info();
            connecting_Meter_info._stMeterMapping = new stMeterMapping();
            connecting_Meter_info._stMeterMapping.isSupportMPUnit = Support_Status.Unread;
            connecting_Meter_info._stMeterMapping.isSupportDTExpression = Support_Status.Unread;
            connecting_Meter_info._stMeterMapping.isSupportTargetRange = Support_Status.Unread;
            connecting_Meter_info._stMeterMapping.lastRawByte = new byte[8];
        }

        /// <summary>
        /// Start to communicate with meter.
        /// </summary>
        internal async void CreateConnectionOrder(stUserProfile UserProfile, stUserConnect UserConnect)
        {
            // The saved way is queued before AddConnectionOrderbySystem appends the system order,
            // so the user's stored connection is tried first. With no saved connection a blank one
            // carrying only the user number is created, and only the system order is queued. As
            // async void this cannot be awaited; results arrive only through the events.
            init_Meter_info();
            connecting_Meter_info._stUserProfile = UserProfile;
            connecting_Meter_info._stUserConnect = UserConnect;

            if (connecting_Meter_info._stUserConnect != null)
            {
                if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.BLE)
                {
                    lConnect_Step.Add(Connect_status.Connect_BT);
                }
                else if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.HID)
                {
                    // For HID, ConNote holds the "VID,PID" text, upper-cased to match the
                    // comparisons in ConnectMeter_HID.
                    HID_List.Add(connecting_Meter_info._stUserConnect.ConNote.ToUpper());
                    lConnect_Step.Add(Connect_status.Connect_HID);
                }
                else if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.RS232)
                {
                    // For RS232, ConNote holds just the port number; connectRS232 adds the "COM"
                    // prefix.
                    RS232_List.Add(connecting_Meter_info._stUserConnect.ConNote.ToUpper());
                    lConnect_Step.Add(Connect_status.Connect_RS232);
                }
            }
            else
            {
                connecting_Meter_info._stUserConnect = new stUserConnect();
                connecting_Meter_info._stUserConnect.UserNo = connecting_Meter_info._stUserProfile.UserNo;
            }

            connecting_Meter_info._stMeterMapping.UserNo = connecting_Meter_info._stUserProfile.UserNo;

            AddConnectionOrderbySystem();

            // The import runs only when some step both connected and passed checkSupport.
            if (await TryConnectMeter(true)) Import_process();
        }


        /// <summary>
        /// 如果是無法辨別的機器BT,則使用系統設定的搜索順序搜索
        /// </summary>
        private void AddConnectionOrderbySystem()
        {
            // Each character of ConnectOrder adds a step in order, e.g. "102" queues HID (if a
            // cable is found), then the BT device list, then RS232 (if a port is found);
            // characters other than '0', '1' and '2' are ignored.
            char[] orders = MainForm._sysDefine.ConnectOrder.ToCharArray();
            foreach (char order in orders)
            {
                if (order == '0')
                {
                    lConnect_Step.Add(Connect_status.Get_BT_DeviceList);
                }
                else if (order == '1')
                {
                    bool isSet = false;
                    // Each pair is probed by device count and the probe connection is closed
                    // again; a pair is listed only when at least one device answers.
                    SiliconLabHIDConnection SiLabConn = new SiliconLabHIDConnection(MeterVID, MeterPID);
                    if (SiLabConn.QueryDeviceAmount() > 0)
                    {
                        HID_List.Add(MeterVID.ToString("X").ToUpper() + "," + MeterPID.ToString("X").ToUpper());
                        isSet = true;
                    }
                    SiLabConn.DisconnectMeter();

                    SiliconLabHIDConnection STConn = new SiliconLabHIDConnection(MeterVID_ST, MeterPID_ST);
                    if (STConn.QueryDeviceAmount() > 0)
                    {
                        HID_List.Add(MeterVID_ST.ToString("X").ToUpper() + "," + MeterPID_ST.ToString("X").ToUpper());
                        isSet = true;
                    }
                    STConn.DisconnectMeter();


                    // Connect_HID is queued at most once, even when both pairs are present or the
                    // saved connection already queued it; ConnectMeter_HID then tries every listed
                    // pair.
                    if (isSet)
                    {
                        bool isIn = true;
                        foreach (Connect_status tmp in lConnect_Step)
                        {
                            if (tmp == Connect_status.Connect_HID)
                            {
                                isIn = false;
                                break;
                            }
                        }
                        if (isIn)
                            lConnect_Step.Add(Connect_status.Connect_HID);
                    }

                }
                else if (order == '2')
                {
                    bool isSet = false;
                    int COM_number = 0;
                    List<string> COM_Info = getTeldalor_COM_Port_List();
                    foreach (string tmp1 in COM_Info)
                    {
                        // The port name is reduced to its digits, e.g. "COM12" gives "12"; a name
                        // without digits fails to parse, leaves 0 and is skipped.
                        string AfterConvert = Regex.Replace(tmp1, "[^0-9]", "");
                        int.TryParse(AfterConvert, out COM_number);
                        if (COM_number > 0)
                        {
                            RS232_List.Add(COM_number.ToString());
                            isSet = true;
                        }

                    }

                    if (isSet)
                    {
                        bool isIn = true;
                        foreach (Connect_status tmp in lConnect_Step)
                        {
                            if (tmp == Connect_status.Connect_RS232)
                            {
                                isIn = false;
                                break;
                            }
                        }
                        if (isIn)
                            lConnect_Step.Add(Connect_status.Connect_RS232);
                    }

                }
            }
        }
        //取得傳輸線的COM
        private List<string> getTeldalor_COM_Port_List()
        {
            //取得傳輸線的COM;
            List<string> ret = new List<string>();
            // Asks the connection library to detect a serial port; any exception is swallowed, so
            // the list is empty unless a port name came back. The detected baud rate is discarded,
            // and connectRS232 probes its own.
            string com = string.Empty;
            BaudRateType r = BaudRateType.NotDefined;
            try { ConnectionParamUtil.DetectStollmannBTParam(ref com, ref r); }
            catch { }

            if (com != string.Empty)
                ret.Add(com);

            return ret;
        }
        /// <summary>
        /// User 手動選擇要連線的機型(在UI的選擇機型)
        /// </summary>
        internal async void SelectConnectBT(string sMAC, string sDeviceName)
        {

            // Needs a prior CreateConnectionOrder, which guarantees _stUserConnect exists. An
            // empty MAC queues nothing and simply resumes the steps left in lConnect_Step;
            // otherwise the device goes to the front and its MAC becomes ConNote, which
            // FindMeterType and ConnectMeter_BT both read.
            if (sMAC != string.Empty)
            {
                _sDeviceName = sDeviceName;

                connecting_Meter_info._stUserConnect.ConNote = sMAC;
                lConnect_Step.Insert(0, Connect_status.Connect_BT);
            }

            if (await TryConnectMeter(true)) Import_process();
        }

        /// <summary>
        /// Same prefix-filtered paired list as the Get_BT_DeviceList step, but returned to the
        /// caller without raising events.
        /// </summary>
        internal async Task<List<BLEDeviceWatcher.TeldalorDevice>> getBLE_Device()
        {
            return await GetBTDevice();
        }

        /// <summary>
        /// Returns null rather than an empty list when Bluetooth is off.
        /// </summary>
        internal List<BLEDeviceWatcher.TeldalorDevice> getUnPairDevice()
        {
            if (start_Watch())
            {
                return _BLE_Watch.getUnPairDevice();
            }
            else return null;
        }


        /// <summary>
        /// Works through lConnect_Step from the front. The first step that connects with a project
        /// accepted by checkSupport wins: the queue is cleared, CS records the way and true is
        /// returned. A connected but unsupported meter ends the call with false. Get_BT_DeviceList
        /// also ends the call with false after sending the list to the UI, leaving later steps
        /// queued for the next call. A step that fails to connect just moves on; an exhausted queue
        /// reports ConnectFail when bShowSchedule is set.
        /// </summary>
        private async Task<bool> TryConnectMeter(bool bShowSchedule)
        {

            // Reset per call so the Bluetooth-off message is shown at most once even if several BT
            // steps are queued.
            showBLEMSG = false;

            while (lConnect_Step.Count >= 1)
            {
                ProjectNo = string.Empty;
                SubModel = string.Empty;

                Connect_status tmp = lConnect_Step[0];
                lConnect_Step.RemoveAt(0);

                if (tmp == Connect_status.Get_BT_DeviceList)
                {
                    var ToUI = await GetBTDevice();
                    ExistBT_Reset2UI(ToUI);
                    // After the list is sent, Fail_2 is reported and the call ends; continuing
                    // needs another call such as SelectConnectBT.
                    DownloadProgress(H_Home.DownloadProgressType.Fail_2, 0, 0);
                    return false;
                }
                else if (tmp == Connect_status.Connect_BT)
                {
                    if (!_BLE_Function.BluetoothIsOpen())
                    {
                        // With Bluetooth off the BT step is dropped silently unless the saved way
                        // is BLE, in which case BluetoothIsNotOpen is reported once.
                        if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.BLE)
                        {
                            if (!showBLEMSG)
                            {
                                DownloadProgress(H_Home.DownloadProgressType.BluetoothIsNotOpen, 0, 0);
                                showBLEMSG = true;
                            }
                        }
                    }
                    else
                    {
                        if (bShowSchedule)
                            DownloadProgress(H_Home.DownloadProgressType.showProgress, 0, 0);

                        BLEConnection BLE_Connection = new BLEConnection();

                        // The meter type is looked up from the MAC in ConNote before connecting;
                        // ConnectMeter_BT uses it to choose the driver.
                        var eType = await BLE_Connection.FindMeterType(connecting_Meter_info._stUserConnect.ConNote);

                        L_MeterUserNo = new List<MeterUserNo>();
                        if (ConnectMeter_BT(ref ProjectNo, ref SubModel, eType))
                        {
                            if (checkSupport(ProjectNo, SubModel, out iUserNumCount))
                            {
                                lConnect_Step.Clear();
                                connecting_Meter_info.CS = Connect_status.Connect_BT;
                                return true;
                            }
                            else
                            {
                                if (bShowSchedule)
                                    DownloadProgress(H_Home.DownloadProgressType.Msg_MeterNoSupport, 0, 0);

                                MeterIsNoSupport();
                                // The BLE branch disconnects an unsupported meter here; the HID
                                // and RS232 branches below return without a disconnect call.
                                Disconnection();
                                return false;
                            }
                        }
                    }
                }
                else if (tmp == Connect_status.Connect_HID)
                {
                    if (bShowSchedule)
                    {
                        DownloadProgress(H_Home.DownloadProgressType.showProgress, 0, 0);
                    }
                    if (ConnectMeter_HID(ref ProjectNo, ref SubModel))
                    {
                        if (checkSupport(ProjectNo, SubModel, out iUserNumCount))
                        {
                            lConnect_Step.Clear();
                            connecting_Meter_info.CS = Connect_status.Connect_HID;
                            return true;
                        }
                        else
                        {
                            if (bShowSchedule)
                                DownloadProgress(H_Home.DownloadProgressType.Msg_MeterNoSupport, 0, 0);
                            MeterIsNoSupport();
                            return false;
                        }
                    }
                }
                else if (tmp == Connect_status.Connect_RS232)
                {
                    if (bShowSchedule)
                        DownloadProgress(H_Home.DownloadProgressType.showProgress, 0, 0);

                    if (connectRS232(ref ProjectNo, ref SubModel))
                    {
                        if (checkSupport(ProjectNo, SubModel, out iUserNumCount))
                        {
                            lConnect_Step.Clear();
                            connecting_Meter_info.CS = Connect_status.Connect_RS232;
                            return true;
                        }
                        else
                        {
                            if (bShowSchedule)
                                DownloadProgress(H_Home.DownloadProgressType.Msg_MeterNoSupport, 0, 0);
                            MeterIsNoSupport();
                            return false;
                        }
                    }

                }
            }

            if (bShowSchedule)
                DownloadProgress(H_Home.DownloadProgressType.ConnectFail, 0, 0);
            return false;
        }

        /// <summary>
        /// Runs the session after a successful connect. _cs carries the outcome from step to step:
        /// CMD_Fail or SN_Fail skips every later meter read, the download and the target check,
        /// while No_Support only notes a missing feature. Example: time sync off and a serial of
        /// "0000" make _cs SN_Fail, the mapping is not read, no record is downloaded, and after
        /// disconnecting the UI gets SN_Fail.
        /// </summary>
        private void Import_process()
        {
            string sMeter_SN = string.Empty;
            // Spec limits go to the driver before any command; set_SpecRange2DLL does nothing
            // unless the driver is exactly a GenBgmMeter.
            set_SpecRange2DLL();
            CMD_status _cs = CMD_status.Support;

            // Clock sync depends on the profile; when it is off, _cs stays Support.
            if (connecting_Meter_info._stUserProfile.IsSyncTime)
                _cs = SetMeterDateTime();

            if (_cs != CMD_status.CMD_Fail)
                _cs = GetMeterSN(ref sMeter_SN);
            // The stored mapping is looked up only after a valid serial number, since the serial
            // is the lookup key; it can replace the Unread support flags and the raw-record
            // markers that stop the download.
            if (_cs != CMD_status.CMD_Fail && _cs != CMD_status.SN_Fail)
                Read_MeterMapping();


            // For multi-user meters the stored users preselect the dialog, the first chosen user
            // becomes meterUserNo, and the chosen set is written back into the mapping; cancelling
            // disconnects and ends the import with ConnectFail.
            if (iUserNumCount > 1)
            {
                List<int> L_MappingUsers = General.Public_Function.iMeterMappingUsers(connecting_Meter_info._stMeterMapping.Users);


                L_MeterUserNo =  this.showChooseUser(iUserNumCount, L_MappingUsers);
                if (L_MeterUserNo == null || L_MeterUserNo.Count < 1) // 使用者怒取消選擇
                {
                    DownloadProgress(H_Home.DownloadProgressType.ConnectFail, 0, 0);
                    Disconnection();
                    return;
                }
                else
                {
                    connecting_Meter_info.meterUserNo = L_MeterUserNo[0];
                    connecting_Meter_info._stMeterMapping.Users = General.Public_Function.sMeterMappingUsers(L_MeterUserNo);
                }
            }

            // Unit, date/time format and target range reads apply only to MP meters and the
            // pressure unit only to BP; each read overwrites _cs, so a CMD_Fail from Read_TimeExp
            // also skips Read_TargetRange and the download.
            if (_cs != CMD_status.CMD_Fail && _cs != CMD_status.SN_Fail && nowParasType == Meter_Connect.ParasType.MP)
                _cs = Read_BloodUnit();
            if (_cs != CMD_status.CMD_Fail && _cs != CMD_status.SN_Fail && (nowParasType == Meter_Connect.ParasType.BP))
                _cs = Read_BPUnit(BP_Type);
            if (_cs != CMD_status.CMD_Fail && _cs != CMD_status.SN_Fail && nowParasType == Meter_Connect.ParasType.MP)
                _cs = Read_TimeExp();
            if (_cs != CMD_status.CMD_Fail && _cs != CMD_status.SN_Fail && nowParasType == Meter_Connect.ParasType.MP)
                _cs = Read_TargetRange();


            // Values read from the meter are copied to the user profile and software settings
            // wherever the mapping flag says Support, which the reads above set on success.
            if (connecting_Meter_info._stMeterMapping.isSupportMPUnit == Support_Status.Support)
            {
                MainForm._DBObj.UpdateUserProfile_(connecting_Meter_info._stMeterMapping.UserNo, connecting_Meter_info.unit);
            }
            if (connecting_Meter_info._stMeterMapping.isSupportBPUnit == Support_Status.Support)
            {
                MainForm._DBObj.UpdateUserProfile_(connecting_Meter_info._stMeterMapping.UserNo, connecting_Meter_info.unit_bp);
            }
            if (connecting_Meter_info._stMeterMapping.isSupportDTExpression == Support_Status.Support)
            {
                MainForm._DBObj.Set_SoftwareSetting(connecting_Meter_info.mDateExp, connecting_Meter_info.mTimeExp);
            }

            bool noData = false;
            int iRecords = 0;
            // Download and storage run only when nothing has failed so far.
            if (_cs != CMD_status.CMD_Fail && _cs != CMD_status.SN_Fail)
            {
                iRecords = 0;
                List<stMRecords> Meter_Records = new List<stMRecords>();
                getRecord_status getRecordResult = getRecord_pass_Para2(ref Meter_Records);
                switch (getRecordResult)
                {
                    case getRecord_status.Download_OK:

                        List<stMRecords> Msg_Records = new List<stMRecords>();
                        Msg_Records.Clear();

                        iRecords = Meter_Records.Count;
                        // An empty meter is not an error: noData is set and the user connection
                        // and the empty display list are still passed on below.
                        if (Meter_Records.Count == 0)
                        {
                            noData = true;
                        }
                        else
                        {
                            // Every record gets the meter serial number before it is saved.
                            for (int i = 0; i < Meter_Records.Count; i++)
                            {
                                Meter_Records[i].SN = sMeter_SN;
                            }

                            foreach (var record in Meter_Records)
                            {
                                // MP records tagged "3" are left out of the display list unless
                                // the ActiveQC setting is true; they are still saved, because
                                // Meter_Records, not Msg_Records, goes to the database.
                                if (record.MeterType == eMeterType.MP && record.MeterTag == "3" && NewPCLink.Properties.Settings.Default.ActiveQC==false)
                                { continue; }



                                switch (record.MeterType)
                                {
                                    case eMeterType.MP:
                                        if (General.Public_Function.isShow(record.iPara1Type))
                                            Msg_Records.Add(record);
                                        break;
                                    case eMeterType.BP:
                                    case eMeterType.IRT:
                                    case eMeterType.SPO2:
                                    case eMeterType.BW:
                                        Msg_Records.Add(record);
                                        break;
                                    default:
                                        break;
                                }
                            }

                            // noData is also set when records exist but none pass the display
                            // filter.
                            if (Msg_Records.Count == 0)
                            {
                                noData = true;
                            }

                            bool bResult = false;
                            // The three writes run in order and && stops at the first false:
                            // records, then the mapping with its new raw-record markers, then the
                            // summary message. Any false reports a save failure and marks _cs
                            // CMD_Fail, which also blocks record deletion.
                            bResult = MainForm._DBObj.MRecords_Insert(Meter_Records, false)
                                && MainForm._DBObj.MeterMapping_insert_upDate(connecting_Meter_info._stMeterMapping)
                                && MsgRecords2DB(MainForm._User_Profile.UserNo,ProjectNo, Msg_Records);

                            if (!bResult)
                            {
                                DownloadProgress(H_Home.DownloadProgressType.Msg_DB_Save_fail, 0, 0);
                                _cs = CMD_status.CMD_Fail;
                            }
                        }
                        // The working connection is saved and the display list is sent even after
                        // a save failure.
                        MainForm._DBObj.setUserConnect(connecting_Meter_info._stUserConnect);
                        showMeter_Record(Msg_Records);
                        // Project "4261" is never sent a delete command; if the profile asks for
                        // clearing, a not-supported message is shown instead. Other meters are
                        // cleared only when nothing has failed.
                        if (ProjectNo == "4261")
                        {
                            if (connecting_Meter_info._stUserProfile.IsClearRecord)
                            {
                                DownloadProgress(H_Home.DownloadProgressType.Msg_NoSupport_del_record, 0, 0);
                            }
                        }
                        else if (_cs != CMD_status.CMD_Fail) _cs = DeleteRecord();
                        if (noData)
                        {
                            DownloadProgress(H_Home.DownloadProgressType.Msg_NoData, 0, 0);
                            showTickMSG(MainForm.rm.GetString("H_NoData"), false, 1);
                        }
                        break;
                    case getRecord_status.OneRec_Fail:
                    case getRecord_status.Download_Fail:
                        _cs = CMD_status.CMD_Fail;
                        break;
                }
            }

            // Target check: checkTargetRangerMatchUser returns true only when the meter supports
            // ranges and a value differs from the profile. False (match or no support) powers the
            // meter off if the profile asks; true shows the target prompt, disconnects, and for MP
            // sends the meter's values to the UI for a later
            // checkTargetRangerMatchUser(Update_Targetrange) call.
            bool Setting_ok = false;
            if (_cs != CMD_status.CMD_Fail && _cs != CMD_status.SN_Fail)
            {
                if (checkTargetRangerMatchUser() == false)
                {
                    if (_cs != CMD_status.CMD_Fail)
                    {
                        PowerOff();
                    }
                }
                else
                {
                    Setting_ok = true;
                    DownloadProgress(H_Home.DownloadProgressType.showTarget, 0, 0);
                    // Because the meter is disconnected before the prompt, the follow-up call has
                    // to reconnect, which it does by queuing CS.
                    if (nowParasType != ParasType.SPO2)
                        Disconnection();
                    if (nowParasType == ParasType.MP)
                        MeterTargetRange2User(connecting_Meter_info.TargetRamge_Gen.HighValue, connecting_Meter_info.TargetRamge_Gen.lowValue,
                            connecting_Meter_info.TargetRamge_AC.HighValue, connecting_Meter_info.TargetRamge_AC.lowValue,
                            connecting_Meter_info.TargetRamge_PC.HighValue, connecting_Meter_info.TargetRamge_PC.lowValue);
                }
            }
            // SPO2 meters stay connected and start streaming live values; every other kind is
            // disconnected here.
            if (nowParasType != ParasType.SPO2)
                Disconnection();
            else
            {
                StartWave();
            }

            // Final status: failures report Fail or SN_Fail; the value 101 is sent only when
            // records were imported, no target prompt was shown and there was displayable data.
            if (_cs == CMD_status.CMD_Fail)
            {
                DownloadProgress(H_Home.DownloadProgressType.Fail, 0, 0);
            }
            else if (_cs == CMD_status.SN_Fail)
            {
                DownloadProgress(H_Home.DownloadProgressType.SN_Fail, 0, 0);
            }
            else
            {
                if (iRecords != 0 && !Setting_ok && !noData)
                {
                    DownloadProgress(H_Home.DownloadProgressType.showProgress, 101, 0);
                }
            }

        }

        /// <summary>
        /// Acts only on BLE: enables monitoring and waveform output on the GenSPO2Meter and
        /// attaches handlers that forward samples through SPO2Value and SPO2Wave. If the driver is
        /// not a GenSPO2Meter the cast throws and the empty catch leaves streaming off with nothing
        /// reported.
        /// </summary>
        private void StartWave()
        {
            try
            {
                if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.BLE)
                {
                    ((TeldaLor.BLE_PcLink.Meter.GenSPO2Meter)myMeter_BLE).SPO2Monitoring(TeldaLor.BLE_PcLink.Meter.GenSPO2Meter.Monitor.Enable);
                    ((TeldaLor.BLE_PcLink.Meter.GenSPO2Meter)myMeter_BLE).SPO2RealtimeDataEvent += new TeldaLor.BLE_PcLink.Meter.GenSPO2Meter.returnEvent(SPO2MonitorEvent);

                    ((TeldaLor.BLE_PcLink.Meter.GenSPO2Meter)myMeter_BLE).SPO2displayWaveform(TeldaLor.BLE_PcLink.Meter.GenSPO2Meter.Waveform.Enable);
                    ( (TeldaLor.BLE_PcLink.Meter.GenSPO2Meter)myMeter_BLE).SPO2IRWaveEvent += new TeldaLor.BLE_PcLink.Meter.GenSPO2Meter.returnEventIRWave(SPO2IRWaveformEvent);
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Forwards each realtime sample's value and pulse; SPO2Value must have a subscriber once
        /// streaming starts.
        /// </summary>
        private void SPO2MonitorEvent(TeldaLor.BLE_PcLink.Meter.Record.Spo2Monitor tmp)
        {
            SPO2Value(tmp.Spo2Value, tmp.Pulse);
        }

        public class SPO2Data
        {
            public int Wave0 { get; set; }
            public int Wave1 { get; set; }
            public int Spo2Value { get; set; }
            public int Pulse { get; set; }
        }

        internal delegate void SPO2WaveEvent(int iWave0, int iWave1);
        internal event SPO2WaveEvent SPO2Wave;

        internal delegate void SPO2ValueEvent(int iSPO2Value, int iPulse);
        internal event SPO2ValueEvent SPO2Value;

        /// <summary>
        /// Forwards both wave channels of each sample; SPO2Wave must have a subscriber once
        /// streaming starts.
        /// </summary>
        private void SPO2IRWaveformEvent( Spo2Wave SPO2)
        {
            SPO2Wave(SPO2.Wave0, SPO2.Wave1);
        }

        /// <summary>
        /// Adds a summary message only for projects starting with "41" or "42"; others return true
        /// at once, and ProjectNo needs at least two characters for Substring. It sorts the
        /// caller's list newest first in place, takes the oldest and newest dates as the span, and
        /// counts MP records with parameter type 0, ValueRange "0", tag other than "3" and a value
        /// above 240. Example: qualifying values 250, 300 and 200 give a count of 2, stored with
        /// the span written as yyyy.MM.dd.
        /// </summary>
        private bool MsgRecords2DB(int UserNo, string ProjectNo, List<stMRecords> _stMRecord)
        {
            string sProjectPrefix = ProjectNo.Substring(0, 2);
            DateTime start, end;

            if (sProjectPrefix != "41" && sProjectPrefix != "42")
            {
                return true;
            }


            start = DateTime.Now;
            end = DateTime.Now;
            _stMRecord.Sort(delegate(stMRecords x, stMRecords y) { return -x.datetime.CompareTo(y.datetime); });
            if (_stMRecord.Count > 0)
            {
                end = _stMRecord[0].datetime;
                start = _stMRecord[_stMRecord.Count - 1].datetime;
            }
            int count = 0;
            foreach (var tmp in _stMRecord)
            {
                if (tmp.MeterType == eMeterType.MP && tmp.iPara1Type == 0 && tmp.ValueRange == "0" && tmp.MeterTag!="3" && Convert.ToInt32(tmp.Para1Value) > 240)
                {
                    count++;
                }
            }
            if (count > 0)
            {
                String s1 = start.Year.ToString("0000") + "." + start.Month.ToString("00") + "." + start.Day.ToString("00");
                String s2 = end.Year.ToString("0000") + "." + end.Month.ToString("00") + "." + end.Day.ToString("00");
                return MainForm._DBObj.MsgRecords_Insert(UserNo, count, s1, s2);
            }
            else
                return true;
        }


        /// <summary>
        /// Writes the PC's current time to the meter. Over HID or RS232 project "4209" is skipped
        /// with No_Support; any exception gives CMD_Fail, which stops the rest of the import.
        /// </summary>
        private CMD_status SetMeterDateTime()
        {
            try
            {
                if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.BLE)
                {
                    myMeter_BLE.SetDateTime(DateTime.Now);
                }
                else if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.HID || connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.RS232)
                {

                    if (ProjectNo == "4209")
                    {
                        return CMD_status.No_Support;
                    }

                    myMeter.SetDateTime(DateTime.Now);

                }
            }
            catch
            {
                return CMD_status.CMD_Fail;
            }
            return CMD_status.Support;
        }

        /// <summary>
        /// Reads the serial into the mapping and the ref argument. A serial made only of '0', or
        /// only of 'F'/'f', is invalid: splitting "0000" on '0' yields only empty strings, Distinct
        /// keeps one, and joining gives "", so SN_Fail is returned; "A0B0" rejoins to "A0B0" and
        /// passes. An empty serial also gives SN_Fail, while a null one throws inside the try and
        /// gives CMD_Fail.
        /// </summary>
        private CMD_status GetMeterSN(ref string SN)
        {
            try
            {
                if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.BLE)
                {
                    connecting_Meter_info._stMeterMapping.meterSN = myMeter_BLE.GetSerialNumber();
                }
                else if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.HID || connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.RS232)
                {
                    connecting_Meter_info._stMeterMapping.meterSN = myMeter.GetSerialNumber();
                }


                SN = connecting_Meter_info._stMeterMapping.meterSN;
                if (string.Join("0", connecting_Meter_info._stMeterMapping.meterSN.Split('0').Distinct().ToArray()) == ""
                    || string.Join("F", connecting_Meter_info._stMeterMapping.meterSN.ToUpper().Split('F').Distinct().ToArray()) == "")
                {
                    return CMD_status.SN_Fail;
                }

            }
            catch
            {
                return CMD_status.CMD_Fail;
            }
            return CMD_status.Support;
        }


        /// <summary>
        /// Copies the stored support flags, raw-record markers and user list over the defaults;
        /// meterSN and UserNo stay as set this session, and isSupportBPUnit and oneRec are not
        /// copied here.
        /// </summary>
        private void Read_MeterMapping()
        {
            stMeterMapping tmp = read_DB_MeterMapping(connecting_Meter_info._stMeterMapping.meterSN, connecting_Meter_info._stMeterMapping.UserNo);
            if (tmp != null)
            {
                connecting_Meter_info._stMeterMapping.lastRawByte = tmp.lastRawByte;
                connecting_Meter_info._stMeterMapping.isSupportMPUnit = (Support_Status)Convert.ToInt32(tmp.isSupportMPUnit);
                connecting_Meter_info._stMeterMapping.isSupportDTExpression = (Support_Status)Convert.ToInt32(tmp.isSupportDTExpression);
                connecting_Meter_info._stMeterMapping.isSupportTargetRange = (Support_Status)Convert.ToInt32(tmp.isSupportTargetRange);
                connecting_Meter_info._stMeterMapping.lastRawByte2 = tmp.lastRawByte2;
                connecting_Meter_info._stMeterMapping.lastRawByte3 = tmp.lastRawByte3;
                connecting_Meter_info._stMeterMapping.lastRawByte4 = tmp.lastRawByte4;
                connecting_Meter_info._stMeterMapping.lastRawByteLong = tmp.lastRawByteLong;
                connecting_Meter_info._stMeterMapping.isSupportTargetRange = (Support_Status)Convert.ToInt32(tmp.isSupportTargetRange);
                connecting_Meter_info._stMeterMapping.Users = tmp.Users;
            }
        }

        /// <summary>
        /// Only the "3400" meter type over BLE yields a unit: the meter's information block gives
        /// eUnit, cast through byte, and only mmHg or kPa counts as support. Any other type, a null
        /// block or any exception ends as No_Support, which never stops the import.
        /// </summary>
        private CMD_status Read_BPUnit(MeterType eBPType)
        {
            bool isSupport = false;
            try
            {
                switch (eBPType)
                {
                    case MeterType.BPMeter:
                        {

                            break;
                        }
                    case MeterType.TD3400:
                        if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.BLE)
                        {
                            TD3400.TD3400MeterInformation TD3400_Info = ((TD3400)myMeter_BLE).TD3400Information();
                            if (TD3400_Info != null)
                            {
                                connecting_Meter_info.unit_bp.bpUnit = (PressureUnitEnum)(byte)TD3400_Info.eUnit;
                                if (connecting_Meter_info.unit_bp.bpUnit == PressureUnitEnum.mmHg ||
                                    connecting_Meter_info.unit_bp.bpUnit == PressureUnitEnum.kPa)
                                    isSupport = true;
                            }
                        }

                        break;
                }
            }
            catch (NotSupportCommand)
            {

            }
            catch (MeterCommandException)
            {

            }
            catch (TeldaLor.PcLink.Exceptions.NotSupportCommand)
            {

            }
            catch (TeldaLor.PcLink.Exceptions.MeterCommandException)
            {

            }
            catch (Exception)
            {

            }
            if (!isSupport)
            {
                connecting_Meter_info._stMeterMapping.isSupportBPUnit = Support_Status.No_Support;
                return CMD_status.No_Support;
            }
            else
            {
                connecting_Meter_info._stMeterMapping.isSupportBPUnit = Support_Status.Support;
                return CMD_status.Support;
            }
        }
        /// <summary>
        /// Skipped when the stored mapping already says No_Support and for project "4261".
        /// Otherwise it asks the meter for the unit of each parameter shown in the system settings;
        /// a parameter whose read throws is skipped, and one read without an exception is enough
        /// for Support. It never returns CMD_Fail.
        /// </summary>
        private CMD_status Read_BloodUnit()
        {

            if (connecting_Meter_info._stMeterMapping.isSupportMPUnit == Support_Status.No_Support)
                return CMD_status.No_Support;

            //TD4261不支援讀取血糖單位
            if (ProjectNo == "4261")
            {
                connecting_Meter_info._stMeterMapping.isSupportMPUnit = Support_Status.No_Support;
                return CMD_status.No_Support;
            }

            GenBgmMeter.UnitStruct unit;
            unit = new GenBgmMeter.UnitStruct();
            TeldaLor.PcLink.Meter.GenBgmMeter.UnitStruct unit2;
            unit2 = new TeldaLor.PcLink.Meter.GenBgmMeter.UnitStruct();

            bool bUnit = false;
            for (int i = 0; i < 9; i++)
            {
                bool isShow =  false;
                BloodParameter2 bloodPara2 = new BloodParameter2();
                switch (i)
                {
                    case 0:
                        isShow =  MainForm._sysDefine.ShowParas.IsSHowBG;
                        bloodPara2 = BloodParameter2.Glucose;
                        break;
                    case 1:
                        isShow =  MainForm._sysDefine.ShowParas.IsShowKET;
                        bloodPara2 = BloodParameter2.Ketone;
                        break;
                    case 2:
                        isShow =  MainForm._sysDefine.ShowParas.IsShowCHOL;
                        bloodPara2 = BloodParameter2.CHOL;
                        break;
                    case 3:
                        isShow =  MainForm._sysDefine.ShowParas.IsShowTG;
                        bloodPara2 = BloodParameter2.TG;
                        break;
                    case 4:
                        isShow =  MainForm._sysDefine.ShowParas.IsShowUA;
                        bloodPara2 = BloodParameter2.UA;
                        break;
                    case 5:
                        isShow =  MainForm._sysDefine.ShowParas.IsShowLAC;
                        bloodPara2 = BloodParameter2.Lactate;
                        break;
                    case 6:
                        isShow =  MainForm._sysDefine.ShowParas.IsHbA1c;
                        break;
                    case 7:
                        isShow =  MainForm._sysDefine.ShowParas.IsShowHb;
                        bloodPara2 = BloodParameter2.Hb;
                        break;
                    case 8:
                        isShow =  MainForm._sysDefine.ShowParas.IsShowLDL;
                        break;
                    default:
                        break;
                }

                if (!isShow) continue; else
                {
                    try
                    {
                        if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.BLE)
                        {

                            // BLE reads fill one unit struct passed by ref, and the session copy
                            // is refreshed from it after each successful read.
                            if (((GenBgmMeter)myMeter_BLE).readMPUnit(bloodPara2, ref unit))
                                connecting_Meter_info.unit = unit;
                        }
                        else if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.HID || connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.RS232)
                        {
                            // The HID/RS232 library has its own enums: the parameter is converted
                            // by integer value, and only the field for that parameter is copied
                            // back, cast through byte; ketone and lactate are set to mmolL without
                            // using the reply.
                            int iBloodPara2 = (int)bloodPara2;

                            TeldaLor.PcLink.Meter.Record.BloodParameter2 tmpBloodPara2 = (TeldaLor.PcLink.Meter.Record.BloodParameter2)iBloodPara2;

                            if (((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).readMPUnit(tmpBloodPara2, ref unit2))
                            {
                                if (tmpBloodPara2 == TeldaLor.PcLink.Meter.Record.BloodParameter2.Glucose)
                                    connecting_Meter_info.unit.bgUnit = (GlucoseUnitEnum)(byte)unit2.bgUnit;
                                else if (tmpBloodPara2 == TeldaLor.PcLink.Meter.Record.BloodParameter2.Ketone)
                                    connecting_Meter_info.unit.ktUnit = KetoneUnitEnum.mmolL;
                                else if (tmpBloodPara2 == TeldaLor.PcLink.Meter.Record.BloodParameter2.CHOL)
                                    connecting_Meter_info.unit.cholUnit = (CHOLUnitEnum)(byte)unit2.cholUnit;
                                else if (tmpBloodPara2 == TeldaLor.PcLink.Meter.Record.BloodParameter2.UA)
                                    connecting_Meter_info.unit.uaUnit = (UAUnitEnum)(byte)unit2.uaUnit;
                                else if (tmpBloodPara2 == TeldaLor.PcLink.Meter.Record.BloodParameter2.Lactate)
                                    connecting_Meter_info.unit.lacUnit = LACUnitEnum.mmolL;
                                else if (tmpBloodPara2 == TeldaLor.PcLink.Meter.Record.BloodParameter2.Hb)
                                    connecting_Meter_info.unit.hbUnit = (HbCUnitEnum)(byte)unit2.hbUnit;
                                else if (tmpBloodPara2 == TeldaLor.PcLink.Meter.Record.BloodParameter2.HCT)
                                    connecting_Meter_info.unit.hctUnit = (HCTUnitEnum)(byte)unit2.hctUnit;
                                else if (tmpBloodPara2 == TeldaLor.PcLink.Meter.Record.BloodParameter2.TG)
                                    connecting_Meter_info.unit.tgUnit = (TGUnitEnum)(byte)unit2.tgUnit;
                            }
                        }
                        // Reached whenever no exception occurred, so bUnit turns true even when
                        // readMPUnit returned false.
                        bUnit = true;
                    }
                    catch (NotSupportCommand)
                    {
                        continue;
                    }
                    catch (MeterCommandException)
                    {
                        continue;
                    }
                    catch (TeldaLor.PcLink.Exceptions.NotSupportCommand)
                    {
                        continue;
                    }
                    catch (TeldaLor.PcLink.Exceptions.MeterCommandException)
                    {
                        continue;
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
            }
            if (!bUnit)
            {
                connecting_Meter_info._stMeterMapping.isSupportMPUnit = Support_Status.No_Support;
                return CMD_status.No_Support;
            }
            else
            {
                connecting_Meter_info._stMeterMapping.isSupportMPUnit = Support_Status.Support;
                return CMD_status.Support;
            }
        }

        /// <summary>
        /// Same skip rules as Read_BloodUnit. A false from the driver gives No_Support without
        /// changing the flag; a not-supported exception from either library sets the flag to
        /// No_Support; any other exception gives CMD_Fail, which stops the target read and the
        /// download. HID values are converted between the two enum types through byte.
        /// </summary>
        private CMD_status Read_TimeExp()
        {
            try
            {
                if (connecting_Meter_info._stMeterMapping.isSupportDTExpression == Support_Status.No_Support)
                    return CMD_status.No_Support;

                //TD4261不支援讀取血糖單位,月日年或 年月日格式
                if (ProjectNo == "4261")
                {
                    connecting_Meter_info._stMeterMapping.isSupportDTExpression = Support_Status.No_Support;
                    return CMD_status.No_Support;
                }

                if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.BLE)
                {
                    if (!((GenBgmMeter)myMeter_BLE).readDateTimeExpression(out connecting_Meter_info.mDateExp, out connecting_Meter_info.mTimeExp))
                        return CMD_status.No_Support;
                }
                else if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.HID || connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.RS232)
                {
                    TeldaLor.PcLink.Meter.Record.DateExpressionEnum DateExpEnum;
                    TeldaLor.PcLink.Meter.Record.TimeExpressionEnum TimeExpEnum;
                    if (!((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).readDateTimeExpression(out DateExpEnum, out TimeExpEnum))
                        return CMD_status.No_Support;
                    connecting_Meter_info.mDateExp = (DateExpressionEnum)(byte)DateExpEnum;
                    connecting_Meter_info.mTimeExp = (TimeExpressionEnum)(byte)TimeExpEnum;
                }
                connecting_Meter_info._stMeterMapping.isSupportDTExpression = Support_Status.Support;
            }
            catch (NotSupportCommand)
            {
                connecting_Meter_info._stMeterMapping.isSupportDTExpression = Support_Status.No_Support;
                return CMD_status.No_Support;
            }
            catch (TeldaLor.PcLink.Exceptions.NotSupportCommand)
            {
                connecting_Meter_info._stMeterMapping.isSupportDTExpression = Support_Status.No_Support;
                return CMD_status.No_Support;
            }
            catch (Exception)
            {
                return CMD_status.CMD_Fail;
            }
            return CMD_status.Support;
        }

        /// <summary>
        /// Reads Gen, PC, then AC into the session ranges; &amp;&amp; stops at the first false and
        /// the whole read becomes CMD_Fail, blocking the download. A not-supported exception marks
        /// the flag No_Support; a connection way other than BLE, HID or RS232 reaches the final
        /// No_Support.
        /// </summary>
        private CMD_status Read_TargetRange()
        {
            //TargetRamge_Gen, TargetRamge_PC, TargetRamge_AC
            try
            {
                if (connecting_Meter_info._stMeterMapping.isSupportTargetRange == Support_Status.No_Support)
                {
                    return CMD_status.No_Support;
                }

                //TD4261不支援讀取血糖單位,月日年或 年月日格式
                if (ProjectNo == "4261")
                {
                    connecting_Meter_info._stMeterMapping.isSupportTargetRange = Support_Status.No_Support;
                    return CMD_status.No_Support;
                }

                if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.BLE)
                {
                    if (((GenBgmMeter)myMeter_BLE).ReadBGTargetRange(BloodParameter1.Gen, ref connecting_Meter_info.TargetRamge_Gen.lowValue, ref connecting_Meter_info.TargetRamge_Gen.HighValue)
                        && ((GenBgmMeter)myMeter_BLE).ReadBGTargetRange(BloodParameter1.PC, ref connecting_Meter_info.TargetRamge_PC.lowValue, ref connecting_Meter_info.TargetRamge_PC.HighValue)
                        && ((GenBgmMeter)myMeter_BLE).ReadBGTargetRange(BloodParameter1.AC, ref connecting_Meter_info.TargetRamge_AC.lowValue, ref connecting_Meter_info.TargetRamge_AC.HighValue))
                    {
                        connecting_Meter_info._stMeterMapping.isSupportTargetRange = Support_Status.Support;
                        return CMD_status.Support;
                    }
                    else
                    {
                        return CMD_status.CMD_Fail;
                    }
                }
                else if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.HID || connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.RS232)
                {
                    if (((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).ReadBGTargetRange(TeldaLor.PcLink.Meter.Record.BloodParameter1.Gen, ref connecting_Meter_info.TargetRamge_Gen.lowValue, ref connecting_Meter_info.TargetRamge_Gen.HighValue)
                        && ((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).ReadBGTargetRange(TeldaLor.PcLink.Meter.Record.BloodParameter1.PC, ref connecting_Meter_info.TargetRamge_PC.lowValue, ref connecting_Meter_info.TargetRamge_PC.HighValue)
                        && ((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).ReadBGTargetRange(TeldaLor.PcLink.Meter.Record.BloodParameter1.AC, ref connecting_Meter_info.TargetRamge_AC.lowValue, ref connecting_Meter_info.TargetRamge_AC.HighValue))
                    {
                        connecting_Meter_info._stMeterMapping.isSupportTargetRange = Support_Status.Support;
                        return CMD_status.Support;
                    }
                    else
                    {
                        return CMD_status.CMD_Fail;
                    }
                }
            }
            catch (NotSupportCommand)
            {
                connecting_Meter_info._stMeterMapping.isSupportTargetRange = Support_Status.No_Support;
                return CMD_status.No_Support;
            }
            catch (TeldaLor.PcLink.Exceptions.NotSupportCommand)
            {
                connecting_Meter_info._stMeterMapping.isSupportTargetRange = Support_Status.No_Support;
                return CMD_status.No_Support;
            }
            catch (Exception)
            {
                return CMD_status.CMD_Fail;
            }
            return CMD_status.No_Support;
        }

        /// <summary>
        /// Returns true only when the meter supports target ranges and at least one of the six
        /// values differs from the profile under checkTGValue; six matches, or no support, give
        /// false. Import_process treats true as the case that needs the user's choice.
        /// </summary>
        private bool checkTargetRangerMatchUser()
        {
            if (connecting_Meter_info._stMeterMapping.isSupportTargetRange == Support_Status.No_Support)
            {
                return false;
            }
            if (
                checkTGValue(connecting_Meter_info._stUserProfile.TG_BGGen_Hi, connecting_Meter_info.TargetRamge_Gen.HighValue)
                && checkTGValue(connecting_Meter_info._stUserProfile.TG_BGGen_Lo, connecting_Meter_info.TargetRamge_Gen.lowValue)
                && checkTGValue(connecting_Meter_info._stUserProfile.TG_BGAC_Hi, connecting_Meter_info.TargetRamge_AC.HighValue)
                && checkTGValue(connecting_Meter_info._stUserProfile.TG_BGAC_Lo, connecting_Meter_info.TargetRamge_AC.lowValue)
                && checkTGValue(connecting_Meter_info._stUserProfile.TG_BGPC_Hi, connecting_Meter_info.TargetRamge_PC.HighValue)
                && checkTGValue(connecting_Meter_info._stUserProfile.TG_BGPC_Lo, connecting_Meter_info.TargetRamge_PC.lowValue)
                )

                return false;
            else
                return true;



        }

        /// <summary>
        /// Converts stRecord entries into stMRecords by kind, taking each from the front of the
        /// list. MP keeps its measured status as ValueRange, while IRT, BW and SPO2 take ValueRange
        /// from BloodPressureStatus; IRT derives MeterTag from its parameter through
        /// iConvertIrtTag, and BP and BW also keep the meter user number. An empty download returns
        /// Download_OK with the caller's list untouched; any exception gives Download_Fail.
        /// </summary>
        private getRecord_status getRecord_pass_Para2(ref List<stMRecords> refReocrds)
        {
            List<stRecord> result;

            if (!DownloadAllRecord_pass_Para2(out result))
                return getRecord_status.Download_Fail;
            else if (result.Count == 0)
                return getRecord_status.Download_OK;

            refReocrds.Clear();
            try
            {
                while (result.Count > 0)
                {
                    stMRecords _Meter_Record = new stMRecords();
                    switch (result[0].parasType)
                    {
                        case Meter_Connect.ParasType.MP:
                            _Meter_Record.MeterType = eMeterType.MP;

                            _Meter_Record.UserNo = connecting_Meter_info._stMeterMapping.UserNo;
                            _Meter_Record.mDate = result[0].sDate;
                            _Meter_Record.mTime = result[0].sTime;
                            _Meter_Record.iPara1Type = (int)result[0].BloodParameter;
                            _Meter_Record.Para1Value = result[0].sValue;
                            // Unused second and third slots are marked with type -1 and an empty
                            // value.
                            _Meter_Record.iPara2Type = -1;
                            _Meter_Record.Para2Value = "";
                            _Meter_Record.OmitTag = "0";
                            _Meter_Record.InsulinAmount = "0";
                            _Meter_Record.DataFrom = "0";
                            _Meter_Record.MeterTag = ((int)result[0].SlotType).ToString();
                            _Meter_Record.ValueRange = ((int)result[0].MeasuredStatus).ToString();

                            _Meter_Record.LastImport = eLastImport.Last_Import;
                            _Meter_Record.datetime = Public_Function.Convert2DT(_Meter_Record.mDate, _Meter_Record.mTime);

                            refReocrds.Add(_Meter_Record);
                            result.RemoveAt(0);
                            break;
                        case Meter_Connect.ParasType.BP:
                            _Meter_Record.MeterType = eMeterType.BP;
                            _Meter_Record.UserNo = connecting_Meter_info._stMeterMapping.UserNo;
                            _Meter_Record.mDate = result[0].sDate;
                            _Meter_Record.mTime = result[0].sTime;

                            _Meter_Record.iPara1Type = (int)result[0].BloodPressureParameter1;
                            _Meter_Record.Para1Value = result[0].sSystolicValue;

                            _Meter_Record.iPara2Type = (int)result[0].BloodPressureParameter2;
                            _Meter_Record.Para2Value = result[0].sDiastolicValue;

                            _Meter_Record.iPara3Type = (int)result[0].BloodPressureParameter3;
                            _Meter_Record.Para3Value = result[0].sPulse;

                            _Meter_Record.MeterTag = ((int)result[0].SlotType).ToString();
                            _Meter_Record.OmitTag = "0";
                            _Meter_Record.InsulinAmount = "0";
                            _Meter_Record.DataFrom = "0";

                            _Meter_Record.ValueRange = ((int)result[0].BloodPressureStatus).ToString();

                            _Meter_Record.LastImport = eLastImport.Last_Import;
                            _Meter_Record.datetime = Public_Function.Convert2DT(_Meter_Record.mDate, _Meter_Record.mTime);

                            _Meter_Record.MeterUserNo = result[0].iMeterUserNo;
                            refReocrds.Add(_Meter_Record);
                            result.RemoveAt(0);
                            break;
                        case Meter_Connect.ParasType.IRT:
                            _Meter_Record.MeterType = eMeterType.IRT;
                            _Meter_Record.UserNo = connecting_Meter_info._stMeterMapping.UserNo;
                            _Meter_Record.mDate = result[0].sDate;
                            _Meter_Record.mTime = result[0].sTime;

                            _Meter_Record.iPara1Type = (int)result[0].IRTParameter;
                            _Meter_Record.Para1Value = result[0].sIRTValue;

                            _Meter_Record.iPara2Type = -1;
                            _Meter_Record.Para2Value = "";

                            _Meter_Record.iPara3Type = -1;
                            _Meter_Record.Para3Value = "";

                            _Meter_Record.MeterTag = General.Public_Function.iConvertIrtTag((int)result[0].IRTParameter).ToString();
                            _Meter_Record.OmitTag = "0";
                            _Meter_Record.InsulinAmount = "0";
                            _Meter_Record.DataFrom = "0";

                            _Meter_Record.ValueRange = ((int)result[0].BloodPressureStatus).ToString();

                            _Meter_Record.LastImport = eLastImport.Last_Import;
                            _Meter_Record.datetime = Public_Function.Convert2DT(_Meter_Record.mDate, _Meter_Record.mTime);
                            refReocrds.Add(_Meter_Record);
                            result.RemoveAt(0);
                            break;
                        case Meter_Connect.ParasType.BW:
                            _Meter_Record.MeterType = eMeterType.BW;
                            _Meter_Record.UserNo = connecting_Meter_info._stMeterMapping.UserNo;
                            _Meter_Record.mDate = result[0].sDate;
                            _Meter_Record.mTime = result[0].sTime;

                            _Meter_Record.iPara1Type = (int)result[0].BWParameter1;
                            _Meter_Record.Para1Value = result[0].sWeightValue;

                            _Meter_Record.iPara2Type = (int)result[0].BWParameter2;
                            _Meter_Record.Para2Value = result[0].sBMIValue;

                            _Meter_Record.iPara3Type = -1;
                            _Meter_Record.Para3Value = "";

                            _Meter_Record.MeterTag = ((int)result[0].SlotType).ToString();
                            _Meter_Record.OmitTag = "0";
                            _Meter_Record.InsulinAmount = "0";
                            _Meter_Record.DataFrom = "0";

                            _Meter_Record.ValueRange = ((int)result[0].BloodPressureStatus).ToString();

                            _Meter_Record.LastImport = eLastImport.Last_Import;
                            _Meter_Record.datetime = Public_Function.Convert2DT(_Meter_Record.mDate, _Meter_Record.mTime);

                            _Meter_Record.MeterUserNo = result[0].iMeterUserNo;
                            refReocrds.Add(_Meter_Record);
                            result.RemoveAt(0);
                            break;
                        case Meter_Connect.ParasType.SPO2:
                            _Meter_Record.MeterType = eMeterType.SPO2;
                            _Meter_Record.UserNo = connecting_Meter_info._stMeterMapping.UserNo;
                            _Meter_Record.mDate = result[0].sDate;
                            _Meter_Record.mTime = result[0].sTime;

                            _Meter_Record.iPara1Type = (int)result[0].SPO2Parameter1;
                            _Meter_Record.Para1Value = result[0].sSPO2;


                            _Meter_Record.iPara2Type = (int)result[0].SPO2Parameter2;
                            _Meter_Record.Para2Value = result[0].sPulse;

                            _Meter_Record.iPara3Type = -1;
                            _Meter_Record.Para3Value = "";

                            _Meter_Record.MeterTag = ((int)result[0].SlotType).ToString();
                            _Meter_Record.OmitTag = "0";
                            _Meter_Record.InsulinAmount = "0";
                            _Meter_Record.DataFrom = "0";

                            _Meter_Record.ValueRange = ((int)result[0].BloodPressureStatus).ToString();

                            _Meter_Record.LastImport = eLastImport.Last_Import;
                            _Meter_Record.datetime = Public_Function.Convert2DT(_Meter_Record.mDate, _Meter_Record.mTime);
                            refReocrds.Add(_Meter_Record);
                            result.RemoveAt(0);
                            break;
                        default:
                            break;
                    }
                }

                return getRecord_status.Download_OK;
            }
            catch
            {
                return getRecord_status.Download_Fail;
            }
        }

        /// <summary>
        /// Equal values match; in addition a meter value of exactly 250 matches any software value
        /// of 250 or more. Example: meter 250, software 300 matches; meter 249, software 300 does
        /// not.
        /// </summary>
        private bool checkTGValue(int softwareValue, int meterValue)
        {
            bool isSame = (meterValue == softwareValue) ? true : false;

            if (!isSame)
            {
                if (meterValue == 250 && softwareValue >= 250) isSame = true;
            }
            return isSame;
        }

        /// <summary>
        /// Reconnects the way the import did by queuing CS. By_Meter reconnects without progress
        /// output and only powers off if the profile asks. By_Software writes Gen, AC and PC from
        /// the profile, stopping at the first failed write, then powers off; success is reported as
        /// showTarget_Setup_OK with 999. The connection is closed at the end on every path.
        /// </summary>
        internal async void checkTargetRangerMatchUser(Update_Targetrange UserSele)
        {
            lConnect_Step.Add(connecting_Meter_info.CS);
            if (UserSele == Update_Targetrange.By_Meter)
            {
                if (await TryConnectMeter(false))
                    PowerOff();
            }
            else
            {
                bool Trans_success = false;
                if (await TryConnectMeter(true))
                {
                    if (SetTargetRange(eMeterTag.Gen, connecting_Meter_info._stUserProfile.TG_BGGen_Hi, connecting_Meter_info._stUserProfile.TG_BGGen_Lo))
                    if (SetTargetRange(eMeterTag.AC, connecting_Meter_info._stUserProfile.TG_BGAC_Hi, connecting_Meter_info._stUserProfile.TG_BGAC_Lo))
                    if (SetTargetRange(eMeterTag.PC, connecting_Meter_info._stUserProfile.TG_BGPC_Hi, connecting_Meter_info._stUserProfile.TG_BGPC_Lo))
                    Trans_success = true;
                    PowerOff();
                }
                if (Trans_success)
                    DownloadProgress(H_Home.DownloadProgressType.showTarget_Setup_OK, 999, 0);
            }
            Disconnection();
        }

        /// <summary>
        /// Builds one stMRecords from 1 or 2 raw records, deciding the grouping with
        /// getRecord_Combination when oneRec is still 0. With oneRec 2 the second raw record
        /// supplies the second parameter; with an odd count the last pass finds no result[1] and
        /// the catch turns that into Download_Fail. Any oneRec other than 1 or 2 returns
        /// OneRec_Fail.
        /// </summary>
        private getRecord_status getRecord(ref List<stMRecords> refReocrds)
        {
            List<stRecord> result;

            if (!DownloadAllRecord(out result))
                return getRecord_status.Download_Fail;
            else if (result.Count == 0)
                return getRecord_status.Download_OK;


            if (connecting_Meter_info._stMeterMapping.oneRec == 0)
            {
                getRecord_Combination(result);
            }

            refReocrds.Clear();
            try
            {
                while (result.Count > 0)
                {
                    stMRecords _Meter_Record = new stMRecords();


                    if (connecting_Meter_info._stMeterMapping.oneRec == 1)
                    {
                        _Meter_Record.UserNo = connecting_Meter_info._stMeterMapping.UserNo;
                        _Meter_Record.mDate = result[0].sDate;
                        _Meter_Record.mTime = result[0].sTime;
                        _Meter_Record.iPara1Type = (int)result[0].BloodParameter;
                        _Meter_Record.Para1Value = result[0].sValue;
                        _Meter_Record.iPara2Type = -1;
                        _Meter_Record.Para2Value = "";
                        _Meter_Record.MeterTag = ((int)result[0].SlotType).ToString();
                        _Meter_Record.OmitTag = "0";
                        _Meter_Record.InsulinAmount = "0";
                        _Meter_Record.DataFrom = "0";
                        _Meter_Record.ValueRange = ((int)result[0].MeasuredStatus).ToString();

                        _Meter_Record.LastImport = eLastImport.Last_Import;
                        _Meter_Record.datetime = Public_Function.Convert2DT(_Meter_Record.mDate, _Meter_Record.mTime);

                        refReocrds.Add(_Meter_Record);
                        result.RemoveAt(0);
                    }
                    else if (connecting_Meter_info._stMeterMapping.oneRec == 2)
                    {
                        _Meter_Record.UserNo = connecting_Meter_info._stMeterMapping.UserNo;
                        _Meter_Record.mDate = result[0].sDate;
                        _Meter_Record.mTime = result[0].sTime;
                        _Meter_Record.iPara1Type = (int)result[0].BloodParameter;
                        _Meter_Record.Para1Value = result[0].sValue;
                        _Meter_Record.iPara2Type = (int)result[1].BloodParameter;
                        _Meter_Record.Para2Value = result[1].sValue;
                        _Meter_Record.MeterTag = ((int)result[0].SlotType).ToString();
                        _Meter_Record.OmitTag = "0";
                        _Meter_Record.InsulinAmount = "0";
                        _Meter_Record.DataFrom = "0";
                        _Meter_Record.ValueRange = ((int)result[0].MeasuredStatus).ToString();

                        _Meter_Record.LastImport = eLastImport.Last_Import;
                        _Meter_Record.datetime = Public_Function.Convert2DT(_Meter_Record.mDate, _Meter_Record.mTime);


                        refReocrds.Add(_Meter_Record);
                        result.RemoveAt(1);
                        result.RemoveAt(0);
                    }
                    else
                    {
                        return getRecord_status.OneRec_Fail;
                    }
                }

                return getRecord_status.Download_OK;
            }
            catch
            {
                return getRecord_status.Download_Fail;
            }
        }

        /// <summary>
        /// Counts the records right after the first that share its date and time with parameter HCT
        /// and slot HctAuto. oneRec starts at 1 and grows by one per consecutive match, stopping at
        /// the first non-match. Example: [glucose 10:00, HCT/HctAuto 10:00, glucose 09:00] gives 2.
        /// With no records oneRec stays unchanged.
        /// </summary>
        private void getRecord_Combination(List<stRecord> result)
        {
            if (result.Count == 1)
            {
                connecting_Meter_info._stMeterMapping.oneRec = 1;
            }
            else if (result.Count >= 2)
            {
                connecting_Meter_info._stMeterMapping.oneRec = 1;
                for (int Comparison = 1; Comparison < result.Count; Comparison++)
                {
                    if (result[0].sDate == result[Comparison].sDate && result[0].sTime == result[Comparison].sTime
                       && result[Comparison].BloodParameter == BloodParameter2.HCT && result[Comparison].SlotType == BloodParameter1.HctAuto)
                    {
                        connecting_Meter_info._stMeterMapping.oneRec++;
                    }
                    else
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// BLE downloads through DownloadAllRecord_BLE_pass_Para2; HID and RS232 download once per
        /// chosen meter user and join the lists. Any exception makes the whole call false, dropping
        /// records already read.
        /// </summary>
        private bool DownloadAllRecord_pass_Para2(out List<stRecord> result)
        {
            result = new List<stRecord>();
            try
            {
                //BLE Blood Glucose & Blood Pressure
                //HID Blood Glucose & Blood Pressure

                if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.BLE)
                    result = DownloadAllRecord_BLE_pass_Para2();
                else if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.HID || connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.RS232)
                    foreach (MeterUserNo user in ChosenMeterUsers())
                        result.AddRange(DownloadAllRecord_HID_pass_Para2(user));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Single-user variant: HID and RS232 read only meterUserNo; any exception gives false.
        /// </summary>
        private bool DownloadAllRecord(out List<stRecord> result)
        {
            result = new List<stRecord>();
            try
            {
                //BLE Blood Glucose & Blood Pressure
                //HID Blood Glucose & Blood Pressure

                if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.BLE)
                    result = DownloadAllRecord_BLE();
                else if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.HID || connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.RS232)
                    result = DownloadAllRecord_HID();



                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Reads records by index from 0 and stops at the first whose raw bytes equal the stored
        /// marker for this user; the raw bytes at index 0 become the next marker. Glucose records
        /// are converted here, blood-pressure records through the BLE conversion.
        /// </summary>
        private List<stRecord> DownloadAllRecord_HID_pass_Para2(MeterUserNo user)
        {
            List<stRecord> result = new List<stRecord>();

            int amountOfData = 0;

            amountOfData = myMeter.GetRecordAmount((TeldaLor.PcLink.Meter.Record.MeterUserNo)(int)user);

            if (amountOfData == 0)
                return result;
            byte[] LastRawArray = null;
            int iProgress = 0;

            // Length is records per 10% progress step, rounded up: 25 records give 25 / 10 = 2
            // plus 1 for the remainder, so 3, and a progress event fires every three records.
            int Length = 0;
            Length = amountOfData / 10;
            if (amountOfData % 10 > 0)
                Length++;

            int iCombination = 0;
            // When the mapping already knows that two raw records form one measurement, skipping
            // starts with the first record.
            if (connecting_Meter_info._stMeterMapping.oneRec == 2)
                iCombination = 1;
            int ichkPercent = 0;
            for (int i = 0; i < amountOfData; i++)
            {
                stRecord tmpDataStruct = new stRecord();
                TeldaLor.PcLink.Meter.Record.AbstractRecord record = myMeter.GetRecord(i, (TeldaLor.PcLink.Meter.Record.MeterUserNo)(int)user);

                // Recognised by type name; the date is written as year.MM.dd with the year
                // unpadded, and the seconds are written as "00".
                if (record.GetType().ToString().Contains("BloodGlucose"))
                {
                    TeldaLor.PcLink.Meter.Record.BloodGlucose tmpRecord = (TeldaLor.PcLink.Meter.Record.BloodGlucose)record;
                    DateTime tmpDate = tmpRecord.MeasureDateTime;
                    tmpDataStruct.sDate = tmpDate.Year + "." + tmpDate.Month.ToString("00") + "." + tmpDate.Day.ToString("00");
                    tmpDataStruct.sTime = tmpDate.Hour.ToString("00") + ":" + tmpDate.Minute.ToString("00") + ":" + "00";


                    tmpDataStruct.parasType = Meter_Connect.ParasType.MP;


                    tmpDataStruct.BloodParameter = (BloodParameter2)(int)tmpRecord.BloodPara2;
                    tmpDataStruct.MeasuredStatus = (BloodMeasuredStatus)(int)tmpRecord.MeasuredStatus;
                    tmpDataStruct.sValue = tmpRecord.Value.ToString();

                    tmpDataStruct.SlotType = (TeldaLor.BLE_PcLink.Meter.Record.BloodParameter1)(byte)tmpRecord.BloodPara1;


                }
                else if (record is TeldaLor.PcLink.Meter.Record.BloodPressure)
                    tmpDataStruct = BLE_Record2stRecord(new BloodPressure(record.RecordRawBytes), user);


                ichkPercent++;
                if (ichkPercent >= Length)
                {
                    iProgress++;
                    DownloadProgress(H_Home.DownloadProgressType.showProgress, iProgress * 10, 0);
                    if (Length <= 1)
                        System.Threading.Thread.Sleep(HID_RxTimeout);
                    ichkPercent = 0;
                }

                // The marker is captured from the first record before the stop check, so an import
                // with nothing new stores the same marker again.
                if (LastRawArray == null)
                    LastRawArray = record.RecordRawBytes;

                // Raw bytes are compared as BitConverter's hyphenated hex text; a null stored
                // marker disables the stop.
                if (getLastRawByte(user) != null)
                    if ((BitConverter.ToString(getLastRawByte(user)) == BitConverter.ToString(record.RecordRawBytes)))
                    {
                        break;
                    }
                result.Add(tmpDataStruct);


                // Once oneRec is above 1, i skips the extra raw records of each measurement, e.g.
                // oneRec 2 makes iCombination 1, so after the check indices 2, 4, 6 are read. The
                // check runs when i reaches 1, the first point at which two records can be
                // compared; the second record is then dropped from result because it belongs to
                // the first measurement.
                i = i + iCombination;
                ichkPercent = ichkPercent + iCombination;
                if (connecting_Meter_info._stMeterMapping.oneRec == 0 && i == 1)
                {
                    getRecord_Combination(result);

                    if (connecting_Meter_info._stMeterMapping.oneRec > 1)
                    {
                        result.RemoveAt(result.Count - 1);
                        iCombination = connecting_Meter_info._stMeterMapping.oneRec - 1;
                    }
                }

            }

            // Stored per user; with no records the method returned earlier and the old marker is
            // kept.
            setLastRawByte(user, LastRawArray);

            // Sends the remaining progress steps up to 100 with 500 ms pauses, also after an early
            // stop at the marker.
            while (iProgress < 10)
            {
                iProgress++;
                System.Threading.Thread.Sleep(500);
                DownloadProgress(H_Home.DownloadProgressType.showProgress, iProgress * 10, 0);
            }
            return result;
        }
        /// <summary>
        /// Single-user version using meterUserNo and the mapping's lastRawByte directly, without
        /// record grouping or blood-pressure conversion; the final progress loop pauses only
        /// between steps, not after the last one.
        /// </summary>
        private List<stRecord> DownloadAllRecord_HID()
        {
            List<stRecord> result = new List<stRecord>();

            int amountOfData = 0;

            amountOfData = myMeter.GetRecordAmount((TeldaLor.PcLink.Meter.Record.MeterUserNo)(int)connecting_Meter_info.meterUserNo);


            if (amountOfData == 0)
                return result;
            byte[] LastRawArray = null;
            int iProgress = 0;

            int Length = 0;
            Length = amountOfData / 10;
            if (amountOfData % 10 > 0)
                Length++;


            int ichkPercent = 0;

            for (int i = 0; i < amountOfData; i++)
            {
                stRecord tmpDataStruct = new stRecord();
                TeldaLor.PcLink.Meter.Record.AbstractRecord record = myMeter.GetRecord(i, (TeldaLor.PcLink.Meter.Record.MeterUserNo)(int)connecting_Meter_info.meterUserNo);

                if (record.GetType().ToString().Contains("BloodGlucose"))
                {
                    TeldaLor.PcLink.Meter.Record.BloodGlucose tmpRecord = (TeldaLor.PcLink.Meter.Record.BloodGlucose)record;
                    DateTime tmpDate = tmpRecord.MeasureDateTime;
                    tmpDataStruct.sDate = tmpDate.Year + "." + tmpDate.Month.ToString("00") + "." + tmpDate.Day.ToString("00");
                    tmpDataStruct.sTime = tmpDate.Hour.ToString("00") + ":" + tmpDate.Minute.ToString("00") + ":" + "00";

                    tmpDataStruct.parasType = Meter_Connect.ParasType.MP;

                    tmpDataStruct.BloodParameter = (BloodParameter2)(int)tmpRecord.BloodPara2;
                    tmpDataStruct.MeasuredStatus = (BloodMeasuredStatus)(int)tmpRecord.MeasuredStatus;
                    tmpDataStruct.sValue = tmpRecord.Value.ToString();

                    tmpDataStruct.SlotType = (BloodParameter1)(byte)tmpRecord.BloodPara1;

                }


                ichkPercent++;
                if (ichkPercent >= Length)
                {
                    iProgress++;
                    DownloadProgress(H_Home.DownloadProgressType.showProgress, iProgress * 10, 0);
                    ichkPercent = 0;
                }

                if (LastRawArray == null)
                    LastRawArray = record.RecordRawBytes;

                if (connecting_Meter_info._stMeterMapping.lastRawByte != null)
                    if ((BitConverter.ToString(connecting_Meter_info._stMeterMapping.lastRawByte) == BitConverter.ToString(record.RecordRawBytes)))
                    {
                        break;
                    }
                result.Add(tmpDataStruct);
            }

            connecting_Meter_info._stMeterMapping.lastRawByte = LastRawArray;

            while (iProgress < 10)
            {
                iProgress++;
                DownloadProgress(H_Home.DownloadProgressType.showProgress, iProgress * 10, 0);
                if(iProgress<10)
                    System.Threading.Thread.Sleep(500);

            }
            return result;
        }

        /// <summary>
        /// Clears the meter's records for meterUserNo only when the profile asks for it; a skipped
        /// clear still reports Support, an exception CMD_Fail.
        /// </summary>
        private Meter_Connect.CMD_status DeleteRecord()
        {
            if (!connecting_Meter_info._stUserProfile.IsClearRecord)
                return CMD_status.Support;
            try
            {
                if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.BLE)
                {
                    myMeter_BLE.ClearAllRecords(connecting_Meter_info.meterUserNo);
                }
                else if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.HID || connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.RS232)
                {
                    myMeter.ClearAllRecords((TeldaLor.PcLink.Meter.Record.MeterUserNo)(int)connecting_Meter_info.meterUserNo);
                }
                return CMD_status.Support;
            }
            catch
            {
                return CMD_status.CMD_Fail;
            }
        }

        /// <summary>
        /// Maps Gen, AC and PC to the matching parameter of each library; other tags keep the Gen
        /// value chosen at the top. The drivers take low before high while this method takes high
        /// first. Exceptions and any other connection way give false.
        /// </summary>
        private bool SetTargetRange(eMeterTag eMeterTag, int iHi, int iLo)
        {
            try
            {
                BloodParameter1 BleParameter1ToMeter = BloodParameter1.Gen;
                TeldaLor.PcLink.Meter.Record.BloodParameter1 HidParameter1ToMeter = TeldaLor.PcLink.Meter.Record.BloodParameter1.Gen;
                switch (eMeterTag)
                {
                    case NewPCLink.eMeterTag.Gen:
                        BleParameter1ToMeter = BloodParameter1.Gen;
                        HidParameter1ToMeter = TeldaLor.PcLink.Meter.Record.BloodParameter1.Gen;
                        break;
                    case NewPCLink.eMeterTag.AC:
                        BleParameter1ToMeter = BloodParameter1.AC;
                        HidParameter1ToMeter = TeldaLor.PcLink.Meter.Record.BloodParameter1.AC;
                        break;
                    case NewPCLink.eMeterTag.PC:
                        BleParameter1ToMeter = BloodParameter1.PC;
                        HidParameter1ToMeter = TeldaLor.PcLink.Meter.Record.BloodParameter1.PC;
                        break;
                    case NewPCLink.eMeterTag.QC:
                    case NewPCLink.eMeterTag.Exercise:
                    case NewPCLink.eMeterTag.BedTime:
                    case NewPCLink.eMeterTag.Fasting:
                    default:
                        break;
                }

                if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.BLE)
                {
                    return ((GenBgmMeter)myMeter_BLE).WriteBGTargetRange(BleParameter1ToMeter,  iLo, iHi);
                }
                else if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.HID || connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.RS232)
                {
                    return ((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).WriteBGTargetRange(HidParameter1ToMeter, iLo, iHi);
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Closes the driver that matches ConWay; every exception, including one from a driver that
        /// was never created, is swallowed, so a second call raises nothing here.
        /// </summary>
        internal void Disconnection()
        {
            try
            {
                if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.BLE)
                {
                    myMeter_BLE.Disconnect();
                }
                else if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.HID || connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.RS232)
                {
                    myMeter.Disconnect();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Acts only when the profile's IsPowerOff is set; a skipped power-off reports Support and
        /// an exception CMD_Fail.
        /// </summary>
        private CMD_status PowerOff()
        {
            if (!connecting_Meter_info._stUserProfile.IsPowerOff)
                return CMD_status.Support;
            try
            {
                if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.BLE)
                {
                    myMeter_BLE.PowerOff();
                }
                else if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.HID || connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.RS232)
                {
                    myMeter.PowerOff();
                }
                return CMD_status.Support;
            }
            catch
            {
                return CMD_status.CMD_Fail;
            }
        }

        /// <summary>
        /// Names containing "3400" switch the connection to that mode and set BP_Type before
        /// connecting. After connecting, the BLE type picks the driver; for the two
        /// BloodPressureMeter cases the name decides between BP ("3400") and SPO2 ("8255" or
        /// "8201"). The connection then gets no TX delay, a 1000 ms RX timeout and one retry, is
        /// kept in myConn_BLE, and the meter info fills ProjectNo and SubModel. Any exception
        /// disconnects and returns false.
        /// </summary>
        private bool ConnectMeter_BT(ref string ProjectNo, ref string SubModel, BLEConnection.eMeterType eType)
        {
            BLEConnection BTConn = new BLEConnection();
            try
            {


                if (_sDeviceName.Contains("3400"))
                {
                    BTConn.eMeterMode = BLEConnection.eBLEMeterMode.TD3400;
                    BP_Type = MeterType.TD3400;
                }



                if (BTConn.ConnectMeter(connecting_Meter_info._stUserConnect.ConNote))
                {

                    switch (eType)
                    {
                        case BLEConnection.eMeterType.MP:
                            nowParasType = Meter_Connect.ParasType.MP;
                            myMeter_BLE = MeterManager.GetConnectedMeter(BTConn, MeterType.BGMeter, connecting_Meter_info._stUserConnect.ConNote);
                            break;
                        case BLEConnection.eMeterType.BP:
                            nowParasType = Meter_Connect.ParasType.BP;
                            myMeter_BLE = MeterManager.GetConnectedMeter(BTConn, BP_Type, connecting_Meter_info._stUserConnect.ConNote);
                            break;
                        case BLEConnection.eMeterType.IRT:
                            nowParasType = Meter_Connect.ParasType.IRT;
                            myMeter_BLE = MeterManager.GetConnectedMeter(BTConn, MeterType.IRTMeter, connecting_Meter_info._stUserConnect.ConNote);
                            break;
                        case BLEConnection.eMeterType.BW:
                            nowParasType = Meter_Connect.ParasType.BW;
                            myMeter_BLE = MeterManager.GetConnectedMeter(BTConn, MeterType.BWMeter, connecting_Meter_info._stUserConnect.ConNote);
                            break;
                        case BLEConnection.eMeterType.BloodPressureMeter_Teldalor3400:
                        case BLEConnection.eMeterType.BloodPressureMeter_Teldalor:
                            if (_sDeviceName.Contains("3400"))
                            {
                                nowParasType = Meter_Connect.ParasType.BP;
                                myMeter_BLE = MeterManager.GetConnectedMeter(BTConn, BP_Type, connecting_Meter_info._stUserConnect.ConNote);
                            }
                            else if (_sDeviceName.Contains("8255") || _sDeviceName.Contains("8201"))
                            {
                                nowParasType = Meter_Connect.ParasType.SPO2;
                                myMeter_BLE = MeterManager.GetConnectedMeter(BTConn, MeterType.SPO2, connecting_Meter_info._stUserConnect.ConNote);
                            }
                            break;
                        default:
                            break;
                    }


                    BTConn.TxCommandDelayInMs = 0;
                    BTConn.RxTimeoutInMs = 1000;
                    BTConn.RetryTimes = 1;

                    myConn_BLE = BTConn;

                    myConn_BLE.CheckTxRxCMD = true;
                    MeterInfo Info = myMeter_BLE.GetMeterInfo();
                    ProjectNo = Info.ProjectNo;
                    SubModel = Info.SubModel;
                    connecting_Meter_info._stUserConnect.ConWay = ConWay_Status.BLE;
                    return true;
                }

                BTConn.DisconnectMeter();
                BTConn = null;
                return false;
            }
            catch (Exception ex)
            {
                BTConn.DisconnectMeter();
                BTConn = null;
                Console.WriteLine("ConnectMeter_BT Ex:" + ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Users chosen in the dialog; reset before each BLE attempt and filled from
        /// showChooseUser.
        /// </summary>
        List<MeterUserNo> L_MeterUserNo = new List<MeterUserNo>();
        bool showBLEMSG = false;
        /// <summary>
        /// User count from the supported-meter list; more than one makes Import_process ask which
        /// users to import.
        /// </summary>
        int iUserNumCount = 1;
        /// <summary>
        /// Driver type for BLE BP meters; ConnectMeter_BT switches it to the "3400" type for
        /// matching names, and Read_BPUnit branches on it.
        /// </summary>
        MeterType BP_Type = MeterType.BPMeter;

        #region connectRS232
        /// <summary>
        /// Baud rate that last worked, shared by every instance because it is static; NotDefined
        /// means probe again. A failed connect at the cached rate resets it, so the next call
        /// probes.
        /// </summary>
        private static BaudRateType connectBaudRateType = BaudRateType.NotDefined;
        /// <summary>
        /// Last BLE connection, static and so shared across instances; ConnectMeter_BT turns on
        /// CheckTxRxCMD for it.
        /// </summary>
        private static TeldaLor.BLE_PcLink.Connection.AbstractConnection myConn_BLE = null;

        /// <summary>
        /// Tries each distinct listed port as "COM" plus the number and stores the first that
        /// connects in ConNote; the meter info lands in the ProjectNo and SubModel fields.
        /// </summary>
        private bool connectRS232(ref string projectNo, ref string subModel)
        {
            List<string> tmp = RS232_List.Distinct().ToList();
            RS232_List = tmp;
            foreach (string Value in RS232_List)
            {
                if (connectRS232("COM" + Value, ref ProjectNo, ref SubModel))
                {
                    connecting_Meter_info._stUserConnect.ConNote = Value;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// With no cached rate it tries 19200 and then 9600 baud, since first..last covers only
        /// indices 0 and 1, and caches the rate that connects; an exception ends the probing early.
        /// A connected port is then connected again, its info read, GenBgmMeter is built directly
        /// for projects "4222" and "4227" or MeterManager chooses, and BP is set when the driver is
        /// a GenBpmMeter.
        /// </summary>
        private bool connectRS232(string COM_port, ref string projectNo, ref string subModel)
        {

            bool isSet = false;
            try
            {
                if (connectBaudRateType == BaudRateType.NotDefined)
                {
                    BaudRateType tmpBaud = BaudRateType.NotDefined;
                    int first = 0;
                    int last = 1;
                    try
                    {
                        for (int i = first; i <= last; i++)
                        {
                            if (i == 0)
                            {
                                tmpBaud = BaudRateType.BR19200;
                            }
                            else
                                if (i == 1)
                                {
                                    tmpBaud = BaudRateType.BR9600;
                                }
                                else
                                    if (i == 2)
                                    {
                                        tmpBaud = BaudRateType.BR115200;
                                    }
                                    else
                                        if (i == 3)
                                        {
                                            tmpBaud = BaudRateType.BR38400;
                                        }
                                        else
                                            if (i == 4)
                                            {
                                                tmpBaud = BaudRateType.BR57600;
                                            }
                                            else
                                                if (i == 5)
                                                {
                                                    tmpBaud = BaudRateType.NotDefined;
                                                }
                            // A null connection counts as a failed attempt and the loop moves on
                            // to the next rate.
                            myRSConn = ConnectionManager.CreateRS232Connection(COM_port, tmpBaud);
                            if (myRSConn == null)
                            {
                                isSet = false;
                            }
                            else
                            {
                                myRSConn.TxCommandDelayInMs = 0; myRSConn.TxOneByteDelayInMs = 0; myRSConn.RetryTimes = 1;
                                isSet = myRSConn.ConnectMeter();

                                if (isSet)
                                {
                                    connectBaudRateType = tmpBaud;
                                    break;
                                }
                            }
                        }
                    }
                    catch
                    {
                        if (myRSConn != null) myRSConn.DisconnectMeter();
                        myRSConn = null;
                    }
                }
                else
                {
                    myRSConn = ConnectionManager.CreateRS232Connection(COM_port, connectBaudRateType);
                    if (myRSConn == null)
                    {
                        isSet = false;
                    }
                    else
                    {
                        myRSConn.TxCommandDelayInMs = 0; myRSConn.TxOneByteDelayInMs = 0; myRSConn.RetryTimes = 1;
                        isSet = myRSConn.ConnectMeter();
                        if (!isSet)
                        {
                            connectBaudRateType = BaudRateType.NotDefined;
                        }
                    }
                }
            }
            catch (Exception)
            {
                isSet = false;
                if (myRSConn != null) myRSConn.DisconnectMeter();
                myRSConn = null;
            }

            if (myRSConn != null && isSet)
            {
                try
                {
                    myRSConn.TxCommandDelayInMs = 0; myRSConn.TxOneByteDelayInMs = 0; myRSConn.RetryTimes = 1;
                    if (myRSConn.ConnectMeter())
                    {
                        //determine direction
                        TeldaLor.PcLink.Meter.Record.MeterInfo Info = myRSConn.GetMeterInfo();
                        if (Info.ProjectNo == "4222" || Info.ProjectNo == "4227")
                            myMeter = new TeldaLor.PcLink.Meter.GenBgmMeter(myRSConn);
                        else
                            myMeter = TeldaLor.PcLink.Meter.MeterManager.GetConnectedMeter(myRSConn);
                        if (myMeter is TeldaLor.PcLink.Meter.GenBpmMeter)
                            nowParasType = Meter_Connect.ParasType.BP;

                        myRSConn.TxCommandDelayInMs = 0; myRSConn.TxOneByteDelayInMs = 0; myRSConn.RetryTimes = 1;



                        ProjectNo = Info.ProjectNo;
                        SubModel = Info.SubModel;
                        connecting_Meter_info._stUserConnect.ConWay = ConWay_Status.RS232;
                        return true;
                    }
                    return false;
                }
                catch (Exception)
                {
                }

                myRSConn.DisconnectMeter();
                myRSConn = null;

                return false;
            }

            return false;
        }
        #endregion

        #region HID
        /// <summary>
        /// Tries each distinct listed pair; the first pair goes through
        /// ConnectMeter_HID_SiliconLab, the second through ConnectMeter_HID_ST. Entries must equal
        /// the upper-case hex text built from the constants, and on success ConNote keeps the pair
        /// that worked.
        /// </summary>
        private bool ConnectMeter_HID(ref string ProjectNo, ref string SubModel)
        {
            List<string> tmp = HID_List.Distinct().ToList();
            HID_List = tmp;
            foreach (string Value in HID_List)
            {
                if (Value.ToUpper() == MeterVID.ToString("X").ToUpper() + "," + MeterPID.ToString("X").ToUpper())
                {
                    if (ConnectMeter_HID_SiliconLab(ref ProjectNo, ref SubModel))
                    {
                        connecting_Meter_info._stUserConnect.ConNote = Value.ToUpper();
                        return true;
                    }
                }

                if (Value.ToUpper() == MeterVID_ST.ToString("X").ToUpper() + "," + MeterPID_ST.ToString("X").ToUpper())
                {
                    if (ConnectMeter_HID_ST(ref ProjectNo, ref SubModel))
                    {
                        connecting_Meter_info._stUserConnect.ConNote = Value.ToUpper();
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Sends a fixed 7-byte command and builds a four-digit project number from reply byte 5
        /// (high) and byte 4 (low), e.g. 16 and 141 give 16 × 256 + 141 = 4237, and 1 and 44 give
        /// "0300" after padding. If the checked exchange fails it retries without checksum
        /// checking. The connection stays open when ConnectMeter succeeded and is closed otherwise.
        /// </summary>
        private string test_CMD22_getProject(SiliconLabHIDConnection myConn1, int retryTimes)
        {
            string ret = string.Empty;
            try
            {
                if (myConn1.ConnectMeter())
                {
                    byte[] receive = null;
                    receive = new byte[] { 0x51, 0x22, 0x88, 0x00, 0x00, 0x00, 0xa3 };
                    try
                    {
                        receive = myConn1.SendAndReceive(receive, 8, retryTimes);
                        ret = string.Format("{0:d4}", receive[5] * 256 + receive[4]);
                    }
                    catch
                    {
                    }
                    try
                    {
                        if (ret == string.Empty)
                        {
                            receive = new byte[] { 0x51, 0x22, 0x88, 0x00, 0x00, 0x00, 0xa3 };
                            receive = myConn1.SendAndReceiveNoChecksum(receive, 7, retryTimes);
                            ret = string.Format("{0:d4}", receive[5] * 256 + receive[4]);
                        }
                    }
                    catch
                    {
                    }
                    return ret;
                }
            }
            catch (Exception)
            {
            }
            myConn1.DisconnectMeter();
            return ret;
        }

        /// <summary>
        /// Opens the first HID pair with connect-by-command enabled and two retries, then builds
        /// GenBgmMeter directly for projects "4222", "4227" and "4215" or lets MeterManager choose.
        /// ProjectNo keeps only the digits of the reported number, e.g. "A4222" gives "4222", and
        /// retries drop to one once connected.
        /// </summary>
        private bool ConnectMeter_HID_SiliconLab(ref string ProjectNo, ref string SubModel)
        {
            SiliconLabHIDConnection myConn;
            try
            {

                myConn = ConnectionManager.CreateSiliconLabHIDConnection(MeterVID, MeterPID);
                myConn.IsConnctByCmd24 = true;
                myConn.RetryTimes = 2;
                myConn.TxCommandDelayInMs = 0; myConn.TxOneByteDelayInMs = 0;
                if (!myConn.ConnectMeter())
                {
                    return false;
                }
                TeldaLor.PcLink.Meter.Record.MeterInfo Info = myConn.GetMeterInfo();
                if (Info.ProjectNo == "4222" || Info.ProjectNo == "4227" || Info.ProjectNo == "4215")
                    myMeter = new TeldaLor.PcLink.Meter.GenBgmMeter(myConn);
                else
                    myMeter = TeldaLor.PcLink.Meter.MeterManager.GetConnectedMeter(myConn);
                if (myMeter is TeldaLor.PcLink.Meter.GenBpmMeter)
                    nowParasType = Meter_Connect.ParasType.BP;


                ProjectNo = Regex.Replace(Info.ProjectNo, "[^0-9]", "");
                SubModel = Info.SubModel;
                connecting_Meter_info._stUserConnect.ConWay = ConWay_Status.HID;
                myConn.RetryTimes = 1;
                myConn.TxCommandDelayInMs = 0; myConn.TxOneByteDelayInMs = 0;


                return true;

            }
            catch (Exception)
            {
                return false;
            }

        }
        /// <summary>
        /// Builds a GenBgmMeter over the second HID pair with fixed constructor arguments and
        /// connects through the driver rather than the connection; unlike the first HID path,
        /// ProjectNo is kept as reported. Any exception gives false.
        /// </summary>
        private bool ConnectMeter_HID_ST(ref string ProjectNo, ref string SubModel)
        {
            try
            {
                ST_HIDConnection myConn = new ST_HIDConnection(MeterVID_ST, MeterPID_ST);

                myConn.RetryTimes = 1;
                myConn.TxOneByteDelayInMs = 0;
                myConn.TxCommandDelayInMs = 0;

                myMeter = new TeldaLor.PcLink.Meter.GenBgmMeter(myConn, 0, 0, 500, 1);


                myConn.RetryTimes = 1;
                myConn.TxOneByteDelayInMs = 0;
                myConn.TxCommandDelayInMs = 0;

                if (myMeter.Connect())
                {
                    TeldaLor.PcLink.Meter.Record.MeterInfo Info = myMeter.GetMeterInfo();
                    ProjectNo = Info.ProjectNo;
                    SubModel = Info.SubModel;
                    //設定連線模式
                    connecting_Meter_info._stUserConnect.ConWay = ConWay_Status.HID;

                    if (Info.ProjectNo == "4261") //4261要強制再試2次
                        myConn.RetryTimes = 2;

                    return true;
                }


            }
            catch (Exception)
            {
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Returns paired devices whose name contains any configured prefix, ignoring case; each
        /// device is added once because the inner loop stops at the first matching prefix. With
        /// Bluetooth off the list is empty, not null.
        /// </summary>
        private async Task<List<BLEDeviceWatcher.TeldalorDevice>> GetBTDevice()
        {
            List<BLEDeviceWatcher.TeldalorDevice> ret = new List<BLEDeviceWatcher.TeldalorDevice>();
            ret.Clear();
            List<BLEDeviceWatcher.TeldalorDevice> tmp = null;
            if (start_Watch())
            {
                tmp = await _BLE_Watch.getPairedTeldalorDevice();
            }

            string[] BLEPrefix = MainForm._sysDefine.BLEPrefix.Split(';');

            if (tmp != null)
            {
                foreach (BLEDeviceWatcher.TeldalorDevice item in tmp)
                {
                    foreach (string BLEPrefixName in BLEPrefix)
                    {
                        if (item.Devicename.ToString().ToUpper().Contains(BLEPrefixName.ToUpper()))
                        {
                            ret.Add(item);
                            break;
                        }
                    }

                }
            }
            return ret;
        }

        /// <summary>
        /// Entries with a four-character ID match the project number alone; other IDs must equal
        /// project plus submodel, e.g. project "4222" and submodel "B" match "4222B". The first
        /// match sets the user count; no match leaves 1 and returns false.
        /// </summary>
        private bool checkSupport(string ProjectNo, string SubModel, out int iUserNumber)
        {
            iUserNumber = 1;
            foreach (var tmpDev in _supportMeter)
            {
                if (tmpDev.sMeterID.Length == 4)            //project
                {
                    if (tmpDev.sMeterID == ProjectNo)
                    {
                        iUserNumber = tmpDev.iUserNum;
                        return true;
                    }
                }
                else               //如果有SubModel檢查SubModel
                {
                    if (tmpDev.sMeterID == ProjectNo + SubModel)
                    {
                        iUserNumber = tmpDev.iUserNum;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Pushes the spec limits of each shown parameter into the driver, converting by the saved
        /// unit setting. Only an exact GenBgmMeter is set, because GetType().Equals ignores derived
        /// types; unit settings not covered leave that limit unchanged.
        /// </summary>
        private void set_SpecRange2DLL()
        {
            if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.BLE)
            {
                if (!myMeter_BLE.GetType().Equals(typeof(GenBgmMeter)))
                    return;

                if (MainForm._sysDefine.ShowParas.IsSHowBG)
                {
                    if (Properties.Settings.Default.BG_Unit == 1)
                    {
                        ((GenBgmMeter)myMeter_BLE).SpecGlucoseLow = Convert.ToInt32(ST_TargetRange.BGmmolTomgdL(Convert.ToDecimal(MainForm._sysDefine.SysDefineSpecRange.SpecGlucoseLow1)));
                        ((GenBgmMeter)myMeter_BLE).SpecGlucoseHigh = Convert.ToInt32(ST_TargetRange.BGmmolTomgdL(Convert.ToDecimal(MainForm._sysDefine.SysDefineSpecRange.SpecGlucoseHigh1)));

                    }
                    else if (Properties.Settings.Default.BG_Unit == 0)
                    {
                        ((GenBgmMeter)myMeter_BLE).SpecGlucoseLow = MainForm._sysDefine.SysDefineSpecRange.SpecGlucoseLow0;
                        ((GenBgmMeter)myMeter_BLE).SpecGlucoseHigh = MainForm._sysDefine.SysDefineSpecRange.SpecGlucoseHigh0;
                    }
                }
                // Ketone limits are scaled by 30 and converted to int, e.g. 0.6 gives 18.
                if (MainForm._sysDefine.ShowParas.IsShowKET)
                {
                    ((GenBgmMeter)myMeter_BLE).SpecKetoneLow = Convert.ToInt32(MainForm._sysDefine.SysDefineSpecRange.SpecKetoneLow1 * 30);
                    ((GenBgmMeter)myMeter_BLE).SpecKetoneHigh = Convert.ToInt32(MainForm._sysDefine.SysDefineSpecRange.SpecKetoneHigh1 * 30);
                }
                if (MainForm._sysDefine.ShowParas.IsShowCHOL)
                {
                    if (Properties.Settings.Default.CHOL_Unit == 1)
                    {
                        ((GenBgmMeter)myMeter_BLE).SpecCHOLLow = Convert.ToInt32(ST_TargetRange.CholemmolTomgdL(Convert.ToDecimal(MainForm._sysDefine.SysDefineSpecRange.SpecCHOLLow1)));
                        ((GenBgmMeter)myMeter_BLE).SpecCHOLHigh = Convert.ToInt32(ST_TargetRange.CholemmolTomgdL(Convert.ToDecimal(MainForm._sysDefine.SysDefineSpecRange.SpecCHOLHigh1)));
                    }
                    else if (Properties.Settings.Default.CHOL_Unit == 0)
                    {
                        ((GenBgmMeter)myMeter_BLE).SpecCHOLLow = MainForm._sysDefine.SysDefineSpecRange.SpecCHOLLow0;
                        ((GenBgmMeter)myMeter_BLE).SpecCHOLHigh = MainForm._sysDefine.SysDefineSpecRange.SpecCHOLHigh0;
                    }
                }
                // Unit 0 converts the limit to int before multiplying by 10, so any fraction is
                // lost; unit 2 converts through UAmmolTomgdL first.
                if (MainForm._sysDefine.ShowParas.IsShowUA)
                {
                    if (Properties.Settings.Default.UA_Unit == 0)
                    {
                        ((GenBgmMeter)myMeter_BLE).SpecUALow = Convert.ToInt32(MainForm._sysDefine.SysDefineSpecRange.SpecUALow0) * 10;
                        ((GenBgmMeter)myMeter_BLE).SpecUAHigh = Convert.ToInt32(MainForm._sysDefine.SysDefineSpecRange.SpecUAHigh0) * 10;
                    }
                    else if (Properties.Settings.Default.UA_Unit == 2)
                    {
                        ((GenBgmMeter)myMeter_BLE).SpecUALow = Convert.ToInt32(ST_TargetRange.UAmmolTomgdL(Convert.ToDecimal(MainForm._sysDefine.SysDefineSpecRange.SpecUALow2))) * 10;
                        ((GenBgmMeter)myMeter_BLE).SpecUAHigh = Convert.ToInt32(ST_TargetRange.UAmmolTomgdL(Convert.ToDecimal(MainForm._sysDefine.SysDefineSpecRange.SpecUAHigh2))) * 10;
                    }
                }
                // Lactate limits are multiplied by 9.008, rounded to one decimal away from zero,
                // then converted to int, e.g. 2.0 gives 18.016, then 18.0, then 18.
                if (MainForm._sysDefine.ShowParas.IsShowLAC)
                {
                    ((GenBgmMeter)myMeter_BLE).SpecLACLow = Convert.ToInt32(Math.Round(Convert.ToDouble(MainForm._sysDefine.SysDefineSpecRange.SpecLACLow1) * 9.008, 1, MidpointRounding.AwayFromZero));
                    ((GenBgmMeter)myMeter_BLE).SpecLACHigh = Convert.ToInt32(Math.Round(Convert.ToDouble(MainForm._sysDefine.SysDefineSpecRange.SpecLACHigh1) * 9.008, 1, MidpointRounding.AwayFromZero));
                }
                if (MainForm._sysDefine.ShowParas.IsShowTG)
                {
                    if (Properties.Settings.Default.TG_Unit == 0)
                    {
                        ((GenBgmMeter)myMeter_BLE).SpecTGLow = Convert.ToInt32(MainForm._sysDefine.SysDefineSpecRange.SpecTGLow0);
                        ((GenBgmMeter)myMeter_BLE).SpecTGHigh = Convert.ToInt32(MainForm._sysDefine.SysDefineSpecRange.SpecTGHigh0);
                    }
                    else if (Properties.Settings.Default.TG_Unit == 1)
                    {
                        ((GenBgmMeter)myMeter_BLE).SpecTGLow = Convert.ToInt32(ST_TargetRange.TGmmolTomgdL(Convert.ToDecimal(MainForm._sysDefine.SysDefineSpecRange.SpecTGLow1)));
                        ((GenBgmMeter)myMeter_BLE).SpecTGHigh = Convert.ToInt32(ST_TargetRange.TGmmolTomgdL(Convert.ToDecimal(MainForm._sysDefine.SysDefineSpecRange.SpecTGHigh1)));
                    }
                }
                // Unit 3 scales the limit by 10; unit 1 converts through HbmmolTomgdL before the
                // same scaling.
                if (MainForm._sysDefine.ShowParas.IsShowHb)
                {
                    if (Properties.Settings.Default.Hb_Unit == 3)
                    {
                        ((GenBgmMeter)myMeter_BLE).SpecHbLow = Convert.ToInt32(MainForm._sysDefine.SysDefineSpecRange.SpecHbLow0 * 10);
                        ((GenBgmMeter)myMeter_BLE).SpecHbHigh = Convert.ToInt32(MainForm._sysDefine.SysDefineSpecRange.SpecHbHigh0 * 10);
                    }
                    else if (Properties.Settings.Default.Hb_Unit == 1)
                    {
                        ((GenBgmMeter)myMeter_BLE).SpecHbLow = Convert.ToInt32(ST_TargetRange.HbmmolTomgdL(Convert.ToDecimal(MainForm._sysDefine.SysDefineSpecRange.SpecHbLow1)) * 10);
                        ((GenBgmMeter)myMeter_BLE).SpecHbHigh = Convert.ToInt32(ST_TargetRange.HbmmolTomgdL(Convert.ToDecimal(MainForm._sysDefine.SysDefineSpecRange.SpecHbHigh1)) * 10);
                    }
                }
            }
            else if (connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.HID || connecting_Meter_info._stUserConnect.ConWay == ConWay_Status.RS232)
            {
                // Same conversions for the HID/RS232 driver, with the same exact-type check on
                // that library's GenBgmMeter.
                if (!myMeter.GetType().Equals(typeof(TeldaLor.PcLink.Meter.GenBgmMeter)))
                    return;

                if (MainForm._sysDefine.ShowParas.IsSHowBG)
                {
                    if (Properties.Settings.Default.BG_Unit == 1)
                    {
                        ((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).SpecGlucoseLow = Convert.ToInt32(ST_TargetRange.BGmmolTomgdL(Convert.ToDecimal(MainForm._sysDefine.SysDefineSpecRange.SpecGlucoseLow1)));
                        ((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).SpecGlucoseHigh = Convert.ToInt32(ST_TargetRange.BGmmolTomgdL(Convert.ToDecimal(MainForm._sysDefine.SysDefineSpecRange.SpecGlucoseHigh1)));

                    }
                    else if (Properties.Settings.Default.BG_Unit == 0)
                    {
                        ((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).SpecGlucoseLow = MainForm._sysDefine.SysDefineSpecRange.SpecGlucoseLow0;
                        ((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).SpecGlucoseHigh = MainForm._sysDefine.SysDefineSpecRange.SpecGlucoseHigh0;
                    }
                }
                if (MainForm._sysDefine.ShowParas.IsShowKET)
                {
                    ((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).SpecKetoneLow = Convert.ToInt32(MainForm._sysDefine.SysDefineSpecRange.SpecKetoneLow1 * 30);
                    ((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).SpecKetoneHigh = Convert.ToInt32(MainForm._sysDefine.SysDefineSpecRange.SpecKetoneHigh1 * 30);
                }
                if (MainForm._sysDefine.ShowParas.IsShowCHOL)
                {
                    if (Properties.Settings.Default.CHOL_Unit == 1)
                    {
                        ((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).SpecCHOLLow = Convert.ToInt32(ST_TargetRange.CholemmolTomgdL(Convert.ToDecimal(MainForm._sysDefine.SysDefineSpecRange.SpecCHOLLow1)));
                        ((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).SpecCHOLHigh = Convert.ToInt32(ST_TargetRange.CholemmolTomgdL(Convert.ToDecimal(MainForm._sysDefine.SysDefineSpecRange.SpecCHOLHigh1)));
                    }
                    else if (Properties.Settings.Default.CHOL_Unit == 0)
                    {
                        ((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).SpecCHOLLow = MainForm._sysDefine.SysDefineSpecRange.SpecCHOLLow0;
                        ((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).SpecCHOLHigh = MainForm._sysDefine.SysDefineSpecRange.SpecCHOLHigh0;
                    }
                }
                if (MainForm._sysDefine.ShowParas.IsShowUA)
                {
                    if (Properties.Settings.Default.UA_Unit == 0)
                    {
                        ((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).SpecUALow = Convert.ToInt32(MainForm._sysDefine.SysDefineSpecRange.SpecUALow0) * 10;
                        ((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).SpecUAHigh = Convert.ToInt32(MainForm._sysDefine.SysDefineSpecRange.SpecUAHigh0) * 10;
                    }
                    else if (Properties.Settings.Default.UA_Unit == 2)
                    {
                        ((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).SpecUALow = Convert.ToInt32(ST_TargetRange.UAmmolTomgdL(Convert.ToDecimal(MainForm._sysDefine.SysDefineSpecRange.SpecUALow2))) * 10;
                        ((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).SpecUAHigh = Convert.ToInt32(ST_TargetRange.UAmmolTomgdL(Convert.ToDecimal(MainForm._sysDefine.SysDefineSpecRange.SpecUAHigh2))) * 10;
                    }
                }
                if (MainForm._sysDefine.ShowParas.IsShowLAC)
                {
                    ((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).SpecLACLow = Convert.ToInt32(Math.Round(Convert.ToDouble(MainForm._sysDefine.SysDefineSpecRange.SpecLACLow1) * 9.008, 1, MidpointRounding.AwayFromZero));
                    ((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).SpecLACHigh = Convert.ToInt32(Math.Round(Convert.ToDouble(MainForm._sysDefine.SysDefineSpecRange.SpecLACHigh1) * 9.008, 1, MidpointRounding.AwayFromZero));
                }
                if (MainForm._sysDefine.ShowParas.IsShowTG)
                {
                    if (Properties.Settings.Default.TG_Unit == 0)
                    {
                        ((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).SpecTGLow = Convert.ToInt32(MainForm._sysDefine.SysDefineSpecRange.SpecTGLow0);
                        ((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).SpecTGHigh = Convert.ToInt32(MainForm._sysDefine.SysDefineSpecRange.SpecTGHigh0);
                    }
                    else if (Properties.Settings.Default.TG_Unit == 1)
                    {
                        ((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).SpecTGLow = Convert.ToInt32(ST_TargetRange.TGmmolTomgdL(Convert.ToDecimal(MainForm._sysDefine.SysDefineSpecRange.SpecTGLow1)));
                        ((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).SpecTGHigh = Convert.ToInt32(ST_TargetRange.TGmmolTomgdL(Convert.ToDecimal(MainForm._sysDefine.SysDefineSpecRange.SpecTGHigh1)));
                    }
                }
                if (MainForm._sysDefine.ShowParas.IsShowHb)
                {
                    if (Properties.Settings.Default.Hb_Unit == 3)
                    {
                        ((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).SpecHbLow = Convert.ToInt32(MainForm._sysDefine.SysDefineSpecRange.SpecHbLow0 * 10);
                        ((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).SpecHbHigh = Convert.ToInt32(MainForm._sysDefine.SysDefineSpecRange.SpecHbHigh0 * 10);
                    }
                    else if (Properties.Settings.Default.Hb_Unit == 1)
                    {
                        ((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).SpecHbLow = Convert.ToInt32(ST_TargetRange.HbmmolTomgdL(Convert.ToDecimal(MainForm._sysDefine.SysDefineSpecRange.SpecHbLow1)) * 10);
                        ((TeldaLor.PcLink.Meter.GenBgmMeter)myMeter).SpecHbHigh = Convert.ToInt32(ST_TargetRange.HbmmolTomgdL(Convert.ToDecimal(MainForm._sysDefine.SysDefineSpecRange.SpecHbHigh1)) * 10);
                    }
                }
            }
        }




        #endregion
    }

}
