using System;
using TeldaLor.BLE_PcLink.Connection;
using TeldaLor.BLE_PcLink.Exceptions;

namespace TeldaLor.BLE_PcLink.Meter
{
    public static class MeterManager
    {
        /// <summary>
        /// Create an AbstractMeter object with assigned MeterType on a BLE connection
        /// </summary>
        /// <param name="connection">an AbstractConnection object</param>
        /// <param name="meterType">Assigned MeterType</param>
        /// <param name="MAC">MAC of the meter, used when the connection is not connected yet</param>
        /// <returns>an AbstractMeter object</returns>
        public static AbstractMeter GetConnectedMeter(AbstractConnection connection, MeterType meterType, string MAC)
        {
            BLEConnection bleConnection = connection as BLEConnection;
            if (bleConnection != null && !bleConnection.isConnect && !connection.ConnectMeter(MAC))
            {
                throw new ConnectToMeterException();
            }

            AbstractMeter meter = null;
            switch (meterType)
            {
                case MeterType.BGMeter: meter = new GenBgmMeter(connection, 50, 500, 3); break;
                case MeterType.BPMeter: meter = new GenBpmMeter(connection, 50, 500, 3); break;
                case MeterType.IRTMeter: meter = new GenIrtMeter(connection, 50, 500, 2); break;
                case MeterType.SPO2: meter = new GenSPO2Meter(connection, 50, 500, 2); break;
                case MeterType.TD3400: meter = new TD3400(connection, 50, 500, 3); break;
                default:
                    throw new NotSupportedException("Not support specified meter type");
            }
            return meter;
        }
    }
}
