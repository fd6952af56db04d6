/*
 * Drives a Bluetooth LE meter link on Windows. It scans for devices that offer one of two service
 * UUIDs, chosen by eMeterMode, then classifies a device by its GATT services, connects, and
 * exchanges commands and replies. The public calls block: each starts an async worker with
 * Task.Run, then polls the shared result list ble_struct2DLL under ble_struct2DLL_Lock against a
 * millisecond timeout. Each notification is copied two ways: every byte goes into RX_data for
 * AT-command and TD3400 exchanges, and whole chunks go into qrowData. From qrowData the Data_Check
 * thread cuts checksummed frames, and the Analyzing_data thread routes each one to an event or to
 * the queue that Receive reads. ConnectMeter must succeed before those two threads run, and
 * DisconnectMeter stops them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using TeldaLor.BLE_PcLink.Meter;
using TeldaLor.BLE_PcLink.Exceptions;

using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Devices.Enumeration;
using Windows.Security.Cryptography;
using Windows.Storage.Streams;

namespace TeldaLor.BLE_PcLink.Connection
{
    public partial class BLEConnection : AbstractConnection
    {
        /// <summary>
        /// Set true only after ConnectMeter sees a successful connect result and has started both
        /// worker threads; reset to false at the start of every ConnectMeter call.
        /// </summary>
        internal bool isConnect = false;

        public int TimeoutForFindDevices { get { return this.timeoutForFindDevices; } set { this.timeoutForFindDevices = value; } }
        /// <summary>
        /// Milliseconds that Find_BLE_Devices and the rescan in getMeterType wait for a scan before
        /// throwing TimeoutException.
        /// </summary>
        private int timeoutForFindDevices = 5000;  // ms

        public int TimeoutForConnectDevices { get { return this.timeoutForConnectDevices; } set { this.timeoutForConnectDevices = value; } }
        /// <summary>
        /// Milliseconds ConnectMeter waits for a connect result; when it expires the meter is
        /// disconnected and TimeoutException is thrown.
        /// </summary>
        private int timeoutForConnectDevices = 5000; // ms

        #region 新增找BLE裝置!
        /// <summary>
        /// Result codes that worker tasks post into ble_struct2DLL, or into ble_struct2DLL_Teldalor
        /// for Receive_teldalorBus; the blocking callers poll these lists and tell from the code
        /// which step finished and how.
        /// </summary>
        private enum BLE_Result
        {
            Get_BLE_DEVICES_LIST = 0,

            Connect_BLE_OK = 1,

            Connect_BLE_FAIL = 2,

            Connect_BLE_FAIL_Device_miss = 3,

            Connect_BLE_FAIL_Set_notifications = 4,

            Connect_BLE_Exception = 5,

            Send_teldalorBus_OK = 6,


            Send_teldalorBus_FAIL = 7,

            Send_teldalorBus_Exception = 8,

            Receive_teldalorBus = 9,
            Send_teldalorBus_Null = 10,
        }

        /// <summary>
        /// One scanned device. MAC is cut out of UID by find_MAC_Address and is empty when no
        /// 12-character segment is found; UID is the platform device id, which getMeterType
        /// searches for the MAC.
        /// </summary>
        public struct BLE_devices
        {

            public string MAC;
            public string deviceName;
            internal string UID;
        }

        /// <summary>
        /// Selects the service UUID used for scanning, the characteristic SendCMD writes to, and
        /// whether SendAndReceive uses its own framed exchange (TD3400) or the base implementation
        /// (Normal).
        /// </summary>
        public enum eBLEMeterMode
        {
            Normal,
            TD3400
        }

        /// <summary>
        /// Set false when getDeviceList(true) starts and true when it has posted all results;
        /// Find_BLE_Devices waits on it before reading ble_struct2DLL.
        /// </summary>
        private bool find_flag = false;

        /// <summary>
        /// Same role as find_flag, but for the rescan that getMeterType starts through
        /// getDeviceList(false), so the two waits use separate flags.
        /// </summary>
        private bool find_flag2 = false;

        private string checkSele = string.Empty;

        /// <summary>
        /// Results of the latest scan, rebuilt by each getDeviceList run; getMeterType searches it
        /// by MAC.
        /// </summary>
        private List<BLE_devices> Device_List = new List<BLE_devices>();
        /// <summary>
        /// Message passed from the async workers to the blocking callers: CMD says which step ended
        /// and how, device carries a scan result and teldalor carries a received frame.
        /// </summary>
        private struct BLE_struct
        {
            public BLE_Result CMD;
            public BLE_devices device;
            public BLE_TeldalorBus teldalor;
        }

        /// <summary>
        /// Main result list shared by scanning, connecting and sending. Readers take entries from
        /// index 0, so results are handled in the order they were posted; guard every access with
        /// ble_struct2DLL_Lock.
        /// </summary>
        private List<BLE_struct> ble_struct2DLL = new List<BLE_struct>();

        /// <summary>
        /// Frames that Analyzing_data routes for Receive to pick up; guarded by
        /// ble_TeldalorBus_Lock.
        /// </summary>
        private List<BLE_struct> ble_struct2DLL_Teldalor = new List<BLE_struct>();
        private struct BLE_TeldalorBus
        {
            public byte[] Data;
        }

        /// <summary>
        /// Both lock objects are static, so every BLEConnection instance shares them even though
        /// the lists they guard belong to each instance.
        /// </summary>
        private static object ble_struct2DLL_Lock = new object();

        private static object ble_TeldalorBus_Lock = new object();

        /// <summary>
        /// Service UUID scanned for in Normal mode; FindMeterType also counts it as a sign of a
        /// Teldalor meter.
        /// </summary>
        Guid Teldalor_device_UUID = new Guid("00001523-1212-efde-1523-785feabcd123");

        Guid Teldalor_bus_UUID = new Guid("00001524-1212-efde-1523-785feabcd123");



        #region TD-3400_Meter UUID
        /// <summary>
        /// In TD3400 mode scanning looks for this service, and SendCMD looks up TD3400_Write_UUID
        /// inside MeterService to write commands.
        /// </summary>
        Guid TD3400_device_UUID = new Guid("0000FFE0-0000-1000-8000-00805F9B34FB");
        Guid TD3400_Write_UUID = new Guid("0000FFE2-0000-1000-8000-00805F9B34FB");
        Guid TD3400_Notify_UUID = new Guid("0000FFE1-0000-1000-8000-00805F9B34FB");
        #endregion



        /// <summary>
        /// Characteristic SendCMD writes to in Normal mode; while it is null, a send ends with
        /// Send_teldalorBus_Null.
        /// </summary>
        GattCharacteristic formatCharacteristic = null;


        GattCharacteristic TD3400WriteCharacteristic = null;
        int itry = 5;

        #region IR溫耳溫

        /// <summary>
        /// State kept in conn_FLAG: getMeterType sets none before a rescan and fail when the rescan
        /// throws, and disconnectBLE resets it to none.
        /// </summary>
        private enum ConnectBLE_FLAG : int
        {
            success = 0,
            fail = 1,
            none = 2
        }

        /// <summary>
        /// Loop condition for the Data_Check and Analyzing_data threads; ConnectMeter sets it true
        /// before starting them, and DisconnectMeter sets it false so both loops exit and clear
        /// their queues.
        /// </summary>
        bool bRun = false;
        object lock1 = new object();
        /// <summary>
        /// Raw notification chunks, added by RXCharacteristic_ValueChanged and taken by Data_Check,
        /// both under lock1; Send clears it before each write so that a reply is not mixed with
        /// older data.
        /// </summary>
        Queue<byte[]> qrowData = new Queue<byte[]>();
        object lock2 = new object();
        /// <summary>
        /// Complete frames from cutData waiting for Analyzing_data; guarded by lock2.
        /// </summary>
        List<byte[]> qrcvdata = new List<byte[]>();
        private eBLEMeterMode _eMeterMode = eBLEMeterMode.Normal;
        public eBLEMeterMode eMeterMode { get { return this._eMeterMode; } set { this._eMeterMode = value; } }
        Thread tRowData;
        Thread tAnalyzing_data;

        /// <summary>
        /// Connected GATT service; SendCMD looks up the TD3400 write characteristic in it, and
        /// disconnectBLE disposes it.
        /// </summary>
        GattDeviceService MeterService = null;

        /// <summary>
        /// Frame start byte that cutData searches for.
        /// </summary>
        const Byte Pack_Head = 0x51;
        const Byte GW2MD = 0xa3;   // GateWay to Meter
        const Byte MD2GW = 0xa5;    // Meter to GateWay

        private ConnectBLE_FLAG conn_FLAG = ConnectBLE_FLAG.none;
        #endregion

        #region Receive data
        /// <summary>
        /// Bytes carried over between notification chunks until cutData can cut a full frame from
        /// them; only cutData touches it, and cutData runs under lock1.
        /// </summary>
        List<Byte> BeforeData = new List<byte>();

        /// <summary>
        /// Byte-by-byte copy of every notification, read by SendAndReceiveATCmd and by the TD3400
        /// branch of SendAndReceive, and emptied by ClearIOBuffer.
        /// </summary>
        ConcurrentQueue<byte> RX_data = new ConcurrentQueue<byte>();
        #endregion


        public BLEConnection()
        {

        }

        /// <summary>
        /// 搜尋藍芽裝置並回傳裝置清單.
        /// </summary>
        /// <returns></returns>
        public List<BLE_devices> Find_BLE_Devices()
        {
            lock (ble_struct2DLL_Lock)
            {
                // Drops entries left from earlier calls so that the loop below sees only this
                // scan's results.
                ble_struct2DLL.Clear();
            }

            List<BLE_devices> _Device_List = new List<BLE_devices>();
            _Device_List.Clear();
            try
            {

                // The scan is not awaited; the loop first waits for find_flag and then drains the
                // entries that getDeviceList posted.
                Task.Run(() => getDeviceList(true));

                DateTime time1 = DateTime.Now;
                while (true)
                {
                    if (find_flag == false)
                    {
                        Thread.Sleep(1);
                        if ((DateTime.Now - time1).TotalMilliseconds > this.timeoutForFindDevices)
                        {
                            throw new TimeoutException("timeout happen / process time(millisec) : " + (DateTime.Now - time1).TotalMilliseconds);
                        }
                        continue;
                    }

                    lock (ble_struct2DLL_Lock)
                    {
                        if (ble_struct2DLL.Count > 0)
                        {
                            BLE_struct blejava = ble_struct2DLL[0];
                            if (blejava.CMD == BLE_Result.Get_BLE_DEVICES_LIST)
                            {
                                // getDeviceList posts a single entry with an empty MAC when
                                // nothing is found, so that case returns an empty list; a device
                                // whose id yields no 12-character MAC is skipped the same way.
                                if (blejava.device.MAC != string.Empty)
                                {
                                    BLE_devices dddd = new BLE_devices();
                                    dddd.MAC = blejava.device.MAC;
                                    dddd.deviceName = blejava.device.deviceName;
                                    _Device_List.Add(dddd);
                                }
                            }

                            ble_struct2DLL.RemoveAt(0);

                            // Returns as soon as the list is drained. Example: with three devices
                            // found, the third removal empties the list and returns three entries.
                            if (ble_struct2DLL.Count <= 0) return _Device_List;
                        }
                    }


                    if ((DateTime.Now - time1).TotalMilliseconds > this.timeoutForFindDevices)
                    {
                        lock (ble_struct2DLL_Lock)
                        {
                            ble_struct2DLL.Clear();
                        }
                        throw new TimeoutException("timeout happen / process time(millisec) : " + (DateTime.Now - time1).TotalMilliseconds);
                    }
                    Thread.Sleep(1);
                }


            }
            catch (Exception e1)
            {
                throw e1;
            }

        }

        /// <summary>
        /// Scans for devices that offer the service UUID chosen by _eMeterMode. It posts one
        /// Get_BLE_DEVICES_LIST entry per device into ble_struct2DLL, or a single entry with an
        /// empty MAC when none are found. bFind selects which completion flag it drives: find_flag
        /// for Find_BLE_Devices, find_flag2 for getMeterType. If it throws, that flag stays false
        /// and the waiting caller ends by timeout.
        /// </summary>
        async Task getDeviceList(bool bFind)
        {
            try
            {

                if (bFind) find_flag = false; else find_flag2 = false;

                DeviceInformationCollection deviceInformationCollection;
                switch (_eMeterMode)
                {
                    case eBLEMeterMode.Normal:
                        deviceInformationCollection = await DeviceInformation.FindAllAsync(GattDeviceService.GetDeviceSelectorFromUuid(Teldalor_device_UUID));
                        break;
                    case eBLEMeterMode.TD3400:
                        deviceInformationCollection = await DeviceInformation.FindAllAsync(GattDeviceService.GetDeviceSelectorFromUuid(TD3400_device_UUID));
                        break;
                    default:
                        deviceInformationCollection = await DeviceInformation.FindAllAsync(GattDeviceService.GetDeviceSelectorFromUuid(Teldalor_device_UUID));
                        break;
                }

                Device_List.Clear();
                if (deviceInformationCollection.Count == 0)
                {
                    BLE_struct blejava = new BLE_struct();
                    blejava.CMD = BLE_Result.Get_BLE_DEVICES_LIST;
                    blejava.device.MAC = string.Empty;
                    lock (ble_struct2DLL_Lock)
                    {
                        ble_struct2DLL.Add(blejava);
                    }

                }
                else
                {
                    for (int i = 0; i < deviceInformationCollection.Count; i++)
                    {
                        BLE_struct blejava = new BLE_struct();
                        blejava.CMD = BLE_Result.Get_BLE_DEVICES_LIST;
                        blejava.device.deviceName = (deviceInformationCollection[i].Name);
                        blejava.device.UID = (deviceInformationCollection[i].Id);
                        // Upper-casing keeps later MAC comparisons independent of case;
                        // find_MAC_Address explains how the MAC is cut from the id.
                        blejava.device.MAC = find_MAC_Address(blejava.device.UID).ToUpper();

                        lock (ble_struct2DLL_Lock)
                        {
                            ble_struct2DLL.Add(blejava);
                        }

                        Device_List.Add(blejava.device);
                    }



                }


                // Set only after every entry is posted, so a waiter that sees true can drain the
                // complete result.
                if (bFind) find_flag = true; else find_flag2 = true;


            }
            catch (Exception e1)
            {
                throw e1;
            }
        }

        /// <summary>
        /// Walks the id one '#' at a time. For each '#', the text between the nearest '_' before it
        /// and the '#' becomes a candidate, and the id is then cut just past that '#'. The first
        /// candidate exactly 12 characters long is returned, otherwise an empty string. Example:
        /// "A_X#B_001122AABBCC#C" gives candidates "X" and "001122AABBCC" and returns the second.
        /// </summary>
        private string find_MAC_Address(string UID)
        {
            string MAC = string.Empty;
            List<string> MAC_List = new List<string>();

            while (true)
            {
                int index = UID.IndexOf("#");
                if (index == -1)
                {
                    break;
                }
                else
                {
                    // LastIndexOf searches backward from the '#', so an underscore after it is
                    // ignored; when there is no underscore before it, that segment yields no
                    // candidate.
                    int index1 = UID.LastIndexOf('_', index);
                    if ((index != -1) && (index1 != -1))
                        MAC_List.Add(UID.Substring(index1 + 1, index - index1 - 1));
                    UID = UID.Substring(index + 1);
                }
            }

            foreach (string s in MAC_List)
            {
                if (s.Length == 12)
                {
                    MAC = s;
                    break;
                }
            }
            return MAC;
        }

        /// <summary>
        /// Device kinds reported by getMeterType and FindMeterType; Others is getMeterType's result
        /// when no known service matches, and None marks an error or no paired device.
        /// </summary>
        public enum eMeterType
        {
            MP,
            BP,
            IRT,
            SPO2,
            BW,
            Is2in1,
            Others,
            None,
            BloodPressureMeter_Teldalor3400,
            BloodPressureMeter_Teldalor
        }

        /// <summary>
        /// 依據傳入MAC位置,判斷連結到的BLE裝置是哪一種型式的機器.
        /// </summary>
        /// <param name="sMAC"></param>
        /// <returns></returns>
        public eMeterType GetMeterType(String sMAC)
        {
            // Blocks on the async version through Result, so an exception it lets through, such as
            // a rescan timeout, arrives wrapped in AggregateException.
            return getMeterType(sMAC).Result;
        }
        /// <summary>
        /// 依據傳入MAC位置,判斷連結到的BLE裝置是哪一種型式的機器.
        /// </summary>
        /// <param name="sMAC"></param>
        /// <returns></returns>
        public async Task<eMeterType> getMeterType(string sMAC)
        {
            // Finds the device whose platform id contains the MAC, rescanning once if Device_List
            // has no match. It then reads the cached GATT services and returns the type mapped to
            // the first service that matches one of four fixed UUIDs. Example: if the first
            // matching service is 00001809-0000-1000-8000-00805f9b34fb, the result is IRT.
            var MAC = sMAC;
            var matchInformation = string.Empty;
            var result = eMeterType.Others;
            string checkSelector = string.Empty;

            foreach (var item in Device_List)
            {

                // Case-insensitive substring test, so the MAC must appear in the id exactly as
                // passed; a MAC from Find_BLE_Devices was cut from that same id and therefore
                // matches its own device.
                if (item.UID.ToUpper().Contains(MAC.ToUpper()))
                {
                    checkSelector = item.UID;
                    break;
                }
            }
            if (checkSelector == string.Empty)
            {

                try
                {
                    this.conn_FLAG = ConnectBLE_FLAG.none;
                    // The rescan also posts entries into ble_struct2DLL, which stay there until
                    // the next reader takes or clears them.
                    Task.Run(() => getDeviceList(false));
                    var time1 = DateTime.Now;
                    while (true)
                    {
                        if (find_flag2 == false)
                        {
                            Thread.Sleep(1);
                            if ((DateTime.Now - time1).TotalMilliseconds > this.timeoutForFindDevices)
                            {
                                throw new TimeoutException("timeout happen / process time(millisec) : " + (DateTime.Now - time1).TotalMilliseconds);
                            }

                            continue;
                        }

                        break;

                    }
                }
                catch (Exception e1)
                {

                    // A rescan timeout marks the state as fail and propagates to the caller.
                    this.conn_FLAG = ConnectBLE_FLAG.fail;
                    throw e1;
                }

                // Searches the refreshed list; if there is still no match, checkSelector stays
                // empty and is passed on unchanged.
                foreach (var item in Device_List)
                {

                    if (item.UID.ToUpper().Contains(MAC.ToUpper()))
                    {
                        checkSelector = item.UID;
                        break;
                    }
                }
            }


            try
            {
                // The device is disposed when the using block ends; any exception from here on is
                // logged and reported as None instead of being thrown.
                using (var device = await BluetoothLEDevice.FromIdAsync(checkSelector))
                if (device != null)
                {
                    Console.WriteLine(String.Format("正在檢查裝置: {0}, ID: {1}", device.Name ?? "無名稱", device.DeviceId));

                    //尋訪其中的服務
                    GattDeviceServicesResult getGattServicesAsyncTaskResult = await device.GetGattServicesAsync(BluetoothCacheMode.Cached);
                    if (getGattServicesAsyncTaskResult.Status == GattCommunicationStatus.Success)
                    {
                        IReadOnlyList<GattDeviceService> services = getGattServicesAsyncTaskResult.Services;
                        foreach (GattDeviceService service in services)
                        {
                            // Services are checked in the order the platform returns them, and the
                            // first that matches any of the four UUIDs decides; if none match, the
                            // result stays Others.
                            if (service.Uuid.Equals(Guid.Parse("00001810-0000-1000-8000-00805f9b34fb")))
                            {
                                result = eMeterType.BP;
                                break;
                            }
                            else if (service.Uuid.Equals(Guid.Parse("00001809-0000-1000-8000-00805f9b34fb")))
                            {
                                result = eMeterType.IRT;
                                break;
                            }
                            else if (service.Uuid.Equals(Guid.Parse("00001808-0000-1000-8000-00805f9b34fb")))
                            {
                                result = eMeterType.MP;
                                break;
                            }
                            else if (service.Uuid.Equals(Guid.Parse("0000181D-0000-1000-8000-00805f9b34fb")))
                            {
                                result = eMeterType.BW;
                                break;
                            }
                        }

                    }
                    else
                    {
                        Console.WriteLine(String.Format("無法取得服務: {0}", getGattServicesAsyncTaskResult.Status));
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                result = eMeterType.None;
            }
            return result;
        }
        #endregion
        /// <summary>
        /// Starts ConnectBLE on a task and polls ble_struct2DLL for a connect result, discarding
        /// entries of any other kind. Success starts the two worker threads and returns true. A
        /// failure code disconnects and returns false. Connect_BLE_Exception or the timeout throws,
        /// and the catch below disconnects before rethrowing.
        /// </summary>
        public override bool ConnectMeter(String MAC)
        {
            isConnect = false;
            try
            {
                DateTime time1 = DateTime.Now;

                Task.Run(() => ConnectBLE(MAC));

                while (true)
                {
                    lock (ble_struct2DLL_Lock)
                    {
                        while (ble_struct2DLL.Count > 0)
                        {
                            BLE_struct blejava = ble_struct2DLL[0];

                            ble_struct2DLL.RemoveAt(0);
                            if (blejava.CMD == BLE_Result.Connect_BLE_OK)
                            {
                                tRowData = new Thread(Data_Check);             // Data split
                                tRowData.IsBackground = true;

                                tAnalyzing_data = new Thread(Analyzing_data);  // Read and process received data
                                tAnalyzing_data.IsBackground = true;

                                // Must be set before Start: both thread loops run only while bRun
                                // is true.
                                bRun = true;
                                tRowData.Start();
                                tAnalyzing_data.Start();

                                isConnect = true;
                                return true;
                            }
                            else if ((blejava.CMD == BLE_Result.Connect_BLE_FAIL_Device_miss)
                                || (blejava.CMD == BLE_Result.Connect_BLE_FAIL_Set_notifications)
                                || (blejava.CMD == BLE_Result.Connect_BLE_FAIL)
                                )
                            {
                                DisconnectMeter();
                                return false;
                            }
                            else if (blejava.CMD == BLE_Result.Connect_BLE_Exception)
                            {
                                // Caught by the catch below, so the caller receives this exception
                                // only after DisconnectMeter has run.
                                throw new System.TimeoutException("Connect BLE Exception.");
                            }
                        }

                    }

                    if ((DateTime.Now - time1).TotalMilliseconds > this.timeoutForConnectDevices)
                    {
                        throw new TimeoutException("timeout happen / process time(millisec) : " + (DateTime.Now - time1).TotalMilliseconds);
                    }
                    Thread.Sleep(1);
                }

            }
            catch (Exception e1)
            {
                DisconnectMeter();
                throw e1;
            }
        }

        public bool ChangeATMode()
        {
            bool isSuccess = false;
            try
            {
                // Sends "+++AT" and returns true only when the reply contains "OK"; timeouts,
                // "ERROR" replies and send failures all become false.
                isSuccess =  IsSendAndReceiveCorrectRxATCmd("+++AT", correctRxATCmdValue, 1000, RetryTimes);
            }
            catch (Exception)
            {

            }
            return isSuccess;
        }

        public bool ChangeTeldalorBusMode()
        {
            bool isSuccess = false;
            try
            {
                // Same exchange as ChangeATMode, but with "ATD".
                isSuccess = IsSendAndReceiveCorrectRxATCmd("ATD", correctRxATCmdValue, 1000, RetryTimes);
            }
            catch (Exception)
            {

            }
            return isSuccess;
        }

        /// <summary>
        /// These byte values are what Brimeto_ATWPKM sends and what Brimeto_ATRPKM parses back.
        /// </summary>
        public enum Brimeto_PassKeyModeEnum : byte
        {
            JustWork = 0,
            ComfirmPinMatch = 3
        }

        public struct PasskeyStatusResult
        {
            public bool Success;
            public Brimeto_PassKeyModeEnum Status;
        }

        public async Task<PasskeyStatusResult> Brimeto_ATRPKM()
        {
            String rxATCmd = String.Empty;

            var result = new PasskeyStatusResult()
            {
                Success = false,
                Status = Brimeto_PassKeyModeEnum.JustWork
            };

            try
            {
                rxATCmd = SendAndReceiveATCmd("ATRPKM", correctRxATCmdValue, 1000);
                // Takes the first run of digits in the reply as the mode. Example: a reply
                // "3\r\nOK" gives "3" and ComfirmPinMatch. With no digits Convert.ToByte("")
                // throws and a number above 255 throws too, leaving Success false; any other byte
                // value is cast without a range check.
                string number = new string(rxATCmd.SkipWhile(c => !Char.IsDigit(c)).TakeWhile(c => Char.IsDigit(c)).ToArray());
                result.Status = (Brimeto_PassKeyModeEnum)Convert.ToByte(number);
                result.Success = true;
            }
            catch (Exception)
            {

            }
            return result;
        }

        /// <summary>
        /// 寫入PasskeyMode
        /// </summary>
        /// <param name="passkeyMode"></param>
        /// <returns></returns>
        public async Task<bool> Brimeto_ATWPKM(Brimeto_PassKeyModeEnum passkeyMode)
        {
            bool bResult = false;
            try
            {
                // Sends the enum's numeric value; for example, ComfirmPinMatch becomes "ATWPKM 3".
                string strPasskeyMode = Convert.ToByte(passkeyMode).ToString();
                bResult = await Task.Run(() => IsSendAndReceiveCorrectRxATCmd("ATWPKM " + strPasskeyMode, correctRxATCmdValue, 1000, RetryTimes));
            }
            catch (Exception)
            {

            }
            return bResult;
        }

        /// <summary>
        /// 設定機器的 Device Name
        /// </summary>
        /// <param name="deviceName"></param>
        /// <returns></returns>
        public async Task<bool> Brimeto_ATWDN(string deviceName)
        {
            // Splits the name into two parts of up to 9 characters, sent as ATWDN1 and ATWDN2 with
            // 3-second timeouts; the second is sent only after the first is acknowledged. Example:
            // "ABCDEFGHIJKL" sends "ATWDN1 ABCDEFGHI" and then "ATWDN2 JKL". Characters past the
            // 18th are dropped, and a name of 9 or fewer characters sends an empty second part.
            string deviceNameString1 = "";
            string deviceNameString2 = "";
            bool result = false;

            // Create string1
            deviceNameString1 = deviceName.Length >= 9 ?
                deviceName.Substring(0, 9) :
                deviceName.Substring(0, deviceName.Length);

            // Create string2
            deviceNameString2 = deviceName.Length > 9 ?
                deviceName.Substring(9, deviceName.Length > 18 ? 9 : deviceName.Length - 9) :
                "";

            if (IsSendAndReceiveCorrectRxATCmd("ATWDN1 " + deviceNameString1, correctRxATCmdValue, 3000, RetryTimes))
            {
                if (IsSendAndReceiveCorrectRxATCmd("ATWDN2 " + deviceNameString2, correctRxATCmdValue, 3000, RetryTimes))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// 讀取機器的 Device Name
        /// </summary>
        /// <returns></returns>
        public string Brimeto_ATRDN()
        {
            // Reads both parts and joins them; any exception, including a reply shorter than two
            // characters after cleanup, returns an empty string.
            string deviceName = "";
            try
            {
                string name1 = SendAndReceiveATCmd("ATRDN1", correctRxATCmdValue, 3000);
                string name2 = SendAndReceiveATCmd("ATRDN2", correctRxATCmdValue, 3000);

                name1 = RemoveInvisibleCharacters(name1);
                // Once control characters are removed, the last two characters are cut off, which
                // drops a trailing "OK"; for example, "NAME\r\nOK\r\n" becomes "NAMEOK" and then
                // "NAME".
                name1 = name1.Substring(0, name1.Length - 2);

                name2 = RemoveInvisibleCharacters(name2);
                name2 = name2.Substring(0, name2.Length - 2);

                deviceName = (name1 + name2).Replace("\0", "");

                return deviceName;
            }
            catch (Exception)
            {

            }

            return deviceName;
        }

        private string RemoveInvisibleCharacters(String input)
        {
            // Matches the ASCII control characters 0x00 to 0x1F and DEL (0x7F); each match is
            // replaced with nothing.
            string removeInvisibleCharsPattern = @"[\x00-\x1F\x7F]";
            string result = String.Empty;
            string cleanString = System.Text.RegularExpressions.Regex.Replace(input, removeInvisibleCharsPattern, result);
            return cleanString;
        }

        private bool IsSendAndReceiveCorrectRxATCmd(String txATCmd, String correctRxATCmdValue, int timeoutInMS, int retryTimes)
        {
            try
            {
                // Returns true only when the reply contains correctRxATCmdValue; any exception
                // from SendAndReceiveATCmd, including its final timeout or an ERROR reply, becomes
                // false.
                String rxATCmd = SendAndReceiveATCmd(txATCmd, correctRxATCmdValue, timeoutInMS);
                if (rxATCmd.Contains(correctRxATCmdValue))
                    return true;
            }
            catch (Exception)
            {

            }
            return false;
        }


        public override void DisconnectMeter()
        {
            // Clearing bRun first lets both worker threads leave their loops. disconnectBLE
            // contains no await, so it runs to completion before this call returns even though its
            // task is not awaited.
            bRun = false;
            disconnectBLE();
            GC.Collect();
        }

        /// <summary>
        /// Disposes the GATT service and resets conn_FLAG; with no service open, only the flag is
        /// reset.
        /// </summary>
        private async Task disconnectBLE()
        {
            #region IR溫耳溫
            if (MeterService != null)
            {
                MeterService.Dispose();
                MeterService = null;
                GC.Collect(); // Need to clean up the device list  
            }

            conn_FLAG = ConnectBLE_FLAG.none;
            #endregion
        }

        private byte[] ConvertBytes(string sCommand)    //字串to byte
        {
            byte[] bytes;
            // ASCII encoding, so any character outside ASCII is sent as '?'.
            bytes = Encoding.ASCII.GetBytes(sCommand);
            return bytes;
        }

        /// <summary>
        /// SendAndReceiveATCmd compares these against the upper-cased reply, so both must be upper
        /// case to match.
        /// </summary>
        private static string errorRxATCmdValue = "ERROR";
        private static string correctRxATCmdValue = "OK";
        /// <summary>
        /// Makes at most three attempts. Each attempt sends the command, appends newly arrived
        /// RX_data bytes as ASCII text, and returns the text once its upper-case form contains the
        /// stop value. An "ERROR" reply or a timeout ends the attempt, clears RX_data and tries
        /// again; after the third failure the last exception is thrown. The stop value is checked
        /// before "ERROR", so text containing both counts as success.
        /// </summary>
        public string SendAndReceiveATCmd(string txATCmd, string stopValueForRxATCmd, int timeoutInMS)
        {
            Exception failException = null;
            List<byte> rxData = new List<byte>();
            byte[] txBytes = ConvertBytes(txATCmd);
            for (int retryTimes = 0; retryTimes < 3; retryTimes++)
            {
                // The timeout is measured per attempt, so the worst case is about three times
                // timeoutInMS.
                DateTime time1 = DateTime.Now;
                String rxATCmdInString = "";
                try
                {
                    Send(txBytes);

                    while (true)
                    {
                        if (RX_data.Count > 0)
                        {
                            while (RX_data.Count > 0)
                            {
                                byte bb;
                                //取出RX_data中的值
                                if (RX_data.TryDequeue(out bb))
                                {
                                    rxData.Add(bb);
                                }
                            }
                            rxATCmdInString = rxATCmdInString + Encoding.ASCII.GetString(rxData.ToArray());
                            rxData.Clear();
                            if (rxATCmdInString.ToUpper().Contains(stopValueForRxATCmd))
                                return rxATCmdInString;
                            else if (rxATCmdInString.ToUpper().Contains(errorRxATCmdValue))
                                throw new Exception("ATCMD ERROR");
                        }
                        if ((DateTime.Now - time1).TotalMilliseconds > timeoutInMS)
                        {
                            throw new TimeoutException("timeout happen / process time(millisec) : " + (DateTime.Now - time1).TotalMilliseconds);
                        }
                        Thread.Sleep(1);
                    }

                }
                catch (Exception ex)
                {
                    ClearIOBuffer();
                    failException = ex;
                    continue;
                }
            }

            if (failException != null)
                throw failException;

            return null;
        }
        #region SendAndReceive
        /// <summary>
        /// 透過藍芽將byte[]值發送出去,並收到回傳值,回傳值為byte[].
        /// </summary>
        /// <param name="txCmdWithoutLastByteCheckSum"></param>
        /// <param name="rxCmdLength"></param>
        /// <param name="retryTimes"></param>
        /// <returns></returns>
        public override byte[] SendAndReceive(byte[] txCmdWithoutLastByteCheckSum, int rxCmdLength, int retryTimes)
        {
            // Normal mode falls through to the base class exchange. TD3400 mode sends the bytes
            // unchanged and waits for a reply whose first bytes are 0xD0 and 0xC2, followed by a
            // byte equal to the total reply length minus 4.
            switch (eMeterMode)
            {
                case eBLEMeterMode.Normal:
                    break;
                case eBLEMeterMode.TD3400:
                    Exception failException = null;
                    List<byte> rxData = new List<byte>();
                    // Discards at most one stale byte from RX_data before sending.
                    if (RX_data.Count > 0)
                    {
                        byte b;
                        RX_data.TryDequeue(out b);
                    }
                    // retryTimes counts extra attempts, so a value of 2 gives three sends in
                    // total.
                    for (int i = 0; i <= retryTimes; i++)
                    {
                        DateTime time1 = DateTime.Now;
                        try
                        {
                            rxData.Clear();
                            var data = txCmdWithoutLastByteCheckSum;

                            Send(data);

                            while (true)
                            {
                                if (RX_data.Count > 0)
                                {
                                    while (RX_data.Count > 0)
                                    {
                                        byte bb;
                                        //取出RX_data中的值
                                        if (RX_data.TryDequeue(out bb))
                                        {
                                            rxData.Add(bb);
                                            Console.WriteLine(bb);
                                        }

                                    }
                                    byte[] rd = rxData.ToArray();


                                    // Example: a 7-byte reply D0 C2 03 followed by four more bytes
                                    // passes, since 3 equals 7 minus 4. Until that many bytes have
                                    // arrived the test fails, and rxData keeps collecting within
                                    // the attempt.
                                    if (rd.Length >= 3 && rd[0] == 0xD0 && rd[1] == 0xC2 && rd[2] == rd.Length - 4) return rd;
                                }
                                // Each attempt gets the full RxTimeoutInMs; a timeout clears
                                // RX_data before the next try.
                                if ((DateTime.Now - time1).TotalMilliseconds > this.RxTimeoutInMs)
                                {
                                    throw new TimeoutException("timeout happen / process time(millisec) : " + (DateTime.Now - time1).TotalMilliseconds);
                                }
                                Thread.Sleep(1);
                            }

                        }
                        catch (Exception ex)
                        {
                            ClearIOBuffer();
                            failException = ex;
                            continue;
                        }
                    }

                    if (failException != null)
                        throw failException;

                    return null;
            }

            return base.SendAndReceive(txCmdWithoutLastByteCheckSum, rxCmdLength, retryTimes);
        }
        #endregion

        private void ClearIOBuffer()
        {

            // Empties only RX_data; qrowData and the frame queues are left as they are.
            if (RX_data.Count > 0)
            {
                byte bb;

                while (RX_data.TryDequeue(out bb))
                {
                }

            }
        }
        #region send
        /// <summary>
        ///  透過藍芽將byte[]值發送出去.
        /// </summary>
        /// <param name="txCmd"></param>
        public override void Send(byte[] txCmd)
        {

            // Clears pending raw chunks, starts SendCMD, and treats entries taken from
            // ble_struct2DLL as the result. Send_teldalorBus_OK returns; any send-failure or
            // connect-failure code throws; other codes are dropped and the wait goes on. Every
            // exception, including those thrown here, reaches the caller as the same generic
            // message.
            try
            {
                lock (lock1)
                {
                    qrowData.Clear();
                }
                Task.Run(() => SendCMD(txCmd));

                while (true)
                {

                    lock (ble_struct2DLL_Lock)
                    {
                        if (ble_struct2DLL.Count > 0)
                        {
                            BLE_struct blejava = ble_struct2DLL[0];
                            ble_struct2DLL.RemoveAt(0);
                            if (blejava.CMD == BLE_Result.Send_teldalorBus_OK)
                            {
                                return;
                            }
                            else if (blejava.CMD == BLE_Result.Send_teldalorBus_FAIL)
                            {
                                throw new Exception("call Send(...) method fail");
                            }
                            else if (blejava.CMD == BLE_Result.Send_teldalorBus_Exception)
                            {
                                throw new Exception("call Send(...) method fail");
                            }
                            else if (blejava.CMD == BLE_Result.Send_teldalorBus_Null)
                                throw new Exception("call Send(...) method Exception.");
                            else if ((blejava.CMD == BLE_Result.Connect_BLE_FAIL)
                                  || (blejava.CMD == BLE_Result.Connect_BLE_FAIL_Device_miss)
                                  || (blejava.CMD == BLE_Result.Connect_BLE_FAIL_Set_notifications)
                                  || (blejava.CMD == BLE_Result.Connect_BLE_Exception))
                                throw new Exception("call Send(...) method Exception!");

                        }
                    }
                }

            }
            catch
            {
                throw new Exception("call Send(...) method Exception");
            }
        }
        #endregion
        #region Receive
        /// <summary>
        /// 透過藍芽發送byte[]後,等待並從藍芽收到值,回傳值為byte[].
        /// </summary>
        /// <param name="rxCmdLength"></param>
        /// <returns></returns>
        public override byte[] Receive(int rxCmdLength)
        {
            // Uses the connection's RxTimeoutInMs.
            return Receive(rxCmdLength, this.RxTimeoutInMs);
        }

        /// <summary>
        /// 透過藍芽發送byte[]後,等待並從藍芽收到值,回傳值為byte[].
        /// </summary>
        /// <param name="rxCmdLength"></param>
        /// <param name="rxTimeoutInMS"></param>
        /// <returns></returns>
        public override byte[] Receive(int rxCmdLength, int rxTimeoutInMS)
        {
            // Waits for a frame that Analyzing_data posted, meaning one whose second byte is not
            // one of the three event codes. The buffer is rxCmdLength long unless the frame starts
            // 0x51 0xF2; then its length is Data[3] + 6, so Data[3] = 4 gives 10 bytes. A frame
            // longer than the buffer throws ReceiveDataLengthException.
            byte[] txCmd = new byte[rxCmdLength];
            DateTime time1 = DateTime.Now;

            while (true)
            {
                lock (ble_TeldalorBus_Lock)
                {
                    if (ble_struct2DLL_Teldalor.Count > 0)
                    {
                        BLE_struct blejava = ble_struct2DLL_Teldalor[0];
                        ble_struct2DLL_Teldalor.RemoveAt(0);
                        if (blejava.CMD == BLE_Result.Receive_teldalorBus)
                        {
                            if (blejava.teldalor.Data[0] == 0x51 && blejava.teldalor.Data[1] == 0xF2)
                            {
                                // is filter packages. 
                                txCmd = new byte[Convert.ToInt32(blejava.teldalor.Data[3] + 6)];
                            }

                            if (txCmd.Length >= blejava.teldalor.Data.Length)
                            {
                                Array.Copy(blejava.teldalor.Data, txCmd, txCmd.Length);
                            }
                            else throw new ReceiveDataLengthException();
                            break;
                        }
                    }
                }


                // On timeout both result lists are cleared, so stale entries cannot answer a later
                // call.
                if ((DateTime.Now - time1).TotalMilliseconds > rxTimeoutInMS)
                {
                    lock (ble_TeldalorBus_Lock)
                    {
                        ble_struct2DLL_Teldalor.Clear();
                    }
                    lock (ble_struct2DLL_Lock)
                    {
                        ble_struct2DLL.Clear();
                    }
                    throw new TimeoutException("timeout happen / process time(millisec) : " + (DateTime.Now - time1).TotalMilliseconds);

                }
                Thread.Sleep(1);
            }


            return txCmd;
        }
        #endregion
        /// <summary>
        /// Runs on the task that Send starts and reports back only by posting one
        /// Send_teldalorBus_* entry to ble_struct2DLL. The entry is OK after a successful write
        /// with response, FAIL for any other status, Null when no characteristic is available, and
        /// Exception when anything throws.
        /// </summary>
        async Task SendCMD(byte[] bData)
        {
            try
            {
                BLE_struct blejava = new BLE_struct();
                var characteristic = formatCharacteristic;

                switch (_eMeterMode)
                {
                    case eBLEMeterMode.Normal:
                        break;
                    case eBLEMeterMode.TD3400:
                        // In TD3400 mode the write characteristic is looked up in MeterService on
                        // every send and the first match is used; an empty result or a null
                        // MeterService throws and ends as Send_teldalorBus_Exception.
                        var characteristicsResult = await MeterService.GetCharacteristicsForUuidAsync(TD3400_Write_UUID, BluetoothCacheMode.Cached);
                        characteristic = characteristicsResult.Characteristics[0];
                        break;
                }



                if (characteristic == null)
                {
                    blejava.CMD = BLE_Result.Send_teldalorBus_Null;
                    lock (ble_struct2DLL_Lock)
                    {
                        ble_struct2DLL.Add(blejava);
                    }
                    return;
                }
                DataWriter writer = new DataWriter();

                writer.WriteBytes(bData);

                GattCommunicationStatus status1 = GattCommunicationStatus.Unreachable;
                status1 = await characteristic.WriteValueAsync(writer.DetachBuffer(), GattWriteOption.WriteWithResponse);
                if (status1 == GattCommunicationStatus.Success)
                {
                    blejava.CMD = BLE_Result.Send_teldalorBus_OK;
                    lock (ble_struct2DLL_Lock)
                    {
                        ble_struct2DLL.Add(blejava);
                    }
                }
                else
                {
                    blejava.CMD = BLE_Result.Send_teldalorBus_FAIL;
                    lock (ble_struct2DLL_Lock)
                    {
                        ble_struct2DLL.Add(blejava);
                    }
                }

            }
            catch (Exception e1)
            {
                BLE_struct blejava = new BLE_struct();
                blejava.CMD = BLE_Result.Send_teldalorBus_Exception;
                lock (ble_struct2DLL_Lock)
                {
                    ble_struct2DLL.Add(blejava);
                }
            }

        }
        /// <summary>
        /// Worker thread that passes raw chunks from qrowData to cutData one at a time while bRun
        /// is true. It sleeps 1 ms only after a pass that found nothing, so a backlog drains
        /// without pauses. cutData runs while lock1 is held, which holds off
        /// RXCharacteristic_ValueChanged from queuing in the meantime.
        /// </summary>
        void Data_Check(object obj)
        {
            int icount = 0;
            bool bFlag = false;
            while (bRun)
            {
                try
                {
                    if (bFlag == false) Thread.Sleep(1);
                }
                catch (Exception)
                {

                }
                lock (lock1)
                {
                    icount = qrowData.Count;
                }
                if (icount <= 0)
                {
                    bFlag = false;
                    continue;
                }
                bFlag = true;
                lock (lock1)
                {
                    if (qrowData.Count > 0) cutData(qrowData.Dequeue());

                }

            }

            lock (lock1)
            {
                qrowData.Clear();
            }
        }
        /// <summary>
        /// Returns false only when MeterCmdUtil reports a failed last-byte checksum; if the check
        /// itself throws, the frame is accepted.
        /// </summary>
        private bool checkSum(byte[] aTemp)
        {
            try
            {
                if (!MeterCmdUtil.IsDoLastByteCheckSumSuccess(aTemp)) return false;
            }
            catch (Exception)
            {
            }
            return true;
        }
        /// <summary>
        /// Appends the chunk to BeforeData and keeps cutting frames that start with Pack_Head
        /// (0x51) and end one byte after an MD2GW byte (0xA5); that extra byte is the checksum.
        /// Start positions are tried in order and, for each, end positions in order; the first
        /// candidate that passes checkSum is kept. Everything up to and including its checksum byte
        /// is then removed, bytes before the start included. Cutting stops when no candidate
        /// passes, and the rest waits for the next chunk.
        /// </summary>
        private void cutData(byte[] DT)
        {

            if (DT == null) return;

            var packages = new List<byte[]>();

            for (int i = 0; i < DT.Length; i++)
            {
                BeforeData.Add(DT[i]);
            }
            while (BeforeData.Count > 0)
            {
                byte[] byteArray = BeforeData.ToArray();
                var comandCount = new List<int>();
                for (int i = 0; i < byteArray.Length; i++)
                {
                    if (byteArray[i] == Pack_Head) comandCount.Add(i);
                }
                var replyCount = new List<int>();
                for (int i = 0; i < byteArray.Length; i++)
                {
                    if (byteArray[i] == MD2GW) replyCount.Add(i);
                }
                if (comandCount.Count <= 0 || replyCount.Count <= 0)
                {
                    break;
                }
                bool bFlag = false;
                foreach (int iC in comandCount)
                {
                    foreach (int iR in replyCount)
                    {
                        if (iC < iR)
                        {
                            // The byte after 0xA5 must already have arrived; otherwise this end
                            // position is skipped until more data comes.
                            if (iR + 1 < byteArray.Length)
                            {
                                // Example: 0x51 at index 1 and 0xA5 at index 6 give a 7-byte frame
                                // covering indices 1 to 7, and a passing frame removes 8 bytes
                                // from BeforeData.
                                byte[] byteArray1 = new byte[iR - iC + 2];
                                Array.Copy(byteArray, iC, byteArray1, 0, byteArray1.Length);

                                if (checkSum(byteArray1))
                                {
                                    packages.Add(byteArray1);

                                    BeforeData.RemoveRange(0, iR + 2);
                                    bFlag = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (bFlag == true)
                    {
                        break;
                    }
                }
                if (bFlag == false)
                {
                    break;
                }
            }
            // Frames are queued only after cutting ends, in the order they were found.
            foreach (byte[] p in packages)
            {
                Queue_data(p);
            }

        }

        private void Queue_data(byte[] p)
        {
            lock (lock2)
            {
                qrcvdata.Add(p);
            }
        }

        //--------------------Receive from meter
        internal delegate void returnEvent(byte[] tmp);

        internal event returnEvent rtEvent2;

        /// <summary>
        /// These events are raised on the Analyzing_data thread with the whole frame, so routing of
        /// later frames waits until a handler returns.
        /// </summary>
        internal event returnEvent rtEvent_IRWave;
        internal event returnEvent rtEvent_RWave;

        internal event returnEvent MonitoringValueEvent;
        /// <summary>
        /// Worker thread that takes frames from qrcvdata in arrival order and routes them by their
        /// second byte. 0x61 goes to MonitoringValueEvent, 0x60 to rtEvent_IRWave, 0x64 to
        /// rtEvent_RWave, and anything else to ble_struct2DLL_Teldalor for Receive. A frame whose
        /// event has no handler is dropped. Exceptions in a pass, including those thrown by
        /// handlers, are swallowed and the loop continues.
        /// </summary>
        void Analyzing_data(object obj)
        {
            bool flag = false;

            while (bRun)
            {
                try
                {
                    if (flag == false) Thread.Sleep(1);
                }
                catch (Exception)
                {

                }
                try
                {
                    if (qrcvdata.Count <= 0)
                    {
                        flag = false;
                        continue;
                    }

                    flag = true;
                    byte[] temp_data = null;
                    lock (lock2)
                    {
                        temp_data = qrcvdata[0];
                        qrcvdata.RemoveAt(0);
                    }
                    if (temp_data == null)
                    {
                        continue;
                    }
                    // data process
                    if (temp_data[1] == 0x61) //Monitoring
                    {
                        if (MonitoringValueEvent != null) MonitoringValueEvent(temp_data);
                    }
                    else if (temp_data[1] == 0x60) //IR溫耳溫
                    {
                        if (rtEvent_IRWave != null) rtEvent_IRWave(temp_data);
                    }
                    else if (temp_data[1] == 0x64)
                    {
                        if (rtEvent_RWave != null) rtEvent_RWave(temp_data);
                    }
                    else
                    {
                        BLE_struct blejava = new BLE_struct();
                        blejava.CMD = BLE_Result.Receive_teldalorBus;

                        blejava.teldalor.Data = temp_data;

                        lock (ble_TeldalorBus_Lock)
                        {
                            ble_struct2DLL_Teldalor.Add(blejava);

                        }

                    }
                }
                catch (Exception)
                {

                }

            }
            // Frames still queued are discarded when the thread stops.
            lock (lock2)
            {
                qrcvdata.Clear();
            }
        }


        /// <summary>
        /// Notification handler that copies each value twice: byte by byte into RX_data for the
        /// AT-command and TD3400 exchanges, and as one chunk into qrowData for frame cutting. Both
        /// copies hold the same bytes. Errors are swallowed so that one bad notification does not
        /// affect later ones.
        /// </summary>
        private void RXCharacteristic_ValueChanged(GattCharacteristic sender, GattValueChangedEventArgs args)
        {
            try
            {
                // 宣告一個跟來源一樣長度的Byte陣列
                byte[] data;

                // 呼叫提供的方法把來源複製到我們的陣列中
                CryptographicBuffer.CopyToByteArray(args.CharacteristicValue, out data);

                IBuffer buffer = args.CharacteristicValue;
                byte[] data1 = new byte[buffer.Length];
                using (var dataReader = DataReader.FromBuffer(buffer))
                {
                    dataReader.ReadBytes(data1);
                }


                for (int i = 0; i < data.Length; i++)
                {
                    RX_data.Enqueue(data[i]);
                }


                lock (lock1)
                {
                    qrowData.Enqueue(data1);
                }
            }
            catch (Exception)
            {

            }


        }

        /// <summary>
        /// Looks only at paired LE devices, formats the MAC with colons, and matches it as a
        /// case-insensitive substring of a device id. Classification uses the same four service
        /// UUIDs as getMeterType; if none match but the device offers the Teldalor or TD3400
        /// service, the result is BloodPressureMeter_Teldalor. Here the default is None, and errors
        /// from the device lookup are not caught.
        /// </summary>
        public async Task<BLEConnection.eMeterType> FindMeterType(string MAC)
        {
            eMeterType type = eMeterType.None;

            var result1 = await DeviceInformation.FindAllAsync(BluetoothLEDevice.GetDeviceSelectorFromPairingState(true), null, DeviceInformationKind.AssociationEndpoint);




            string bpMAC = MAC;
            // Inserts a colon after every two hex digits: for "001122AABBCC" the insert positions
            // are 2, 5, 8, 11 and 14, which gives "00:11:22:AA:BB:CC".
            for (int i = 0; i < MAC.Length / 2 - 1; i++)
            {
                bpMAC = bpMAC.Insert((3 * i) + 2, ":");
            }
            Console.WriteLine("已配對的藍牙設備:");
            if (result1.Count == 0)
            {
                Console.WriteLine("沒有已配對的藍牙設備。");
                return eMeterType.None;
            }


            var checkSelector = string.Empty;

            foreach (var item in result1)
            {
                Console.WriteLine(string.Format("  名稱: {0}, ID: {1}", item.Name, item.Id));

                try
                {

                    if (item.Id.ToUpper().Contains(bpMAC.ToUpper()))
                    {
                        checkSelector = item.Id;
                        break;
                    }

                }
                catch (Exception ex)
                {
                    Console.WriteLine(string.Format("  處理設備 {0} 時發生錯誤: {1}", item.Name, ex.Message));
                }
            }
            // If no id matched, checkSelector is still empty when it is passed here.
            var device = await BluetoothLEDevice.FromIdAsync(checkSelector);

            if (device != null)
            {
                Console.WriteLine(String.Format("正在檢查裝置: {0}, ID: {1}", device.Name ?? "無名稱", device.DeviceId));

                //尋訪其中的服務
                GattDeviceServicesResult getGattServicesAsyncTaskResult = await device.GetGattServicesAsync(BluetoothCacheMode.Cached);
                if (getGattServicesAsyncTaskResult.Status == GattCommunicationStatus.Success)
                {
                    IReadOnlyList<GattDeviceService> services = getGattServicesAsyncTaskResult.Services;
                    foreach (GattDeviceService service in services)
                    {

                        if (service.Uuid.Equals(Guid.Parse("00001810-0000-1000-8000-00805f9b34fb")))
                        {
                            type = eMeterType.BP;
                            break;
                        }
                        else if (service.Uuid.Equals(Guid.Parse("00001809-0000-1000-8000-00805f9b34fb")))
                        {
                            type = eMeterType.IRT;
                            break;
                        }
                        else if (service.Uuid.Equals(Guid.Parse("00001808-0000-1000-8000-00805f9b34fb")))
                        {
                            type = eMeterType.MP;
                            break;
                        }
                        else if (service.Uuid.Equals(Guid.Parse("0000181D-0000-1000-8000-00805f9b34fb")))
                        {
                            type = eMeterType.BW;
                            break;
                        }
                    }
                    if (type == eMeterType.None && services.Any(s => s.Uuid.Equals(Teldalor_device_UUID) || s.Uuid.Equals(TD3400_device_UUID)))
                        type = eMeterType.BloodPressureMeter_Teldalor;

                }
                else
                {
                    Console.WriteLine(String.Format("無法取得服務: {0}", getGattServicesAsyncTaskResult.Status));
                    type = eMeterType.None;
                }
                // The device is disposed only on this path; a null device needs no cleanup.
                device.Dispose();
                device = null;
            }
            return type;
        }
    }
}
