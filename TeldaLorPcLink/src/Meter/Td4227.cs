/*
 * Reads a single-user Td-4227 meter over an AbstractConnection and handles two firmware families.
 * Every public entry point first probes the meter. That probe records in IsHasCheckSum whether
 * replies come with or without a checksum, and sometimes records whether the meter reports model
 * 2015 (the TI branch). The chosen private helper then issues either checksum-checked or
 * no-checksum commands. For non-TI meters the record count and newest-slot index read by
 * GetRecordAmount are kept in fields. GetRecord then uses those fields to turn a newest-first
 * record number into a ring-buffer address, so GetRecordAmount must run before GetRecord.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TeldaLor.PcLink.Connection;
using TeldaLor.PcLink.Meter.Record;
using log4net;

namespace TeldaLor.PcLink.Meter
{
    /// <summary>
    /// Td-4227 Meter
    /// </summary>
    public class Td4227 : AbstractMeter
    {
        /// <summary>
        /// Records are read from meter memory starting at this address, one record per MemoryOffset
        /// bytes.
        /// </summary>
        private const int MemoryBase = 0x200;	// Meter memory base address
        private const int MemoryOffset = 8;		// Each record has 8 bytes
        /// <summary>
        /// Both record-count paths clamp to this value, and at exactly this count GetRecordNotTI
        /// treats storage as a full ring that wraps at NewestIdx.
        /// </summary>
        private const int MaxRecord = 448;		// Max record amount

        private static readonly ILog log = LogManager.GetLogger(typeof(Td4227));

        /// <summary>
        /// Constructor for Td-4227 meter
        /// </summary>
        public Td4227(AbstractConnection connection, int txOneByteDelayInMs, int txCommandDelayInMs, int rxTimeoutInMS, int retryTimes)
            : base(connection, txOneByteDelayInMs, txCommandDelayInMs, rxTimeoutInMS, retryTimes)
        {

        }

        /// <summary>
        /// Get Meter memory data by meter memory address
        /// </summary>
        /// <param name="lowByteAddress"></param>
        /// <param name="highByteAddress"></param>
        public override byte[] GetMemoryData(byte lowByteAddress, byte highByteAddress)
        {
            // Sent without checksum handling, and a reply that fails to arrive makes this throw.
            // The callers' probes rely on that exception to detect checksum firmware. The two-byte
            // word comes from reply bytes 4 and 5, low byte first.
            byte[] data = connection.SendAndReceiveNoChecksum(new byte[] { 0x51, 0x22, lowByteAddress, highByteAddress, 0x00, 0x00, 0xA3 }, 7, 2);
            byte[] ret = new byte[2];
            ret[0] = data[4];
            ret[1] = data[5];
            return ret;
        }

        /// <summary>
        /// Set by GetRecordAmountNotTI and read by GetRecordNotTI: the one-based position of the
        /// most recently written slot, or 0 when the meter reports 0xFFFF.
        /// </summary>
        private int NewestIdx = 0;
        /// <summary>
        /// Record count from the last non-TI GetRecordAmount call, already clamped to MaxRecord.
        /// The TI path leaves it unchanged.
        /// </summary>
        private int TotalIdx = 0;
        private bool IsTIFlag = false; //is a TI model
        private bool IsHasCheckSum = false; //Some TI model does not have CheckSum byte.

        /// <summary>
        /// 確認是否為TI Model
        /// </summary>
        /// <returns></returns>
        public bool IsTIModel()
        {
            bool IsTI = false;
            byte[] data = new byte[2];
            //取得機器編號,如為2015或2005則為TI Model.
            try
            {
                // The no-checksum read is tried first. If it throws, the same address is read
                // through the base class and the meter is marked as checksum firmware. Every later
                // call branches on that flag.
                data = GetMemoryData(0xFC, 0x10);
                IsHasCheckSum = false;
            }
            catch (Exception ex)
            {
                data = base.GetMemoryData(0xFC, 0x10);
                IsHasCheckSum = true;
            }

            // The model word is little-endian. For example, data[0]=0xDF and data[1]=0x07 give
            // 2015, which is the only value that selects the TI paths.
            switch (Convert.ToInt32((data[1] * 256) + data[0]))
            {
                case 2015:
                    IsTI = true;
                    break;
                case 2005:
                default:
                    IsTI = false;
                    break;
            }
            return IsTI;
        }


        /// <summary>
        /// 檢查傳輸命令是否需要檢查碼
        /// </summary>
        private void checkHasCheckSum()
        {
            byte[] data;
            try
            {
                // Same probe as IsTIModel but at address 0x8A. Only IsHasCheckSum is updated and
                // the read value is discarded.
                data = GetMemoryData(0x8A, 0x00);
                IsHasCheckSum = false;
            }
            catch (Exception ex)
            {
                data = base.GetMemoryData(0x8A, 0x00);
                IsHasCheckSum = true;
            }
        }

        /// <summary>
        /// Get the meter's type name
        /// </summary>
        /// <returns>The meter's type name as defined in <see cref="MeterType"/></returns>
        public override MeterType GetMeterType()
        {
            checkHasCheckSum();
            byte[] data;
            // 0xC2, 0x00 is the address that stores the unique number of this meter product
            if (IsHasCheckSum)
                data = base.GetMemoryData(0xC2, 0x00);
            else
                data = GetMemoryData(0xC2, 0x00);

            // Pads the little-endian product number to four decimal digits. For example, 0x1083
            // gives "4227" and so "Td4227". Enum.Parse throws if MeterType has no member with that
            // name.
            string raw = string.Format("{0:d4}", data[1] * 256 + data[0]);
            return (MeterType)Enum.Parse(typeof(MeterType), "Td" + raw);
        }

        /// <summary>
        /// Get Meter information
        /// </summary>
        /// <returns>MeterInfo</returns>
        public override MeterInfo GetMeterInfo()
        {
            // The type name, such as "Td4227", fills the project-number slot, with an empty
            // version and check code 1.
            MeterInfo info = new MeterInfo(this.GetMeterType().ToString(), "", 1); // meter has no projectNo and version
            return info;
        }

        /// <summary>
        /// Get total storage counts
        /// </summary>
        /// <param name="userNo">No use for single user meter</param>
        /// <returns>Total counts of storage</returns>
        public override int GetRecordAmount(MeterUserNo userNo)
        {
            return this.GetRecordAmount();
        }

        /// <summary>
        /// Get total storage counts
        /// </summary>
        /// <returns>Total counts of storage</returns>
        public int GetRecordAmount()
        {
            // Re-probes the model on every call, so IsTIFlag and IsHasCheckSum always reflect the
            // latest reply.
            IsTIFlag = IsTIModel();
            if (IsTIFlag) return GetRecordAmountTI();

            else return GetRecordAmountNotTI();
        }

        private int GetRecordAmountTI()
        {
            byte[] data;
            if (IsHasCheckSum)
                data = connection.SendAndReceive(new byte[] { 0x51, 0x2B, 0x00, 0x00, 0x00, 0x00, 0xA3 }, 8);
            else
                data = connection.SendAndReceiveNoChecksum(new byte[] { 0x51, 0x2B, 0x00, 0x00, 0x00, 0x00, 0xA3 }, 7, 1);
            // Count is little-endian in reply bytes 2 and 3. For example, 0x01 and 0x02 give 513,
            // which the next step clamps to 448.
            int RecordAmount = (data[3] << 8) + data[2];

            if (RecordAmount >= MaxRecord)
                RecordAmount = MaxRecord;

            log.Debug("Storage Number : " + RecordAmount);
            return RecordAmount;
        }

        private int GetRecordAmountNotTI()
        {
            byte[] data;
            if (IsHasCheckSum)
                data = base.GetMemoryData(0xFE, 0x00);
            else
                data = GetMemoryData(0xFE, 0x00);
            int ret = (data[1] << 8) + data[0];
            // 0xFFFF is the value ClearAllRecords writes and means an empty meter. Otherwise the
            // stored value is a zero-based last index. For example, 9 means 10 records.
            if (ret == 0xFFFF)
                ret = 0;
            else
                ret++;

            if (IsHasCheckSum)
                data = base.GetMemoryData(0xFC, 0x00);
            else
                data = GetMemoryData(0xFC, 0x00);
            // Zero-based index of the newest slot, converted to a one-based position the same way
            // as the count.
            NewestIdx = (data[1] << 8) + data[0];
            if (NewestIdx == 0xFFFF)
                NewestIdx = 0;
            else
                NewestIdx++;

            if (ret >= MaxRecord)
                ret = MaxRecord;

            // GetRecordNotTI reads these fields instead of querying the meter, so they stay valid
            // only until the meter stores or clears records.
            TotalIdx = ret;
            return ret;
        }

        /// <summary>
        /// Get storage
        /// </summary>
        /// <param name="recIndex">Storage index</param>
        /// <param name="userNo">No use for single user meter</param>
        /// <returns>Storage record</returns>
        public override AbstractRecord GetRecord(int recIndex, MeterUserNo userNo)
        {
            return GetRecord(recIndex);
        }

        /// <summary>
        /// Get storage
        /// </summary>
        /// <param name="recIndex">Storage index</param>
        /// <returns>Storage record</returns>
        public AbstractRecord GetRecord(int recIndex)
        {
            // Each call probes the model again, which also refreshes IsHasCheckSum before either
            // reader runs.
            if (IsTIModel())
                return GetRecordTI(recIndex);
            return GetRecordNotTI(recIndex);
        }

        private AbstractRecord GetRecordTI(int recIndex)
        {
            int high, low;
            // Splits the index into two address bytes. For example, 300 gives low 0x2C and high
            // 0x01. Values up to 0xFF fall through with high 0.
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
            byte[] data1, data2;
            if (IsHasCheckSum)
            {
                // Commands 0x25 and 0x26 each return four payload bytes (reply bytes 2 to 5) of
                // the same eight-byte record, in that order.
                data1 = connection.SendAndReceive(new byte[] { 0x51, 0x25, (byte)low, (byte)high, 0x00, 0x00, 0xA3 }, 8, 1);
                data2 = connection.SendAndReceive(new byte[] { 0x51, 0x26, (byte)low, (byte)high, 0x00, 0x00, 0xA3 }, 8, 1);
            }
            else
            {
                data1 = connection.SendAndReceiveNoChecksum(new byte[] { 0x51, 0x25, (byte)low, (byte)high, 0x00, 0x00, 0xA3 }, 7, 1);
                data2 = connection.SendAndReceiveNoChecksum(new byte[] { 0x51, 0x26, (byte)low, (byte)high, 0x00, 0x00, 0xA3 }, 7, 1);
            }

            byte[] buf = new byte[8];
            buf[0] = data1[2];
            buf[1] = data1[3];
            buf[2] = data1[4];
            buf[3] = data1[5];
            buf[4] = data2[2];
            buf[5] = data2[3];
            buf[6] = data2[4];
            buf[7] = data2[5];

            // Bit 7 of the third record byte picks the record type: clear means glucose, set means
            // blood pressure.
            if (((buf[2] & 128) / 128) == 0)
            {
                return new BloodGlucose(buf);
            }
            else
            {
                return new BloodPressure(buf);
            }
        }

        private AbstractRecord GetRecordNotTI(int recIndex)
        {
            byte low = 0;
            byte high = 0;
            int Idx = 0; //the address to be read.
            byte[] buf = new byte[8];

            //Max storages is 448. If Addr > MaxRecord, the record is over saved.
            if (TotalIdx < MaxRecord)
            {
                // Record 0 is the newest. With 10 records, recIndex 0 maps to slot 9, so 0x200 +
                // 9*8 = 0x248, and recIndex 9 maps to 0x200.
                Idx = MemoryBase + ((TotalIdx - recIndex - 1) * MemoryOffset);
            }
            else if (TotalIdx == MaxRecord)
            {
                // A full memory wraps at NewestIdx. With NewestIdx 5, recIndex 2 reads slot 2
                // (0x210). recIndex 5 wraps to slot 447, so 0x200 + 447*8 = 0xFF8.
                if (recIndex < NewestIdx)
                    Idx = MemoryBase + ((NewestIdx - recIndex - 1) * MemoryOffset);
                else
                    Idx = MemoryBase + ((MaxRecord + NewestIdx - recIndex - 1) * MemoryOffset);
            }

            byte[] data;
            // Four two-byte memory reads at Idx, Idx+2, Idx+4 and Idx+6 build the eight-byte
            // record in address order.
            for (int i = 0; i < 4; i++)
            {
                low = System.Convert.ToByte((Idx + (i * 2)) & 0xFF);
                high = System.Convert.ToByte((Idx + (i * 2)) >> 8);
                if (IsHasCheckSum)
                    data = base.GetMemoryData(low, high);
                else
                    data = GetMemoryData(low, high);
                buf[i * 2] = data[0];
                buf[i * 2 + 1] = data[1];
            }
            // The non-TI path always decodes glucose, with no check of the type bit.
            return new BloodGlucose(buf);
        }

        /// <summary>
        /// Clear all records in this meter
        /// </summary>
        public void ClearAllRecords()
        {
            this.ClearAllRecords(MeterUserNo.CurrentUser);
        }

        /// <summary>
        /// Clear all records in this meter
        /// </summary>
        /// <param name="userNo">No use for single user meter</param>
        public override void ClearAllRecords(MeterUserNo userNo)
        {
            // Sets IsHasCheckSum before choosing the command form, since this path does not go
            // through IsTIModel.
            checkHasCheckSum();
            if (IsHasCheckSum)
            {
                // Command 0x32 writes 0xFFFF to both index words at 0xFC and 0xFE.
                // GetRecordAmountNotTI reads that as zero records and newest position 0.
                connection.SendAndReceive(new byte[] { 0x51, 0x32, 0xFC, 0x00, 0xFF, 0xFF, 0xA3 }, 8, 1);
                connection.SendAndReceive(new byte[] { 0x51, 0x32, 0xFE, 0x00, 0xFF, 0xFF, 0xA3 }, 8, 1);
            }
            else
            {
                connection.SendAndReceiveNoChecksum(new byte[] { 0x51, 0x32, 0xFC, 0x00, 0xFF, 0xFF, 0xA3 }, 7, 1);
                connection.SendAndReceiveNoChecksum(new byte[] { 0x51, 0x32, 0xFE, 0x00, 0xFF, 0xFF, 0xA3 }, 7, 1);
            }
        }

        /// <summary>
        /// Get this meter's system clock time
        /// </summary>
        /// <returns>DateTime (no millisecond, push 0 to the ms placeholder)</returns>
        public override DateTime GetDateTime()
        {
            checkHasCheckSum();
            byte[] data;
            if (IsHasCheckSum)
                data = connection.SendAndReceive(new byte[] { 0x51, 0x23, 0x00, 0x00, 0x00, 0x00, 0xA3 }, 8, 1);
            else
                data = connection.SendAndReceiveNoChecksum(new byte[] { 0x51, 0x23, 0x00, 0x00, 0x00, 0x00, 0xA3 }, 7, 1);
            // Date is bit-packed. Day is the low 5 bits of byte 2. Month is the top 3 bits of byte
            // 2 plus bit 0 of byte 3 as its value-8 bit. Year is the top 7 bits of byte 3 added to
            // 2000.
            int day = (data[2] & 0x1F);
            int month = ((data[2] >> 5) + ((data[3] & 0x01) << 3));
            int year = (data[3] >> 1) + 2000;
            int minute = (data[4] & 0x3F);
            int hour = (data[5] & 0x1F);

            // The DateTime constructor throws ArgumentOutOfRangeException if the decoded fields
            // are not a real date, for example month 0.
            DateTime ret = new DateTime(year, month, day, hour, minute, 0);
            log.Debug("Get System Clock Time : " + ret.ToString("yyyy/MM/dd HH:mm:ss"));
            return ret;
        }

        /// <summary>
        /// Set this meter's system clock time
        /// </summary>
        /// <param name="dateTime"> System time</param>
        public override void SetDateTime(DateTime dateTime)
        {
            log.Debug("Set System Clock Time : " + dateTime.ToString("yyyy/MM/dd HH:mm:ss"));
            int year = dateTime.Year;
            int month = dateTime.Month;
            int day = dateTime.Day;
            int hour = dateTime.Hour;
            int minute = dateTime.Minute;

            // Inverse of the GetDateTime packing. Subtraction binds before the shift, so the
            // second byte is (year-2000)<<1 plus month bit 3. The seven-bit field holds years 2000
            // through 2127.
            byte[] p = new byte[] { 0x51, 0x33, 
                                    (byte)((((month & 0x07) << 5) + (day))),
                                    (byte)((year-2000 << 1) + (month >>3)), 
                                    (byte)(minute),
                                    (byte)(hour),
                                    0xA3 };
            // The probe runs after the command is built and before it is sent, because the send
            // form depends on it.
            checkHasCheckSum();
            if (IsHasCheckSum)
                connection.SendAndReceive(p, 8, 1);
            else
                connection.SendAndReceiveNoChecksum(p, 7, 1);
        }

        /// <summary>
        /// Get meter's serial number
        /// </summary>
        /// <returns>Meter's serial number</returns>
        public override string GetSerialNumber()
        {
            if (IsTIModel())
                return GetSerialNumberTI();
            return GetSerialNumberNotTI();
        }

        private string GetSerialNumberTI()
        {
            byte[] data1, data2;
            StringBuilder buffer = new StringBuilder();
            if (IsHasCheckSum)
            {
                data1 = connection.SendAndReceive(new byte[] { 0x51, 0x27, 0x00, 0x00, 0x00, 0x00, 0xA3 }, 8, 1);
                data2 = connection.SendAndReceive(new byte[] { 0x51, 0x28, 0x00, 0x00, 0x00, 0x00, 0xA3 }, 8, 1);
            }
            else
            {
                data1 = connection.SendAndReceiveNoChecksum(new byte[] { 0x51, 0x27, 0x00, 0x00, 0x00, 0x00, 0xA3 }, 7, 1);
                data2 = connection.SendAndReceiveNoChecksum(new byte[] { 0x51, 0x28, 0x00, 0x00, 0x00, 0x00, 0xA3 }, 7, 1);

            }

            
            // Payload bytes are emitted in reverse: data2 bytes 5 down to 2, then data1 bytes 5
            // down to 2. This gives 16 lowercase hex characters, most significant byte first.
            buffer.Append(String.Format("{0:x2}", data2[5]));
            buffer.Append(String.Format("{0:x2}", data2[4]));
            buffer.Append(String.Format("{0:x2}", data2[3]));
            buffer.Append(String.Format("{0:x2}", data2[2]));
            buffer.Append(String.Format("{0:x2}", data1[5]));
            buffer.Append(String.Format("{0:x2}", data1[4]));
            buffer.Append(String.Format("{0:x2}", data1[3]));
            buffer.Append(String.Format("{0:x2}", data1[2]));

            return buffer.ToString();
        }

        private string GetSerialNumberNotTI()
        {
            StringBuilder buffer = new StringBuilder();

            byte Idx = 0xCA;
            byte[] data;
            for (int i = 0; i < 4; i++)
            {
                // Reads the four words at 0xCA, 0xCC, 0xCE and 0xD0. Each is written high byte
                // first, giving 16 lowercase hex characters.
                Idx = Convert.ToByte(0xCA + (2 * i));
                if (IsHasCheckSum)
                    data = base.GetMemoryData(Idx, 0x00);
                else
                    data = GetMemoryData(Idx, 0x00);
                buffer.Append(String.Format("{0:x2}", data[1]));
                buffer.Append(String.Format("{0:x2}", data[0]));
            }

            return buffer.ToString();
        }

        /// <summary>
        /// 此meter不支持。序列化並回傳 <see cref="System.NotImplementedException"/>
        /// </summary>
        /// <param name="recIndex"></param>
        /// <returns></returns>
        [Obsolete("not support this method", true)]
        public override VetRecord GetVetRecord(int recIndex)
        {
            // The Obsolete error flag makes calls through a Td4227-typed reference fail to
            // compile. Calls through an AbstractMeter reference reach this throw.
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
        /// <returns></returns>
        [Obsolete("not support this method", true)]
        public override VetRecordType.VetTypeEnum GetDefaultVet()
        {
            throw new NotImplementedException();
        }
    }
}
