/*
 * Models one glucose-type meter reading, built either from values already known or from the 8-byte
 * record that Td3213 joins from the 0x25 and 0x26 replies. The byte constructor unpacks a
 * bit-packed date and time and a little-endian 16-bit result. Flag bits in byte 7 pick the
 * measurement context (BloodPara1) and the analyte (BloodPara2). Td3213 sends a buffer here only
 * when bit 7 of byte 2 is clear. Neither constructor fills in MeasuredStatus, so callers set it
 * afterwards if they need it.
 */
using System;

namespace TeldaLor.PcLink.Meter.Record
{
    /// <summary>
    /// 血糖记录类
    /// </summary>
    public class BloodGlucose : AbstractRecord
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(BloodGlucose));

        /// <summary>
        /// 血糖记录基本构造方法
        /// </summary>
        /// <param name="measureDateTime">记录测量时间</param>
        /// <param name="mValue">血糖值(mg/dl)</param>
        /// <param name="codeNo">仪器内部校正码</param>
        /// <param name="mbloodPara1">测量参数</param>
        /// <param name="mbloodPara2">检测类型</param>
        /// <param name="ambient">测量时仪器温度</param>
        public BloodGlucose(DateTime measureDateTime, int mValue, int codeNo, BloodParameter1 mbloodPara1,BloodParameter2 mbloodPara2,int ambient)
        {
            // Arguments are stored as given; nothing here checks ranges or derives MeasuredStatus.
            this.measureDateTime = measureDateTime;
            this._value = mValue;
            this.codeNo = codeNo;
            this._bloodPara1 = mbloodPara1;
            this._bloodPara2 = mbloodPara2;
            this.ambient = ambient;
        }

        private int _value;
        public int Value
        {
            get { return _value; }
        }


        private int codeNo;


        private BloodParameter1 _bloodPara1;
        public BloodParameter1 BloodPara1
        {
            get { return _bloodPara1; }
        }
        private BloodParameter2 _bloodPara2;
        public BloodParameter2 BloodPara2
        {
            get { return _bloodPara2; }
        }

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
   
        /// <summary>
        /// 获取或设置血糖值测量结果状态
        /// </summary>
        public BloodMeasuredStatus MeasuredStatus
        {
            get { return _measuredStatus; }
            set { _measuredStatus = value; }
        }



        /// <summary>
        /// 从8Byte的0x25和0x26指令返回数据直接构造血糖记录
        /// </summary>
        /// <param name="rx25Andrx26DataBytes">指令0x25和0x26的返回数据的合并</param>
        public BloodGlucose(byte[] rx25Andrx26DataBytes)
        {
            int min = 0;
            recordRawBytes = rx25Andrx26DataBytes;

            // The date is packed across bytes 0-1. The day is the low five bits of byte 0. The
            // month is the top three bits of byte 0, plus 8 when bit 0 of byte 1 is set. The year
            // is the other seven bits of byte 1 plus 2000. Example: byte 0 = 0x6F and byte 1 =
            // 0x31 give day 15, month 3 + 8 = 11, and year 24 + 2000.
            int day = rx25Andrx26DataBytes[0] & 0x1F;
            int month = ((rx25Andrx26DataBytes[0] & 0xE0) >> 0x5) + ((rx25Andrx26DataBytes[1] & 0x1) << 0x3);
            int year = (rx25Andrx26DataBytes[1] >> 1) + 2000;
            int hr = rx25Andrx26DataBytes[2] & 0x3F;
            int meau = rx25Andrx26DataBytes[3] & 0x1F;
            // Bits 5-7 of byte 3 are not part of the time; only the Gen case of the flag1 switch
            // below uses them.
            min = (rx25Andrx26DataBytes[3] &  0xE0) >> 5; 

            // The hour argument is the low five bits of byte 3 (meau) and the minute is the low
            // six bits of byte 2 (hr), whatever the names say. Td3213.GetDateTime reads in the
            // same order, and SetDateTime writes in it. An out-of-range field, such as month 0 or
            // 24 or more in the hour slot, makes the DateTime constructor throw
            // ArgumentOutOfRangeException.
            measureDateTime = new DateTime(year, month, day, meau, hr, 0); 

          
            // The value is little-endian with byte 5 as the high byte, so byte 4 = 0x2C and byte 5
            // = 0x01 give 300.
            this._value = rx25Andrx26DataBytes[5] * (0x100) + rx25Andrx26DataBytes[4];
          
            // Ambient is not decoded by this constructor and stays 0.
            this.codeNo = rx25Andrx26DataBytes[7] & 0x3F;


            // flag1 is the top two bits of byte 7 (0-3) and flag2 is bits 2-5 (0-15). The code
            // number above takes the low six bits, so it shares bits 2-5 with flag2.
            int flag1 =  (rx25Andrx26DataBytes[7] & 0xC0) / 0x40;
            int flag2 =  (rx25Andrx26DataBytes[7] & 0x3C) / 0x4;
            //测量的参数类型
            switch (flag1)
            {
                case 0x0:
                    _bloodPara1 = BloodParameter1.Gen;
                    // In the Gen case, a value of 1 or 2 in bits 5-7 of byte 3 replaces Gen with
                    // Exercise or BedTime; any other value keeps Gen.
                    switch (min)
                    {
                        //运动前
                        case 1:
                            _bloodPara1 = BloodParameter1.Exercise;
                            break;
                        //睡前
                        case 2:
                            _bloodPara1 = BloodParameter1.BedTime;
                            break;
                    }

                    break;
             
                case 0x1:
                    _bloodPara1 = BloodParameter1.AC;
                    break;
                case 0x2:
                    _bloodPara1 = BloodParameter1.PC;
                    break;
                case 0x3:
                    _bloodPara1 = BloodParameter1.QC;
                    break;
                default:
                    _bloodPara1 = BloodParameter1.QC;
                    break;
            }
            // Both 0 and 0x0A map to Glucose. flag2 values with no case (1-5, 0x0E, 0x0F) leave
            // _bloodPara2 at its default value.
            switch (flag2)
            {
                case 0x0:
                case 0x0a:
                    _bloodPara2 = BloodParameter2.Glucose;
                    break;

                case 0x06:
                    _bloodPara2 = BloodParameter2.HCT;
                    break;
                case 0x07:
                    _bloodPara2 = BloodParameter2.Ketone;
                    break;
                case 0x08:
                    _bloodPara2 = BloodParameter2.UA;
                    break;
                case 0x09:
                    _bloodPara2 = BloodParameter2.CHOL;
                    break;
                case 0x0b:
                    _bloodPara2 = BloodParameter2.Hb;
                    break;
                case 0x0c:
                    _bloodPara2 = BloodParameter2.Lactate;
                    break;
                case 0x0d:
                    _bloodPara2 = BloodParameter2.TG;
                    break;
                    
                   
            }
        }

        public override string ToString()
        {
            // The hex dump reads recordRawBytes, which in this class only the byte constructor
            // assigns.
            return "MeasureTime:" + MeasureDateTime + ",Glucose:" + Value + ",CodeNo:" + CodeNo+",BloodPara1:"+_bloodPara1+",BloodPara2:"+_bloodPara2+",Status:"+_measuredStatus+",Ambient:" + Ambient + ",RawData:"+MeterCmdUtil.ConvertToHexString(recordRawBytes);
        }
    }
}
