/*
 * Decodes two waveform samples from an 8-byte packet; input of any other length leaves both
 * samples at 0.
 */
namespace TeldaLor.BLE_PcLink.Meter.Record
{
    public class Spo2Wave
    {
        private int iWave_0;

        public int Wave0
        {
            get { return iWave_0; }
        }

        private int iWave_1;

        public int Wave1
        {
            get { return iWave_1; }
        }

        public Spo2Wave(byte[] DataBytes)
        {
            if (DataBytes.Length == 8)
            {
                // Each sample is 12 bits: the low nibble of the high byte shifted left by 8, plus
                // the low byte, so bytes 0x34,0x12 give 0x234 = 564.
                iWave_1 = shift_L(DataBytes[3] & 0x0F, 8) + DataBytes[2];
                iWave_0 = shift_L(DataBytes[5] & 0x0F, 8) + DataBytes[4];
            }
        }

        private static int shift_L(int shift, int count)
        {
            int iShiftLResult = shift << count;
            return iShiftLResult;
        }
    }
}
