/*
 * Decodes a live pulse-oximeter packet into a status, an SpO2 value and a pulse, keeping no
 * timestamp or raw bytes. It reads only indexes 2 to 4: byte 2 is SpO2 and byte 4 is the pulse,
 * while byte 3 maps 0x30 to Normal, 0x10 to finger_off and any other value to NA.
 */
using System;

namespace TeldaLor.BLE_PcLink.Meter.Record
{
    public class Spo2Monitor
    {
        private MeasureStatus measure;

        public MeasureStatus MeasureType
        {
            get { return measure; }
        }

        private int spo2Value;

        public int Spo2Value
        {
            get { return spo2Value; }
        }

        private int pulse;

        public int Pulse
        {
            get { return pulse; }
        }

        /**
		 * an enum to represent the Spo2 measure type:normal, finger off, or not available.
		 * 
		 */
        public enum MeasureStatus
        {
            Normal,
            finger_off,
            NA
        };

        public Spo2Monitor(byte[] DataBytes)
        {
            if ((DataBytes[3]) == 0x30)
                measure = MeasureStatus.Normal;
            else if ((DataBytes[3]) == 0x10)
                measure = MeasureStatus.finger_off;
            else
                measure = MeasureStatus.NA;
            spo2Value = Convert.ToInt32(DataBytes[2]);
            pulse = Convert.ToInt32(DataBytes[4]);
        }
    }
}
