/*
 * Represents a pulse-oximeter reading as an AbstractRecord, decoded from a real-time packet or a
 * stored record, or built from given values. A flag on the byte constructor picks the layout.
 * Real-time packets carry a status byte plus single-byte SpO2 and pulse values; stored records
 * carry a packed timestamp, a two-byte SpO2 value and a pulse byte.
 */
using System;


namespace TeldaLor.BLE_PcLink.Meter.Record
{
    public class Spo2:AbstractRecord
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

        private MeasureStatus measure;

        public MeasureStatus Measure
        {
            get { return measure; }
        }

        /**
		 * an enum to represent the Spo2 measure type:normal, finger off, or not available.
		 * 
		 */
        public enum MeasureStatus
        {
            Normal,
            finger_off,
            NA
        };

        /// <summary>
        /// Sets neither RecordRawBytes nor Measure, so Measure reads Normal, the enum's first
        /// value.
        /// </summary>
        public Spo2(DateTime measureDateTime,int spo2Value, int pulse)
        {
            this.measureDateTime= measureDateTime;
            this.spo2Value = spo2Value;
            this.pulse = pulse;
        }

        public  Spo2(byte[] DataBytes,bool realTime)
        {
            // Real-time path: byte 3 is 0x30 for Normal and 0x10 for finger off, and any other
            // value gives NA; no timestamp is set, so MeasureDateTime stays default(DateTime).
            if (realTime)
            {
                recordRawBytes = DataBytes;

                if ((DataBytes[3]) == 0x30)
                    measure = MeasureStatus.Normal;
                else if ((DataBytes[3]) == 0x10)
                    measure = MeasureStatus.finger_off;
                else
                    measure = MeasureStatus.NA;
                spo2Value = Convert.ToInt32(DataBytes[2]);
                pulse = Convert.ToInt32(DataBytes[4]);
            }
            else
            {
                // The stored path uses the packed date layout shared with the other records, SpO2
                // little-endian in bytes 4 and 5, and the pulse in byte 7; Measure is left at
                // Normal.
                recordRawBytes = DataBytes;
                //DateTime is 0 ~3 bytes
                int day = DataBytes[0] & 0x1F;
                int month = (DataBytes[0] >> 5) +
                          ((DataBytes[1] & 0x01) << 3);

                int year = (DataBytes[1] >> 1) + 2000;
                int minute = DataBytes[2] & 0x3F;
                int hour = DataBytes[3] & 0x1F;
                measureDateTime = new DateTime(year, month, day, hour, minute, 0);
                spo2Value = DataBytes[5]*256 + DataBytes[4];
                pulse=DataBytes[7];
            }
        }

        public  override string ToString()
        {
            return "MeasureTime:"+ MeasureDateTime+ ",SPO2:" + Spo2Value + ",Pulse:" + Pulse + ",RawData:" +
                   MeterCmdUtil.ConvertToHexString(recordRawBytes);
        }
    }
}
