using System;
using System.Collections.Generic;
using System.Timers;
using TeldaLor.PcLink.Meter.Record;
using TeldaLor.PcLink.Connection;
using System.Threading;
using log4net;

namespace TeldaLor.PcLink.Meter
{
    /// <summary>
    /// General Weigth Scale Meter
    /// </summary> 
    /// <remarks>
    /// This meter implements the general weight scale command set. It could be used as base class for a weight scale meter
    /// </remarks>
    public class GenWeightScaleMeter : AbstractMeter
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(GenWeightScaleMeter));

        /// <summary>
        /// General Weigth Scale Meter Constructor
        /// </summary>  
        /// <param name="connection">Connection</param>
        /// <param name="txOneByteDelayInMs">Delay time in millisecond between every bytes sending </param>
        /// <param name="txCommandDelayInMs">Delay time in millisecond after connection.sendAndReceived</param>
        /// <param name="rxTimeoutInMS">Timeout for receive data in millisecond</param>
        /// <param name="retryTimes">Retry times when receive data timeout</param>
        public GenWeightScaleMeter(AbstractConnection connection, int txOneByteDelayInMs, int txCommandDelayInMs, int rxTimeoutInMS, int retryTimes)
            : base(connection, txOneByteDelayInMs, txCommandDelayInMs, rxTimeoutInMS, retryTimes)
        {
        }

        /// <summary>
        /// This meter don't have user setting. no use
        /// </summary>
        /// <returns>no use</returns>
        [Obsolete("not support this method", true)]
        public override int GetRecordAmount(MeterUserNo userNo)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Get total storage counts
        /// </summary>
        /// <returns>Total counts of storage</returns>
        public int GetRecordAmount()
        {
            byte[] data = connection.SendAndReceive(new byte[] { 0x51, 0x2B, 0x00, 0x00, 0x00, 0x00, 0xA3 }, 8);
            int RecordAmount = (data[3] << 8) + data[2];
            log.Debug("Storage Number : " + RecordAmount);
            return RecordAmount;
        }

        /// <summary>
        /// This meter don't have user setting. no use
        /// </summary>
        /// <returns>no use</returns>
        [Obsolete("not support this method", true)]
        public override AbstractRecord GetRecord(int recIndex, MeterUserNo userNo)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Get storage
        /// </summary>
        /// <param name="recIndex">Storage index</param>
        /// <returns>Storage record</returns>
        public AbstractRecord GetRecord(int recIndex)
        {
            int low = 0; //the address to be read.
            int high = 0; //the address to be read.

            if (recIndex > 0xFF)
            {
                low = recIndex & 0xFF;
                high = recIndex >> 8;
            }
            else
            {
                low = recIndex;
                high = 0;
            }

            byte[] data = connection.SendAndReceive(new byte[] { 0x51, 0x71, 0x02, (byte)low, (byte)high, 0xA3 }, 34);
            return new WeightScale(data);
        }

        /// <summary>
        /// This meter don't have user setting. no use
        /// </summary>
        /// <returns>no use</returns>
        [Obsolete("not support this method", true)]
        public override List<AbstractRecord> GetAllRecord(MeterUserNo userNo)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Get all storages in this meter
        /// </summary>
        /// <returns>All records in this meter</returns>
        public List<AbstractRecord> GetAllRecord()
        {
            List<AbstractRecord> ret = new List<AbstractRecord>();
            int RecordAmount = this.GetRecordAmount();
            for (int i = 0; i < RecordAmount; i++)
            {
                ret.Add(this.GetRecord(i));
            }
            return ret;
        }

        /// <summary>
        /// This meter don't have user setting. no use
        /// </summary>
        /// <returns>no use</returns>
        [Obsolete("not support this method", true)]
        public override int GetCurrentUserRecordAmount()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This meter don't have user setting. no use
        /// </summary>
        /// <returns>no use</returns>
        [Obsolete("not support this method", true)]
        public override AbstractRecord GetCurrentUserRecord(int recIndex)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This meter don't have user setting. no use
        /// </summary>
        /// <returns>no use</returns>
        [Obsolete("not support this method", true)]
        public override List<AbstractRecord> GetCurrentUserAllRecord()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This meter don't have user setting. no use
        /// </summary>
        /// <returns>no use</returns>
        [Obsolete("not support this method", true)]
        public override void ClearAllRecords(MeterUserNo userNo)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Clear all records in this meter
        /// </summary>
        public void ClearAllRecords()
        {
            byte[] response = connection.SendAndReceive(new byte[] { 0x51, 0x52, 0x00, 0x00, 0x00, 0x00, 0xA3 }, 8); ;
        }

        /// <summary>
        /// Get this meter's system clock time
        /// </summary>
        /// <returns>DateTime (no millisecond, push 0 to the ms placeholder)</returns>
        public override DateTime GetDateTime()
        {
            int year, month, day, hour, minute;

            //Normally 90h has the value, but TD-2092 already use the address(90h)，so use 0x02 as the index
            byte[] value = GetMemoryData(0x02, 0x00);
            year = 2000 + value[1];

            byte[] value2 = GetMemoryData(0x04, 0x00);
            month = value2[0];
            day = value2[1];

            byte[] value3 = GetMemoryData(0x06, 0x00);
            hour = value3[0];
            minute = value3[1];

            DateTime ret = new DateTime(year, month, day, hour, minute, 0);
            return ret;
        }

        /// <summary>
        /// Power off the meter
        /// </summary>
        /// <returns> Bool true if success, false if fail</returns> 
        public override bool PowerOff()
        {
            try
            {
                connection.SendAndReceive(new byte[] { 0x51, 0x50, 0x01, 0x00, 0x00, 0x00, 0xA3 }, 8, 3);
                return true;
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Set BW255X's user info
        /// </summary>
        /// <param name="Code">Code for BW255X</param>
        /// <param name="Gender">WeightScaleGenderType</param>
        /// <param name="Height">User's height, Unit : cm</param>
        /// <param name="Age">User's age</param>
        /// <returns> Bool true if success, false if fail</returns>
        public virtual bool SetUserProfile(int Code, WeightScaleGenderType Gender, int Height, int Age)
        {
            //大約轉換，轉換成 inch X 10
            log.Debug("SetUserProfile : code(" + Code.ToString() +"), Gender(" + Gender.ToString() + "), Height(" + Height.ToString() + "), Age(" + Age.ToString() + ")");
            int Height2 = (int)Math.Round(Height * 0.39 * 10.0);
            byte[] CommandLine = new byte[11];
            bool IsSuccess = true;
            CommandLine[0] = 0x51;
            CommandLine[1] = 0x72; //0x72:Code Command; 
            CommandLine[2] = 0x07; //Meter Code Number
            CommandLine[3] = (byte)(Code + 1); //Code, 0x00(Code 1), 0x01(Code 2), 0x02(Code 3), 0x03(Code 4)
            CommandLine[4] = (byte)Gender; //Gender, Male=0x00 Female=0x01
            CommandLine[5] = (byte)Height; //Height Inch
            CommandLine[6] = (byte)((Height2 & 0xFF00) / 0x100); //Height inch x10 High
            CommandLine[7] = (byte)(Height2 & 0xFF); //Height inch x10 Low
            CommandLine[8] = (byte)Age;
            CommandLine[9] = 0x00; //Year
            CommandLine[10] = 0xA3;

            byte[] CommandLine2 = connection.SendAndReceive(CommandLine, 12); //Receive 0x52

            for (int i = 0; i <= 9; i++)
            {
                if (CommandLine[i] != CommandLine2[i])
                {
                    IsSuccess = false;
                    break;
                }
            }
            return IsSuccess;
        }

        /// <summary>
        /// Set BW255X's user info
        /// </summary>
        /// <param name="Code">Code for BW255X</param>
        /// <param name="Gender">WeightScaleGenderType</param>
        /// <param name="Height">User's height, Unit : cm</param>
        /// <param name="Age">User's age</param>
        /// <returns> Bool true if success, false if fail</returns>
        public virtual bool SetUserProfile(BW255XSeriealsUserNo Code, WeightScaleGenderType Gender, int Height, int Age)
        {
            //大約轉換，轉換成 inch X 10
            log.Debug("SetUserProfile : code(" + Code.ToString() + "), Gender(" + Gender.ToString() + "), Height(" + Height.ToString() + "), Age(" + Age.ToString() + ")");
            int Height2 = (int)Math.Round(Height * 0.39 * 10.0);
            byte[] CommandLine = new byte[11];
            bool IsSuccess = true;
            CommandLine[0] = 0x51;
            CommandLine[1] = 0x72; //0x72:Code Command; 
            CommandLine[2] = 0x07; //Meter Code Number
            CommandLine[3] = (byte)Code; //Code, 0x00(Code 1), 0x01(Code 2), 0x02(Code 3), 0x03(Code 4)
            CommandLine[4] = (byte)Gender; //Gender, Male=0x00 Female=0x01
            CommandLine[5] = (byte)Height; //Height Inch
            CommandLine[6] = (byte)((Height2 & 0xFF00) / 0x100); //Height inch x10 High
            CommandLine[7] = (byte)(Height2 & 0xFF); //Height inch x10 Low
            CommandLine[8] = (byte)Age;
            CommandLine[9] = 0x00; //Year
            CommandLine[10] = 0xA3;

            byte[] CommandLine2 = connection.SendAndReceive(CommandLine, 12); //Receive 0x52

            for (int i = 0; i <= 9; i++)
            {
                if (CommandLine[i] != CommandLine2[i])
                {
                    IsSuccess = false;
                    break;
                }
            }
            return IsSuccess;
        }

        /// <summary>
        /// 此meter不支持。序列化並回傳 <see cref="System.NotImplementedException"/>
        /// </summary>
        /// <param name="recIndex">index of record</param>
        /// <returns></returns>
        [Obsolete("not support this method", true)]
        public override VetRecord GetVetRecord(int recIndex)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 此meter不支持。序列化並回傳 <see cref="System.NotImplementedException"/>
        /// </summary> 
        /// <returns></returns>
        [Obsolete("not support this method", true)]
        public override List<AbstractRecord> GetVetAllRecord()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 此meter不支持。序列化並回傳 <see cref="System.NotImplementedException"/>
        /// </summary>
        ///  
        /// <returns></returns>
        [Obsolete("not support this method", true)]
        public override VetRecordType.VetTypeEnum GetDefaultVet()
        {
            throw new NotImplementedException();
        }
    }
}
