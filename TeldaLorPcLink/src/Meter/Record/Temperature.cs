/*
 * A thermometer record, built from values or by unpacking an 8-byte block that holds the date, two
 * temperatures and a measurement-type code.
 */
using System;
using TeldaLor.PcLink.Meter;
using log4net;

namespace TeldaLor.PcLink.Meter.Record
{
    public class Temperature : AbstractRecord
    {
        #region Logger

        private static readonly ILog log = LogManager.GetLogger(typeof(Temperature));

        #endregion
        private decimal objectTemperature;
        private decimal ambientTemperature;
        private TemperatureType objectType;

        public Temperature(DateTime measureDateTime, decimal objectTemperature,
                           decimal ambientTemperature,
                           TemperatureType objectType)
        {
            this.measureDateTime = measureDateTime;
            this.objectTemperature = objectTemperature;
            this.ambientTemperature = ambientTemperature;
            this.objectType = objectType;
        }

        ///<summary>
        /// For TELDALOR RX command
        /// tx27 = "27 00 2F", tx28 = "28 00 2E");
        /// tx25 = "25 00 2D", tx26 = "26 00 2C");
        ///</summary>
        public Temperature(byte[] rx25Andrx26DataBytes)
        {
            recordRawBytes = rx25Andrx26DataBytes;

            int day = rx25Andrx26DataBytes[0] & Convert.ToInt32("00011111", 2);
            int month = (rx25Andrx26DataBytes[0] >> 5) + ((rx25Andrx26DataBytes[1] & Convert.ToInt32("00000001", 2)) << 3);
            int year = (rx25Andrx26DataBytes[1] >> 1) + 2000;

            int minute = rx25Andrx26DataBytes[2] & Convert.ToInt32("00111111", 2);
            int hour = rx25Andrx26DataBytes[3] & Convert.ToInt32("00011111", 2);

            measureDateTime = new DateTime(year, month, day, hour, minute, 0);

            // Little-endian tenths of a degree: bytes 4 and 5 = 0x6E, 0x01 give 366, which becomes
            // 36.6. Decimal arithmetic keeps the tenth exact.
            objectTemperature = ((rx25Andrx26DataBytes[5] * 256) + (decimal)rx25Andrx26DataBytes[4]) / 10;
            // The ambient temperature uses the same encoding, taken from bytes 6 and 7.
            ambientTemperature = ((rx25Andrx26DataBytes[7] * 256) + (decimal)rx25Andrx26DataBytes[6]) / 10;


            // Bit 5 of byte 3 gives 0 or 1, and the top two bits of byte 2 give 0 to 3.
            int celsiusOrFarhParam2 = (rx25Andrx26DataBytes[3] & Convert.ToInt32("00100000", 2)) / 32;
            int objectTypeParam = (rx25Andrx26DataBytes[2] & Convert.ToInt32("11000000", 2)) / 64;
            // The combined code is the flag times 4 plus the type bits. With the flag set and type
            // bits 01, the code is 4 + 1 = 5, which gives Room. Codes 6 and 7 fall to the default
            // and become Ear.
            switch (celsiusOrFarhParam2 * 4 + objectTypeParam)
            {
                case 0:
                    objectType = TemperatureType.Ear;
                    break;
                case 1:
                    objectType = TemperatureType.Forehead;
                    break;
                case 2:
                    objectType = TemperatureType.Rectal;
                    break;
                case 3:
                    objectType = TemperatureType.Armpit;
                    break;
                case 4:
                    objectType = TemperatureType.ObjectSurface;
                    break;
                case 5:
                    objectType = TemperatureType.Room;
                    break;
                default:
                    objectType = TemperatureType.Ear;
                    break;
            }
        }

        public TemperatureType ObjectType
        {
            get { return objectType; }
        }

        public decimal ObjectTemperature
        {
            get { return objectTemperature; }
        }

        public decimal AmbientTemperature
        {
            get { return ambientTemperature; }
        }

        public override string ToString()
        {
            return "MeasureTime:" + MeasureDateTime
                   + ",ObjectTemperature:" + ObjectTemperature
                   + ",AmbientTemperature:" + AmbientTemperature
                   + ",ObjectType:" + ObjectType
                   + ",RawData:" + MeterCmdUtil.ConvertToHexString(recordRawBytes);
        }
    }
}
