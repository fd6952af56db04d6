/*
 * Base class for decoded meter records. Subclass constructors fill in the raw bytes and the
 * measurement time, and ToString prints that time with the bytes as hex.
 */
using System;
using TeldaLor.PcLink.Meter;

namespace TeldaLor.PcLink.Meter.Record
{
    public abstract class AbstractRecord
    {
        /// <summary>
        /// Stays null for records built from values instead of bytes, so ToString then passes null
        /// to the hex converter.
        /// </summary>
        protected byte[] recordRawBytes;
        protected DateTime measureDateTime;

        public DateTime MeasureDateTime{
            get { return measureDateTime; }
        }

        /// <summary>
        /// 量測記錄的原始資料。
        /// 使用RX25/RX26，但不包含開始的2bytes及最後的2bytes checksum。
        /// 使用RX70/RX71，但不包含開始的1byte及最後的1byte checksum。
        /// </summary>
        public byte[] RecordRawBytes
        {
            get { return recordRawBytes; }
        }

        public override string ToString()
        {
            return "MeasureTime:" + MeasureDateTime
                   + ",RawData:" + MeterCmdUtil.ConvertToHexString(recordRawBytes);
        }
    }
}
