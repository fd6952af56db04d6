using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using TeldaLor.PcLink.Connection;
using TeldaLor.PcLink.Meter.Record;

namespace TeldaLor.PcLink.Meter
{
    /// <summary>
    /// Td-4243
    /// Note: not support temperature alarm function and ketone reading function
    /// </summary>
    public class Td4243 : AbstractMeter
    {
        private const int MemoryBase = 0x200;	// Meter memory base address
        private const int MemoryOffset = 8;		// Each record has 8 bytes
        private const int MaxRecord = 448;		// Max record amount

        /// <summary>
        /// Constructor for Td-4243 meter
        /// </summary>
        public Td4243(AbstractConnection connection, int txOneByteDelayInMs, int txCommandDelayInMs, int rxTimeoutInMS, int retryTimes)
            : base(connection, txOneByteDelayInMs, txCommandDelayInMs, rxTimeoutInMS, retryTimes)
        {

        }

        /// <summary>
        /// Get the meter's type name
        /// </summary>
        /// <returns>The meter's type name as defined in <see cref="MeterType"/></returns>
        public override MeterType GetMeterType()
        {
            byte[] data = GetMemoryData(0xC2, 0x00); // 0xC2, 0x00 is the address that stores the unique number of this meter product
            string raw = String.Format("{0:d4}", data[1] * 256 + data[0]);
            return (MeterType)Enum.Parse(typeof(MeterType), "Td" + raw);
        }

        /// <summary>
        /// Get Meter information
        /// </summary>
        /// <returns>MeterInfo</returns>
        public override MeterInfo GetMeterInfo()
        {
            MeterInfo info = new MeterInfo(this.GetMeterType().ToString().Substring(2, 4), "", 1); // meter has no projectNo and version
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


        private int NewestIdx = 0;
        private int TotalIdx = 0;
        /// <summary>
        /// Get total storage counts
        /// </summary>
        /// <returns>Total counts of storage</returns>
        public int GetRecordAmount()
        {
            byte[] data = GetMemoryData(0xFE, 0x00);
            int ret = (data[1] << 8) + data[0];
            if (ret == 0xFFFF)
                ret = 0;
            else
                ret++;

            data = GetMemoryData(0xFC, 0x00);
            NewestIdx = (data[1] << 8) + data[0];
            if (NewestIdx == 0xFFFF)
                NewestIdx = 0;
            else
                NewestIdx++;

            TotalIdx = ret;
            if (ret > 0 && (ret - NewestIdx) > 1)
            {
                TotalIdx--;
                ret--;
            }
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
            byte low = 0;
            byte high = 0;
            int Idx = 0; //the address to be read.
            byte[] buf = new byte[8];

            //Max storages is 448. If Addr > MaxRecord, the record is over saved.
            if (TotalIdx < MaxRecord)
            {
                Idx = MemoryBase + ((TotalIdx - recIndex - 1) * MemoryOffset);
            }
            else if (TotalIdx == MaxRecord)
            {
                if (recIndex < NewestIdx)
                    Idx = MemoryBase + ((NewestIdx - recIndex - 1) * MemoryOffset);
                else
                    Idx = MemoryBase + ((MaxRecord + NewestIdx - recIndex - 1) * MemoryOffset);
            }

            byte[] data;
            for (int i = 0; i < 4; i++)
            {
                low = System.Convert.ToByte((Idx + (i * 2)) & 0xFF);
                high = System.Convert.ToByte((Idx + (i * 2)) >> 8);
                data = GetMemoryData(low, high);
                buf[i * 2] = data[0];
                buf[i * 2 + 1] = data[1];
            }
            return new BloodGlucose(buf);
        }

        /// <summary>
        /// Clear all records in this meter
        /// </summary>
        /// <param name="userNo">No use for single user meter</param>
        public override void ClearAllRecords(MeterUserNo userNo)
        {
            WriteData(0xFC, 0x00, 0xFF, 0xFF);
            WriteData(0xFE, 0x00, 0xFF, 0xFF);
        }

        /// <summary>
        /// Clear all records in this meter
        /// </summary>
        public void ClearAllRecords()
        {
            this.ClearAllRecords(MeterUserNo.CurrentUser);
        }

        /// <summary>
        /// Get meter's serial number
        /// </summary>
        /// <returns>Meter's serial number</returns>
        public override string GetSerialNumber()
        {
            StringBuilder buffer = new StringBuilder();

            byte Idx = 0xCA;
            byte[] data;
            for (int i = 0; i < 4; i++)
            {
                data = GetMemoryData(Convert.ToByte(Idx + (2 * i)), 0x00);
                buffer.Append(String.Format("{0:x2}", data[1]));
                buffer.Append(String.Format("{0:x2}", data[0]));
            }

            return buffer.ToString();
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
        /// <returns>list of records</returns>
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
