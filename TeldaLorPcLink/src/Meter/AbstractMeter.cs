/*
 * Base for meter drivers that talk to a meter over an AbstractConnection. Each command is a
 * seven-byte frame that starts with 0x51 and ends with 0xA3, and SendAndReceive reads an
 * eight-byte reply for it. Subclasses decode single records. This class covers identity, clock,
 * record counts, serial number and clearing, and builds list reads by calling the abstract
 * per-record methods once per index. GetMeterInfo caches the meter identity in d, and
 * GetMeterType, IsSingleUserMeter and ClearAllRecords reuse it, so only the first identity query
 * costs an exchange.
 */
using System;
using System.Collections.Generic;
using log4net;
using TeldaLor.PcLink.Connection;
using TeldaLor.PcLink.Exceptions;
using TeldaLor.PcLink.Meter.Record;

namespace TeldaLor.PcLink.Meter
{
    public abstract class AbstractMeter
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(AbstractMeter));
        public const byte NOT_CARE = 0x00;
        /// <summary>
        /// Same value as the terminating byte written literally at the end of every command array
        /// in this class.
        /// </summary>
        public const byte EOT = 0xA3;
        /// <summary>
        /// Cached identity from GetMeterInfo; it is null until the first identity query, and this
        /// class never resets it afterwards.
        /// </summary>
        protected MeterInfo d;
        /// <summary>
        /// Every command goes through this object; the five-argument constructor writes its timing
        /// settings onto it.
        /// </summary>
        protected AbstractConnection connection;

        /// <summary>
        /// 測量記錄(依照userNo回傳)
        /// </summary>
        /// <param name="recIndex">測量記錄的索引(0~最大測量記錄數)</param>
        /// <param name="userNo">儀器記憶體使用者編號</param>
        /// <returns>abstract record</returns>
        public abstract AbstractRecord GetRecord(int recIndex, MeterUserNo userNo);

        /// <summary>
        /// 測量記錄(VET models:Td4257Vet)
        /// </summary>
        /// <param name="recIndex">測量記錄的索引(0~最大測量記錄數)</param>
        /// <returns>VetRecord</returns>
        public abstract VetRecord GetVetRecord(int recIndex);

        /// <summary>
        /// 目前在測機種的預設測量模式VET模式(VET models:Td4257Vet)
        ///
        /// If no assigned , use OTHER
        ///
        /// Upper arm:UPPER,Wrist:WRIST,Finger:FINGER,Toe:TOE,Other:OTHER
        /// </summary>
        /// <returns>default vet mode</returns>
        public abstract VetRecordType.VetTypeEnum GetDefaultVet();

        public AbstractMeter(AbstractConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// 實作建構子
        /// </summary>
        /// <param name="connection">已建立連線的物件</param>
        /// <param name="txOneByteDelayInMs">PCLINK送出指令每個Byte的delay時間</param>
        /// <param name="txCommandDelayInMs">PCLINK送出指令完畢後的delay時間</param>
        /// <param name="rxTimeoutInMS">PCLINK資料接收逾時時間設定</param>
        /// <param name="retryTimes">除初次外，PCLINK重送指令次數設定</param>
        public AbstractMeter(AbstractConnection connection, int txOneByteDelayInMs, int txCommandDelayInMs, int rxTimeoutInMS, int retryTimes)
            : this(connection)
        {
            // These settings are stored on the connection object itself, so they govern every
            // later exchange over it. MeterManager passes per-model values here, for example 7,
            // 50, 500 and 2.
            this.connection.TxOneByteDelayInMs = txOneByteDelayInMs;
            this.connection.TxCommandDelayInMs = txCommandDelayInMs;
            this.connection.RxTimeoutInMs = rxTimeoutInMS;
            this.connection.RetryTimes = retryTimes;
        }

        public bool Connect()
        {
            // Returns the result of ConnectMeter unchanged.
            return connection.ConnectMeter();
        }

        public void Disconnect()
        {
            connection.DisconnectMeter();
        }

        /// <summary>
        /// 取得機型
        /// </summary>
        /// <returns>MeterType Enum</returns>
        public virtual MeterType GetMeterType()
        {
            // Maps the cached project number to an enum member by name, so "4237" becomes
            // "Td4237". Enum.Parse throws ArgumentException when no member has that name, so a
            // model missing from MeterType fails here instead of getting a default.
            String mType = GetMeterInfo().ProjectNo;
            return (MeterType)Enum.Parse(typeof(MeterType), "Td" + mType);
        }

        /// <summary>
        /// 取得儀器設定的器材資訊
        /// </summary>
        /// <returns>MeterInfo</returns>
        public virtual MeterInfo GetMeterInfo()
        {
            // Only the first call exchanges a command with the meter; later calls return the
            // cached object.
            if (d == null)
            {
                byte[] cmd = new byte[] { 0x51, 0x24, 0x00, 0x00, 0x00, 0x00, 0xa3 };
                byte[] rx = connection.SendAndReceive(cmd, 8);
                // The project number comes back little-endian in bytes 2 and 3. Printing the high
                // byte first as hex turns rx[3]=0x42 and rx[2]=0x37 into "4237", the same form
                // that DetectMeterType in MeterManager builds after its Td prefix.
                String projectNo = String.Format("{0:X2}", rx[3]) + String.Format("{0:X2}", rx[2]);
                // Byte 4 becomes a letter by adding it to 64, so 1 gives "A" and 2 gives "B",
                // while 0 gives "@".
                String subModel = "" + (char)(64 + rx[4]);
                // IsSingleUserMeter reads this value and treats 0 or 1 as single-user.
                int userNumber = rx[5];
                d = new MeterInfo(projectNo, subModel, userNumber);
                log.Debug(d);
            }
            return d;
        }

        /// <summary>
        /// 取得韌體的版本資訊
        /// </summary>
        /// <returns>FirmwareInfo</returns>
        public virtual FirmwareInfo GetFirmwareInfo()
        {
            byte[] cmd = new byte[] { 0x51, 0x29, 0x00, 0x00, 0x00, 0x00, 0xa3 };
            byte[] rx = connection.SendAndReceive(cmd, 8);
            // Bytes 2 and 3 pack a date. The day sits in the low five bits of byte 2, and the
            // month is split between the top three bits of byte 2 and bit 0 of byte 3. The year
            // offset from 2000 is in the upper seven bits of byte 3. For rx[2]=0x6F and rx[3]=0x0B
            // this gives day 15, month 3+8=11 and offset 5.
            int day = (rx[2] & 0x1f);
            int month = ((rx[2] >> 5) + ((rx[3] & 0x1) << 3));
            int year = (rx[3] >> 1) + 2000;
            int fwId = rx[4];
            int version = rx[5];
            // D4 and D2 formatting zero-pad, so month 3 is passed as "03".
            FirmwareInfo fw = new FirmwareInfo(String.Format("{0:D4}", year), String.Format("{0:D2}", month), String.Format("{0:D2}", day), fwId, version);
            return fw;
        }

        /// <summary>
        /// 取得EEPROM的儲存資料
        /// </summary>
        /// <param name="lowByteAddress">位址低位元組</param>
        /// <param name="highByteAddress">位址高位元組</param>
        /// <returns>byte[]</returns>
        public virtual byte[] GetMemoryData(byte lowByteAddress, byte highByteAddress)
        {
            // The address is sent low byte first in bytes 2 and 3. The two data bytes come back in
            // reply bytes 4 and 5 and are returned in that order.
            byte[] cmd = new byte[] { 0x51, 0x22, lowByteAddress, highByteAddress, 0x00, 0x00, 0xa3 };
            byte[] rx = connection.SendAndReceive(cmd, 8);
            byte[] data = new byte[2];
            data[0] = rx[4];
            data[1] = rx[5];
            log.Debug("Memory(EEPROM) Data : " + MeterCmdUtil.ConvertToHexString(data));
            return data;
        }

        /// <summary>
        /// 取得時脈時間
        /// </summary>
        /// <returns>current datetime</returns>
        public virtual DateTime GetDateTime()
        {
            byte[] cmd = new byte[] { 0x51, 0x23, 0x00, 0x00, 0x00, 0x00, 0xa3 };
            byte[] rx = connection.SendAndReceive(cmd, 8);
            int day = (rx[2] & 0x1f); // 1 ~ 31
            // Same date packing as GetFirmwareInfo; SetDateTime writes the inverse of it.
            int month = ((rx[2] >> 5) + ((rx[3] & 0x1) << 3));
            int year = (rx[3] >> 1) + 2000;
            int minute = (rx[4] & 0x3f); //前兩個bit為00
            int hour = (rx[5] & 0x1f); //前三個bit為000
            // The reply carries no seconds, so they are always 0. new DateTime throws
            // ArgumentOutOfRangeException if the decoded fields are not a valid date, for example
            // a day of 0.
            DateTime dt = new DateTime(year, month, day, hour, minute, 0);
            log.Debug("Get System Clock Time : " + dt.ToString("yyyy/MM/dd HH:mm:ss"));
            return dt;
        }

        /// <summary>
        /// 設定時脈時間
        /// </summary>
        /// <param name="dateTime"></param>
        public virtual void SetDateTime(DateTime dateTime)
        {
            log.Debug("Set System Clock Time : " + dateTime.ToString("yyyy/MM/dd HH:mm:ss"));
            int year = dateTime.Year;
            int month = dateTime.Month;
            int day = dateTime.Day;
            int hour = dateTime.Hour;
            int min = dateTime.Minute;
            // Inverse of the packing that GetDateTime decodes. Subtraction binds tighter than
            // shift, so the year term is (year - 2000) << 1. Month 11 puts 3 in the top bits of
            // byte 2 (0x60 + day) and 1 in bit 0 of byte 3. Years outside 2000 to 2127 cannot be
            // represented in the seven-bit field.
            byte[] dt = { 0x51, 0x33, (byte)(((month & 0x07) << 5) + day), (byte)((year - 2000 << 1) + (month >> 3)), (byte)min, (byte)hour, 0xa3 };
            // The reply is read but its content is not checked.
            connection.SendAndReceive(dt, 8);
        }

        /// <summary>
        /// 取得儀器的測量紀錄筆數
        /// </summary>
        /// <returns>測量紀錄筆數</returns>
        public virtual int GetRecordAmount(MeterUserNo userNo)
        {
            if (IsSingleUserMeter())
            {
                // Single-user meters are always asked about the current user, whatever userNo was
                // passed.
                userNo = MeterUserNo.CurrentUser;
            }

            // The numeric value of the enum is sent as the user flag in byte 2.
            byte userFlag = (byte)userNo;
            byte[] cmd = new byte[] { 0x51, 0x2B, userFlag, 0x00, 0x00, 0x00, 0xa3 };
            byte[] rx = connection.SendAndReceive(cmd, 8);
            // The count is little-endian, so rx[2]=0x2C and rx[3]=0x01 give 300.
            int amount = (rx[3] << 8) + rx[2];

            log.Debug("User(0:CurrentUser , 1:User1 , 2:User2 , 3:User3 , 4:User4) : " + userFlag);
            log.Debug("Storage Number : " + amount);

            return amount;
        }

        /// <summary>
        /// 取得儀器的VET測量紀錄筆數
        /// </summary>
        /// <returns>測量紀錄筆數</returns>
        public virtual int GetVetRecordAmount()
        {
            // Same command as GetRecordAmount, but the user flag is fixed at 0 and there is no
            // single-user check.
            byte[] cmd = new byte[] { 0x51, 0x2B, 0x00, 0x00, 0x00, 0x00, 0xa3 };
            byte[] rx = connection.SendAndReceive(cmd, 8);
            int amount = (rx[3] << 8) + rx[2];

            return amount;
        }

        /// <summary>
        /// 取得所有測量紀錄
        /// </summary>
        /// <returns>測量紀錄List</returns>
        public virtual List<AbstractRecord> GetAllRecord(MeterUserNo userNo)
        {
            List<AbstractRecord> recs = new List<AbstractRecord>();
            // One exchange reads the count, then GetRecord is called once for each index from 0 to
            // total-1. A count of 0 gives an empty list. An exception from any record read
            // propagates, and the partial list is lost.
            int total = GetRecordAmount(userNo);
            for (int i = 0; i < total; i++)
            {
                recs.Add(GetRecord(i, userNo));
            }
            return recs;
        }

        /// <summary>
        /// 取得目前user所有測量紀錄數量
        /// </summary>
        /// <returns>測量紀錄數量</returns>
        public virtual int GetCurrentUserRecordAmount()
        {
            return GetRecordAmount(MeterUserNo.CurrentUser);
        }

        /// <summary>
        /// 取得目前user的測量記錄(依照recIndex)
        /// </summary>
        /// <param name="recIndex">測量記錄的索引(0~最大測量記錄數)</param>
        /// <returns>測量記錄</returns>
        public virtual AbstractRecord GetCurrentUserRecord(int recIndex)
        {
            return GetRecord(recIndex, MeterUserNo.CurrentUser);
        }

        /// <summary>
        /// 依照儀器目前的user取得測量紀錄
        /// </summary>
        /// <returns>測量紀錄List</returns>
        public virtual List<AbstractRecord> GetCurrentUserAllRecord()
        {
            return GetAllRecord(MeterUserNo.CurrentUser);
        }


        /// <summary>
        /// 取得VET測量記錄(VET models:Td4257Vet)
        /// </summary>
        /// <returns>測量記錄List</returns>
        public virtual List<AbstractRecord> GetVetAllRecord()
        {
            List<AbstractRecord> recs = new List<AbstractRecord>();
            // Mirrors GetAllRecord for VET records, using GetVetRecordAmount and the abstract
            // GetVetRecord.
            int total = GetVetRecordAmount();
            for (int i = 0; i < total; i++)
            {
                recs.Add(GetVetRecord(i));
            }
            return recs;
        }

        public virtual bool PowerOff()
        {
            try
            {
                byte[] cmd = new byte[] { 0x51, 0x50, 0x00, 0x00, 0x00, 0x00, 0xa3 };
                // Uses the three-argument SendAndReceive with 1 in the position where
                // DetectMeterType passes its retry count. Any exception is logged and becomes a
                // false result.
                connection.SendAndReceive(cmd, 8, 1);
                return true;
            }
            catch (Exception e)
            {
                log.Debug(e.Message);
            }
            return false;

        }

        public virtual void ClearAllRecords(MeterUserNo userNo)
        {
            // Multi-user meters send the user flag. Single-user meters send 0, except model 4237
            // with an empty sub model, which goes through Unlock and WriteData instead. Both of
            // those methods throw NotSupportToEndUserException in this class, so that branch works
            // only where a subclass overrides them.
            if (IsSingleUserMeter())
            {
                // With the base GetMeterInfo, IsSingleUserMeter has just filled d, so this branch
                // is reached only if an override leaves d unset.
                if (d == null)
                {
                    connection.SendAndReceive(new byte[] { 0x51, 0x52, 0x00, 0x00, 0x00, 0x00, 0xa3 }, 8);
                }
                else if (d.ProjectNo == "4237" && d.SubModel.ToUpper() == "")
                {
                    Unlock(0x37, 0x42);
                    // Writes 0xFF,0xFF at addresses 0x00FC and 0x00FE, with the low address byte
                    // first as in GetMemoryData.
                    WriteData(0xfc, 0x00, 0xff, 0xff);
                    WriteData(0xfe, 0x00, 0xff, 0xff);
                }
                else
                {
                    connection.SendAndReceive(new byte[] { 0x51, 0x52, 0x00, 0x00, 0x00, 0x00, 0xa3 }, 8);
                }
            }
            else
            {
                byte userFlag = (byte)userNo;
                connection.SendAndReceive(new byte[] { 0x51, 0x52, userFlag, 0x00, 0x00, 0x00, 0xa3 }, 8);
            }
        }

        public virtual string GetSerialNumber()
        {
            // Each of the two commands returns four bytes in reply bytes 2 to 5. The result puts
            // the second reply before the first, reads each from byte 5 down to byte 2, and forms
            // 16 lowercase hex digits.
            byte[] sn1 = new byte[] { 0x51, 0x27, 0x00, 0x00, 0x00, 0x00, 0xa3 };
            byte[] data1 = connection.SendAndReceive(sn1, 8);

            byte[] sn2 = new byte[] { 0x51, 0x28, 0x00, 0x00, 0x00, 0x00, 0xa3 };
            byte[] data2 = connection.SendAndReceive(sn2, 8);

            System.Text.StringBuilder resultIndex = new System.Text.StringBuilder();

            resultIndex.Append(string.Format("{0:x2}", data2[5]));
            resultIndex.Append(string.Format("{0:x2}", data2[4]));
            resultIndex.Append(string.Format("{0:x2}", data2[3]));
            resultIndex.Append(string.Format("{0:x2}", data2[2]));
            resultIndex.Append(string.Format("{0:x2}", data1[5]));
            resultIndex.Append(string.Format("{0:x2}", data1[4]));
            resultIndex.Append(string.Format("{0:x2}", data1[3]));
            resultIndex.Append(string.Format("{0:x2}", data1[2]));
            log.Debug("Serial Number : " + resultIndex.ToString());
            return resultIndex.ToString();
        }

        public virtual void SetSerialNumber(string serialNo)
        {
            // The base versions of SetSerialNumber, WriteData and Unlock all throw; models that
            // support them must override.
            throw new NotSupportToEndUserException();
        }

        public virtual bool WriteData(byte lowByteAddress, byte hiByteAddress, byte lowByteData, byte hiByteData)
        {
            throw new NotSupportToEndUserException();
        }

        public virtual void Unlock(byte lowByteData, byte hiByteData)
        {
            throw new NotSupportToEndUserException();
        }

        protected bool IsSingleUserMeter()
        {
            // Calls GetMeterInfo, so the first use costs one exchange and fills d. Project numbers
            // starting with "41" or "42" count as single-user whatever their UserNumber. Any other
            // model is single-user only when UserNumber is 0 or 1, so "3132" with 4 users returns
            // false.
            MeterInfo mi = GetMeterInfo();
            bool isSingle = true;

            if (mi.ProjectNo.Substring(0, 2) == "41" || mi.ProjectNo.Substring(0, 2) == "42")
                isSingle = true;
            else if (mi.UserNumber == 0 || mi.UserNumber == 1)
                isSingle = true;
            else
                isSingle = false;

            return isSingle;
        }
    }
}
