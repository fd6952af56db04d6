/*
 * Drives a serial-attached Bluetooth module with text AT commands, and also exchanges binary meter
 * frames once a link is up. The constructor opens the port. ConnectMeter then checks the module
 * with AT and dials the stored MAC with ATD, after which Send and Receive carry raw meter bytes.
 * DisconnectMeter switches back to command mode with "+++AT", sends ATH and closes the port. Every
 * AT helper goes through one of two send/receive loops. These loops share the port and the logMsg
 * trace, and each timeout they use comes from the per-command millisecond fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using TeldaLor.PcLink.Exceptions;
using TeldaLor.PcLink.Meter;
using log4net;

namespace TeldaLor.PcLink.Connection
{
    public class BLEConnection:AbstractConnection
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(BLEConnection));
        
        //for debug
        private string logMsg = "";

        /// <summary>
        /// Reply text that makes SendAndReceiveATCmd stop and throw, unless the expected stop value
        /// is also present in the received text.
        /// </summary>
        static string errorRxATCmdValue = "ERROR";
        /// <summary>
        /// Stop value that every AT helper in this class passes to the send/receive loops as the
        /// success marker.
        /// </summary>
        static string correctRxATCmdValue = "OK";

        #region AT Command Timeout Value
        /// <summary>
        /// Per-command wait limits in milliseconds, each passed to one send/receive loop. The
        /// internal properties below let other code in the assembly change them, and ATTOUT
        /// rewrites the ATBINQ one when it succeeds.
        /// </summary>
        private int timeoutForAT = 1000;
        private int timeoutForATBINQ = 5000;
        private int timeoutForATD = 5000;
        private int timeoutForATH = 5000;

        private int timeoutForATWBR = 3000;
        private int timeoutForATRBR = 3000;

        private int timeoutForATWDN = 3000;
        private int timeoutForATRDN = 3000;

        private int timeoutForATS307 = 3000;

        private int timeoutForATRV = 3000;
        private int timeoutForATRVP = 3000;

        private int _timeoutForATWLED = 1000;
        private int _timeoutForATRLED = 1000;

        private int _timeoutForATWPOD = 1000;
        private int _timeoutForATRPOD = 1000;
        #endregion

        #region Baud Rate
        /// <summary>
        /// The enum values are not bit rates. They are the codes that ATWBR sends as two hex digits
        /// and that ATRBR maps back, so 10 becomes "0A" and 5 becomes "05".
        /// </summary>
        public enum BaudRateEnum : byte
        {
            BR115200 = 10,
            BR19200 = 5,
            BR9600 = 3,
            BR4800 = 2,
        }
        #endregion

        #region LED Status
        /// <summary>
        /// ATWLED sends the numeric value of this enum as decimal text, and ATRLED parses it back
        /// from the first two characters of the reply.
        /// </summary>
        public enum LEDEnum : byte
        {
            NotSet = 0,
            AdvertisingOn = 1,
            ConnectedOn = 2,
            Both = 3,
        }
        #endregion

        #region POD Status
        /// <summary>
        /// ATWPOD writes the numeric value as "0" or "1", and ATRPOD parses the first two reply
        /// characters back into this type.
        /// </summary>
        public enum PODEnum : byte
        {
            False = 0,
            True = 1,
        }
        #endregion

        private SerialPort serialPort;
        /// <summary>
        /// ConnectMeter requires exactly 12 characters here and sends them unchanged after "ATD ".
        /// </summary>
        private string macAddress;//12位元的BlueTooth模組MAC Address

        /// <summary>
        /// Opens the port right away at 8 data bits, no parity and one stop bit. The port name is
        /// uppercased, and the integer value of baudRate is used directly as the bit rate.
        /// </summary>
        public BLEConnection(string portName, BaudRateType baudRate)
        {
            try
            {
                this.serialPort = new SerialPort(portName.ToUpper()
                                                  , (int) baudRate
                                                  , Parity.None
                                                  , 8
                                                  , StopBits.One);
                this.serialPort.Open();
            }
            catch (Exception ex)
            {
                // Only the message of the underlying failure is kept in the wrapped exception, not
                // the original exception object.
                throw new CreateConnectionException(ex.Message);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="macAddress">12位元的BlueTooth模組MAC Address</param>
        /// <param name="portName"></param>
        public BLEConnection(string macAddress, string portName, BaudRateType baudRate)
            : this(portName, baudRate)
        {
            // The MAC is stored without any checks here; its length is only checked later, in
            // ConnectMeter.
            this.MACAddress = macAddress;
        }

        public string MACAddress
        {
            get { return this.macAddress; }
            set { this.macAddress = value; }
        }

        #region AT Command Timeout Property

        /// <summary>
        /// These are internal accessors for the timeout fields above. Changing one affects every
        /// later call of the matching AT helper on this instance.
        /// </summary>
        internal int TimeoutForAT
        {
            get { return timeoutForAT; }
            set { timeoutForAT = value; }
        }

        internal int TimeoutForATBINQ
        {
            get { return timeoutForATBINQ; }
            set { timeoutForATBINQ = value; }
        }

        internal int TimeoutForATD
        {
            get { return timeoutForATD; }
            set { timeoutForATD = value; }
        }

        internal int TimeoutForATH
        {
            get { return timeoutForATH; }
            set { timeoutForATH = value; }
        }

        internal int TimeoutForATWBR
        {
            get { return timeoutForATWBR; }
            set { timeoutForATWBR = value; }
        }

        internal int TimeoutForATRBR
        {
            get { return timeoutForATRBR; }
            set { timeoutForATRBR = value; }
        }

        internal int TimeoutForATWDN
        {
            get { return timeoutForATWDN; }
            set { timeoutForATWDN = value; }
        }

        internal int TimeoutForATRDN
        {
            get { return timeoutForATRDN; }
            set { timeoutForATRDN = value; }
        }
        
        internal int TimeoutForATS307
        {
            get { return timeoutForATS307; }
            set { timeoutForATS307 = value; }
        }

        internal int TimeoutForATRV
        {
            get { return timeoutForATRV; }
            set { timeoutForATRV = value; }
        }

        internal int TimeoutForATRVP
        {
            get { return timeoutForATRVP; }
            set { timeoutForATRVP = value; }
        }

        internal int TimeoutForATRLED
        {
            get { return _timeoutForATRLED; }
            set { _timeoutForATRLED = value; }
        }

        internal int TimeoutForATWLED
        {
            get { return _timeoutForATWLED; }
            set { _timeoutForATWLED = value; }
        }

        internal int TimeoutForATWPOD
        {
            get { return _timeoutForATWPOD; }
            set { _timeoutForATWPOD = value; }
        }

        internal int TimeoutForATRPOD
        {
            get { return _timeoutForATRPOD; }
            set { _timeoutForATRPOD = value; }
        }
        #endregion

        /// <summary>
        /// Returns false when AT or ATD does not get an OK in time, and leaves the port open in
        /// that case. Only a thrown exception closes the port.
        /// </summary>
        public override bool ConnectMeter()
        {
            bool success = false;
            try
            {
                // A MAC of any length other than 12 throws before anything is sent, and the catch
                // below closes the port and rethrows.
                if (macAddress.Length != 12)
                {
                    throw new ConnectToMeterException("Wrong MAC address");
                }
                // Reopens a port that Close shut earlier, so the same instance can connect again
                // after a disconnect or a failure.
                if (!this.serialPort.IsOpen)
                    this.serialPort.Open();

                // The && means ATD is sent only after the module has answered the plain AT with
                // OK.
                success = AT()
                          &&
                          ATD(this.MACAddress);

                return success;
            }
            catch (Exception ex)
            {
                // Closes the port before rethrowing, so a failed connect leaves no port held open.
                this.Close();
                throw ex;
            }
        }

        #region AT Command

        /// <summary>
        /// 送一個AT Command，等待一個特定的值回來
        /// </summary>
        /// <param name="txATCmd">送的AT Command</param>
        /// <param name="correctRxATCmdValue">等__藍牙模組_回應__的值</param>
        /// <returns></returns>
        private bool IsSendAndReceiveCorrectRxATCmd(string txATCmd, string correctRxATCmdValue, int timeoutInMS)
        {
            // Every exception, including an ERROR reply or a timeout thrown by
            // SendAndReceiveATCmd, is logged at debug level and turned into false. Callers
            // therefore only ever see success or failure.
            try
            {
                string getMsg = this.SendAndReceiveATCmd(txATCmd, correctRxATCmdValue,timeoutInMS);

                if (getMsg.Contains(correctRxATCmdValue))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 送一個AT Command，等待timeout，傳回timeout期間所接收的資料
        /// </summary>
        /// <param name="txATCmd">送的AT Command</param>
        /// <returns>timeout期間內接收到的資料</returns>
        private string SendAndReceiveATCmdContinue(string txATCmd, int timeoutInMS)
        {
            // Has no stop value and keeps reading until the timeout has passed, so it always takes
            // the full timeout. It then returns everything it received, which may be an empty
            // string. ATBINQ uses it because the number of scan replies is not known in advance.
            StringBuilder rxATCmd = new StringBuilder();
            char[] recBuffChars = null;
            DateTime dtStart = DateTime.Now;
            // logMsg holds only the trace of the latest exchange, because each send/receive loop
            // clears it first. Callers that need two traces copy it out between calls.
            this.logMsg = "";

            try
            {
                this.logMsg += DateTime.Now.ToString("hh:mm:ss") + "send:" + txATCmd + "\r\n";
                this.serialPort.Write(txATCmd);

                while (true)
                {
                    if (this.serialPort.BytesToRead > 0)
                    {
                        // The buffer is sized to the bytes waiting right now. Only the count that
                        // Read actually returns is appended.
                        recBuffChars = new char[this.serialPort.BytesToRead];
                        int readCount = this.serialPort.Read(recBuffChars, 0, recBuffChars.Length);
                        rxATCmd.Append(recBuffChars, 0, readCount);
                    }

                    // The timeout is checked after each read attempt, so bytes that arrive just
                    // before the limit are still included. The loop polls without sleeping in
                    // between.
                    if ((DateTime.Now - dtStart).TotalMilliseconds > timeoutInMS)
                    {
                        #region Debug
                        this.logMsg += DateTime.Now.ToString("hh:mm:ss") + "rec: " + rxATCmd + "\r\n";
                        #endregion
                        return rxATCmd.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                logMsg += ex.Message;
                // Leftover input and output are discarded before rethrowing, so the next command
                // does not pick up part of this exchange.
                this.ClearIOBuffer();
                throw ex;
            }
        }

        /// <summary>
        /// 送一個AT Command，等待一個特定的值回來
        /// </summary>
        /// <param name="txATCmd">送的AT Command</param>
        /// <param name="timeoutInMS">timeout值，單位為毫秒</param>
        /// <returns>收到的這個AT Command回傳值</returns>
        private string SendAndReceiveATCmd(string txATCmd,string stopValueForRxATCmd, int timeoutInMS)
        {
            // Returns as soon as the accumulated text contains stopValueForRxATCmd, and the
            // returned text includes that marker and anything received with it. It throws when an
            // ERROR reply arrives or when the timeout passes.
            StringBuilder rxATCmd = new StringBuilder();
            char[] recBuffChars = null;
            DateTime dtStart = DateTime.Now;
            this.logMsg = "";

            try
            {
                #region Debug
                this.logMsg += DateTime.Now.ToString("hh:mm:ss") + "send:" + txATCmd + "\r\n";
                #endregion
                this.serialPort.Write(txATCmd);

                while (true)
                {
                    if (this.serialPort.BytesToRead > 0)
                    {
                        recBuffChars = new char[this.serialPort.BytesToRead];
                        int readCount = this.serialPort.Read(recBuffChars, 0, recBuffChars.Length);
                        rxATCmd.Append(recBuffChars, 0, readCount);

                        #region Debug
                        this.logMsg += "Length: " + rxATCmd.Length + "\r\n";
                        this.logMsg += DateTime.Now.ToString("hh:mm:ss") + "rec: " + rxATCmd + "\r\n";
                        #endregion

                        // The check runs on the whole accumulated text, so a marker split across
                        // two reads still matches. The stop value is tested before ERROR, so text
                        // that contains both counts as success.
                        if (rxATCmd.ToString().Contains(stopValueForRxATCmd))
                        {
                            #region Debug
                            log.Debug("rxATCmd : " + rxATCmd.ToString());
                            #endregion
                            return rxATCmd.ToString();
                        }
                        else if (rxATCmd.ToString().Contains(errorRxATCmdValue))
                        {
                            throw new Exception("ATCMD ERROR");
                        }
                    }
                    // Measured from before the write, so the limit covers both sending the command
                    // and the whole reply.
                    if ((DateTime.Now - dtStart).TotalMilliseconds > timeoutInMS)
                    {
                        log.Debug("SendAndReceiveATCmd::" + txATCmd + ":: time out");

                        #region Debug
                        this.logMsg += "time out::" + txATCmd + "\r\n";
                        #endregion
                        throw new TimeoutException("timeout happen / process time(millisec) : " + (DateTime.Now - dtStart).TotalMilliseconds);
                    }
                }
            }
            catch (Exception ex)
            {
                this.logMsg += ex.Message;
                // Discards both port buffers so that late reply bytes from this command are not
                // read as part of the next one.
                this.ClearIOBuffer();
                throw ex;
            }
        }

        #endregion

        #region InnerMethod

        /// <summary>
        /// Drops unread input and unsent output on the port. Send, DisconnectMeter and both AT
        /// loops use it to start from empty buffers.
        /// </summary>
        protected override void ClearIOBuffer()
        {
            this.serialPort.DiscardInBuffer();
            this.serialPort.DiscardOutBuffer();
        }

        #endregion

        #region abstractclass implement

        /// <summary>
        /// With the error flag set on Obsolete, any call to this overload fails to compile; the
        /// body only throws NotSupportedException.
        /// </summary>
        [Obsolete("not support this method", true)]
        public override void Send(string txCmd)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Writes the frame one byte at a time, pausing TxOneByteDelayInMs after each byte and
        /// TxCommandDelayInMs after the last one. A 3-byte frame therefore waits three byte delays
        /// plus one command delay.
        /// </summary>
        public override void Send(byte[] txCmd)
        {
            // Clearing the buffers first means that a following Receive only sees bytes that
            // arrived after this frame was sent.
            this.ClearIOBuffer();
            for (int i = 0; i < txCmd.Length; i++)
            {
                this.serialPort.Write(txCmd, i, 1);
                System.Threading.Thread.Sleep(TxOneByteDelayInMs);
            }
            System.Threading.Thread.Sleep(TxCommandDelayInMs);
        }

        [Obsolete("not support this method", true)]
        public override string Receive()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Receive with default timeout
        /// </summary>
        /// <param name="rxCmdLength"></param>
        /// <returns></returns>
        public override byte[] Receive(int rxCmdLength)
        {
            // Uses the inherited RxTimeoutInMs as the wait limit.
            return this.Receive(rxCmdLength, this.RxTimeoutInMs);

        }

        /// <summary>
        /// Receive with specified timeout
        /// </summary>
        /// <param name="rxCmdLength"></param>
        /// <param name="rxTimeoutInMS">Timeout in millisecond</param>
        /// <returns></returns>
        public override byte[] Receive(int rxCmdLength, int rxTimeoutInMS)
        {
            // Polls every 10 ms until at least rxCmdLength bytes are waiting, then reads exactly
            // that many bytes. Any extra bytes stay in the port buffer for the next call.
            byte[] rxCmdRawData = new byte[rxCmdLength];

            DateTime dtStart = DateTime.Now;
            while (true)
            {
                if (this.serialPort.BytesToRead >= rxCmdLength)
                {
                    this.serialPort.Read(rxCmdRawData, 0, rxCmdLength);
                    break;
                }
                else
                {
                    // Throws TimeoutException once the limit has passed without a full frame. With
                    // a limit of zero or less, this happens on the first pass unless the frame is
                    // already buffered.
                    if ((DateTime.Now - dtStart).TotalMilliseconds > rxTimeoutInMS)
                    {
                        throw new TimeoutException("timeout happen / process time(millisec) : " + (DateTime.Now - dtStart).TotalMilliseconds);
                    }
                }
                // The sleep comes after the timeout check, so the real wait can go up to about 10
                // ms past the limit.
                System.Threading.Thread.Sleep(10);
            }

            log.Debug("rxCmd : " + MeterCmdUtil.ConvertToHexString(rxCmdRawData) + " / process time(millisec) : " + (DateTime.Now - dtStart).TotalMilliseconds);
            return rxCmdRawData;
        }

        [Obsolete("not support this method", true)]
        public override void DisconnectBluetooth()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// First switches the module from data mode to command mode, because ATH is only sent after
        /// "+++AT" is answered with OK. The finally block closes the port whether or not those
        /// steps succeed.
        /// </summary>
        public override void DisconnectMeter()
        {
            try
            {
                //1. change the AT status
                //2. send ATH
                if (this.ChangeATMode())
                {
                    // The result of ATH is not checked; the buffers are cleared and the port is
                    // closed either way.
                    this.ATH();
                    this.ClearIOBuffer();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.Close();
            }
        }

        /// <summary>
        /// Does nothing when the port is null or already closed. ConnectMeter reopens a closed port
        /// later if needed.
        /// </summary>
        public void Close()
        {
            if (this.serialPort != null && this.serialPort.IsOpen)
            {
                this.serialPort.Close();
            }
        }

        #endregion
        #region Method

        /// <summary>
        /// Discovery device MAC address. ATBINQ
        /// </summary>
        /// <returns></returns>
        public List<string> DiscoveryTeldalorDeviceMac(bool isReleaseHardwareResourceAfterInvoke)
        {
            // Opens the port if needed and runs an AT+BINQ scan. It returns the MACs found, or an
            // empty list if the scan reply could not be parsed.
            try
            {
                if (!this.serialPort.IsOpen)
                    this.serialPort.Open();

                List<string> macList = new List<string>();

                // If ATBINQ fails partway, any MACs it already added are dropped, because a new
                // empty list is returned instead.
                if (this.ATBINQ(ref macList))
                    return macList;
                else
                    return new List<string>();
            }
            finally
            {
                // With false, the port stays open for a following ConnectMeter call on the same
                // instance.
                if(isReleaseHardwareResourceAfterInvoke)
                    this.Close();
            }
        }

        /// <summary>
        /// Only BTDeviceName is handled in this overload; any other setting type returns false
        /// without sending anything. The write is attempted whether or not the switch to command
        /// mode succeeded.
        /// </summary>
        public bool writeEEPROM(ModuleSettingEnum settingType, string content)
        {
            this.ChangeATMode();
            if (settingType == ModuleSettingEnum.BTDeviceName)
                return this.ATWDN(content);
            return false;
        }

        /// <summary>
        /// Only BaudRate is handled in this overload; any other setting type returns false without
        /// sending anything.
        /// </summary>
        public bool writeEEPROM(ModuleSettingEnum settingType, BaudRateEnum baudrate)
        {
            this.ChangeATMode();
            if (settingType == ModuleSettingEnum.BaudRate)
                return this.ATWBR(baudrate);
            return false;
        }

        /// <summary>
        /// Returns the name or the baud rate enum name as text. It returns "" for any other setting
        /// type, and also when the read fails.
        /// </summary>
        public string readEEPROM(ModuleSettingEnum settingType)
        {
            this.ChangeATMode();
            switch (settingType)
            {
                case ModuleSettingEnum.BTDeviceName:
                    return this.ATRDN();
                case ModuleSettingEnum.BaudRate:
                    return this.ATRBR();
            }
            return "";
        }

        #endregion

        #region Private Method
        #region AT
        /// <summary>
        /// Plain AT with the short TimeoutForAT limit, used by ConnectMeter to check that the
        /// module answers before dialing.
        /// </summary>
        internal bool AT()
        {
            bool success = this.IsSendAndReceiveCorrectRxATCmd("AT", correctRxATCmdValue, this.timeoutForAT);
            log.Debug("AT::" + success);
            return success;
        }

        /// <summary>
        /// 執行搜尋裝置廣播
        /// </summary>
        /// <param name="macList"></param>
        /// <returns></returns>
        internal bool ATBINQ(ref List<string> macList)
        {
            try
            {
                // Always listens for the full TimeoutForATBINQ, and ATTOUT can change that limit.
                string getMsg = this.SendAndReceiveATCmdContinue("AT+BINQ", this.timeoutForATBINQ);
                getMsg = getMsg.Replace("\r", "");
                // Carriage returns are removed first, so each line ends only at a line feed and
                // can be split on '\n'.
                string[] rtnMsgSplitByTWCR = getMsg.Split(new char[] { '\n' });

                int position = 0;
                for (int i = 0; i < rtnMsgSplitByTWCR.Length; i++)
                {
                    rtnMsgSplitByTWCR[i] = rtnMsgSplitByTWCR[i].ToString().Trim();
                    position = rtnMsgSplitByTWCR[i].ToString().IndexOf("RSSI");

                    // For each line that contains "RSSI", the 12 characters ending one character
                    // before "RSSI" are taken as the MAC. For "001122334455 RSSI..." the position
                    // is 13, giving Substring(0, 12). If "RSSI" sits before index 13, Substring
                    // throws, and the catch turns that into false.
                    if (rtnMsgSplitByTWCR[i].ToString().Length >= 12 && position > -1)
                    {
                        macList.Add(rtnMsgSplitByTWCR[i].ToString().Substring(position - 13, 12));
                    }
                }
                // A scan that found no devices still returns true, with an empty list.
                return true;
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 連線到某個藍芽裝置
        /// </summary>
        /// <param name="mac"></param>
        /// <returns></returns>
        internal bool ATD(string mac)
        {
            // The MAC is sent exactly as stored, after a single space.
            var success = this.IsSendAndReceiveCorrectRxATCmd("ATD " + mac, correctRxATCmdValue, this.timeoutForATD);
            log.Debug("ATD::" + success);

            // Waits one second after the dial whether it succeeded or not, before ConnectMeter
            // returns.
            System.Threading.Thread.Sleep(1000);

            return success;
        }

        /// <summary>
        /// 主動斷線
        /// </summary>
        /// <returns></returns>
        internal bool ATH()
        {
            // Only called from DisconnectMeter, after "+++AT" has put the module in command mode.
            var success = this.IsSendAndReceiveCorrectRxATCmd("ATH", correctRxATCmdValue, this.timeoutForATH);
            log.Debug("ATH::"+success);
            return success;
        }
        #endregion

        #region ATW

        internal bool ATWDN(string deviceName)
        {
            // The name is split into two chunks of at most 9 characters each, and anything past 18
            // characters is dropped. For a 20-character name, s1 is characters 0 to 8 and s2 is
            // characters 9 to 17; for "ABC", s1 is "ABC" and s2 is "".
            string s1 = deviceName.Length >= 9 ? deviceName.Substring(0, 9) : deviceName.Substring( 0, deviceName.Length);
            string s2 = deviceName.Length > 9 ? deviceName.Substring(9, deviceName.Length > 18 ? 9 : deviceName.Length - 9) : "";

            bool success = false;
            string tmplogMsg = "";
            // ATWDN2 is only sent after ATWDN1 got an OK, so a failed first write leaves the
            // second part untouched.
            if (this.IsSendAndReceiveCorrectRxATCmd("ATWDN1 " + s1, correctRxATCmdValue, this.TimeoutForATWDN))
            {
                tmplogMsg = tmplogMsg + this.logMsg;
                if (this.IsSendAndReceiveCorrectRxATCmd("ATWDN2 " + s2, correctRxATCmdValue, this.TimeoutForATWDN))
                {
                    success = true;
                }
                tmplogMsg = tmplogMsg + this.logMsg;
            }
            // Puts the traces of both exchanges back into logMsg, because each send/receive call
            // clears it.
            this.logMsg = tmplogMsg;

            log.Debug("ATWDN::" + success.ToString());
            return success;
        }

        /// <summary>
        /// 寫入藍芽裝置對應的UART速率
        /// </summary>
        /// <param name="baudRate"></param>
        /// <returns></returns>
        internal bool ATWBR(BaudRateEnum baudRate)
        {
            // Maps the enum to the two hex digits the command takes. These match the enum values
            // in hex, so BR19200 (5) gives "05".
            string baudRateValue = string.Empty;
            switch (baudRate)
            {
                case BaudRateEnum.BR115200:
                    baudRateValue = "0A";
                    break;
                case BaudRateEnum.BR19200:
                    baudRateValue = "05";
                    break;
                case BaudRateEnum.BR9600:
                    baudRateValue = "03";
                    break;
                case BaudRateEnum.BR4800:
                    baudRateValue = "02";
                    break;
                // A byte value cast to BaudRateEnum that is not one of the four members returns
                // false without sending anything.
                default:
                    return false;
            }

            bool success = this.IsSendAndReceiveCorrectRxATCmd("ATWBR " + baudRateValue, correctRxATCmdValue, this.TimeoutForATWBR);
            log.Debug("ATWBR::" + success);
            return success;
        }
        #endregion

        #region ATR
        /// <summary>
        /// 讀取藍芽裝置對應的UART速率
        /// </summary>
        /// <returns></returns>
        internal string ATRBR()
        {
            try
            {
                string baudRateValue = "";

                // The first two characters of the reply are matched against the same codes ATWBR
                // writes, and the enum name is returned as a string. An unknown code gives "". A
                // reply shorter than two characters throws inside, which is also turned into "".
                string getMsg = this.SendAndReceiveATCmd("ATRBR", correctRxATCmdValue, this.TimeoutForATRBR);
                switch (getMsg.Substring(0, 2))
                {
                    case "0A":
                        baudRateValue = BaudRateEnum.BR115200.ToString();
                        break;
                    case "05":
                        baudRateValue = BaudRateEnum.BR19200.ToString();
                        break;
                    case "03":
                        baudRateValue = BaudRateEnum.BR9600.ToString();
                        break;
                    case "02":
                        baudRateValue = BaudRateEnum.BR4800.ToString();
                        break;
                    default:
                        //no default action
                        break;
                }


                return baudRateValue;
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
                return "";
            }
        }

        /// <summary>
        /// 讀取裝置名稱
        /// </summary>
        /// <returns></returns>
        internal string ATRDN()
        {
            // Reads both halves of the device name written by ATWDN and joins them. Any failure in
            // either read returns "".
            string returnDeviceName = "";

            string tmpy = "";

            try
            {
                string getMsg = this.SendAndReceiveATCmd("ATRDN1", correctRxATCmdValue, this.TimeoutForATRDN);
                tmpy += this.logMsg;

                string getMsg2 = this.SendAndReceiveATCmd("ATRDN2", correctRxATCmdValue, this.TimeoutForATRDN);
                tmpy += this.logMsg;

                // For each half, "\r\n" is removed and then the last two characters are cut off.
                // Because the loop stops once "OK" has arrived, those two characters are taken to
                // be that OK. A reply of fewer than two characters throws here and gives "".
                getMsg = getMsg.Substring(0, getMsg.Length).Replace("\r\n", "");
                getMsg = getMsg.Substring(0, getMsg.Length - 2);

                getMsg2 = getMsg2.Substring(0, getMsg2.Length).Replace("\r\n", "");
                getMsg2 = getMsg2.Substring(0, getMsg2.Length - 2);


                // NUL characters are removed, so padding in either 9-character half does not show
                // up in the joined name.
                returnDeviceName = (getMsg + getMsg2).Replace("\0","");
                this.logMsg = tmpy;
                return returnDeviceName;
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
                return "";
            }
        }
        #endregion

        #region ATS
        internal bool ATTOUT(int Timeout)
        {
            bool success = false;
            try
            {
                // Sent with the TimeoutForATS307 limit. On success, the scan listen time is set
                // one second longer than the value sent: 4 gives (4 + 1) * 1000 = 5000 ms for
                // ATBINQ.
                success = this.IsSendAndReceiveCorrectRxATCmd("ATTOUT " + Timeout.ToString(), correctRxATCmdValue, this.TimeoutForATS307);

                if (success)
                    this.TimeoutForATBINQ = (Timeout + 1) * 1000;
                log.Debug("ATTOUT::" + success);
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
            }
            return success;
        }
        #endregion

        #region ATR
        internal string ATRV()
        {
            var getMsg = "";
            try
            {
                // Returns the raw reply including the trailing OK, or "" when an ERROR reply or a
                // timeout occurs.
                getMsg = this.SendAndReceiveATCmd("ATRV", correctRxATCmdValue, this.TimeoutForATRV);
                log.Debug("ATRV::" + getMsg);
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
            }
            return getMsg;
        }
        internal string ATRVP()
        {
            var getMsg = "";
            try
            {
                // Returns the raw reply including the trailing OK, or "" when an ERROR reply or a
                // timeout occurs.
                getMsg = this.SendAndReceiveATCmd("ATRVP", correctRxATCmdValue, this.TimeoutForATRVP);
                log.Debug("ATRVP::" + getMsg);
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
            }
            return getMsg;
        }

        #endregion

        #region ATWPOD

        /// <summary>
        /// Read POD status from device.
        /// </summary>
        /// <param name="podStatus"></param>
        /// <returns></returns>
        internal bool ATRPOD(ref PODEnum podStatus)
        {
            string getMsg = string.Empty;
            bool success = false;
            try
            {
                // Convert.ToByte parses the first two characters as decimal text, so "01" becomes
                // True. A short or non-numeric reply throws, which leaves podStatus unchanged and
                // returns false.
                getMsg = this.SendAndReceiveATCmd("ATRPOD", correctRxATCmdValue, this.TimeoutForATRPOD);
                //we only need status here, which is 00 or 01.
                podStatus = (PODEnum)Convert.ToByte(getMsg.Substring(0, 2));
                success = true;
                log.Debug("ATRPOD::" + getMsg);
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
            }

            return success;
        }

        /// <summary>
        /// Set POD enable or disable for user confirm sending data.
        /// 若0:device would not show confirmation interface to user.
        /// 若1:device will show confirmation interface to user.
        /// 首拍前使用這個 command．用在需要 User 先按下同意傳送資料，才開始傳送的不能自動傳送資料的裝置I-CHEEK,EC58,747TGi
        /// </summary>
        /// <returns></returns>
        internal bool ATWPOD(PODEnum mPOD)
        {
            // The enum is sent as its numeric value in decimal without padding, so "ATWPOD 1" for
            // True.
            string pod = Convert.ToByte(mPOD).ToString();
            bool success = this.IsSendAndReceiveCorrectRxATCmd("ATWPOD " + pod, correctRxATCmdValue, this.TimeoutForATWPOD);
            log.Debug("ATWPOD::" + success);
            return success;
        }
        #endregion

        #region ATWLED

        /// <summary>
        /// Read LED status from device.
        /// </summary>
        /// <param name="ledStatus"></param>
        /// <returns></returns>
        internal bool ATRLED(ref LEDEnum ledStatus)
        {
            string getMsg = string.Empty;
            bool success = false;
            try
            {
                // Parses the first two characters as decimal text, so "02" becomes ConnectedOn. On
                // failure, ledStatus is left unchanged and false is returned.
                getMsg = this.SendAndReceiveATCmd("ATRLED", correctRxATCmdValue, this.TimeoutForATRLED);
                //we only need status here, which is 00, 01, 02 or 03
                ledStatus = (LEDEnum)Convert.ToByte(getMsg.Substring(0, 2));
                success = true;
                log.Debug("ATRLED::" + getMsg);
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
            }

            return success;
        }

        /// <summary>
        /// Set LED status on the device.
        /// </summary>
        /// <returns></returns>
        internal bool ATWLED(LEDEnum mLED)
        {
            // Sent as an unpadded decimal digit, so Both goes out as "ATWLED 3".
            string led = Convert.ToByte(mLED).ToString();
            bool success = this.IsSendAndReceiveCorrectRxATCmd("ATWLED " + led, correctRxATCmdValue, this.TimeoutForATWLED);
            log.Debug("ATWLED::" + success);
            return success;
        }
        #endregion

        /// <summary>
        /// 切換到AT模式
        /// </summary>
        /// <returns></returns>
        internal bool ChangeATMode()
        {
            bool success = false;
            try
            {
                // "+++AT" moves the module from data mode back to command mode. DisconnectMeter
                // and the EEPROM read and write methods send it before their AT commands.
                success = this.IsSendAndReceiveCorrectRxATCmd("+++AT", correctRxATCmdValue, this.TimeoutForAT);
                log.Debug("+++AT::" + success);
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
            }
            return success;
        }

        /// <summary>
        /// 切換至TaidocPCLink的Bus Mode
        /// </summary>
        /// <returns></returns>
        internal bool ChangeTeldalorBusMode()
        {
            bool success = false;
            try
            {
                // Sends a bare "ATD" with no MAC and the short TimeoutForAT limit, and logs it
                // under the same "ATD::" label as the dial command.
                success = this.IsSendAndReceiveCorrectRxATCmd("ATD", correctRxATCmdValue, this.TimeoutForAT);
                log.Debug("ATD::" + success);
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
            }
            return success;
        }
        #endregion
    }
}
