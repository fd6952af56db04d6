/*
 * Finds the connection parameters for a meter by probing the candidates over plain serial,
 * Bluetooth serial or USB HID, and reports the first one that answers. For RS232, the candidate
 * ports come from the caller or from registry SERIALCOMM entries. Every candidate port is tried at
 * 38400, then 19200, then 9600 baud. Bluetooth and the InitTd8888 setup instead ask WMI for
 * exactly one port whose device caption holds a vendor substring, and HID walks a fixed VID/PID
 * table. The static ComList is shared by DetectRS232Param, GetComPort and getComPortList, and
 * detection failures surface as ConnectionParamNotFoundException.
 */
using log4net;
using Microsoft.Win32;
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Management;
using TeldaLor.PcLink.Exceptions;

namespace TeldaLor.PcLink.Connection
{
    public static class ConnectionParamUtil
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ConnectionParamUtil));

        /// <summary>
        /// These are matched as substrings of WMI device captions through QuerySerialPortName, and
        /// InitTd8888 reads element 1.
        /// </summary>
        private static readonly string[] rs232VendorNames = { "Prolific", "Silicon", "TeldaLor" };

        private static readonly string btVendorName = "Silicon";

        /// <summary>
        /// These are tried in array order by DetectSiliconLabHIDParam, and the first pair whose
        /// connection succeeds is reported.
        /// </summary>
        private static readonly TeldalorMeterHID[] supportedHIDs = {
            new TeldalorMeterHID(0x10C4, 0xEA80),
            new TeldalorMeterHID(0x15E4, 0x0170),
            new TeldalorMeterHID(0x15E4, 0x0171)
        };

        /// <summary>
        /// GetComPort replaces this with a new collection, while DetectRS232Param clears and
        /// refills the existing instance, so a collection handed out earlier by getComPortList can
        /// change under the caller.
        /// </summary>
        private static StringCollection ComList;

        /// <summary>
        /// The baud rate is the outer order and the port the inner one, so a port that answers at
        /// 38400 wins over one that only answers at 19200. For example, if COM3 answers only at
        /// 19200 and COM5 at 38400, the result is COM5/BR38400. Both ref arguments are written only
        /// on success.
        /// </summary>
        public static void DetectRS232Param(ref string portName, ref BaudRateType baudRate)
        {
            bool isDetect = false;

            // Directly detect COM port
            if ((portName != null) && (portName != string.Empty))
            {
                if (ComList == null)
                    ComList = new StringCollection();
                // A non-empty portName becomes the sole candidate, so no registry lookup happens.
                ComList.Clear();
                ComList.Add(portName);
            }
            else
            {
                // This fails when the registry yields no matching port, so nothing can be probed.
                if (!GetComPort())
                    throw new ConnectionParamNotFoundException();
            }

            // try use BR38400 to connect uart device
            foreach (string port in ComList)
            {
                if (RS232Conn(port, BaudRateType.BR38400))
                {
                    portName = port;
                    baudRate = BaudRateType.BR38400;
                    isDetect = true;
                    break;
                }
            }

            if (!isDetect)
            {
                // try use BR19200 to connect uart device
                foreach (string port in ComList)
                {
                    if (RS232Conn(port, BaudRateType.BR19200))
                    {
                        portName = port;
                        baudRate = BaudRateType.BR19200;
                        isDetect = true;
                        break;
                    }
                }
            }

            if (!isDetect)
            {
                // try use BR9600 to connect uart device
                foreach (string port in ComList)
                {
                    if (RS232Conn(port, BaudRateType.BR9600))
                    {
                        portName = port;
                        baudRate = BaudRateType.BR9600;
                        isDetect = true;
                        break;
                    }
                }
            }

            // This is reached only after every port has failed at all three rates.
            if (!isDetect)
                throw new ConnectionParamNotFoundException();
        }

        /// <summary>
        /// This returns the shared ComList itself rather than a copy, or null when the registry
        /// gave no match.
        /// </summary>
        public static StringCollection getComPortList()
        {
            if (GetComPort())
                return ComList;
            else
                return null;
        }

        private static bool GetComPort()
        {
            bool isGetComPort = false;
            // OpenSubKey returns null when the key is absent, and the following GetValueNames call
            // then throws inside the try, giving false.
            RegistryKey keyCom = Registry.LocalMachine.OpenSubKey(@"HARDWARE\DEVICEMAP\SERIALCOMM");

            try
            {
                ComList = new StringCollection();
                foreach (string sSubKeyName in keyCom.GetValueNames())
                {
                    // Value names are compared in lower case, and the value data, which is the
                    // port name, is collected.
                    if (sSubKeyName.ToLower().Contains("silab") || sSubKeyName.ToLower().Contains("prolific"))
                    {
                        ComList.Add(keyCom.GetValue(sSubKeyName).ToString());
                    }
                }
                isGetComPort = (ComList.Count == 0) ? false : true;
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
                isGetComPort = false;
            }
            finally
            {
                if (keyCom != null)
                    keyCom.Close();
            }

            return isGetComPort;
        }

        /// <summary>
        /// Any exception during construction or connect is logged and counts as no answer.
        /// DisconnectMeter runs whenever the object was built, including after success, so the port
        /// is released before the caller opens it again.
        /// </summary>
        private static bool RS232Conn(string comport, BaudRateType baudrate)
        {
            RS232Connection conn = null;
            bool isDetect = false;

            try
            {
                conn = new RS232Connection(comport, baudrate);
                if (conn.ConnectMeter())
                    isDetect = true;
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
            }
            finally
            {
                if (conn != null)
                {
                    conn.DisconnectMeter();
                }
            }

            return isDetect;
        }

        /// <summary>
        /// The port comes from a unique WMI caption match on btVendorName and the rate is fixed at
        /// 19200. Only the constructor is exercised, not ConnectMeter, and the object is then
        /// discarded; lookup and constructor errors are rewrapped with their message.
        /// </summary>
        public static void DetectStollmannBTParam(ref string portName, ref BaudRateType baudRate)
        {
            try
            {
                portName = QuerySerialPortName(btVendorName);
            }
            catch (Exception ex)
            {
                throw new ConnectionParamNotFoundException(ex.Message);
            }

            baudRate = BaudRateType.BR19200;
            try
            {
                StollmannBluetoothConnection btMeterConn = new StollmannBluetoothConnection(portName, baudRate);
            }
            catch (Exception ex)
            {
                throw new ConnectionParamNotFoundException(ex.Message);
            }
        }

        /// <summary>
        /// Each VID/PID pair is tried with a connect, and a successful connection is disconnected
        /// before the pair is reported. Per-pair exceptions are only logged, and the ref arguments
        /// stay untouched when all pairs fail.
        /// </summary>
        public static void DetectSiliconLabHIDParam(ref ushort meterVID, ref ushort meterPID)
        {
            bool isDetect = false;

            foreach (TeldalorMeterHID hidArg in supportedHIDs)
            {
                try
                {
                    SiliconLabHIDConnection hidMeterConn = new SiliconLabHIDConnection(hidArg.MeterVID,
                        hidArg.MeterPID, BaudRateType.BR19200);

                    if (hidMeterConn.ConnectMeter())
                    {
                        hidMeterConn.DisconnectMeter();
                        meterVID = hidArg.MeterVID;
                        meterPID = hidArg.MeterPID;
                        isDetect = true;
                        break;
                    }
                }
                catch (Exception ex)
                {
                    log.Debug(ex.Message);
                }
            }

            if (!isDetect)
            {
                throw new ConnectionParamNotFoundException();
            }
        }

        public static void InitTd8888()
        {
            // Query COM port name from PC
            string comPort = string.Empty;
            try
            {
                comPort = QuerySerialPortName(rs232VendorNames[1]);  // Silicon
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
            }

            // comPort stays empty only when the lookup threw, because that exception was swallowed
            // above.
            if (comPort == string.Empty)
            {
                throw new ConnectionParamNotFoundException();
            }

            // Open COM Port with BR19200
            RS232Connection conn = null;
            try
            {
                // The connection is opened at 19200 with the third argument set and is closed
                // straight away. Errors are rethrown as a plain Exception carrying only the
                // message.
                conn = new RS232Connection(comPort, BaudRateType.BR19200, true);
                conn.DisconnectMeter();
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
                throw new Exception(ex.Message);
            }
        }

        private static string QuerySerialPortName(string hardwareVendorName)
        {
            // Backslashes and single quotes are escaped so the name stays inside the WQL string
            // literal, and the % wildcards make both LIKE tests substring matches on the caption.
            string escapedVendorName = hardwareVendorName.Trim().Replace(@"\", @"\\").Replace("'", @"\'");
            using (ManagementObjectSearcher deviceSearcher = new ManagementObjectSearcher(
                @"root\CIMV2", @"SELECT * FROM Win32_PnPEntity  " +
                @"WHERE Caption LIKE '%" + escapedVendorName + @"%'    " +
                @"AND Caption LIKE '%(COM%'"))
            using (ManagementObjectCollection deviceCollection = deviceSearcher.Get())
            {
                // Exactly one matching device is required, since more than one gives
                // ManySerialPortFoundException and none falls through to
                // SerialPortNotFoundException.
                if (deviceCollection.Count > 1)
                {
                    throw new ManySerialPortFoundException("found " + deviceCollection.Count +
                        " matched serial ports");
                }
                else if (deviceCollection.Count == 1)
                {
                    log.Debug("found [" + hardwareVendorName + "] rs232 device");
                    // The loop only exposes the single element and returns on the first pass.
                    foreach (ManagementObject device in deviceCollection)
                    {
                        string deviceCaption = device["Caption"].ToString().Trim();
                        log.Debug("deviceCaption : " + deviceCaption);
                        int comPortIndex = deviceCaption.IndexOf("(COM");
                        // This takes the text from "(COM" onward and strips the parentheses. For
                        // example, the caption "Some Device (COM4)" yields "(COM4)", which becomes
                        // "COM4".
                        return deviceCaption.Substring(comPortIndex).Replace("(", "").Replace(")", "");
                    }
                }
            }

            throw new SerialPortNotFoundException("not found [" + hardwareVendorName +
                    "] rs232 device");
        }

        /// <summary>
        /// This is an immutable VID/PID pair used only to build the supportedHIDs table.
        /// </summary>
        private class TeldalorMeterHID
        {
            private ushort meterVID = 0;
            private ushort meterPID = 0;

            public TeldalorMeterHID(ushort meterVID, ushort meterPID)
            {
                this.meterVID = meterVID;
                this.meterPID = meterPID;
            }

            public ushort MeterVID
            {
                get { return meterVID; }
            }

            public ushort MeterPID
            {
                get { return meterPID; }
            }
        }
    }
}
