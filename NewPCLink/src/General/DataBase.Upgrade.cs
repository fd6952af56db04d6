/*
 * Upgrades the application's SQLite database schema and seed data one version step at a time,
 * inside one transaction, starting from the version number passed in and stopping once no step
 * matches. Each step chains boolean helpers with &&, so the first failing call makes UpDate return
 * false before that step's version number is stored or anything is committed. CopyTableAndData
 * refreshes a lookup table from a separate database file. It reads the file's rows and hands them
 * to table_Insert, which builds one parameterised INSERT and binds each row's values through
 * ExcuteNonQuery and AttachParameters. DropColumn removes columns by copying the table into a
 * rebuilt one rather than altering it in place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data.SQLite;
using System.IO;

namespace NewPCLink.General
{
    public partial class DataBase
    {
        /// <summary>
        /// 資料庫升版
        /// </summary>
        /// <param name="dBVersion"></param>
        /// <returns></returns>
        internal bool UpDate(int dBVersion)
        {
            // One transaction covers every step run in this call, so several version jumps are
            // committed together only after the loop ends. An early return false skips the commit,
            // so none of those steps is committed here.
            DbTransaction trans = SQL_Connection.BeginTransaction();
            try
            {
                // The loop keeps running while a case matches, and each matched case advances
                // dBVersion by one so the next pass runs the following step. Example: starting at
                // 17, case 17 sets 18, case 18 sets 19, then 19 hits default and the loop ends.
                bool isContinue = true;
                while (isContinue)
                {
                    // Set only by a case that succeeded; it decides whether the stored DBVersion
                    // is rewritten after the switch.
                    bool isUpDate = false;
                    switch (dBVersion)
                    {
                        // Order inside this && chain matters: the SysDefine drop runs before
                        // TG_Lac_Lo and TG_Lac_Hi are added. Those two names are in the drop list,
                        // so they are removed and then recreated with the new float defaults.
                        case 1://支援MyLink UA & LAC
                            // Columns removed from SupportMeter by DropColumn, which rebuilds the
                            // table without them.
                            List<string> dropColumns = new List<string> {"SpecGlucoseLow", "SpecGlucoseHigh", "SpecKetoneLow","SpecKetoneHigh",
                                                                         "SpecCHOLLow", "SpecCHOLHigh", "SpecUALow","SpecUAHigh",
                                                                         "SpecLACLow", "SpecLACHigh", "SpecTGLow", "SpecTGHigh"};
                            // The same twelve limit column names plus the two TG_Lac columns,
                            // removed from SysDefine.
                            List<string> dropSysDefine = new List<string>{"SpecGlucoseLow", "SpecGlucoseHigh", "SpecKetoneLow", "SpecKetoneHigh",
                                                                           "SpecCHOLLow", "SpecCHOLHigh", "SpecUALow", "SpecUAHigh",
                                                                           "SpecLACLow", "SpecLACHigh", "SpecTGLow", "SpecTGHigh",
                                                                           "TG_Lac_Lo", "TG_Lac_Hi"
                                                                          };
                            // Pairs of column name and SQL literal handed to Update for SysDefine.
                            // Text values carry their own single quotes and numbers do not; the
                            // SpecGlucose pairs set ranges of 20 to 600 and 1.1 to 33.3.
                            List<List<string>> updateSS = new List<List<string>> { new List<string>() { "QD_ShowKT", "'0'" },
                                                                                    new List<string>() { "QD_ShowCHOL", "'0'" },
                                                                                    new List<string>() { "QD_ShowTG", "'0'" },
                                                                                    new List<string>() { "QD_ShowUA", "'0'" },
                                                                                    new List<string>() { "QD_ShowLAC", "'0'" },
                                                                                    new List<string>() { "SpecGlucoseLow0", "20" },
                                                                                    new List<string>() { "SpecGlucoseHigh0", "600" },
                                                                                    new List<string>() { "SpecGlucoseLow1", "1.1" },
                                                                                    new List<string>() { "SpecGlucoseHigh1", "33.3" },
                                                                                   };
                            // Each call returns a bool and && stops at the first false. Later
                            // changes in the step are then skipped, and the method returns false
                            // without committing.
                            if (Add_Column("MeterMapping", "mDate", "nvarchar(10)", string.Empty) &&
                                Add_Column("MeterMapping", "mTime", "nvarchar(8)", string.Empty) &&
                                DropColumn("SupportMeter", dropColumns) &&
                                DropColumn("SysDefine", dropSysDefine) &&
                                Update("SysDefine", updateSS) &&
                                Add_Column("SysDefine", "TG_Lac_Lo", "float", "2.7024") &&
                                Add_Column("SysDefine", "TG_Lac_Hi", "float", "21.6192") &&
                                DB_ExecuteNonQuery("INSERT INTO Lang (LangNo, LangID, LangOrder) VALUES(6, 'fr', 6)")
                            )
                            {
                                // The switch runs again with this value on the next pass of the
                                // loop; every case follows this same advance-by-one pattern.
                                dBVersion = 2;
                                isUpDate = true;
                            }
                            else
                                return false;
                            break;
                        case 2:
                            // Step 2 to 3 adds one language row with LangNo and LangOrder both 7.
                            if (DB_ExecuteNonQuery("INSERT INTO Lang (LangNo, LangID, LangOrder) VALUES(7, 'sl', 7)"))
                            {
                                dBVersion = 3;
                                isUpDate = true;
                            }
                            else
                                return false;
                            break;
                        case 3:
                            // Step 3 to 4 runs an update with no WHERE clause, so IsManualImport
                            // becomes 1 in every SysDefine row. It then creates the CloudURL table
                            // and fills it with two rows, the second with an empty URL and order
                            // 2.
                            if (DB_ExecuteNonQuery("update SysDefine set IsManualImport = 1 ") &&
                                Add_Column("MRecords", "IsUpload", "nvarchar(1)", "0") &&
                                Add_Column("MRecords", "SN", "nvarchar(16)", string.Empty) &&
                                DB_ExecuteNonQuery("CREATE TABLE CloudURL(URLName nvarchar(50), URL nvarchar(200), URLOrder int )") &&
                                DB_ExecuteNonQuery("INSERT INTO CloudURL (URLName, URL, URLOrder) VALUES('Demo Site', 'http://203.0.113.23/demo/DeliverData/GetGatewayData.aspx', 1)") &&
                                DB_ExecuteNonQuery("INSERT INTO CloudURL (URLName, URL, URLOrder) VALUES('Other', '', 2)")
                            )
                            {
                                dBVersion = 4;
                                isUpDate = true;
                            }
                            else
                                return false;
                            break;
                        case 4:
                            // Step 4 to 5 is the only step that checks the update database file
                            // exists. File.Exists sits before the column add and the copy, so a
                            // missing file fails the step before CopyTableAndData tries to open
                            // it.
                            if (DB_ExecuteNonQuery("INSERT INTO SupportMeter (MeterID, MeterName) VALUES('4125', 'TD-4125')") &&
                                File.Exists(UpdateDB_Path) &&
                                Add_Column("SysDefine", "IsShowRefValue", "nvarchar(1)", "1") &&
                                CopyTableAndData(UpdateDB_Path, "ReferenceValue"))
                            {
                                dBVersion = 5;
                                isUpDate = true;
                            }
                            else
                                return false;
                            break;
                        case 5:
                            // Like steps 4, 6, 8, 9, 12, 15, 17 and 18, this step reloads
                            // ReferenceValue from the update file. When the local table already
                            // exists, its rows are deleted first, so repeating the copy replaces
                            // the data rather than duplicating it. This step then removes the
                            // SupportMeter row for meter ID 4209.
                            if (CopyTableAndData(UpdateDB_Path, "ReferenceValue") &&
                                 DB_ExecuteNonQuery(" delete FROM SupportMeter where MeterID = '4209'"))
                            {
                                dBVersion = 6;
                                isUpDate = true;
                            }
                            else
                                return false;
                            break;
                        case 6:
                            if (CopyTableAndData(UpdateDB_Path, "ReferenceValue") &&
                                 DB_ExecuteNonQuery("INSERT INTO Lang (LangNo, LangID, LangOrder) VALUES(8, 'ro', 8)"))
                            {
                                dBVersion = 7;
                                isUpDate = true;
                            }
                            else
                                return false;
                            break;
                        case 7:
                            // Step 7 to 8 adds three SoftwareSetting columns. The two long text
                            // values are single-quoted literals containing Environment.NewLine, so
                            // the stored text spans several lines, and the line-break characters
                            // depend on the platform running the upgrade.
                            if (Add_Column("SoftwareSetting", "IsShowCE", "nvarchar(1)", "1") &&
                                Add_Column("SoftwareSetting", "CE_Manu", "nvarchar(200)", "'Example Medical Devices Corp. " + Environment.NewLine +
                                                                                           "1F, No. 1, Sample Rd., Sample Dist., " + Environment.NewLine +
                                                                                           "00000 Sample City, Country " + Environment.NewLine +
                                                                                           "www.manufacturer.example'") &&
                                 Add_Column("SoftwareSetting", "CE_ECREP", "nvarchar(200)", "'Sample EC-REP GmbH " + Environment.NewLine +
                                                                                             "Example Str. 1, 00000 Sample Town, Germany'"
                                 ))
                            {
                                dBVersion = 8;
                                isUpDate = true;
                            }
                            else
                                return false;



                            break;
                        case 8:
                            // Step 8 to 9 adds Hb columns in low/high pairs: SysDefine gets
                            // integer targets and float spec limits, and UserProfile gets decimal
                            // targets with _F and _1 variants beside each pair. Every existing
                            // UserProfile row gets HbUnit 3, and SysDefine gets a new ParasOrder
                            // string.
                            if (CopyTableAndData(UpdateDB_Path, "ReferenceValue") &&
                                DB_ExecuteNonQuery("INSERT INTO SupportMeter (MeterID, MeterName) VALUES('4212', 'TD-4212')") &&
                                DB_ExecuteNonQuery("INSERT INTO SupportMeter (MeterID, MeterName) VALUES('4266', 'TD-4266')") &&
                                Add_Column("SysDefine", "IsShowHb", "nvarchar(1)", "1") &&
                                Add_Column("SysDefine", "QD_ShowHb", "nvarchar(1)", "0") &&
                                Add_Column("SysDefine", "S_Hb_Unit", "nvarchar(1)", "3") &&
                                Add_Column("SysDefine", "TG_Hb_Lo", "integer", "140") &&
                                Add_Column("SysDefine", "TG_Hb_Hi", "integer", "180") &&
                                Add_Column("SysDefine", "TG_Hb_Lo_F", "integer", "120") &&
                                Add_Column("SysDefine", "TG_Hb_Hi_F", "integer", "160") &&
                                Add_Column("SysDefine", "SpecHbLow0", "float", "6.8") &&
                                Add_Column("SysDefine", "SpecHbHigh0", "float", "24.0") &&
                                Add_Column("SysDefine", "SpecHbLow1", "float", "4.22") &&
                                Add_Column("SysDefine", "SpecHbHigh1", "float", "14.89") &&
                                Add_Column("UserProfile", "TG_Hb_Lo", "decimal", "14") &&
                                Add_Column("UserProfile", "TG_Hb_Hi", "decimal", "18") &&
                                Add_Column("UserProfile", "TG_Hb_Lo_F", "decimal", "12") &&
                                Add_Column("UserProfile", "TG_Hb_Hi_F", "decimal", "16") &&
                                Add_Column("UserProfile", "TG_Hb_Lo_1", "decimal", "0.87") &&
                                Add_Column("UserProfile", "TG_Hb_Hi_1", "decimal", "1.12") &&
                                Add_Column("UserProfile", "TG_Hb_Lo_1_F", "decimal", "0.74") &&
                                Add_Column("UserProfile", "TG_Hb_Hi_1_F", "decimal", "0.99") &&
                                Add_Column("UserQuery", "ShowHb", "nvarchar(1)", "0") &&
                                DB_ExecuteNonQuery("INSERT INTO Lang (LangNo, LangID, LangOrder) VALUES(9, 'nl', 9)") &&
                                DB_ExecuteNonQuery("UPDATE UserProfile SET HbUnit = 3 ") &&
                                 DB_ExecuteNonQuery("UPDATE SysDefine SET ParasOrder = 'A01A02A03A04A05A07A06'"))
                            {
                                dBVersion = 9;
                                isUpDate = true;
                            }
                            else
                                return false;
                            break;
                        case 9:
                            // Step 9 to 10 only reloads ReferenceValue, so it fails if the update
                            // file's table has no rows.
                            if (CopyTableAndData(UpdateDB_Path, "ReferenceValue"))
                            {
                                dBVersion = 10;
                                isUpDate = true;
                            }
                            else
                                return false;
                            break;
                        case 10:
                            // Step 10 to 11 sets the integer columns to 70 and 130 and the decimal
                            // _1 columns to 3.9 and 6.7. UserQuery gets two show flags set to 0.
                            if (Add_Column("SysDefine", "TG_BGCarbs_Lo", "integer", "70") &&
                                Add_Column("SysDefine", "TG_BGCarbs_Hi", "integer", "130") &&
                                Add_Column("SysDefine", "TG_BGInsulin_Lo", "integer", "70") &&
                                Add_Column("SysDefine", "TG_BGInsulin_Hi", "integer", "130") &&
                                Add_Column("UserProfile", "TG_BGCarbs_Lo", "integer", "70") &&
                                Add_Column("UserProfile", "TG_BGCarbs_Hi", "integer", "130") &&
                                Add_Column("UserProfile", "TG_BGInsulin_Lo", "integer", "70") &&
                                Add_Column("UserProfile", "TG_BGInsulin_Hi", "integer", "130") &&
                                Add_Column("UserProfile", "TG_BGCarbs_Lo_1", "decimal", "3.9") &&
                                Add_Column("UserProfile", "TG_BGCarbs_Hi_1", "decimal", "6.7") &&
                                Add_Column("UserProfile", "TG_BGInsulin_Lo_1", "decimal", "3.9") &&
                                Add_Column("UserProfile", "TG_BGInsulin_Hi_1", "decimal", "6.7") &&
                                Add_Column("UserQuery", "ShowTagCarbs", "nvarchar(1)", "0") &&
                                Add_Column("UserQuery", "ShowTagInsulin", "nvarchar(1)", "0"))
                            {
                                dBVersion = 11;
                                isUpDate = true;
                            }
                            else
                                return false;
                            break;
                        case 11:
                            // Step 11 to 12 uses SQLite's || concatenation to append two
                            // semicolon-separated names to the existing BLEPrefix value in every
                            // SysDefine row. The value grows each time this statement runs.
                            if (DB_ExecuteNonQuery("UPDATE SysDefine SET BLEPrefix = BLEPrefix || ';DIATESSE XPER;TD GLUCO'"))
                            {
                                dBVersion = 12;
                                isUpDate = true;
                            }
                            else
                                return false;
                            break;
                        case 12:
                            // Step 12 to 13 adds a language row numbered 10 and reloads
                            // ReferenceValue.
                            if (DB_ExecuteNonQuery("INSERT INTO Lang (LangNo, LangID, LangOrder) VALUES(10, 'tr', 10)") &&
                                CopyTableAndData(UpdateDB_Path, "ReferenceValue"))
                            {
                                dBVersion = 13;
                                isUpDate = true;
                            }
                            else
                                return false;
                            break;
                        case 13:
                            // Steps 13 and 16 each add exactly one supported meter row.
                            if (DB_ExecuteNonQuery("INSERT INTO SupportMeter (MeterID, MeterName) VALUES('4215', 'TD-4215')"))
                            {
                                dBVersion = 14;
                                isUpDate = true;
                            }
                            else
                                return false;
                            break;
                        case 14:
                            // Step 14 to 15 adds two SoftwareSetting flags set to 0. It also adds
                            // a text column given a quoted multi-line literal built with
                            // Environment.NewLine.
                            if (Add_Column("SoftwareSetting", "EnableTeleHealth", "nvarchar(1)", "0") &&
                                Add_Column("SoftwareSetting", "IsShowUK", "nvarchar(1)", "0") &&
                                Add_Column("SoftwareSetting", "UK_REP", "nvarchar(200)", "'Sample UK Representative Ltd" + Environment.NewLine +
                                                                                         "1 Example Lane, Sample Town, AB1 2CD, United Kingdom'"))
                            {
                                dBVersion = 15;
                                isUpDate = true;
                            }
                            else
                                return false;
                            break;
                        case 15:
                            // Step 15 to 16 reloads ReferenceValue, then adds a language row whose
                            // number and order are both 11.
                            if (CopyTableAndData(UpdateDB_Path, "ReferenceValue") &&
                                DB_ExecuteNonQuery("INSERT INTO Lang (LangNo, LangID, LangOrder) VALUES(11, 'it', 11)"))
                            {
                                dBVersion = 16;
                                isUpDate = true;
                            }
                            else
                                return false;
                            break;
                        case 16:
                            if (DB_ExecuteNonQuery("INSERT INTO SupportMeter (MeterID, MeterName) VALUES('4153', 'TD-4153')"))
                            {
                                dBVersion = 17;
                                isUpDate = true;
                            }
                            else
                                return false;
                            break;
                        case 17:
                            // Step 17 to 18 is the largest. It reloads ReferenceValue and resets
                            // three unit columns in every UserProfile row. It adds limit columns
                            // to UserProfile and SysDefine, show flags to UserQuery and SysDefine,
                            // and BLOB and Users columns to MeterMapping, then registers ten
                            // meters. SupportMeter gains UserNum earlier in the chain than the
                            // inserts that name it, so that order must stay.
                            if (CopyTableAndData(UpdateDB_Path, "ReferenceValue") &&
                                DB_ExecuteNonQuery("update UserProfile set BP_Unit = '5' , IRT_Unit = '9', WS_Unit = 'B'") &&
                                Add_Column("UserProfile", "Sys_Hi", "integer", "120") &&
                                Add_Column("UserProfile", "Sys_Lo", "integer", "90") &&
                                Add_Column("UserProfile", "Dia_Hi", "integer", "90") &&
                                Add_Column("UserProfile", "Dia_Lo", "integer", "60") &&
                                Add_Column("UserProfile", "PR_Hi", "integer", "100") &&
                                Add_Column("UserProfile", "PR_Lo", "integer", "60") &&
                                Add_Column("UserProfile", "BW_Hi", "integer", "0") &&
                                Add_Column("UserProfile", "BW_Lo", "integer", "0") &&
                                Add_Column("UserProfile", "BMI_Hi", "integer", "0") &&
                                Add_Column("UserProfile", "BMI_Lo", "integer", "0") &&
                                Add_Column("UserProfile", "Irt_Hi", "integer", "372") &&
                                Add_Column("UserProfile", "Irt_Lo", "integer", "361") &&
                                Add_Column("UserProfile", "SPO2_target", "integer", "95") &&
                                Add_Column("UserProfile", "Sys_Hi_1", "decimal", "16") &&
                                Add_Column("UserProfile", "Sys_Lo_1", "decimal", "12") &&
                                Add_Column("UserProfile", "Dia_Hi_1", "decimal", "12") &&
                                Add_Column("UserProfile", "Dia_Lo_1", "decimal", "8") &&
                                Add_Column("UserProfile", "BW_Hi_1", "decimal", "0") &&
                                Add_Column("UserProfile", "BW_Lo_1", "decimal", "0") &&
                                Add_Column("UserProfile", "Irt_Hi_1", "decimal", "990") &&
                                Add_Column("UserProfile", "Irt_Lo_1", "decimal", "970") &&
                                Add_Column("UserProfile", "IsSyncTime", "nvarchar(1)", "1") &&
                                Add_Column("UserQuery", "ShowBP", "nvarchar(1)", "1") &&
                                Add_Column("UserQuery", "ShowSPO2", "nvarchar(1)", "1") &&
                                Add_Column("UserQuery", "ShowBW", "nvarchar(1)", "1") &&
                                Add_Column("UserQuery", "ShowIrt", "nvarchar(1)", "1") &&
                                Add_Column("MeterMapping", "lastRawByte2", "BLOB", string.Empty) &&
                                Add_Column("MeterMapping", "lastRawByte3", "BLOB", string.Empty) &&
                                Add_Column("MeterMapping", "lastRawByte4", "BLOB", string.Empty) &&
                                Add_Column("MeterMapping", "lastRawByteLong", "BLOB", string.Empty) &&
                                Add_Column("MeterMapping", "Users", "nvarchar(30)", string.Empty) &&
                                Add_Column("SupportMeter", "UserNum", "integer", "1") &&
                                Add_Column("MRecords", "MeterUserNo", "integer", string.Empty) &&
                                Add_Column("DailyRecords", "MedicationType", "nvarchar(1)", string.Empty) &&
                                DB_ExecuteNonQuery("update SysDefine set IsShowBP = '1', IsShowIRT = '1',ParasOrder = 'A01A02A03A04A05A06A07B01B04B03B02'") &&
                                Add_Column("SysDefine", "IsShowBW", "nvarchar(1)", "1") &&
                                Add_Column("SysDefine", "IsShowSPO2", "nvarchar(1)", "1") &&
                                Add_Column("SysDefine", "S_BP_Unit", "nvarchar(1)", "5") &&
                                Add_Column("SysDefine", "S_IRT_Unit", "nvarchar(1)", "9") &&
                                Add_Column("SysDefine", "S_WS_Unit", "nvarchar(1)", "B") &&
                                Add_Column("SysDefine", "TG_SYS_Lo", "integer", "80") &&
                                Add_Column("SysDefine", "TG_SYS_Hi", "integer", "120") &&
                                Add_Column("SysDefine", "TG_DIA_Lo", "integer", "60") &&
                                Add_Column("SysDefine", "TG_DIA_Hi", "integer", "90") &&
                                Add_Column("SysDefine", "TG_PR_Lo", "integer", "60") &&
                                Add_Column("SysDefine", "TG_PR_Hi", "integer", "100") &&
                                Add_Column("SysDefine", "TG_O2_Lo", "integer", "95") &&
                                Add_Column("SysDefine", "TG_IRT_Lo", "integer", "361") &&
                                Add_Column("SysDefine", "TG_IRT_Hi", "integer", "372") &&
                                Add_Column("SysDefine", "TG_BW_Lo", "integer", "400") &&
                                Add_Column("SysDefine", "TG_BW_Hi", "integer", "800") &&
                                Add_Column("SysDefine", "TG_BMI_Lo", "integer", "19") &&
                                Add_Column("SysDefine", "TG_BMI_Hi", "integer", "24") &&
                                DB_ExecuteNonQuery("INSERT INTO SupportMeter (MeterID, MeterName,UserNum) VALUES('1107', 'TD-1107',1)") &&
                                DB_ExecuteNonQuery("INSERT INTO SupportMeter (MeterID, MeterName,UserNum) VALUES('1241', 'TD-1241',1)") &&
                                DB_ExecuteNonQuery("INSERT INTO SupportMeter (MeterID, MeterName,UserNum) VALUES('1242', 'TD-1242',1)") &&
                                DB_ExecuteNonQuery("INSERT INTO SupportMeter (MeterID, MeterName,UserNum) VALUES('1261', 'TD-1261',1)") &&
                                DB_ExecuteNonQuery("INSERT INTO SupportMeter (MeterID, MeterName,UserNum) VALUES('3128', 'TD-3128',4)") &&
                                DB_ExecuteNonQuery("INSERT INTO SupportMeter (MeterID, MeterName,UserNum) VALUES('3140', 'TD-3140',1)") &&
                                DB_ExecuteNonQuery("INSERT INTO SupportMeter (MeterID, MeterName,UserNum) VALUES('3400', 'TD-3400',2)") &&
                                DB_ExecuteNonQuery("INSERT INTO SupportMeter (MeterID, MeterName,UserNum) VALUES('2555', 'TD-2555',5)") &&
                                DB_ExecuteNonQuery("INSERT INTO SupportMeter (MeterID, MeterName,UserNum) VALUES('8255', 'TD-8255',1)") &&
                                DB_ExecuteNonQuery("INSERT INTO SupportMeter (MeterID, MeterName,UserNum) VALUES('8201', 'TD-8201',1)"))
                            {
                                dBVersion = 18;
                                isUpDate = true;
                            }
                            else
                                return false;
                            break;
                        case 18:
                            // Step 18 to 19 reloads ReferenceValue and adds ear and children IRT
                            // ranges to UserProfile, as integer and decimal _1 pairs, and to
                            // SysDefine. It also adds two SysDefine show flags.
                            if (CopyTableAndData(UpdateDB_Path, "ReferenceValue") &&
                                Add_Column("UserProfile", "Irt_Ear_Lo", "integer", "358") &&
                                Add_Column("UserProfile", "Irt_Ear_Hi", "integer", "380") &&
                                Add_Column("UserProfile", "Irt_Ear_Lo_1", "decimal", "964") &&
                                Add_Column("UserProfile", "Irt_Ear_Hi_1", "decimal", "1004") &&
                                Add_Column("UserProfile", "Irt_Children_Lo", "integer", "363") &&
                                Add_Column("UserProfile", "Irt_Children_Hi", "integer", "372") &&
                                Add_Column("UserProfile", "Irt_Children_Lo_1", "decimal", "973") &&
                                Add_Column("UserProfile", "Irt_Children_Hi_1", "decimal", "990") &&
                                Add_Column("SysDefine", "TG_IRT_Ear_Lo", "integer", "358") &&
                                Add_Column("SysDefine", "TG_IRT_Ear_Hi", "integer", "380") &&
                                Add_Column("SysDefine", "TG_IRT_Children_Lo", "integer", "363") &&
                                Add_Column("SysDefine", "TG_IRT_Children_Hi", "integer", "372") &&
                                Add_Column("SysDefine", "IsShowRoom", "nvarchar(1)", "0") &&
                                Add_Column("SysDefine", "IsShowSurface ", "nvarchar(1)", "1"))
                            {
                                dBVersion = 19;
                                isUpDate = true;
                            }
                            else
                                return false;
                            break;
                        // Any version with no matching case ends the loop, including 19 and any
                        // value below 1. A database already at 19 therefore commits an empty
                        // transaction and returns true.
                        default:
                            isContinue = false;
                            break;
                    }

                    // The stored version is written after every successful step, still inside the
                    // transaction, so at commit time it names the last step applied. Example: from
                    // 17 it is written as 18 and then 19 before the commit.
                    if (isUpDate)
                    {
                        if (!DB_ExecuteNonQuery("Update SysDefine set DBVersion = " + dBVersion))
                            return false;
                    }
                }
                // Reached only when the loop ends through default; every return false above skips
                // this line.
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Exceptions thrown by any helper land here; every step of this call is rolled
                // back and the upgrade reports failure.
                trans.Rollback();
                return false;
            }
            finally
            {
                // Runs on every exit path, including the early return false inside the loop and
                // after the commit.
                trans.Dispose();
            }
            // True means the loop reached a version with no case and the commit call completed.
            return true;
        }

        /// <summary>
        /// 複製資料庫內的來源表到指定資料表,禁止使用於帳號相關的Table
        /// </summary>
        /// <param name="updateDB_Path">指定路徑</param>
        /// <param name="TableName">指定Table</param>
        private bool CopyTableAndData(string updateDB_Path, string sTableName)
        {
            // isOK stays false unless rows were read from the source table and table_Insert
            // reported at least one inserted row. An empty source table therefore makes the copy,
            // and the calling upgrade step, fail.
            bool isOK = false;
            string sSQL = "";
            // The source is a second SQLite file opened on its own connection; the local database
            // is reached through SQL_Connection.
            string conString = string.Format("Data Source=" + updateDB_Path + ";");
            SQLiteConnection newSQLite_Connection = new SQLiteConnection();
            DataTable ColumnDT = new DataTable();
            newSQLite_Connection.ConnectionString = conString;
            // Open sits outside the try, so an exception from it skips the finally below and
            // propagates to UpDate's catch.
            if (newSQLite_Connection.State == ConnectionState.Open)
                newSQLite_Connection.Close();
            newSQLite_Connection.Open();
            try
            {

            // 檢查程式內的資料庫是否已有該Table,若有就先清除資料,若沒有就依新的DB建立Table

            DataTable oldColumnDT = new DataTable();

            using (SQLiteCommand tableCommand = new SQLiteCommand("PRAGMA table_info(" + sTableName + ")", SQL_Connection))
            {
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(tableCommand))
                {
                    da.Fill(oldColumnDT);
                }
            }

            // For an existing table, its rows are deleted and its schema kept. Columns present
            // only in the source file are not added here.
            if ((oldColumnDT != null && oldColumnDT.Rows.Count >= 1))
            {
                // The bool result is ignored; deleteData returns false for an already empty table,
                // and that does not stop the copy.
                deleteData(sTableName);
            }
            else
            {
                // For a missing table, the source file's column list is read so the table can be
                // recreated locally.
                using (SQLiteCommand tableCommand = new SQLiteCommand("PRAGMA table_info(" + sTableName + ")", newSQLite_Connection))
                {
                    using (SQLiteDataAdapter da = new SQLiteDataAdapter(tableCommand))
                    {
                        da.Fill(ColumnDT);
                    }
                }

                // The first column creates the table and each later column is added by its own
                // ALTER TABLE; only name, type and default carry over. Example: columns Id integer
                // and Val text with default 'x' give CREATE TABLE T(Id integer), then ALTER table
                // T ADD COLUMN Val text DEFAULT 'x'.
                if (ColumnDT != null && ColumnDT.Rows.Count >= 1)
                {
                    string strColumn = "";
                    //新的DB檢查

                    for (int iCol = 0; iCol < ColumnDT.Rows.Count; iCol++)
                    {
                        //創table
                        if (iCol == 0)
                            sSQL = "CREATE TABLE " + sTableName + "(" + ColumnDT.Rows[iCol]["name"].ToString() + " " + ColumnDT.Rows[iCol]["type"].ToString();
                        else
                            sSQL = "ALTER table " + sTableName + " ADD COLUMN " + ColumnDT.Rows[iCol]["name"].ToString() + " " + ColumnDT.Rows[iCol]["type"].ToString();

                        // dflt_value is the default's SQL text as SQLite stored it, so a quoted
                        // default keeps its quotes when appended.
                        if (ColumnDT.Rows[iCol]["dflt_value"].ToString() != "")
                            sSQL += " DEFAULT " + ColumnDT.Rows[iCol]["dflt_value"].ToString();
                        if (iCol == 0)
                        {
                            sSQL += ")";
                        }
                        strColumn += ColumnDT.Rows[iCol]["name"].ToString() + ",";
                        // A failing statement returns false from the copy. Tables created before
                        // it remain inside the caller's transaction, and the finally still closes
                        // the source connection.
                        if (!DB_ExecuteNonQuery(sSQL))
                            return false;
                    }
                }
            }

            // All rows and columns are read from the source file's table. table_Insert names these
            // same columns in its INSERT, so the local table must have every one of them.
            sSQL = "SELECT * FROM " + sTableName;
            DataTable newUserProfile = new DataTable();
            using (SQLiteCommand userCommand = new SQLiteCommand(sSQL, newSQLite_Connection))
            {
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(userCommand))
                {
                    da.Fill(newUserProfile);
                }
            }

            //複寫資料
            if (newUserProfile != null && newUserProfile.Rows.Count >= 1)
            {
                // isOK becomes true only if the insert batch committed and reported at least one
                // affected row.
                isOK = table_Insert(sTableName, newUserProfile);
            }
            }
            finally
            {
            // 關閉來源資料庫連線
            if (newSQLite_Connection != null)
                newSQLite_Connection.Close();
            }

            // False when the source table was empty, the insert batch failed, or schema creation
            // stopped early.
            return isOK;
        }

        /// <summary>
        /// 刪除指定Table Name 資料
        /// </summary>
        /// <param name="sTableName"></param>
        private bool deleteData(string sTableName)
        {

            // Names containing a semicolon or a single quote are refused, because the name is
            // concatenated straight into the SQL text.
            if (sTableName.Contains(";") || sTableName.Contains("'"))
            {
                return false;
            }
            else
            {
                // The result is true only when at least one row was deleted. An empty table gives
                // 0, and any exception is mapped to -1; both return false.
                int iRet = 0;
                string newSQL = "DELETE FROM " + sTableName;
                using (SQLiteCommand newcmd = new SQLiteCommand(newSQL, SQL_Connection))
                {
                    try
                    {
                        iRet = newcmd.ExecuteNonQuery();
                    }
                    catch (Exception)
                    {
                        iRet = -1;
                    }
                }
                if (iRet >= 1)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// 把Table組成Insert Into
        /// </summary>
        /// <param name="sTableName">指定Table Name</param>
        /// <param name="Source">指定DataTable來源</param>
        internal bool table_Insert(string sTableName, DataTable Source)
        {
            // iRet sums the affected rows across all inserts and becomes -1 after a rollback.
            int iRet = 0;
            string sSQL = string.Empty;
            string sVALUE = "";
            // Builds one statement with a numbered parameter per column. Example: columns A, B, C
            // give Insert into T(A,B,C) values( @Value0, @Value1, @Value2). AttachParameters later
            // reads these @ names back out of this text.
            sSQL = "Insert into " + sTableName;
            sVALUE = " values";
            for (int i = 0; i < Source.Columns.Count; i++)
            {
                //組Insert SQL
                if (i == 0)
                {
                    sSQL += "(";
                    sVALUE += "(";
                }
                else
                {
                    sSQL += ",";
                    sVALUE += ",";
                }
                sSQL += Source.Columns[i].ToString();
                sVALUE = sVALUE + " @Value" + i;

                if (i == Source.Columns.Count - 1)
                {
                    sSQL += ")";
                    sVALUE += ")";
                }
            }
            sSQL += sVALUE;

            // All rows go in under one SQLiteTransaction. Any exception, including an unsupported
            // value type, rolls back every row of this call and sets iRet to -1.
            using (SQLiteTransaction transaction = SQL_Connection.BeginTransaction())
            {
                try
                {
                    foreach (DataRow row in Source.Rows)
                    {
                        // row.ItemArray supplies values in column order, which lines up with
                        // @Value0, @Value1 and so on because AttachParameters pairs names and
                        // values by position.
                        iRet += ExcuteNonQuery(transaction, sSQL, row.ItemArray);
                    }
                    transaction.Commit();
                }
                catch (Exception)
                {
                    iRet = -1;
                    transaction.Rollback();
                }
            }

            if (iRet >= 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Runs one statement on the transaction's connection with positional values and returns
        /// the affected row count. A null transaction, or one without a connection, throws before
        /// any command is built. A closed connection is opened first.
        /// </summary>
        private int ExcuteNonQuery(SQLiteTransaction transaction, string commandText, params object[] paramList)
        {
            if (transaction == null)
                throw new ArgumentNullException("transaction=null");

            if (transaction != null && transaction.Connection == null)
                throw new ArgumentException("transaction.Connection == null");

            using (SQLiteCommand cmd = transaction.Connection.CreateCommand())
            {
                cmd.CommandText = commandText;
                AttachParameters(cmd, cmd.CommandText, paramList);

                if (transaction.Connection.State == ConnectionState.Closed)
                    transaction.Connection.Open();
                int update = cmd.ExecuteNonQuery();
                return update;
            }
        }

        private SQLiteParameterCollection AttachParameters(SQLiteCommand cmd, string commandText, params object[] paramList)
        {
            if (paramList == null || paramList.Length == 0)
                return null;

            SQLiteParameterCollection coll = cmd.Parameters;

            // 進行參數分析，提取出所有參數名稱
            string parameterSQL = commandText.Substring(commandText.IndexOf("@"));
            // Only the text from the first @ onward is scanned. With '@Value0, @Value1)' the regex
            // would swallow the comma, space and next @. With a space before each comma, the word
            // boundary falls right after the name and the match is '@Value0'.
            parameterSQL = parameterSQL.Replace(",", " ,");                  //解決後面沒有空格\r\n的問題
            // The pattern matches @, greedy non-space characters, then the shortest run up to a
            // word boundary. The last match '@Value2)' backs off to '@Value2' because no boundary
            // follows the closing parenthesis.
            string pattern = @"(@)\S*(.*?)\b";

            Regex r = new Regex(pattern, RegexOptions.IgnoreCase);
            MatchCollection mc = r.Matches(parameterSQL);

            // strParams keeps the names in text order, so strParams[j] names the j-th value.
            string[] strParams = new string[mc.Count];

            int i = 0;


            foreach (Match ms in mc)
            {
                strParams[i] = ms.Value;
                i++;
            }

            int j = 0;
            Type type = null;
            // 依次把參數傳入cmd
            foreach (object val in paramList)
            {
                // Dispatch uses the type's full name, such as System.String. A null element in
                // paramList would throw at GetType, while database nulls arrive as DBNull.Value
                // and take the System.DBNull case, which sets no DbType.
                type = val.GetType();
                SQLiteParameter param = new SQLiteParameter();
                switch (type.ToString())
                {
                    case "DBNull":
                        throw new SystemException("Invalid data type");

                    case "Char":
                        throw new SystemException("Invalid data type");

                    case "System.String":
                        param.DbType = DbType.String;
                        param.ParameterName = strParams[j];
                        param.Value = (string)paramList[j];
                        coll.Add(param);
                        break;

                    case "System.Byte[]":
                        param.DbType = System.Data.DbType.Binary;
                        param.ParameterName = strParams[j];
                        param.Value = (byte[])paramList[j];
                        coll.Add(param);
                        break;

                    case "SByte":
                        throw new SystemException("Invalid data type");

                    case "UInt16":
                        throw new SystemException("Invalid data type");

                    case "UInt32":
                        throw new SystemException("Invalid data type");

                    case "UInt64":
                        throw new SystemException("Invalid data type");

                    case "System.Int32":
                        param.DbType = DbType.Int32;
                        param.ParameterName = strParams[j];
                        param.Value = (int)paramList[j];
                        coll.Add(param);
                        break;

                    case "System.Int64":
                        param.DbType = DbType.Int64;
                        param.ParameterName = strParams[j];
                        param.Value = (long)paramList[j];
                        coll.Add(param);
                        break;

                    case "System.DBNull":
                        param.ParameterName = strParams[j];
                        param.Value = DBNull.Value;
                        coll.Add(param);
                        break;

                    case "System.Boolean":
                        param.DbType = DbType.Boolean;
                        param.ParameterName = strParams[j];
                        param.Value = (bool)paramList[j];
                        coll.Add(param);
                        break;

                    case "System.DateTime":
                        param.DbType = DbType.DateTime;
                        param.ParameterName = strParams[j];
                        param.Value = Convert.ToDateTime(paramList[j]);
                        coll.Add(param);
                        break;

                    case "System.Double":
                        param.DbType = DbType.Double;
                        param.ParameterName = strParams[j];
                        param.Value = Convert.ToDouble(paramList[j]);
                        coll.Add(param);
                        break;

                    case "System.Decimal":
                        param.DbType = DbType.Decimal;
                        param.ParameterName = strParams[j];
                        param.Value = Convert.ToDecimal(paramList[j]);
                        coll.Add(param);
                        break;

                    case "System.Guid":
                        param.DbType = DbType.Guid;
                        param.ParameterName = strParams[j];
                        param.Value = (Guid)paramList[j];
                        coll.Add(param);
                        break;

                    case "System.Object":
                        param.DbType = DbType.Object;
                        param.ParameterName = strParams[j];
                        param.Value = paramList[j];
                        coll.Add(param);
                        break;

                    // Any other type, for example System.Single or System.Int16, throws; inside
                    // table_Insert that rolls back the whole batch.
                    default:
                        throw new SystemException("Value is of unknown data type");
                }
                // j advances once per value; more values than @names found would index past
                // strParams and throw.
                j++;
            }
            return coll;
        }

        /// <summary>
        /// 因為SQLite並不支援Drop欄位,故需要定義Column ListName轉換.
        /// </summary>
        /// <param name="sTableName">舊資料表</param>
        /// <param name="dropList">欲砍欄位Name</param>
        private bool DropColumn(string sTableName, List<string> dropList)
        {
            DataTable columnOldTable = new DataTable();

            using (SQLiteCommand oldCmd = new SQLiteCommand("PRAGMA table_info(" + sTableName + ")", SQL_Connection))
            {
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(oldCmd))
                {
                    da.Fill(columnOldTable);
                }
            }
            // isFirst flips after the first kept column, so that column creates <table>_tmp and
            // each later kept column is added to it by ALTER TABLE.
            bool isFirst = false;

            if (columnOldTable != null && columnOldTable.Rows.Count >= 1)
            {
                string strColumn = "";
                for (int iOld = 0; iOld < columnOldTable.Rows.Count; iOld++)
                {
                    string sSQL = "";
                    bool isDrop = false;
                    // The inner loop only marks whether this column's name is in dropList; the
                    // comparison is exact and case-sensitive.
                    for (int i = 0; i < dropList.Count; i++)
                    {
                        if (columnOldTable.Rows[iOld]["name"].ToString() == dropList[i])//檢查此欄位是否在欲砍清單內
                        {
                            isDrop = true;
                        }
                        else
                        {

                        }

                    }
                    if (isDrop)
                    {

                    }
                    else
                    {
                        //創table
                        if (!isFirst)
                            sSQL = "CREATE TABLE " + sTableName + "_tmp(" + columnOldTable.Rows[iOld]["name"].ToString() + " " + columnOldTable.Rows[iOld]["type"].ToString();
                        else
                            sSQL = "ALTER table " + sTableName + "_tmp ADD COLUMN " + columnOldTable.Rows[iOld]["name"].ToString() + " " + columnOldTable.Rows[iOld]["type"].ToString();

                        // Defaults are copied as SQLite's stored text; only each kept column's
                        // name, type and default carry over to the new table.
                        if (columnOldTable.Rows[iOld]["dflt_value"].ToString() != "")
                            sSQL += " DEFAULT " + columnOldTable.Rows[iOld]["dflt_value"].ToString();
                        if (!isFirst)
                        {
                            sSQL += ")";
                            isFirst = true;
                        }
                        strColumn += columnOldTable.Rows[iOld]["name"].ToString() + ",";

                        if (!DB_ExecuteNonQuery(sSQL))
                            return false;
                    }
                }
                // Removes the trailing comma. Example: columns A, B, C with B dropped give
                // strColumn 'A,C' and INSERT INTO T_tmp SELECT A,C FROM T.
                strColumn = strColumn.Substring(0, strColumn.Length - 1);

                // Copy, drop and rename run in that order and stop at the first failure with
                // false. The rename gives the rebuilt table the original name, so later steps
                // address it unchanged.
                if (!DB_ExecuteNonQuery("INSERT INTO " + sTableName + "_tmp SELECT " + strColumn + " FROM " + sTableName))
                    return false;
                else if (!DB_ExecuteNonQuery("DROP TABLE IF EXISTS " + sTableName))
                    return false;
                else if (!DB_ExecuteNonQuery("ALTER TABLE " + sTableName + "_tmp RENAME TO " + sTableName))
                    return false;
                else
                    return true;
            }
            else
                return false;
        }
    }
}
