/*
 * Represents a thermometer reading as an AbstractRecord, decoded from an 8-byte stored record or
 * built from given values. The byte constructor unpacks the same packed timestamp as the other
 * records and two little-endian values in tenths of a degree. It also reads a three-bit measuring
 * mode from the spare bits of the time bytes, which selects the TemperatureType.
 */
using System;
using log4net;
namespace TeldaLor.BLE_PcLink.Meter.Record
{

    public class Temperature : AbstractRecord
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Temperature)); 
        /// <summary>
        /// Takes already-decoded values and leaves RecordRawBytes unset.
        /// </summary>
        public Temperature(DateTime measureDateTime, decimal objectTemperature, decimal ambientTemperature,TemperatureType objectType)
        {
            this.measureDateTime = measureDateTime;
            this.objectTemperature = objectTemperature;
            this.ambientTemperature = ambientTemperature;
            this.objectType = objectType;
        }

        private decimal objectTemperature;

        private decimal ambientTemperature;

        public Temperature(byte[] rx25Andrx26DataBytes)
        {
            recordRawBytes = rx25Andrx26DataBytes;

            //DateTime is 0 ~3 bytes
            int day = rx25Andrx26DataBytes[0] & 0x1F;
            int month = (rx25Andrx26DataBytes[0] >> 5) +
                      ((rx25Andrx26DataBytes[1] & 0x01) << 3);

            int year = (rx25Andrx26DataBytes[1] >> 1) + 2000;
            // The minute and hour masks drop bits 6-7 of byte 2 and bit 5 of byte 3, because those
            // bits carry the measuring mode read below.
            int minute = rx25Andrx26DataBytes[2] & 0x3F;
            int hour = rx25Andrx26DataBytes[3] & 0x1F;
            measureDateTime = new DateTime(year, month, day, hour, minute, 0);
            // Temperatures are stored in tenths: bytes 0x71,0x01 give 369, which becomes 36.9.
            objectTemperature = ((rx25Andrx26DataBytes[5] * 256) + rx25Andrx26DataBytes[4]) / 10M;
            ambientTemperature = ((rx25Andrx26DataBytes[7] * 256) + rx25Andrx26DataBytes[6]) / 10M;
            // Bit 5 of byte 3 becomes mode bit 2 (value 4), and bits 6-7 of byte 2 become mode
            // bits 0-1; with bit 5 set and the top bits of byte 2 at 01, the sum is 5, which
            // selects Room.
            int objectMeasureModeBit01 = ((rx25Andrx26DataBytes[3] & 0x20) >> 3);
            int objectMeasureModeBit23 = ((rx25Andrx26DataBytes[2] & 0xC0) >> 6);

            // Sums 0 through 6 each map to a type; 7, the only other reachable sum, falls to the
            // default and reads as Ear, the same as 0.
            switch ((objectMeasureModeBit01 + objectMeasureModeBit23))
            {
                case 0x00:
                    objectType = TemperatureType.Ear;
                    break;
                case 0x01:
                    objectType = TemperatureType.Forehead;
                    break;
                case 0x02:
                    objectType = TemperatureType.Rectal;
                    break;
                case 0x03:
                    objectType = TemperatureType.Armpit;
                    break;
                case 0x04:
                    objectType = TemperatureType.ObjectSurface;
                    break;
                case 0x05:
                    objectType = TemperatureType.Room;
                    break;
                case 0x06:
                    objectType = TemperatureType.Children;
                    break;
                default:
                    objectType = TemperatureType.Ear;
                    break;
            }
        }



        private TemperatureType objectType;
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
            return "MeasureTime:" + MeasureDateTime + ",ObjectTemperature:" + ObjectTemperature + ",AmbientTemperature:" + AmbientTemperature + ",ObjectType:" + ObjectType + ",RawData:" + MeterCmdUtil.ConvertToHexString(recordRawBytes);
        }
    }
}
