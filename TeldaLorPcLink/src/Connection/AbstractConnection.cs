/*
 * Base for meter links that turns a transport's raw Send, Receive and ClearIOBuffer into framed
 * request and reply exchanges with validation and retries, and into meter queries such as the
 * alive probes and the info read. A subclass supplies the transport, and every helper here follows
 * the same path: its Send, then its Receive for a fixed reply length, then checks on the reply. A
 * background listener thread calls the subclass's ConnectMeter until it succeeds, passes the
 * connection to a callback and then calls DisconnectMeter. StartListenMeter, StopListenMeter and
 * the worker share the stop flag and the thread field. HID discovery methods scan enumerated
 * devices for known vendor and product pairs with 64-byte input reports.
 */
using TeldaLor.PcLink.Meter;
using System;
using System.Collections.Generic;
using TeldaLor.PcLink.Exceptions;
using TeldaLor.PcLink.Meter.Record;
using System.Threading;
using System.Reflection;
using log4net;
using System.IO.Ports;

namespace TeldaLor.PcLink.Connection
{
    /// <summary>
    /// 도 수계와 도그의 통신연결을 관리하는 도구 클래스이다.
    /// </summary>
    public abstract class AbstractConnection
    {
        #region 通訊端子的編碼時間以及接收時間
        /// <summary>
        /// Subclass Send reads these per-byte and per-command sleeps. With the defaults, an 8-byte
        /// command in RS232Connection.Send waits at least 8 × 10 + 100 = 180 ms before the reply is
        /// read.
        /// </summary>
        private int txOneByteDelayInMs = 10;    //傳送端子的編碼時間
        private int rxOneByteDelayInMs = 1;     //接收端子的時間
        private int txCommandDelayInMs = 100;   //傳送指令封包後，到接收指令封包之間的delay
        /// <summary>
        /// Subclass Receive overloads that take no explicit timeout wait this many milliseconds
        /// before throwing. RS232Connection also copies it into the serial port's ReadTimeout at
        /// construction.
        /// </summary>
        private int rxTimeoutInMS = 2000;
        #endregion

        /// <summary>
        /// The two-argument SendAndReceive uses this as its total number of attempts, not extra
        /// retries, so 3 means at most three sends.
        /// </summary>
        private int retryTimes = 3;

        /// <summary>
        /// protected constructor
        /// </summary>
        protected AbstractConnection() { }
        #region member properties


        public int TxOneByteDelayInMs
        {
            get { return this.txOneByteDelayInMs; }
            set { this.txOneByteDelayInMs = value; }
        }

        public int RxOneByteDelayInMs
        {
            get { return this.rxOneByteDelayInMs; }
            set { this.rxOneByteDelayInMs = value; }
        }
        public int TxCommandDelayInMs
        {
            get { return this.txCommandDelayInMs; }
            set { this.txCommandDelayInMs = value; }
        }
        /// <summary>
        /// Virtual so a subclass can supply its own timeout; the base setter only stores the value
        /// and changes no port setting.
        /// </summary>
        public virtual int RxTimeoutInMs
        {
            get { return this.rxTimeoutInMS; }
            set { this.rxTimeoutInMS = value; }
        }

        public int RetryTimes
        {
            get { return this.retryTimes; }
            set { this.retryTimes = value; }
        }

        #endregion



        #region listen meter

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// StartListenMeter and StopListenMeter set the flag to ask the worker to stop, and the
        /// worker sets it itself once a meter connects.
        /// </summary>
        private Thread meterListener;
        private bool isStopMeterListener;

        /// <summary>
        /// Stops any earlier listener by raising the flag and polling every 50 ms until that thread
        /// has ended, then clears the flag and starts a fresh worker with the callback as its
        /// argument. The lock keeps concurrent start and stop calls from interleaving; the worker
        /// itself does not take this lock.
        /// </summary>
        public void StartListenMeter(MeterIsConnectedCallback meterIsConnectedCallback)
        {
            lock (this)
            {
                isStopMeterListener = true;
                while (meterListener != null && meterListener.IsAlive)
                {
                    Thread.Sleep(50);
                }
                isStopMeterListener = false;

                meterListener = new Thread(new ParameterizedThreadStart(ListenerTask));
                // Background, so an unfinished listener does not keep the process alive at exit.
                meterListener.IsBackground = true;
                meterListener.Start(meterIsConnectedCallback);
            }
        }

        /// <summary>
        /// Each pass calls ConnectMeter; on true it sets the stop flag, invokes the callback, then
        /// calls DisconnectMeter and exits. Exceptions from ConnectMeter or the callback are only
        /// logged, and a failed attempt waits 3 s before the next pass.
        /// </summary>
        private void ListenerTask(object obj)
        {
            log.Debug("start meterListener thread");

            MeterIsConnectedCallback callback=(MeterIsConnectedCallback)obj;

            while (!isStopMeterListener)
            {
                if (isStopMeterListener)
                {
                    try
                    {
                        DisconnectMeter();
                    }
                    catch (Exception ex1)
                    {
                        log.Debug(ex1.Message);
                    }
                    break;
                }

                try
                {
                    // The flag is set before the callback runs, so the loop still ends after this
                    // pass if the callback throws; the catch logs the exception and the disconnect
                    // below still runs.
                    if (ConnectMeter())
                    {
                        isStopMeterListener = true;
                        callback(this);
                    }
                }
                catch (Exception ex)
                {
                    log.Debug(ex.Message);
                }

                // Reached after a successful connect and also after StopListenMeter raised the
                // flag during this pass. In both cases the subclass's DisconnectMeter runs once
                // before the thread ends, and its errors are only logged.
                if (isStopMeterListener)
                {
                    try
                    {
                        DisconnectMeter();
                    }
                    catch (Exception ex2)
                    {
                        log.Debug(ex2.Message);
                    }
                    break;
                }

                Thread.Sleep(3000);
            }
            log.Debug("stop meterListener thread");
        }

        /// <summary>
        /// Raises the flag and blocks, polling every 50 ms, until the worker has ended. A worker in
        /// its 3 s sleep or inside ConnectMeter is not interrupted, so this call can take that
        /// long.
        /// </summary>
        public void StopListenMeter()
        {
            lock (this)
            {
                isStopMeterListener = true;
                while (meterListener != null && meterListener.IsAlive)
                {
                    Thread.Sleep(50);
                }
            }
        }
        #endregion

        /// <summary>
        /// Sends the 7-byte frame exactly as written, with no checksum appended, and expects a
        /// 7-byte reply. If every attempt fails, the result is false rather than an exception.
        /// </summary>
        protected bool IsMeterAliveNoChecksum(int retryTimes)
        {
            try
            {
                SendAndReceiveNoChecksum(new byte[] { 0x51, 0x22, 0x00, 0x00, 0x00, 0x00, 0xa3}, 7, retryTimes);//0x22 noCheckSum                
                return true;
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Reads an 8-byte reply using the default attempt count. The version is byte 3 then byte 2
        /// as two-digit hex, so 0x05 and 0x01 give "0105"; the machine type is the character 0x40
        /// plus byte 4, so 1 gives "A"; the identity is byte 5. Any failure is logged and null is
        /// returned.
        /// </summary>
        public MeterInfo GetMeterInfo()
        {
            MeterInfo info = null;
            try
            {
                byte[] data = SendAndReceive(new byte[] { 0x51, 0x24, 0x00, 0x00, 0x00, 0x00, 0xa3 }, 8);
                string version = String.Format("{0:X2}", data[3]) + String.Format("{0:X2}", data[2]);
                string machineType = System.Convert.ToChar(0x40+data[4]) + "";
                int machineIndentity = data[5];
                info = new MeterInfo(version, machineType, machineIndentity);
                return info;
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// SendAndReceive appends the checksum byte and expects an 8-byte reply; failure on every
        /// attempt becomes false. IsMeterAlive0x24 does the same with a different second byte,
        /// which is the byte the reply must echo.
        /// </summary>
        protected bool IsMeterAlive(int retryTimes)
        {
            try
            {
                SendAndReceive(new byte[] { 0x51, 0x22, 0x00, 0x00, 0x00, 0x00, 0xa3 }, 8, retryTimes);
                return true;
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
            }
            return false;
        }

        protected bool IsMeterAlive0x24(int retryTimes)
        {
            try
            {
                SendAndReceive(new byte[] { 0x51, 0x24, 0x00, 0x00, 0x00, 0x00, 0xa3 }, 8, retryTimes);
                return true;
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
            }
            return false;
        }


        /// <summary>
        /// Appends a checksum byte, then on each attempt sends and reads exactly rxCmdLength bytes.
        /// The reply must pass the checksum test, repeat the command's second byte and have 0xa5
        /// just before its last byte. A failed attempt clears the port buffers, and after
        /// retryTimes failures the last exception is rethrown. Example: retryTimes 3 with three
        /// timeouts sends the command three times and rethrows the third TimeoutException.
        /// </summary>
        public virtual  byte[] SendAndReceive(byte[] txCmdWithoutLastByteCheckSum, int rxCmdLength, int retryTimes) 
        {
            Exception ex = null;
            byte[] txCmd = PcLink.Meter.MeterCmdUtil.AppendOneByteCheckSumToCmd(txCmdWithoutLastByteCheckSum);

            byte[] rxCmd = null;
            for (int i = 0; i < retryTimes; )
            {
                try
                {
                    Send(txCmd);
                    // Console trace of each frame as hyphen-separated hex, stamped with a 12-hour
                    // clock time.
                    if(null!=txCmd) Console.WriteLine(DateTime.Now.ToString("hh:mm:ss.FFF")+" TX:"+BitConverter.ToString(txCmd));


                    rxCmd = Receive(rxCmdLength);
                    if (null != rxCmd) Console.WriteLine(DateTime.Now.ToString("hh:mm:ss.FFF") + " RX:" + BitConverter.ToString(rxCmd));

                    if (!MeterCmdUtil.IsDoLastByteCheckSumSuccess(rxCmd)) { throw new CheckSumException(); }
                    if (rxCmd != null && (rxCmd[1] != txCmd[1] || rxCmd[rxCmd.Length - 2] != 0xa5)) { throw new MeterCommandException(); }

                    return rxCmd;
                }
                catch (Exception tmpEx)
                {
                    this.ClearIOBuffer();
                    rxCmd = null;
                    ex = tmpEx;
                }
                i++;
            }
            throw ex;
        }


        /// <summary>
        /// Same retry loop as SendAndReceive, but txCmd is sent unchanged, no checksum is tested,
        /// and the last reply byte, not the one before it, must be 0xa5.
        /// </summary>
        public byte[] SendAndReceiveNoChecksum(byte[] txCmd, int rxCmdLength, int retryTimes)
        {

            Exception ex = null;


            byte[] rxCmd = null;
            for (int i = 0; i < retryTimes; )
            {
                try
                {
                    Send(txCmd);

                    rxCmd = Receive(rxCmdLength);

                    if (rxCmd[1] != txCmd[1] || rxCmd[rxCmd.Length - 1] != 0xa5) { throw new MeterCommandException(); }

                    return rxCmd;
                }
                catch (Exception tmpEx)
                {
                    this.ClearIOBuffer();
                    ex = tmpEx;
                }
                i++;
            }
            throw ex;
        }

        /// <summary>
        /// 傳送指令並且接收response.
        /// </summary>
        /// <param name="txCmdWithoutLastByteCheckSum">最後一個 check sum byte 要空下來不填</param>
        /// <returns></returns>
        public byte[] SendAndReceive(byte[] txCmdWithoutLastByteCheckSum, int rxCmdLength)
        {
            return SendAndReceive(txCmdWithoutLastByteCheckSum, rxCmdLength, this.retryTimes);
        }


        /// <summary>
        /// Text exchange with no validation or retry: one Send of the string, then whatever the
        /// subclass's text Receive returns.
        /// </summary>
        public string SendAndReceive(string txCmd)
        {
            Send(txCmd);
            return Receive();
        }
        /// <summary>
        /// Vendor and product id pairs matched against enumerated HID devices. The first three
        /// pairs each map to an HIDConnectWay value, while the STStringVID/STStringPID pair is only
        /// listed by HidDevice.
        /// </summary>
        private UInt16 SonixVID = 0xC45;
        private UInt16 SonixPID = 0x7D13;

        private UInt16 SiliconLabVID = 0x10C4;
        private UInt16 SiliconLabPID = 0xEA80;

        private UInt16 STVID = 0x255A;
        private UInt16 STPID = 0x4FFF;

        private UInt16 STStringVID = 0x2047;
        private UInt16 STStringPID = 0x86D;

        public struct DeviceInfo
        {
            public string DeviceName;
            public string DevicePath;
            public ushort MeterVID;
            public ushort MeterPID;
        }
        public enum HIDConnectWay
        {
            STHID,
            SiliconLabHID,
            SonixHID,
            NoDefine
        }
        /// <summary>
        /// 獲得裝置的連接方式（STHID or Sonix）及設備信息
        /// </summary>
        public HIDConnectWay HIDDeviceConnectWay(out ushort meterVID, out ushort meterPID)
        {
            // The device list built by the other overload is discarded here; only the connect way
            // and the ids are returned.
            List<DeviceInfo> hidDeviceList=new List<DeviceInfo>();
            return HIDDeviceConnectWay(out hidDeviceList,out meterVID, out meterPID );
        }
        /// <summary>
        /// 獲得裝置的連接方式（STHID or Sonix）及設備信息
        /// </summary>
        public HIDConnectWay HIDDeviceConnectWay(out List<DeviceInfo> HidDeviceList, out ushort meterVID,out ushort meterPID)
        {
            // Walks the devices in order and stops at the first one whose pair matches a
            // connect-way pair and whose input report is 64 bytes. A device with a matching pair
            // but another report length is skipped. With no hit the result is NoDefine and both
            // ids stay 0. HidDevice fills the out list separately, under its own rules.
            HidDeviceMgr mgr = new HidDeviceMgr(); 
            HidDeviceInfo[] deviceList =mgr.GetDeviceList();

            HIDConnectWay hidWay = HIDConnectWay.NoDefine;
            meterVID = 0;
            meterPID = 0;
            int DeiviceIndex = 0;
            
            HidDeviceList = HidDevice(deviceList, mgr);

            for (int i = 0; i < deviceList.Length; i++)
            {
                
                if (deviceList[i].ProductID == SonixPID && deviceList[i].VendorID == SonixVID)
                {
                    DeiviceIndex = i;
                    if (HIDReportLengthCheck(mgr, DeiviceIndex))
                    {
                        hidWay = HIDConnectWay.SonixHID;
                        meterPID = SonixPID;
                        meterVID = SonixVID;
                        
                        break;
                    }

                }
                else if (deviceList[i].ProductID == SiliconLabPID && deviceList[i].VendorID == SiliconLabVID)
                {                    
                    DeiviceIndex = i;
                    if (HIDReportLengthCheck(mgr, DeiviceIndex))
                    {
                        hidWay = HIDConnectWay.SiliconLabHID;
                        meterPID = SiliconLabPID;
                        meterVID = SiliconLabVID;
                        
                        break;
                    }
                }
                else if (deviceList[i].ProductID == STPID && deviceList[i].VendorID == STVID)
                {
                    DeiviceIndex = i;
                    if (HIDReportLengthCheck(mgr, DeiviceIndex))
                    {
                        hidWay = HIDConnectWay.STHID;
                        meterPID = STPID;
                        meterVID = STVID;
                        
                        break;
                    }                    
                }
                else
                    hidWay = HIDConnectWay.NoDefine;
            }

            return hidWay;

        }
        /// <summary>
        /// 檢查Report長度
        /// </summary>
        private bool HIDReportLengthCheck(HidDeviceMgr mgr, int index)
        {
            // InputReportLength must be exactly 64; index is the position in the array that this
            // manager's GetDeviceList returned.
            HidDevice device = mgr.TargetDevice(index);
            if (device.InputReportLength == 64)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 獲取HID設備串列
        /// </summary>
        private List<DeviceInfo> HidDevice(HidDeviceInfo[] infos, HidDeviceMgr mgr)
        {
            // Adds a DeviceInfo for each device matching any of the four pairs. Because of how the
            // condition is grouped, only the SonixVID/SonixPID pair must also pass the 64-byte
            // check, though the check runs for every device. deviceIndex counts every entry,
            // matched or not, so it stays aligned with the manager's list.
            List<DeviceInfo> deviceInfos = new List<DeviceInfo>();
            int deviceIndex = 0;
            foreach (HidDeviceInfo info in infos)
            {
                //增加sonix
                if ((HIDReportLengthCheck(mgr, deviceIndex) && (info.ProductID == SonixPID && info.VendorID == SonixVID)) || (info.ProductID == SiliconLabPID && info.VendorID == SiliconLabVID) || (info.ProductID == STPID && info.VendorID == STVID) || (info.ProductID == STStringPID && info.VendorID == STStringVID))
                {
                    DeviceInfo tmpInfo = new DeviceInfo {
                        DeviceName = info.DeviceName,
                        DevicePath = info.DevicePath,
                        MeterPID = info.ProductID,
                        MeterVID = info.VendorID
                    };
                    deviceInfos.Add(tmpInfo);
                }
                deviceIndex++;
            }
            return deviceInfos;
        }
        #region abstract methods
        /// <summary>
        /// 检查计测器的状态。
        /// </summary>
        /// <returns>true(成功)/false(不成功)</returns>
        public abstract bool ConnectMeter();

        public abstract void DisconnectMeter();
        public abstract void DisconnectBluetooth();

        public abstract void Send(byte[] txCmd);
        public abstract void Send(string txCmd);


        public abstract byte[] Receive(int rxCmdLength);
        public abstract string Receive();
        public abstract byte[] Receive(int rxCmdLength, int rxTimeoutInMS);
        /// <summary>
        /// Both SendAndReceive loops call this after each failed attempt, before the next send.
        /// </summary>
        protected abstract void ClearIOBuffer();

        #endregion



    }
}
