/*
 * Base for decoded meter readings: subclass constructors fill the protected timestamp and
 * raw-bytes fields, and the read-only properties and ToString expose them, with the bytes rendered
 * as hex by MeterCmdUtil.
 */
using System;

namespace TeldaLor.BLE_PcLink.Meter.Record
{

    public abstract class AbstractRecord
    {
        protected byte[] recordRawBytes;

        public DateTime MeasureDateTime
        {
            get { return measureDateTime; }
        }

        public byte[] RecordRawBytes
        {
            get { return recordRawBytes; }
        }

        public override string ToString()
        {
            return "MeasureTime:" + MeasureDateTime + ",RawData:" + MeterCmdUtil.ConvertToHexString(recordRawBytes);
        }


        protected DateTime measureDateTime;

    }
}
