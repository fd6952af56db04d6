/*
 * Holds a veterinary meter result, from supplied values or decoded from an 8-byte record, and
 * defines in VetRecordType the nested enums the decoded numbers are cast to. The byte constructor
 * first checks two marker fields and throws NotVetRecord for any other record. Neither constructor
 * sets MeasuredStatus, so it reads as ResultStatus.Normal (0) until a caller assigns it.
 */
using System;

namespace TeldaLor.PcLink.Meter.Record
{
    public class VetRecord : AbstractRecord
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(VetRecord));

        /// <summary>
        /// 基本构造方法
        /// </summary>
        /// <param name="measureDateTime">记录测量时间</param>
        /// <param name="value">方法测量结果值</param>
        public VetRecord(DateTime measureDateTime, int value, VetRecordType.TestType testType, VetRecordType.BloodParameter bloodPara, VetRecordType.VetTypeEnum vetType)
        {
            // Values are stored as given; the test type, parameter and animal type are not checked
            // against each other.
            this.measureDateTime = measureDateTime;
            _value = value;

            _testType = testType;
            _bloodPara = bloodPara;
            _vetType = vetType;
        }

        private int _value;
        public int Value
        {
            get { return _value; }
        }

        private VetRecordType.BloodParameter _bloodPara;
        /// <summary>
        /// 测量参数类型
        /// </summary>
        public VetRecordType.BloodParameter BloodPara
        {
            get { return _bloodPara; }
        }

        private VetRecordType.VetTypeEnum _vetType;
        /// <summary>
        /// 检测类型:cat / Dog / Cow
        /// </summary>
        public VetRecordType.VetTypeEnum VetType
        {
            get { return _vetType; }
        }

        private VetRecordType.TestType _testType;
        /// <summary>
        /// 检测类型(AC/PC/QC)
        /// </summary>
        public VetRecordType.TestType TestType
        {
            get { return _testType; }
        }

        /// <summary>
        /// Defaults to 0, which is ResultStatus.Normal rather than UnDefine.
        /// </summary>
        private VetRecordType.ResultStatus _measuredStatus;
        /// <summary>
        /// 血糖值测量结果状态
        /// </summary>
        public VetRecordType.ResultStatus MeasuredStatus
        {
            get { return _measuredStatus; }
            set { _measuredStatus = value; }
        }

        /// <summary>
        /// 从8Byte的0x3C指令返回数据构造Vet记录
        /// </summary>
        /// <param name="rx25Andrx26DataBytes">指令0x3C的返回数据</param>
        public VetRecord(byte[] rx25Andrx26DataBytes)
        {
            //Year+Month+Day+hour+minute
            int Day, Month, Year, _testType, _bloodPara, temp, _vetType;
            // The locals _testType, _bloodPara and _vetType shadow the fields of the same names,
            // which is why the final assignments go through this.
            int hr, mm;

            recordRawBytes = rx25Andrx26DataBytes;

            //筛选检测类型
            temp = (rx25Andrx26DataBytes[7] & 0xC0) >> 6;
            //判断是否是Vet记录
            _bloodPara = (rx25Andrx26DataBytes[3] & 0xE0) >> 5;
            // A vet record needs the top two bits of byte 7 to be 0 and the top three bits of byte
            // 3 to be 7. Any other combination throws, with only recordRawBytes already stored.
            if (temp == 0 && _bloodPara == 7)
            {
                // The date and time use the glucose records' packing. The hour argument is the low
                // five bits of byte 3 and the minute is the low six bits of byte 2.
                Day = rx25Andrx26DataBytes[0] & 0x1F;
                Month = ((rx25Andrx26DataBytes[0] >> 0x5) + ((rx25Andrx26DataBytes[1] & 0x1) << 0x3));
                Year = (rx25Andrx26DataBytes[1] >> 1) + 2000;
                hr = rx25Andrx26DataBytes[2] & 0x3F;
                mm = rx25Andrx26DataBytes[3] & 0x1F;

                // After the marker test, _bloodPara is reused for bits 2-5 of byte 7 (0-15).
                _bloodPara = ((rx25Andrx26DataBytes[7] & 0x3C) >> 2);
                _testType = (rx25Andrx26DataBytes[6] & 0x03);
                // The animal code is four bits: the low two bits of byte 7 are the high half and
                // the top two bits of byte 6 the low half. Byte 7 low bits 00 with byte 6 top bits
                // 10 give 2 (Dog).
                _vetType = (((rx25Andrx26DataBytes[7] & 0x03) * 4) + ((rx25Andrx26DataBytes[6] & 0xC0) >> 6));

                measureDateTime = new DateTime(Year, Month, Day, mm, hr, 0);

                // The result is little-endian, with byte 5 as the high byte and byte 4 as the low
                // byte.
                _value = rx25Andrx26DataBytes[5] * (0x100) + rx25Andrx26DataBytes[4];
                // These enum casts do not validate, so codes with no named member, such as
                // parameter 3 or animal 5, are kept as unnamed enum values.
                this._bloodPara = (VetRecordType.BloodParameter)_bloodPara;

                this._vetType = (VetRecordType.VetTypeEnum)_vetType;
                this._testType = (VetRecordType.TestType)_testType;
            }
            else
            {
                throw new Exceptions.NotVetRecord();
            }
        }
    }
    /// <summary>
    /// Groups the enums VetRecord uses. The numbers in VetTypeEnum, TestType and BloodParameter
    /// line up with the values decoded from the record bytes.
    /// </summary>
    public class VetRecordType
    {
        /// <summary>
        /// 动物类型：猫（Cat）+狗（Dog）+牛（Cow）
        /// </summary>
        internal enum VetTypeValue
        {
            Cat = 0x111,
            Dog = 0x222,
            Cow = 0x333,
        }

        /// <summary>
        /// 动物类型：猫（Cat）+狗（Dog）+牛（Cow）
        /// </summary>
        public enum VetTypeEnum
        {
            /// <summary>
            /// The decoder yields 0 when both animal bit fields are zero.
            /// </summary>
            UnDefine = 0,
            /// <summary>
            /// 猫
            /// </summary>
            Cat = 1,
            /// <summary>
            /// 狗
            /// </summary>
            Dog = 2,
            /// <summary>
            /// 牛
            /// </summary>
            Cow = 3
        }




        /// <summary>
        /// 测量参数类型
        /// </summary>
        public enum TestType : byte
        {
            /// <summary>
            /// 无备注
            /// </summary>
            Gen = 0,
            /// <summary>
            /// 饭前
            /// </summary>
            AC = 1,
            /// <summary>
            /// 饭后
            /// </summary>
            PC = 2,
            /// <summary>
            /// 标准液测量
            /// </summary>
            QC = 3
        }

        /// <summary>
        /// 检测类型
        /// </summary>
        public enum BloodParameter : byte
        {
            /// <summary>
            /// 血糖
            /// </summary>
            Glucose = 0,
            /// <summary>
            /// 血球容积
            /// </summary>
            HCT = 6,
            /// <summary>
            /// 酮体
            /// </summary>
            Ketone = 7,
        }
        /// <summary>
        /// Invalid is −1, so the numeric order of the statuses does not follow their meaning, and
        /// the default value 0 is Normal.
        /// </summary>
        public enum ResultStatus
        {
            /// <summary>
            /// 正常值
            /// </summary>
            Normal = 0x0,
            /// <summary>
            /// 无效值
            /// </summary>
            Invalid = -0x1,
            /// <summary>
            /// 低于正常值
            /// </summary>
            Low = 0x1,
            /// <summary>
            /// 高于正常值
            /// </summary>
            High = 0x2,
            /// <summary>
            /// 未定义状态
            /// </summary>
            UnDefine = 0x3
        }
    }
}
