/*
 * Talks to a pulse-oximeter meter: it reads stored SpO2 records and single real-time readings on
 * request, and switches streamed monitoring values and IR/R waveform samples on and off. To enable
 * streaming, it attaches private handlers to events of the underlying BLEConnection and sends a
 * 0x47 command, preceded by 0x3A for waveforms. If the meter's echo does not match, the handlers
 * are detached again. Incoming frames are checked with the last-byte checksum, wrapped in
 * Spo2Monitor or Spo2Wave, and re-raised through this class's public events.
 */
using System;
using System.Threading;
using TeldaLor.BLE_PcLink.Connection;
using TeldaLor.BLE_PcLink.Meter.Record;

namespace TeldaLor.BLE_PcLink.Meter
{
    public class GenSPO2Meter : AbstractMeter
    {
        #region ENUM
        /// <summary>
        /// Enable is 0 and Disable is 1 in both enums; these values are only compared and never
        /// sent, so the command byte is chosen separately.
        /// </summary>
        public enum Monitor
        {
            Enable = 0,
            Disable = 1,
        }

        public enum Waveform
        {
            Enable = 0,
            Disable = 1,
        }
        #endregion

        #region construct
        public GenSPO2Meter(AbstractConnection connection)
            : base(connection)
        { }

        public GenSPO2Meter(AbstractConnection connection, int txCommandDelayInMs, int rxTimeoutInMS, int retryTimes)
            : base(connection, txCommandDelayInMs, rxTimeoutInMS, retryTimes)
        { }
        #endregion construct

        public override AbstractRecord GetRecord(int recIndex, MeterUserNo userNo)
        {
            try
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

                // The user byte is always 0x00 here, so userNo does not affect which record is
                // requested; the index is split into low and high bytes as in the other readers.
                byte[] spo2record1 = connection.SendAndReceive(new byte[] { 0x51, 0x25, (byte)recIndexL, (byte)recIndexH, 0x00, 0x00, 0xa3 }, 8);
                byte[] spo2record2 = connection.SendAndReceive(new byte[] { 0x51, 0x26, (byte)recIndexL, (byte)recIndexH, 0x00, 0x00, 0xa3 }, 8);
                byte[] spo2recordAll = new byte[] { spo2record1[2], spo2record1[3], spo2record1[4], spo2record1[5], 
                                   spo2record2[2], spo2record2[3], spo2record2[4], spo2record2[5] };

                return new Spo2Record(spo2recordAll);
            }
            catch (Exception e)
            {
                throw e;
            }
        }//GetRecord

        public Spo2RealTimeRecord GetRealTimeRecord()
        {
            try
            {
                byte[] bRealTimeSpo2 = connection.SendAndReceive(new byte[] { 0x51, 0x49, 0x00, 0x00, 0x00, 0x00, 0xa3 }, 8);
                // Pulse rate is little-endian in reply bytes 2 and 3, so 0x48, 0x00 gives 72; SpO2
                // is the single byte 5.
                int pr = bRealTimeSpo2[3] * 256 + bRealTimeSpo2[2];
                int spo2 = bRealTimeSpo2[5];
                return new Spo2RealTimeRecord(pr, spo2);
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        #region Monitor & WaveForm Event
        /// <summary>
        /// Subscribers are invoked synchronously inside the handlers below, on whichever thread
        /// raised the matching BLEConnection event.
        /// </summary>
        public delegate void returnEvent(Spo2Monitor tmp);
        public event returnEvent SPO2RealtimeDataEvent;

        public delegate void returnEventIRWave(Spo2Wave tmp);
        public event returnEventIRWave SPO2IRWaveEvent;

        public delegate void returnEventRWave(Spo2Wave tmp);
        public event returnEventRWave SPO2RWaveEvent;
        #endregion

        #region Monitor
        /// <summary>
        /// Returns true only when the meter echoes the requested mode in reply byte 2: 0x02 starts
        /// monitoring and 0x00 stops it. The connection must be a BLEConnection, otherwise the cast
        /// throws InvalidCastException.
        /// </summary>
        public bool SPO2Monitoring(Monitor Monit_Status)
        {
            bool bRt = false;
            try
            {
                //---Stop waveform when monitoring
                byte[] txTmp = new byte[] { 0x51, 0x47, 00, 0x00, 0x00, 0x00, 0xA3 };
                // The handler is attached before the command is sent, so it is already in place
                // when the first pushed frame arrives. Removing it with a new delegate works
                // because delegates compare equal by target and method. Enabling twice without
                // disabling attaches the handler twice, and each frame is then delivered twice.
                if (Monit_Status == Monitor.Enable)
                    ((BLEConnection)connection).MonitoringValueEvent += new BLEConnection.returnEvent(rtEvent3);
                else
                    ((BLEConnection)connection).MonitoringValueEvent -= new BLEConnection.returnEvent(rtEvent3);

                if (Monit_Status == Monitor.Enable)
                    txTmp[2] = 0x02;

                byte[] bRx = connection.SendAndReceive(txTmp, 8);

                if (txTmp[2] == bRx[2])
                {
                    bRt = true;
                }
            }
            catch (Exception ex)
            {
                bRt = false;
                throw ex;
            }
            finally
            {
                // A failed enable, whether from a mismatched echo or an exception, detaches the
                // handler again, so a failed start leaves no subscription behind.
                if (!bRt)
                {
                    if (Monit_Status == Monitor.Enable)
                        ((BLEConnection)connection).MonitoringValueEvent -= new BLEConnection.returnEvent(rtEvent3);
                }
            }
            return bRt;
        }

        /// <summary>
        /// Frames that are null or fail the last-byte checksum are dropped silently; valid ones are
        /// printed to the console as hex before being raised.
        /// </summary>
        private void rtEvent3(byte[] tmp1)
        {
            if (tmp1 != null)
            {
                if (MeterCmdUtil.IsDoLastByteCheckSumSuccess(tmp1))
                {
                    Console.WriteLine("ToUI " + BitConverter.ToString(tmp1));
                    Spo2Monitor tmp = new Spo2Monitor(tmp1);
                    if (SPO2RealtimeDataEvent != null)
                        SPO2RealtimeDataEvent(tmp);
                }
            }
        }
        #endregion

        #region Waveform
        /// <summary>
        /// Enabling takes two acknowledged steps, 0x3A with byte 4 and then 0x47 with 0x23, and the
        /// second is skipped if the first echo mismatches. Disabling sends only 0x47 with 0x00, the
        /// same frame SPO2Monitoring sends to stop monitoring. Returns true only when every command
        /// sent is echoed.
        /// </summary>
        public bool SPO2displayWaveform(Waveform waveform_Status)
        {
            bool bRt = true;

            try
            {
                byte[] txTmp;
                byte[] bRx = new byte[8];
                if (waveform_Status == Waveform.Enable)
                {
                    ((BLEConnection)connection).rtEvent_IRWave += new BLEConnection.returnEvent(rtEvent_IRWave);
                    ((BLEConnection)connection).rtEvent_RWave += new BLEConnection.returnEvent(rtEvent_RWave);
                }
                else
                {
                    ((BLEConnection)connection).rtEvent_IRWave -= new BLEConnection.returnEvent(rtEvent_IRWave);
                    ((BLEConnection)connection).rtEvent_RWave -= new BLEConnection.returnEvent(rtEvent_RWave);
                }

                if (waveform_Status == Waveform.Enable)
                {
                    txTmp = new byte[] { 0x51, 0x3A, 4, 0x00, 0x00, 0x00, 0xA3 };
                    bRx = connection.SendAndReceive(txTmp, 8);

                    if (txTmp[2] != bRx[2])
                    {
                        bRt = false;
                    }
                }

                if (bRt)
                {
                    txTmp = new byte[] { 0x51, 0x47, 00, 0x00, 0x00, 0x00, 0xA3 };
                    if (waveform_Status == Waveform.Enable)
                        txTmp[2] = 0x23;

                    bRx = connection.SendAndReceive(txTmp, 8);
                    if (txTmp[2] != bRx[2])
                        bRt = false;
                }
            }
            catch (Exception ex)
            {
                bRt = false;
                throw ex;
            }
            finally
            {
                // A failed enable removes both wave handlers again; on disable they were already
                // removed before anything was sent.
                if (!bRt)
                {
                    if (waveform_Status == Waveform.Enable)
                    {
                        ((BLEConnection)connection).rtEvent_IRWave -= new BLEConnection.returnEvent(rtEvent_IRWave);
                        ((BLEConnection)connection).rtEvent_RWave -= new BLEConnection.returnEvent(rtEvent_RWave);
                    }
                }
            }

            return bRt;
        }


        /// <summary>
        /// IR and R wave frames go through identical checks and both become Spo2Wave; only the
        /// event that raises them differs.
        /// </summary>
        private void rtEvent_IRWave(byte[] tmp1)// IR Wave
        {
            if (tmp1 != null)
            {
                if (MeterCmdUtil.IsDoLastByteCheckSumSuccess(tmp1))
                {
                    Spo2Wave tmp = new Spo2Wave(tmp1);
                    if (SPO2IRWaveEvent != null)
                        SPO2IRWaveEvent(tmp);
                }
            }
        }

        private void rtEvent_RWave(byte[] tmp1)// R Wave
        {
            if (tmp1 != null)
            {
                if (MeterCmdUtil.IsDoLastByteCheckSumSuccess(tmp1))
                {
                    Spo2Wave tmp = new Spo2Wave(tmp1);
                    if (SPO2RWaveEvent != null)
                        SPO2RWaveEvent(tmp);
                }
            }
        }
        #endregion
    }
}
