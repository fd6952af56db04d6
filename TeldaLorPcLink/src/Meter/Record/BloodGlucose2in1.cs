/*
 * Decodes the same 8-byte 0x25/0x26 record layout as BloodGlucose into a glucose-only reading and
 * grades the result against fixed limits of 20 and 600. Unlike BloodGlucose, it takes the ambient
 * value from byte 6 and ignores the Exercise/BedTime bits of byte 3. BloodPara2 is always Glucose.
 * Only the byte constructor sets MeasuredStatus; the value constructor leaves it at its default.
 */
using System;

namespace TeldaLor.PcLink.Meter.Record
{
    /// <summary>
    /// 血糖记录类
    /// </summary>
    public class BloodGlucose2in1 : AbstractRecord
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(BloodGlucose));

        /// <summary>
        /// 血糖记录基本构造方法
        /// </summary>
        /// <param name="measureDateTime">记录测量时间</param>
        /// <param name="glucose">血糖值(mg/dl)</param>
        /// <param name="codeNo">仪器内部校正码</param>
        /// <param name="mBloodPara1">测量参数</param>
        /// <param name="mBloodPara2">检测类型</param>
        /// <param name="ambient">测量时仪器温度</param>
        public BloodGlucose2in1(DateTime measureDateTime, int glucose, int codeNo, BloodParameter1 mBloodPara1, BloodParameter2 mBloodPara2, int ambient)
        {
            // Values are stored as given; they are not graded against
            // _SpecGlucoseLow/_SpecGlucoseHigh here.
            this.measureDateTime = measureDateTime;
            this.glucose = glucose;
            this.codeNo = codeNo;
            this._bloodPara1 = mBloodPara1;
            this._bloodPara2 = mBloodPara2;
            this.ambient = ambient;
        }

        private int glucose;
        public int Glucose
        {
            get { return glucose; }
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
        /// 获取或设置血糖值的最低识别范围
        /// </summary>
        private readonly int _SpecGlucoseLow = 20;
        /// <summary>
        ///获取或设置血糖值的最高识别范围
        /// </summary>
        private readonly int _SpecGlucoseHigh = 600 ;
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
        public BloodGlucose2in1(byte[] rx25Andrx26DataBytes)
        {
            recordRawBytes = rx25Andrx26DataBytes;

            int day = rx25Andrx26DataBytes[0] & 0x1F;

            // The month is the top three bits of byte 0, plus 8 when bit 0 of byte 1 is set. For
            // example, byte 0 = 0x6F and byte 1 = 0x31 give month 11, day 15, and year 24 + 2000.
            int month = ((rx25Andrx26DataBytes[0] & 0xE0) >> 0x5) + ((rx25Andrx26DataBytes[1] & 0x1) << 0x3);
            int year = (rx25Andrx26DataBytes[1] >> 1) + 2000;

            int hr = rx25Andrx26DataBytes[2] & 0x3F;
            int mm = rx25Andrx26DataBytes[3] & 0x1F;

            // The hour comes from the low five bits of byte 3 (mm) and the minute from the low six
            // bits of byte 2 (hr). Out-of-range values make the DateTime constructor throw
            // ArgumentOutOfRangeException.
            measureDateTime = new DateTime(year, month, day, mm, hr, 0);

            // Byte 5 is the high byte: 0x58 in byte 4 and 0x02 in byte 5 give 600.
            this.glucose = rx25Andrx26DataBytes[5] * (0x100) + rx25Andrx26DataBytes[4];
            this.codeNo = rx25Andrx26DataBytes[7] & 0x3F;
            // Byte 6 is used as-is, 0-255, with no sign or scaling applied.
            this.ambient = rx25Andrx26DataBytes[6];


            //0x00 Gen(Universal)测量 
            //0x01 AC ( Before Meals)饭前
            //0x10 PC ( After Meals)饭后
            //0x11 QC (control solution)标准液测量
            switch ((rx25Andrx26DataBytes[7] & 0xC0) / 0x40)
            {
                // The switch key is the top two bits of byte 7, so it is always 0-3.
                case 0x0:
                    _bloodPara1 = BloodParameter1.Gen;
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
                    _bloodPara1 = BloodParameter1.Gen;
                    break;
            }
            // The analyte bits of byte 7, which BloodGlucose decodes, are not read here.
            _bloodPara2 = BloodParameter2.Glucose;

            // 65535 (0xFF in both bytes) is tested first, so it becomes Invalid rather than High.
            // After that test, 600 is Normal, 601 is High and 19 is Low.
            if (this.glucose == 65535)
                _measuredStatus = BloodMeasuredStatus.Invalid;
            //20 ≤ GLU ≤ 600 
            else if (this.glucose >= _SpecGlucoseLow && this.glucose <= _SpecGlucoseHigh)
                _measuredStatus = BloodMeasuredStatus.Normal;
            else if (this.glucose < _SpecGlucoseLow)
                _measuredStatus = BloodMeasuredStatus.Low;
            else if (this.glucose > _SpecGlucoseHigh)
                _measuredStatus = BloodMeasuredStatus.High;
            else 
                _measuredStatus = BloodMeasuredStatus.Invalid;
            
        }

        public override string ToString()
        {
            return "MeasureTime:" + MeasureDateTime + ",Glucose:" + Glucose + ",CodeNo:" + CodeNo+",BloodPara1:"+_bloodPara1+ ",BloodPara2:" + _bloodPara2+",Ambient:" + Ambient + ",RawData:"+MeterCmdUtil.ConvertToHexString(recordRawBytes);
        }
    }
}
