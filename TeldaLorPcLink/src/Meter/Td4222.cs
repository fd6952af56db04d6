/*
 * Drives a meter that answers in one of two styles, chosen by probing it. IsTIModel reads the
 * model word at address 0x8A: the value 2015 means the TI style, which returns record counts,
 * records and serial halves through dedicated opcodes. Any other value means the other style,
 * which reads 16-bit memory words for the record count (0xFE), the newest-record pointer (0xFC),
 * the serial (0xCA–0xD1) and a ring of 4-byte records from 0x100. The same probe first tries a
 * read without a checksum and falls back to the checksummed base read, recording which worked in
 * IsHasCheckSum. Every later request picks its send variant from that flag. GetRecordNotTI depends
 * on NewestIdx and TotalIdx, so GetRecordAmount must run before it.
 */
using System;
using System.Linq;
using System.Text;
using TeldaLor.PcLink.Connection;
using log4net;
using TeldaLor.PcLink.Meter.Record;

namespace TeldaLor.PcLink.Meter
{
    public class Td4222 : AbstractMeter
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Td4222));

        /// <summary>
        /// The record area starts at 0x100. With MaxRecord records of 4 bytes, 448 × 4 = 0x700, so
        /// the area ends at 0x7FF.
        /// </summary>
        private const int MemoryBase = 0x100;
        private const int MemoryOffset = 4; // a memory record is 4 bytes
        private const int MaxRecord = 448;

        /// <summary>
        /// Filled only by GetRecordAmountNotTI, which stores each raw word plus one and maps 0xFFFF
        /// to 0. GetRecordNotTI reads both values to locate records.
        /// </summary>
        private int NewestIdx = 0;          // newest idx in eprom
        private int TotalIdx = 0;           // total idx in eprom, the same to记录数

        private bool IsTIFlag = false;
        /// <summary>
        /// True when the no-checksum probe of 0x8A threw. Every request in this class chooses
        /// between SendAndReceive and SendAndReceiveNoChecksum, or between base.GetMemoryData and
        /// the override, from this flag.
        /// </summary>
        private bool IsHasCheckSum = false;

        public Td4222(AbstractConnection connection, int txOneByteDelayInMs, int txCommandDelayInMs, int rxTimeoutInMS, int retryTimes)
            : base(connection, txOneByteDelayInMs, txCommandDelayInMs, rxTimeoutInMS, retryTimes)
        {
        }

        /// <summary>
        /// Reads one 16-bit memory word with opcode 0x22 without a checksum. The value sits at
        /// reply bytes 4 and 5 and is returned low byte first.
        /// </summary>
        public override byte[] GetMemoryData(byte lowByteAddress, byte highByteAddress)
        {
            byte[] cdata = connection.SendAndReceiveNoChecksum(
                    new byte[] { 0x51, 0x22, lowByteAddress, highByteAddress, 0x00, 0x00, 0xA3 }, 7, 2);
            byte[] retData = new byte[2];
            retData[0] = cdata[4];
            retData[1] = cdata[5];

            return retData;
        }

        /// <summary>
        /// Besides answering, this sets IsHasCheckSum, so every caller re-runs the probe before
        /// choosing a send variant. If the checksummed fallback also fails, its exception
        /// propagates.
        /// </summary>
        public bool IsTIModel()
        {
            bool isTiModel = false;
            // this 138 address must be device model
            byte[] indata = new byte[2];
            try
            {
                indata = GetMemoryData(0x8A, 0x00);
                IsHasCheckSum = false;
            }
            catch (Exception e)
            {
                // can't read data, retry with check sum
                indata = base.GetMemoryData(0x8A, 0x00);
                IsHasCheckSum = true;
            }
            // The word is little-endian. For example, bytes 0xDF, 0x07 give 7 × 256 + 223 = 2015,
            // the TI model; 2005 or any other value counts as non-TI.
            switch (Convert.ToInt32(indata[1] * 256 + indata[0]))
            {
                case 2015:
                    isTiModel = true;
                    break;
                case 2005:
                default:
                    isTiModel = false;
                    break;
            }

            return isTiModel;
        }

        /// <summary>
        /// Runs the same 0x8A probe as IsTIModel only to set IsHasCheckSum, ignoring the value
        /// read.
        /// </summary>
        private void checkHasCheckSum()
        {
            byte[] indata;
            try
            {
                indata = GetMemoryData(0x8A, 0x00);
                IsHasCheckSum = false;
            }
            catch (Exception e)
            {
                // can't read data, retry with check sum
                indata = base.GetMemoryData(0x8A, 0x00);
                IsHasCheckSum = true;
            }
        }

        /// <summary>
        /// Reads the little-endian word at 0x88, formats it as four decimal digits and parses "Td"
        /// plus those digits as a MeterType name. For example, bytes 0x7E, 0x10 give 4222 and
        /// "Td4222". A value with no matching member makes Enum.Parse throw.
        /// </summary>
        public override MeterType GetMeterType()
        {
            checkHasCheckSum();
            byte[] indata;
            if (IsHasCheckSum)
                indata = base.GetMemoryData(0x88, 0x00);
            else
                indata = GetMemoryData(0x88, 0x00);

            // td type
            string typeStr = string.Format("{0:d4}", indata[1] * 256 + indata[0]);
            return (MeterType)Enum.Parse(typeof(MeterType), "Td" + typeStr);
        }

        public override MeterInfo GetMeterInfo()
        {
            MeterInfo meterInfo = new MeterInfo(GetMeterType().ToString(), "", 1);
            return meterInfo;
        }

        /// <summary>
        /// userNo is ignored; this meter keeps a single record set.
        /// </summary>
        public override int GetRecordAmount(MeterUserNo userNo)
        {
            return GetRecordAmount();
        }

        /// <summary>
        /// Re-probes the model on each call, then uses the count source for that style.
        /// </summary>
        public int GetRecordAmount()
        {
            IsTIFlag = IsTIModel();
            if (IsTIFlag)
                return GetRecordAmountTI();
            else
                return GetRecordAmountNotTI();
        }

        private int GetRecordAmountTI()
        {
            byte[] retData;
            if (IsHasCheckSum)
                retData = connection.SendAndReceive(new byte[] { 0x51, 0x2B, 0x00, 0x00, 0x00, 0x00, 0xA3 }, 8);
            else
                retData = connection.SendAndReceiveNoChecksum(new byte[] { 0x51, 0x2B, 0x00, 0x00, 0x00, 0x00, 0xA3 }, 7, 1);

            // The count comes back little-endian in reply bytes 2 and 3 and is returned as-is,
            // without the 0xFFFF handling of the non-TI path.
            int tmp = (retData[3] << 8) + retData[2];

            log.Debug("Storage Number : " + tmp);

            return tmp;
        }

        private int GetRecordAmountNotTI()
        {
            byte[] indata;

            if (IsHasCheckSum)
                indata = base.GetMemoryData(0xFE, 0x00);
            else
                indata = GetMemoryData(0xFE, 0x00);

            // Address 0xFE holds the last used index. 0xFFFF means no records, giving 0; otherwise
            // one is added, so a stored 9 yields 10 records.
            int iTotalRecord = (indata[1] << 8) + indata[0];
            if (iTotalRecord == 0xFFFF) // 65535
                iTotalRecord = 0;
            else
                iTotalRecord++;

            if (IsHasCheckSum)
                indata = base.GetMemoryData(0xFC, 0x00); // 最新记录指针
            else
                indata = GetMemoryData(0xFC, 0x00); // 最新记录指针
            // The newest-record pointer at 0xFC is stored plus one in the same way, so NewestIdx
            // counts slots up to and including the newest.
            NewestIdx = (indata[1] << 8) + indata[0];
            if (NewestIdx == 0xFFFF)
                NewestIdx = 0;
            else
                NewestIdx++;

            TotalIdx = iTotalRecord;

            return iTotalRecord;
        }

        public override AbstractRecord GetRecord(int recIndex, MeterUserNo userNo)
        {
            return GetRecord(recIndex);
        }

        public AbstractRecord GetRecord(int recIndex)
        {
            // Each call re-probes the model, which also refreshes IsHasCheckSum for the record
            // read that follows.
            if (IsTIModel())
            {
                return GetRecordTI(recIndex);
            }
            else
            {
                return GetRecordNotTI(recIndex);
            }
        }

        /// <summary>
        /// Same two-half read as the TI record protocol elsewhere: opcodes 0x25 and 0x26 each give
        /// four data bytes at reply positions 2–5, with the index little-endian and user byte 0.
        /// </summary>
        private AbstractRecord GetRecordTI(int recIndex)
        {
            int recordIndexLow = 0;
            int recordIndexHigh = 0;
            if (recIndex > 0xFF)
            {
                recordIndexLow = recIndex & 0xFF;
                recordIndexHigh = recIndex >> 8;
            }
            else
            {
                recordIndexLow = recIndex;
            }

            byte[] data1;
            byte[] data2;
            if (IsHasCheckSum)
            {
                data1 = connection.SendAndReceive(new byte[] { 0x51, 0x25, (byte)recordIndexLow, (byte)recordIndexHigh, 0x00, 0x00, 0xA3 }, 8, 1);

                data2 = connection.SendAndReceive(new byte[] { 0x51, 0x26, (byte)recordIndexLow, (byte)recordIndexHigh, 0x00, 0x00, 0xA3 }, 8, 1);
            }
            else
            {
                data1 = connection.SendAndReceiveNoChecksum(
                        new byte[] { 0x51, 0x25, (byte)recordIndexLow, (byte)recordIndexHigh, 0x00, 0x00, 0xA3 }, 7, 1);

                data2 = connection.SendAndReceiveNoChecksum(
                        new byte[] { 0x51, 0x26, (byte)recordIndexLow, (byte)recordIndexHigh, 0x00, 0x00, 0xA3 }, 7, 1);
            }

            byte[] dataBuf = new byte[8];
            dataBuf[0] = data1[2];
            dataBuf[1] = data1[3];
            dataBuf[2] = data1[4];
            dataBuf[3] = data1[5];
            dataBuf[4] = data2[2];
            dataBuf[5] = data2[3];
            dataBuf[6] = data2[4];
            dataBuf[7] = data2[5];

            // Bit 7 of byte 2 chooses the class: when clear the buffer is decoded as BloodGlucose,
            // and when set as BloodPressure.
            if ((dataBuf[2] & 0x80) / 0x80 == 0)
            {
                return new BloodGlucose(dataBuf);
            }
            else
            {
                return new BloodPressure(dataBuf);
            }
        }

        private AbstractRecord GetRecordNotTI(int recIndex)
        {
            byte lowAddr = 0;
            byte highAddr = 0;
            int baseAddr = 0;

            byte[] buffer = new byte[4];

            // recIndex 0 is the newest record. Below capacity, records fill slots in order, so
            // TotalIdx 10 and recIndex 0 give slot 9, address 0x100 + 36 = 0x124. A count above
            // MaxRecord matches neither branch and leaves baseAddr at 0.
            if (TotalIdx < MaxRecord)
            {
                baseAddr = MemoryBase + (TotalIdx - recIndex - 1) * 4;
            }
            else if (TotalIdx == MaxRecord)
            {
                // When full, the ring wraps behind NewestIdx. For example, with NewestIdx 5,
                // recIndex 2 gives slot 2 (0x108), and recIndex 7 gives slot 448 + 5 − 7 − 1 = 445
                // (0x7F4).
                if (recIndex < NewestIdx)
                    baseAddr = MemoryBase + (NewestIdx - recIndex - 1) * 4;
                else
                    baseAddr = MemoryBase + ((MaxRecord + NewestIdx) - recIndex - 1) * 4;
            }

            // A record is two consecutive words. Base 0x124 reads addresses 0x124 and 0x126, split
            // into low and high address bytes, and the word bytes are kept in reply order.
            for (int i = 0; i < 2; i++)
            {
                lowAddr = Convert.ToByte((baseAddr + i * 2) & 0xFF);
                highAddr = Convert.ToByte((baseAddr + i * 2) >> 8);

                byte[] data;
                if (IsHasCheckSum)
                    data = base.GetMemoryData(lowAddr, highAddr);
                else
                    data = GetMemoryData(lowAddr, highAddr);
                buffer[i * 2 + 0] = data[0];
                buffer[i * 2 + 1] = data[1];
            }

            return new Td4222BloodGlucose(buffer);
        }

        public void ClearAllRecords()
        {
            ClearAllRecords(MeterUserNo.CurrentUser);
        }

        /// <summary>
        /// userNo is ignored. Opcode 0x32 writes 0x0000 to the pointer word 0xFC and 0xFFFF to the
        /// count word 0xFE; GetRecordAmountNotTI reads that count as zero records.
        /// </summary>
        public override void ClearAllRecords(MeterUserNo userNo)
        {
            checkHasCheckSum();

            if (IsHasCheckSum)
            {
                connection.SendAndReceive(new byte[] { 0x51, 0x32, 0xFC, 0x00, 0x00, 0x00, 0xA3 }, 8, 1);
                connection.SendAndReceive(new byte[] { 0x51, 0x32, 0xFE, 0x00, 0xFF, 0xFF, 0xA3 }, 8, 1);
            }
            else
            {
                connection.SendAndReceiveNoChecksum(new byte[] { 0x51, 0x32, 0xFC, 0x00, 0x00, 0x00, 0xA3 }, 7, 1);
                connection.SendAndReceiveNoChecksum(new byte[] { 0x51, 0x32, 0xFE, 0x00, 0xFF, 0xFF, 0xA3 }, 7, 1);
            }
        }

        public override DateTime GetDateTime()
        {
            checkHasCheckSum();

            byte[] buffer;
            if (IsHasCheckSum)
                buffer = connection.SendAndReceive(new byte[] { 0x51, 0x23, 0x00, 0x00, 0x00, 0x00, 0xA3 }, 8, 1);
            else
                buffer = connection.SendAndReceiveNoChecksum(new byte[] { 0x51, 0x23, 0x00, 0x00, 0x00, 0x00, 0xA3 }, 7, 1);
            
            int day = 0;
            int month = 0;
            int year = 0;
            int minute = 0;
            int hour = 0;

            // Packed layout: byte 2 holds the day in bits 0–4 and month bits 0–2 in bits 5–7. Byte
            // 3 holds month bit 3 in bit 0 and the year minus 2000 in bits 1–7. Hours are in byte
            // 5 and minutes in byte 4, and seconds are always 0.
            day = buffer[2] & 0x1F;
            month = ((buffer[2] >> 5) + ((buffer[3] & 0x01) << 3));
            year = (buffer[3] >> 1) + 2000;
            minute = buffer[4] & 0x3F;
            hour = buffer[5] & 0x1F;

            // Out-of-range fields, such as month 0 from an unset clock, make the DateTime
            // constructor throw ArgumentOutOfRangeException.
            DateTime dateTime = new DateTime(year, month, day, hour, minute, 0);

            log.Debug("Get System Clock Time : " + dateTime.ToString("yyyy/MM/dd HH:mm:ss"));

            return dateTime;
        }

        public override void SetDateTime(DateTime dateTime)
        {
            log.Debug("Set System Clock Time : " + dateTime.ToString("yyyy/MM/dd HH:mm:ss"));

            int year = dateTime.Year;
            int month = dateTime.Month;
            int day = dateTime.Day;
            int hour = dateTime.Hour;
            int minute = dateTime.Minute;

            byte[] buffer = new byte[7];
            buffer[0] = 0x51;
            buffer[1] = 0x33;
            // Inverse of GetDateTime's unpacking. Month 12 and day 15 give (4 << 5) + 15 = 0x8F,
            // and year offset 25 with month bit 3 gives (25 << 1) + 1 = 0x33. A year before 2000
            // or after 2127 makes Convert.ToByte throw OverflowException. Seconds are dropped.
            buffer[2] = Convert.ToByte(((month & 0x07) << 5) + day);
            buffer[3] = Convert.ToByte(((year - 2000) << 1) + (month >> 3));
            buffer[4] = Convert.ToByte(minute);
            buffer[5] = Convert.ToByte(hour);
            buffer[6] = 0xA3;

            // The probe runs after the frame is built and decides only which send variant carries
            // it.
            checkHasCheckSum();
            if (IsHasCheckSum)
                connection.SendAndReceive(buffer, 8, 1);
            else
                connection.SendAndReceiveNoChecksum(buffer, 7, 1);
        }

        public override string GetSerialNumber()
        {
            // The probe inside IsTIModel also sets IsHasCheckSum, which both serial readers rely
            // on.
            if (IsTIModel())
                return GetSerialNumberTI();
            else
                return GetSerialNumberNotTI();
        }

        private string GetSerialNumberTI()
        {
            byte[] data1;
            byte[] data2;
            StringBuilder builder = new StringBuilder();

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
            // Opcodes 0x28 and 0x27 each supply four bytes at reply positions 2–5. They are
            // written highest byte first, 0x28's bytes 5 to 2 and then 0x27's, as 16 lowercase hex
            // digits.
            builder.Append(string.Format("{0:x2}", data2[5]));
            builder.Append(string.Format("{0:x2}", data2[4]));
            builder.Append(string.Format("{0:x2}", data2[3]));
            builder.Append(string.Format("{0:x2}", data2[2]));
            builder.Append(string.Format("{0:x2}", data1[5]));
            builder.Append(string.Format("{0:x2}", data1[4]));
            builder.Append(string.Format("{0:x2}", data1[3]));
            builder.Append(string.Format("{0:x2}", data1[2]));

            return builder.ToString();
        }

        private string GetSerialNumberNotTI()
        {
            StringBuilder builder = new StringBuilder();
            byte addr = 0xCA;
            for (int i = 0; i < 4; i++)
            {
                // Four words at 0xCA, 0xCC, 0xCE and 0xD0, each printed high byte first. For
                // example, the word bytes 0x34, 0x12 append "1234", giving 16 lowercase hex digits
                // in total.
                addr = Convert.ToByte(0xCA + 2 * i);

                byte[] buffer2;
                if (IsHasCheckSum)
                    buffer2 = base.GetMemoryData(addr, 0x00);
                else
                    buffer2 = GetMemoryData(addr, 0x00);
                builder.Append(string.Format("{0:x2}", buffer2[1]));
                builder.Append(string.Format("{0:x2}", buffer2[0]));
            }

            return builder.ToString();
        }

        /// <summary>
        /// Vet records are not available for this meter type, so both vet members throw
        /// NotSupportedException.
        /// </summary>
        public override VetRecord GetVetRecord(int recIndex)
        {
            throw new NotSupportedException("not support this method");
        }

        public override VetRecordType.VetTypeEnum GetDefaultVet()
        {
            throw new NotSupportedException("not support this method");
        }
    }
}
