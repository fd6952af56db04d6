/*
 * Downloads stored records from a BLE meter one chosen meter user at a time, converting each
 * record to an stRecord. A TD3400 returns the full list at once; other meters are read index by
 * index. Each pass reports progress and stops at the record whose raw bytes match the marker saved
 * for that user last time. The first record read then becomes the new marker. The shared
 * _stMeterMapping holds both these per-user markers and oneRec, and oneRec controls whether paired
 * records are kept, combined or skipped.
 */
using System;
using System.Collections.Generic;
using TeldaLor.BLE_PcLink.Meter;
using TeldaLor.BLE_PcLink.Meter.Record;
using NewPCLink.General;
using NewPCLink.HOME;

namespace NewPCLink
{
    partial class Meter_Connect
    {
        //  BLE 下載：與 HID 的下載相同，多人機依選擇的機器使用者逐一下載

        /// <summary>
        /// 下載全部紀錄，跳過與血糖同時量測的 HCT 紀錄(oneRec)
        /// </summary>
        private List<stRecord> DownloadAllRecord_BLE_pass_Para2()
        {
            return DownloadAllRecord_BLE(true);
        }

        private List<stRecord> DownloadAllRecord_BLE()
        {
            return DownloadAllRecord_BLE(false);
        }

        private List<stRecord> DownloadAllRecord_BLE(bool bPassPara2)
        {
            List<stRecord> result = new List<stRecord>();

            // Records of all users are appended to one list in user order.
            foreach (MeterUserNo user in ChosenMeterUsers())
            {
                List<AbstractRecord> TD3400_Records = null;
                int amountOfData;
                if (myMeter_BLE is TD3400)
                {
                    TD3400_Records = ((TD3400)myMeter_BLE).GetAllRecordTD3400((TD3400.TD3400UserNo)(int)user);
                    amountOfData = TD3400_Records.Count;
                }
                else
                    amountOfData = myMeter_BLE.GetRecordAmount(user);

                // The marker from the previous download, or null when there is none, in which case
                // no early stop can happen.
                byte[] lastRawByte = getLastRawByte(user);
                byte[] LastRawArray = null;
                int iCombination = 0;
                // With oneRec set to 2, every second record is skipped; six stored records give
                // indexes 0, 2 and 4, so three are kept.
                if (bPassPara2 && connecting_Meter_info._stMeterMapping.oneRec == 2)
                    iCombination = 1;
                // The index in result where this user's records begin, used to find the user's
                // first two records below.
                int iFirst = result.Count;

                for (int i = 0; i < amountOfData; i++)
                {
                    AbstractRecord record = TD3400_Records != null ? TD3400_Records[i] : myMeter_BLE.GetRecord(i, user);
                    // Percent done, for example the second of four records gives 2*100/4 = 50;
                    // with zero records the loop body never runs, so there is no division by zero.
                    DownloadProgress(H_Home.DownloadProgressType.showProgress, (i + 1) * 100 / amountOfData, (int)user);

                    // The first record read is kept as the next marker even if it matches the old
                    // one, so the marker is then rewritten with the same bytes.
                    if (LastRawArray == null)
                        LastRawArray = record.RecordRawBytes;

                    // The comparison uses the hex strings of both arrays, so length and every byte
                    // must match; the matching record is not added.
                    if (lastRawByte != null && BitConverter.ToString(lastRawByte) == BitConverter.ToString(record.RecordRawBytes))
                        break;
                    result.Add(BLE_Record2stRecord(record, user));

                    // The extra step skips the records that belong to the pair just kept.
                    i = i + iCombination;
                    // When oneRec is still 0, the user's first two records are passed to
                    // getRecord_Combination, which may set oneRec; the value is read again after
                    // that call.
                    if (bPassPara2 && connecting_Meter_info._stMeterMapping.oneRec == 0 && result.Count - iFirst == 2)
                    {
                        getRecord_Combination(result.GetRange(iFirst, 2));

                        if (connecting_Meter_info._stMeterMapping.oneRec > 1)
                        {
                            // If a pairing was found, the second record is dropped and later
                            // iterations skip oneRec - 1 records each time. With oneRec of 2 the
                            // kept indexes become 0, 2, 4 and so on.
                            result.RemoveAt(result.Count - 1);
                            iCombination = connecting_Meter_info._stMeterMapping.oneRec - 1;
                        }
                    }
                }

                // The marker is updated only when at least one record was read for this user.
                if (LastRawArray != null)
                    setLastRawByte(user, LastRawArray);
            }
            return result;
        }

        /// <summary>
        /// 多人機：選擇的機器使用者；單人機：connecting_Meter_info.meterUserNo
        /// </summary>
        private List<MeterUserNo> ChosenMeterUsers()
        {
            // An empty L_MeterUserNo means a single-user meter, so only
            // connecting_Meter_info.meterUserNo is downloaded.
            return L_MeterUserNo.Count > 0 ? L_MeterUserNo : new List<MeterUserNo> { connecting_Meter_info.meterUserNo };
        }

        /// <summary>
        /// 每位機器使用者最後一筆紀錄的原始資料：目前使用者及 User1 存在 lastRawByte，User2~4 存在 lastRawByte2~4
        /// </summary>
        private byte[] getLastRawByte(MeterUserNo user)
        {
            switch (user)
            {
                case MeterUserNo.User2: return connecting_Meter_info._stMeterMapping.lastRawByte2;
                case MeterUserNo.User3: return connecting_Meter_info._stMeterMapping.lastRawByte3;
                case MeterUserNo.User4: return connecting_Meter_info._stMeterMapping.lastRawByte4;
                // User1 and any value other than User2 to User4 use lastRawByte; setLastRawByte
                // follows the same mapping.
                default: return connecting_Meter_info._stMeterMapping.lastRawByte;
            }
        }

        private void setLastRawByte(MeterUserNo user, byte[] raw)
        {
            switch (user)
            {
                case MeterUserNo.User2: connecting_Meter_info._stMeterMapping.lastRawByte2 = raw; break;
                case MeterUserNo.User3: connecting_Meter_info._stMeterMapping.lastRawByte3 = raw; break;
                case MeterUserNo.User4: connecting_Meter_info._stMeterMapping.lastRawByte4 = raw; break;
                default: connecting_Meter_info._stMeterMapping.lastRawByte = raw; break;
            }
        }

        private stRecord BLE_Record2stRecord(AbstractRecord record, MeterUserNo user)
        {
            stRecord tmpDataStruct = new stRecord();
            DateTime tmpDate = record.MeasureDateTime;
            // The date is written as year.MM.dd with the year unpadded, and the time as HH:mm:00,
            // so 9:05 becomes "09:05:00" and the meter's seconds are not kept.
            tmpDataStruct.sDate = tmpDate.Year + "." + tmpDate.Month.ToString("00") + "." + tmpDate.Day.ToString("00");
            tmpDataStruct.sTime = tmpDate.Hour.ToString("00") + ":" + tmpDate.Minute.ToString("00") + ":" + "00";
            tmpDataStruct.iMeterUserNo = (int)user;

            if (record is BloodGlucose)
            {
                BloodGlucose tmpRecord = (BloodGlucose)record;
                tmpDataStruct.parasType = Meter_Connect.ParasType.MP;
                // BloodPara2 fills BloodParameter while BloodPara1 fills SlotType.
                tmpDataStruct.BloodParameter = tmpRecord.BloodPara2;
                tmpDataStruct.MeasuredStatus = tmpRecord.MeasuredStatus;
                tmpDataStruct.sValue = tmpRecord.Value.ToString();
                tmpDataStruct.SlotType = tmpRecord.BloodPara1;
            }
            else if (record is BloodPressure)
            {
                BloodPressure tmpRecord = (BloodPressure)record;
                tmpDataStruct.parasType = Meter_Connect.ParasType.BP;
                tmpDataStruct.BloodPressureParameter1 = BloodPressureParameter.Systolic;
                tmpDataStruct.BloodPressureParameter2 = BloodPressureParameter.Diastolic;
                tmpDataStruct.BloodPressureParameter3 = BloodPressureParameter.Pulse;
                tmpDataStruct.sSystolicValue = tmpRecord.Systolic.ToString();
                tmpDataStruct.sDiastolicValue = tmpRecord.Diastolic.ToString();
                tmpDataStruct.sPulse = tmpRecord.Pulse.ToString();
                tmpDataStruct.BloodPressureArrhythmia = tmpRecord.IsArrhythmia ? Arrhythmia.Yes : Arrhythmia.No;
            }
            else if (record is Temperature)
            {
                Temperature tmpRecord = (Temperature)record;
                tmpDataStruct.parasType = Meter_Connect.ParasType.IRT;
                tmpDataStruct.IRTParameter = tmpRecord.ObjectType;
                // The temperature is stored times ten and truncated toward zero, so 36.57 becomes
                // "365".
                tmpDataStruct.sIRTValue = ((int)(tmpRecord.ObjectTemperature * 10)).ToString();
            }
            else if (record is WeightScale)
            {
                WeightScale tmpRecord = (WeightScale)record;
                tmpDataStruct.parasType = Meter_Connect.ParasType.BW;
                tmpDataStruct.BWParameter1 = WeightScaleParameter.Weight;
                tmpDataStruct.BWParameter2 = WeightScaleParameter.BMI;
                // Weight and BMI are also stored times ten and truncated, so a weight of 70.25
                // becomes "702".
                tmpDataStruct.sWeightValue = ((int)(tmpRecord.Weight * 10)).ToString();
                tmpDataStruct.sBMIValue = ((int)(tmpRecord.BMI * 10)).ToString();
            }
            else if (record is Spo2Record)
            {
                Spo2Record tmpRecord = (Spo2Record)record;
                tmpDataStruct.parasType = Meter_Connect.ParasType.SPO2;
                tmpDataStruct.SPO2Parameter1 = SPO2Parameter.SPO2;
                tmpDataStruct.SPO2Parameter2 = SPO2Parameter.Pulse;
                tmpDataStruct.sSPO2 = tmpRecord.Spo2Value.ToString();
                tmpDataStruct.sPulse = tmpRecord.Pulse.ToString();
            }
            // A record of any other type comes back with only its date, time and meter user filled
            // in.
            return tmpDataStruct;
        }
    }
}
