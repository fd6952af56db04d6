/*
 * Reads blood-pressure records from a meter whose memory is fetched one 16-bit word at a time
 * through GetMemoryData. GetRecordAmount reads the record count and the newest and oldest slot
 * indexes from fixed header addresses and keeps the indexes in fields. GetRecord uses those stored
 * indexes to find a record in a ring of 8-byte slots, so GetRecordAmount must run before
 * GetRecord. ClearAllRecords writes the same header words back to their empty values. Date/time
 * and vet methods are blocked at compile time and throw if reached through the base type.
 */
using System;
using System.Collections.Generic;
using TeldaLor.PcLink.Connection;
using TeldaLor.PcLink.Meter.Record;

namespace TeldaLor.PcLink.Meter
{
    public class Td3018_527 : AbstractMeter
    {
        /// <summary>
        /// Records start at address 1024, each taking MemoryOffset = 8 bytes (four words);
        /// MaxRecord is the slot count GetRecord adds when an index wraps.
        /// </summary>
        private const int MemoryBase = 1024;
        private const int MemoryOffset = 8;
        private const int MaxRecord = 351;

        /// <summary>
        /// NewestIdx and OldestIdx are set only by GetRecordAmount, which turns a stored 0xFFFF
        /// into 0.
        /// </summary>
        private int NewestIdx = 0;
        private int OldestIdx = 0;
        private int TotalIdx = 0;

        /// <summary>
        /// constructor
        /// </summary>
        public Td3018_527(AbstractConnection connection, int txOneByteDelayInMs, int txCommandDelayInMs, int rxTimeoutInMS, int retryTimes) : 
            base(connection, txOneByteDelayInMs, txCommandDelayInMs, rxTimeoutInMS, retryTimes)
	    {
	    }
        
        /// <summary>
        /// 取得記憶體資料
        /// </summary>
        /// <param name="lowByteAddress">記憶體低位移</param>
        /// <param name="highByteAddress">記憶體高位移</param>
        /// <returns></returns>
        public override byte[] GetMemoryData(byte lowByteAddress, byte highByteAddress)
        {
            // The reply carries the word at reply bytes 4 and 5, low byte first, since callers
            // here combine them as [1]*256+[0].
            byte[] memoryDataBytes = connection.SendAndReceiveNoChecksum(
                new byte[] { 0x51, 0x22, lowByteAddress, highByteAddress, NOT_CARE, NOT_CARE, EOT }, 7,2);

            byte[] memoryData = new byte[2];
            memoryData[0] = memoryDataBytes[4];
            memoryData[1] = memoryDataBytes[5];
            return memoryData;
        }

        /// <summary>
        /// 取得記機型號
        /// </summary>
        /// <returns></returns>
        public override MeterType GetMeterType()
        {
            byte[] modelBytes = GetMemoryData(0x0002, 0x0000);

            // The word at address 2 becomes four zero-padded decimal digits prefixed with Td, e.g.
            // bytes 0x0A,0x00 give 10, "0010", "Td0010"; Enum.Parse throws ArgumentException when
            // MeterType has no such member.
            string model = string.Format("{0:d4}", (modelBytes[1] * 256 + modelBytes[0])); // model

            return (MeterType)Enum.Parse(typeof(MeterType), "Td" + model);
        }

        /// <summary>
        /// get amount of records
        /// </summary>
        /// <returns></returns>
        public override int GetRecordAmount(MeterUserNo userNo)
        {
            return GetRecordAmount();
        }

        public int GetRecordAmount()
        {
            // get amount of record
            byte[] recordAmountBytes = GetMemoryData(0x003A, 0x0000);
            int recordAmount = recordAmountBytes[1] * 256 + recordAmountBytes[0];

            recordAmountBytes = GetMemoryData(0x003C, 0x0000);            
            this.NewestIdx = (recordAmountBytes[1] * 256 + recordAmountBytes[0]);
            // 0xFFFF is what ClearAllRecords writes here, so it reads as index 0.
            this.NewestIdx = (this.NewestIdx == 0xFFFF) ? 0 : this.NewestIdx;
           
            recordAmountBytes = GetMemoryData(0x003E, 0x0000);
            this.OldestIdx = (recordAmountBytes[1] * 256 + recordAmountBytes[0]);
            this.OldestIdx = (this.OldestIdx == 0xFFFF) ? 0 : this.OldestIdx;

            this.TotalIdx = recordAmount;
            return recordAmount;
        }

        /// <summary>
        /// get specific test record
        /// </summary>
        /// <param name="recIndex"></param>
        /// <returns></returns>
        public override AbstractRecord GetRecord(int recIndex, MeterUserNo userNo)
        {
            return GetRecord(recIndex);
        }

        public AbstractRecord GetRecord(int recIndex)
        {
            byte byteLow = 0;
            byte byteHigh = 0;
            int addr = 0;
            byte[] m_ConstCurrentRecordBytes = new byte[8];


            // With OldestIdx 0 the slots have not wrapped, so the record sits NewestIdx - recIndex
            // slots above MemoryBase; e.g. NewestIdx 5, recIndex 2 gives 1024 + 3*8 = 1048.
            if (this.OldestIdx == 0) {
                addr = MemoryBase + (this.NewestIdx - recIndex) * MemoryOffset; // 目前記憶體沒有飽和所以只用index計算payload
            } else if (this.OldestIdx > 0) {
                if (recIndex <= this.NewestIdx) {
                    addr = MemoryBase + (this.NewestIdx - recIndex) * MemoryOffset;
                } else {
                    // Indexes past NewestIdx wrap around the MaxRecord slots: OldestIdx 4,
                    // recIndex 5 gives 1024 + (351 + 4 - 5)*8 = 3824.
                    addr = MemoryBase + (MaxRecord + this.OldestIdx - recIndex) * MemoryOffset;                
                }
                
            }
            // Reads four words at addr, addr+2, addr+4, addr+6; e.g. 1048 = 0x0418 splits into low
            // 0x18 and high 0x04. Convert.ToByte throws OverflowException above 0xFFFF.
            for (int i = 0; i < 4; i++) {
                byteLow = Convert.ToByte(((addr + 2*i) & 0x00FF));
                byteHigh = Convert.ToByte((addr + 2*i) >> 8);                            
                byte[] retData = GetMemoryData(byteLow, byteHigh);
                m_ConstCurrentRecordBytes[2*i] = retData[0];
                m_ConstCurrentRecordBytes[2*i+1] = retData[1];
            }

            return new BloodPressure(m_ConstCurrentRecordBytes);
        }

        /// <summary>
        /// Clear All Record
        /// </summary>
        public void ClearAllRecords()
        {
            ClearAllRecords(MeterUserNo.CurrentUser);
        }

        /// <summary>
        /// clear all records
        /// </summary>
        public override void ClearAllRecords(MeterUserNo userNo)
        {
            // Writes 0xFFFF to the oldest and newest index words and 0 to the count word, which
            // GetRecordAmount reads back as 0, 0 and 0.
            connection.SendAndReceiveNoChecksum(
                new byte[] { 0x51, 0x32, 0x3E, 0x00, 0xFF, 0xFF, EOT }, 7, 1);
            connection.SendAndReceiveNoChecksum(
                new byte[] { 0x51, 0x32, 0x3C, 0x00, 0xFF, 0xFF, EOT }, 7, 1);
            connection.SendAndReceiveNoChecksum(
                new byte[] { 0x51, 0x32, 0x3A, 0x00, 0x00, 0x00, EOT }, 7, 1);
        }



        #region replacedMethod

        /// <summary>
        /// With error set to true, calls through a Td3018_527-typed reference fail to compile;
        /// calls through AbstractMeter still compile and throw NotSupportedException.
        /// </summary>
        [Obsolete("not support this method", true)]
        public override DateTime GetDateTime()
        {
            throw new NotSupportedException();
        }
        [Obsolete("not support this method", true)]
        public override void SetDateTime(DateTime dateTime)
        {
            throw new NotSupportedException();
        }
        [Obsolete("not support this method", true)]
        public override TeldaLor.PcLink.Meter.Record.VetRecord GetVetRecord(int recIndex)
        {
            throw new NotSupportedException();
        }
        [Obsolete("not support this method", true)]
        public override List<Record.AbstractRecord> GetVetAllRecord()
        {
            throw new NotSupportedException();
        }
        [Obsolete("not support this method", true)]
        public override Record.VetRecordType.VetTypeEnum GetDefaultVet()
        {
            throw new NotSupportedException();
        }
        #endregion replacedMethod      

        

    }
}
