/*
 * Talks to a blood meter over a byte-command link and turns its replies into record counts,
 * decoded readings, meter identity and unit or alarm settings. Every exchange sends a 7-byte frame
 * that starts with 0x51 and ends with 0xA3, and reads back an 8-byte reply whose bytes 2 to 5
 * carry the data. GetMeterInfo reads the project number into d, and GetRecordAmount,
 * ClearAllRecords and readMeasureRange branch on d.ProjectNo. GetRecord classifies each reading as
 * normal, low or high against a range it asks the meter for once per measurement type and caches
 * in SpecRangeList. GetRecordAmount empties that cache, so the next records query the meter's
 * ranges again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using TeldaLor.PcLink.Meter.Record;
using TeldaLor.PcLink.Connection;
using TeldaLor.PcLink.Exceptions;

namespace TeldaLor.PcLink.Meter
{
    /// <summary>
    /// Meter driver whose count, record, identity and clear operations override AbstractMeter; the
    /// remaining public methods read or write meter settings through the same connection.
    /// </summary>
    public class GenBgmMeter : AbstractMeter
    {
        #region 內部結構
        /// <summary>
        /// Result of readSupportMPParas; callers see false in every field the meter reply does not
        /// set.
        /// </summary>
        public struct MPSupport
        {
            /// <summary>
            /// Glucose
            /// </summary>
            public bool BG;

            /// <summary>
            /// Ketone
            /// </summary>
            public bool KT;

            /// <summary>
            /// UA(Uric acid)
            /// </summary>
            public bool UA;

            /// <summary>
            /// CHOL(Cholesterol)
            /// </summary>
            public bool CHOL;

            /// <summary>
            /// LAC(Lactate)
            /// </summary>
            public bool LAC;
        }

        /// <summary>
        /// 血糖計系統模式
        /// </summary>
        private enum ModuleModeEnum : byte
        {
            /// <summary>
            /// 血糖計模式
            /// </summary>
            BGM = 0xBA,

            /// <summary>
            /// 生理檢測模式
            /// </summary>
            MCU = 0xCD
        }

        /// <summary>
        /// One cached range entry per measurement type. bReadSpecRangeOK records whether the meter
        /// answered, so GetRecord knows whether LowValue and HighValue are usable or the Spec*
        /// defaults apply.
        /// </summary>
        public struct SpecRangeStruct
        {
            public BloodParameter2 SpecType;
            public bool bReadSpecRangeOK;
            public int LowValue;
            public int HighValue;
        }

        /// <summary>
        /// Filled one field at a time by readMPUnit; fields for types that were not queried keep
        /// whatever the caller passed in.
        /// </summary>
        public struct UnitStruct
        {
            /// <summary>
            /// Glucose Unit
            /// </summary>
            public GlucoseUnitEnum bgUnit;

            /// <summary>
            /// Ketone Unit
            /// </summary>
            public KetoneUnitEnum ktUnit;

            /// <summary>
            /// Cholesterol Unit
            /// </summary>
            public CHOLUnitEnum cholUnit;

            /// <summary>
            /// Uri Acid Unit
            /// </summary>
            public UAUnitEnum uaUnit;

            /// <summary>
            /// Lactate Unit
            /// </summary>
            public LACUnitEnum lacUnit;

            /// <summary>
            /// Hb Unit
            /// </summary>
            public HbUnitEnum hbUnit;

            /// <summary>
            /// HCT Unit
            /// </summary>
            public HCTUnitEnum hctUnit;

            /// <summary>
            /// TG Unit
            /// </summary>
            public TGUnitEnum tgUnit;
        }
        #endregion

        #region Field(s)
        /// <summary>
        /// Default low and high limits per measurement type. GetRecord uses them only when
        /// readMeasureRange did not return a range for that type; the glucose pair 20 to 600
        /// matches a meter range of 2 to 60 after readMeasureRange multiplies by 10.
        /// </summary>
        private int _SpecGlucoseLow = 20;
        private int _SpecGlucoseHigh = 600;
        private int _SpecKetoneLow = 3;
        private int _SpecKetoneHigh = 240;
        private int _SpecCHOLLow = 100;
        private int _SpecCHOLHigh = 400;
        private int _SpecUALow = 30;
        private int _SpecUAHigh = 200;
        private int _SpecLACLow = 3;
        private int _SpecLACHigh = 198;
        private int _SpecHbLow = 68;
        private int _SpecHbHigh = 240;
        private int _SpecHCTLow = 0;
        private int _SpecHCTHigh = 99;
        private int _SpecTGLow = 70;
        private int _SpecTGHigh = 600;

        private bool _bSupportMemoryCapacity = false;
        /// <summary>
        /// Per-type range cache used by GetRecord. It is created on first use if null and replaced
        /// by a new empty list on every GetRecordAmount call.
        /// </summary>
        private List<SpecRangeStruct> SpecRangeList;
        #endregion
        #region Property(s)
		/// <summary>
		/// Plain accessors over the default limits; a value set here affects only records read
		/// after the change, and only for types whose meter range could not be read.
		/// </summary>
		public int SpecGlucoseLow { get { return _SpecGlucoseLow; } set { _SpecGlucoseLow = value; } }

		public int SpecGlucoseHigh { get { return _SpecGlucoseHigh; } set { _SpecGlucoseHigh = value; } }

		public int SpecKetoneLow { get { return _SpecKetoneLow; } set { _SpecKetoneLow = value; } }

		public int SpecKetoneHigh { get { return _SpecKetoneHigh; } set { _SpecKetoneHigh = value; } }

		public int SpecCHOLLow { get { return _SpecCHOLLow; } set { _SpecCHOLLow = value; } }

		public int SpecCHOLHigh { get { return _SpecCHOLHigh; } set { _SpecCHOLHigh = value; } }

		public int SpecUALow { get { return _SpecUALow; } set { _SpecUALow = value; } }

		public int SpecUAHigh { get { return _SpecUAHigh; } set { _SpecUAHigh = value; } }

		public int SpecLACLow { get { return _SpecLACLow; } set { _SpecLACLow = value; } }

		public int SpecLACHigh { get { return _SpecLACHigh; } set { _SpecLACHigh = value; } }

		public int SpecTGLow { get { return _SpecTGLow; } set { _SpecTGLow = value; } }

		public int SpecTGHigh { get { return _SpecTGHigh; } set { _SpecTGHigh = value; } }

		public int SpecHbLow { get { return _SpecHbLow; } set { _SpecHbLow = value; } }

		public int SpecHbHigh { get { return _SpecHbHigh; } set { _SpecHbHigh = value; } }

		public int SpecHCTLow { get { return _SpecHCTLow; } set { _SpecHCTLow = value; } }

        public int SpecHCTHigh { get { return _SpecHCTHigh; } set { _SpecHCTHigh = value; } }
        #endregion

        #region Public Method(s)
        /// <summary>
        /// All timing and retry settings come from the base class defaults.
        /// </summary>
        public GenBgmMeter(AbstractConnection connection):base(connection)
        {
        }

        /// <summary>
        /// Byte delay, command delay, receive timeout and retry count are forwarded unchanged to
        /// the base constructor.
        /// </summary>
        public GenBgmMeter(AbstractConnection connection,int txOneByteDelayInMs,
        int txCommandDelayInMs, int rxTimeoutInMS, int retryTimes): base(connection, txOneByteDelayInMs,
        txCommandDelayInMs, rxTimeoutInMS, retryTimes)
        {}

        /// <summary>
        /// Works out how many records can be read for a user. The raw count from command 0x2B is
        /// corrected per project: it is capped by the meter's reported memory capacity, shifted by
        /// one on projects that store count minus one, or reduced when the last slot holds no real
        /// reading.
        /// </summary>
        public override int GetRecordAmount(MeterUserNo userNo)
        {
            int memCapacity = 0; // 記憶體最高紀錄數量
            // On single-user meters the requested user is ignored and the current user's memory is
            // counted.
            if (IsSingleUserMeter()) userNo = MeterUserNo.CurrentUser;
            // Starting from an empty cache makes the GetRecord calls that follow, including the
            // probe in the default branch below, ask the meter for fresh measurement ranges.
            SpecRangeList = new List<SpecRangeStruct>();
            SpecRangeList.Clear();
            // 電量資訊帶有總紀錄數
            byte[] rx = connection.SendAndReceive(new byte[] { 0x51, 0x2B, (byte)userNo, 0, 0, 0, 0xA3 }, 8);
            // Worked example: rx[2]=0x2C and rx[3]=0x01 give 0x012C, which is 300 records.
            int recordAmount = (rx[3] << 8) + rx[2];            // 唯讀變數：總紀錄數(Dword -> Little Endian)

            // Only the default branch below uses the newest-record index, to decide whether the
            // last slot needs checking.
            int recordIndex = (rx[5] << 8) + rx[4];             // 唯讀變數：最新紀錄 Index

            // A project number of "0000" means identity has not been read yet, so it is fetched
            // before the per-project rules are chosen.
            if (d.ProjectNo == "0000")
                d = GetMeterInfo();

            // Project 4261 never uses the capacity query. Every other project uses it first, and
            // the switch below runs only for 4261 or when the capacity read fails.
            if (d.ProjectNo != "4261" && readMemoryCapacity(out memCapacity))
            {
                // 嘗試讀取「支援的記憶體紀錄數」， 
                // 若有值則必定小於「記憶體儲存最大筆數」(因為2筆資料為1讀數)
                if (recordAmount > memCapacity)
                    recordAmount = memCapacity;
            }
            else
            {
                // Fallback rules, keyed on the four-digit project text produced by GetMeterInfo.
                switch (d.ProjectNo)
                {
                    case "4255":
                    case "4240":
                        // These projects report 65535 when empty and otherwise report one less
                        // than the real count, so 0x00FF becomes 256; the result is then capped at
                        // 448.
                        if (recordAmount == 65535)
                            recordAmount = 0;
                        else
                            recordAmount++;

                        if (recordAmount > 448)
                            recordAmount = 448;
                        break;


                    // Project 4230 asks for the switch state with the same 0x24 command
                    // GetMeterInfo uses. A reply of "0000" or sub-model "D" means the count needs
                    // the same 65535-or-plus-one adjustment as above.
                    case "4230":
                        // D型機多了Switch，所以要依Switch進行調整
                        byte[] tx = connection.SendAndReceive(new byte[] { 0x51, 0x24, 0x00, 0x00, 0x00, 0x00, 0xA3 }, 8);
                        // The two reply bytes are joined high byte first as hex text, so 0x00 and
                        // 0x00 give "0000".
                        string sSwitch = string.Format("{0:X2}", tx[3]) + string.Format("{0:X2}", tx[2]);
                        bool IsOn;
                        if (sSwitch == "0000")
                            IsOn = true;
                        else
                            IsOn = (d.SubModel.ToUpper() == "D");

                        // When the switch is off the raw count is returned as is.
                        if (IsOn)
                        {
                            if (recordAmount == 65535)
                                recordAmount = 0;
                            else
                                recordAmount++;
                        }
                        break;
                    default:
                        // The last slot is probed only when there are records and the count runs
                        // more than one ahead of the newest index. For example, a count of 300
                        // with index 298 triggers the probe, while index 299 does not.
                        if (recordAmount > 0 && (recordAmount - recordIndex) > 1)
                        {
                            // 歷史資料最大數量時可能多算一筆資料
                            // 若最後一筆資料的值大於1000或讀取失敗，就不計入該筆
                            try
                            {
                                // Reads the last slot, index count minus one, always for the
                                // current user. The cast assumes GetRecord returns a BloodGlucose,
                                // which the GetRecord below does.
                                BloodGlucose bgRecord = (BloodGlucose)GetRecord(recordAmount - 1, MeterUserNo.CurrentUser);
                                // A value above 1000 marks the slot as not a real reading, so it
                                // is excluded from the count.
                                if (bgRecord.Value > 1000)      // 有紀錄
                                    recordAmount--;
                            }
                            catch (Exception e)
                            {
                                // A failed read of the last slot also excludes it, so one bad slot
                                // does not make the whole count fail.
                                recordAmount--;
                            }
                        }
                        break;
                }
            }
            return recordAmount;
        }

        /// <summary>
        /// Reads one stored reading by index. It joins the data halves of two commands into the
        /// 8-byte layout BloodGlucose decodes, then sets MeasuredStatus by comparing the value with
        /// a per-type range: the meter's own range, cached in SpecRangeList, or the Spec* defaults.
        /// </summary>
        public override AbstractRecord GetRecord(int recIndex, MeterUserNo userNo)
        {
            int recIndexA = 0;
            int recIndexB = 0;
            BloodGlucose bg;
            int bLowValue = 0;                   // 血糖-低量警示；
            int bHighValue = 0;                 // 血糖-高量警示；
            bool bReadOKFlag = false;
            bool bfindType = false;             // 標記是否已讀取過當前型態之血糖量值範圍 2012/06/30 ADD
            // The index goes out as two bytes, low then high. For example, 300 (0x12C) sends 0x2C
            // and 0x01, while indexes up to 255 send a high byte of 0.
            if (recIndex > 0xFF)
            {
                recIndexA = (recIndex & 0xFF);
                recIndexB = (recIndex >> 8);
            }
            else
            {
                recIndexA = recIndex;
            }
            if (IsSingleUserMeter()) userNo = MeterUserNo.CurrentUser;

            SpecRangeStruct OneSpec;
            // Commands 0x25 and 0x26 address the same record and user. Each reply carries four
            // data bytes at offsets 2 to 5.
            byte[] rx = connection.SendAndReceive(new byte[] { 0x51, 0x25, (byte)recIndexA, (byte)recIndexB, 0x00, (byte)userNo, 0xA3 }, 8);
            byte[] rx1 = connection.SendAndReceive(new byte[] { 0x51, 0x26, (byte)recIndexA, (byte)recIndexB, 0x00, (byte)userNo, 0xA3 }, 8);
            byte[] rx2 = new byte[8];
            // Bytes 2 to 5 of the 0x25 reply become bytes 0 to 3 of the record buffer, and those
            // of the 0x26 reply become bytes 4 to 7; this order is what the BloodGlucose
            // constructor receives.
            rx2[0] = rx[2];
            rx2[1] = rx[3];
            rx2[2] = rx[4];
            rx2[3] = rx[5];
            rx2[4] = rx1[2];
            rx2[5] = rx1[3];
            rx2[6] = rx1[4];
            rx2[7] = rx1[5];
            
            bg = new BloodGlucose(rx2);

            if (bg != null)
            {
                #region 各型血糖量值範圍的判斷
                if (SpecRangeList == null)
                    SpecRangeList = new List<SpecRangeStruct>();
                // Searches the cache for this record's type; the first match wins, and a match
                // with bReadSpecRangeOK false still counts as found, so a failed type is not
                // queried again.
                for (int i = 0; i < SpecRangeList.Count; i++)
                {
                    if (SpecRangeList[i].SpecType == bg.BloodPara2)
                    {
                        bfindType = true;
                        bReadOKFlag = SpecRangeList[i].bReadSpecRangeOK;
                        if (bReadOKFlag)
                        {
                            bLowValue = SpecRangeList[i].LowValue;
                            bHighValue = SpecRangeList[i].HighValue;
                        }
                        break;
                    }
                }
                // On the first record of a type, the range is read from the meter once and stored
                // together with its success flag. A read that throws propagates out of GetRecord
                // and nothing is cached for that type.
                if (!bfindType)
                {
                    OneSpec = new SpecRangeStruct();
                    OneSpec.SpecType = bg.BloodPara2;
                    OneSpec.bReadSpecRangeOK = readMeasureRange(bg.BloodPara2, ref bLowValue, ref bHighValue);
                    OneSpec.LowValue = bLowValue;
                    OneSpec.HighValue = bHighValue;
                    SpecRangeList.Add(OneSpec);
                    bReadOKFlag = OneSpec.bReadSpecRangeOK;
                }
                // When the meter gave no range, the default pair for the type is used. Types not
                // listed here keep the values 0 and 0, so every value above 0 reads as High.
                if (!bReadOKFlag)
                {
                    switch (bg.BloodPara2)
                    {
                        case BloodParameter2.Glucose:
                            bLowValue = SpecGlucoseLow;
                            bHighValue = SpecGlucoseHigh;
                            break;

                        case BloodParameter2.Ketone:
                            bLowValue = SpecKetoneLow;
                            bHighValue = SpecKetoneHigh;
                            break;

                        case BloodParameter2.HCT:
                            bLowValue = SpecHCTLow;
                            bHighValue = SpecHCTHigh;
                            break;

                        case BloodParameter2.CHOL:
                            bLowValue = SpecCHOLLow;
                            bHighValue = SpecCHOLHigh;
                            break;

                        case BloodParameter2.Hb:
                            bLowValue = SpecHbLow;
                            bHighValue = SpecHbHigh;
                            break;

                        case BloodParameter2.Lactate:
                            bLowValue = SpecLACLow;
                            bHighValue = SpecLACHigh;
                            break;

                        case BloodParameter2.UA:
                            bLowValue = SpecUALow;
                            bHighValue = SpecUAHigh;
                            break;

                        case BloodParameter2.TG:
                            bLowValue = SpecTGLow;
                            bHighValue = SpecTGHigh;
                            break;
                    }
                }
                #endregion

                // 0xFFFF is treated as no valid measurement. Otherwise, with glucose defaults 20
                // to 600, a value of 15 is Low, 120 is Normal and 650 is High.
                if (bg.Value == 0xFFFF)
                    bg.MeasuredStatus = BloodMeasuredStatus.Invalid;
                else if (bg.Value >= bLowValue && bg.Value <= bHighValue)
                    bg.MeasuredStatus = BloodMeasuredStatus.Normal;
                else if (bg.Value < bLowValue)
                    bg.MeasuredStatus = BloodMeasuredStatus.Low;
                else if (bg.Value > bHighValue)
                    bg.MeasuredStatus = BloodMeasuredStatus.High;
                else      // 警告值範圍故障
                    bg.MeasuredStatus = BloodMeasuredStatus.Invalid;
            }
            return bg;
        }

        /// <summary>
        /// Identifies the meter and stores the result in d as well as returning it. The 0x24 query
        /// gives the project number as hex digits plus a sub-model and version; meters that answer
        /// "0000" or time out are asked instead with command 0x22 0xC2, whose number is read as
        /// decimal.
        /// </summary>
        public override MeterInfo GetMeterInfo()
        {
            string sProjectNo, sSubModel;
            int subVersion;

            try
            {
                // 電量資訊帶有專案編號 (2013/9/17更新： 先不支援wakeup指令，使用專案編號連線)

                byte[] tx = connection.SendAndReceive(new byte[] { 0x51, 0x24, 0x00, 0x00, 0x00, 0x00, 0xA3 }, 8);
                // Bytes 3 and 2 are printed as hex, high byte first, so 0x42 and 0x55 give the
                // text "4255"; the case labels elsewhere compare against text made this way.
                sProjectNo = string.Format("{0:X2}", tx[3]) + string.Format("{0:X2}", tx[2]);
                if (sProjectNo == "0000")      // 2012-05-23 : 3230號專案之特例 (因不支援Switch Command)
                {
                    byte[] tx1 = connection.SendAndReceive(new byte[] { 0x51, 0x22, 0xC2, 0x00, 0x00, 0x00, 0xA3 }, 8);
                    // The alternative query gives a 16-bit number printed as four decimal digits,
                    // so tx1[5]=0x0C and tx1[4]=0x9E give "3230".
                    sProjectNo = string.Format("{0:d4}", tx1[5] * 256 + tx1[4]);
                    sSubModel = string.Empty;
                    subVersion = 1;     // 預設此型號為1.0版本
                }
                else
                {
                    // The sub-model byte is offset from '@', so 1 becomes "A" and 4 becomes "D",
                    // the value GetRecordAmount checks for project 4230.
                    sSubModel = ((char)(0x40 + tx[4])).ToString() ?? "";
                    subVersion=tx[5];
                }
                d = new MeterInfo(sProjectNo, sSubModel, subVersion);
                return d;
            }
            catch(Exception e)
            {
                // Only a timeout, detected by the word in the exception message, leads to the
                // alternative identity query. Any other failure is rethrown, and an error in the
                // alternative query itself also propagates.
                if (e.Message.ToLower().Contains("timeout"))  // 2012-05-23 : 3230號專案之特例 (因不支援Switch Command)
                {
                    byte[] tx = connection.SendAndReceive(new byte[] { 0x51, 0x22, 0xC2, 0x00, 0x00, 0x00, 0xA3 }, 8);
                    sProjectNo = string.Format("{0:d4}", tx[5] * 256 + tx[4]);
                    sSubModel = string.Empty;
                    subVersion = 1;     // 預設此型號為1.0版本
                    d = new MeterInfo(sProjectNo, sSubModel, subVersion);
                    return d;
                }
                else
                    throw e;
            }
        }

        /// <summary>
        /// 清除全部記錄.
        /// </summary>
        /// <exception cref="TimeoutException">連線逾時未回應</exception>
        /// <exception cref="ReceivedUnexpectedDataException">連線接收到錯誤資訊</exception>
        public override void ClearAllRecords(MeterUserNo userNo)
        {
            // Identity is fetched only when d is null, because the clear sequence depends on the
            // project.
            if (d == null)
                d = GetMeterInfo();

            switch (d.ProjectNo)
            {
                case "4255":
                    // The two Unlock bytes are the project number's bytes low first, so "4255"
                    // unlocks with 0x55, 0x42. The two 0x32 writes that follow, to 0xFC and 0xFE
                    // with 0xFFFF, must come after the unlock.
                    Unlock(0x55, 0x42);
                    connection.SendAndReceive(new byte[] { 0x51, 0x32, 0xFC, 0x00, 0xFF, 0xFF, 0xA3 }, 8);
                    connection.SendAndReceive(new byte[] { 0x51, 0x32, 0xFE, 0x00, 0xFF, 0xFF, 0xA3 }, 8);
                    break;

                case "4232":
                    Unlock(0x32, 0x42);
                    connection.SendAndReceive(new byte[] { 0x51, 0x32, 0xFC, 0x00, 0xFF, 0xFF, 0xA3 }, 8);
                    connection.SendAndReceive(new byte[] { 0x51, 0x32, 0xFE, 0x00, 0xFF, 0xFF, 0xA3 }, 8);
                    break;

                case "4230":
                    Unlock(0x30, 0x42);
                    connection.SendAndReceive(new byte[] { 0x51, 0x32, 0xFC, 0x00, 0xFF, 0xFF, 0xA3 }, 8);
                    connection.SendAndReceive(new byte[] { 0x51, 0x32, 0xFE, 0x00, 0xFF, 0xFF, 0xA3 }, 8);
                    break;

                case "4240":
                    Unlock(0x40, 0x42);
                    connection.SendAndReceive(new byte[] { 0x51, 0x32, 0xFC, 0x00, 0xFF, 0xFF, 0xA3 }, 8);
                    connection.SendAndReceive(new byte[] { 0x51, 0x32, 0xFE, 0x00, 0xFF, 0xFF, 0xA3 }, 8);
                    break;

                default:
                    // Projects without their own sequence use the base class's clear procedure for
                    // the given user.
                    base.ClearAllRecords(userNo);
                    break;
            }
        }

        /// <summary>
        /// 讀取機構支援的記憶體紀錄數
        /// </summary>
        /// <param name="amount">Out:機構支援的記憶體紀錄數</param>
        /// <returns>true:成功;false:失敗</returns>
        public bool readMemoryCapacity(out int amount)
        {
            // Asks the meter how many records its memory holds. It returns true with the 16-bit
            // value only for a proper 8-byte reply that is not an echo; an echo, a short reply or
            // any exception gives false with amount 0.
            bool bFinal = false;
            byte[] tx = new byte[7];
            amount = 0;
            try
            {
                tx[0] = 0x51;
                tx[1] = 0x2F;
                tx[2] = 0xA2;
                tx[3] = 0xFF;
                tx[4] = 0x00;
                tx[5] = 0x00;
                tx[6] = 0xA3;

                byte[] rx = connection.SendAndReceive(tx, 8);
                if (rx != null && rx.Length == 8)
                {
                    // An echoed command means the meter does not know this query. Only a non-echo
                    // reply is trusted as the capacity.
                    if (!checked_echo(tx, rx))
                    {
                        // Little-endian value: rx[4]=0xC0 and rx[5]=0x01 give 448.
                        amount = rx[5] * 256 + rx[4];
                        bFinal = true;
                    }
                }
                return bFinal;
            }
            catch
            {
                return bFinal;
            }
        }

        /// <summary>
        /// 設定血糖計的系統單位、計時方式(24/12)、計量方式(MMDD/DDMM).
        /// </summary>
        /// <param name="sysFlag">血糖單位、計時方式(24/12)、計量方式(MMDD/DDMM)</param>
        /// <returns>假如命令字串的傳送接收成功，且傳回值與寫入值相同，則傳回true，否則傳回false</returns>
        private bool setBGSystemFlag(BGSystemFlag sysFlag)
        {
            // Read-modify-write of the system flag byte: only the unit bit (bit 0) and the
            // time-format bit (bit 3) are replaced. Success needs a fresh read to show both values
            // as requested.
            bool bFinal = false;

            byte[] mBGflag = readBGSystemFlag();
            byte[] tx = new byte[7];

            // With no valid current flags nothing is written, so the other bits are never
            // overwritten with guessed values.
            if (mBGflag != null && mBGflag.Length == 8)
            {
                tx[0] = 0x51;
                tx[1] = 0x31;
                // 0xF6 clears bits 0 and 3 and keeps the rest. For example, current 0x0F with unit
                // 1 and time 0 gives 0x06 + 1 + 0 = 0x07.
                tx[2] = Convert.ToByte((mBGflag[2] & 0xF6) + (byte)sysFlag.BGUnit + ((byte)sysFlag.TimeExpression << 3));
                // Bytes 3 to 5 are sent back exactly as read, so the meter's other settings in
                // them are kept.
                tx[3] = mBGflag[3];
                tx[4] = mBGflag[4];
                tx[5] = mBGflag[5];
                tx[6] = 0xA3;
                byte[] rx = connection.SendAndReceive(tx, 8);

                // The reply to the write is not examined; the result is judged only by reading the
                // flags again.
                byte[] mBGflag2 = readBGSystemFlag();
                if (mBGflag2 != null)
                {
                    BGSystemFlag mFlag = new BGSystemFlag();
                    mFlag.BGUnit = (BGUnitEnum)(mBGflag2[2] & 0x01);
                    mFlag.TimeExpression = (TimeExpEnum)((mBGflag2[2] & 0x08) >> 3);

                    if (mFlag.BGUnit == sysFlag.BGUnit && mFlag.TimeExpression == sysFlag.TimeExpression)
                        bFinal = true;
                }
            }
            return bFinal;
        }

        /// <summary>
        /// 讀取血糖單位、計時方式(24/12)、計量方式(MMDD/DDMM).
        /// </summary>
        /// <returns>假如命令字串的傳送接收成功，則傳回8位元組的回應，否則傳回null</returns>
        internal byte[] readBGSystemFlag()
        {
            try
            {
                // Command 0x21 returns the raw flag reply. Callers decode byte 2 themselves and
                // get null instead of an exception on any failure.
                byte[] rx = connection.SendAndReceive(new byte[] { 0x51, 0x21, 0x00, 0x00, 0x00, 0x00, 0xA3 }, 8);

                if (rx != null && rx.Length == 8)
                    return rx;
                else
                    return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 讀取血糖單位、計時方式(24/12)、計量方式(MMDD/DDMM).
        /// </summary>
        /// <returns>假如命令字串的傳送接收成功，則傳回true，否則傳回false</returns>
        public bool readBGSystemFlag(ref BGSystemFlag sysFlag)
        {
            // Decodes unit from bit 0 and time format from bit 3 of flag byte 2. On failure it
            // returns false and leaves sysFlag unchanged.
            bool bFinal = false;
            byte[] mBGflag = readBGSystemFlag();
            if (mBGflag != null)
            {
                sysFlag.BGUnit = (BGUnitEnum)(mBGflag[2] & 0x01);
                sysFlag.TimeExpression = (TimeExpEnum)((mBGflag[2] & 0x08) >> 3);
                bFinal = true;
            }
            return bFinal;
        }

        /// <summary>
        /// 設定警示範圍
        /// </summary>
        /// <param name="bgType">血糖種類</param>
        /// <param name="LowerValue">低警報值</param>
        /// <param name="UpperValue">高警報值</param>
        /// <returns>假如傳送與回傳值一致，則為True，否則為False</returns>
        public bool setWarningRange(BloodParameter1 bgType, int LowerValue, int UpperValue)
        {
            // Writes an alarm range for the general, before-meal or after-meal category and
            // confirms it by reading it back. It returns false without sending anything when the
            // category is unsupported, either value is outside 1 to 255, or the upper value is not
            // above the lower.
            bool bFinal = false;
            int lValue = 0,
                hValue = 0;

            if (bgType == BloodParameter1.Gen || bgType == BloodParameter1.AC || bgType == BloodParameter1.PC)
            {
                if (LowerValue > 0 && LowerValue <= 255 && UpperValue > 0 && UpperValue <= 255)
                {
                    if (UpperValue > LowerValue)
                    {
                        // Command 0x3F carries the category in byte 2, the lower limit in byte 4
                        // and the upper limit in byte 5. A setting of 70 and 180 sends 0x46 and
                        // 0xB4.
                        byte[] rx = connection.SendAndReceive(new byte[] { 0x51, 0x3F, (byte)bgType, 0x00, (byte)LowerValue, (byte)UpperValue, 0xA3 }, 8);
                        if (rx != null && rx.Length == 8)
                        {
                            // Success needs the read-back pair to match exactly, because a meter
                            // may clamp or ignore the write and still reply.
                            bFinal = readWarningRange(bgType, ref lValue, ref hValue);
                            if (bFinal && lValue == LowerValue && hValue == UpperValue)
                            {
                                bFinal = true;
                            }
                            else
                            {
                                bFinal = false;
                            }
                        }
                    }
                }
            }
            return bFinal;
        }

        /// <summary>
        /// 讀取警示範圍 讀取飯前、飯後的血糖警示範圍
        /// </summary>
        /// <param name="bgType">血糖種類</param>
        /// <param name="LowerValue">整數變數-低警報值</param>
        /// <param name="UpperValue">整數變數-高警報值</param>
        /// <returns>假如命令字串的傳送接收成功，則傳回true，否則傳回false</returns>
        public bool readWarningRange(BloodParameter1 bgType, ref int LowerValue, ref int UpperValue)
        {
            // Reads the alarm range for the same three categories with command 0x2F. Other
            // categories, short replies and any exception return false, leaving the ref values as
            // they were.
            bool bFinal = false;

            try
            {
                if (bgType == BloodParameter1.Gen || bgType == BloodParameter1.AC || bgType == BloodParameter1.PC)
                {
                    byte[] rx = connection.SendAndReceive(new byte[] { 0x51, 0x2F, (byte)bgType, 0x00, 0x00, 0x00, 0xA3 }, 8);
                    if (rx != null && rx.Length == 8)
                    {
                        LowerValue = rx[4];      // 2012-08-31 : 下限值由Lo-byte表示
                        UpperValue = rx[5];      // 2012-08-31 : 上限值由Hi-byte表示
                        bFinal = true;
                    }
                }
                return bFinal;
            }
            catch
            {
                return bFinal;
            }
        }

        /// <summary>
        /// 回傳各型血糖量測範圍(高、低值)
        /// <para>2012/06/30 ADD</para>
        /// </summary>
        /// <param name="bloodType"></param>
        /// <param name="lowValue"></param>
        /// <param name="HighValue"></param>
        /// <returns>true:成功;false:失敗</returns>
        public bool readMeasureRange(BloodParameter2 bloodType, ref int lowValue, ref int HighValue)
        {
            // Asks the meter for the measuring range of one measurement type. tx queries the
            // type's parameter item cmd, and tx1 queries item cmd1, whose reply serves as a
            // comparison. Project 4261 must be switched into BGM mode for the query and back to
            // MCU afterwards.
            bool bFinal = false;
            byte[] rx, rx1;
            byte[] tx = new byte[7];
            byte[] tx1 = new byte[7];
            byte cmd = 0;
            byte cmd1 = 1;
            // The receive timeout is saved before anything is sent, so the catch block can restore
            // it even if the failure comes after it was lowered.
            int iSaveTmp = connection.RxTimeoutInMs;

            #region 各型血糖狀態值對應的指令與查詢指令
            try
            {
                //根據各型血糖選擇要查詢的系統參數指令 與 查詢系統參數狀態的指令
                switch (bloodType)
                {
                    case BloodParameter2.Glucose:
                        cmd = 0x00;     // 設定血糖的系統參數狀態的指令
                        cmd1 = 0x01;    // 設定血糖的系統參數範圍的指令 
                        break;

                    case BloodParameter2.Ketone:
                        cmd = 0x01;     // 設定酮體的系統參數狀態的指令
                        cmd1 = 0x00;    // 設定酮體的系統參數範圍的指令
                        break;

                    case BloodParameter2.UA:
                        cmd = 0x02;     // 設定尿酸的系統參數狀態的指令
                        cmd1 = 0x00;    // 設定尿酸的系統參數範圍的指令
                        break;

                    case BloodParameter2.CHOL:
                        cmd = 0x03;     // 設定膽固醇的系統參數狀態的指令
                        cmd1 = 0x00;    // 設定膽固醇的系統參數範圍的指令
                        break;

                    case BloodParameter2.Hb:
                        cmd = 0x04;     // 設定血紅素的系統參數狀態的指令
                        cmd1 = 0x01;    // 設定血紅素的系統參數範圍的指令
                        break;

                    case BloodParameter2.Lactate:
                        cmd = 0x05;     // 設定乳酸的系統參數狀態的指令
                        cmd1 = 0x00;    // 設定乳酸的系統參數範圍的指令
                        break;

                    case BloodParameter2.HCT:
                        cmd = 0x06;     // 設定血球比容的系統參數狀態的指令
                        cmd1 = 0x00;    // 設定血球比容的系統參數範圍的指令
                        break;

                    case BloodParameter2.TG:
                        cmd = 0x08;     // 設定三酸甘油酯的系統參數狀態的指令
                        cmd1 = 0x00;    // 設定三酸甘油酯的系統參數範圍的指令
                        break;

                    // Types not listed return false before anything is sent.
                    default:
                        return false;   // 不是目前支援的血糖種類
                }
                //讀取狀態的指令格式
                tx[0] = 0x51;   // Head
                // Both frames use sub-command 0xA2; only the parameter item in byte 3 differs
                // between them.
                tx[1] = 0x2F;   // Cmd1
                tx[2] = 0xA2;   // Cmd2                                                     
                tx[3] = cmd;    // 參數項目☆ 
                tx[4] = 0x00;   // Lo-byte
                tx[5] = 0x00;   // Hi-byte
                tx[6] = 0xA3;   // CheckSum

                //讀取範圍的指令格式
                tx1[0] = 0x51;   // Head
                tx1[1] = 0x2F;   // Cmd1
                tx1[2] = 0xA2;   // Cmd2                                                     
                tx1[3] = cmd1;    // 參數項目☆ 
                tx1[4] = 0x00;   // Lo-byte
                tx1[5] = 0x00;   // Hi-byte
                tx1[6] = 0xA3;   // CheckSum
                // Identity is fetched when d is null, because the query sequence depends on the
                // project.
                if (d == null)
                    d = GetMeterInfo();
                switch (d.ProjectNo)
                {
                    case "4261":
                        // If the switch to BGM mode fails, nothing is queried, the mode and
                        // timeout are left as they were, and false is returned.
                        if (SwitchMode(ModuleModeEnum.BGM))     // 切換到血糖模式
                        {

                            iSaveTmp = connection.RxTimeoutInMs;
                            // The shorter timeout applies only to this one query. The mode is
                            // switched back to MCU and the saved timeout restored right after,
                            // whatever the reply.
                            connection.RxTimeoutInMs = 1200;    // 降至1.2秒timeout (但實測會增至約1.8秒)
                            rx = connection.SendAndReceive(tx, 8);
                            if (rx != null && rx.Length == 8)
                            {
                                // The reply must echo head, command, sub-command and the requested
                                // item before its bytes 4 and 5 are read as low and high limits.
                                if (rx[0] == 0x51 && rx[1] == 0x2F && rx[2] == 0xA2 && rx[3] == tx[3])
                                {
                                    if (rx[4] == 0x00 && rx[5] == 0x00)      // 該血糖參數未啟用
                                    {
                                        bFinal = false;
                                    }
                                    else
                                    {
                                        lowValue = rx[4];
                                        HighValue = rx[5];
                                        bFinal = true;
                                    }
                                }
                            }
                            SwitchMode(ModuleModeEnum.MCU);
                            connection.RxTimeoutInMs = iSaveTmp;
                        }
                        break;

                    default:
                        // Both queries are sent before either reply is checked, so a timeout on
                        // either one propagates.
                        rx = connection.SendAndReceive(tx, 8);
                        rx1 = connection.SendAndReceive(tx1, 8);
                        if (rx != null && rx.Length == 8)
                        {
                            if (rx[0] == 0x51 && rx[1] == 0x2F && rx[2] == 0xA2 && rx[3] == tx[3])
                            {
                                // Limits of 0 and 0, or limits identical to the cmd1 reply, are
                                // treated as no range, so GetRecord falls back to its defaults.
                                if ((rx[4] == 0x00 && rx[5] == 0x00) || (rx[4] == rx1[4] && rx[5] == rx1[5]))      // 該血糖參數未啟用
                                {
                                    bFinal = false;
                                }
                                else
                                {
                                    lowValue = rx[4];
                                    HighValue = rx[5];

                                    // 2012/7/10 增加 1.1讀回x1數值後，再x10數值.
                                    if (bloodType == BloodParameter2.Glucose || bloodType == BloodParameter2.CHOL || bloodType == BloodParameter2.TG)
                                    {
                                        lowValue *= 10;
                                        HighValue *= 10;
                                    }


                                    bFinal = true;
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // 2012/6/30 ADD 若過程中Timeout表示該型血糖不支援
                if (d.ProjectNo == "4261")
                {
                    // For 4261 the saved timeout is restored and the meter returned to MCU mode
                    // before the error propagates, so a failed query does not leave the link in
                    // BGM mode.
                    connection.RxTimeoutInMs = iSaveTmp;
                    SwitchMode(ModuleModeEnum.MCU);
                }

                throw e;
            }
            #endregion
            return bFinal;
        }

        /// <summary>
        /// 切換血糖計系統模式
        /// </summary>
        /// <param name="mType">Module模式Enum</param>
        /// <returns>true:成功;false:失敗</returns>
        private bool SwitchMode(ModuleModeEnum mType)
        {
            // Sends command 0xBE with the mode byte as the sub-command. Success means an 8-byte
            // reply whose byte 2 echoes the mode; any exception gives false.
            bool bFinal = false;
            byte[] rx;
            byte[] tx=new byte[7];
            tx[0] = 0x51;   // Head
            tx[1] = 0xBE;   // Cmd1
            tx[2] = (byte)mType;   // Cmd2                                                     
            tx[3] = 0x00;
            tx[4] = 0x00;   // Lo-byte
            tx[5] = 0x00;   // Hi-byte
            tx[6] = 0xA3;   // CheckSum
            try
            {
                rx = connection.SendAndReceive(tx, 8);
                if (rx != null && rx.Length == 8)
                {
                    if (rx[2] == (byte)mType)
                        bFinal = true;
                }

                return bFinal;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Blood Parameter 1 (也就是老年分類：飯前/飯後/一般)上下限 - 讀取
        /// </summary>
        /// <param name="bloodType"></param>
        /// <param name="lowValue"></param>
        /// <param name="HighValue"></param>
        /// <returns></returns>
        public bool ReadBGTargetRange(BloodParameter1 bloodType,ref int lowValue,ref int HighValue)
        {

            // Reads the target range of the general, before-meal or after-meal category. Unlike
            // readWarningRange, an echoed reply or an 0xFFFF payload raises NotSupportCommand
            // instead of returning false; other categories return false without sending anything.
            if ((bloodType == BloodParameter1.Gen) || (bloodType == BloodParameter1.AC) || (bloodType == BloodParameter1.PC))
            {
                bool bFinal = false;
                byte cmd0 = (byte)bloodType;
                byte[] tx = new byte[7];
                byte[] rx;
                tx[0] = 0x51;   // Head
                tx[1] = 0x2F;   // Cmd1
                tx[2] = cmd0;   // Cmd2                                                     
                tx[3] = 0x00;
                tx[4] = 0x00;   // Lo-byte
                tx[5] = 0x00;   // Hi-byte
                tx[6] = 0xA3;   // CheckSum
                try
                {
                    rx = connection.SendAndReceive(tx, 8);
                }
                catch (Exception e)
                {
                    throw e;
                }
                try
                {
                    if (rx != null && rx.Length == 8)
                    {
                        // An echo means the meter does not implement the query at all, which is
                        // reported as an exception so callers can tell it apart from a bad reply.
                        if (checked_echo(tx, rx))      // 送 Echo 
                        {
                            throw new NotSupportCommand();    // 明確指出該機型(用echo判斷)不支援此功能 (如 3230)
                        }
                        // A payload of 0xFF and 0xFF is also treated as unsupported.
                        if (rx[4] == 0xFF && rx[5] == 0xFF) 
                        {
                            throw new NotSupportCommand();    // 類似GLG08S的機型
                        }
                        // A reply for another command or category leaves the ref values unchanged
                        // and returns false.
                        if (rx[1] == 0x2F && rx[2]==cmd0)
                        {
                            // 下限值由Lo-byte表示，上限值由Hi-byte表示                           
                            lowValue=Convert.ToInt32(rx[4]);
                            HighValue=Convert.ToInt32(rx[5]);
                            bFinal = true;
                        }
                    }
                    return bFinal;
                }
                catch (Exception e3)
                {
                    throw e3;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Blood Parameter 1 (也就是老年分類：飯前/飯後/一般)上下限 - 寫入
        /// </summary>
        /// <param name="bloodType"></param>
        /// <param name="lowValue"></param>
        /// <param name="HighValue"></param>
        /// <returns></returns>
        public bool WriteBGTargetRange(BloodParameter1 bloodType, int lowValue, int HighValue)
        {
            // Writes a target range after first checking support by reading the general range. An
            // unsupported meter raises NotSupportCommand instead of receiving a write, and a
            // failed probe read stops the method the same way.
            int nLow=0;
            int nHigh=0;
            try
            {
                if (!ReadBGTargetRange(BloodParameter1.Gen, ref nLow, ref nHigh))
                    throw new NotSupportCommand();
            }
            catch (Exception e)
            {
                throw e;
            }

            // Only the three categories are written. Values are clamped into a byte, so -5 becomes
            // 0 and 300 becomes 255; unlike setWarningRange, the order of low and high is not
            // checked.
            if ((bloodType == BloodParameter1.Gen) || (bloodType == BloodParameter1.AC) || (bloodType == BloodParameter1.PC))
            {
                bool bFinal = false;
                byte cmd0= (byte)bloodType;
                if (lowValue < 0)
                    lowValue = 0;
                if (HighValue < 0)
                    HighValue =0;
                if (lowValue>255)
                    lowValue =255;
                if (HighValue > 255)
                    HighValue =255;

                byte[] tx1 = new byte[7];
                byte[] rx1;
                tx1[0] = 0x51;   // Head
                tx1[1] = 0x3F;   // Cmd1
                tx1[2] = cmd0;   // Cmd2                                                     
                tx1[3] = 0x00;
                tx1[4] = Convert.ToByte(lowValue);   // Lo-byte
                tx1[5] = Convert.ToByte(HighValue);   // Hi-byte
                tx1[6] = 0xA3;   // CheckSum

                try
                {
                    rx1 = connection.SendAndReceive(tx1, 8);
                    if (rx1 != null && rx1.Length == 8)
                    {
                        // Success needs the reply to echo the command, the category and both
                        // written bytes. A communication failure during the write returns false
                        // instead of throwing.
                        if (rx1[1] == 0x3F && rx1[2] == cmd0 && rx1[4] == tx1[4] && rx1[5] == tx1[5])
                        {
                            bFinal = true;
                        }
                    }

                    return bFinal;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Unlock BG
        /// </summary>
        /// <param name="customerID"></param>
        /// <returns></returns>
        public bool unlockBG(int customerID)
        {
            // Always throws; this build does not offer the operation.
            throw new NotSupportToEndUserException();
        }

        /// <summary>
        /// 讀取血糖的單位.
        /// </summary>
        /// <param name="bloodType">血糖種類</param>
        /// <param name="mUni">結構:UnitStruct 用來儲存血糖的單位</param>
        /// <returns>假如命令字串的傳送接收成功，且傳回指令格式符合正常指令，則為true，否則為false</returns>
        public bool readMPUnit(BloodParameter2 bloodType, ref UnitStruct mUni)
        {
            // Reads the unit setting of one measurement type from bit 0 of its flag byte and
            // stores it in the matching UnitStruct field. It returns false when the flag read
            // fails or the type is not handled, and NotSupportCommand from readMPFlag propagates.
            bool bFinal = false;
            byte mDataLo, mDataHi, flag;
            flag = 0;
            try
            {
                if (readMPFlag(bloodType, out mDataLo, out mDataHi))
                {
                    // Only bit 0 is used, so the flag is always 0 or 1 before the cast to the unit
                    // enum.
                    flag = Convert.ToByte(mDataLo & 0x01);

                    switch (bloodType)
                    {
                        case BloodParameter2.Glucose:
                            mUni.bgUnit = (GlucoseUnitEnum)flag;
                            break;

                        case BloodParameter2.Ketone:
                            mUni.ktUnit = (KetoneUnitEnum)flag;
                            break;

                        case BloodParameter2.CHOL:
                            mUni.cholUnit = (CHOLUnitEnum)flag;
                            break;

                        case BloodParameter2.UA:
                            mUni.uaUnit = (UAUnitEnum)flag;
                            break;

                        case BloodParameter2.Lactate:
                            mUni.lacUnit = (LACUnitEnum)flag;
                            break;

                        case BloodParameter2.Hb:
                            mUni.hbUnit = (HbUnitEnum)flag;
                            break;

                        case BloodParameter2.HCT:
                            mUni.hctUnit = (HCTUnitEnum)flag;
                            break;

                        case BloodParameter2.TG:
                            mUni.tgUnit = (TGUnitEnum)flag;
                            break;
                    }

                    bFinal = true;
                }

                return bFinal;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 改變血糖的單位.
        /// </summary>
        /// <param name="bloodType">血糖種類</param>
        /// <param name="mUnit">0 =普通血糖單位, 1 = 國際血糖單位</param>
        /// <returns>假如命令字串的傳送接收成功，且傳回值與寫入值相同，則傳回true，否則傳回false</returns>
        public bool changeMPUnit(BloodParameter2 bloodType, UnitStruct mUnit)
        {
            // Always throws; unit changes are not offered here.
            throw new NotSupportToEndUserException();
        }

        /// <summary>
        /// Reads the two flag bytes of one measurement type with sub-command 0xA3. It uses the same
        /// parameter items as the state query in readMeasureRange, which uses 0xA2. An echo or an
        /// 0xFFFF payload raises NotSupportCommand, while a mismatched reply returns false with
        /// both bytes 0.
        /// </summary>
        private bool readMPFlag(BloodParameter2 bloodType, out byte mDataLo, out byte mDataHi)
        {
            bool bFinal = false;
            byte[] rx;
            byte[] tx = new byte[7];

            byte cmd0 = 0x00;

            mDataLo = 0;
            mDataHi = 0;

            try
            {
                switch (bloodType)
                {
                    case BloodParameter2.Glucose:
                        cmd0 = 0x00;    // 設定血糖的系統參數狀態的指令
                        break;

                    case BloodParameter2.Ketone:
                        cmd0 = 0x01;    // 設定酮體的系統參數狀態的指令
                        break;

                    case BloodParameter2.UA:
                        cmd0 = 0x02;    // 設定尿酸的系統參數狀態的指令
                        break;

                    case BloodParameter2.CHOL:
                        cmd0 = 0x03;    // 設定膽固醇的系統參數狀態的指令
                        break;

                    case BloodParameter2.Hb:
                        cmd0 = 0x04;    // 設定血紅素的系統參數狀態的指令
                        break;

                    case BloodParameter2.Lactate:
                        cmd0 = 0x05;    // 設定乳酸的系統參數狀態的指令
                        break;

                    case BloodParameter2.HCT:
                        cmd0 = 0x06;    // 設定血球比容的系統參數狀態的指令
                        break;

                    case BloodParameter2.TG:
                        cmd0 = 0x08;    // 設定三酸甘油酯的系統參數狀態的指令
                        break;

                    // Types not listed return false before anything is sent.
                    default:
                        return false;   // 不是目前支援的血糖種類
                }

                tx[0] = 0x51;   // Head
                tx[1] = 0x2F;   // Cmd1
                tx[2] = 0xA3;   // Cmd2                                                     
                tx[3] = cmd0;   // 參數項目☆ 
                tx[4] = 0x00;   // Lo-byte
                tx[5] = 0x00;   // Hi-byte
                tx[6] = 0xA3;   // CheckSum

                rx = connection.SendAndReceive(tx, 8);

                if (rx != null && rx.Length == 8)
                {
                    if (checked_echo(tx, rx)) // 送 Echo 或不支援時傳回error code -> 明確指出該機型(用echo判斷)不支援此功能 (如 3230)
                    {
                        throw new NotSupportCommand();
                    }
                    else if (rx[0] == 0x51 && rx[1] == 0x2F && rx[2] == 0xA3 && rx[3] == tx[3])
                    {

                        if (rx[4] == 0xFF && rx[5] == 0xFF)     // 該血糖參數未啟用
                        {
                            throw new NotSupportCommand();      // 類似GLG08S的機型(Flag-byte為FFFF)
                        }

                        mDataLo = rx[4];
                        mDataHi = rx[5];
                        bFinal = true;
                    }
                }
                return bFinal;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private bool writeMPFlag(BloodParameter2 bloodType, byte mDataLo, byte mDataHi)
        {
            // Always throws; flag writes are not offered here.
            throw new NotSupportToEndUserException();
        }

        public bool readDateTimeExpression(out DateExpressionEnum mDateExp, out TimeExpressionEnum mTimeExp)
        {
            // Reads date order and time format with the same frame readMPFlag sends for glucose,
            // item 0. The out values default to MMDD and 24-hour, and stay that way when the reply
            // fails the checks.
            bool bFinal = false;

            byte[] rx;
            byte[] tx = new byte[7];
            int i;

            mDateExp = DateExpressionEnum.MMDD;
            mTimeExp = TimeExpressionEnum.Exp24;

            try
            {
                tx[0] = 0x51;
                tx[1] = 0x2F;
                tx[2] = 0xA3;
                tx[3] = 0x00;
                tx[4] = 0x00;
                tx[5] = 0x00;
                tx[6] = 0xA3;

                rx = connection.SendAndReceive(tx, 8);

                if (rx != null && rx.Length == 8)
                {
                    if (checked_echo(tx, rx)) // 送 Echo 或不支援時傳回error code -> 明確指出該機型(用echo判斷)不支援此功能 (如 3230)
                    {
                        throw new NotSupportCommand();
                    }
                    else if (rx[4] == 0xFF && rx[5] == 0xFF)
                    {
                        throw new NotSupportCommand();
                    }
                    else
                    {
                        // The first four bytes of the reply must match the command. The loop
                        // leaves i at 4 only when all of them match.
                        for (i = 0; i <= 3; i++)
                        {
                            if (tx[i] != rx[i])
                                break;
                        }

                        if (i == 4)
                        {
                            // Bit 2 selects the date order and bit 3 the clock format. For
                            // example, rx[4]=0x0C gives DDMM with 12-hour time, and 0x00 gives
                            // MMDD with 24-hour time.
                            mDateExp = (rx[4] & 0x04) / 0x04 == 0 ? DateExpressionEnum.MMDD : DateExpressionEnum.DDMM;
                            mTimeExp = (rx[4] & 0x08) / 0x08 == 0x00 ? TimeExpressionEnum.Exp24 : TimeExpressionEnum.Exp12;
                            bFinal = true;
                        }
                    }
                }
                return bFinal;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public bool writeDateTimeExpression(DateExpressionEnum mDateExp, TimeExpressionEnum mTimeExp)
        {
            // Always throws; format changes are not offered here.
            throw new NotSupportToEndUserException();
        }

        /// <summary>
        /// 讀取支援的血糖參數
        /// </summary>
        /// <returns></returns>
        public MPSupport readSupportMPParas()
        {
            // Of the five fields, only BG can become true here; the others are reset to false and
            // left there.
            MPSupport mp = new MPSupport();

            byte[] rx;

            int nTmp = 0;

            mp.BG = false;
            mp.KT = false;
            mp.UA = false;
            mp.CHOL = false;
            mp.LAC = false;

            try
            {
                // The reply is read without a null check, so a null reply ends in an exception
                // that propagates to the caller.
                rx = connection.SendAndReceive(new byte[] { 0x51, 0x22, 0x80, 0x02, 0x00, 0x00, 0xA3 }, 8);

                if (rx.Length >= 8)
                {
                    nTmp = (rx[5] * 256 + rx[4]);

                    // BG is set whenever the 16-bit value from bytes 4 and 5 is not a multiple of
                    // 111.
                    if (nTmp % 111 != 0) mp.BG = true;
                }

                return mp;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        /// <summary>
        /// Returns true when every byte of the command except the last matches the reply at the
        /// same offset, so a 7-byte frame compares bytes 0 to 5. rxCmd must hold at least that many
        /// bytes.
        /// </summary>
        private bool checked_echo(byte[] txCmd, byte[] rxCmd)
        {
            for (int i = 0; i < (txCmd.Length - 1); i++)
            {
                if (txCmd[i] != rxCmd[i])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Marked obsolete with error set, so calls fail at compile time; a call made anyway
        /// through the base type throws.
        /// </summary>
        [Obsolete("not support this method", true)]
        public override VetRecord GetVetRecord(int recIndex)
        {
            throw new NotSupportedException("not support this method");
        }

        #region INTERFACE-METHOD

        /// <summary>
        /// Same as above: a compile-time error for direct callers and an exception at run time.
        /// </summary>
        [Obsolete("not support this method", true)]
        public override List<AbstractRecord> GetVetAllRecord()
        {
            throw new NotSupportedException("not support this method");
        }

        /// <summary>
        /// Same pattern; this meter has no default value to return for this query.
        /// </summary>
        [Obsolete("not support this method", true)]
        public override VetRecordType.VetTypeEnum GetDefaultVet()
        {
            throw new NotSupportedException("not support this method");
        }
        #endregion
    }
}
