using System;
using System.Collections.Generic;
using TeldaLor.PcLink.Connection;
using TeldaLor.PcLink.Meter.Record;

namespace TeldaLor.PcLink.Meter
{
    /// <summary>
    /// General Blood Pressure Meter
    /// </summary>
    /// <remarks>
    /// This meter implements the general blood pressure command set. It could be used as base class for a blood pressure meter
    /// </remarks>
    public class GenBpmMeter : AbstractMeter
    {
        /// <summary>
        /// General Blood Pressure Meter Constructor
        /// </summary>
        /// <param name="connection">Connection</param>
        public GenBpmMeter(AbstractConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// General Blood Pressure Meter Constructor
        /// </summary>
        /// <param name="connection">Connection</param>
        /// <param name="txOneByteDelayInMs">Delay time in millisecond between every bytes sending </param>
        /// <param name="txCommandDelayInMs">Delay time in millisecond after connection.sendAndReceived</param>
        /// <param name="rxTimeoutInMS">Timeout for receive data in millisecond</param>
        /// <param name="retryTimes">Retry times when receive data timeout</param>
        public GenBpmMeter(AbstractConnection connection, int txOneByteDelayInMs, int txCommandDelayInMs, int rxTimeoutInMS, int retryTimes)
            : base(connection, txOneByteDelayInMs, txCommandDelayInMs, rxTimeoutInMS, retryTimes)
        {
        }

        /// <summary>
        /// Get storage
        /// </summary>
        /// <param name="recIndex">Storage index</param>
        /// <param name="userNo">User number</param>
        /// <returns>Storage record</returns>
        public override AbstractRecord GetRecord(int recIndex, MeterUserNo userNo)
        {
            int low = 0; //the address to be read.
            int high = 0; //the address to be read.

            if (recIndex > 0xFF)
            {
                low = recIndex & 0xFF;
                high = recIndex >> 8;
            }
            else
            {
                low = recIndex;
                high = 0;
            }

            if (this.IsSingleUserMeter())
            {
                userNo = MeterUserNo.CurrentUser;
            }

            byte[] data1 = connection.SendAndReceive(new byte[] { 0x51, 0x25, (byte)low, (byte)high, 0x00, (byte)userNo, 0xA3 }, 8);
            byte[] data2 = connection.SendAndReceive(new byte[] { 0x51, 0x26, (byte)low, (byte)high, 0x00, (byte)userNo, 0xA3 }, 8);

            byte[] buf = new byte[8];
            buf[0] = data1[2];
            buf[1] = data1[3];
            buf[2] = data1[4];
            buf[3] = data1[5];
            buf[4] = data2[2];
            buf[5] = data2[3];
            buf[6] = data2[4];
            buf[7] = data2[5];
            return new BloodPressure(buf);
        }

        /// <summary>
        /// 此meter不支持。序列化並回傳 <see cref="System.NotImplementedException"/>
        /// </summary>
        /// <param name="recIndex">index of record</param>
        /// <returns></returns>
        [Obsolete("not support this method", true)]
        public override VetRecord GetVetRecord(int recIndex)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 此meter不支持。序列化並回傳 <see cref="System.NotImplementedException"/>
        /// </summary>
        /// <returns></returns>
        [Obsolete("not support this method", true)]
        public override List<AbstractRecord> GetVetAllRecord()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 此meter不支持。序列化並回傳 <see cref="System.NotImplementedException"/>
        /// </summary>
        /// <returns></returns>
        [Obsolete("not support this method", true)]
        public override VetRecordType.VetTypeEnum GetDefaultVet()
        {
            throw new NotImplementedException();
        }
    }
}
