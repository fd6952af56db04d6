/*
 * Decodes the first four bytes of a 0x22 reply into a glucose reading. The year is stored only as
 * a two-bit offset, so the full year is rebuilt from the PC clock. The code number and ambient are
 * always 0, BloodPara1 is always Gen and BloodPara2 is always Glucose. There is only this
 * byte-array constructor.
 */
using System;

namespace TeldaLor.PcLink.Meter.Record
{
    /// <summary>
    /// 血糖记录类
    /// </summary>
    public class Td4222BloodGlucose : AbstractRecord
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(BloodGlucose));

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
        /// <summary>
        /// 从0x22指令返回数据直接构造血糖记录
        /// </summary>
        /// <param name="rx22DataBytes">指令0x22的返回数据</param>
        public Td4222BloodGlucose(byte[] rx22DataBytes)
        {
            int newYear = DateTime.Now.Year;
            int refYear = 2008;
            // Both branches give the current year rounded down to a multiple of 4. The two-bit
            // offset is added to that, and the result moves back four years if it lands in the
            // future. With the clock in 2021, refYear is 2020: offset 1 gives 2021, and offset 3
            // gives 2023, which becomes 2019. The same bytes can therefore decode to different
            // years depending on when they are read.
            refYear = newYear % 4 == 0 ? newYear : newYear - newYear % 4;

            recordRawBytes = rx22DataBytes;

            int year = (rx22DataBytes[1] & 0xC0) / 0x40 + refYear;
            year = (year > newYear) ? year - 4 : year;
            int month = Convert.ToInt32((rx22DataBytes[1] & 0x3C) >> 0x2);
            // The day is five bits split across bytes: bits 0-1 of byte 1 are the high part (×8)
            // and bits 5-7 of byte 0 are the low part. The month is bits 2-5 of byte 1; a month of
            // 0 or above 12 makes DateTime throw.
            int Day = Convert.ToInt32(((rx22DataBytes[1] & 0x03) * 0x8) + ((rx22DataBytes[0] & 0xE0) / 0x20));

            int hr = rx22DataBytes[0] & 0x1F;
            // Byte 3 packs the minute in its top six bits and the glucose value's top two bits in
            // its low two bits.
            int mm = (rx22DataBytes[3] & 0xFC) / 0x4;

            measureDateTime = new DateTime(year, month, Day, hr, mm, 0);
            // Glucose is ten bits, 0-1023; for example, byte 3 low bits 01 and byte 2 = 0x2C give
            // 300.
            this.glucose = (rx22DataBytes[3] & 0x03) * 0x100 + rx22DataBytes[2];
           
            
            codeNo = 0;
            ambient = 0;
            _bloodPara1 = BloodParameter1.Gen;

            _bloodPara2 = BloodParameter2.Glucose;
        }

        public override string ToString()
        {
            return "MeasureTime:" + MeasureDateTime + ",Glucose:" + Glucose + ",CodeNo:" + CodeNo + ",BloodPara1:" + _bloodPara1 + ",BloodPara2:" + _bloodPara2 + ",Ambient:" + Ambient + ",RawData:" + MeterCmdUtil.ConvertToHexString(recordRawBytes);
        }
    }
}
