/*
 * Base of a meter link: subclasses supply connecting, sending and receiving, while SendAndReceive
 * adds the checksum, checks each reply and retries. The delay, timeout, retry count and reply
 * check are plain settable values, and AbstractMeter's four-argument constructor overwrites the
 * first three.
 */
using System;
using TeldaLor.BLE_PcLink.Exceptions;
using TeldaLor.BLE_PcLink.Meter;

namespace TeldaLor.BLE_PcLink.Connection
{
    /// <summary>
    /// 管理計測器與電腦之間通訊連線的基底類別.
    /// </summary>
    public abstract class AbstractConnection
    {
        #region 通訊端子的編碼時間以及接收時間
        private int txCommandDelayInMs = 100;   //傳送指令封包後，到接收指令封包之間的delay
        private int rxTimeoutInMS = 2000;
        #endregion

        /// <summary>
        /// Count used by the two-argument SendAndReceive.
        /// </summary>
        private int retryTimes = 3;

        private bool checkTxRxCMD = true;

        /// <summary>
        /// protected constructor
        /// </summary>
        protected AbstractConnection() { }
        #region member properties
        public int TxCommandDelayInMs
        {
            get { return this.txCommandDelayInMs; }
            set { this.txCommandDelayInMs = value; }
        }
        public virtual int RxTimeoutInMs
        {
            get { return this.rxTimeoutInMS; }
            set { this.rxTimeoutInMS = value; }
        }

        public int RetryTimes
        {
            get { return this.retryTimes; }
            set { this.retryTimes = value; }
        }

        /// <summary>
        /// 檢查回應的指令碼(rx[1])與送出的指令相同, 且回應由 0xA5 結尾
        /// </summary>
        public bool CheckTxRxCMD
        {
            get { return this.checkTxRxCMD; }
            set { this.checkTxRxCMD = value; }
        }
        #endregion

        /// <summary>
        /// Builds the command once, then tries up to retryTimes times; an exception from Send,
        /// Receive or either check is kept, and the next try resends the same bytes. After the last
        /// failure that exception is thrown again. With retryTimes zero or less no try runs, ex
        /// stays null and the throw raises NullReferenceException.
        /// </summary>
        public virtual byte[] SendAndReceive(byte[] txCmdWithoutLastByteCheckSum, int rxCmdLength, int retryTimes)
        {
            Exception ex = null;
            byte[] txCmd = MeterCmdUtil.AppendOneByteCheckSumToCmd(txCmdWithoutLastByteCheckSum);

            byte[] rxCmd = null;
            for (int i = 0; i < retryTimes; )
            {
                try
                {
                    Send(txCmd);
                    if (null != txCmd) Console.WriteLine(DateTime.Now.ToString("hh:mm:ss.FFF") + " TX:" + BitConverter.ToString(txCmd));

                    rxCmd = Receive(rxCmdLength);
                    if (null != rxCmd) Console.WriteLine(DateTime.Now.ToString("hh:mm:ss.FFF") + " RX:" + BitConverter.ToString(rxCmd));

                    if (!MeterCmdUtil.IsDoLastByteCheckSumSuccess(rxCmd)) { throw new CheckSumException(); }
                    // The last byte is the checksum, so the end marker is the second-to-last: in
                    // an 8-byte reply rx[6] must be 0xA5 and rx[1] must echo the command byte.
                    if (checkTxRxCMD && rxCmd != null && (rxCmd[1] != txCmd[1] || rxCmd[rxCmd.Length - 2] != 0xa5)) { throw new MeterCommandException(); }

                    return rxCmd;
                }
                catch (Exception tmpEx)
                {
                    rxCmd = null;
                    ex = tmpEx;
                }
                i++;
            }
            // throw ex resets the exception's stack trace to this line.
            throw ex;
        }

        /// <summary>
        /// 傳送指令並且接收response.
        /// </summary>
        /// <param name="txCmdWithoutLastByteCheckSum">最後一個 check sum byte 要空下來不填</param>
        /// <returns></returns>
        public byte[] SendAndReceive(byte[] txCmdWithoutLastByteCheckSum, int rxCmdLength)
        {
            return SendAndReceive(txCmdWithoutLastByteCheckSum, rxCmdLength, this.retryTimes);
        }

        #region abstract methods
        /// <summary>
        /// 連線到指定MAC位址的計測器.
        /// </summary>
        /// <returns>true(成功)/false(不成功)</returns>
        public abstract bool ConnectMeter(string MAC);

        public abstract void DisconnectMeter();

        public abstract void Send(byte[] txCmd);

        public abstract byte[] Receive(int rxCmdLength);
        public abstract byte[] Receive(int rxCmdLength, int rxTimeoutInMS);
        #endregion
    }
}
