/*
 * Plain holder for an SpO2 value and pulse given by the caller; unlike the AbstractRecord
 * subclasses, it keeps no timestamp or raw bytes.
 */
namespace TeldaLor.BLE_PcLink.Meter.Record
{
    public class Spo2RealTimeRecord
    {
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

        public Spo2RealTimeRecord(int spo2Value, int pulse)
        {
            this.spo2Value = spo2Value;
            this.pulse = pulse;
        }
    }
}
