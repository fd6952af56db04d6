/*
 * Chooses and builds the meter driver for a connection. The one-argument GetConnectedMeter opens
 * the connection and gets the model name from DetectMeterType. It reads a stored mode for listed
 * VET models, parses the name into MeterType, and hands off to the two-argument overload, which
 * applies the optional filter and picks a driver class and its timing. The overloads share static
 * state: isConnect and meterTypeName are set before the hand-off, read by the second overload, and
 * reset in the first one's finally block. The filter list and default type stay in force for every
 * later call until they are cleared.
 */
using System;
using System.Collections.Generic;
using log4net;
using TeldaLor.PcLink.Connection;
using TeldaLor.PcLink.Exceptions;

namespace TeldaLor.PcLink.Meter
{
    public static class MeterManager
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(MeterManager));
        /// <summary>
        /// An empty list means no restriction; otherwise GetConnectedMeter rejects any type not
        /// listed. SetMeterFilter appends, so repeated calls accumulate and may add duplicates.
        /// </summary>
        private static List<MeterType> filterList = new List<MeterType>();
        /// <summary>
        /// When it is not NotDefined, the one-argument GetConnectedMeter falls back to this type if
        /// detection or parsing fails.
        /// </summary>
        private static MeterType defaultMeterType = MeterType.NotDefined;
        /// <summary>
        /// True only during the hand-off from the one-argument GetConnectedMeter, telling the
        /// two-argument overload that the connection is already open.
        /// </summary>
        private static Boolean isConnect = false;
        /// <summary>
        /// Detected name such as "Td4257". When it is set, the two-argument overload takes its
        /// family prefix from this name instead of from the enum name.
        /// </summary>
        private static String meterTypeName = String.Empty;

        /// <summary>
        /// Models whose stored mode is read to pick the VET variant. VetMeterList returns this same
        /// list object.
        /// </summary>
        private static List<String> _VetMeter = new List<String>() { "Td4257" };

        /// <summary>
        /// Set meter filter list to prevent user connect to wrong meter.
        /// </summary>
        /// <param name="meterTypes">meter types to filter</param>
        public static void SetMeterFilter(params MeterType[] meterTypes)
        {
            foreach (MeterType type in meterTypes)
            {
                filterList.Add(type);
            }
        }

        public static void ClearMeterFilter()
        {
            filterList.Clear();
        }

        public static void SetDefaultMeterType(MeterType meterType)
        {
            defaultMeterType = meterType;
        }

        public static void ClearDefaultMeterType()
        {
            defaultMeterType = MeterType.NotDefined;
        }

        /// <summary>
        /// 回傳不相容生理數值的MeterType清單
        /// </summary>
        public static List<String> VetMeterList
        {
            get { return _VetMeter; }
        }

        /// <summary>
        /// Create an AbstractMeter object with default ConnectionString
        /// </summary>
        /// <param name="connection">an AbstractConnection object</param>
        /// <returns>an AbstractMeter object</returns>
        public static AbstractMeter GetConnectedMeter(AbstractConnection connection)
        {
            MeterType meterType = MeterType.NotDefined;
            // Cleared before use; the finally block below clears them again.
            meterTypeName = String.Empty;
            isConnect = false;

            if (!connection.ConnectMeter())
            {
                throw new ConnectToMeterException();
            }
            try
            {
                // If detection throws and a default type is set, meterTypeName stays empty.
                // Enum.Parse below then throws on the empty name, and the catch returns a meter of
                // the default type.
                meterTypeName = DetectMeterType(connection);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                if (defaultMeterType == MeterType.NotDefined)
                    throw;
            }

            //1.判斷是否為VET機型
            //2.取得VET設定的mode
            try
            {
                if (_VetMeter.Contains(meterTypeName))
                {
                    // Reads the two data bytes at address 0x0358, sending the low byte 0x58 first
                    // as GetMemoryData does. They are combined little-endian, so rx[4]=0x22 and
                    // rx[5]=0x02 give 0x0222.
                    byte[] rxCmd = connection.SendAndReceive(new byte[] { 0x51, 0x22, 0x58, 0x03, 0x00, 0x00, 0xa3 }, 8);

                    int vetMode = 0;
                    // A null or wrong-length reply leaves vetMode at 0, which falls to the default
                    // case and parses the plain model name.
                    if ((rxCmd != null) && (rxCmd.Length == 8))
                        vetMode = (rxCmd[5] * 256) + rxCmd[4];

                    switch (vetMode)
                    {
                        case 0x0111: //Td4257Vet
                        case 0x0222: //Td4257Vet-W
                        case 0x0333: //Td4257Vet-WF
                            meterType = MeterType.Td4257Vet;
                            break;
                        default:
                            meterType = (MeterType)Enum.Parse(typeof(MeterType), meterTypeName);
                            break;
                    }
                }
                else
                   meterType = (MeterType)Enum.Parse(typeof(MeterType),meterTypeName);

                // Set just before the hand-off so the overload skips ConnectMeter. Any exception
                // the overload throws, including a filter rejection, also lands in the catch
                // below.
                isConnect = true;
                return GetConnectedMeter(connection, meterType);
            }
            catch (Exception ex)
            {
                // 有指定預設機型可回傳，否則發生例外
                if (defaultMeterType == MeterType.NotDefined)
                {
                    throw ex;
                }
                // The fallback passes through the same filter check. isConnect may still be false
                // here, and in that case the overload calls ConnectMeter again.
                return GetConnectedMeter(connection, defaultMeterType);
            }
            finally
            {
                isConnect = false;
                meterTypeName = String.Empty;
            }
        }

        /// <summary>
        /// Create an AbstractMeter object with assigned MeterType and ConnectionString
        /// </summary>
        /// <param name="connection">an AbstractConnection object</param>
        /// <param name="meterType">Assigned MeterType</param>
        /// <returns>an AbstractMeter object</returns>
        public static AbstractMeter GetConnectedMeter(AbstractConnection connection, MeterType meterType)
        {
            String prefix = String.Empty;
            // Checked before connecting, so a type outside the filter fails without touching the
            // connection.
            if (filterList.Count > 0)
            {
                bool supported = false;
                foreach (MeterType filterMeterType in filterList)
                {
                    if (meterType == filterMeterType)
                    {
                        supported = true;
                        break;
                    }
                }
                if (!supported)
                {
                    throw new NotSupportedException("Not support specified meter type");
                }
            }

            // A direct call arrives with isConnect false, so the connection is opened here, and a
            // false result throws ConnectToMeterException.
            if (!isConnect && (!connection.ConnectMeter()))
            {
                throw new ConnectToMeterException();
            }
            AbstractMeter meter = null;
            // The prefix is the two characters after "Td", so "Td4299" gives "42". When it is
            // taken from the enum name, NotDefined gives "tD", which matches no family and ends in
            // NotSupportedException.
            if (meterTypeName == String.Empty)
                prefix = meterType.ToString().Substring(2, 2);
            else
                prefix = meterTypeName.Substring(2, 2);

            // Each driver gets four timing values in the order of AbstractMeter's constructor:
            // delay per sent byte, delay after a command, receive timeout in ms, and retry count.
            // Most models use 7, 50 and 500 with 2 or 3 retries. Td3132 and Td3252 get a 2000 ms
            // timeout, and Td4257Vet sends with no delay per byte.
            switch (meterType)
            {
                case MeterType.Td8201: meter = new Td8201(connection, 7, 50, 500, 2); break;
                case MeterType.Td1117:
                case MeterType.Td1119:
                case MeterType.Td1261:
                case MeterType.Td1263:
                case MeterType.Td1264: meter = new GenIrtMeter(connection, 7, 50, 500, 2); break;
                case MeterType.Td3018:
                case MeterType.Td3027:
                case MeterType.Td3128:
                case MeterType.Td3160:
                case MeterType.Td3161: meter = new GenBpmMeter(connection, 7, 50, 500, 3); break;
                case MeterType.Td3132: meter = new GenBpmMeter(connection, 7, 50, 2000, 2); break;
                case MeterType.Td4116:
                case MeterType.Td4117:
                case MeterType.Td4119:
                case MeterType.Td4124:
                case MeterType.Td4125:
                case MeterType.Td4127:
                case MeterType.Td4129:
                case MeterType.Td4137:
                case MeterType.Td4141:
                case MeterType.Td4172:
                case MeterType.Td4183:
                case MeterType.Td4211:
                case MeterType.Td4212:
                case MeterType.Td4230:
                case MeterType.Td4231:
                case MeterType.Td4232:
                case MeterType.Td4234:
                case MeterType.Td4235:
                case MeterType.Td4237:
                case MeterType.Td4239:
                case MeterType.Td4240:
                case MeterType.Td4241:
                case MeterType.Td4242:
                case MeterType.Td4244:
                case MeterType.Td4245:
                case MeterType.Td4247:
                case MeterType.Td4248:
                case MeterType.Td4249:
                case MeterType.Td4250:
                case MeterType.Td4251:
                case MeterType.Td4254:
                case MeterType.Td4255:
                case MeterType.Td4252:
                case MeterType.Td4257:
                case MeterType.Td4261:
                case MeterType.Td4265:
                case MeterType.Td4267:
                case MeterType.Td4268:
                case MeterType.Td4269:
                case MeterType.Td4271:
                case MeterType.Td4272:
                case MeterType.Td4277:
                case MeterType.Td4278:
                case MeterType.Td4279:
                case MeterType.Td4280:
                case MeterType.Td4281:
                case MeterType.Td4282:
                case MeterType.Td4283:
                case MeterType.Td4285:
                case MeterType.Td4286:
                case MeterType.Td4287:
                case MeterType.Td4288:
                case MeterType.Td4289: meter = new GenBgmMeter(connection, 7, 50, 500, 3); break;
                case MeterType.Td4257Vet: meter = new GenVetMeter(connection, 0, 10, 500, 3); break;

                case MeterType.Td4207:
                case MeterType.Td4222: meter = new Td4222(connection, 7, 50, 600, 3); break;
                case MeterType.Td4225: meter = new Td4222(connection, 7, 50, 500, 3); break;
                case MeterType.Td4223:
                case MeterType.Td4227:
                case MeterType.Td4243: meter = new Td4243(connection, 7, 50, 500, 3); break;
                case MeterType.Td3213:
                case MeterType.Td3215:
                case MeterType.Td3217:
                case MeterType.Td3223:
                case MeterType.Td3224:
                case MeterType.Td3250:
                case MeterType.Td3258:
                case MeterType.Td3261:
                case MeterType.Td3263:
                case MeterType.Td3280: meter = new GenBgmAndBpmMeter(connection, 7, 50, 500, 2); break;
                case MeterType.Td3252: meter = new GenBgmAndBpmMeter(connection, 7, 50, 2000, 2); break;
                case MeterType.Td2500:
                case MeterType.Td2501:
                case MeterType.Td2551:
                case MeterType.Td2552: meter = new GenWeightScaleMeter(connection, 7, 50, 500, 3); break;
                case MeterType.Td4256: meter = new GenBgmMeter(connection, 7, 50, 500, 5); break;
                default:
                    // Types with no explicit case fall back by family prefix with 2 retries, and
                    // any other prefix is rejected.
                    if (prefix == "42" || prefix == "41")
                        meter = new GenBgmMeter(connection, 7, 50, 500, 2);
                    else if (prefix == "32")
                        meter = new GenBgmAndBpmMeter(connection, 7, 50, 500, 2);
                    else if (prefix == "31" || prefix == "30")
                        meter = new GenBpmMeter(connection, 7, 50, 500, 2);
                    else if (prefix == "12" || prefix == "11") //Add IRT
                        meter = new GenIrtMeter(connection, 7, 50, 500, 2); 
                    else if (prefix == "25")
                        meter = new GenWeightScaleMeter(connection, 7, 50, 500, 2); 
                    else
                        throw new NotSupportedException("Not support specified meter type");
                    break;
            }
            return meter;
        }

        /// <summary>
        /// Help Detect Meter Type
        /// </summary>
        /// <returns>Detect Meter Type Value</returns>
        private static String DetectMeterType(AbstractConnection connectedConnection)
        {
            //Retry 2次，當連線狀態較差，以便後續機型判斷
            int txRetry = 2;
            // Returns a name such as "Td4237". It is "" only if the first exchange throws and
            // neither fallback read finds a value.
            String meterType = "";
            try
            {
                byte[] cmd = new byte[] { 0x51, 0x24, 0x00, 0x00, 0x00, 0x00, 0xa3 };
                byte[] rx = connectedConnection.SendAndReceive(cmd, 8, txRetry);
                // Same hex formatting as GetMeterInfo, with the high byte printed first.
                meterType = "Td" + String.Format("{0:X2}", rx[3]) + String.Format("{0:X2}", rx[2]);

                // 特殊機型有另一個0x51 0x24傳回值格式
                if (rx[2] == 0 && rx[3] == 0 && rx[4] == 0 && rx[5] == 0)
                {
                    txRetry = 2;
                    byte[] cmd2 = new byte[] { 0x51, 0x22, 0xc2, 0x00, 0x00, 0x00, 0xa3 };
                    // The value at address 0x00C2 is printed in decimal, unlike the other paths,
                    // so rx2[5]=0x10 and rx2[4]=0x99 give 4249 and "Td4249". Both bytes must be
                    // non-zero for it to be used.
                    byte[] rx2 = connectedConnection.SendAndReceive(cmd2, 8, txRetry);
                    if (rx2[4] != 0 && rx2[5] != 0)
                        meterType = "Td" + (rx2[5] * 256 + rx2[4]);
                    else
                    {
                        byte[] cmd3 = new byte[] { 0x51, 0x22, 0x02, 0x00, 0x00, 0x00, 0xa3 };
                        // Address 0x0002 is printed in hex like the first reply. If it also has a
                        // zero byte, the name stays "Td0000" from the first reply.
                        byte[] rx3 = connectedConnection.SendAndReceive(cmd3, 8, txRetry);
                        if (rx3[4] != 0 && rx3[5] != 0)
                            meterType = "Td" + String.Format("{0:X2}", rx3[5]) + String.Format("{0:X2}", rx3[4]);
                    }
                }
                return meterType;
            }
            catch (Exception)
            {
                // If any exchange above throws, the two memory reads are tried in the reverse
                // order, starting with 0x0002, and exceptions here propagate to the caller. A name
                // set before the failure is kept if both reads have a zero byte.
                byte[] cmd3 = new byte[] { 0x51, 0x22, 0x02, 0x00, 0x00, 0x00, 0xa3 };
                byte[] rx3 = connectedConnection.SendAndReceive(cmd3, 8, txRetry);
                if (rx3[4] != 0 && rx3[5] != 0)
                    meterType = "Td" + String.Format("{0:X2}", rx3[5]) + String.Format("{0:X2}", rx3[4]);
                else
                {
                    byte[] cmd2 = new byte[] { 0x51, 0x22, 0xc2, 0x00, 0x00, 0x00, 0xa3 };
                    byte[] rx2 = connectedConnection.SendAndReceive(cmd2, 8, txRetry);
                    if (rx2[4] != 0 && rx2[5] != 0)
                        meterType = "Td" + (rx2[5] * 256 + rx2[4]);
                }

                return meterType;
            }
            finally
            {
                // Logs the final name whether it was returned or an exception escaped.
                log.Debug("Meter Type : " + meterType);
            }
        }

    }
}
