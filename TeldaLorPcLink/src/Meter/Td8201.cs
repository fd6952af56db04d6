/*
 * Meter driver that reads stored records with the 0x25/0x26 command pair and a live reading with
 * 0x49, all through the checksummed SendAndReceive. Stored-record commands carry the user number
 * in byte 5, and the joined 8 bytes go to the Spo2 byte constructor. The live reading instead
 * builds Spo2 from decoded values. The veterinary methods are blocked at compile time and throw if
 * reached through the base type.
 */
using System;
using System.Collections.Generic;
using TeldaLor.PcLink.Meter.Record;

/*
 * 对应设备-型号：
 *  Td8201:TD-8201
 */

namespace TeldaLor.PcLink.Meter
{
    public class Td8201 : AbstractMeter
    {
        public Td8201(Connection.AbstractConnection connection) :base(connection)
        {
        }

        public Td8201(Connection.AbstractConnection connection, int txOneByteDelayInMs, int txCommandDelayInMs, int rxTimeoutInMS, int retryTimes)
            : base(connection, txOneByteDelayInMs, txCommandDelayInMs, rxTimeoutInMS, retryTimes)
        {
        }

        public override Record.AbstractRecord GetRecord(int recIndex, MeterUserNo userNo)
        {
            int lowByte = 0;
            int highByte = 0;
            // The index is split little-endian into command bytes 2 and 3; for indexes up to 0xFF
            // the high byte stays 0.
            if (recIndex > 0xFF)
            {
                lowByte = (recIndex & 0xFF);
                highByte = (recIndex >> 8);
            }
            else
            {
                lowByte = recIndex;
            }
            // Both commands carry the same index and user number. Reply bytes 2-5 of the 0x25
            // answer become record bytes 0-3, and those of the 0x26 answer become bytes 4-7.
            byte[] recvBytes2325 = connection.SendAndReceive(new byte[] { 0x51, 0x25, (byte)lowByte, (byte)highByte, 0x00, (byte)userNo, 0xA3 }, 8);
            byte[] recvBytes2326 = connection.SendAndReceive(new byte[] { 0x51, 0x26, (byte)lowByte, (byte)highByte, 0x00, (byte)userNo, 0xA3 }, 8);
            byte[] dataBuf = new byte[8];
            dataBuf[0] = recvBytes2325[2];
            dataBuf[1] = recvBytes2325[3];
            dataBuf[2] = recvBytes2325[4];
            dataBuf[3] = recvBytes2325[5];
            dataBuf[4] = recvBytes2326[2];
            dataBuf[5] = recvBytes2326[3];
            dataBuf[6] = recvBytes2326[4];
            dataBuf[7] = recvBytes2326[5];
            // Unlike Td3213, no bit test picks a record type; every stored record is passed to
            // Spo2.
            Record.AbstractRecord record = new Spo2(dataBuf);
            return record;
        }



        public AbstractRecord GetRealTimeRecord()
        {
            // Command 0x49 returns the pulse little-endian in bytes 2-3 (0x48, 0x00 gives 72) and
            // the oxygen value in byte 5. The timestamp is the PC clock at the time of the call,
            // not the meter's clock.
            byte[] recvBytes = connection.SendAndReceive(new byte[] { 0x51, 0x49, 0x00, 0x00, 0x00, 0x00, 0xA3 }, 8);
            int pulse = recvBytes[3] * 256 + recvBytes[2];
            int bloodOxygen = recvBytes[5];
            Spo2 record = new Spo2(DateTime.Now, pulse, bloodOxygen);
            return record;
        }


        /// <summary>
        /// Passing true to Obsolete makes direct calls a compile error; calls through the base type
        /// throw NotSupportedException.
        /// </summary>
        [Obsolete("not support this method", true)]
        public override Record.VetRecord GetVetRecord(int recIndex)
        {
            throw new NotSupportedException("not support this method");
        }

        [Obsolete("not support this method", true)]
        public override List<AbstractRecord> GetVetAllRecord()
        {
            throw new NotSupportedException("not support this method");
        }

        [Obsolete("not support this method", true)]
        public override VetRecordType.VetTypeEnum GetDefaultVet()
        {
            throw new NotSupportedException("not support this method");
        }
    }
}
