/*
 * A weighing-scale record, built from values or decoded from a frame. The frame holds the date,
 * user code, gender, height, age, weight, BMI, BMR and body fat. Multi-byte values in the frame
 * are big-endian, and weight, BMI and body fat are stored in tenths.
 */
using System;
using TeldaLor.PcLink.Meter;
using log4net;

namespace TeldaLor.PcLink.Meter.Record
{
    public class WeightScale : AbstractRecord
    {
        #region Logger

        private static readonly ILog log = LogManager.GetLogger(typeof(WeightScale));

        #endregion
        /// <summary>
        /// When decoded from a frame, this is the frame's user byte minus one; byte 9 = 1 gives 0.
        /// </summary>
        private int code;//0 for user1; 1 for user2; 2 for guest;3:user3,4:user4

        /// <summary>
        /// When decoded from a frame, this holds the frame's user byte without the offset; ToString
        /// prints this one, not code.
        /// </summary>
        private BW255XSeriealsUserNo code_255X;//0 for user1; 1 for user2; 2 for user3;3 for user4;15 for guest user

        private WeightScaleGenderType gender = WeightScaleGenderType.NotDefined; //1 for male, 0 for female.

        private int height; //unit in cm
        private decimal weight; //unit in kg
        private int age;
        private decimal bmi;
        private int bmr;
        private decimal bf;

        /// <summary>
        /// Stores code unchanged and casts that same number into code_255X. The byte constructor
        /// instead keeps the raw byte in code_255X and the byte minus one in code.
        /// </summary>
        public WeightScale(DateTime measureDateTime,int code,WeightScaleGenderType gender,int height,decimal weight,int age,decimal bmi,int bmr,decimal bf)
        {
            this.measureDateTime = measureDateTime;
            this.code = code;
            this.code_255X =(BW255XSeriealsUserNo) code;
            this.gender = gender;
            this.height = height;
            this.weight = weight;
            this.age = age;
            this.bmi = bmi;
            this.bmr = bmr;
            this.bf = bf;
        }

      

        //For TELDALOR rx71 command
        public WeightScale(byte[] rx71Cmd)
        {
            recordRawBytes = rx71Cmd;

            // Unlike the packed dates of Spo2 and Temperature, each date field here is a whole
            // byte, and the year is an offset from 2000. An out-of-range field makes the DateTime
            // constructor throw.
            int year = rx71Cmd[4] + 2000;
            int month = rx71Cmd[5];
            int day = rx71Cmd[6];
            int hour = rx71Cmd[7];
            int minute = rx71Cmd[8];

            measureDateTime = new DateTime(year, month, day, hour, minute, 0);

            // Byte 9 = 0 gives code -1 and code_255X 0.
            code = rx71Cmd[9] - 1;
            code_255X = (BW255XSeriealsUserNo)rx71Cmd[9];

            // 0 becomes Female, 1 becomes Male, and any other value becomes NotDefined.
            switch (rx71Cmd[10])
            {
                case 0:
                    gender = WeightScaleGenderType.Female;
                    break;
                case 1:
                    gender = WeightScaleGenderType.Male;
                    break;
                default:
                    gender = WeightScaleGenderType.NotDefined;
                    break;
            }

            height = rx71Cmd[11];

            age = rx71Cmd[14];
            // Big-endian tenths: bytes 16 and 17 = 0x02, 0xBC give 700, which becomes 70.0.
            weight = (decimal)((rx71Cmd[16] << 8) + rx71Cmd[17]) / 10;
            // BMI uses the same encoding as weight, taken from bytes 20 and 21.
            bmi = (decimal)((rx71Cmd[20] << 8) + rx71Cmd[21]) / 10;

            // A whole number with no scaling; bytes 22 and 23 = 0x05, 0xDC give 1500.
            bmr = (rx71Cmd[22] << 8) + rx71Cmd[23];

            // Body fat in tenths from bytes 24 and 25, so 0x00, 0xFA gives 25.0.
            bf = (decimal)((rx71Cmd[24] << 8) + rx71Cmd[25]) / 10;
        }

        /// <summary>
        /// 0 for user1; 1 for user2; 2 for guest;Use BW255XSeriealsUserNo
        /// </summary>
        public int Code
        {
            // Returns the value as stored, so one less than the frame's user byte when the record
            // was decoded from bytes.
            get { return code; }
        }

        public BW255XSeriealsUserNo Code_255XSeries
        {
            get { return code_255X; }
        }



        public WeightScaleGenderType Gender
        {
            get { return gender; }
        }

        /// <summary>
        /// (cm)
        /// </summary>
        public int Height
        {
            get { return height; }
        }

        /// <summary>
        /// (Kg)
        /// </summary>
        public decimal Weight
        {
            get { return weight; }
        }

        /// <summary>
        /// Years old
        /// </summary>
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
            return "MeasureTime:" + MeasureDateTime
                   + ",Code:" + code_255X
                   + ",Gender:" + Gender
                   + ",Height:" + Height
                   + ",Weight:" + Weight
                   + ",Age:" + Age
                   + ",BMI:" + BMI
                   + ",BMR:" + BMR
                   + ",BF:" + BF
                   + ",RawData:" + MeterCmdUtil.ConvertToHexString(recordRawBytes);
        }

    }
}
