/*
 * Drives a meter that answers one of two framings of the same 7-byte 0x51 … 0xA3 commands. One
 * framing has no checksum and goes through SendAndReceiveNoChecksum; the other has a checksum and
 * goes through the base class or SendAndReceive. Each probe (IsTIModel or checkHasCheckSum) reads
 * memory address 0 without a checksum, falls back to the checksummed base read if that throws, and
 * records the outcome in IsHasCheckSum, which later calls consult. TI models and firmware
 * revisions outside 10-37 fetch records by index with 0x25/0x26. Revisions 10-37 read a circular
 * buffer at 0x500 using pointer words at 0x94-0x98. Records with bit 7 of byte 2 set become
 * BloodPressure; the rest become BloodGlucose.
 */
using System;
using System.Collections.Generic;
using TeldaLor.PcLink.Meter.Record;
using TeldaLor.PcLink.Connection;
using TeldaLor.PcLink.Exceptions;

namespace TeldaLor.PcLink.Meter.Record
{
    public class Td3213 : AbstractMeter
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(Td3213));

        /// <summary>
        /// 血糖记录内存首地址
        /// </summary>
        private const int  MemoryBase = 0x500;
        /// <summary>
        /// 每条记录是占内存字节数
        /// </summary>
        private const int MemoryOffset = 8;
        /// <summary>
        /// 血糖记录最大可以为351条
        /// </summary>
        private const int MaxRecord = 351;

        /// <summary>
        /// Newest and oldest slot indices of the circular record buffer. Only GetRecordAmountNotTI
        /// loads them, from addresses 0x96 and 0x98, and it maps a stored 0xFFFF to 0.
        /// GetRecordNotTI depends on both, so GetRecordAmount must run first on that path or both
        /// stay 0.
        /// </summary>
        private int NewestIdx = 0;
        private int OldestIdx = 0;
        /// <summary>
        /// 仪器存取了多少条血糖记录
        /// </summary>
        private int TotalIdx = 0;

        /// <summary>
        /// Set by each IsTIModel or checkHasCheckSum probe. It is false when the no-checksum read
        /// of address 0 succeeded, and true when that read threw and the base read answered. Each
        /// public method that reads this flag runs a probe first.
        /// </summary>
        private Boolean IsHasCheckSum = false;
        private Boolean IsTIFlag = false;

        public Td3213(AbstractConnection connection, int txOneByteDelayInMs, int txCommandDelayInMs, int rxTimeoutInMS, int retryTimes)
            : base(connection, txOneByteDelayInMs, txCommandDelayInMs, rxTimeoutInMS, retryTimes)
        {
        }




        /// <summary>
        /// 读取仪器内存数据
        /// </summary>
        /// <returns></returns>
        public override byte[] GetMemoryData(byte lowByteAddress, byte highByteAddress)
        {
            // Reads the two bytes at the given little-endian address with command 0x22 and no
            // checksum; the data sits in reply bytes 4 and 5. Exceptions from the connection
            // propagate, and the probes rely on that to detect the checksummed framing.
            byte[] recvBytes = connection.SendAndReceiveNoChecksum(new byte[] { 0x51, 0x22, lowByteAddress, highByteAddress, 0x00, 0x00, 0xA3 }, 7, 2);
            byte[] dataBuf = new byte[2];
            dataBuf[0] = recvBytes[4];
            dataBuf[1] = recvBytes[5];
            return dataBuf;
        }

        /// <summary>
        /// TI Model 判断
        /// </summary>
        /// <returns></returns>
        public Boolean IsTIModel()
        {
            Boolean isTI = false;
            byte[] recvBytes = new byte[2];
            try
            {
                // The no-checksum read is tried first. If it throws, the checksummed base read is
                // tried instead, and IsHasCheckSum records which framing answered. An exception
                // from the fallback propagates to the caller.
                recvBytes = GetMemoryData((byte)0, (byte)0);
                IsHasCheckSum = false;
            }
            catch (System.Exception)
            {
                recvBytes = base.GetMemoryData((byte)0, (byte)0);
                IsHasCheckSum = true;
            }

            // The word is formatted high byte first, so reply bytes {0x37, 0x04} produce "0437"
            // and mark a TI model; any other word returns false.
            switch (recvBytes[1].ToString("X2") + recvBytes[0].ToString("X2"))
            {
                case "0437":
                    isTI = true;
                    break;
                default:
                    isTI = false;
                    break;
            }
             return isTI;
        }

        /// <summary>
        /// Same probe as IsTIModel without the model test: the bytes read are discarded and only
        /// IsHasCheckSum is updated.
        /// </summary>
        private void checkHasCheckSum()
        {
            byte[] fwBytes;
            try
            {
                fwBytes = GetMemoryData((byte)0, (byte)0);
                IsHasCheckSum = false;
            }
            catch (System.Exception)
            {
                fwBytes = base.GetMemoryData(0, 0);
                IsHasCheckSum = true;
            }
        }
        public override MeterType GetMeterType()
        {

            byte[] fwBytes;
            string fwModel;

            
            // On TI models the model number comes from the base GetMeterInfo, not this class's
            // override, so the call does not loop back through GetMeterInfo below.
            if (IsTIModel())
            {
                fwModel = base.GetMeterInfo().ProjectNo;
            }
            else
            {
                if (IsHasCheckSum)
                    fwBytes = base.GetMemoryData((byte)2, (byte)0);
                else
                    fwBytes = GetMemoryData((byte)2, (byte)0);
                // Address 2 holds the model word. It is formatted high byte first as lowercase
                // hex, so bytes {0x13, 0x32} give "3213" and the name "Td3213".
                fwModel = string.Format("{0:x2}", fwBytes[1]) + string.Format("{0:x2}", fwBytes[0]);
            }
            // Enum.Parse is case-sensitive and throws ArgumentException when no MeterType member
            // has that name.
            return (MeterType)Enum.Parse(typeof(MeterType), "Td" + fwModel);
        }
        public override MeterInfo GetMeterInfo()
        { 
            // Each call repeats the framing probe and the model lookup, so it costs several
            // exchanges with the meter.
            MeterInfo mi = new MeterInfo(GetMeterType().ToString(),"",1);
            return mi;
        }
        public override int GetRecordAmount(MeterUserNo userNo)
        {
            // userNo is ignored on every path.
            return GetRecordAmount();
        }
        public int GetRecordAmount()
        {
              //和其它机型不同，Td3211每次修改血糖数量，都会先把数据清空，再读
            //  矫正器内马上记录数与仪器不同，需由新取笔程序解决

            IsTIFlag = this.IsTIModel();
            // Non-TI meters are split by firmware revision: 10-37 use the memory-pointer path and
            // any other revision uses the 0x2B count command. GetFirmwareInfo probes the framing
            // again, so IsHasCheckSum is refreshed before either path runs.
            if (IsTIFlag)
            {
                return GetRecordAmountTI();
            }
            else
            {
                FirmwareInfo fwInfo = this.GetFirmwareInfo();
                if (fwInfo.FirmwareRev >= 10 && fwInfo.FirmwareRev < 38)
                    return GetRecordAmountNotTI();
                else
                    return GetRecordAmountTI();
            }
        }

        /// <summary>
        /// Command 0x2B returns the stored count little-endian in reply bytes 2-3; for example,
        /// 0x5F, 0x01 gives 351. The checksummed and plain requests use different SendAndReceive
        /// overloads.
        /// </summary>
        private int GetRecordAmountTI()
        {
            byte[] recvBytes;
            if (IsHasCheckSum)
                recvBytes = connection.SendAndReceive(new byte[] { 0x51, 0x2B, 0x00, 0x00, 0x00, 0x00, 0xA3 }, 8);
            else
                recvBytes = connection.SendAndReceiveNoChecksum(new byte[] { 0x51, 0x2B, 0x00, 0x00, 0x00, 0x00, 0xA3 }, 7, 1);
            int counter = (recvBytes[3] << 8) + recvBytes[2];

            log.Debug("Storage Number : " + counter);

            return counter;
        }
        private int GetRecordAmountNotTI()
        {
            //和其它机型不同，Td3211每次修改血糖数量，都会先把数据清空，再读
            //  矫正器内马上记录数与仪器不同，需由新取笔程序解决
            byte[] recvBytes;

            // Three 16-bit little-endian words are read in this order: the record count at 0x94,
            // the newest index at 0x96 and the oldest index at 0x98.
            if (IsHasCheckSum)
                recvBytes = base.GetMemoryData((byte)0x94, (byte)0x00);
            else
                recvBytes = GetMemoryData((byte)0x94, (byte)0x00);
            int counter = (recvBytes[1] << 8) + recvBytes[0];


            if (IsHasCheckSum)
                recvBytes = base.GetMemoryData((byte)0x96, (byte)0x00);
            else
                recvBytes = GetMemoryData((byte)0x96, (byte)0x00);
            this.NewestIdx = (recvBytes[1] << 8) + recvBytes[0];
            // 0xFFFF is the value ClearAllRecords writes to both index words, so it is read back
            // as 0.
            if (this.NewestIdx == 0xFFFF) this.NewestIdx = 0;

            if (IsHasCheckSum)
                recvBytes = base.GetMemoryData((byte)0x98, (byte)0x00);
            else
                recvBytes = GetMemoryData((byte)0x98, (byte)0x00);
            this.OldestIdx = (recvBytes[1] << 8) + recvBytes[0];
            if (this.OldestIdx == 0xFFFF) this.OldestIdx = 0;
            
            this.TotalIdx = counter;
            return counter;
        }

        


        public override AbstractRecord GetRecord(int recIndex, MeterUserNo userNo)
        {
            return GetRecord(recIndex);
        }
        public AbstractRecord GetRecord(int recIndex)
        {
            // Probing and the firmware query are repeated for every record fetched.
            if (IsTIModel())
            {
                return GetRecordTI(recIndex);
            }
            else
            {
                FirmwareInfo fwInfo = this.GetFirmwareInfo();
                if (fwInfo.FirmwareRev >= 10 && fwInfo.FirmwareRev < 38)
                    return GetRecordNotTI(recIndex);
                else
                    return GetRecordTI(recIndex);
            }
        }
        private AbstractRecord GetRecordTI(int recIndex)
        {
            // The index is split little-endian into command bytes 2 and 3; for indexes up to 0xFF
            // the high byte stays 0. Indexes above 0xFFFF lose their upper bits in the byte casts.
            int lowByte = 0;
            int highByte = 0;
            if (recIndex > 0xFF)
            {
                lowByte = (recIndex & 0xFF);
                highByte = (recIndex >> 8);
            }
            else
            {
                lowByte = recIndex;
            }
            byte[] recvBytes2325;
            byte[] recvBytes2326;

            // The same index is sent with 0x25 and then with 0x26. Bytes 2-5 of the 0x25 reply
            // become record bytes 0-3, and bytes 2-5 of the 0x26 reply become record bytes 4-7.
            if (IsHasCheckSum)
            {
                recvBytes2325 = connection.SendAndReceive(new byte[] { 0x51, 0x25, (byte)lowByte, (byte)highByte, 0x00, 0x00, 0xA3 }, 8, 1);
                recvBytes2326 = connection.SendAndReceive(new byte[] { 0x51, 0x26, (byte)lowByte, (byte)highByte, 0x00, 0x00, 0xA3 }, 8, 1);
            }
            else
            {
                recvBytes2325 = connection.SendAndReceiveNoChecksum(new byte[] { 0x51, 0x25, (byte)lowByte, (byte)highByte, 0x00, 0x00, 0xA3 }, 7, 1);
                recvBytes2326 = connection.SendAndReceiveNoChecksum(new byte[] { 0x51, 0x26, (byte)lowByte, (byte)highByte, 0x00, 0x00, 0xA3 }, 7, 1);
            }

            byte[] dataBuf = new byte[8];
            dataBuf[0] = recvBytes2325[2];
            dataBuf[1] = recvBytes2325[3];
            dataBuf[2] = recvBytes2325[4];
            dataBuf[3] = recvBytes2325[5];
            dataBuf[4] = recvBytes2326[2];
            dataBuf[5] = recvBytes2326[3];
            dataBuf[6] = recvBytes2326[4];
            dataBuf[7] = recvBytes2326[5];

            // Bit 7 of byte 2 sits above the six minute bits and selects the record kind: clear
            // means glucose, set means blood pressure.
            if ((dataBuf[2]  & 0x80) / 0x80 == 0)
            {
                AbstractRecord record = new BloodGlucose(dataBuf);
                return record;
            }
            else
            {
                AbstractRecord record = new BloodPressure(dataBuf);
                return record;
            }
            

       
        }
        private AbstractRecord GetRecordNotTI(int recIndex)
        {
            byte lowByte = 0;
            byte highByte = 0;
            int recAddress = 0;
            byte[] dataBuf = new byte[8];


            // With OldestIdx 0 the buffer has not wrapped, and slots count back from NewestIdx.
            // For example, NewestIdx 5 and recIndex 1 give 0x500 + 4 × 8 = 0x520.
            if (OldestIdx == 0)
            {
                recAddress = MemoryBase + (NewestIdx - recIndex) * 8;
            }
            else if (OldestIdx > 0)
            {
                // After a wrap, indexes beyond NewestIdx continue from the top of the 351-slot
                // area. For example, NewestIdx 3, OldestIdx 4 and recIndex 10 give 0x500 + (351 +
                // 4 − 10) × 8 = 0xFC8.
                if (recIndex <= NewestIdx)
                    recAddress = (MemoryBase + (NewestIdx - recIndex) * 8);
                else
                    recAddress = (MemoryBase + (MaxRecord + OldestIdx - recIndex) * 8);
            }
            byte[] recvBytes;

            // Memory is read two bytes at a time, so one record takes reads at the address, +2, +4
            // and +6. Convert.ToByte throws OverflowException when the high part falls outside
            // 0-255. That happens for a negative address, such as NewestIdx 5 and recIndex 200
            // before a wrap.
            for (int i = 0; i < 4; i++)
            {//一个记录8Byte需要4次Memory读出
                lowByte = Convert.ToByte(((recAddress + (2 * i)) & 0xFF));
                highByte = Convert.ToByte(((recAddress + (2 * i)) >> 8));

                if (IsHasCheckSum)
                    recvBytes = base.GetMemoryData(lowByte, highByte);
                else
                    recvBytes = GetMemoryData(lowByte, highByte);
                dataBuf[2 * i] = recvBytes[0];
                dataBuf[2 * i + 1] = recvBytes[1];
            }
            // Same glucose/pressure test on bit 7 of byte 2 as in GetRecordTI.
            if ((dataBuf[2] & 0x80) / 0x80 == 0)
            {
                AbstractRecord record = new BloodGlucose(dataBuf);
                return record;
            }
            else
            {
                AbstractRecord record = new BloodPressure(dataBuf);
                return record;
            }
        }

        public override void ClearAllRecords(MeterUserNo userNo)
        {
            ClearAllRecords();
        }
        public void ClearAllRecords()
        {
            // TI meters and revisions outside 10-37 use the base clear command. Revisions 10-37
            // reset the three pointer words that GetRecordAmountNotTI reads.
            if (IsTIModel())
            {
                base.ClearAllRecords(MeterUserNo.CurrentUser);
            }
            else
            {
                FirmwareInfo fwInfo = this.GetFirmwareInfo();
                if (fwInfo.FirmwareRev >= 10 && fwInfo.FirmwareRev < 38)
                {
                    if (IsHasCheckSum)
                    {
                        // Command 0x32 writes one word to memory. It writes 0xFFFF to the oldest
                        // index (0x98), 0xFFFF to the newest index (0x96) and 0 to the count
                        // (0x94). GetRecordAmountNotTI then reads these back as count 0 with both
                        // indexes 0.
                        connection.SendAndReceive(new byte[] { 0x51, 0x32, 0x98, 0x00, (byte)0xFF, (byte)0xFF, 0xA3 }, 8, 1);
                        connection.SendAndReceive(new byte[] { 0x51, 0x32, 0x96, 0x00, (byte)0xFF, (byte)0xFF, 0xA3 }, 8, 1);
                        connection.SendAndReceive(new byte[] { 0x51, 0x32, 0x94, 0x00, 0x00, 0x00, 0xA3 }, 8, 1);
                    }
                    else
                    {
                        // The no-checksum frames lay out their bytes differently but carry the
                        // same 0xFFFF, 0xFFFF and 0 values in the same order.
                        connection.SendAndReceiveNoChecksum(new byte[] { 0x51, 0x98, 0x3E, 0x00, (byte)0xFF, (byte)0xFF, 0xA3 }, 7, 1);
                        connection.SendAndReceiveNoChecksum(new byte[] { 0x51, 0x96, 0x3C, 0x00, (byte)0xFF, (byte)0xFF, 0xA3 }, 7, 1);
                        connection.SendAndReceiveNoChecksum(new byte[] { 0x51, 0x94, 0x3A, 0x00, 0x00, 0x00, 0xA3 }, 7, 1);
                    }
                }
                else
                {
                    base.ClearAllRecords(MeterUserNo.CurrentUser);
                }

            }
        }

        /// <summary>
        /// 获取仪器固件信息
        /// </summary>
        /// <returns></returns>
        public override FirmwareInfo GetFirmwareInfo()
        {
            // The framing probe runs first; checksummed meters are handled entirely by the base
            // implementation.
            checkHasCheckSum();

            if (IsHasCheckSum)
            {
                return base.GetFirmwareInfo();
            }
            else
            {
                // Command 0x29 returns the build date in bytes 2-3, packed like record dates, then
                // the mask revision in byte 4 and the firmware revision in byte 5.
                byte[] recvBytes = connection.SendAndReceiveNoChecksum(new byte[] { 0x51, 0x29, 0x00, 0x00, 0x00, 0x00, 0xA3 }, 7, 1);
                int day = recvBytes[2] & 0x1F;
                int month = ((recvBytes[2] >> 0x5) + ((recvBytes[3] & 0x1) << 0x3));
                int year = (recvBytes[3] >> 1) + 2000;
                int maskRev = recvBytes[4];
                int Rev = recvBytes[5];

                // Parts are zero-padded, so month 3 becomes "03" and day 7 becomes "07".
                FirmwareInfo fwInfo = new FirmwareInfo(String.Format("{0:D4}", year), String.Format("{0:D2}", month), String.Format("{0:D2}", day), maskRev ,Rev);

                return fwInfo;
            }
        }
        public override DateTime GetDateTime()
        {
            checkHasCheckSum();

            byte[] recvBytes;
            if (IsHasCheckSum)
                recvBytes = connection.SendAndReceive(new byte[] { 0x51, 0x23, 0x00, 0x00, 0x00, 0x00, 0xA3 }, 8, 1);
            else
                recvBytes = connection.SendAndReceiveNoChecksum(new byte[] { 0x51, 0x23, 0x00, 0x00, 0x00, 0x00, 0xA3 }, 7, 1);

            // Bytes 2-3 carry the packed date, byte 4 the minute (low six bits) and byte 5 the
            // hour (low five bits). hours and minut are passed in minute/hour order, which matches
            // where SetDateTime writes them. Seconds are always 0.
            int day = recvBytes[2] & 0x1F;
            int month = ((recvBytes[2] >> 0x5) + ((recvBytes[3] & 0x1) << 0x3));
            int year = (recvBytes[3] >> 1) + 2000;

            int hours = recvBytes[4] & 0x3F;
            int minut = recvBytes[5] & 0x1F;

            DateTime dateTime = new DateTime(year, month, day, minut, hours, 0);
            log.Debug("Get System Clock Time : " + (dateTime.ToString("yyyy/MM/dd HH:mm:ss")));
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

            // The date is packed the way records store it. Byte 2 holds the day in bits 0-4 and
            // the month's low three bits in bits 5-7. Byte 3 holds the year minus 2000 shifted
            // left one, plus the month's bit 3. Month 11, day 15 and year offset 24 give 0x6F and
            // 0x31. The minute goes to byte 4 and the hour to byte 5; seconds are dropped.
            byte[] SetClockTime = new byte[7];
            SetClockTime[0] = 0x51;
            SetClockTime[1] = 0x33;
            SetClockTime[2] = (byte)(((month & 0x7) << 0x5) + day);
            // The byte cast keeps only the low eight bits, so only years 2000-2127 come back
            // unchanged from GetDateTime.
            SetClockTime[3] = (byte)(((year - 2000) << 0x1) + (month >> 3));
            SetClockTime[4] = (byte)minute;
            SetClockTime[5] = (byte)hour;
            SetClockTime[6] = 0xA3;
            // The probe runs after the frame is built and before it is sent, so the frame goes out
            // in the framing the meter answered.
            checkHasCheckSum();

            if (IsHasCheckSum)
                connection.SendAndReceive(SetClockTime, 8, 1);
            else
                connection.SendAndReceiveNoChecksum(SetClockTime, 7, 1);
        }

        /// <summary>
        /// Passing true to Obsolete turns direct calls into compile errors; callers that reach the
        /// method through the base type get NotSupportedException.
        /// </summary>
        [Obsolete("not support this method", true)]
        public override VetRecord GetVetRecord(int recIndex)
        {
            throw new NotSupportedException("not support this method");
        }

        [Obsolete("not support this method", true)]
        public override List<AbstractRecord> GetVetAllRecord()
        {
            throw new NotSupportedException("not support this method");
        }

        [Obsolete("not support this method", true)]
        public override VetRecordType.VetTypeEnum GetDefaultVet()
        {
            throw new NotSupportedException("not support this method");
        }
    }
}
