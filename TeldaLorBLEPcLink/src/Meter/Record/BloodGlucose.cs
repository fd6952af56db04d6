/*
 * Holds one blood-glucose reading, built either from individual values or decoded from the eight
 * payload bytes of a 0x25/0x26 record pair. The byte decoder unpacks a bit-packed date and time, a
 * little-endian reading, an ambient byte and a flags byte. The flags byte yields the code number
 * and two category enums. BGSystemFlag is a separate plain holder for a glucose unit and a
 * time-expression setting.
 */
using System;
using log4net;

using TeldaLor.BLE_PcLink.Meter.Record;

namespace TeldaLor.BLE_PcLink.Meter.Record
{
    public class BloodGlucose : AbstractRecord
    {
        public BloodGlucose(DateTime measureDateTime, int mValue, int codeNo, BloodParameter1 mbloodPara1, BloodParameter2 mbloodPara2, int ambient)
        {
            this.measureDateTime = measureDateTime;
            this._value = mValue;
            this.codeNo = codeNo;
            this._bloodPara1 = mbloodPara1;
            this._bloodPara2 = mbloodPara2;
            this.ambient = ambient;
        }

        public BloodGlucose(byte[] rx25Andrx26DataBytes)
        {
            int tmp = 0;
            recordRawBytes = rx25Andrx26DataBytes;
            //---FROM #25
            int day = (rx25Andrx26DataBytes[0] & 0x1F);
            // Day is bits 0–4 of byte 0, and month is bits 5–7 of byte 0 with bit 0 of byte 1 as
            // its high bit. So byte 0 = 0x6F with an odd byte 1 gives day 15 and month 3 + 8 = 11.
            // Year is the upper seven bits of byte 1 plus 2000, which covers 2000–2127.
            int month = ((rx25Andrx26DataBytes[0] & 0xE0) >> 5) + ((rx25Andrx26DataBytes[1] & 0x01) << 3);
            int year = (rx25Andrx26DataBytes[1] >> 1) + 2000;     //0~127
            int min = (rx25Andrx26DataBytes[2] & 0x3F);         //0~59
            int hr = (rx25Andrx26DataBytes[3] & 0x1F);          //0~23
            tmp = (rx25Andrx26DataBytes[3] & 0xE0) >> 5;               //0~7

            // A zero day or month, a month above 12 or a minute above 59 makes the DateTime
            // constructor throw ArgumentOutOfRangeException, so a malformed record raises an
            // exception here instead of producing an object.
            measureDateTime = new DateTime(year, month, day, hr, min, 0);
            // The reading is little-endian: byte 4 = 0x2C and byte 5 = 0x01 give 300.
            _value = rx25Andrx26DataBytes[5] * 256 + rx25Andrx26DataBytes[4];
            codeNo = rx25Andrx26DataBytes[7] & 0x3F;
            ambient = rx25Andrx26DataBytes[6];
            // Byte 7 is read three ways: bits 6–7 choose BloodPara1, bits 2–5 choose BloodPara2,
            // and bits 0–5 form the code number, so bits 2–5 count twice. For 0x9C that gives 2
            // (PC), 7 (Ketone) and code 28.
            int tmp3 = (rx25Andrx26DataBytes[7] & 0xC0) / 64;
            int tmp4 = (rx25Andrx26DataBytes[7] & 0x3c) / 4;

            switch (tmp3)
            {
                case 0:
                    _bloodPara1 = BloodParameter1.Gen;
                    // For category 0 only, a value of 4 in the top three bits of byte 3 marks an
                    // exercise reading.
                    if (tmp == 4)
                        _bloodPara1 = BloodParameter1.Exercise;
                    break;
                case 1: _bloodPara1 = BloodParameter1.AC;
                    break;
                case 2: _bloodPara1 = BloodParameter1.PC;
                    break;
                case 3: _bloodPara1 = BloodParameter1.QC; 
                    break;
                default: _bloodPara1 = BloodParameter1.QC; 
                    break;

            }

            // Codes without a case (1–5, 10, 14, 15) leave _bloodPara2 at the enum's zero value.
            switch (tmp4)
            {
                case 0: _bloodPara2 = BloodParameter2.Glucose;
                    break;
                case 6: _bloodPara2 = BloodParameter2.HCT;
                    break;
                case 7: _bloodPara2 = BloodParameter2.Ketone;
                    break;
                case 8: _bloodPara2 = BloodParameter2.UA;
                    break;
                case 9: _bloodPara2 = BloodParameter2.CHOL;
                    break;
                case 11: _bloodPara2 = BloodParameter2.Hb;
                    break;
                case 12: _bloodPara2 = BloodParameter2.Lactate;
                    break;
                case 13: _bloodPara2 = BloodParameter2.TG;
                    break;
            }
        }

        #region Variable
        private int _value;
        public int Value { get { return _value; } }

        private int codeNo;

        private BloodParameter1 _bloodPara1;
        public BloodParameter1 BloodPara1 { get { return _bloodPara1; } }

        private BloodParameter2 _bloodPara2;
        public BloodParameter2 BloodPara2 { get { return _bloodPara2; } }

        public int CodeNo { get { return codeNo; } }

        private int ambient;
        public int Ambient { get { return ambient; } }

        /// <summary>
        /// Neither constructor sets this value; it keeps its default until assigned through the
        /// setter.
        /// </summary>
        private BloodMeasuredStatus _measuredStatus;
        public BloodMeasuredStatus MeasuredStatus { get { return _measuredStatus; } set { _measuredStatus = value; } }
        #endregion

        #region Method
        public override string ToString()
        {
            return "MeasureTime:" + MeasureDateTime + ",Glucose:" + Value + ",CodeNo:" + CodeNo + ",BloodPara1:" + _bloodPara1 + ",BloodPara2:" + _bloodPara2 + ",Status:" + _measuredStatus + ",Ambient:" + Ambient + ",RawData:" + MeterCmdUtil.ConvertToHexString(recordRawBytes);
        }     
        #endregion
    }

    public class BGSystemFlag
    {
        #region enum
        private BGUnitEnum _BGUnit;
        private TimeExpEnum _TimeExp;
        public BGUnitEnum BGUnit { get { return _BGUnit; } set { _BGUnit = value; } }
        public TimeExpEnum TimeExpression { get { return _TimeExp; } set { _TimeExp = value; } }
        #endregion
    }
    
}
