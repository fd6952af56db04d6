/*
 * Decodes a stored pulse-oximeter record of at least 8 bytes into an AbstractRecord carrying a
 * timestamp, an SpO2 value and a pulse.
 */
using System;

namespace TeldaLor.BLE_PcLink.Meter.Record
{
    public class Spo2Record : AbstractRecord
    {
        private int spo2Value;

        public int Spo2Value
        {
            get { return spo2Value; }
        }

        private int pulse;

        public int Pulse
        {
            get { return pulse; }
        }

        /// <summary>
        /// Bytes 0 to 3 hold the packed date (day, split month, year offset from 2000, minute,
        /// hour); SpO2 is little-endian in bytes 4 and 5, so 0x62,0x00 gives 98; byte 7 is the
        /// pulse, and byte 6 is not read.
        /// </summary>
        public Spo2Record(byte[] DataBytes)
        {
            recordRawBytes = DataBytes;
            //DateTime is 0 ~3 bytes
            int day = DataBytes[0] & 0x1F;
            int month = (DataBytes[0] >> 5) +
                      ((DataBytes[1] & 0x01) << 3);

            int year = (DataBytes[1] >> 1) + 2000;
            int minute = DataBytes[2] & 0x3F;
            int hour = DataBytes[3] & 0x1F;
            measureDateTime = new DateTime(year, month, day, hour, minute, 0);
            spo2Value = DataBytes[5] * 256 + DataBytes[4];
            pulse = DataBytes[7];
        }

        public override string ToString()
        {
            return "MeasureTime:" + MeasureDateTime + ",SPO2:" + Spo2Value + ",Pulse:" + Pulse + ",RawData:" +
                   MeterCmdUtil.ConvertToHexString(recordRawBytes);
        }
    }
}
