/*
 * A pulse oximeter record, built either from given values or by unpacking an 8-byte data block.
 */
using System;
using TeldaLor.PcLink.Meter;

namespace TeldaLor.PcLink.Meter.Record
{
    public class Spo2 : AbstractRecord
    {
        private int spo2Value;
        private int pulse;

        public int Spo2Value
        {
            get { return spo2Value; }
        }

        public int Pulse
        {
            get { return pulse; }
        }

        public Spo2(DateTime measureDateTime, int spo2Value,int pulse)
        {
            this.measureDateTime = measureDateTime;
            this.spo2Value = spo2Value;
            this.pulse = pulse;
        }

        /// <summary>
        /// Needs at least 8 bytes. A field outside the valid calendar range makes the DateTime
        /// constructor throw ArgumentOutOfRangeException.
        /// </summary>
        public Spo2(byte[] rx25Andrx26DataBytes)
        {
            recordRawBytes = rx25Andrx26DataBytes;

            // The date is bit-packed: the day is the low 5 bits of byte 0, and the month is the
            // top 3 bits of byte 0 plus bit 0 of byte 1 times 8. For example, byte 0 = 0x4F gives
            // day 15 and month part 2, and bit 0 of byte 1 set makes the month 2 + 8 = 10. The
            // year is byte 1 shifted right by one, plus 2000.
            int day = rx25Andrx26DataBytes[0] & Convert.ToInt32("00011111", 2);
            int month = (rx25Andrx26DataBytes[0] >> 5) + ((rx25Andrx26DataBytes[1] & Convert.ToInt32("00000001", 2)) << 3);
            int year = (rx25Andrx26DataBytes[1] >> 1) + 2000;

            // The minute is the low 6 bits of byte 2, and the hour is the low 5 bits of byte 3.
            int minute = rx25Andrx26DataBytes[2] & Convert.ToInt32("00111111", 2);
            int hour = rx25Andrx26DataBytes[3] & Convert.ToInt32("00011111", 2);

            measureDateTime = new DateTime(year, month, day, hour, minute, 0);

            // A little-endian 16-bit value: bytes 0x62, 0x00 give 98.
            spo2Value = rx25Andrx26DataBytes[5] * 256 + rx25Andrx26DataBytes[4];

            pulse = rx25Andrx26DataBytes[7];
        }

        public override string ToString()
        {
            return "MeasureTime:" + MeasureDateTime
                  + ",SPO2:" + Spo2Value
                  + ",Pulse:" + Pulse
                  + ",RawData:" + MeterCmdUtil.ConvertToHexString(recordRawBytes);
        }
    }
}
