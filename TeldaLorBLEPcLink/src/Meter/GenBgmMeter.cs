/*
 * Reads records and settings from a blood-analyte meter through the inherited connection, using
 * fixed seven-byte requests that each expect an eight-byte reply. GetRecordAmount and GetRecord
 * share SpecRangeList: the first resets it, and the second fills it with one measuring-range
 * lookup per blood parameter, then grades each record against that range or against the Spec*
 * property defaults. GetMeterInfo fills meterInfo, and several methods branch on
 * meterInfo.ProjectNo, so meterInfo must be loaded before readMeasureRange runs. Many reads decide
 * whether a command is supported by checking whether the reply simply echoes the request, using
 * checked_echo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TeldaLor.BLE_PcLink.Meter.Record;
using log4net;
using TeldaLor.BLE_PcLink.Connection;
using TeldaLor.BLE_PcLink.Core;
using System.Reflection;
using TeldaLor.BLE_PcLink.Exceptions;

namespace TeldaLor.BLE_PcLink.Meter
{
    /// <summary>
    /// Meter driver that overrides the count, read, info and clear operations of AbstractMeter and
    /// adds read helpers for ranges, flags and units. Its write helpers that are not exposed throw
    /// NotSupportToEndUserException.
    /// </summary>
    public class GenBgmMeter : AbstractMeter
    {
        #region * Definition of Structure *
        /// <summary>
        /// Byte values that SwitchMode places in byte 2 of its command. The reply must return the
        /// same byte for the switch to count as done.
        /// </summary>
        private enum ModuleModeEnum : byte
        {
            BGM = 0xBA,
            MCU = 0xCD
        }
        /// <summary>
        /// Cache entry for one blood parameter's measuring range. An entry is stored even when the
        /// meter read failed (bReadSpecRangeOK false), so GetRecord asks the meter only once per
        /// parameter until SpecRangeList is reset.
        /// </summary>
        public struct SpecRangeStruct
        {
            public BloodParameter2 SpecType;
            internal bool bReadSpecRangeOK;
            public int LowValue;
            public int HighValue;
        }
        /// <summary>
        /// Holds one unit per parameter. readMPUnit writes only the field of the parameter it was
        /// asked about and leaves the other fields as the caller passed them.
        /// </summary>
        public struct UnitStruct
        {
            public GlucoseUnitEnum bgUnit;
            public KetoneUnitEnum ktUnit;
            public CHOLUnitEnum cholUnit;
            public UAUnitEnum uaUnit;
            public LACUnitEnum lacUnit;
            public HbCUnitEnum hbUnit;
            public HCTUnitEnum hctUnit;
            public TGUnitEnum tgUnit;
        }
        /// <summary>
        /// Support flags returned by readSupportMPParas. In the code shown, only BG is ever set to
        /// true.
        /// </summary>
        public struct MPSupport
        {
            public bool BG;
            public bool KT;
            public bool UA;
            public bool CHOL;
            public bool LAC;
        }
        /// <summary>
        /// Per-parameter range cache used by GetRecord. GetRecordAmount replaces it with a new
        /// list, so ranges are fetched again for each count-then-read pass.
        /// </summary>
        private List<SpecRangeStruct> SpecRangeList;
        #endregion

        #region * properties of Measurement Range *
        /// <summary>
        /// Fallback lower bound for glucose, used by GetRecord only when the meter does not report
        /// a range. Like CHOL and TG, it is on the same scale that readMeasureRange produces after
        /// multiplying by ten.
        /// </summary>
        private int _SpecGlucoseLow = 20;
        public int SpecGlucoseLow
        {
            get { return _SpecGlucoseLow; }
            set { _SpecGlucoseLow = value; }
        }
        private int _SpecGlucoseHigh = 600;
        public int SpecGlucoseHigh
        {
            get { return _SpecGlucoseHigh; }
            set { _SpecGlucoseHigh = value; }
        }
        private int _SpecKetoneLow = 3;
        public int SpecKetoneLow
        {
            get { return _SpecKetoneLow; }
            set { _SpecKetoneLow = value; }
        }
        private int _SpecKetoneHigh = 240;
        public int SpecKetoneHigh
        {
            get { return _SpecKetoneHigh; }
            set { _SpecKetoneHigh = value; }
        }
        private int _SpecCHOLLow = 100;
        public int SpecCHOLLow
        {
            get { return _SpecCHOLLow; }
            set { _SpecCHOLLow = value; }
        }
        private int _SpecCHOLHigh = 400;
        public int SpecCHOLHigh
        {
            get { return _SpecCHOLHigh; }
            set { _SpecCHOLHigh = value; }
        }
        private int _SpecUALow = 30;
        public int SpecUALow
        {
            get { return _SpecUALow; }
            set { _SpecUALow = value; }
        }
        private int _SpecUAHigh = 200;
        public int SpecUAHigh
        {
            get { return _SpecUAHigh; }
            set { _SpecUAHigh = value; }
        }
        private int _SpecLACLow = 3;
        public int SpecLACLow
        {
            get { return _SpecLACLow; }
            set { _SpecLACLow = value; }
        }
        private int _SpecLACHigh = 198;
        public int SpecLACHigh
        {
            get { return _SpecLACHigh; }
            set { _SpecLACHigh = value; }
        }

        /// <summary>
        /// Fallback bounds for Hb. The matching readMeasureRange path does not scale its reply by
        /// ten.
        /// </summary>
        private int _SpecHbLow = 68;
        public int SpecHbLow
        {
            get { return _SpecHbLow; }
            set { _SpecHbLow = value; }
        }
        private int _SpecHbHigh = 240;
        public int SpecHbHigh
        {
            get { return _SpecHbHigh; }
            set { _SpecHbHigh = value; }
        }

        private int _SpecHCTLow = 0;
        public int SpecHCTLow
        {
            get { return _SpecHCTLow; }
            set { _SpecHCTLow = value; }
        }
        private int _SpecHCTHigh = 99;
        public int SpecHCTHigh
        {
            get { return _SpecHCTHigh; }
            set { _SpecHCTHigh = value; }
        }

        private int _SpecTGLow = 70;
        public int SpecTGLow
        {
            get { return _SpecTGLow; }
            set { _SpecTGLow = value; }
        }
        private int _SpecTGHigh = 600;
        public int SpecTGHigh
        {
            get { return _SpecTGHigh; }
            set { _SpecTGHigh = value; }
        }

        #endregion

        private bool _bSupportMemoryCapacity = false;

        public GenBgmMeter(AbstractConnection connection) : base(connection) { }

        /// <summary>
        /// Passes the timing and retry settings to AbstractMeter. Nothing else is set up here.
        /// </summary>
        public GenBgmMeter(AbstractConnection connection, int txCommandDelayInMs, int rxTimeoutInMS, int retryTimes)
            : base(connection, txCommandDelayInMs, rxTimeoutInMS, retryTimes)
        {
        }

        #region GetRecordAmount
        /// <summary>
        /// Counts the stored records for a user. It takes the 16-bit count from the 0x2B reply and
        /// then adjusts it: if the meter reports a memory capacity, the count is capped at it;
        /// otherwise it applies project-specific corrections chosen by meterInfo.ProjectNo.
        /// </summary>
        public override int GetRecordAmount(MeterUserNo userNo)
        {
            int memoryCapacity = 0;
            // A single-user meter is always asked about the current user, whatever the caller
            // passed.
            if (IsSingleUserMeter())
                userNo = MeterUserNo.CurrentUser;

            // Resets the range cache so that the GetRecord calls following this count look the
            // ranges up again.
            SpecRangeList = new List<SpecRangeStruct>();
            SpecRangeList.Clear();

            //Get the Amount of Records
            // 0x51 0x2B UserNo 0x00 0x00 0x00 0xa3
            byte[] rxCmd = connection.SendAndReceive(
                new byte[] { 0x51, 0x2B, (byte)userNo, 0x00, 0x00, 0x00, 0xA3 }, 8);
            // The count is little-endian in reply bytes 2 and 3. For example, bytes 0x2C and 0x01
            // give 0x012C = 300.
            int amountOfRecord = ((int)rxCmd[3] << 8) + rxCmd[2];
            // Index of the last written record, little-endian in bytes 4 and 5. Only the default
            // project branch uses it.
            int lastIndex = (rxCmd[5] << 8) + rxCmd[4];

            // A project number of "0000" means meterInfo has not been read yet, so it is fetched
            // before the project switch below.
            if (meterInfo.ProjectNo == "0000")
                meterInfo = GetMeterInfo();

            // When the meter answers the capacity query, the raw count is only clamped to the
            // capacity, and the project-specific corrections below are skipped.
            if (readMemoryCapacity(out memoryCapacity))
            {
                if (amountOfRecord > memoryCapacity)
                    amountOfRecord = memoryCapacity;
            }
            else
            {
                // Used only when the capacity query fails. Each case corrects the raw count in its
                // own way for that project number.
                switch (meterInfo.ProjectNo)
                {
                    case "4255":
                    case "4240":
                        // For these projects, 0xFFFF means there are no records. Any other value
                        // is one less than the count, so a raw 299 becomes 300, which is then
                        // capped at 448.
                        if (amountOfRecord == UInt16.MaxValue)
                        {
                            amountOfRecord = 0;
                        }
                        else
                        {
                            amountOfRecord += 1;
                        }
                        if (amountOfRecord > 448) amountOfRecord = 448;
                        break;
                    case "4230":
                        // Sends the same 0x24 query as GetMeterInfo. An all-zero project field, or
                        // sub-model "D" when the field is non-zero, switches on the same
                        // 0xFFFF-or-plus-one correction. Otherwise the raw count is used
                        // unchanged.
                        byte[] rxCmd2 = connection.SendAndReceive(new byte[] { 0x51, 0x24, 0x00, 0x00, 0x00, 0x00, 0xA3 }, 8);
                        // Builds a four-digit hex string from byte 3 then byte 2, so 0x42 and 0x55
                        // give "4255".
                        string fret = string.Format("{0:X2}", rxCmd2[3]) + string.Format("{0:X2}", rxCmd2[2]);
                        if (fret == "0000")
                        {
                            if (amountOfRecord == UInt16.MaxValue) amountOfRecord = 0; else amountOfRecord += 1;
                        }
                        else
                            if (meterInfo.SubModel.ToUpper() == "D")
                            {
                                if (amountOfRecord == UInt16.MaxValue) amountOfRecord = 0; else amountOfRecord += 1;
                            }
                        break;
                    default:
                        // Only when the count exceeds lastIndex by more than one is the last slot
                        // read and checked. For example, count 10 with lastIndex 5 reads record 9.
                        if (amountOfRecord > 0)
                        {
                            if (amountOfRecord - lastIndex > 1)
                            {
                                try
                                {
                                    // Reading a record also fills SpecRangeList, which was reset
                                    // above, with the range for that record's parameter.
                                    BloodGlucose bloodGlucose = (BloodGlucose)GetRecord(amountOfRecord - 1, MeterUserNo.CurrentUser);
                                    // A record with value 0xFFFF or above that is marked HCT and
                                    // QC is kept in the count.
                                    if (bloodGlucose.Value >= UInt16.MaxValue && bloodGlucose.BloodPara2 == BloodParameter2.HCT && bloodGlucose.BloodPara1 == BloodParameter1.QC)
                                    { }
                                    else
                                    {
                                        // Otherwise, a last record above 1000 is left out of the
                                        // count. For example, the count 10 becomes 9.
                                        if (bloodGlucose.Value > 1000)
                                            amountOfRecord--;
                                    }
                                }
                                catch(Exception)
                                {
                                    // If the last record cannot be read or is not a BloodGlucose,
                                    // it is also left out of the count.
                                    amountOfRecord--;
                                }
                            }
                        }
                        break;
                }
            }

            return amountOfRecord;
        }
        #endregion

        #region GetRecord
        /// <summary>
        /// Reads one record with two queries, 0x25 and 0x26, each carrying the same index and user.
        /// It joins four data bytes from each reply into the buffer for BloodGlucose, then sets
        /// MeasuredStatus from the range for that record's parameter.
        /// </summary>
        public override AbstractRecord GetRecord(int recIndex, MeterUserNo userNo)
        {
            int recIndexL = 0, recIndexH = 0;

            // Splits the index into low and high bytes. For example, 300 gives low 0x2C and high
            // 0x01. Indexes up to 255 keep a high byte of 0, and both branches give the same bytes
            // for non-negative indexes.
            if (recIndex > 255)
            {
                recIndexL = recIndex & 0xFF;
                recIndexH = recIndex >> 8;
            }
            else
            {
                recIndexL = recIndex;
            }
            if (IsSingleUserMeter())
                userNo = MeterUserNo.CurrentUser;
            // The user number goes in byte 5 here, while GetRecordAmount puts it in byte 2.
            byte[] rxCmd = connection.SendAndReceive(new byte[] { 0x51, 0x25, (byte)recIndexL, (byte)recIndexH, 0x00, (byte)userNo, 0xA3 }, 8);
            byte[] rxCmd2 = connection.SendAndReceive(new byte[] { 0x51, 0x26, (byte)recIndexL, (byte)recIndexH, 0x00, (byte)userNo, 0xA3 }, 8);

            // Bytes 2 to 5 of the 0x25 reply become buffer bytes 0 to 3, and bytes 2 to 5 of the
            // 0x26 reply become buffer bytes 4 to 7. The order must match what the BloodGlucose
            // constructor decodes.
            byte[] tmpBuff = new byte[8];
            tmpBuff[0] = rxCmd[2];
            tmpBuff[1] = rxCmd[3];
            tmpBuff[2] = rxCmd[4];
            tmpBuff[3] = rxCmd[5];
            tmpBuff[4] = rxCmd2[2];
            tmpBuff[5] = rxCmd2[3];
            tmpBuff[6] = rxCmd2[4];
            tmpBuff[7] = rxCmd2[5];

            BloodGlucose bloodGlucose = new BloodGlucose(tmpBuff);

            if (bloodGlucose != null)
            {
                int LowRange = 0, HighRange = 0;
                bool bOK = false, bSpecExisted = false;
                // GetRecord can be called without GetRecordAmount first, so the cache is created
                // here if needed.
                if (SpecRangeList == null)
                    SpecRangeList = new List<SpecRangeStruct>();

                // Looks up a cached entry for this parameter. A cached failure sets bOK to false,
                // so the defaults below are used without asking the meter again.
                for (int i = 0; i < SpecRangeList.Count; i++)
                {
                    if (SpecRangeList[i].SpecType == bloodGlucose.BloodPara2)
                    {
                        bSpecExisted = true;
                        bOK = SpecRangeList[i].bReadSpecRangeOK;
                        if (bOK)
                        {
                            LowRange = SpecRangeList[i].LowValue;
                            HighRange = SpecRangeList[i].HighValue;
                        }
                        break;
                    }
                }

                // First record of this parameter. The meter range is read once, and the result is
                // cached whether or not the read succeeded.
                if (!bSpecExisted)
                {
                    SpecRangeStruct SpecRange = new SpecRangeStruct();
                    SpecRange.SpecType = bloodGlucose.BloodPara2;
                    SpecRange.bReadSpecRangeOK = readMeasureRange(bloodGlucose.BloodPara2, ref LowRange, ref HighRange);
                    SpecRange.LowValue = LowRange;
                    SpecRange.HighValue = HighRange;
                    SpecRangeList.Add(SpecRange);
                    bOK = SpecRange.bReadSpecRangeOK;
                }

                // Falls back to the Spec* properties. For a parameter not listed in the switch,
                // both bounds stay 0, so any positive value is graded High.
                if (!bOK)
                {
                    switch (bloodGlucose.BloodPara2)
                    {
                        case BloodParameter2.Glucose:
                            LowRange = SpecGlucoseLow;
                            HighRange = SpecGlucoseHigh;
                            break;
                        case BloodParameter2.Ketone:
                            LowRange = SpecKetoneLow;
                            HighRange = SpecKetoneHigh;
                            break;
                        case BloodParameter2.HCT:
                            LowRange = SpecHCTLow;
                            HighRange = SpecHCTHigh;
                            break;
                        case BloodParameter2.CHOL:
                            LowRange = SpecCHOLLow;
                            HighRange = SpecCHOLHigh;
                            break;
                        case BloodParameter2.Hb:
                            LowRange = SpecHbLow;
                            HighRange = SpecHbHigh;
                            break;
                        case BloodParameter2.Lactate:
                            LowRange = SpecLACLow;
                            HighRange = SpecLACHigh;
                            break;
                        case BloodParameter2.UA:
                            LowRange = SpecUALow;
                            HighRange = SpecUAHigh;
                            break;
                        case BloodParameter2.TG:
                            LowRange = SpecTGLow;
                            HighRange = SpecTGHigh;
                            break;
                    }
                }

                // 0xFFFF marks an invalid reading. Otherwise bounds are inclusive: with the
                // glucose defaults of 20 to 600, the value 20 is Normal, 15 is Low and 700 is
                // High.
                if (bloodGlucose.Value == UInt16.MaxValue)
                    bloodGlucose.MeasuredStatus = BloodMeasuredStatus.Invalid;
                else if (bloodGlucose.Value >= LowRange && bloodGlucose.Value <= HighRange)
                    bloodGlucose.MeasuredStatus = BloodMeasuredStatus.Normal;
                else if (bloodGlucose.Value < LowRange)
                    bloodGlucose.MeasuredStatus = BloodMeasuredStatus.Low;
                else if (bloodGlucose.Value > HighRange)
                    bloodGlucose.MeasuredStatus = BloodMeasuredStatus.High;
                else
                    bloodGlucose.MeasuredStatus = BloodMeasuredStatus.Invalid;
            }

            return bloodGlucose;
        }
        #endregion

        #region GetMeterInfo
        /// <summary>
        /// Works out the project number, sub-model and a third field from the 0x24 reply. If that
        /// reply's project field is all zeros, or the query times out, it uses the 0x22/0xC2 query
        /// instead. The result is stored in meterInfo and also returned.
        /// </summary>
        public override MeterInfo GetMeterInfo()
        {
           try
            {
                byte[] rxCmd;
                rxCmd = connection.SendAndReceive(new byte[] { 0x51, 0x24, 0x00, 0x00, 0x00, 0x00, 0xA3 }, 8);
                // Hex string of byte 3 then byte 2. For example, 0x42 and 0x55 give "4255".
                string fret = string.Format("{0:X2}", rxCmd[3]) + string.Format("{0:X2}", rxCmd[2]);

                // An all-zero field sends the code to the other query, which gives the number as a
                // decimal value.
                if (fret == "0000")
                {
                    rxCmd = connection.SendAndReceive(new byte[] { 0x51, 0x22, 0xC2, 0x00, 0x00, 0x00, 0xA3 }, 8);
                    // Decimal of the little-endian value in bytes 5 and 4, padded to four digits.
                    // For example, byte 5 = 0x00 and byte 4 = 0x7B give "0123".
                    fret = string.Format("{0:d4}", rxCmd[5] * 256 + rxCmd[4]);

                    meterInfo = new MeterInfo(fret, string.Empty, 0x01);
                }
                else
                {
                    // The sub-model letter is ASCII 64 plus byte 4, so 1 gives "A" and 4 gives "D"
                    // (the value GetRecordAmount checks for). Byte 5 is passed as the third field.
                    meterInfo = new MeterInfo(fret, ((char)(64 + rxCmd[4])).ToString() ?? "", rxCmd[5]);
                }
                return meterInfo;
            }
            catch (Exception ex)
            {
                // Only a timeout, recognised by "timeout" in the exception message in any case,
                // triggers the fallback query. Any other failure is re-thrown.
                if (ex.Message.ToLower().Contains("timeout"))
                {
                    byte[] rxCmd = connection.SendAndReceive(new byte[] { 0x51, 0x22, 0xC2, 0x00, 0x00, 0x00, 0xA3 }, 8);
                    string fret = string.Format("{0:d4}", rxCmd[5] * 256 + rxCmd[4]);
                    meterInfo = new MeterInfo(fret, string.Empty, 0x01);
                    return meterInfo;
                }
                throw ex;
            }
        }
        #endregion

        #region ClearAllRecords
        /// <summary>
        /// 覆蓋以下型號的清除紀錄指令
        /// 4240 4230 4255
        /// </summary>
        /// <param name="userNo"></param>
        public override void ClearAllRecords(MeterUserNo userNo)
        {
            // ClearAllRecords fetches meterInfo itself, because the project switch below needs it.
            if (meterInfo == null)
                meterInfo = GetMeterInfo();

            // Four project numbers use their own clear sequence. Each Unlock call takes the two
            // bytes the 0x24 reply gives for that number, low byte first: "4255" comes from 0x55
            // and 0x42.
            switch(meterInfo.ProjectNo)
            {
                case "4255":
                    // The meter is unlocked before the two 0x32 clear commands, sent first with
                    // 0xFC and then with 0xFE. The replies are not checked.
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
                // Any other project, including ones found through the fallback query, uses the
                // inherited clear command.
                default:
                    base.ClearAllRecords(userNo);
                    break;
            }
        }
        #endregion

        #region 讀取記憶體容量
        /// <summary>
        /// Asks for the record memory capacity. It returns true with the little-endian value from
        /// bytes 4 and 5 only when an eight-byte reply differs from the request. Any exception
        /// leaves amount at 0 and returns false.
        /// </summary>
        public bool readMemoryCapacity(out int amount)
        {
             bool retData = false;
             byte[] txCmd = new byte[7];
             amount = 0;
             try
             {
                 // The request bytes 4 and 5 are zero. A reply that reports capacity 0 and repeats
                 // bytes 0 to 3 therefore matches the echo test and is treated as unsupported.
                 txCmd[0] = 0x51; txCmd[1] = 0x2f; txCmd[2] = 0xa2; txCmd[3] = 0xFF; txCmd[4] = 0x00; txCmd[5] = 0x00; txCmd[6] = 0xa3;
                 byte[] rxCmd = connection.SendAndReceive(txCmd, 8);
                 if (rxCmd != null && rxCmd.Length == 8)
                 {
                     // A reply that only echoes the request means the meter did not handle the
                     // query, and GetRecordAmount then uses its project-specific count rules.
                     if (!checked_echo(txCmd, rxCmd))
                     {
                         // Example: byte 5 = 0x01 and byte 4 = 0xC0 give 1 × 256 + 192 = 448.
                         amount = (int)rxCmd[5] * 256 + (int)rxCmd[4];
                         retData = true;
                     }
                 }
                return retData;
             }
             catch
             {
                 return retData;
             }
        }
        #endregion

        #region * System Flag *

        /// <summary>
        /// Set System flag(BG unit,time expression).
        /// </summary>
        /// <param name="sysFlag"></param>
        /// <returns>
        ///         true: successful
        ///         false: fail
        /// </returns>
        private bool setBGSystemFlag(BGSystemFlag sysFlag)
        {
            // Does a read-modify-write of the flag byte. It reads the current byte, changes bit 0
            // (BG unit) and bit 3 (time expression), keeps bytes 3 to 5, writes the result with
            // command 0x31, then reads it back. It returns true only if both fields now match.
            bool bRetData = false;
            byte[] orgData = readBGSystemFlag();
            byte[] txCmd = new byte[7];
            BGSystemFlag flagConfirmed = new BGSystemFlag();

            // Without a valid current reply, nothing is written and false is returned.
            if (orgData != null && orgData.Length == 8)
            {
                txCmd[0] = 0x51;
                txCmd[1] = 0x31;
                // Clears bit 0 and adds the unit. For example, an original 0x06 with unit 1 gives
                // 0x07.
                txCmd[2] = Convert.ToByte((orgData[2] & 0xFE) + (byte)sysFlag.BGUnit);
                // Clears bit 3 and adds the time expression shifted left by three. Continuing the
                // example, 0x07 with time expression 1 gives 0x0F.
                txCmd[2] = Convert.ToByte((txCmd[2] & 0xF7) + ((byte)(sysFlag.TimeExpression) << 3));
                txCmd[3] = orgData[3];
                txCmd[4] = orgData[4];
                txCmd[5] = orgData[5];
                txCmd[6] = 0xA3;

                // The reply to the write is not looked at. Success is decided only by the
                // read-back below.
                byte[] rxCmd = connection.SendAndReceive(txCmd, 8);

                byte[] rtnData = readBGSystemFlag();
                if (rtnData != null)
                {
                    flagConfirmed.BGUnit = (BGUnitEnum)(rtnData[2] & 0x01);
                    flagConfirmed.TimeExpression = (TimeExpEnum)((rtnData[2] & 0x08) >> 3);

                    if (flagConfirmed.BGUnit == sysFlag.BGUnit && flagConfirmed.TimeExpression == sysFlag.TimeExpression)
                        bRetData = true;
                }
            }
            return bRetData;
        }

        /// <summary>
        /// Get System flag (BG unit,time expression)
        /// </summary>
        /// <returns>
        /// array[0]: BG unit, the other bytes may be random.
        ///     0x00: mmol/L (default)
        ///     0x01: mg/dL
        /// array[1]: TimeExpression
        ///     0x00: 24H expression (default)
        ///     0x01: 12H expression
        /// </returns>        
        internal byte[] readBGSystemFlag()
        {
            // Sends query 0x21 and returns the whole eight-byte reply, or null for a reply of the
            // wrong length or any exception. Callers decode the flag bits from byte 2.
            try
            {
                byte[] rxBuffer = connection.SendAndReceive(new byte[] { 0x51, 0x21, 0x00, 0x00, 0x00, 0x00, 0xa3 }, 8);
                if (rxBuffer != null && rxBuffer.Length == 8)
                    return rxBuffer;
                return null;
            }
            catch
            {
                return null;
            }
        }
       

        /// <summary>
        /// Get System flag (BG unit,time expression)
        /// </summary>
        /// <param name="sysFlag"></param>
        /// <returns>
        ///     true/false
        /// </returns>
        public bool readBGSystemFlag(ref BGSystemFlag sysFlag)
        {
            // Decodes byte 2 of the raw flag reply into sysFlag. It returns false, and leaves
            // sysFlag unchanged, when the read fails.
            bool bRetData = false;
            byte[] rtnData = readBGSystemFlag();
            if (rtnData != null)
            {
                // Bit 0 is the BG unit and bit 3 is the time expression. For example, 0x09 gives
                // unit 1 and time expression 1.
                sysFlag.BGUnit = (BGUnitEnum)(rtnData[2] & 0x01);
                sysFlag.TimeExpression = (TimeExpEnum)((rtnData[2] & 0x08) >> 3);
                bRetData = true;
            }
            return bRetData;
        }
        #endregion

        #region * Warning Range *
        /// <summary>
        /// Set Warning range (Gen/AC/PC)
        /// </summary>
        /// <param name="bgType">BG/AC/PC</param>
        /// <param name="LowerValue">lower value (default:60)</param>
        /// <param name="UpperValue">upper value (default:200)</param>
        /// <returns></returns>
        public bool setWarningRange(BloodParameter1 bgType, int LowerValue, int UpperValue)
        {
            // Writes a warning range with command 0x3F, then confirms it through readWarningRange.
            // It returns true only if the meter reads back exactly the values sent.
            bool bRetData = false;
            int iLowerValue = 0;
            int iUpperValue = 0;

            // Only Gen, AC or PC are accepted, with both values in 1 to 255 and upper strictly
            // above lower. For example, (Gen, 70, 180) passes, but (Gen, 180, 180) returns false
            // without sending anything.
            if ((bgType == BloodParameter1.Gen ||
                 bgType == BloodParameter1.AC ||
                 bgType == BloodParameter1.PC) &&
                 (LowerValue > 0 && LowerValue <= 255) &&
                 (UpperValue > 0 && UpperValue <= 255) &&
                 (UpperValue > LowerValue))
            {
                // Exceptions from this send are not caught here, unlike the read-back, which
                // catches them and returns false.
                byte[] rxCmd = connection.SendAndReceive(new byte[] { 0x51, 0x3F, (byte)bgType, 0x00, (byte)LowerValue, (byte)UpperValue, 0xA3 }, 8);
                if (rxCmd != null && rxCmd.Length == 8)
                {
                    bRetData = readWarningRange(bgType, ref iLowerValue, ref iUpperValue);
                    if (bRetData && iLowerValue == LowerValue && iUpperValue == UpperValue)
                        bRetData = true;
                    else
                        bRetData = false;
                }
            }
            return bRetData;
        }


        /// <summary>
        /// Get Warning range (Gen/AC/PC)
        /// </summary>
        /// <param name="LowerValue"></param>
        /// <param name="UpperValue"></param>
        /// <returns></returns>
        public bool readWarningRange(BloodParameter1 bgType, ref int LowerValue, ref int UpperValue)
        {
            // Reads the warning range with query 0x2F, with the type in byte 2. It takes reply
            // bytes 4 and 5 as they are, without the echo check that ReadBGTargetRange applies to
            // the same query. Exceptions give false.
            bool bRetData = false;
            try
            {
                if (bgType == BloodParameter1.Gen || bgType == BloodParameter1.AC || bgType == BloodParameter1.PC)
                {
                    byte[] rxCmd = connection.SendAndReceive(new byte[] { 0x51, 0x2F, (byte)bgType, 0x00, 0x00, 0x00, 0xA3 }, 8);
                    if (rxCmd != null && rxCmd.Length == 8)
                    {
                        LowerValue = rxCmd[4];
                        UpperValue = rxCmd[5];
                        bRetData = true;
                    }
                }
                return bRetData;
            }
            catch
            {
                return bRetData;
            }
        }
        #endregion

        #region Measurement range
        /// <summary>
        /// Read measurement range
        /// 根據型號由於指令特殊性進行客製判斷
        /// </summary>
        /// <param name="bloodType"></param>
        /// <param name="lowValue"></param>
        /// <param name="HighValue"></param>
        /// <returns></returns>
        public bool readMeasureRange(BloodParameter2 bloodType, ref int lowValue, ref int HighValue)
        {
            // Reads the measuring range for one blood parameter. Project "4261" gets a single
            // query in BGM mode. Other projects get two queries, with byte 3 set to bparmm and
            // then bparmm2, and the range is rejected when both replies carry the same values. It
            // returns false, leaving the ref values unchanged, whenever no usable range is found.
            bool bRetData = false;
            byte[] rxData, rxData2;
            byte[] txcmd = new byte[7];
            byte[] txcmd2 = new byte[7];
            byte bparmm = 0x00;
            byte bparmm2 = 0x01;
            // The original reply timeout is captured before anything can fail, so the catch block
            // can restore it for project 4261.
            int rxRet = connection.RxTimeoutInMs;
            
            try
            {
                #region Blood Parameter 1 : Sel MCU , Beep / Vibration ON/OFF
                // Maps each parameter to the code sent in byte 3 of the query. The second code,
                // bparmm2, is 0x01 for Glucose and Hb and 0x00 for the others.
                switch (bloodType)
                {
                    case BloodParameter2.Glucose:
                        bparmm = 0x00;
                        bparmm2 = 0x01;
                        break;
                    case BloodParameter2.Ketone:
                        bparmm = 0x01;
                        bparmm2 = 0x00;
                        break;
                    case BloodParameter2.UA:
                        //BG2BGM - UA
                        bparmm = 0x02;
                        bparmm2 = 0x00;
                        break;
                    case BloodParameter2.CHOL:
                        //BG2BGM - CHOL 
                        bparmm = 0x03;
                        bparmm2 = 0x00;
                        break;
                    case BloodParameter2.Hb:
                        bparmm = 0x04;
                        bparmm2 = 0x01;
                        break;
                    case BloodParameter2.Lactate:
                        //BG2BGM -LAC
                        bparmm = 0x05;
                        bparmm2 = 0x00;
                        break;
                    case BloodParameter2.HCT:
                        //BG2BGM HCT
                        bparmm = 0x06;
                        bparmm2 = 0x00;
                        break;
                    // TG uses code 0x08. The same codes appear in readMPFlag.
                    case BloodParameter2.TG:
                        //BG2BGM TG
                        bparmm = 0x08;
                        bparmm2 = 0x00;
                        break;
                    default:
                        return false;
                }
                #endregion

                #region Send Command
                //讀取值
                txcmd[0] = 0x51; txcmd[1] = 0x2F; txcmd[2] = 0xA2; txcmd[3] = bparmm; txcmd[4] = 0x00; txcmd[5] = 0x00; txcmd[6] = 0xA3;
                //用來判斷的值，
                txcmd2[0] = 0x51; txcmd2[1] = 0x2F; txcmd2[2] = 0xA2; txcmd2[3] = bparmm2; txcmd2[4] = 0x00; txcmd2[5] = 0x00; txcmd2[6] = 0xA3;
                #endregion

                // This needs meterInfo to be loaded. GetRecordAmount makes sure of that before
                // GetRecord reaches this method.
                switch (meterInfo.ProjectNo)
                {
                    // For 4261, the module must be in BGM mode before the range query. If the
                    // switch fails, the method returns false without sending the query.
                    case "4261":
                        if (SwitchMode(ModuleModeEnum.BGM))
                        {
                            rxRet = connection.RxTimeoutInMs;
                            // Uses a 1200 ms reply timeout for the query in BGM mode. The previous
                            // value is restored afterwards.
                            connection.RxTimeoutInMs = 1200;

                            rxData = connection.SendAndReceive(txcmd, 8);//via byte[3]:BGM mmol->LoLimitCmd/ mg/dL->HiLimitCmd

                            if (rxData != null && rxData.Length == 8 && rxData[0] == 0x51 && rxData[1] == 0x2F && rxData[2] == 0xa2)
                            {
                                if (rxData[3] == txcmd[3])
                                {
                                    // A zero pair means no range is stored for this query, so the
                                    // read counts as failed.
                                    if ((rxData[4].Equals((byte)0x00)) && (rxData[5].Equals((byte)0x00)))
                                    {//不同BG_MODE、送低/高值查詢指令相同指令，僅靠BYTE[3] 判斷單位lo/hi
                                        bRetData = false;
                                    }
                                    else
                                    {
                                        lowValue = Convert.ToByte(rxData[4]);
                                        HighValue = Convert.ToByte(rxData[5]);
                                        bRetData = true;
                                    }
                                }
                            }
                            // Switches back to MCU mode and restores the timeout whether or not
                            // the range was read. The values read in this branch are not
                            // multiplied by ten.
                            SwitchMode(ModuleModeEnum.MCU);
                            connection.RxTimeoutInMs = rxRet;
                        }
                        break;
                    default:
                        // Both queries are sent. The second reply is used only to compare against
                        // the first.
                        rxData = connection.SendAndReceive(txcmd, 8);//via byte[3]:BGM mmol->LoLimitCmd/ mg/dL->HiLimitCmd
                        rxData2 = connection.SendAndReceive(txcmd2, 8);//byte[3]:BGM mg/dL->LoLimitCmd/ mmol->HiLimitCmd

                        if (rxData != null && rxData.Length == 8 && rxData[0] == 0x51 && rxData[1] == 0x2F && rxData[2] == 0xa2)
                        {
                            if (rxData[3] == txcmd[3])
                            {
                                if ((rxData[4].Equals((byte)0x00)) && (rxData[5].Equals((byte)0x00)))
                                {//不同BG_MODE、送低/高值查詢指令相同指令，僅靠BYTE[3] 判斷單位lo/hi
                                    bRetData = false;
                                }
                                else if ((rxData[4] == rxData2[4]) && (rxData[5] == rxData2[5]))
                                {//mmol/L or DL same result(low/high values)
                                    // Identical low/high pairs for the two byte-3 codes are
                                    // treated as no distinct range, and the defaults in GetRecord
                                    // are used instead.
                                    bRetData = false;
                                }
                                else
                                {
                                    // Convert.ToByte of a byte cannot overflow, so each bound is 0
                                    // to 255 before scaling.
                                    lowValue = Convert.ToByte(rxData[4]);
                                    HighValue = Convert.ToByte(rxData[5]);

                                    // Glucose, CHOL and TG are reported in steps of ten. For
                                    // example, reply bytes 2 and 60 give the range 20 to 600.
                                    switch (bloodType)
                                    {
                                        case BloodParameter2.Glucose:
                                        case BloodParameter2.CHOL:
                                        case BloodParameter2.TG:
                                            lowValue = lowValue * 10;
                                            HighValue = HighValue * 10;
                                            break;
                                    }
                                    bRetData = true;
                                }
                            }
                        }
                        break;
                }

                return bRetData;
            }
            catch
            {
                // Makes sure a failure part-way through the 4261 path does not leave the module in
                // BGM mode or with the shorter timeout.
                if (meterInfo.ProjectNo == "4261")
                {
                    SwitchMode(ModuleModeEnum.MCU);
                    connection.RxTimeoutInMs = rxRet;
                }
                return false;
            }
        }
        #endregion

        #region SwitchMode
        /// <summary>
        /// Switch Module To Mode Via Byte 2
        /// (BGM,MCU)
        /// </summary>
        /// <param name="mType"></param>
        /// <returns></returns>
        private bool SwitchMode(ModuleModeEnum mType)
        {
            // Sends command 0xBE with the mode in byte 2. It reports success only when an
            // eight-byte reply returns the same mode byte. Exceptions give false.
            bool bRetData = false;
            byte[] rxData;
            byte[] txData = new byte[7] { 0x51, 0xBE, (byte)mType, 0x00, 0x00, 0x00, 0xA3 };

            try
            {
                rxData = connection.SendAndReceive(txData, 8);//via byte[3]:BGM mmol->LoLimitCmd/ mg/dL->HiLimitCmd

                if (rxData != null && rxData.Length == 8)
                {
                    if (rxData[2] == (byte)mType)
                        bRetData = true;
                }
                return bRetData;
            }
            catch
            {
                return false;
            }        
        }
        #endregion

        #region * BG Target Related *
        
        /// <summary>
        /// Read BG Target Range (BG /AC /PC)
        /// </summary>
        /// <param name="bloodType"></param>
        /// <param name="lowValue"></param>
        /// <param name="HighValue"></param>
        /// <returns></returns>
        public bool ReadBGTargetRange(BloodParameter1 bloodType, ref int lowValue, ref int HighValue)
        {
            // Reads the Gen, AC or PC target range with query 0x2F. It returns false for other
            // types or a failed send, and throws NotSupportCommand when the meter echoes the
            // request or replies with 0xFF 0xFF.
            if (!(bloodType == BloodParameter1.Gen || bloodType == BloodParameter1.AC || bloodType == BloodParameter1.PC))
                return false;

            bool bRetData = false;
            byte bNum = (byte)bloodType;
            byte[] rxData;
            byte[] txData = new byte[7] { 0x51, 0x2F, bNum, 0x00, 0x00, 0x00, 0xA3 };

            try
            {
                // A send failure is turned into false here. The NotSupportCommand thrown below is
                // not caught, so it reaches the caller.
                rxData = connection.SendAndReceive(txData, 8);
            }
            catch (Exception)
            {
                return false;
            }

            if (rxData != null && rxData.Length == 8)
            {
                // Because the request bytes 4 and 5 are zero, a reply carrying 0 and 0 that
                // repeats bytes 0 to 3 also counts as an echo and throws.
                if (checked_echo(txData, rxData)
                    || ((rxData[4] == 0xff) && (rxData[5] == 0xff)))
                {
                    throw new NotSupportCommand();
                }
                else if ((rxData[1] == 0x2F) && rxData[2] == bNum)
                {
                    // The two bounds come straight from reply bytes 4 and 5, with no scaling.
                    lowValue = Convert.ToInt32(rxData[4]);
                    HighValue = Convert.ToInt32(rxData[5]);
                    bRetData = true;
                }
            }
            return bRetData;
        }

        /// <summary>
        /// Write BG Target Range (BG /AC /PC)
        /// </summary>
        /// <param name="bloodType"></param>
        /// <param name="lowValue"></param>
        /// <param name="HighValue"></param>
        /// <returns></returns>
        public bool WriteBGTargetRange(BloodParameter1 bloodType, int lowValue, int HighValue)
        {
            // Before writing, it checks that the meter supports the target-range read by reading
            // the Gen range. A false result or NotSupportCommand is passed to the caller as an
            // exception.
            int targetGenLow = 0, targetGenHigh = 0;
            try
            {
                if (!ReadBGTargetRange(BloodParameter1.Gen, ref targetGenLow, ref targetGenHigh))
                    throw new NotSupportCommand();
            }
            catch (Exception exp)
            {
                throw exp;
            }

            // The type is checked only after the Gen probe, so an unsupported type still costs one
            // round trip before false is returned.
            if (!(bloodType == BloodParameter1.Gen || bloodType == BloodParameter1.AC || bloodType == BloodParameter1.PC))
                return false;

            bool bRetData = false;
            byte bNum = (byte)bloodType;

            // Values are clamped into 0 to 255 so that Convert.ToByte cannot overflow. For
            // example, -5 becomes 0 and 300 becomes 255. Unlike setWarningRange, low is not
            // required to be below high.
            if (lowValue < 0)
                lowValue = 0;

            if (HighValue < 0)
                HighValue = 0;

            if (lowValue > 255) lowValue = 255;
            if (HighValue > 255) HighValue = 255;

            byte[] txData = new byte[7] { 0x51, 0x3F, bNum, 0x00, Convert.ToByte(lowValue), Convert.ToByte(HighValue), 0xA3 };
            byte[] rxData;
            try
            {
                rxData = connection.SendAndReceive(txData, 8);

                if (rxData != null && rxData.Length == 8)
                {
                    // Success requires the reply to repeat the function byte, the type and both
                    // bound bytes that were sent. Any exception during the send gives false.
                    if ((rxData[1] == 0x3F) && (rxData[2] == bNum) && (rxData[4] == txData[4]) && (rxData[5] == txData[5]))
                    {
                        bRetData = true;
                    }
                }

                return bRetData;
            }
            catch
            {
                return false;
            }
        }
        
        #endregion

        /// <summary>
        /// Returns true when the reply matches the request in every byte except the last request
        /// byte. For seven-byte requests, that means bytes 0 to 5. The reply must be at least as
        /// long as the request minus one.
        /// </summary>
        private bool checked_echo(byte[] txCmd, byte[] rxCmd)
        {
            for (int i = 0; i < txCmd.Length - 1; i++)
            { if (txCmd[i] != rxCmd[i])return false; }
            return true;
        }

        #region * H100G1S10 unlockBG *
        /// <summary>
        /// Unlock BG measurements for H100G1S10 meter
        /// 此指令已撤銷，已無支援
        /// </summary>
        /// <param name="customerID"></param>
        /// <returns></returns>
        public bool unlockBG(int customerID)
        {
            // Always throws, so this command cannot be used from here.
            throw new NotSupportToEndUserException();
        }
        #endregion

        /// <summary>
        /// 讀取 MP 指標單位(公司用途不可任意更改)
        /// </summary>
        /// <param name="bloodType">Type of parameter.</param>
        /// <param name="mUni">存放單位的結構</param>
        /// <returns>
        /// 成功回傳true，失敗回傳false
        /// </returns>
        public bool readMPUnit(BloodParameter2 bloodType, ref UnitStruct mUni)
        {
            // Fetches the flag bytes for one parameter and stores bit 0 of the low byte as that
            // parameter's unit. For example, low byte 0x03 gives unit value 1. NotSupportCommand
            // from readMPFlag reaches the caller.
            bool bRetData = false;
            byte mDataLo, mDataHi, mBit;
            mDataLo = mDataHi = mBit = 0x00;
            try
            {
                if (readMPFlag(bloodType, out mDataLo, out mDataHi))
                {
                    mBit = Convert.ToByte(mDataLo & 0x01);
                    switch (bloodType)
                    {
                        case BloodParameter2.Glucose:
                            mUni.bgUnit = (GlucoseUnitEnum)mBit;
                            break;
                        case BloodParameter2.Ketone:
                            mUni.ktUnit = (KetoneUnitEnum)mBit;
                            break;
                        case BloodParameter2.CHOL:
                            mUni.cholUnit = (CHOLUnitEnum)mBit;
                            break;
                        case BloodParameter2.UA:
                            mUni.uaUnit = (UAUnitEnum)mBit;
                            break;
                        case BloodParameter2.Lactate:
                            mUni.lacUnit = (LACUnitEnum)mBit;
                            break;
                        case BloodParameter2.Hb:
                            mUni.hbUnit = (HbCUnitEnum)mBit;
                            break;
                        case BloodParameter2.HCT:
                            mUni.hctUnit = (HCTUnitEnum)mBit;
                            break;
                        case BloodParameter2.TG:
                            mUni.tgUnit = (TGUnitEnum)mBit;
                            break;
                    }
                    // Returns true only after readMPFlag succeeded. Parameters not listed in this
                    // switch cannot get here, because readMPFlag returns false for them.
                    bRetData = true;
                }
                return bRetData;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// 修改 MP 指標單位(公司用途不可任意更改)
        /// </summary>
        /// <param name="bloodType">Type of parameter.</param>
        /// <param name="mUnit">存放單位的結構</param>
        /// <returns>
        /// 成功回傳true，失敗回傳false
        /// </returns>
        public bool changeMPUnit(BloodParameter2 bloodType, UnitStruct mUnit)
        {
            // Always throws, so units cannot be changed through this class.
            throw new NotSupportToEndUserException();
        }

        /// <summary>
        /// Reads two flag bytes for one parameter with query 0x2F and sub-command 0xA3 in byte 2.
        /// The parameter codes match those in readMeasureRange. An echoed request, or 0xFF 0xFF in
        /// bytes 4 and 5, throws NotSupportCommand. A reply that does not repeat bytes 0 to 3
        /// returns false.
        /// </summary>
        private bool readMPFlag(BloodParameter2 bloodType, out byte mDataLo, out byte mDataHi)
        {
            bool bRetData = false;
            byte[] rxCmd;
            byte[] txCmd = new byte[7];
            byte bparm = 0x00;
            mDataLo = mDataHi = 0x00;
            try
            {
                #region Blood Parameter 1 : Sel MCU , Beep / Vibration ON/OFF
                switch (bloodType)
                {
                    case BloodParameter2.Glucose:
                        bparm = 0x00;
                        break;
                    case BloodParameter2.Ketone:
                        bparm = 0x01;
                        break;
                    case BloodParameter2.UA:
                        bparm = 0x02;
                        break;
                    case BloodParameter2.CHOL:
                        bparm = 0x03;
                        break;
                    case BloodParameter2.Hb:
                        bparm = 0x04;
                        break;
                    case BloodParameter2.Lactate:
                        bparm = 0x05;
                        break;
                    case BloodParameter2.HCT:
                        bparm = 0x06;
                        break;
                    case BloodParameter2.TG:
                        bparm = 0x08;
                        break;
                    default:
                        return false;
                }
                #endregion

                #region Send Command
                // As in ReadBGTargetRange, the request bytes 4 and 5 are zero, so a reply of 0 and
                // 0 with the header repeated counts as an echo and throws.
                txCmd[0] = 0x51; txCmd[1] = 0x2F; txCmd[2] = 0xA3; txCmd[3] = bparm; txCmd[4] = 0x00; txCmd[5] = 0x00; txCmd[6] = 0xA3;

                rxCmd = connection.SendAndReceive(txCmd, 8);

                if (rxCmd != null && rxCmd.Length == 8)
                {
                    if (checked_echo(txCmd, rxCmd))
                    {
                        throw new NotSupportCommand();
                    }
                    else if (rxCmd[0] == 0x51 && rxCmd[1] == 0x2F && rxCmd[2] == 0xA3 && rxCmd[3] == txCmd[3])
                    {
                        if (rxCmd[4] == 0xFF && rxCmd[5] == 0xFF)
                        {
                            throw new NotSupportCommand();
                        }
                        mDataLo = rxCmd[4];
                        mDataHi = rxCmd[5];
                        bRetData = true;
                    }
                }
                #endregion

                return bRetData;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        private bool writeMPFlag(BloodParameter2 bloodType, byte mDataLo, byte mDataHi)
        { 
            // Always throws, so MP flags cannot be written through this class.
            throw new NotSupportToEndUserException();
        }

        /// <summary>
        /// 客製設定為 MM/DD 24H
        /// </summary>
        /// <param name="mDateExp"></param>
        /// <param name="mTimeExp"></param>
        /// <returns></returns>
        public bool readDateTimeExpression(out DateExpressionEnum mDateExp, out TimeExpressionEnum mTimeExp)
        {
            // Reads the date and time display format from bits 2 and 3 of reply byte 4. It uses
            // the same request readMPFlag sends for Glucose. When false is returned, the outputs
            // keep the MM/DD and 24-hour defaults.
            bool bRetData = false;
            byte[] rxCmd;
            byte[] txCmd = new byte[7];
            int i = 0;
            mDateExp = DateExpressionEnum.MMDD;
            mTimeExp = TimeExpressionEnum.Exp24;
            try
            {
                txCmd[0] = 0x51; txCmd[1] = 0x2F; txCmd[2] = 0xA3; txCmd[3] = 0x00; txCmd[4] = 0x00; txCmd[5] = 0x00; txCmd[6] = 0xA3;
                rxCmd = connection.SendAndReceive(txCmd, 8);
                if (rxCmd != null && rxCmd.Length == 8)
                {
                    // An echoed request, which includes a reply with byte 4 and byte 5 both zero,
                    // is reported as NotSupportCommand rather than as the default formats.
                    if (checked_echo(txCmd, rxCmd))
                    {
                        throw new NotSupportCommand();
                    }
                    else
                    {
                        // Checks that reply bytes 0 to 3 match the request. The loop ends with i
                        // equal to 4 only when all four match.
                        for (i = 0; i <= 3; i++)
                        {
                            if (txCmd[i] != rxCmd[i])
                            {
                                break;
                            }
                        }
                        if (i == 4)
                        {
                            // Bit 2 selects DD/MM and bit 3 selects 12-hour time. For example,
                            // byte 4 = 0x0C gives DD/MM and 12-hour, and 0x04 gives DD/MM and
                            // 24-hour.
                            mDateExp = (rxCmd[4] & 4) / 4 == 0 ? DateExpressionEnum.MMDD : DateExpressionEnum.DDMM;
                            mTimeExp = (rxCmd[4] & 8) / 8 == 0 ? TimeExpressionEnum.Exp24 : TimeExpressionEnum.Exp12;
                            bRetData = true;
                        }
                    }
                }
                return bRetData;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        private bool writeDateTimeExpression(DateExpressionEnum mDateExp, TimeExpressionEnum mTimeExp)
        {
            // Always throws, so display formats cannot be written through this class.
            throw new NotSupportToEndUserException();
        }

        /// <summary>
        /// Read support Multi-Parameter.
        /// H100G1S8、H100G1S9 不支援此指令
        /// </summary>
        /// <returns>struct: MPSupport</returns>
        public MPSupport readSupportMPParas()
        {
            // Queries 0x22/0x80/0x02 and takes the little-endian value in bytes 4 and 5. Only the
            // BG flag is derived from it, and all other flags stay false.
            MPSupport mFuncFlag = new MPSupport();
            byte[] rxCmd;

            int memoryCapacity = 0;
            mFuncFlag.BG = false;
            mFuncFlag.KT = false;
            mFuncFlag.UA = false;
            mFuncFlag.CHOL = false;
            mFuncFlag.LAC = false;

            try
            {
                rxCmd = connection.SendAndReceive(new byte[] { 0x51, 0x22, 0x80, 0x02, 0x00, 0x00, 0xA3 }, 8);

                // A reply shorter than eight bytes returns all flags false instead of throwing.
                if (rxCmd.Length < 8)
                    return mFuncFlag;

                memoryCapacity = (int)rxCmd[5] * 256 + (int)rxCmd[4];
                // BG is set when the value is not a multiple of 111. For example, 448 leaves
                // remainder 4, so BG is true, while 444 leaves 0, so BG is false.
                if (memoryCapacity % 111 != 0)
                    mFuncFlag.BG = true;

                return mFuncFlag;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
    }

}
