/*
 * Decodes a blood-pressure reading from the same 8-byte record layout used for glucose, or holds
 * values supplied directly. The date, hour and minute share the packing of the glucose records.
 * The bits the time fields leave free carry the arrhythmia flag, the heart-rate status and the
 * averaged flag. Td3213 sends a buffer here when bit 7 of byte 2 is set. Each pressure and the
 * pulse is a single unsigned byte, so each ranges 0-255.
 */
using System;

namespace TeldaLor.PcLink.Meter.Record
{
    /// <summary>
    /// 血压记录类
    /// </summary>
    public class BloodPressure : AbstractRecord
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(BloodPressure));

        /// <summary>
        /// 血压记录构造方法
        /// </summary>
        /// <param name="measureDateTime">测量时间</param>
        /// <param name="systolic">收缩压(mmHg)</param>
        /// <param name="diastolic">舒张压(mmHg)</param>
        /// <param name="meanPreasure">平压(mmHg)</param>
        /// <param name="pulse">脉搏(次/分钟)</param>
        /// <param name="isArrhythmia">此次测量中是否出现心律不齐</param>
        /// <param name="ihb">心率状态IHB</param>
        /// <param name="isAvg">是否为平均数</param>
        public BloodPressure(DateTime measureDateTime, int systolic, int diastolic, 
            int meanPreasure, int pulse, bool isArrhythmia,IHBStatusEnum ihb,bool isAvg)
        {
            // Values are stored as given, with no range checks.
            this.measureDateTime = measureDateTime;
            this.systolic = systolic;
            this.diastolic = diastolic;
            this.meanPreasure = meanPreasure;
            this.pulse = pulse;
            this.isArrhythmia = isArrhythmia;
            this.ihbStatus = ihb;
            this.isAvg = isAvg;
        }

        private int systolic;
        public int Systolic
        {
            get { return systolic; }
        }
        private int diastolic;
        public int Diastolic
        {
            get { return diastolic; }
        }
        private int pulse;
        public int Pulse
        {
            get { return pulse; }
        }
        private int meanPreasure;
        public int MeanPreasure
        {
            get { return meanPreasure; }
        }
        private bool isArrhythmia;
        public bool IsArrhythmia
        {
            get { return isArrhythmia; }
        }
        private bool isAvg;
        public bool IsAvg
        {
            get { return isAvg; }
        }

        private IHBStatusEnum ihbStatus;
        public IHBStatusEnum IHBStatus
        {
            get { return ihbStatus; }
        }

        /// <summary>
        /// 从8Byte的0x25和0x26指令返回数据直接构造血压记录
        /// </summary>
        /// <param name="rx25Andrx26DataBytes">指令0x25和0x26的返回数据的合并</param>
        public BloodPressure(byte[] rx25Andrx26DataBytes)
        {
            recordRawBytes = rx25Andrx26DataBytes;

            int day = rx25Andrx26DataBytes[0] & 0x1F;
            
            // Byte 0 is shifted right by five without a mask; for a byte value this yields the
            // same top three bits as the masked form.
            int month = (rx25Andrx26DataBytes[0] >> 0x5) + ((rx25Andrx26DataBytes[1] & 0x1) << 0x3);
            int year = (rx25Andrx26DataBytes[1] >> 1) + 2000;

            int hr = rx25Andrx26DataBytes[2] & 0x3F;
            int mm = rx25Andrx26DataBytes[3] & 0x1F;

            // The hour argument is the low five bits of byte 3 (mm) and the minute is the low six
            // bits of byte 2 (hr). Out-of-range values make DateTime throw
            // ArgumentOutOfRangeException.
            measureDateTime = new DateTime(year, month, day, mm, hr, 0); ;

            //수축기 혈압
            systolic = rx25Andrx26DataBytes[4];
            //이완기 혈압
            diastolic = rx25Andrx26DataBytes[6];
            //평균 혈압
            meanPreasure = rx25Andrx26DataBytes[5];
            //Pluse
            pulse = rx25Andrx26DataBytes[7];


            // Bit 6 of byte 2 lies above the six minute bits. When it is clear, isArrhythmia keeps
            // its default of false.
            if ((rx25Andrx26DataBytes[2] & 0x40) / 0x40 == 1)
            {
                isArrhythmia = true;
            }

            //심율불균 상태
            switch ((rx25Andrx26DataBytes[3] & 0x60) / 0x20)
            {
                // The key is bits 5-6 of byte 3 (0-3), just above the five hour bits, so each
                // possible value has a named case.
                case 0x00:
                    this.ihbStatus = IHBStatusEnum.Normal;
                    break;
                case 0x01:
                    this.ihbStatus = IHBStatusEnum.TachycardiaOrBradycardia;
                    break;
                case 0x02:
                    this.ihbStatus = IHBStatusEnum.VariedHeartRate;
                    break;
                case 0x03:
                    this.ihbStatus = IHBStatusEnum.AtrailFibrillation;
                    break;
                default:
                    break;
            }
            // Bit 7 of byte 3 marks an averaged reading. When it is clear, isAvg stays false.
            if ((rx25Andrx26DataBytes[3] & 0x80) / 0x80 == 1)
            {
                isAvg = true;
            }
        }

        public override string ToString()
        {
            return "MeasureTime:" + MeasureDateTime + ",Systolic:" + Systolic + ",Diastolic:" + Diastolic + ",MAP:" + MeanPreasure + ",Pulse:" + Pulse + ",Arrhy:" + IsArrhythmia+",Avg:"+IsAvg+",IHB:"+ihbStatus + ",RawData:" + MeterCmdUtil.ConvertToHexString(recordRawBytes);
        }


    }
}
