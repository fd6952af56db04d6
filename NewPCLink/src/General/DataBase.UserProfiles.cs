/*
 * Loads, adds and checks user profiles in the SQLite UserProfile table, and adds message rows to
 * MsgRecords, all on the class's shared SQL_Connection. getAllUserProfile pulls every row through
 * GetDataTable and converts each column into an stUserProfile field, parsing dotted birthdays,
 * gender codes, numeric target ranges and hexadecimal unit codes. UserProfile_add first asks
 * Confirm_UserID_Exists for a case-insensitive match and only then builds a column-to-value map
 * for ExecuteInsert, writing text in the same shapes getAllUserProfile parses back. Failures
 * inside these methods come back as return values (null, false, Fail or -1) instead of exceptions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

namespace NewPCLink.General
{
    /// <summary>
    /// 資料庫類別
    /// </summary>
    public partial class DataBase
    {
        /// <summary>
        /// Builds one stUserProfile per UserProfile row, in the order the table returns them. A
        /// missing table or zero rows gives an empty list, while a failure converting any row gives
        /// null and discards every row already converted, so callers must treat null and empty
        /// differently.
        /// </summary>
        internal List<stUserProfile> getAllUserProfile()
        {
            List<stUserProfile> _listUserProfile = new List<stUserProfile>();

            // Every column is selected and the loop reads them by name, so column order is free
            // but each named column must exist; a missing one makes the DataRow indexer throw,
            // which ends in the null return.
            string cmdTableQuery = "SELECT * FROM UserProfile ";

            DataTable tbl_UserList = GetDataTable(cmdTableQuery);

            // Both a null table and an empty one return the empty list, so null from this method
            // only ever means a conversion failed inside the try.
            if ((tbl_UserList == null) || (tbl_UserList.Rows.Count == 0))
                return _listUserProfile;

            try
            {
                #region
                foreach (DataRow dr in tbl_UserList.Rows)
                {
                    stUserProfile item = new stUserProfile();
                    item.UserNo = Convert.ToInt32(dr["UserNo"].ToString());
                    item.UserID = dr["UserID"].ToString();

                    // Birthday is text in "yyyy.MM.dd" form, as UserProfile_add writes it.
                    // "1985.07.04" splits into 1985, 7 and 4. Text with another separator splits
                    // into fewer than three parts, and the index throws, so the method returns
                    // null.
                    string sDateTime = dr["Birthday"].ToString();            
                    string[] sTmp = sDateTime.Split('.');
                    item.Birthday = new DateTime(Convert.ToInt32(sTmp[0]), Convert.ToInt32(sTmp[1]), Convert.ToInt32(sTmp[2]));

                    // Gender text "0" gives Male and "1" gives Female; any other text, including
                    // the empty string of a database NULL, gives Unspecified.
                    if (dr["Gender"].ToString() == "0")
                        item.Gender = eGender.Male;
                    else if (dr["Gender"].ToString() == "1")
                        item.Gender = eGender.Female;
                    else
                        item.Gender = eGender.Unspecified;

                    // A database NULL arrives as DBNull, whose ToString is empty, so the
                    // trimmed-string test catches it and Height stays null instead of failing the
                    // parse.
                    if (dr["Height"] == null || dr["Height"].ToString().Trim() == string.Empty)
                        item.Height = null;
                    else
                        item.Height = Convert.ToSingle(dr["Height"].ToString());

                    if (dr["Weight"] == null || dr["Weight"].ToString().Trim() == string.Empty)
                        item.Weight = null;
                    else
                        item.Weight = Convert.ToSingle(dr["Weight"].ToString());


                    // These Int32 targets go through ToString, so a NULL column gives "" and
                    // Convert.ToInt32 throws FormatException, which turns the whole result into
                    // null.
                    item.TG_BGGen_Lo = Convert.ToInt32(dr["TG_BGGen_Lo"].ToString());
                    item.TG_BGGen_Hi = Convert.ToInt32(dr["TG_BGGen_Hi"].ToString());
                    item.TG_BGAC_Lo = Convert.ToInt32(dr["TG_BGAC_Lo"].ToString());
                    item.TG_BGAC_Hi = Convert.ToInt32(dr["TG_BGAC_Hi"].ToString());
                    item.TG_BGPC_Lo = Convert.ToInt32(dr["TG_BGPC_Lo"].ToString());
                    item.TG_BGPC_Hi = Convert.ToInt32(dr["TG_BGPC_Hi"].ToString());
                    // Decimal targets parsed from text use the current culture's number format, so
                    // the stored decimal separator must match it.
                    item.TG_KT_Lo = Convert.ToDecimal(dr["TG_KT_Lo"].ToString());
                    item.TG_KT_Hi = Convert.ToDecimal(dr["TG_KT_Hi"].ToString());
                    item.TG_CHOL_Lo = Convert.ToInt32(dr["TG_CHOL_Lo"].ToString());
                    item.TG_CHOL_Hi = Convert.ToInt32(dr["TG_CHOL_Hi"].ToString());
                    item.TG_UA_Lo = Convert.ToDecimal(dr["TG_UA_Lo"].ToString());
                    item.TG_UA_Hi = Convert.ToDecimal(dr["TG_UA_Hi"].ToString());
                    item.TG_Lac_Lo = Convert.ToDecimal(dr["TG_Lac_Lo"].ToString());
                    item.TG_Lac_Hi = Convert.ToDecimal(dr["TG_Lac_Hi"].ToString());
                    item.TG_TG_Lo = Convert.ToDecimal(dr["TG_TG_Lo"].ToString());
                    item.TG_TG_Hi = Convert.ToDecimal(dr["TG_TG_Hi"].ToString());
                    item.TG_Hb_Lo = Convert.ToDecimal(dr["TG_Hb_Lo"].ToString());
                    item.TG_Hb_Hi = Convert.ToDecimal(dr["TG_Hb_Hi"].ToString());
                    item.TG_Hb_Lo_F = Convert.ToDecimal(dr["TG_Hb_Lo_F"].ToString());
                    item.TG_Hb_Hi_F = Convert.ToDecimal(dr["TG_Hb_Hi_F"].ToString());

                    item.TG_BGExercise_Lo = Convert.ToInt32(dr["TG_BGExercise_Lo"].ToString());
                    item.TG_BGExercise_Hi = Convert.ToInt32(dr["TG_BGExercise_Hi"].ToString());
                    // The TG_BGFast properties map to TG_BGFasting columns; UserProfile_add uses
                    // the same pairing, so both sides must change together.
                    item.TG_BGFast_Lo = Convert.ToInt32(dr["TG_BGFasting_Lo"].ToString());
                    item.TG_BGFast_Hi = Convert.ToInt32(dr["TG_BGFasting_Hi"].ToString());
                    item.TG_BGBedTime_Lo = Convert.ToInt32(dr["TG_BGBedTime_Lo"].ToString());
                    item.TG_BGBedTime_Hi = Convert.ToInt32(dr["TG_BGBedTime_Hi"].ToString());

                    item.TG_BGCarbs_Lo = Convert.ToInt32(dr["TG_BGCarbs_Lo"].ToString());
                    item.TG_BGCarbs_Hi = Convert.ToInt32(dr["TG_BGCarbs_Hi"].ToString());
                    item.TG_BGInsulin_Lo = Convert.ToInt32(dr["TG_BGInsulin_Lo"].ToString());
                    item.TG_BGInsulin_Hi = Convert.ToInt32(dr["TG_BGInsulin_Hi"].ToString());

                    // These convert the raw column object, not its string; a NULL here is DBNull,
                    // and Convert.ToDecimal on it throws InvalidCastException, which also ends in
                    // null.
                    item.TG_BGGen_Lo_1 = Convert.ToDecimal(dr["TG_BGGen_Lo_1"]);
                    item.TG_BGGen_Hi_1 = Convert.ToDecimal(dr["TG_BGGen_Hi_1"]);
                    item.TG_BGAC_Lo_1 = Convert.ToDecimal(dr["TG_BGAC_Lo_1"]);
                    item.TG_BGAC_Hi_1 = Convert.ToDecimal(dr["TG_BGAC_Hi_1"]);
                    item.TG_BGPC_Lo_1 = Convert.ToDecimal(dr["TG_BGPC_Lo_1"]);
                    item.TG_BGPC_Hi_1 = Convert.ToDecimal(dr["TG_BGPC_Hi_1"]);
                    item.TG_BGExercise_Lo_1 = Convert.ToDecimal(dr["TG_BGExercise_Lo_1"]);
                    item.TG_BGExercise_Hi_1 = Convert.ToDecimal(dr["TG_BGExercise_Hi_1"]);
                    item.TG_BGFast_Lo_1 = Convert.ToDecimal(dr["TG_BGFasting_Lo_1"]);
                    item.TG_BGFast_Hi_1 = Convert.ToDecimal(dr["TG_BGFasting_Hi_1"]);
                    item.TG_BGBedTime_Lo_1 = Convert.ToDecimal(dr["TG_BGBedTime_Lo_1"]);
                    item.TG_BGBedTime_Hi_1 = Convert.ToDecimal(dr["TG_BGBedTime_Hi_1"]);

                    item.TG_BGCarbs_Lo_1 = Convert.ToDecimal(dr["TG_BGCarbs_Lo_1"].ToString());
                    item.TG_BGCarbs_Hi_1 = Convert.ToDecimal(dr["TG_BGCarbs_Hi_1"].ToString());
                    item.TG_BGInsulin_Lo_1 = Convert.ToDecimal(dr["TG_BGInsulin_Lo_1"].ToString());
                    item.TG_BGInsulin_Hi_1 = Convert.ToDecimal(dr["TG_BGInsulin_Hi_1"].ToString());

                    item.TG_CHOL_Lo_1 = Convert.ToDecimal(dr["TG_CHOL_Lo_1"]);
                    item.TG_CHOL_Hi_1 = Convert.ToDecimal(dr["TG_CHOL_Hi_1"]);

                    // TG_UA_Lo_2 and TG_UA_Hi_2 are read as Int32; if the column yields a floating
                    // value, Convert.ToInt32 rounds it to the nearest integer with ties going to
                    // the even one, so 2.5 becomes 2.
                    item.TG_UA_Lo_2 = Convert.ToInt32(dr["TG_UA_Lo_2"]);
                    item.TG_UA_Hi_2 = Convert.ToInt32(dr["TG_UA_Hi_2"]);

                    item.TG_TG_Lo_1 = Convert.ToDecimal(dr["TG_TG_Lo_1"]);
                    item.TG_TG_Hi_1 = Convert.ToDecimal(dr["TG_TG_Hi_1"]);
                    item.TG_Hb_Lo_1 = Convert.ToDecimal(dr["TG_Hb_Lo_1"]);
                    item.TG_Hb_Hi_1 = Convert.ToDecimal(dr["TG_Hb_Hi_1"]);
                    item.TG_Hb_Lo_1_F = Convert.ToDecimal(dr["TG_Hb_Lo_1_F"]);
                    item.TG_Hb_Hi_1_F = Convert.ToDecimal(dr["TG_Hb_Hi_1_F"]);

                    // Bolus settings are parsed as float from text; B_BGTarget alone is an
                    // integer.
                    item.B_MaxDose = Convert.ToSingle(dr["B_MaxDose"].ToString());
                    item.B_DIA = Convert.ToSingle(dr["B_DIA"].ToString());
                    item.B_ISF = Convert.ToSingle(dr["B_ISF"].ToString());
                    item.B_ICR = Convert.ToSingle(dr["B_ICR"].ToString());
                    item.B_BGTarget = Convert.ToInt32(dr["B_BGTarget"].ToString());

                    // Unit columns hold hexadecimal text written by UserProfile_add with
                    // ToString("X"). "A" parses to 10 and becomes unit value 10. The byte cast
                    // keeps only the low 8 bits, so "1FF" gives 511 and then 255.
                    item.BGUnit = (NewMSChart.Define.UnitEnum)(byte)Convert.ToInt32(dr["BGUnit"].ToString(), 16);
                    item.KTUnit = (NewMSChart.Define.UnitEnum)(byte)Convert.ToInt32(dr["KTUnit"].ToString(), 16);
                    item.CHOLUnit = (NewMSChart.Define.UnitEnum)(byte)Convert.ToInt32(dr["CHOLUnit"].ToString(), 16);
                    item.UAUnit = (NewMSChart.Define.UnitEnum)(byte)Convert.ToInt32(dr["UAUnit"].ToString(), 16);
                    // LACUnit and HCTUnit are set to fixed units, not read from the row, so the
                    // LacUnit and HCTUnit columns that UserProfile_add writes have no effect on
                    // loaded profiles.
                    item.LACUnit = NewMSChart.Define.UnitEnum.mgdL;
                    item.HbUnit = (NewMSChart.Define.UnitEnum)(byte)Convert.ToInt32(dr["HbUnit"].ToString(), 16);
                    item.HCTUnit = NewMSChart.Define.UnitEnum.percent;
                    item.TGUnit = (NewMSChart.Define.UnitEnum)(byte)Convert.ToInt32(dr["TGUnit"].ToString(), 16);
                    item.BP_Unit = (NewMSChart.Define.UnitEnum)(byte)Convert.ToInt32(dr["BP_Unit"].ToString(), 16);
                    item.IRT_Unit = (NewMSChart.Define.UnitEnum)(byte)Convert.ToInt32(dr["IRT_Unit"].ToString(), 16);
                    item.WS_Unit = (NewMSChart.Define.UnitEnum)(byte)Convert.ToInt32(dr["WS_Unit"].ToString(), 16);

                    item.Notes = dr["Notes"].ToString();


                    /* 2015/09/08 - DB改Lo and Hi被互換的問題，這邊改成一致 */
                    item.TG_SBP_Lo = Convert.ToInt32(dr["Sys_Lo"].ToString());
                    item.TG_SBP_Hi = Convert.ToInt32(dr["Sys_Hi"].ToString());

                    item.TG_DBP_Lo = Convert.ToInt32(dr["Dia_Lo"].ToString());
                    item.TG_DBP_Hi = Convert.ToInt32(dr["Dia_Hi"].ToString());

                    item.TG_HR_Lo = Convert.ToInt32(dr["PR_Lo"].ToString());
                    item.TG_HR_Hi = Convert.ToInt32(dr["PR_Hi"].ToString());

                    // The loaded value is the stored value divided by 10 in decimal arithmetic, so
                    // a stored 655 loads as exactly 65.5; the Irt columns below follow the same
                    // rule.
                    item.TG_BW_Lo = Convert.ToDecimal(dr["BW_Lo"].ToString()) / 10;
                    item.TG_BW_Hi = Convert.ToDecimal(dr["BW_Hi"].ToString()) / 10;

                    item.TG_BMI_Lo = Convert.ToInt32(dr["BMI_Lo"].ToString());
                    item.TG_BMI_Hi = Convert.ToInt32(dr["BMI_Hi"].ToString());

                    item.TG_IRT_GEN_Lo = Convert.ToDecimal(dr["Irt_Lo"].ToString()) / 10;
                    item.TG_IRT_GEN_Hi = Convert.ToDecimal(dr["Irt_Hi"].ToString()) / 10;

                    item.TG_IRT_Ear_Lo = Convert.ToDecimal(dr["Irt_Ear_Lo"].ToString()) / 10;
                    item.TG_IRT_Ear_Hi = Convert.ToDecimal(dr["Irt_Ear_Hi"].ToString()) / 10;

                    item.TG_IRT_Child_Lo = Convert.ToDecimal(dr["Irt_Children_Lo"].ToString()) / 10;
                    item.TG_IRT_Child_Hi = Convert.ToDecimal(dr["Irt_Children_Hi"].ToString()) / 10;

                    // SPO2_target fills only the low bound; no high oxygen bound is read.
                    item.TG_O2_Lo = Convert.ToInt32(dr["SPO2_target"].ToString());

                    // The _1 blood-pressure targets are decimals without scaling, while the _1
                    // weight and Irt targets below are again divided by 10.
                    item.TG_SBP_Lo_1 = Convert.ToDecimal(dr["Sys_Lo_1"].ToString());
                    item.TG_SBP_Hi_1 = Convert.ToDecimal(dr["Sys_Hi_1"].ToString());

                    item.TG_DBP_Lo_1 = Convert.ToDecimal(dr["Dia_Lo_1"].ToString());
                    item.TG_DBP_Hi_1 = Convert.ToDecimal(dr["Dia_Hi_1"].ToString());

                    item.TG_BW_Lo_1 = Convert.ToDecimal(dr["BW_Lo_1"].ToString()) / 10;
                    item.TG_BW_Hi_1 = Convert.ToDecimal(dr["BW_Hi_1"].ToString()) / 10;

                    item.TG_IRT_GEN_Lo_1 = Convert.ToDecimal(dr["Irt_Lo_1"].ToString()) / 10;
                    item.TG_IRT_GEN_Hi_1 = Convert.ToDecimal(dr["Irt_Hi_1"].ToString()) / 10;

                    item.TG_IRT_Ear_Lo_1 = Convert.ToDecimal(dr["Irt_Ear_Lo_1"].ToString()) / 10;
                    item.TG_IRT_Ear_Hi_1 = Convert.ToDecimal(dr["Irt_Ear_Hi_1"].ToString()) / 10;

                    item.TG_IRT_Child_Lo_1 = Convert.ToDecimal(dr["Irt_Children_Lo_1"].ToString()) / 10;
                    item.TG_IRT_Child_Hi_1 = Convert.ToDecimal(dr["Irt_Children_Hi_1"].ToString()) / 10;
                    /* =====================================================*/

                    item.userIcon = Convert.ToInt32(dr["IsExistUserPic"]);
                    item.sIconFormat = dr["UserPicExName"].ToString();
                    _listUserProfile.Add(item);
                }
                #endregion
                // Reached only after every row converted, so a non-null list is always complete.
                return _listUserProfile;
            }
            catch (Exception)
            {
                // Any exception from any row lands here, so one bad row hides all profiles from
                // the caller.
                return null;
            }
        }


        /// <summary>
        /// Adds one MsgRecords row for userNo with MsgNo fixed at 1, IsRead at 0, the creation date
        /// and time taken from the local clock, and the given amount and start and end strings
        /// stored as passed. Returns true only when the insert reports at least one affected row.
        /// </summary>
        internal bool MsgRecords_Insert(int userNo, int iAmount, string sStartDate, string sEndDate)
        {
            // -1 stands for "not inserted", so an exception and a zero-row result both end in
            // false.
            Int32 InsertCount = -1;
            string sql = string.Empty;

            sql = "Insert into MsgRecords " +
                              "(UserNo,MsgNo,IsRead,CreateDate,CreateTime,Amount,StartDate,EndDate) " +
                          "values( " +
                              "@Value1, @Value2, @Value3, @Value4, @Value5, @Value6, @Value7, @Value8" +
                          ")";

            // The command runs on the shared SQL_Connection; an unusable connection only shows up
            // as an exception from ExecuteNonQuery, which the try below turns into -1.
            using (SQLiteCommand cmd = new SQLiteCommand(sql, SQL_Connection))
            {
                cmd.Parameters.AddWithValue("@Value1", userNo);
                cmd.Parameters.AddWithValue("@Value2", 1);
                cmd.Parameters.AddWithValue("@Value3", 0);
                DateTime cTime = DateTime.Now;
                // The date uses the same dotted "yyyy.MM.dd" shape as Birthday. The time pads
                // minutes but not hours, so 9:05 is stored as "9:05" and 14:30 as "14:30".
                string sDate = cTime.Year.ToString("0000") + "." + cTime.Month.ToString("00") + "." + cTime.Day.ToString("00");
                string sTime = cTime.Hour + ":" + cTime.Minute.ToString("00");
                cmd.Parameters.AddWithValue("@Value4", sDate);  //新增的當日日期
                cmd.Parameters.AddWithValue("@Value5", sTime);  //現在時間
                cmd.Parameters.AddWithValue("@Value6", iAmount);
                cmd.Parameters.AddWithValue("@Value7", sStartDate);
                cmd.Parameters.AddWithValue("@Value8", sEndDate);

                try
                {
                    // ExecuteNonQuery returns the number of rows changed, which is 1 for a single
                    // successful insert.
                    InsertCount = cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    InsertCount = -1;
                }
            }


            // Only a count of 1 or more means success; 0 and the -1 sentinel both give false.
            if (InsertCount < 1)
                return false;
            else
                return true;
        }


        /// <summary>
        /// Adds a profile unless its UserID already exists ignoring case, returning UserID_Exist,
        /// Success or Fail. UserNo is not in the column map, so its value for the new row comes
        /// from the database side.
        /// </summary>
        internal UserProfile_Reply UserProfile_add(stUserProfile _stUserProfile)
        {
            //確認此UserID是否已存在
            if (Confirm_UserID_Exists(_stUserProfile.UserID))
            {
                return UserProfile_Reply.UserID_Exist;
            }
            else
            {
                // Keys are UserProfile column names for ExecuteInsert. Booleans become "1" or "0",
                // Birthday becomes "yyyy.MM.dd" and units become uppercase hex, matching what
                // getAllUserProfile parses back. Nullable Height and Weight are passed as they
                // are. Adding the same key twice makes the collection initializer throw
                // ArgumentException, and no try here catches it.
                Dictionary<string, object> val = new Dictionary<string, object>()
                             { {"UserID", _stUserProfile.UserID},
                                 {"Birthday", _stUserProfile.Birthday.ToString("yyyy.MM.dd")},
                                 {"Gender", (int)_stUserProfile.Gender},
                                 {"Height", _stUserProfile.Height},
                                 {"Weight", _stUserProfile.Weight},
                                 {"HeightUnit", (int)_stUserProfile.HeightUnit},
                                 {"WeightUnit", (int)_stUserProfile.WeightUnit},
                                 {"IsClearMeterRec", (_stUserProfile.IsClearRecord == true) ? "1" : "0"},
                                 {"IsPowerOff", (_stUserProfile.IsPowerOff == true) ? "1" : "0"},
                                 {"TG_BGGen_Lo", _stUserProfile.TG_BGGen_Lo },
                                 {"TG_BGGen_Hi", _stUserProfile.TG_BGGen_Hi },
                                 {"TG_BGAC_Lo", _stUserProfile.TG_BGAC_Lo },
                                 {"TG_BGAC_Hi", _stUserProfile.TG_BGAC_Hi },
                                 {"TG_BGPC_Lo", _stUserProfile.TG_BGPC_Lo },
                                 {"TG_BGPC_Hi", _stUserProfile.TG_BGPC_Hi },

                                 {"TG_BGExercise_Lo", _stUserProfile.TG_BGExercise_Lo },
                                 {"TG_BGExercise_Hi", _stUserProfile.TG_BGExercise_Hi },
                                 {"TG_BGFasting_Lo", _stUserProfile.TG_BGFast_Lo},
                                 {"TG_BGFasting_Hi", _stUserProfile.TG_BGFast_Hi },
                                 {"TG_BGBedTime_Lo", _stUserProfile.TG_BGBedTime_Lo},
                                 {"TG_BGBedTime_Hi", _stUserProfile.TG_BGBedTime_Hi },

                                 {"B_MaxDose", _stUserProfile.B_MaxDose},
                                 {"B_DIA", _stUserProfile.B_DIA},
                                 {"B_ISF", _stUserProfile.B_ISF},
                                 {"B_ICR", _stUserProfile.B_ICR},
                                 {"B_BGTarget", _stUserProfile.B_BGTarget},

                                 {"TG_KT_Lo", _stUserProfile.TG_KT_Lo },
                                 {"TG_KT_Hi", _stUserProfile.TG_KT_Hi },
                                 {"TG_CHOL_Lo", _stUserProfile.TG_CHOL_Lo },
                                 {"TG_CHOL_Hi", _stUserProfile.TG_CHOL_Hi },
                                 {"TG_UA_Lo", _stUserProfile.TG_UA_Lo },
                                 {"TG_UA_Hi", _stUserProfile.TG_UA_Hi },
                                 {"TG_Lac_Lo", _stUserProfile.TG_Lac_Lo },
                                 {"TG_Lac_Hi", _stUserProfile.TG_Lac_Hi },

                                 {"TG_TG_Lo", _stUserProfile.TG_TG_Lo },
                                 {"TG_TG_Hi", _stUserProfile.TG_TG_Hi },
                                 {"TG_Hb_Lo", _stUserProfile.TG_Hb_Lo },
                                 {"TG_Hb_Hi", _stUserProfile.TG_Hb_Hi },
                                 {"TG_Hb_Lo_F", _stUserProfile.TG_Hb_Lo_F },
                                 {"TG_Hb_Hi_F", _stUserProfile.TG_Hb_Hi_F },

                                 {"TG_BGGen_Lo_1", _stUserProfile.TG_BGGen_Lo_1 },
                                 {"TG_BGGen_Hi_1", _stUserProfile.TG_BGGen_Hi_1 },
                                 {"TG_BGAC_Lo_1", _stUserProfile.TG_BGAC_Lo_1 },
                                 {"TG_BGAC_Hi_1", _stUserProfile.TG_BGAC_Hi_1 },
                                 {"TG_BGPC_Lo_1", _stUserProfile.TG_BGPC_Lo_1 },
                                 {"TG_BGPC_Hi_1", _stUserProfile.TG_BGPC_Hi_1 },
                                 {"TG_BGExercise_Lo_1", _stUserProfile.TG_BGExercise_Lo_1 },
                                 {"TG_BGExercise_Hi_1", _stUserProfile.TG_BGExercise_Hi_1 },
                                 {"TG_BGFasting_Lo_1", _stUserProfile.TG_BGFast_Lo_1},
                                 {"TG_BGFasting_Hi_1", _stUserProfile.TG_BGFast_Hi_1 },
                                 {"TG_BGBedTime_Lo_1", _stUserProfile.TG_BGBedTime_Lo_1},
                                 {"TG_BGBedTime_Hi_1", _stUserProfile.TG_BGBedTime_Hi_1 },
                                 {"TG_CHOL_Lo_1", _stUserProfile.TG_CHOL_Lo_1 },
                                 {"TG_CHOL_Hi_1", _stUserProfile.TG_CHOL_Hi_1 },

                                 {"TG_UA_Lo_2", _stUserProfile.TG_UA_Lo_2 },
                                 {"TG_UA_Hi_2", _stUserProfile.TG_UA_Hi_2 },

                                 {"TG_TG_Lo_1", _stUserProfile.TG_TG_Lo_1 },
                                 {"TG_TG_Hi_1", _stUserProfile.TG_TG_Hi_1 },
                                 {"TG_Hb_Lo_1", _stUserProfile.TG_Hb_Lo_1 },
                                 {"TG_Hb_Hi_1", _stUserProfile.TG_Hb_Hi_1 },
                                 {"TG_Hb_Lo_1_F", _stUserProfile.TG_Hb_Lo_1_F },
                                 {"TG_Hb_Hi_1_F", _stUserProfile.TG_Hb_Hi_1_F },


                                 {"Sys_Hi", _stUserProfile.TG_SBP_Hi },
                                 {"Sys_Lo", _stUserProfile.TG_SBP_Lo },

                                 {"Dia_Hi", _stUserProfile.TG_DBP_Hi },
                                 {"Dia_Lo", _stUserProfile.TG_DBP_Lo },

                                 {"PR_Hi", _stUserProfile.TG_HR_Hi },
                                 {"PR_Lo", _stUserProfile.TG_HR_Lo },

                                 {"BW_Hi", _stUserProfile.TG_BW_Hi },
                                 {"BW_Lo", _stUserProfile.TG_BW_Lo },

                                 {"BMI_Hi", _stUserProfile.TG_BMI_Hi },
                                 {"BMI_Lo", _stUserProfile.TG_BMI_Lo },

                                 {"Irt_Hi", _stUserProfile.TG_IRT_GEN_Hi },
                                 {"Irt_Lo", _stUserProfile.TG_IRT_GEN_Lo },

                                 {"Irt_Ear_Hi", _stUserProfile.TG_IRT_Ear_Hi },
                                 {"Irt_Ear_Lo", _stUserProfile.TG_IRT_Ear_Lo },

                                 {"Irt_Children_Hi", _stUserProfile.TG_IRT_Child_Hi },
                                 {"Irt_Children_Lo", _stUserProfile.TG_IRT_Child_Lo },

                                 {"SPO2_target", _stUserProfile.TG_O2_Lo},

                                 {"Sys_Hi_1", _stUserProfile.TG_SBP_Hi_1 },
                                 {"Sys_Lo_1", _stUserProfile.TG_SBP_Lo_1 },

                                 {"Dia_Hi_1", _stUserProfile.TG_DBP_Hi_1 },
                                 {"Dia_Lo_1", _stUserProfile.TG_DBP_Lo_1 },

                                 {"BW_Hi_1", _stUserProfile.TG_BW_Hi_1 },
                                 {"BW_Lo_1", _stUserProfile.TG_BW_Lo_1 },

                                 {"Irt_Hi_1", _stUserProfile.TG_IRT_GEN_Hi_1 },
                                 {"Irt_Lo_1", _stUserProfile.TG_IRT_GEN_Lo_1 },

                                 {"Irt_Ear_Hi_1", _stUserProfile.TG_IRT_Ear_Hi_1 },
                                 {"Irt_Ear_Lo_1", _stUserProfile.TG_IRT_Ear_Lo_1 },

                                 {"Irt_Children_Hi_1", _stUserProfile.TG_IRT_Child_Hi_1 },
                                 {"Irt_Children_Lo_1", _stUserProfile.TG_IRT_Child_Lo_1 },


                                 {"BGUnit", ((int)_stUserProfile.BGUnit).ToString("X")},
                                 {"KTUnit", ((int)_stUserProfile.KTUnit).ToString("X")},
                                 {"CHOLUnit", ((int)_stUserProfile.CHOLUnit).ToString("X")},
                                 {"UAUnit", ((int)_stUserProfile.UAUnit).ToString("X")},
                                 {"LacUnit", ((int)_stUserProfile.LACUnit).ToString("X")},
                                 {"HbUnit", ((int)_stUserProfile.HbUnit).ToString("X")},
                                 {"HCTUnit", ((int)_stUserProfile.HCTUnit).ToString("X")},
                                 {"TGUnit", ((int)_stUserProfile.TGUnit).ToString("X")},
                                 {"BP_Unit", ((int)_stUserProfile.BP_Unit).ToString("X")},
                                 {"IRT_Unit", ((int)_stUserProfile.IRT_Unit).ToString("X")},
                                 {"WS_Unit", ((int)_stUserProfile.WS_Unit).ToString("X")},

                                 {"IsExistUserPic", _stUserProfile.userIcon},
                                 {"UserPicExName", _stUserProfile.sIconFormat},

                                 {"Notes",_stUserProfile.Notes}
                             };

                // ExecuteInsert's boolean alone decides between Success and Fail.
                if (ExecuteInsert("UserProfile", val))
                    return UserProfile_Reply.Success;
                else
                    return UserProfile_Reply.Fail;
            }

        }

        /// <summary>
        /// Counts UserProfile rows whose upper-cased UserID equals the upper-cased argument, so
        /// "abc" and "ABC" count as the same ID. Returns true only for a count above zero.
        /// </summary>
        private bool Confirm_UserID_Exists(string sUserID)
        {
            // Comparing UPPER(UserID) with an upper-cased parameter makes the match
            // case-insensitive without changing the stored IDs.
            string sqlComnd = "SELECT Count(UserID) FROM UserProfile where UPPER(UserID) = @userID";

            Int32 Result = 0;
            try
            {
                using (SQLiteCommand cmd = new SQLiteCommand(sqlComnd, SQL_Connection))
                {
                    // A null sUserID makes ToUpper throw inside the try, so the method answers
                    // false rather than throwing.
                    cmd.Parameters.AddWithValue("@userID", sUserID.ToUpper());

                    // ExecuteScalar returns the single count value as an object, and
                    // Convert.ToInt32 turns it into a number that is 0 when no row matches.
                    Result = Convert.ToInt32(cmd.ExecuteScalar());
                }
            }
            catch (Exception)
            {
                // A failed query gives -1, which the test below reads as "does not exist", so
                // UserProfile_add then goes on to attempt the insert.
                Result = -1;
            }

            // Both 0 and the -1 failure value count as not existing; any positive count, including
            // duplicates already stored, counts as existing.
            if (Result <= 0)
                return false;
            else
                return true;

        }

    }
}
