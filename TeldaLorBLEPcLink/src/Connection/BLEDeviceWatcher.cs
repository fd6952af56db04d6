/*
 * Discovers nearby Bluetooth LE devices through one or both of two Windows mechanisms chosen at
 * construction: an actively scanning advertisement watcher and a DeviceWatcher over association
 * endpoints. The DeviceWatcher path keeps a locked list of unpaired, name-matched devices, raises
 * add and remove events, and records the MAC of each updated endpoint. The advertisement path
 * fills two broadcast lists, but only while a timed collection window is open.
 * getOnLinePairedTeldalorDevice and getUnPairDevice open that window and block until it closes,
 * then look up paired devices by two GATT service UUIDs and intersect with or subtract them by
 * MAC.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using log4net;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.Advertisement;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Devices.Enumeration;
using TeldaLor.BLE_PcLink.Meter;

namespace TeldaLor.BLE_PcLink.Connection
{
    /// 裝置管理類別
    ///   - 提供檢查配對/未配對裝置的方法
    ///   - 提供偵測配對/未配對裝置插拔的事件
    public class BLEDeviceWatcher
    {
        #region FIELDS
        /// <summary>
        /// Guards _UnPairDeviceList across watcher callbacks; because it is static, every instance
        /// shares this one lock.
        /// </summary>
        private static object lock_Unpair = new object();
        /// <summary>
        /// Unpaired devices from the DeviceWatcher, unique by Id; addUnpair fills it, removeUnpair
        /// prunes it and PassiveWatcher clears it on each restart.
        /// </summary>
        private List<TeldalorDevice> _UnPairDeviceList = new List<TeldalorDevice>();
        private DeviceWatcher P_Watcher = null;//(PASSIVE)
        private BluetoothLEAdvertisementWatcher I_Watcher = null;//(INITTIVE)
        /// <summary>
        /// Stays null until FilterDeviceName is assigned; null or an empty list means every device
        /// name is accepted.
        /// </summary>
        private List<String> _filters = null;
        private Guid Teldalor_device_UUID = new Guid("00001523-1212-efde-1523-785feabcd123");// KEY FINDER TELDALOR
        private Guid Teldalor_TD3400_UUID = new Guid("0000FFE0-0000-1000-8000-00805F9B34FB");// TD3400//
        #endregion


        #region PRIVATE PROPERTIES
        /// <summary>
        /// MAC strings taken from DeviceWatcher Updated events, kept without duplicates and locked
        /// on the list itself.
        /// </summary>
        List<String> _OnLineDeviceList = new List<string>();
        #endregion
        
        private int iWaitReplyMS = 1000;

        /// 搜尋設備必須包含的關鍵字，空值表搜尋全部
        public List<String> FilterDeviceName
        {
            get
            {
                return _filters;
            }
            set
            {
                // A fresh list drops null and empty entries, because an empty prefix would match
                // every name through StartsWith. For example {"TD", "", null} is stored as {"TD"}.
                // A null value throws at the foreach.
                List<String> _tmp = new List<String>();
                foreach (String item in value)
                {
                    if (!String.IsNullOrEmpty(item))
                    {
                        _tmp.Add(item);
                    }
                }
                _filters = _tmp;
            }
        }

        /// Scan On-Line Device Timeout(in ms)
        public int OnLineDeivceTimeOut
        {
            get
            {
                return iWaitReplyMS;
            }
            set
            {
                iWaitReplyMS = value;
            }
        }
        #region Bradcast configurution
        /// <summary>
        /// Closes the paired collection window; its Interval is reloaded from _Interval on each
        /// call.
        /// </summary>
        System.Timers.Timer _timerforPair = new System.Timers.Timer();
        /// <summary>
        /// While true, AddDeviceForPair ignores advertisements. getOnLinePairedTeldalorDevice sets
        /// it false to open the window and the Elapsed handler sets it true again; starting true
        /// means nothing is collected before the first call.
        /// </summary>
        bool b_BradcastDeviceList_forPair = true;
        /// <summary>
        /// Devices heard during the paired window; duplicate Ids are allowed here and are removed
        /// later by Distinct_TeldalorList.
        /// </summary>
        List<TeldalorDevice> _BradcastDeviceList_forPair = new List<TeldalorDevice>();

        /// <summary>
        /// Same window scheme, serving getUnPairDevice; it is independent of the paired window, so
        /// both can be open at once.
        /// </summary>
        System.Timers.Timer _timerforUnPair = new System.Timers.Timer();
        bool b_BradcastDeviceList_forUnPair = true;
        List<TeldalorDevice> _BradcastDeviceList_forUnPair = new List<TeldalorDevice>();
        #endregion
        /// <summary>
        /// 搜尋配對設備事件
        /// </summary>
        public event EventHandler<TeldalorDevice> UnpairDeviceAdded;
        internal virtual void OnDeviceAdded(TeldalorDevice e)
        {
            if (UnpairDeviceAdded != null) { UnpairDeviceAdded(this, e); }
        }
        /// <summary>
        /// 搜尋未配對設備事件
        /// </summary>
        public event EventHandler<TeldalorDevice> UnpairDeviceRemoved;
        /// <summary>
        /// Raised for every Removed notification from the current DeviceWatcher, with an empty
        /// Devicename, whether or not the Id was in the list.
        /// </summary>
        internal virtual void OnDeviceRemoved(TeldalorDevice e)
        {
            if (UnpairDeviceRemoved != null) { UnpairDeviceRemoved(this, e); }
        }
        // 週期時間內抓取BroadCast device list
        private double _Interval = 1500;
        /// <summary>
        /// 抓取已配對或未配對During Time
        /// 單位：1)毫秒
        /// </summary>
        public double Waitingdatatime
        {
            // Length of the collection window in milliseconds, default 1500; it is read at each
            // query call, so a change applies to the next call.
            set { this._Interval = value; }
            get { return this._Interval; }

        }
        /// <summary>
        /// Initiative starts the advertisement scan that the broadcast queries depend on; Passive
        /// starts the DeviceWatcher that drives the events and the online list.
        /// </summary>
        public enum eWatchMode { Initiative, Passive, Both };
        /// <summary>
        /// The watchers start inside the constructor, so events can fire before the caller has
        /// subscribed.
        /// </summary>
        public BLEDeviceWatcher(eWatchMode _eWatchMode)
        {
            switch (_eWatchMode)
            {
                case eWatchMode.Initiative:
                    InitiativeWatcher();
                    break;
                case eWatchMode.Passive:
                    PassiveWatcher();
                    break;
                case eWatchMode.Both:
                    InitiativeWatcher();
                    PassiveWatcher();
                    break;
            }
        }
        /// <summary>
        /// Stops both watchers when the object is finalized.
        /// </summary>
        ~BLEDeviceWatcher()
        {
            Stop();
        }
        /// <summary>
        /// Stops whichever watchers exist; their handlers stay attached.
        /// </summary>
        public void Stop()
        {
            Stop_I_Watcher();
            Stop_P_Watcher();
        }
        #region 搜尋未配對設備實做
        /// <summary>
        /// 停止主動式的裝置監控
        /// </summary>
        private void Stop_I_Watcher()
        {
            if (I_Watcher != null)
                I_Watcher.Stop();
        }
        private void InitiativeWatcher()
        {
            // Stopping any previous watcher first keeps a repeated call from leaving an older scan
            // running.
            Stop_I_Watcher();
            // Active scanning requests scan responses, which can carry the local name that
            // DeviceFound requires.
            I_Watcher = new BluetoothLEAdvertisementWatcher() { ScanningMode = BluetoothLEScanningMode.Active };
            // Received fires once a device is heard at -85 dBm or stronger; it counts as out of
            // range only after 2000 ms below -90 dBm, and the 5 dB gap stops flicker near the
            // edge.
            I_Watcher.SignalStrengthFilter.InRangeThresholdInDBm = -85;
            I_Watcher.SignalStrengthFilter.OutOfRangeThresholdInDBm = -90;
            I_Watcher.SignalStrengthFilter.SamplingInterval = TimeSpan.FromMilliseconds(100);
            I_Watcher.SignalStrengthFilter.OutOfRangeTimeout = TimeSpan.FromMilliseconds(2000);
            // The handler is attached before Start so no early advertisement is lost.
            I_Watcher.Received += DeviceFound;
            I_Watcher.Start();
        }
        /// <summary>
        /// 停止被動式的裝置監控
        /// </summary>
        private void Stop_P_Watcher()
        {
            if (P_Watcher != null)
                P_Watcher.Stop();
        }
        /// <summary>
        /// 經由監聽設備變化的事件，搜尋未配對的設備
        /// </summary>
        private void PassiveWatcher()
        {
            Stop_P_Watcher();
            // Requesting these AEP properties makes the DeviceInformation carry pairing, presence
            // and signal data; Unpair_Added reads Pairing.IsPaired.
            String[] requestedProperties = { "System.Devices.Aep.CanPair", "System.Devices.Aep.IsConnected", "System.Devices.Aep.IsPresent", "System.Devices.Aep.IsPaired", "System.Devices.Aep.SignalStrength" };
            // BT_Code: Configuration of DeviceWatcher for all Bluetooth LE devices using a custom AQS query
            P_Watcher = DeviceInformation.CreateWatcher(
                    GetSelector(DeviceSelector.All),
                    requestedProperties,
                        DeviceInformationKind.AssociationEndpoint);

            // Hook up handlers for the watcher events before starting the watcher
            P_Watcher.Added += Unpair_Added;
            P_Watcher.Removed += Unpair_Removed;
            // Updated notifications are the only source for _OnLineDeviceList.
            P_Watcher.Updated += _deviceWatcher_Updated;
            // Cleared under the lock before Start so a restart does not keep entries from the
            // previous watcher.
            lock (lock_Unpair) { _UnPairDeviceList.Clear(); }
            // Start the watcher
            P_Watcher.Start();
        }
        /// <summary>
        /// 取得適當的搜尋類型(配對、未配對、所有設備)
        /// </summary>
        /// <param name="deviceSelector">搜尋類型</param>
        /// <returns>適當的搜尋類型</returns>
        private string GetSelector(DeviceSelector deviceSelector)
        {
            // DeviceSelector.All returns this fixed AQS query; the other two values ask
            // BluetoothLEDevice for a selector by pairing state.
            String aqsAllBluetoothLEDevices = "(System.Devices.Aep.ProtocolId:=\"{bb7bb05e-5972-42b5-94fc-76eaa7084d49}\")";
            switch (deviceSelector)
            {
                case DeviceSelector.PairedOnly:
                    return BluetoothLEDevice.GetDeviceSelectorFromPairingState(true);
                case DeviceSelector.UnpairedOnly:
                    return BluetoothLEDevice.GetDeviceSelectorFromPairingState(false);
                default:
                    return aqsAllBluetoothLEDevices;
            }
        }
        /// <summary>
        /// 發現未配對的裝置
        /// </summary>
        /// <param name="sender">觸發該事件的觀察者物件</param>
        /// <param name="deviceInformation">發現的裝置資料</param>
        private async void Unpair_Added(DeviceWatcher sender, DeviceInformation deviceInformation)
        {
            // Endpoints with an empty name are dropped before the costly FromIdAsync; a null Name
            // passes this test.
            if (deviceInformation.Name == string.Empty) { return; }

            // FromIdAsync can yield null when the endpoint cannot be opened, and the check below
            // skips that case.
            BluetoothLEDevice device = await BluetoothLEDevice.FromIdAsync(deviceInformation.Id);
            if (device != null)
            {
                // The name comes from the opened BluetoothLEDevice, not from DeviceInformation,
                // both for the filter and for the stored record.
                if (IsDeviceCompatible(device.Name))
                {
                    // Comparing the sender makes callbacks from a replaced watcher have no effect.
                    if (sender == P_Watcher)
                    {
                        TeldalorDevice Device = new TeldalorDevice()
                        { bID_from=false , Id = deviceInformation.Id, Devicename = device.Name };
                        // Paired devices are skipped. The event still fires when addUnpair finds a
                        // duplicate Id and does not add it.
                        if (!deviceInformation.Pairing.IsPaired)
                        {
                            addUnpair(Device);
                            OnDeviceAdded(Device);
                        }
                    }
                }
                // Only Id and name are kept, so the device handle is released here.
                device.Dispose();
            }
        }
        /// <summary>
        /// 設備已經失聯
        /// </summary>
        /// <param name="sender">觸發該事件的觀察者物件</param>
        /// <param name="deviceInformationUpdate">離開的裝置資料</param>
        private async void Unpair_Removed(DeviceWatcher sender, DeviceInformationUpdate deviceInformationUpdate)
        {
            // The removal record carries only the Id, which is all removeUnpair needs.
            if (sender == P_Watcher)
            {
                TeldalorDevice Device = new TeldalorDevice()
                { bID_from = false, Id = deviceInformationUpdate.Id, Devicename = "" };
                removeUnpair(Device.Id);
                OnDeviceRemoved(Device);
            }
        }
        /// <summary>
        /// 將未配對裝置的資料紀錄下來
        /// </summary>
        /// <param name="device">搜尋到的設備 deviceInformation(.Id)---BLE API/ Name-bluetoothLEDevice(.Name)</param>
        private void addUnpair(TeldalorDevice device)
        {
            // Nameless records never enter the list.
            if (device.Devicename == null || device.Devicename == string.Empty)
                return;

            lock (lock_Unpair)
            {
                bool contains = false;
                // A linear scan by Id keeps each Id at most once, so the first record seen wins.
                foreach (var p in _UnPairDeviceList)
                {
                    if (p.Id == device.Id)
                    {
                        contains = true;
                        break;
                    }
                }

                if (!contains)
                {
                    _UnPairDeviceList.Add(device);
                }
            }
        }
        private void removeUnpair(String id)
        {
            lock (lock_Unpair)
            {
                // Removes only the first match, and because addUnpair keeps Ids unique there is at
                // most one; an unknown Id leaves the list unchanged.
                for (int i = 0; i < _UnPairDeviceList.Count; i++)
                {
                    if (_UnPairDeviceList[i].Id == id)
                    {
                        _UnPairDeviceList.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        void _deviceWatcher_Updated(DeviceWatcher sender, DeviceInformationUpdate deviceInformationUpdate)
        {
            // Converts the endpoint Id with the unpaired-form parser, so the list holds MACs, not
            // Ids.
            String mac = MeterCmdUtil.find_MAC_Address_for_Unpair(deviceInformationUpdate.Id);
            lock (_OnLineDeviceList)
            {
                if (!_OnLineDeviceList.Contains(mac))
                    _OnLineDeviceList.Add(mac);
            }
        }
        /// <summary>
        /// 若有設定裝置的前綴關鍵字，判斷搜尋的裝置是否包含前綴關鍵字
        /// </summary>
        /// <param name="deviceName">所搜尋到的設備名稱</param>
        /// <returns>結果為True，表包含裝置前綴關鍵字；反之，則無</returns>
        private bool IsDeviceCompatible(string deviceName)
        {
            // Starts true so that, with no filters, every name is accepted.
            bool IsCompatible = true;
            // When filters are set, a null deviceName throws inside ToUpper, and the catch turns
            // that into false.
            try
            {
                if (_filters != null && _filters.Count >= 1)
                {
                    IsCompatible = false;
                    foreach (String item in _filters)
                    {
                        // A case-insensitive prefix test: the filter "td" accepts "TD42" but not
                        // "XTD42". The loop stops at the first match, otherwise the result stays
                        // false.
                        IsCompatible = deviceName.ToUpper().StartsWith(item.ToUpper());
                        if (IsCompatible)
                        { break; }
                    }
                }
            }
            catch { IsCompatible = false; }
            return IsCompatible;
        }
        #endregion
        #region 搜尋已配對設備實做
        /// <summary>
        /// 經由 Guid 去遍歷所有已配對的設備
        /// </summary>
        /// <param name="uuid1">GUID 值</param>
        /// <param name="uuid2">GUID 值</param>
        /// <returns>Aysnc schedule task.</returns>
        public static async Task<List<DeviceInformation>> FindDevicesWithUuidsAsync(Guid uuid1, Guid uuid2)
        {
            // Initialize an empty collection  
            List<DeviceInformation> foundDevices = new List<DeviceInformation>();

            // Call FindAllAsync to iterate through all devices known to the system with the UUID contained in the aqs string in the previous step.
            String deviceSelector = GattDeviceService.GetDeviceSelectorFromUuid(uuid1);
            // Runs one FindAllAsync per UUID, so a device that exposes both services appears twice
            // before the grouping below.
            DeviceInformationCollection tmp = await DeviceInformation.FindAllAsync(deviceSelector);
            foundDevices.AddRange(tmp);

            deviceSelector = GattDeviceService.GetDeviceSelectorFromUuid(uuid2);
            tmp = await DeviceInformation.FindAllAsync(deviceSelector);
            foundDevices.AddRange(tmp);

            // Keeps the first record per Id in order of first appearance: A,B from uuid1 and B,C
            // from uuid2 give A,B,C.
            var ret_foundDevices = foundDevices.GroupBy(d => d.Id).Select(g => g.First()).ToList();
            return ret_foundDevices;
        }
        /// <summary>
        /// 取得）所有已配對的Taidoc設備
        /// </summary>
        /// <returns>搜尋到已配對的所有Taidoc設備</returns>
        public async Task<List<TeldalorDevice>> getPairedTeldalorDevice()
        {
            Guid uuid1 = Teldalor_TD3400_UUID;
            Guid uuid2 = Teldalor_device_UUID;
            List<DeviceInformation> foundDevices = await FindDevicesWithUuidsAsync(uuid1, uuid2);
            List<TeldalorDevice> ret_Device_Lis = new List<TeldalorDevice>();
            for (Int32 i = 0; i < foundDevices.Count; i++)
            {
                // bID_from true marks the Id as coming from paired GATT enumeration, so MAC uses
                // the paired-form parser.
                TeldalorDevice Device = new TeldalorDevice()
                { bID_from = true, Devicename = foundDevices[i].Name, Id = foundDevices[i].Id };

                // The same prefix test as IsDeviceCompatible, repeated inline without its
                // exception handling.
                if (this._filters != null && _filters.Count >= 1)
                {
                    foreach (String item in _filters)
                    {
                        bool compatibleDevice = Device.Devicename.ToUpper().StartsWith(item.ToUpper());
                        if (compatibleDevice)
                        {
                            ret_Device_Lis.Add(Device);
                            break;
                        }
                    }
                }
                else
                    ret_Device_Lis.Add(Device);
            }
            return ret_Device_Lis;
        }
        #endregion
        #region 取得已配對的設備(廣播)
        /// <summary>
        /// Runs on a timer thread, closes the window and stops the timer, so it fires once per
        /// query call.
        /// </summary>
        private void _timerforPair_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            b_BradcastDeviceList_forPair = true;
            _timerforPair.Stop();
        }
        public List<TeldalorDevice> getOnLinePairedTeldalorDevice()
        {

            // Cleared before the window opens, so only advertisements heard during this call
            // count.
            lock (_BradcastDeviceList_forPair) { _BradcastDeviceList_forPair.Clear(); }
            _timerforPair.Interval = _Interval;
            // Removing and then adding keeps exactly one subscription across repeated calls.
            _timerforPair.Elapsed -= _timerforPair_Elapsed;
            _timerforPair.Elapsed += _timerforPair_Elapsed;
            _timerforPair.Start();
            // The calling thread blocks for about one Interval, polling every 10 ms; the default
            // 1500 ms means about 150 polls.
            b_BradcastDeviceList_forPair = false;
            while (!b_BradcastDeviceList_forPair)
                System.Threading.Thread.Sleep(10);

            List<TeldalorDevice> tmp = null;
            bool bWait = true;
            // Runs the async lookup on a pool thread while this thread polls. finally clears bWait
            // even if the lookup throws, leaving tmp null and the result empty.
            System.Threading.Tasks.Task.Run(async () =>
            {
                try { tmp = await getPairedTeldalorDevice(); }
                finally { bWait = false; }
            });
            while (bWait)
            {
                System.Threading.Thread.Sleep(10);
            }
            List<TeldalorDevice> ret_list = new List<TeldalorDevice>();
            List<TeldalorDevice> _dis_BDL_of_P;
            // Takes a deduplicated, name-filtered snapshot under the lock, so later advertisements
            // cannot change it.
            lock (_BradcastDeviceList_forPair) { _dis_BDL_of_P = Distinct_TeldalorList(_BradcastDeviceList_forPair); }

            // Matching is by MAC because paired and broadcast Ids are parsed differently. The
            // broadcast record is returned, with its SignalStrength, and output follows the order
            // of the paired list.
            if (tmp != null && tmp.Count != 0)
            {
                foreach (TeldalorDevice item in tmp)
                {
                    foreach (TeldalorDevice _item in _dis_BDL_of_P)
                    {
                        if (_item.MAC == item.MAC)
                        {
                            ret_list.Add(_item);
                        }
                    }
                }
            }
            return ret_list;
        }
        #endregion
        #region 取得未配對的設備(廣播)
        private void _timerforUnPair_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            b_BradcastDeviceList_forUnPair = true;
            _timerforUnPair.Stop();
        }
        /// <summary>
        /// Uses the same blocking window as the paired query, but returns the advertisers whose MAC
        /// is not among the paired devices.
        /// </summary>
        public List<TeldalorDevice> getUnPairDevice()
        {

            lock (_BradcastDeviceList_forUnPair) { _BradcastDeviceList_forUnPair.Clear(); }
            _timerforUnPair.Interval = _Interval;
            _timerforUnPair.Elapsed -= _timerforUnPair_Elapsed;
            _timerforUnPair.Elapsed += _timerforUnPair_Elapsed;
            _timerforUnPair.Start();
            b_BradcastDeviceList_forUnPair = false;
            while (!b_BradcastDeviceList_forUnPair)
                System.Threading.Thread.Sleep(10);

            List<TeldalorDevice> tmp = null;
            bool bWait = true;

            System.Threading.Tasks.Task.Run(async () =>
            {
                // The paired set is fetched here because it is the set to subtract.
                try { tmp = await getPairedTeldalorDevice(); }// get device_is_paired  
                finally { bWait = false; }
            });
            while (bWait)
            {
                System.Threading.Thread.Sleep(10);
            }
            List<TeldalorDevice> ret_list = new List<TeldalorDevice>();
            List<TeldalorDevice> _dis_BDL_of_P;
            lock (_BradcastDeviceList_forUnPair) { _dis_BDL_of_P = Distinct_TeldalorList(_BradcastDeviceList_forUnPair); }

            // Broadcast A,B,C with B paired gives A,C; if the paired lookup returned nothing or
            // failed, every broadcast device is returned.
            if (tmp != null && tmp.Count != 0)
            {//等待過濾要撿除的Device，得到實際要比對的Device_list=_dis_BDL_of_P
                foreach (TeldalorDevice item in _dis_BDL_of_P)
                {
                    bool paired = false;
                    foreach (var _item in tmp)
                    {
                        if (item.MAC == _item.MAC)
                        {
                            paired = true;
                            break;
                        }
                    }
                    if (!paired)
                        ret_list.Add(item);
                }
            }
            else//沒有需要比對的Device_list, 直接回傳廣播的Device_list
                ret_list.AddRange(_dis_BDL_of_P);
            return ret_list;
        }        
        #endregion
        #region 取得未配對的設備(主動搜尋)
        private void Add2tmp(BluetoothLEDevice device)
        {
            TeldalorDevice _device = new TeldalorDevice() { bID_from = false, Id = device.DeviceInformation.Id, Devicename = device.Name };
        }
        /// <summary>
        /// Only advertisements with a local name are used; each one is offered to both windows,
        /// which decide by their own flags.
        /// </summary>
        private async void DeviceFound(BluetoothLEAdvertisementWatcher watcher, BluetoothLEAdvertisementReceivedEventArgs btAdv)
        {
            if (!String.IsNullOrEmpty(btAdv.Advertisement.LocalName))
            {
                UInt64 ulbtadv = btAdv.BluetoothAddress;
                AddDeviceForPair(ulbtadv, btAdv.RawSignalStrengthInDBm);
                AddDeviceForUnPair(ulbtadv);
            }
        }
        #endregion
        #region 取得 Passive Device list
        private async void AddDeviceForPair(UInt64 btadv, Int16 rawSignalStrengthInDBm)
        {
            // A null result, when the address cannot be opened, is ignored.
            BluetoothLEDevice _device_ = await BluetoothLEDevice.FromBluetoothAddressAsync(btadv);
            if (_device_ == null)
                return;
            // The flag is read after the await, so what counts is whether the window is still open
            // when the lookup completes, not when the advertisement arrived.
            if (!b_BradcastDeviceList_forPair)
            {
                // Signal strength is stored only for the paired list; unpaired records keep 0.
                TeldalorDevice device = new TeldalorDevice() { bID_from = false, Id = _device_.DeviceInformation.Id, Devicename = _device_.Name, SignalStrength = rawSignalStrengthInDBm };
                lock (_BradcastDeviceList_forPair) { this._BradcastDeviceList_forPair.Add(device); }
            }
            _device_.Dispose();
        }
        /// <summary>
        /// Mirrors AddDeviceForPair for the unpaired window, without signal strength; neither path
        /// filters by name, because Distinct_TeldalorList does that later.
        /// </summary>
        private async void AddDeviceForUnPair(UInt64 btadv)
        {
            BluetoothLEDevice _device = await BluetoothLEDevice.FromBluetoothAddressAsync(btadv);
            if (_device == null)
                return;
            if (!b_BradcastDeviceList_forUnPair)
            {
                TeldalorDevice device = new TeldalorDevice() { bID_from = false, Id = _device.DeviceInformation.Id, Devicename = _device.Name };
                lock (_BradcastDeviceList_forUnPair) { this._BradcastDeviceList_forUnPair.Add(device); }
            }
            _device.Dispose();
        }
        #endregion
        #region DIstinct
            /// <summary>
            ///  有時候搜到的List含有重複ID的Taidoc_Device
            ///  → 有不確定的Log會寫到該List重複所搜到的BLE_device
            ///  → 所以透過Linq指令將List進行Select(Distinct).ToList 
            /// </summary>
            /// <param name="_Source">BLE_Device_list</param>
            /// <returns>結果為剔除重複的BLE_Device_list</returns>
        private List<TeldalorDevice> Distinct_TeldalorList(List<TeldalorDevice> _Source)
        {
            var query = from s in _Source

                        select s;
            // Keeps the first record per Id: A(-60), A(-70), B gives A(-60), B.
            var result = query.GroupBy(x => x.Id).Select(y => y.First());
            List<TeldalorDevice> Tmp_Device_list_Distinct = result.ToList();


            // 剔除掉非Taidoc的裝置
            List<TeldalorDevice> result_1 = new List<TeldalorDevice>();
            foreach (var item in Tmp_Device_list_Distinct)
            {
                // The name filter is applied here because the broadcast path adds devices
                // unfiltered.
                if (this.IsDeviceCompatible(item.Devicename))
                {
                    result_1.Add(item);
                }
            }
            return result_1;
        }
        #endregion
        #region device clase for Teldalor
        /// <summary>
        /// Record shared by both discovery paths; Id and bID_from are internal, so callers identify
        /// devices by name and MAC.
        /// </summary>
        public class TeldalorDevice
        {
            public Int16 SignalStrength { get; set; }
            internal String Id;
            public String Devicename { get; set; }
            /// <summary>
            /// Computed on each read from Id, with bID_from choosing the parser. True means the Id
            /// came from paired GATT enumeration; false means a DeviceWatcher or advertisement
            /// source.
            /// </summary>
            public String MAC
            {
                get
                {
                    if (bID_from)
                        return MeterCmdUtil.find_MAC_Address_for_Pair(Id);
                    else
                        return MeterCmdUtil.find_MAC_Address_for_Unpair(Id);
                }
            }
            internal bool bID_from = false;
        }
        #endregion
        /// <summary>
        /// Chooses the AQS string that GetSelector returns.
        /// </summary>
        private enum DeviceSelector { All, PairedOnly, UnpairedOnly }
    };
}
