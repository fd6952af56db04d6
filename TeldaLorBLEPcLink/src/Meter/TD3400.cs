/*
 * Drives a TD3400 blood-pressure meter over its own framed protocol: every request starts with
 * 0xBE 0xB0 and gets a check byte appended by CRC8. The fixed replies it compares against start
 * with 0xD0 0xC2. Several inherited operations are blocked and replaced by TD3400-specific
 * methods. TD3400Information decodes the status reply that supplies record counts, versions and
 * the current user. The record methods read the first stored record and then step through the rest
 * with a next-record command, judging acknowledgements by whole-frame comparison in Equality.
 */
using System;
using System.Collections.Generic;
using System.Text;
using log4net;

using TeldaLor.BLE_PcLink.Connection;
using TeldaLor.BLE_PcLink.Meter.Record;
using TeldaLor.BLE_PcLink.Exceptions;

namespace TeldaLor.BLE_PcLink.Meter
{
    public class TD3400 : AbstractMeter
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(TD3400));

        /// <summary>
        /// Fixed acknowledgement frames, CRC byte included, that replies are compared against byte
        /// for byte.
        /// </summary>
        private byte[] bSuccess = new byte[] { 0xD0, 0xC2, 0x02, 0x00, 0x00, 0x2F };
        private byte[] bBusy = new byte[] { 0xD0, 0xC2, 0x02, 0xFF, 0xFF, 0x9B };
        private byte[] binvalid = new byte[] { 0xD0, 0xC2, 0x02, 0x00, 0xFF, 0x1A };

        public TD3400(AbstractConnection connection, int txCommandDelayInMs, int rxTimeoutInMS, int retryTimes)
            : base(connection, txCommandDelayInMs, rxTimeoutInMS, retryTimes)
        { }

        #region Class of TD3400 {Information}
        public class TD3400MeterInformation
        {
            public TD3400Unit eUnit { get; set; }
            public int iUser1OfflineData { get; set; }           
            public int iUser2OfflineData { get; set; }
     
            public string sSoftwareVersion { get; set; }
   
            public string sHardwareVersion { get; set; }

            public int iCurrentUser { get; set; }

            public bool bHorn { get; set; }

            public int iBattery { get; set; }
        }

        public enum TD3400Unit
        {
            mmHg = 0,
            kPa = 1,
        }

        /// <summary>
        /// These values are cast straight into the user byte of request frames; GetRecordTD3400 and
        /// ClearAllRecords first replace CurrentUser with the user the meter reports.
        /// </summary>
        public enum TD3400UserNo
        {
            CurrentUser = 0,
            User1 = 1,
            User2 = 2,
            AllUsers = 0xFF,
        }
        #endregion

        #region being override functions
        public override MeterInfo GetMeterInfo()
        {
            try
            {
                // The result is cached in meterInfo on the first call, so later calls make no
                // device traffic and do not notice a user change on the meter.
                if (meterInfo == null)
                {
                    string _serialNo = this.GetSerialNumber();
                    // The 16 serial bytes always decode to 16 characters, so these substrings are
                    // in range: the first four become the product name and the fifth becomes the
                    // unit code.
                    string _productName = _serialNo.Substring(0, 4);
                    string _UnitCode = _serialNo.Substring(4, 1);


                    TD3400MeterInformation _TD3400informaton = this.TD3400Information();

                    int _currentUser = _TD3400informaton.iCurrentUser;

                    meterInfo = new MeterInfo(_productName, _UnitCode, _currentUser);
                }

                return meterInfo;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// never use this method
        /// </summary>
        /// <returns></returns>
        [Obsolete("not support this method", true)]
        public override FirmwareInfo GetFirmwareInfo()
        {
            // Because Obsolete has error set to true, calls through a TD3400-typed reference fail
            // to compile; calls through an AbstractMeter reference still compile and throw here.
            throw new NotSupportedException();
        }

        /// <summary>
        /// never use this method
        /// </summary>
        /// <returns></returns>
        [Obsolete("not support this method", true)]
        public override DateTime GetDateTime()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// never use this method
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        [Obsolete("not support this method", true)]
        public override int GetRecordAmount(MeterUserNo userNo)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// never use this method
        /// </summary>
        /// <param name="recIndex"></param>
        /// <param name="userNo"></param>
        /// <returns></returns>
        [Obsolete("not support this method", true)]
        public override AbstractRecord GetRecord(int recIndex, MeterUserNo userNo)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        ///  never use this method 
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        [Obsolete("not support this method", true)]
        public override void ClearAllRecords(MeterUserNo userNo)
        {
            throw new NotSupportedException();
        }

        public override string GetSerialNumber()
        {
            try
            {
                byte[] SepcGetSN = CRC8(new byte[] { 0xBE, 0xB0, 0x02, 0xD6, 0x00 });
                // The 21-byte reply carries the serial in bytes 5–20, decoded as ASCII; any
                // padding bytes in that range stay in the returned string.
                byte[] rxAck = connection.SendAndReceive(SepcGetSN, 21);
                Byte[] SepcGetSN_Rx = new Byte[16];
                Array.Copy(rxAck, 5, SepcGetSN_Rx, 0, 16);
                string SN = Encoding.ASCII.GetString(SepcGetSN_Rx);
                return SN.ToString();
            }
            catch (Exception e)
            {
                throw e;
            }
        }//GetSerialNumber

        public override void SetDateTime(DateTime dateTime)
        {
            int year = dateTime.Year;
            int month = dateTime.Month;
            int date = dateTime.Day;
            int hour = dateTime.Hour;
            int minute = dateTime.Minute;
            int second = 0;    //TD3400 no second

            // Splits the year into big-endian bytes, equal to year / 256 and year % 256; the
            // string round trip leaves the number unchanged for years 0–9999.
            int year0 = System.Convert.ToInt32(year.ToString("0000")) % 256;
            int year1 = (System.Convert.ToInt32(year.ToString("0000")) - year0) / 256;
            byte[] t = new byte[] { 0xBE, 0xB0, 0x08, 0xB1, (byte)year1, (byte)year0, (byte)month, (byte)date, (byte)hour, (byte)minute, (byte)second };
            byte[] SepcSetTime = CRC8(t);
            // Seconds are always sent as 0, and any reply other than the exact bSuccess frame
            // raises MeterCommandException.
            byte[] rxAck = connection.SendAndReceive(SepcSetTime, 12);
            if (!Equality(rxAck, bSuccess))
                throw new MeterCommandException("Set Time Error");
        }

        /// <summary>
        /// Returns true when both arrays have the same length and content.
        /// </summary>
        /// <param name="rxCmd"></param>
        /// <param name="bCheck"></param>
        /// <returns></returns>
        public bool Equality(byte[] rxCmd, byte[] bCheck)
        {
            // Arrays of different length are never equal, so a reply must match the reference
            // frame's length as well as its bytes.
            if (rxCmd.Length == bCheck.Length)
            {
                int i = 0;
                while (i < rxCmd.Length && rxCmd[i] == bCheck[i]) { i++; }
                if (i == rxCmd.Length) { return true; }
            }
            return false;
        }

        /// <summary>
        /// Companion for TD3400
        /// </summary>
        /// <returns></returns>
        public TD3400MeterInformation TD3400Information()
        {
            TD3400MeterInformation bmpinfo = new TD3400MeterInformation();
            try
            {
                byte[] SepcGetInformation = CRC8(new byte[] { 0xBE, 0xB0, 0x01, 0xD8, 0x69 });
                // Decodes the 16-byte status reply: bit 0 of byte 7 is the unit, byte 8 is the
                // user 2 count and byte 9 is the user 1 count. Bytes 10–11 and 12–13 hold
                // big-endian version codes.
                byte[] rxAck = connection.SendAndReceive(SepcGetInformation, 16);
                bmpinfo.eUnit = (TD3400Unit)(rxAck[7] & 0x0001);
                bmpinfo.iUser2OfflineData = rxAck[8];
                bmpinfo.iUser1OfflineData = rxAck[9];
                UInt16 codeSoftVersion = (UInt16)((rxAck[10]<<8)+rxAck[11]);
                UInt16 codeHardVersion = (UInt16)((rxAck[12]<<8)+rxAck[13]);
                // Each version shows its low three nibbles as dotted numbers, so code 0x0123
                // becomes V1.2.3 and the top nibble is ignored.
                bmpinfo.sSoftwareVersion = "V" + ((codeSoftVersion & 0x0f00) >> 8) + "." + ((codeSoftVersion & 0x00f0) >> 4) + "." + (codeSoftVersion & 0x000f);
                bmpinfo.sHardwareVersion = "V" + ((codeHardVersion & 0x0f00) >> 8) + "." + ((codeHardVersion & 0x00f0) >> 4) + "." + (codeHardVersion & 0x000f);
                // Byte 14 packs the current user in bits 0–3, the horn flag in bit 4 and a battery
                // level 0–7 in bits 5–7; 0xA1 gives user 1, horn off and battery 5.
                bmpinfo.iCurrentUser = rxAck[14] & 0x000f;
                bmpinfo.bHorn = ((rxAck[14] & 0x0010) >> 4)==0? false:true;
                bmpinfo.iBattery = (rxAck[14] & 0x00e0) >> 5;

                return bmpinfo;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public int GetRecordAmountTD3400(TD3400UserNo userNo)
        {
            int iTotalAmount = 0;
            TD3400MeterInformation _TD3400information = this.TD3400Information();

            // Each call queries the meter again. For CurrentUser or any unlisted value, user 1's
            // count is used only when the reported user is 1, and any other reported user gives
            // user 2's count. AllUsers adds both counts.
            switch (userNo)
            {
                case TD3400UserNo.User1:
                    iTotalAmount = _TD3400information.iUser1OfflineData;
                    break;
                case TD3400UserNo.User2:
                    iTotalAmount = _TD3400information.iUser2OfflineData;
                    break;
                case TD3400UserNo.AllUsers:
                    iTotalAmount = _TD3400information.iUser1OfflineData + _TD3400information.iUser2OfflineData;
                    break;
                case TD3400UserNo.CurrentUser:
                default:
                    iTotalAmount = _TD3400information.iCurrentUser == 1 ? _TD3400information.iUser1OfflineData : _TD3400information.iUser2OfflineData;
                    break;
            }

            return iTotalAmount;
        }

        public AbstractRecord GetRecordTD3400(TD3400UserNo userNo)
        {
            int iCurrentUser = 0;
            // Resolving CurrentUser costs an extra status round trip; User1, User2 and AllUsers go
            // into the frame as their numeric values.
            if (userNo == TD3400UserNo.CurrentUser)
            {
                TD3400MeterInformation _TD3400information = this.TD3400Information();
                iCurrentUser = _TD3400information.iCurrentUser;
            }
            else
                iCurrentUser = (int)userNo;

            //---<If no more record of Userx,you may get this no record ack>---
            //---<No record ack = {D0 C2 03 D7 X1 01 CRC}---
            byte[] noRecordAck = CRC8(new byte[] { 0xD0, 0xC2, 0x03, 0xD7, (byte)iCurrentUser, 0x01 });
            // The read request and the expected no-record reply share the same user byte and
            // differ only in their header. A reply equal to the no-record frame returns null
            // instead of a record.
            byte[] SepcReadMeasureRecord = CRC8(new byte[] { 0xBE, 0xB0, 0x03, 0xD7, (byte)iCurrentUser, 0x01 });

            byte[] rxAck = connection.SendAndReceive(SepcReadMeasureRecord, 16);
            if (Equality(rxAck, noRecordAck)) { return null; }
            else
            {
                return new BloodPressure(rxAck, (TD3400UserNo)iCurrentUser);
            }
        }

        public AbstractRecord GetNextRecord(TD3400UserNo userNo)
        {
            byte[] SepcReadNextMeasureRecord = new byte[] { 0xBE, 0xB0, 0x02, 0x00, 0x00 };
            // userNo only fills the no-record frame used for comparison, and CurrentUser is not
            // resolved here, so it is compared as user 0.
            byte[] noRecordAck = CRC8(new byte[] { 0xD0, 0xC2, 0x03, 0xD7, (byte)userNo, 0x01 });
            byte[] bCRC8 = CRC8(SepcReadNextMeasureRecord);
            byte[] rxAck = this.connection.SendAndReceive(bCRC8, 16);

            if (Equality(rxAck, noRecordAck)) { return null; }
            else
            {
                return new BloodPressure(rxAck, userNo);
            }
        }

        public List<AbstractRecord> GetAllRecordTD3400(TD3400UserNo userNo)
        {
            List<AbstractRecord> lRecord = new List<AbstractRecord>();
            int iTotalAmount = 0;

            // The count comes from the status reply. One record is then read with GetRecordTD3400
            // and count − 1 more with the next-record command: a count of 3 means one read and two
            // next reads, and 0 gives an empty list. Next-record replies are not compared with the
            // no-record frame, and a null from the first read is added as it is.
            iTotalAmount = this.GetRecordAmountTD3400(userNo);
            if (iTotalAmount > 0)
                lRecord.Add(this.GetRecordTD3400(userNo));

            for (int count = 0; count < iTotalAmount - 1; count++)
            {
                byte[] SepcReadNextMeasureRecord = new byte[] { 0xBE, 0xB0, 0x02, 0x00, 0x00 };
                byte[] Tx = CRC8(SepcReadNextMeasureRecord);
                byte[] rxAck = this.connection.SendAndReceive(Tx, 16);
                lRecord.Add(new BloodPressure(rxAck, userNo));
            }
            return lRecord;
        }

        /// <summary>
        /// This is an overload, not the override: the MeterUserNo version is blocked. Its frame
        /// differs from the read request only in the last byte, 0x00 instead of 0x01.
        /// </summary>
        public void ClearAllRecords(TD3400UserNo userNo)
        {
            int iCurrentUser = 0;
            if (userNo == TD3400UserNo.CurrentUser)
            {
                TD3400MeterInformation _TD3400information = this.TD3400Information();
                iCurrentUser = _TD3400information.iCurrentUser;
            }
            else
                iCurrentUser = (int)userNo;

            byte[] SepcClearAllRecord = new byte[] { 0xBE, 0xB0, 0x03, 0xD7, (byte)iCurrentUser, 0x00 };
            byte[] Tx = CRC8(SepcClearAllRecord);
            byte[] rxAck = this.connection.SendAndReceive(Tx, 7);
            // Only the busy and invalid frames count as failure; any other reply is accepted.
            if (Equality(rxAck, bBusy) || Equality(rxAck, binvalid))
                throw new MeterCommandException("Clear Records Error");
        }

        public override bool PowerOff()
        {
            try
            {
                // Reports true whenever SendAndReceive returns, without inspecting the reply; any
                // exception yields false instead of propagating.
                byte[] SepcPowerOff = new byte[] { 0xBE, 0xB0, 0x01, 0xD0 };
                byte[] Tx = CRC8(SepcPowerOff);
                byte[] rxBuff = this.connection.SendAndReceive(Tx, 7);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion being override functions

        #region Private Functions
        /// <summary>
        /// Appends a CRC-8 byte to the buffer.
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public static byte[] CRC8(byte[] buffer)
        {
            // Computes a bitwise, least-significant-bit-first CRC-8 with start value 0 and
            // reflected polynomial 0x8C (0x31 in normal form). For the single byte 0x01, the eight
            // shifts give 0x5E.
            byte Crc = 0x00;
            for (int i = 0; i < buffer.Length; i++)
            {
                Crc = (byte)(Crc ^ buffer[i]);
                for (int j = 0; j < 8; j++)
                {
                    if (((Crc) & 0x01) != 0)
                    {
                        Crc >>= 1;
                        Crc ^= 0x8C;
                    }
                    else
                    {
                        Crc >>= 1;
                    }
                }
            }
            byte[] crctemp = new byte[1];
            crctemp[0] = Crc;

            // Returns a new array one byte longer with the CRC last; the input is left unchanged,
            // and an empty input yields the single byte 0x00.
            byte[] buf_return = new byte[buffer.Length + crctemp.Length];
            Array.Copy(buffer, buf_return, buffer.Length);
            Array.Copy(crctemp, 0, buf_return, buffer.Length, crctemp.Length);

            return buf_return;
        }
        #endregion
    }
}
