/*
 * Reads one stored blood-pressure record from the meter by index and user. GetRecord sends two
 * seven-byte commands, 0x25 and 0x26, that address the same record. It takes bytes 2 to 5 from
 * each eight-byte reply and hands the eight combined bytes to BloodPressure for decoding. A
 * failure in either request propagates from SendAndReceive, so no partial record is built.
 */
using TeldaLor.BLE_PcLink.Connection;
using TeldaLor.BLE_PcLink.Meter.Record;
using TeldaLor.BLE_PcLink.Exceptions;
namespace TeldaLor.BLE_PcLink.Meter
{
    public class GenBpmMeter : AbstractMeter
    {
        public GenBpmMeter(AbstractConnection connection)
            : base(connection)
        { }

        public GenBpmMeter(AbstractConnection connection, int txCommandDelayInMs, int rxTimeoutInMS, int retryTimes)
            : base(connection, txCommandDelayInMs, rxTimeoutInMS, retryTimes)
        { }

        public override AbstractRecord GetRecord(int recIndex, MeterUserNo userNo)
        {
            int recIndexL = 0;
            int recIndexH = 0;
            // Splits the index into a low and a high byte: 300 gives low 0x2C and high 0x01, while
            // indexes up to 255 leave the high byte 0.
            if (recIndex > 0xff)
            {
                recIndexL = recIndex & 0xff;
                recIndexH = recIndex >> 8;
            }
            else
            {
                recIndexL = recIndex;
            }

            //---if single user meter, then the true user# is accourding to current user.
            if (IsSingleUserMeter())
            {
                // On a single-user meter the caller's user number is ignored and the user byte
                // always asks for the current user.
                userNo = MeterUserNo.CurrentUser;
            }
            byte[] BPMrecord1 = connection.SendAndReceive(new byte[] { 0x51, 0x25, (byte)recIndexL, (byte)recIndexH, 0x00, (byte)userNo, 0xa3 }, 8);
            byte[] BPMrecord2 = connection.SendAndReceive(new byte[] { 0x51, 0x26, (byte)recIndexL, (byte)recIndexH, 0x00, (byte)userNo, 0xa3 }, 8);
            byte[] BPMrecord = new byte[] { BPMrecord1[2], BPMrecord1[3], BPMrecord1[4], BPMrecord1[5], 
                                   BPMrecord2[2], BPMrecord2[3], BPMrecord2[4], BPMrecord2[5] };
            return new BloodPressure(BPMrecord);
        }

        public struct UnitStruct
        {
            public PressureUnitEnum bpUnit;
        }
    }
}
