/*
 * Drives a meter over a USB HID-to-UART bridge through native calls, either as a plain serial link
 * or through a Bluetooth dongle steered by AT commands. ConnectMeter picks a bridge, either a
 * remembered index or a scan of all of them. initHIDCable opens and configures that bridge, and
 * ConnectWithMeter confirms through base-class probes that the meter answers. When a UART link has
 * no baud rate, 19200 is tried and then 9600. In dongle mode the module is checked, given a PIN
 * and dialled to a MAC supplied by the caller or found by an inquiry scan. All methods share the
 * one hidDevice handle, baudRate, the stored bridge index and the dongle-connected flag, with no
 * locking in this class, so connect, send/receive and disconnect have to run in that order.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Threading;
using System.IO.Ports;
using System.Text;
using System.Diagnostics;
using System.Management;
using log4net;
using Hid_private;
using TeldaLor.PcLink.Meter;
using TeldaLor.PcLink.Exceptions;

namespace TeldaLor.PcLink.Connection
{
    //Refer To VIPcbDLL_HIDUART API Document    
    public class SiliconLabHIDConnection : AbstractConnection
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(SiliconLabHIDConnection));

        #region HID to Uart Actually constants
        ///////////////////////////////////////////////////
        //Below is Actually HIDtoUART constants
        ///////////////////////////////////////////////////
        //Return Values
        private const byte HID_UART_SUCCESS = 0;
        /// <summary>
        /// Status codes returned by the native calls; only success and read-timeout are tested
        /// here, and Receive treats a read timeout as a normal partial read.
        /// </summary>
        private const byte HID_UART_DEVICE_NOT_FOUND = 1;
        private const byte HID_UART_INVALID_HANDLE = 2;
        private const byte HID_UART_INVALID_DEVICE_OBJECT = 3;
        private const byte HID_UART_INVALID_PARAMETER = 4;
        private const byte HID_UART_INVALID_REQUEST_LENGTH = 5;
        private const byte HID_UART_READ_ERROR = 0x10;
        private const byte HID_UART_WRITE_ERROR = 0x11;
        private const byte HID_UART_READ_TIMED_OUT = 0x12;
        private const byte HID_UART_WRITE_TIMED_OUT = 0x13;
        private const byte HID_UART_DEVICE_IO_FAILED = 0x14;
        private const byte HID_UART_DEVICE_ACCESS_ERROR = 0x15;
        private const byte HID_UART_DEVICE_NOT_SUPPORTED = 0x16;
        private const byte HID_UART_UNKNOWN_ERROR = 0xFF;

        // Class Enumeration Codes
        private const byte HID_UART_GET_VID_STR = 0x01;
        private const byte HID_UART_GET_PID_STR = 0x02;
        private const byte HID_UART_GET_PATH_STR = 0x03;
        private const byte HID_UART_GET_SERIAL_STR = 0x04;
        private const byte HID_UART_GET_MANUFACTURER_STR = 0x05;
        private const byte HID_UART_GET_PRODUCT_STR = 0x06;
        private const uint HID_UART_DEVICE_STRLEN = 260;

        // Line Status
        private const byte HID_UART_PARITY_ERROR = 0x01;
        private const byte HID_UART_OVERRUN_ERROR = 0x02;

        // Constants
        // Data Bits
        private const byte HID_UART_FIVE_DATA_BITS = 0;
        private const byte HID_UART_SIX_DATA_BITS = 1;
        private const byte HID_UART_SEVEN_DATA_BITS = 2;
        private const byte HID_UART_EIGHT_DATA_BITS = 3;

        // Parity
        private const byte HID_UART_NO_PARITY = 0;
        private const byte HID_UART_ODD_PARITY = 1;
        private const byte HID_UART_EVEN_PARITY = 2;
        private const byte HID_UART_MARK_PARITY = 3;
        private const byte HID_UART_SPACE_PARITY = 4;

        // Stop Bits
        private const byte HID_UART_SHORT_STOP_BIT = 0;
        private const byte HID_UART_LONG_STOP_BIT = 1;

        // Flow Control
        private const byte HID_UART_NO_FLOW_CONTROL = 0;
        private const byte HID_UART_RTS_CTS_FLOW_CONTROL = 1;

        // Read Timeouts
        private const uint HID_UART_MIN_READ_SIZE = 1;
        /// <summary>
        /// Per-call read size limits of the bridge. ReceiveAT asks for 1024 bytes and Receive for
        /// at most the rest of the reply, both inside this range while rxCmdLength stays under
        /// 32768.
        /// </summary>
        private const uint HID_UART_MAX_READ_SIZE = 32768;

        // Write Timeouts
        private const uint HID_UART_MIN_WRITE_SIZE = 1;
        /// <summary>
        /// Send writes one byte per native call, far below the 4096-byte write limit.
        /// </summary>
        private const uint HID_UART_MAX_WRITE_SIZE = 4096;
        #endregion

        #region HID to Uart API
        /// <summary>
        /// Native entry points; each returns one of the status codes above, and results such as
        /// counts, handles, open flags or byte counts come back through the ref arguments.
        /// </summary>
        [DllImport("TeldaLorHIDtoUART.dll", EntryPoint = "HidUart_GetNumDevices")]
        private static extern int HidUart_GetNumDevices(ref uint numDevices, ushort vid, ushort pid);

        [DllImport("TeldaLorHIDtoUART.dll", EntryPoint = "HidUart_Open")]
        private static extern int HidUart_Open(ref IntPtr device, uint deviceNum, ushort vid, ushort pid);

        [DllImport("TeldaLorHIDtoUART.dll", EntryPoint = "HidUart_Close")]
        private static extern int HidUart_Close(IntPtr device);

        [DllImport("TeldaLorHIDtoUART.dll", EntryPoint = "HidUart_IsOpened")]
        private static extern int HidUart_IsOpened(IntPtr device, ref int opened);

        [DllImport("TeldaLorHIDtoUART.dll", EntryPoint = "HidUart_SetUartEnable")]
        private static extern int HidUart_SetUartEnable(IntPtr device, int enable);

        [DllImport("TeldaLorHIDtoUART.dll", EntryPoint = "HidUart_Read")]
        private static extern int HidUart_Read(IntPtr device, byte[] buffer, uint numBytesToRead, ref uint numBytesRead);

        [DllImport("TeldaLorHIDtoUART.dll", EntryPoint = "HidUart_Write")]
        private static extern int HidUart_Write(IntPtr device, byte[] buffer, uint numBytesToWrite, ref uint numBytesWritten);

        [DllImport("TeldaLorHIDtoUART.dll", EntryPoint = "HidUart_FlushBuffers")]
        private static extern int HidUart_FlushBuffers(IntPtr device, int flushTransmit, int flushReceive);

        [DllImport("TeldaLorHIDtoUART.dll", EntryPoint = "HidUart_SetTimeouts")]
        private static extern int HidUart_SetTimeouts(IntPtr device, uint readTimeout, uint writeTimeout);

        [DllImport("TeldaLorHIDtoUART.dll", EntryPoint = "HidUart_SetUartConfig")]
        private static extern int HidUart_SetUartConfig(IntPtr device, uint baudRate, byte dataBits, byte parity, byte stopBits, byte flowControl);

        [DllImport("TeldaLorHIDtoUART.dll", EntryPoint = "HidUart_Reset")]
        private static extern int HidUart_Reset(IntPtr device);
        #endregion

        /// <summary>
        /// VID/PID pair passed to every native count and open call to find the bridge.
        /// </summary>
        private ushort meterVID = 0;
        private ushort meterPID = 0;

        /// <summary>
        /// UART baud rate for the next open. A value of 0 means not chosen, which makes
        /// connectSpecifiedHID probe 19200 and then 9600. BaudRateType values equal the rate, so
        /// casting BR19200 gives 19200.
        /// </summary>
        private uint baudRate = 0;

        /// <summary>
        /// Attempt count passed to the base-class alive probes in ConnectWithMeter.
        /// </summary>
        private int connectRetryTime = 2;
        /// <summary>
        /// Timeout that AT() applies before its handshake; SendAndReceiveATCmd then sets its own
        /// per-read timeout through ReceiveAT.
        /// </summary>
        private uint rxATCmdTimeoutInMS = 200;

        /// <summary>
        /// Handle of the one open bridge, shared by every native call here. IntPtr.Zero means none
        /// is held, and the handle is reset to zero only after a successful close.
        /// </summary>
        private IntPtr hidDevice = IntPtr.Zero;
        private HIDConnectionType connectWay = HIDConnectionType.UART;


        /// <summary>
        /// Set once a MAC is known, either from a constructor or chosen during discovery.
        /// ConnectBTDongle dials only when this flag and macAddress are both set.
        /// </summary>
        private bool isAssignMac = false;
        private String macAddress;

        /// <summary>
        /// Selects the PIN that ATS318() sends; it is Type3 unless a constructor or
        /// setBluetoothType changes it.
        /// </summary>
        private BluetoothType BT_Type = BluetoothType.Type3;


        /// <summary>
        /// Set after a successful dial. It lets ConnectBTDongle skip redialling and tells
        /// DisconnectMeter to hang up the dongle first; every DisconnectMeter clears it.
        /// </summary>
        private bool isBTDongleConnected = false;

        /// <summary>
        /// When true, a UART connect checks the meter with GetMeterInfo instead of the alive
        /// probes; dongle links ignore it.
        /// </summary>
        public bool IsConnctByCmd24
        {
            get { return _testConnectByCmd24; }
            set { this._testConnectByCmd24 = value; }
        }

        private bool _testConnectByCmd24 = false;

        /// <summary>
        /// Bridge index to try first; 0 means scan from the first device. A successful scan stores
        /// the index that worked here.
        /// </summary>
        private uint connectedHIDNO = 0;
        public uint SetHIDNumber { set { this.connectedHIDNO = value; } }

        public uint getBaudRate { get { return this.baudRate; } }

        public BluetoothType setBluetoothType { set { this.BT_Type = value; } }

        /// <summary>
        /// Plain UART link with baud rate 0, so the first connect probes for the rate.
        /// </summary>
        public SiliconLabHIDConnection(ushort meterVID, ushort meterPID)
        {
            this.meterVID = meterVID;
            this.meterPID = meterPID;
            this.baudRate = 0;
            this.connectWay = HIDConnectionType.UART;
        }


        /// <summary>
        /// Fixed UART baud rate; NotDefined casts to 0 and so still probes. The link type is UART
        /// whatever rate is given.
        /// </summary>
        public SiliconLabHIDConnection(ushort meterVID, ushort meterPID, BaudRateType baudRate)
        {
            this.meterVID = meterVID;
            this.meterPID = meterPID;
            this.baudRate = (uint)baudRate;

            if (baudRate == BaudRateType.BR9600)
                this.connectWay = HIDConnectionType.UART;
            else
                this.connectWay = HIDConnectionType.UART;
        }

        /// <summary>
        /// Chains to the two-argument constructor, then sets the link type and a starting baud: 0
        /// (probe) for UART, 19200 for the dongle.
        /// </summary>
        public SiliconLabHIDConnection(ushort meterVID, ushort meterPID, HIDConnectionType conType) : this(meterVID, meterPID)
        {

            this.connectWay = conType;
#region StaticBaudRate
            switch (conType)
            {
                case HIDConnectionType.UART:
                    this.baudRate = 0;
                    break;
                case HIDConnectionType.BTDongle:
                    this.baudRate = 19200;
                    break;
            }
            #endregion
        }

        /// <summary>
        /// Dongle link that dials the given MAC at 19200 with a Type3 module.
        /// </summary>
        public SiliconLabHIDConnection(ushort meterVID, ushort meterPID, String mac)
        {
            this.connectWay = HIDConnectionType.BTDongle;
            this.baudRate = 19200;

            this.meterVID = meterVID;
            this.meterPID = meterPID;
            this.isAssignMac = true;
            this.macAddress = mac;
            this.BT_Type = BluetoothType.Type3;
        }


        /// <summary>
        /// Dongle link like the one above, but with an explicit module type, which decides the PIN
        /// sent during pairing.
        /// </summary>
        public SiliconLabHIDConnection(ushort meterVID, ushort meterPID, String mac, BluetoothType btType)
        {
            this.connectWay = HIDConnectionType.BTDongle;
            this.baudRate = 19200;

            this.meterVID = meterVID;
            this.meterPID = meterPID;
            this.isAssignMac = true;
            this.macAddress = mac;
            this.BT_Type = btType;
        }


        public HIDConnectionType HIDConnectWay
        {
            get { return this.connectWay; }
            set { this.connectWay = value; }
        }


        /// <summary>
        /// Returns the bridge count for this VID/PID, or 0 when the native query fails, so a
        /// failure looks the same as having no device.
        /// </summary>
        public int QueryDeviceAmount()
        {
            uint deviceNum = 0;
            if (HidUart_GetNumDevices(ref deviceNum, meterVID, meterPID) == HID_UART_SUCCESS)
                return (int)deviceNum;
            return 0;
        }


        ///<summary>
        /// Actually SetTimeouts
        ///</summary>
        public override int RxTimeoutInMs
        {
            set
            {
                // The value is stored in the base class first, so it takes effect at the next
                // initHIDCable even when no bridge is open. An open bridge gets it at once for
                // both read and write timeouts, and a native failure throws after the stored value
                // has already changed.
                base.RxTimeoutInMs = value;
                if (IsConnectionOpened())
                {
                    if (HidUart_SetTimeouts(hidDevice, (uint)value, (uint)value) != HID_UART_SUCCESS)
                        throw new Exception("set RxTimeoutInMs property fail");
                }
            }
            get
            {
                return base.RxTimeoutInMs;
            }
        }


        //Bluetooth Connection
        private bool ConnectBTDongle(uint idx)
        {
            // Returns true at once when the dongle is already dialled. Otherwise it needs a MAC
            // with isAssignMac set: it reopens bridge idx and runs the AT check, the PIN setting
            // and the dial in that order, stopping at the first failure. Without a MAC it returns
            // false and opens nothing.
            try
            {
                if (isBTDongleConnected)
                    return isBTDongleConnected;

                if (macAddress != null && isAssignMac == true)
                {
                    Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + "starting connectBTDongle");
                    if (initHIDCable(idx))
                    {
                        if (AT() && ATS318() && ATD(macAddress))
                            isBTDongleConnected = true;
                    }
                    Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + "starting connectBTDongle DONE");
                }

                return isBTDongleConnected;
            }
            catch (Exception e)
            {
                throw e;
            }

        }


        /// <summary>
        /// Assumes the bridge is already open and configured. UART links use GetMeterInfo when
        /// IsConnctByCmd24 is set; otherwise they use the alive probe with checksum, then the one
        /// without. Dongle links use only the checksum probe.
        /// </summary>
        private bool ConnectWithMeter()
        {
            bool ret = false;
            switch (connectWay)
            {
                case HIDConnectionType.UART:
                    if (_testConnectByCmd24)
                    {
                        if (GetMeterInfo() != null)
                            ret = true;
                    }
                    else
                    {
                        if (IsMeterAlive(connectRetryTime) || IsMeterAliveNoChecksum(connectRetryTime))
                            ret = true;
                    }
                    break;
                case HIDConnectionType.BTDongle:
                    if (IsMeterAlive(connectRetryTime))
                        ret = true;
                    break;
            }
            // On failure the bridge is closed, and a UART link forgets its baud rate so the next
            // connect probes 19200 and 9600 again.
            if (!ret)
            {
                this.DisconnectMeter();
                if (connectWay == HIDConnectionType.UART)
                    this.baudRate = 0;
            }
            return ret;
        }



        /// <summary>
        /// Throws ConnectToMeterException when no bridge is present. With no stored index it scans
        /// all bridges. With a stored index it tries that one and, if the result is false, clears
        /// the index and calls itself; the second call takes the scan branch, so the recursion ends
        /// there. A failed native count returns false.
        /// </summary>
        public override bool ConnectMeter()
        {
            bool ret = false;
            uint numberOfHidDevice = 0;
            if (QueryDeviceAmount() < 1 )
            {
                throw new PcLink.Exceptions.ConnectToMeterException("HID meter not found");
            }
            // The count is queried again to bound the scan loop; QueryDeviceAmount above only
            // guards the empty case.
            if (HidUart_GetNumDevices(ref numberOfHidDevice, meterVID, meterPID) == HID_UART_SUCCESS)
            {                
                if (connectedHIDNO == 0)
                {
                    ret = connectAllHID(numberOfHidDevice);
                }
                else
                {
                    // For a UART link with a fixed baud rate, connectSpecifiedHID throws instead
                    // of returning false, so that failure leaves this method without the rescan.
                    if (connectSpecifiedHID(connectedHIDNO))
                        ret = true;
                    else
                    {
                        connectedHIDNO = 0;
                        ret = ConnectMeter();
                    }
                }                
            }
            return ret;
        }

        /// <summary>
        /// Same flow as ConnectMeter(), but a bridge counts only when CheckMeterType matches
        /// meterName. This overload's helpers return false rather than throw when a fixed-rate UART
        /// link fails.
        /// </summary>
        public bool ConnectMeter(MeterType meterName)
        {
            bool ret = false;
            uint numberOfHidDevice = 0;
            if (QueryDeviceAmount() < 1)
            {
                throw new PcLink.Exceptions.ConnectToMeterException("HID meter not found");
            }
            if (HidUart_GetNumDevices(ref numberOfHidDevice, meterVID, meterPID) == HID_UART_SUCCESS)
            {                
                if (connectedHIDNO == 0)
                {
                    ret = connectAllHID(numberOfHidDevice, meterName);
                }
                else
                {
                    if (connectSpecifiedHID(connectedHIDNO, meterName))
                        ret = true;
                    else
                    {
                        connectedHIDNO = 0;
                        ret = ConnectMeter(meterName);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Tries indices 0 to hidDeviceNumber-1 in order and stores the first one that connects.
        /// Storing 0 leaves the next ConnectMeter in scan mode, which again starts at index 0. A
        /// throw from connectSpecifiedHID ends the scan early.
        /// </summary>
        private bool connectAllHID(uint hidDeviceNumber)
        {
            bool ret = false;
            for (uint i = 0; i < hidDeviceNumber; i++)
            {
                if (connectSpecifiedHID(i))
                {
                    connectedHIDNO = i;
                    ret = true;                   
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Connects through bridge i using the current link type. UART with baudRate 0 tries 19200
        /// and then 9600, keeping the rate that worked; a rate already set is tried once, and
        /// failure closes the bridge and throws ConnectToMeterException. Dongle mode dials the
        /// known MAC or, when there is none, tries each MAC from the inquiry scan until one
        /// connects.
        /// </summary>
        private bool connectSpecifiedHID(uint i)
        {
            bool ret = false;
            switch (connectWay)
            {
                case HIDConnectionType.UART:
                    if (baudRate == 0)
                    {                        
                        // Example: for a meter running at 9600, the 19200 pass fails,
                        // ConnectWithMeter closes the bridge and resets baudRate, and the second
                        // pass reopens the bridge at 9600.
                        BaudRateType[] baurate = new BaudRateType[] { BaudRateType.BR19200, BaudRateType.BR9600 };
                        for (int j = 0; j < baurate.Length; j++)
                        {
                            baudRate = (uint)baurate[j];
                            if (initHIDCable(i))
                            {
                                if (ConnectWithMeter())
                                {
                                    ret = true;
                                    break;
                                }
                                DisconnectMeter();                                
                            }
                            else
                            {
                                DisconnectMeter();
                            }
                        }                                                                
                    }
                    else
                    {
                        if (initHIDCable(i))
                        {
                            if (ConnectWithMeter())
                                return true;
                            DisconnectMeter();
                            throw new PcLink.Exceptions.ConnectToMeterException("connectSpecifiedHID::ConnectWithMeter Fail");
                        }
                        else
                        {
                            DisconnectMeter();
                            throw new PcLink.Exceptions.ConnectToMeterException("connectSpecifiedHID::initHIDCable Fail ");
                        }
                    }
                    break;
                case HIDConnectionType.BTDongle:

                    //check if it is assign mac address or not
                    if (isAssignMac == true)
                    {

                        if (ConnectBTDongle(i) && ConnectWithMeter())
                            return true;

                    }
                    else
                    {
                        // The discovery call opens each bridge in turn and leaves the one that
                        // answered open. A null result becomes an empty list, so this method
                        // returns false when nothing is found.
                        List<String> macs = DiscoveryTeldalorDeviceMac(false) ?? new List<String>();
                        for (int j = 0; j < macs.Count; j++)
                        {

                            macAddress = macs[j];
                            // Once set, the flag stays true after the loop, so later calls dial
                            // the last MAC tried instead of scanning again.
                            isAssignMac = true;//only read once

                            if (ConnectBTDongle(i) && ConnectWithMeter())
                            {
                                ret = true;
                                break;
                            }
                            else DisconnectMeter();
                        }
                    }
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Scan loop for the meter-type overload, with the same order and index storing as
        /// connectAllHID(uint).
        /// </summary>
        private bool connectAllHID(uint hidDeviceNumber, MeterType projCode)
        {
            bool ret = false;
            for (uint i = 0; i < hidDeviceNumber; i++)
            {
                if (connectSpecifiedHID(i, projCode))
                {
                    connectedHIDNO = i;
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Mirror of connectSpecifiedHID(uint) that also requires CheckMeterType to match. Here a
        /// failing fixed UART rate closes the bridge and returns false instead of throwing. A meter
        /// of another type is closed, and the next rate, MAC or bridge is tried.
        /// </summary>
        private bool connectSpecifiedHID(uint i, MeterType projCode)
        {
            bool ret = false;
            switch (connectWay)
            {
                case HIDConnectionType.UART:
                    if (baudRate == 0)
                    {
                        BaudRateType[] baurate = new BaudRateType[] { BaudRateType.BR19200, BaudRateType.BR9600 };
                        for (int j = 0; j < baurate.Length; j++)
                        {
                            baudRate = (uint)baurate[j];
                            if (initHIDCable(i))
                            {
                                // CheckMeterType runs only after ConnectWithMeter succeeds,
                                // because it queries the meter over the open link.
                                if((ConnectWithMeter() && CheckMeterType(projCode)))
                                {
                                    ret = true;
                                    break;
                                }
                                DisconnectMeter();
                            }
                            else
                            {
                                DisconnectMeter();
                            }
                        }
                    }
                    else
                    {
                        if (initHIDCable(i))
                        {
                            if ((ConnectWithMeter() && CheckMeterType(projCode)))
                                return true;
                            DisconnectMeter();
                        }
                        else
                        {
                            DisconnectMeter();
                        }
                    }
                    break;
                case HIDConnectionType.BTDongle:

                    //check if it is assign mac address or not
                    if (isAssignMac == true)
                    {
                        if (ConnectBTDongle(i) && ConnectWithMeter() && CheckMeterType(projCode))
                            return true;
                    }
                    else
                    {
                        List<String> macs = DiscoveryTeldalorDeviceMac(false) ?? new List<String>();
                        for (int j = 0; j < macs.Count; j++)
                        {
                            macAddress = macs[j];
                            isAssignMac = true;//only read once
                            if (ConnectBTDongle(i) && ConnectWithMeter() && CheckMeterType(projCode))
                            {
                                ret = true;
                                break;
                            }
                            DisconnectMeter();
                        }
                    }
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Builds "Td" plus the project number from GetMeterInfo and compares it, case-sensitively,
        /// with the enum member name; for example, project number 4277 gives "Td4277" and matches
        /// only a member of that exact name.
        /// </summary>
        private bool CheckMeterType(MeterType meterName)
        {
            string type = "Td" + GetMeterInfo().ProjectNo;
            if (type == meterName.ToString())
                return true;
            else
                return false;

        }

        /// <summary>
        /// Opens bridge i at the current baudRate. A handle that reports itself open is closed
        /// first so it is not overwritten while still open. Then the open, the 8-data-bit no-parity
        /// short-stop no-flow configuration and the timeouts equal to RxTimeoutInMs run in order,
        /// stopping at the first non-success. If a later step fails the handle stays set, and
        /// connectSpecifiedHID closes it with DisconnectMeter.
        /// </summary>
        private bool initHIDCable(uint i)
        {
            int devOpened = 0;
            if (HidUart_IsOpened(hidDevice, ref devOpened) == HID_UART_SUCCESS)
            {
                if (devOpened == 1)
                {
                    if (HidUart_Close(hidDevice) == HID_UART_SUCCESS)
                    {
                        hidDevice = IntPtr.Zero;
                    }

                }
            }

            return HidUart_Open(ref hidDevice, i, meterVID, meterPID) == HID_UART_SUCCESS &&
                   HidUart_SetUartConfig(hidDevice, baudRate, HID_UART_EIGHT_DATA_BITS, HID_UART_NO_PARITY, HID_UART_SHORT_STOP_BIT, HID_UART_NO_FLOW_CONTROL) == HID_UART_SUCCESS &&
                   HidUart_SetTimeouts(hidDevice, (uint)(this.RxTimeoutInMs), (uint)(this.RxTimeoutInMs)) == HID_UART_SUCCESS;
        }

        /// <summary>
        /// True only for a non-zero handle that the native layer reports as open; the zero check
        /// comes first, so no native query is made without a handle.
        /// </summary>
        private bool IsConnectionOpened()
        {
            int devOpened = 0;
            if (hidDevice != IntPtr.Zero && HidUart_IsOpened(hidDevice, ref devOpened) == HID_UART_SUCCESS && devOpened == 1)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// For a dialled dongle it first escapes to AT mode, hangs up with ATH and drains the
        /// buffers before closing, and each step's result is ignored. The handle is zeroed only
        /// when the close succeeds. isBTDongleConnected is cleared in every case, so the next
        /// ConnectBTDongle redials.
        /// </summary>
        public override void DisconnectMeter()
        {
            if (IsConnectionOpened())
            {
                if (isBTDongleConnected && connectWay == HIDConnectionType.BTDongle)
                {
                    Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + "change at mode");
                    ChangeToATMode();
                    Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + "ATH");
                    ATH();
                    Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + "clear io buffer");
                    ClearIOBuffer();
                }
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + "HidUart Close");
                int e = HidUart_Close(hidDevice);
                if (e == HID_UART_SUCCESS)
                {
                    Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + "set hid device to zero");
                    hidDevice = IntPtr.Zero;
                }
                else
                    log.Error("CloseConnectionFail");
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + "disconnect end");
            }
            isBTDongleConnected = false;
        }

        /// <summary>
        /// Marked obsolete as an error, so calls through this type do not compile; calls made
        /// through the base type throw NotSupportedException.
        /// </summary>
        [Obsolete("not support this method", true)]
        public override void DisconnectBluetooth()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Discards pending data: it flushes both native buffers, then does one read of up to 1024
        /// bytes into a scratch array and drops the bytes. That read can wait for the device's
        /// current read timeout when nothing arrives.
        /// </summary>
        protected override void ClearIOBuffer()
        {
            HidUart_FlushBuffers(hidDevice, 1, 1);
            uint errByteCnt = 1024;
            uint numBytesToRd = errByteCnt;
            byte[] errBytes = new byte[errByteCnt];
            HidUart_Read(hidDevice, errBytes, numBytesToRd, ref errByteCnt);
        }

        /// <summary>
        /// Writes one byte per native call and sleeps TxOneByteDelayInMs after each, so a 6-byte
        /// command costs at least six delays. It stops at the first failed write and throws if any
        /// byte went unwritten. An empty array also throws, because no write was made.
        /// </summary>
        public override void Send(byte[] txCmd)
        {
            log.Debug("txCmd : " + MeterCmdUtil.ConvertToHexString(txCmd));
            UInt32 byteToWrite = (uint)txCmd.Length; // min 1 byte and max 4096 bytes at ont time 
            uint retBufSize = 0;
            uint total_write = 0;
            bool haveCallHidReadApi = false;
            byte[] buf = new byte[1];
            for (int i = 0; i < byteToWrite; i++)
            {
                buf[0] = txCmd[i];
                if (HidUart_Write(hidDevice, buf, 1, ref retBufSize) == HID_UART_SUCCESS)
                {
                    haveCallHidReadApi = true;
                    total_write++;
                    Thread.Sleep(TxOneByteDelayInMs);
                }
                else
                {
                    break;
                }
            }
            if (!(haveCallHidReadApi) || !(total_write == byteToWrite))
            {
                throw new Exception("call Send(...) method fail");
            }
        }

        /// <summary>
        /// Obsolete as an error like DisconnectBluetooth; string commands are not supported on this
        /// link.
        /// </summary>
        [Obsolete("not support this method", true)]
        public override void Send(string txCmd)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Uses RxTimeoutInMs as the overall deadline.
        /// </summary>
        public override byte[] Receive(int rxCmdLength)
        {
            return Receive(rxCmdLength, this.RxTimeoutInMs);
        }

        [Obsolete("not support this method", true)]
        public override string Receive()
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// Collects exactly rxCmdLength bytes. Each pass asks only for the bytes still missing,
        /// appends what arrived (a success or a read timeout both count) and stops once the buffer
        /// is full. Example: with rxCmdLength 10, a first read returns 4 bytes, the next asks for 6
        /// and gets 6, and the loop ends. If rxTimeoutInMS passes first, TimeoutException is thrown
        /// and the partial data is lost. rxCmdLength 0 returns an empty array after one read.
        /// </summary>
        public override byte[] Receive(int rxCmdLength, int rxTimeoutInMS)
        {
            byte[] retBuf = new byte[rxCmdLength];
            UInt32 bufSize = (uint)retBuf.Length;
            uint rtrnBufSize = 0;
            uint totalRead = 0;
            byte[] chunk = new byte[rxCmdLength];
            DateTime startDt = DateTime.Now;
            while (true)
            {
                rtrnBufSize = 0;
                int status = HidUart_Read(hidDevice, chunk, bufSize - totalRead, ref rtrnBufSize);
                if (status == HID_UART_SUCCESS || status == HID_UART_READ_TIMED_OUT)
                {
                    // Caps the copy at the space left, in case the native count exceeds what was
                    // requested.
                    uint got = Math.Min(rtrnBufSize, bufSize - totalRead);
                    Array.Copy(chunk, 0, retBuf, (int)totalRead, (int)got);
                    totalRead += got;
                }
                if (totalRead >= bufSize)
                    break;

                // The deadline is checked only between reads, so one read blocking for the device
                // timeout can push the total past rxTimeoutInMS before the exception.
                if ((DateTime.Now - startDt).TotalMilliseconds > rxTimeoutInMS)
                {
                    throw new TimeoutException("timeout happen / process time(millisec) : " + (DateTime.Now - startDt).TotalMilliseconds);
                }

                Thread.Sleep(1);
            }
            log.Debug("rxCmd : " + MeterCmdUtil.ConvertToHexString(retBuf) + " / process time(millisec) : " + (DateTime.Now - startDt).TotalMilliseconds);
            return retBuf;
        }

        /// <summary>
        /// Sets the device read and write timeouts to rxTimeout, which stay in effect after return,
        /// then makes one read of up to 1024 bytes. Returns the bytes received on success or read
        /// timeout, which is an empty array when none came, and null on any other status.
        /// </summary>
        public byte[] ReceiveAT(uint rxTimeout)
        {
            byte[] out_data = new byte[1024];
            UInt32 out_length = (uint)out_data.Length;
            uint total_read = 0;
            int status;
            HidUart_SetTimeouts(hidDevice, rxTimeout, rxTimeout);
            status = HidUart_Read(hidDevice, out_data, out_length, ref total_read);

            switch (status)
            {
                case (HID_UART_SUCCESS):
                case (HID_UART_READ_TIMED_OUT):
                    byte[] data = new byte[(int)total_read];
                    for (int i = 0; i < total_read; i++)
                        data[i] = out_data[i];

                    return data;
            }
            return null;
        }


        /// <summary>
        /// Same single read as ReceiveAT(uint), but using whatever timeouts the device already has.
        /// </summary>
        public byte[] ReceiveAT()
        {
            byte[] out_data = new byte[1024];
            UInt32 out_length = (uint)out_data.Length;
            uint total_read = 0;
            int status;

            status = HidUart_Read(hidDevice, out_data, out_length, ref total_read);

            switch (status)
            {
                case (HID_UART_SUCCESS):
                case (HID_UART_READ_TIMED_OUT):
                    byte[] data = new byte[(int)total_read];
                    for (int i = 0; i < total_read; i++)
                        data[i] = out_data[i];

                    return data;
            }
            return null;
        }


        #region AT Comand For bluetooth
        /// <summary>
        /// Succeeds when the dongle answers AT with OK within 1000 ms.
        /// </summary>
        bool AT()
        {
            HidUart_SetTimeouts(hidDevice, rxATCmdTimeoutInMS, rxATCmdTimeoutInMS);
            return IsSendAndReceiveCorrectRxATCmd("\rAT\r", "OK", 1000);
        }

        /// <summary>
        /// Chooses the PIN by BT_Type and sends it through ATS318(string); a type other than Type2
        /// or Type3 gives false without sending anything.
        /// </summary>
        bool ATS318()
        {
            bool ret = false;
            switch (BT_Type)
            {
                case BluetoothType.Type2:
                    ret = ATS318("111111");
                    break;
                case BluetoothType.Type3:
                    ret = ATS318("0000");
                    break;
            }

            return ret;
        }


        /// <summary>
        /// Sends the ATS318 setting with pinCode and waits up to 600 ms for OK.
        /// </summary>
        bool ATS318(string pinCode)
        {
            return IsSendAndReceiveCorrectRxATCmd("ATS318=" + pinCode + "\r", "OK", 600);
        }


        //Discovery Bluetooth 
        bool ATBINQ(ref List<String> macList)
        {
            // Runs an inquiry with a 30 s window that ends in OK, then scans each line of the
            // reply. A line of at least 17 characters that holds either marker string yields a
            // MAC: the 12 characters starting 13 before the marker, so a marker at index 20 gives
            // characters 7 to 18. macList is cleared only after the reply arrives and never gets
            // duplicates. A timeout or an index out of range is logged and returns false.
            try
            {
                String response = SendAndReceiveATCmd("AT+BINQ 0\r", "OK", 30000);
                macList.Clear();
                String[] responseList = response.Split('\n');
                for (int i = 0; i < responseList.Length; i++)
                {

                    // This marker test is upper-cased, but the IndexOf lookups below are
                    // case-sensitive.
                    if (responseList[i].Length >= 17 && (responseList[i].ToUpper().Contains("1F00") || responseList[i].ToUpper().Contains("240404")))
                    {
                        int index = responseList[i].IndexOf("1F00", 0);
                        // The second marker is searched when the first is absent or sits at index
                        // 0. If neither is found the start index is negative, Substring throws,
                        // and the method ends with false.
                        if (index <= 0)
                            index = responseList[i].IndexOf("240404", 0);
                        string mac = responseList[i].Substring(index - 13, 12);
                        if (!macList.Contains(mac))
                            macList.Add(mac);
                    }

                }

                return true;
            }
            catch (Exception e)
            {
                log.Debug(e.Message);
            }

            return false;
        }


        /// <summary>
        /// Sets both timeouts to RxTimeoutInMs, then dials mac and waits up to 8000 ms for CONNECT.
        /// </summary>
        bool ATD(String mac)
        {
            HidUart_SetTimeouts(hidDevice, (uint)(RxTimeoutInMs), (uint)(RxTimeoutInMs));
            return IsSendAndReceiveCorrectRxATCmd("ATD " + mac + "\r", "CONNECT", 8000);
        }

        /// <summary>
        /// Hangs up the dongle; success needs NO CARRIER within 5000 ms.
        /// </summary>
        bool ATH()
        {
            return IsSendAndReceiveCorrectRxATCmd("ATH\r", "NO CARRIER", 5000);
        }

        /// <summary>
        /// Sends the escape sequence that leaves data mode; success needs OK within 3000 ms.
        /// </summary>
        bool ChangeToATMode()
        {
            return IsSendAndReceiveCorrectRxATCmd("+++AT", "OK", 3000);
        }




        //////////////////////API//////////////////////////
        public List<String> DiscoveryTeldalorDeviceMac(bool isReleaseHardwareResourceAfterInvoke)
        {
            // Throws ConnectToMeterException when there is no bridge. It opens bridges in index
            // order and returns the MAC list, possibly empty, from the first one whose dongle
            // answers AT and completes the inquiry. It returns null when none does or the count
            // query fails. The finally block closes the bridge when
            // isReleaseHardwareResourceAfterInvoke is true, even after an early return or an
            // exception; with false, the last opened bridge stays open.
            if (QueryDeviceAmount() < 1)
            {
                throw new PcLink.Exceptions.ConnectToMeterException("HID meter not found");
            }

            uint hidDevNum = 0;
            List<String> macList = new List<String>();

            try
            {

                if (HidUart_GetNumDevices(ref hidDevNum, meterVID, meterPID) == HID_UART_SUCCESS)
                {
                    for (uint i = 0; i < hidDevNum; i++)
                    {
                        if (initHIDCable(i))
                        {
                            if (AT() && ATBINQ(ref macList))
                                return macList;
                        }
                    }
                }
                return null;
            }
            finally
            {
                if (isReleaseHardwareResourceAfterInvoke) DisconnectMeter();
            }
        }









        /// <summary>
        /// Turns SendAndReceiveATCmd into a yes/no check: a timeout or any other exception is
        /// logged at debug level and becomes false.
        /// </summary>
        private bool IsSendAndReceiveCorrectRxATCmd(String txATCmd, String correctRxATCmdValue, int timeoutInMS)
        {
            try
            {
                String ret = SendAndReceiveATCmd(txATCmd, correctRxATCmdValue, timeoutInMS);
                if (ret.Contains(correctRxATCmdValue))
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                log.Debug(e.Message);
            }

            return false;
        }


        /// <summary>
        /// Sends txATCmd encoded with Encoding.Default, then reads repeatedly with ReceiveAT, using
        /// timeoutInMS as each read's device timeout. It accumulates the text until
        /// stopValueForRxATCmd appears anywhere in it, so a reply split across reads still matches,
        /// and returns all the text gathered, including anything before the stop value. It throws
        /// TimeoutException once timeoutInMS has passed since the call began, and the byte-by-byte
        /// send counts against that time.
        /// </summary>
        private String SendAndReceiveATCmd(string txATCmd, string stopValueForRxATCmd, int timeoutInMS)
        {
            DateTime startDt = DateTime.Now;
            StringBuilder ret = new StringBuilder();
            try
            {
                byte[] rxAT;                
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss")+"SendAndReceiveATCmd::txATCmd:" + txATCmd.ToString()+"  stopValue:"+stopValueForRxATCmd);
                byte[] txAT = Encoding.Default.GetBytes(txATCmd);
                Send(txAT);
                while (true)
                {
                    rxAT = ReceiveAT((uint)timeoutInMS);
                    if (rxAT != null)
                    {
                        ret.Append(Encoding.Default.GetString(rxAT));
                        Console.WriteLine(DateTime.Now.ToString("HH:mm:ss")+"receive data" + ret.ToString());
                        if (ret.ToString().Contains(stopValueForRxATCmd))
                        {
                            log.Debug("rxATCmd : " + ret.ToString());
                            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + "receive correct word");
                            return ret.ToString();
                        }
                    }

                    if ((DateTime.Now - startDt).TotalMilliseconds > timeoutInMS)
                    {
                        throw new TimeoutException("timeout happen / process time(millisec) : " + (DateTime.Now - startDt).TotalMilliseconds);
                    }
                    Thread.Sleep(1);
                }
            }catch(Exception e)
            {
                throw e;
            }
        }
        #endregion

        /// <summary>
        /// Closes the bridge handle if it is open, zeroing it on success and logging on failure.
        /// Unlike DisconnectMeter, it sends no hang-up to a dialled dongle and leaves
        /// isBTDongleConnected unchanged. Exceptions are written to the console and rethrown.
        /// </summary>
        public void Close()
        {
            try
            {
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss")+" library starting close ");
                if (IsConnectionOpened())
                {                 
                    Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " library hiddevice" + hidDevice.ToString());

                    int e = HidUart_Close(hidDevice);
                    if (e == HID_UART_SUCCESS)
                    {
                        Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " library close set hiddevice to zero");
                        hidDevice = IntPtr.Zero;
                    }
                    else
                        log.Error("CloseConnectionFail");
                }
            }
            catch (Exception e)
            {                
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " library close catch :: "+ e.Message);
                throw e;
            }
        }
    }

}
