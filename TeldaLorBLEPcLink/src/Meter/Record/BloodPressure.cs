/*
 * Holds one blood-pressure reading and decodes it from two byte layouts. The first is the
 * eight-byte payload joined from a 0x25/0x26 record pair, which packs date, time and status flags
 * into bits of bytes 0–3 and gives pressures and pulse one byte each. The second is the
 * sixteen-byte TD3400 record reply, which stores plain date fields and fewer flags.
 */
using System;
using log4net;

namespace TeldaLor.BLE_PcLink.Meter.Record
{
    public class BloodPressure : AbstractRecord
    {
        public BloodPressure(DateTime measureDateTime,int systolic,int diastolic,int meanPreasure,int pulse,bool isArrhythmia,IHBStatusEnum ihb,bool isAvg)
        {
            this.measureDateTime = measureDateTime;
            this.systolic = systolic;
            this.diastolic = diastolic;
            this.meanPreasure = meanPreasure;
            this.pulse = pulse;
            this.isArrhythmia = isArrhythmia;
            this.ihbStatus = ihb;
            this.isAvg = isAvg;
        }

        public BloodPressure(byte[] rx25Andrx26DataBytes)
        {
            this.recordRawBytes = rx25Andrx26DataBytes;
            //---FROM #25
            int day = (rx25Andrx26DataBytes[0] & 0x1F);
            // Uses the same packing as glucose records: day is bits 0–4 of byte 0, month is bits
            // 5–7 of byte 0 with bit 0 of byte 1 as its high bit, and year is the upper seven bits
            // of byte 1 plus 2000.
            int month = (rx25Andrx26DataBytes[0] >> 5) + ((rx25Andrx26DataBytes[1] & 0x01) << 3);
            int year = (rx25Andrx26DataBytes[1] >> 1) + 2000;
            int min = (rx25Andrx26DataBytes[2] & 0x3F);
            int hr = (rx25Andrx26DataBytes[3] & 0x1F);
           

            //---FROM #25&26
            this.measureDateTime = new System.DateTime(year, month, day, hr, min, 0);
            // Each value is one unsigned byte, so it ranges 0–255; note the order, with byte 5 as
            // mean pressure and byte 6 as diastolic.
            this.systolic = rx25Andrx26DataBytes[4];
            this.diastolic = rx25Andrx26DataBytes[6];
            this.meanPreasure = rx25Andrx26DataBytes[5];
            this.pulse = rx25Andrx26DataBytes[7];
          
            //---FROM #25
            if(((rx25Andrx26DataBytes[2] & 0x40)/ 0x40) == 1)
            {
                this.isArrhythmia = true;
            }

            switch ((rx25Andrx26DataBytes[3] & 0x60) / 0x20)
            {
                case 0:
                    this.ihbStatus = IHBStatusEnum.Normal;
                    break;
                case 1:
                    this.ihbStatus = IHBStatusEnum.TachycardiaOrBradycardia;
                    break;
                case 2:
                    this.ihbStatus = IHBStatusEnum.VariedHeartRate;
                    break;
                case 3:
                    this.ihbStatus = IHBStatusEnum.AtrailFibrillation;
                    break;
            }
            if(((rx25Andrx26DataBytes[3] & 0x80)/ 0x80) == 1)
            {
                this.isAvg = true;
            }
        }

        /// <summary>
        /// TD3400 replies put systolic, diastolic and pulse in bytes 4–6 and an IHB flag in bit 0
        /// of byte 7. They hold a big-endian year in bytes 8–9 and month, day, hour, minute and
        /// second in bytes 10–14. Mean pressure, arrhythmia and average are not in this layout and
        /// keep their defaults.
        /// </summary>
        public BloodPressure(byte[] bRxTD3400, TD3400.TD3400UserNo userNo)
        {
            recordRawBytes = bRxTD3400;
            this.systolic = bRxTD3400[4];
            this.diastolic = bRxTD3400[5];
            this.pulse = bRxTD3400[6];
            this.ihbStatus = (IHBStatusEnum)(((bRxTD3400[7] & 0x01) == 0) ? IHBStatusEnum.Normal : IHBStatusEnum.TachycardiaOrBradycardia);

            int year = bRxTD3400[8] * 256 + bRxTD3400[9];
            int month = bRxTD3400[10];
            int date = bRxTD3400[11];
            int hr = bRxTD3400[12];
            int minute = bRxTD3400[13];
            int second = bRxTD3400[14];
            this.measureDateTime = new System.DateTime(year, month, date, hr, minute, second);
        }

        #region enum

        #endregion

        #region attribute

        private int systolic;
        public int Systolic { get { return this.systolic; } }

        private int diastolic;
        public int Diastolic { get { return this.diastolic; } }

        private int pulse;
        public int Pulse { get { return this.pulse; } }

        private int meanPreasure;
        public int MeanPreasure { get { return this.meanPreasure; } }


        private bool isArrhythmia;
        public bool IsArrhythmia { get { return this.isArrhythmia; } }

        private BloodPressureParameter pressureparameter;

        private IHBStatusEnum ihbStatus;
        public IHBStatusEnum IHBStatus { get { return this.ihbStatus; } }

        private bool isAvg;
        public bool IsAvg { get { return this.isAvg; } }

        #endregion

        #region function
        public override string ToString()
        {
            return "MeasureTime:" + this.MeasureDateTime +
                ",Systolic:" + this.Systolic +
                ",Diastolic:" + this.Diastolic +
            ",MAP:" + this.MeanPreasure +
                ",Pulse:" + this.Pulse +
                ",Arrhy:" + this.IsArrhythmia +
                ",Avg:" + this.IsAvg +
                ",IHB:" + this.ihbStatus +
                ",RawData:" + MeterCmdUtil.ConvertToHexString(this.recordRawBytes);
        }   
        #endregion
    }
}
