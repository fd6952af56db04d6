/*
 * Represents a body-scale reading as an AbstractRecord, decoded from a complete RX71 command frame
 * or built from given values. Unlike the other records, the timestamp is stored as plain whole
 * bytes. The multi-byte values are big-endian, and most of them are in tenths.
 */
using System;
using log4net;
namespace TeldaLor.BLE_PcLink.Meter.Record
{
    public class WeightScale : AbstractRecord
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(WeightScale));
        /// <summary>
        /// Takes already-decoded values and leaves RecordRawBytes unset.
        /// </summary>
        public WeightScale(DateTime measureDateTime, int code, WeightScaleGenderType gender, int height, decimal weight, int age, decimal bmi,int bmr, decimal bf)
        {
            this.measureDateTime = measureDateTime;
            this.code = code;
            this.gender = gender;
            this.height = height;
            this.weight = weight;
            this.age = age;
            this.bmi = bmi;
            this.bmr = bmr;
            this.bf = bf;
        }

        /// <summary>
        /// Reads indexes up to 25, so the frame needs at least 26 bytes or the constructor throws
        /// IndexOutOfRangeException; the bytes between the decoded fields are not read.
        /// </summary>
        public WeightScale(byte[] rx71Cmd)
        {
            recordRawBytes = rx71Cmd;

            //DateTime is 4 ~8 bytes in 'RX71'
            int year = rx71Cmd[4] + 2000;
            int month = rx71Cmd[5];
            int day = rx71Cmd[6];
            int hour = rx71Cmd[7];
            int minute = rx71Cmd[8];
            // Year (byte 4 plus 2000), month, day, hour and minute each take a whole byte; a field
            // out of range makes this line throw ArgumentOutOfRangeException.
            measureDateTime = new DateTime(year, month, day, hour, minute, 0);

            // Byte 9 is one-based on the wire: 1 becomes code 0, and 0 becomes -1.
            code = rx71Cmd[9] - 1;

            // Byte 10 is 0 for Female and 1 for Male; any other value gives NotDefined.
            switch (rx71Cmd[10])
            {
                case 0x00:
                    gender = WeightScaleGenderType.Female;
                    break;
                case 0x01:
                    gender = WeightScaleGenderType.Male;
                    break;
                default:
                    gender = WeightScaleGenderType.NotDefined;
                    break;
            }

            height = rx71Cmd[11];
            age = rx71Cmd[14];
            // Big-endian, high byte first: bytes 0x02,0xBC give 700, which is a weight of 70.0;
            // BMI and body fat are likewise in tenths, while BMR is a whole number.
            weight = ((rx71Cmd[16] << 8) + rx71Cmd[17]) / 10M;
            bmi = ((rx71Cmd[20] << 8) + rx71Cmd[21]) / 10M;
            bmr = (rx71Cmd[22] << 8) + rx71Cmd[23];
            bf = ((rx71Cmd[24] << 8) + rx71Cmd[25]) / 10M;
        }


        private int code;

        private WeightScaleGenderType gender = WeightScaleGenderType.NotDefined;

        private int height;

        private decimal weight;

        private int age;

        private decimal bmi;

        private int bmr;

        private decimal bf;


        public int Code
        {
            get { return code; }
        }


        public WeightScaleGenderType Gender
        {
            get { return gender; }
        }

        public int Height
        {
            get { return height; }
        }

        public decimal Weight
        {
            get { return weight; }
        }

        public int Age
        {
            get { return age; }
        }

        public decimal BMI
        {
            get { return bmi; }
        }


        public int BMR
        {
            get { return bmr; }
        }

        public decimal BF
        {
            get { return bf; }
        }

        public override string ToString()
        {
            return "MeasureTime:" + MeasureDateTime + ",Code:" + Code + "," +
                   "Gender:" + Gender + ",Height:" + Height + ",Weight:" + Weight + ",Age:" + Age + ",BMI:" + BMI + ",BMR:" + BMR + ",BF:" + BF + ",RawData:" + MeterCmdUtil.ConvertToHexString(recordRawBytes);
        }
    }
}
