/*
 * Reads one stored temperature record by index and user with the same two-command exchange used
 * for blood pressure. Commands 0x25 and 0x26 each return an eight-byte reply, and bytes 2 to 5 of
 * each are joined and decoded by Temperature. Unlike the blood-pressure reader, the caller's user
 * number goes into the command unchanged.
 */
using TeldaLor.BLE_PcLink.Connection;
using TeldaLor.BLE_PcLink.Meter.Record;
using TeldaLor.BLE_PcLink.Exceptions;

namespace TeldaLor.BLE_PcLink.Meter
{
    public class GenIrtMeter : AbstractMeter
    {
        public GenIrtMeter(AbstractConnection connection)
            : base(connection)
        { }

        public GenIrtMeter(AbstractConnection connection, int txCommandDelayInMs, int rxTimeoutInMS, int retryTimes)
            : base(connection, txCommandDelayInMs, rxTimeoutInMS, retryTimes)
        { }

        public override AbstractRecord GetRecord(int recIndex, MeterUserNo userNo)
        {
            int recIndexL = 0;
            int recIndexH = 0;

            if (recIndex > 0xff)
            {
                recIndexL = recIndex & 0xff;
                recIndexH = recIndex >> 8;
            }
            else
            {
                recIndexL = recIndex;
            }

            byte[] irtrecord1 = connection.SendAndReceive(new byte[] { 0x51, 0x25, (byte)recIndexL, (byte)recIndexH, 0x00, (byte)userNo, 0xa3 }, 8);
            byte[] irtrecord2 = connection.SendAndReceive(new byte[] { 0x51, 0x26, (byte)recIndexL, (byte)recIndexH, 0x00, (byte)userNo, 0xa3 }, 8);
            // The 0x25 payload fills positions 0–3 and the 0x26 payload fills positions 4–7.
            byte[] irtrecordAll = new byte[] { irtrecord1[2], irtrecord1[3], irtrecord1[4], irtrecord1[5], 
                                   irtrecord2[2], irtrecord2[3], irtrecord2[4], irtrecord2[5] };
            return new Temperature(irtrecordAll);
        }//GetRecord
    }
}
