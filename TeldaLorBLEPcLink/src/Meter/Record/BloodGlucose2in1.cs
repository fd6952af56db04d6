/*
 * Decodes one stored blood-glucose reading from an 8-byte record into an AbstractRecord, or wraps
 * values the caller has already decoded. The byte constructor unpacks a bit-packed timestamp, a
 * little-endian glucose value, an ambient byte and a code byte whose top two bits pick the
 * BloodParameter1 tag. It then grades the glucose value against the 20..600 range and stores the
 * result in MeasuredStatus.
 */
using System;

namespace TeldaLor.BLE_PcLink.Meter.Record
{

    public class BloodGlucose2in1 : AbstractRecord
        {
            /// <summary>
            /// Inclusive bounds for the Normal status; readings below 20 grade Low and readings
            /// above 600 grade High.
            /// </summary>
            private int _SpecGlucoseLow = 20;
            private int _SpecGlucoseHigh = 600;


            private int glucose;

            /// <summary>
            /// Builds a record from already-decoded values; it sets neither RecordRawBytes nor
            /// MeasuredStatus, so the status keeps its default until it is assigned through the
            /// setter.
            /// </summary>
            public BloodGlucose2in1(DateTime measureDateTime, int glucose, int codeNo, BloodParameter1 mBloodPara1,
                BloodParameter2 mBloodPara2, int ambient)
            {
                this.measureDateTime = measureDateTime;
                this.glucose = glucose;
                this.codeNo = codeNo;
                this._bloodPara1 = mBloodPara1;
                this._bloodPara2 = mBloodPara2;
                this.ambient = ambient;
            }


            public int Glucose
            {
                get { return glucose; }
            }
            private int codeNo;
            private BloodParameter1 _bloodPara1;
            public BloodParameter1 BloodPara1 { get { return _bloodPara1;} }

            private BloodParameter2 _bloodPara2;

            public BloodParameter2 BloodPara2 { get { return _bloodPara2; } }

            public int CodeNo
            {
                get { return codeNo; }
            }
            private int ambient;
            public int Ambient
            {
                get { return ambient; }
            }

            private BloodMeasuredStatus _measuredStatus;

            public BloodMeasuredStatus MeasuredStatus
            {
                get
                {
                    return _measuredStatus;
                }
                set { _measuredStatus = value; }
            }

            public override string ToString()
            {
                return "MeasureTime:" + MeasureDateTime + ",Glucose:" + Glucose + ",CodeNo:" + CodeNo + ",BloodPara1:" +
                       _bloodPara1+",BloodPara2:"+_bloodPara2+ ",Ambient:" + Ambient + ",RawData:" +
                       MeterCmdUtil.ConvertToHexString(recordRawBytes);
            }
            /// <summary>
            /// Reads indexes 0 through 7, so shorter input throws IndexOutOfRangeException, and an
            /// out-of-range date field makes the DateTime constructor throw
            /// ArgumentOutOfRangeException.
            /// </summary>
            public BloodGlucose2in1(byte[] rx25Andrx26DataBytes)
            {
                recordRawBytes = rx25Andrx26DataBytes;

                //DateTime is 0 ~3 bytes
                int day = rx25Andrx26DataBytes[0] & 0x1F;
                // Month spans two bytes: the top three bits of byte 0, plus bit 0 of byte 1 as the
                // fourth bit; bytes 0x2F,0x01 give day 15 and month 1 + 8 = 9.
                int month = ((rx25Andrx26DataBytes[0] & 0xE0) >> 5) +
                          ((rx25Andrx26DataBytes[1] & 0x01) << 3);

                // The upper seven bits of byte 1 are the year offset from 2000; byte 2 keeps the
                // minutes in its low six bits and byte 3 keeps the hours in its low five.
                int year = (rx25Andrx26DataBytes[1] >> 1) + 2000;
                int minute = rx25Andrx26DataBytes[2] & 0x3F;
                int hour = rx25Andrx26DataBytes[3] & 0x1F;
                measureDateTime = new DateTime(year, month, day, hour, minute, 0);

                // Glucose is little-endian in bytes 4 and 5: 0x78,0x00 gives 120, which grades
                // Normal.
                glucose = rx25Andrx26DataBytes[5]*256 + rx25Andrx26DataBytes[4];
                codeNo = rx25Andrx26DataBytes[7] & 0x3F;
                ambient = rx25Andrx26DataBytes[6];

                // The top two bits of byte 7, divided by 64, give 0 to 3, mapped to Gen, AC, PC
                // and QC; the low six bits of the same byte are the code number.
                switch ((rx25Andrx26DataBytes[7] & 0xC0)/64)
	            {
	                case 0:
                          _bloodPara1 = BloodParameter1.Gen;
        		        break;
                    case 1:
                          _bloodPara1 = BloodParameter1.AC;
        		        break;
                    case 2:
                          _bloodPara1 = BloodParameter1.PC;
        		        break;
                    case 3:
                          _bloodPara1 = BloodParameter1.QC;
        		        break;
                    default:
                        _bloodPara1 = BloodParameter1.Gen;
        		        break;
	            }

                // Every byte-decoded record is tagged Glucose; 65535 (both bytes 0xFF) is checked
                // first, so it grades Invalid rather than High.
                _bloodPara2 = BloodParameter2.Glucose;
                //Validating Glucose value
                if (glucose == 65535) //65535
                    _measuredStatus = BloodMeasuredStatus.Invalid;
                else if (glucose >= _SpecGlucoseLow && glucose <= _SpecGlucoseHigh)
                    _measuredStatus = BloodMeasuredStatus.Normal;
                else if (glucose < _SpecGlucoseLow)
                    _measuredStatus = BloodMeasuredStatus.Low;
                else if (glucose > _SpecGlucoseHigh)
                    _measuredStatus = BloodMeasuredStatus.High;
                else
                    _measuredStatus = BloodMeasuredStatus.Invalid;
            }



    }
}
