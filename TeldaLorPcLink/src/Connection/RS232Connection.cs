/*
 * Serial-port transport for AbstractConnection. Constructors set up a SerialPort with 8 data bits,
 * no parity, one stop bit, and DTR and RTS on. Send writes byte by byte with sleeps, and Receive
 * polls the input buffer until enough bytes arrive or the timeout passes. ConnectMeter opens the
 * port if needed and probes the meter with the checksummed alive frame, then with the
 * unchecksummed one. The _isBT flag, set only by the bool constructor, keeps the port open when a
 * probe fails or DisconnectMeter runs, so DisconnectBluetooth is the call that closes it.
 */
using TeldaLor.PcLink.Meter; 
using System;
using System.IO.Ports;
using System.Threading;
using TeldaLor.PcLink.Exceptions;
using TeldaLor.PcLink.Meter.Record;

using log4net;
using System.Reflection;

namespace TeldaLor.PcLink.Connection
{
    public class RS232Connection : AbstractConnection
    {

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private SerialPort serialPort;

        /// <summary>
        /// Attempts for each alive probe in ConnectMeter, separate from the base RetryTimes.
        /// </summary>
        int connectRetryTime = 2;

        private bool _isBT = false; //是否為藍牙

        /// <summary>
        /// Opens the port once so errors such as a bad name or rate surface as
        /// CreateConnectionException; the finally block then closes it, so ConnectMeter must reopen
        /// it. ReadTimeout takes RxTimeoutInMs at this moment, and later changes to that property
        /// do not reach the port.
        /// </summary>
        public RS232Connection(string portName, BaudRateType baudRate)
        {

            try
            {
                serialPort = new SerialPort(portName.ToUpper());
                serialPort.Parity = Parity.None;
                serialPort.StopBits = StopBits.One;
                serialPort.DataBits = 8;
                serialPort.ReadTimeout = this.RxTimeoutInMs;
                serialPort.DtrEnable = true;
                serialPort.RtsEnable = true;       // 啟用Rts, 解決 access error of IrSelector.Rev.E (20120605)
                serialPort.BaudRate = (int)baudRate;
                serialPort.Open();
                log.Debug("RS232Connection::isBT=" + _isBT.ToString());



            }
            catch (Exception ex)
            {
                log.Debug("RS232Connection catch ::" + ex.Message);
                throw new CreateConnectionException(ex.Message);
            }
            finally
            {
                if (serialPort != null && serialPort.IsOpen) 
                {
                    log.Debug("RS232Connection::E1");
                    serialPort.Close(); 
                    log.Debug("RS232Connection::E2");
                }
            }
        }

        /// <summary>
        /// With isInitTd8888 false it returns with no port, and ConnectMeter then returns false.
        /// Otherwise it opens the port, tries the given rate, then each CipherLabBaudRateType value
        /// from last to first, and at the first rate that answers it calls setNewBaudRate(19200).
        /// The port stays open; if no rate answers, it is left at the last rate tried. Any
        /// exception closes the port and is rethrown as CreateConnectionException.
        /// </summary>
        public RS232Connection(string portName, BaudRateType baudRate, bool isInitTd8888)
        {
            if (!isInitTd8888) return;
            CipherLabBaudRateType[] baudRateList = (CipherLabBaudRateType[])Enum.GetValues(typeof(CipherLabBaudRateType));
            try
            {
                serialPort = new SerialPort(portName.ToUpper());
                serialPort.Parity = Parity.None;
                serialPort.StopBits = StopBits.One;
                serialPort.DataBits = 8;
                serialPort.ReadTimeout = this.RxTimeoutInMs;
                serialPort.DtrEnable = true;
                serialPort.RtsEnable = true;
                serialPort.Open();
                // Setup serial port temporally
                serialPort.BaudRate = (int)baudRate;
                if (detectIRBaudRate((int)baudRate))
                {
                    // If supported baud rate, set TD8888 to 19200 baud rate(fixed)
                    setNewBaudRate(19200);
                }
                else
                {
                    // Not the given baud rate, testing other supported baud rate
                    for (int i = baudRateList.Length - 1; i >= 0; i--)
                    {
                        if (detectIRBaudRate(Convert.ToInt32(baudRateList[i])))
                        {
                            // If supported baud rate, set TD8888 to 19200 baud rate(fixed)
                            setNewBaudRate(19200);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (serialPort != null && serialPort.IsOpen)
                    serialPort.Close();
                throw new CreateConnectionException(ex.Message);
            }
        }

        /// <summary>
        /// 2016/02/02
        /// 順應藍芽連線邏輯會將改為 true 若為RXS232協議將會抓取到false.
        /// 2016/02/25
        /// 若為藍芽連線此processer應會略過下列動作直到
        /// StollmannBluetoothConnection.cs 呼叫 Open()>> RS232Connection.cs Open()
        /// 其中多數動作為初始化，此處由於RXS232與藍芽連線分開故會執行此方法.
        /// </summary>
        /// <param name="portName"></param>
        /// <param name="isBT"></param>
        public RS232Connection(string portName, Boolean isBT)
        {
            //2015/12/16
            //for process time
            //2016/03/31
            //透過logcat得知讀了太多次BT Address造成stollmann bt出問題
            //因此需要在這裡設定isBt時只允許讀取BT Address一次故將會設定內建成員參數
            _isBT = isBT;
            // Set before the port is built, so ReadTimeout below gets 2000 ms; on success the port
            // stays open at BR19200.
            this.RxTimeoutInMs = 2000;
            try
            {
                serialPort = new SerialPort(portName.ToUpper());
                serialPort.Parity = Parity.None;
                serialPort.StopBits = StopBits.One;
                serialPort.DataBits = 8;
                serialPort.ReadTimeout = this.RxTimeoutInMs;
                serialPort.DtrEnable = true;
                serialPort.RtsEnable = true;       // 啟用Rts, 解決 access error of IrSelector.Rev.E (20120605)
                serialPort.BaudRate = (int)BaudRateType.BR19200;
                serialPort.Open();
            }
            catch (Exception ex)
            {
                log.Debug("RS232Connection catch ::" + ex.Message);
                throw new CreateConnectionException(ex.Message);
            }
        }

        /// <summary>
        /// Drops RTS, switches the rate, writes one byte and counts any single byte read within
        /// ReadTimeout as a hit; a timeout or other read error gives false. The finally block
        /// restores RTS in every case, while an exception from the write reaches the constructor's
        /// catch.
        /// </summary>
        private bool detectIRBaudRate(int baudRate)
        {
            serialPort.RtsEnable = false;

            serialPort.BaudRate = baudRate;

            serialPort.RtsEnable = false;
            serialPort.Write(new byte[] { 0x0F }, 0, 1);

            try
            {
                int data = serialPort.ReadByte();
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                serialPort.RtsEnable = true;
            }
        }

        /// <summary>
        /// With RTS low and still at the old rate, writes a command byte, a code byte chosen by the
        /// switch and a closing byte. Only after that does it switch the local port to baudRate and
        /// raise RTS again.
        /// </summary>
        private void setNewBaudRate(int baudRate)
        { 
            // Send "Update baud rate" command
            serialPort.RtsEnable = false;
            serialPort.Write(new byte[] { 0x07 }, 0, 1);

            switch (baudRate)
            {
                case 115200:
                    serialPort.Write(new byte[] { 0x36}, 0, 1);
                    break;
                case 19200:
                    serialPort.Write(new byte[] { 0x33}, 0, 1);
                    break;
                case 38400:
                    serialPort.Write(new byte[] { 0x34}, 0, 1);
                    break;
                case 57600:
                    serialPort.Write(new byte[] { 0x35}, 0, 1);
                    break;
                case 9600:
                    serialPort.Write(new byte[] { 0x32}, 0, 1);
                    break;
                case 4800:
                    serialPort.Write(new byte[] { 0x31}, 0, 1);
                    break;
                case 2400:
                    serialPort.Write(new byte[] { 0x30}, 0, 1);
                    break;
                default:
                    // if can not match above baud rate, by default we send 9600 baud rate(fixed)
                    serialPort.Write(new byte[] { 0x32}, 0, 1);
                    break;
            }

            // Baud Rate Control
            serialPort.Write(new byte[] { 0x51}, 0, 1);
            
            // Setting a new baud rate
            serialPort.BaudRate = baudRate;
            serialPort.RtsEnable = true;
        }
        public string PortName
        {
            get { return serialPort.PortName; }
        }
        /// <summary>
        /// Casts the port's integer rate back to the enum, mirroring the (int) casts used when the
        /// rate was set.
        /// </summary>
        public BaudRateType BaudRate
        {
            get { return (BaudRateType)(serialPort.BaudRate); }
        }

        /// <summary>
        /// Opens the port if it is closed, tries the checksummed probe and, only if that fails, the
        /// unchecksummed one, each with connectRetryTime attempts. A null port gives false. When
        /// both probes fail, or an exception is rethrown, the port is closed unless _isBT is set.
        /// </summary>
        public override bool ConnectMeter()
        {
            try
            {
                if (serialPort != null) 
                {
                    if (!serialPort.IsOpen) 
                    {
                        serialPort.Open(); 
                    }
                   

                    if (!this.IsMeterAlive(this.connectRetryTime) && !IsMeterAliveNoChecksum(this.connectRetryTime))
                    {
                        if (serialPort != null && serialPort.IsOpen && !_isBT) 
                            serialPort.Close();                        

                        return false;
                    }
                   
                    return true; 
                }
                return false;
            }
            catch (Exception ex)
            {
                log.Debug("ConnectMeter::E1");
                if (serialPort != null && serialPort.IsOpen && !_isBT)
                {
                    log.Debug("ConnectMeter::E2");
                    serialPort.Close(); 
                }
                throw ex;
            }
        }

        /// <summary>
        /// Closes and disposes the port only when it is open and _isBT is false, so the disconnect
        /// the base listener runs after a successful connect leaves an _isBT port open. Errors are
        /// logged, not thrown.
        /// </summary>
        public override void DisconnectMeter()
        {
            try
            {
                log.Debug("DisconnectMeter ::Before");
                if (serialPort != null && serialPort.IsOpen && !_isBT)
                {                    
                    serialPort.Close();
                    serialPort.Dispose();                    
                    log.Debug("DisconnectMeter ::serialPort close OK");
                }
            }
            catch (Exception ex)
            {             
                log.Debug("DisconnectMeter  Exception::" + ex.Message);
            }
        }

        /// <summary>
        /// Closes and disposes the port whatever _isBT is, logs any error instead of throwing, and
        /// logs the elapsed milliseconds.
        /// </summary>
        public override void DisconnectBluetooth()
        {
            DateTime dt1 = DateTime.Now;
            try
            {               
                if (serialPort != null && serialPort.IsOpen)
                {
                    serialPort.Close();
                    serialPort.Dispose();
                    log.Debug("DisconnectBluetooth:: serialPort close OK");
                }

            }
            catch (Exception ex)
            {              
                log.Debug("DisconnectBluetooth::" + ex.Message);
            }
            log.Debug("DisconnectBluetooth::process time(millisec)::" + (DateTime.Now - dt1).TotalMilliseconds);
        }

        /// <summary>
        /// Drops unread input and unsent output, so stray bytes from a bad reply are not read as
        /// the next reply.
        /// </summary>
        protected override void ClearIOBuffer()
        {
            serialPort.DiscardInBuffer();
            serialPort.DiscardOutBuffer();
        }

        /// <summary>
        /// Sleeps TxOneByteDelayInMs after each byte and TxCommandDelayInMs after the last, so 7
        /// bytes with defaults take at least 7 × 10 + 100 = 170 ms. Write errors are logged and
        /// swallowed, so callers see a failed send only as a timeout or a bad reply.
        /// </summary>
        public override void Send(byte[] txCmd)
        {
            log.Debug("txCmd : " + MeterCmdUtil.ConvertToHexString(txCmd));
            try
            {
                for (int i = 0; i < txCmd.Length; i++)
                {
                    serialPort.Write(txCmd, i, 1);
                    Thread.Sleep(this.TxOneByteDelayInMs);
                }

                Thread.Sleep(this.TxCommandDelayInMs);
            }
            catch (Exception ex)
            {
                log.Debug("Send::"+ex.Message);
            }
        }

        /// <summary>
        /// Writes the whole string at once, without the per-byte delays, and lets write errors
        /// propagate.
        /// </summary>
        public override void Send(string txCmd)
        {
            log.Debug("txCmd : " + txCmd);            
            serialPort.Write(txCmd);
            
        }

        public override byte[] Receive(int rxCmdLength)
        {
            return Receive(rxCmdLength, this.RxTimeoutInMs);
        }

        /// <summary>
        /// Polls every millisecond until at least rxCmdLength bytes are buffered, then reads that
        /// many; any extra bytes wait for the next read. Example: with 8 expected and only 6
        /// received after 2000 ms, it throws TimeoutException and the 6 bytes stay until
        /// ClearIOBuffer runs.
        /// </summary>
        public override byte[] Receive(int rxCmdLength, int rxTimeoutInMS)
        {
            byte[] rxCmd = new byte[rxCmdLength];
            DateTime processStartTime = DateTime.Now;
            while (true)
            {
                if (serialPort.BytesToRead >= rxCmdLength)
                {
                    serialPort.Read(rxCmd, 0, rxCmdLength);
                    break;
                }

                if ((DateTime.Now - processStartTime).TotalMilliseconds > rxTimeoutInMS)
                {
                    throw new TimeoutException("timeout happen / process time(millisec) : " + (DateTime.Now - processStartTime).TotalMilliseconds);
                }
                Thread.Sleep(1);
            }

            log.Debug("rxCmd : " + MeterCmdUtil.ConvertToHexString(rxCmd) + " / process time(millisec) : " + (DateTime.Now - processStartTime).TotalMilliseconds);

            return rxCmd;

        }

        /// <summary>
        /// Waits up to RxTimeoutInMs, polling every millisecond, for a first byte. ReadLine then
        /// blocks until the port's NewLine arrives or the ReadTimeout set at construction expires;
        /// the terminator is not part of the result.
        /// </summary>
        public override string Receive() 
        {
            string rxCmd = "";
            DateTime processStartTime = DateTime.Now;
            while (true)
            {
                if (serialPort.BytesToRead > 0)
                {
                    rxCmd = serialPort.ReadLine();
                    break;
                }

                if ((DateTime.Now - processStartTime).TotalMilliseconds > this.RxTimeoutInMs)
                {
                    throw new TimeoutException("timeout happen / process time(millisec) : " + (DateTime.Now - processStartTime).TotalMilliseconds);
                }
                Thread.Sleep(1);
            }

            log.Debug("rxCmd : " + rxCmd + " / process time(millisec) : " + (DateTime.Now - processStartTime).TotalMilliseconds);

            return rxCmd;
        }
    }
}
