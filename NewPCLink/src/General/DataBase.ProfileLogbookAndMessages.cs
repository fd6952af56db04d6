/*
 * Reads and writes per-user rows in a SQLite database over the shared SQL_Connection: units and
 * profile fields in UserProfile, measurement records in MRecords, manual diary entries in
 * DailyRecords, message records in MsgRecords, the Lang list, and date, time, language and QC
 * options in SoftwareSetting. Most writers build one SQLiteCommand, run ExecuteNonQuery inside a
 * try, turn any exception into -1, and return true only when at least one row changed. Several
 * setters then copy the stored value into Properties.Settings.Default, some only after reading the
 * row back. Several methods that format dates switch the thread culture to "en" and restore
 * MainForm.APPLang afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Data;
using System.Windows.Forms;
using TeldaLor.BLE_PcLink.Meter.Record;
using static TeldaLor.BLE_PcLink.Meter.GenBgmMeter;
using static TeldaLor.BLE_PcLink.Meter.GenBpmMeter;
using NewMSChart;
using NewPCLink.Properties;
using NewPCLink.LogBook;
using System.Globalization;
using NewPCLink.General;
using NewPCLink.Properties;
using System.Linq;
using System.Threading;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Windows.Forms.VisualStyles;
using System.Management;

namespace NewPCLink.General
{
    public partial class DataBase
    {
        #region 【UserQuery】 ********************************

        /// <summary>
        /// Writes the unit codes of a glucose-type meter into the user's UserProfile row, then
        /// copies them into Settings.Default if a row was updated. Most units are stored as the
        /// enum's integer as text, so a bgUnit whose value is 1 becomes BGUnit='1'. UA and Hb are
        /// mapped by hand instead: UA mgdL gives '0' and umolL gives '2', Hb gdL gives '3' and
        /// mmolL gives '1'. Any other UA or Hb value adds nothing to the SET clause, so that column
        /// keeps its stored code.
        /// </summary>
        internal bool UpdateUserProfile_(int UserNo, TeldaLor.BLE_PcLink.Meter.GenBgmMeter.UnitStruct unit)
        {
            // Stays -1 when the command throws, so the check after the command returns false.
            int iResult = -1;
            string sSql = string.Empty;

            //【Update UserProfile】
            sSql = "Update UserProfile set ";
            // The leading space keeps this first column apart from "set"; every later column
            // starts with a comma instead.
            sSql = sSql + " BGUnit='" + ((int)unit.bgUnit).ToString() + "'";
            sSql = sSql + ",KTUnit='" + ((int)unit.ktUnit).ToString() + "'";
            sSql = sSql + ",CHOLUnit='" + ((int)unit.cholUnit).ToString() + "'";
            // There is no else branch, so a UA value other than mgdL or umolL leaves UAUnit out of
            // the statement.
            if (unit.uaUnit == UAUnitEnum.mgdL)
                sSql += ",UAUnit='0'";
            else if (unit.uaUnit == UAUnitEnum.umolL)
                sSql += ",UAUnit='2'";
            sSql = sSql + ",LacUnit='" + ((int)unit.lacUnit).ToString() + "'";
            // Hb codes here are '3' and '1', not the enum's integer, and the same two codes are
            // used again when Settings.Default is updated.
            if (unit.hbUnit == HbCUnitEnum.gdL)
                sSql += ",HbUnit='3'";
            else if (unit.hbUnit == HbCUnitEnum.mmolL )
                sSql += ",HbUnit='1'";
            sSql = sSql + ",HCTUnit='" + ((int)unit.hctUnit).ToString() + "'";
            sSql = sSql + ",TGUnit='" + ((int)unit.tgUnit).ToString() + "'";
            // These three columns are written with fixed codes whatever the UnitStruct holds.
            sSql += ",BP_Unit='5'";
            sSql += ",IRT_Unit='9'";
            sSql += ",WS_Unit='B'";
            // UserNo is appended as integer text; if no row has that number, ExecuteNonQuery
            // returns 0 and the method returns false without touching the settings.
            sSql = sSql + " where UserNo = " + UserNo.ToString();
            using (SQLiteCommand sqlCommand = new SQLiteCommand(sSql, SQL_Connection))
            {
                try
                {
                    // ExecuteNonQuery returns the number of rows the UPDATE changed.
                    iResult = sqlCommand.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    iResult = -1;
                }
            }
            // Settings.Default is only changed after the database row changed, so the in-memory
            // units follow the stored ones.
            if (iResult >= 1)
            {
                #region 【Update NewPCLink.Properties.Settings.Default】
                // Convert.ToByte throws OverflowException for an enum value below 0 or above 255.
                NewPCLink.Properties.Settings.Default.BG_Unit = Convert.ToByte((int)unit.bgUnit);
                NewPCLink.Properties.Settings.Default.KET_Unit = Convert.ToByte((int)unit.ktUnit);
                NewPCLink.Properties.Settings.Default.CHOL_Unit = Convert.ToByte((int)unit.cholUnit);
                NewPCLink.Properties.Settings.Default.TG_Unit = Convert.ToByte((int)unit.tgUnit);
                // Uses the same mapping as the SQL above, so UA_Unit ends up 0 or 2; any other UA
                // value keeps the previous setting.
                if (unit.uaUnit == UAUnitEnum.mgdL)
                    NewPCLink.Properties.Settings.Default.UA_Unit = 0;
                else if (unit.uaUnit == UAUnitEnum.umolL)
                    NewPCLink.Properties.Settings.Default.UA_Unit = 2;
                if (unit.hbUnit == HbCUnitEnum.gdL)
                    NewPCLink.Properties.Settings.Default.Hb_Unit = 3;
                else if (unit.hbUnit == HbCUnitEnum.mmolL)
                    NewPCLink.Properties.Settings.Default.Hb_Unit = 1;
                // Save is not called in this method, so these setting changes are in memory only
                // when it returns.
                NewPCLink.Properties.Settings.Default.LAC_Unit = Convert.ToByte((int)unit.lacUnit);
                #endregion

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Overload for a blood-pressure meter's UnitStruct: only the BPUnit column and the BP_Unit
        /// setting change, using the enum's integer as text.
        /// </summary>
        internal bool UpdateUserProfile_(int UserNo, TeldaLor.BLE_PcLink.Meter.GenBpmMeter.UnitStruct unit)
        {
            int iResult = -1;
            string sSql = string.Empty;

            //【Update UserProfile】
            sSql = "Update UserProfile set ";
            // The leading space separates the column from "set"; this is the only column in the
            // SET clause.
            sSql = sSql + " BPUnit='" + ((int)unit.bpUnit).ToString() + "'";
            sSql = sSql + " where UserNo = " + UserNo.ToString();
            using (SQLiteCommand sqlCommand = new SQLiteCommand(sSql, SQL_Connection))
            {
                try
                {
                    iResult = sqlCommand.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    iResult = -1;
                }
            }
            // As in the glucose overload, the setting is updated only when at least one row was
            // changed, and Save is not called.
            if (iResult >= 1)
            {
                #region 【Update NewPCLink.Properties.Settings.Default】
                NewPCLink.Properties.Settings.Default.BP_Unit = Convert.ToByte((int)unit.bpUnit);
                #endregion

                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// 依iRecNo刪除某日記錄記錄
        /// </summary>
        /// <param name="iRecNo">某日記錄流水號</param>
        /// <returns>true/false</returns>
        internal bool Deletediary(int iRecNo)
        {
            // -1 is kept if the DELETE throws, which makes the method return false.
            int iResult = -1;
            // Rows are matched by DRecNo only, so the user the record belongs to is not checked
            // here.
            string sSql = "DELETE FROM DailyRecords where DRecNo = @recNo";
            using (SQLiteCommand sqlCommand = new SQLiteCommand(sSql, SQL_Connection))
            {
                sqlCommand.Parameters.AddWithValue("@recNo", iRecNo);
                try
                {
                    iResult = sqlCommand.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    iResult = -1;
                }
            }
            // Deleting a record number that does not exist affects 0 rows and returns false.
            if (iResult >= 1)
                return true;
            else
                return false;
        }
        
        /// <summary>
        /// 刪除使用者資料
        /// </summary>
        /// <param name="sUserNo">輸入欲刪除的使用者流水號</param>
        /// <returns>true or false</returns>
        internal bool DeleteUser(string sUserNo)
        {
            // Removes the user's rows from eight tables, one DELETE each, in this order. The
            // result of each call is ignored and each runs as its own command, so a failing or
            // empty table does not stop the ones after it.
            Delete_Table(sUserNo, "UserProfile");
            Delete_Table(sUserNo, "UserConnect");
            Delete_Table(sUserNo, "UserQuery");
            Delete_Table(sUserNo, "MeterMapping");
            Delete_Table(sUserNo, "Message");
            Delete_Table(sUserNo, "MRecords");
            Delete_Table(sUserNo, "DailyRecords");
            Delete_Table(sUserNo, "MsgRecords");

            // Always true, even when no table had rows for this user.
            return true;
        }

        /// <summary>
        /// 刪除指定Table資料
        /// </summary>
        /// <param name="sUserNo">輸入欲刪除的指定Table紀錄中的使用者流水號</param>
        /// <returns></returns>
        private bool Delete_Table(string sUserNo, string sTableName)
        {
            int iResult = -1;
            // The table name is put into brackets with string.Format because an SQL parameter can
            // only stand for a value, not a table name; only the user number goes in as a
            // parameter. In this class it is only called with the fixed names in DeleteUser.
            string sSql = string.Format("DELETE FROM [{0}] where UserNo = @userNo", sTableName);
            using (SQLiteCommand sqlCommand = new SQLiteCommand(sSql, SQL_Connection))
            {
                sqlCommand.Parameters.AddWithValue("@userNo", sUserNo);
                try
                {
                    iResult = sqlCommand.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    iResult = -1;
                }
            }
            // A table with no rows for the user returns false, which DeleteUser ignores.
            if (iResult >= 1)
                return true;
            else
                return false;

        }
        /// <summary>
        /// Sets IsClearMeterRec to '0' for one user; returns false when no row has that UserNo or
        /// the command throws.
        /// </summary>
        internal bool UpdateUserProfile_Slovenija(int iUserNo)
        {
            #region 【User Profile變數宣告】
            
            int iResult = -1;

            #endregion

            string sSql = string.Empty;

            // Only this one column changes; the rest of the profile row keeps its values.
            sSql = "Update UserProfile set IsClearMeterRec = '0' where UserNo = @userNo";
            using (SQLiteCommand sqlCommand = new SQLiteCommand(sSql, SQL_Connection))
            {
                sqlCommand.Parameters.AddWithValue("@userNo", iUserNo);

                try
                {
                    iResult = sqlCommand.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    iResult = -1;
                }
            }
            if (iResult >= 1)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Writes every field of a profile into the UserProfile row whose UserNo matches, in one
        /// parameterized UPDATE, and returns true when a row changed.
        /// </summary>
        internal bool UpdateUserProfile(stUserProfile _stUserProfile)
        {
            // English culture is set while the parameter values are built and is set back to
            // MainForm.APPLang after the command has run.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en", true);
            #region 【User Profile變數宣告】

            int iResult = -1;

            #endregion

            string sSql = string.Empty;

            // BP_Unit, IRT_Unit and WS_Unit are fixed codes in the SQL text, matching the codes
            // written by UpdateUserProfile_.
            sSql = @"Update UserProfile set 
                    UserID = @userID, Birthday = @birthday, Gender = @gender, Height = @height, Weight = @weight,
                    HeightUnit = @heightUnit, WeightUnit = @weightUnit, BGUnit= @bgUnit, KTUnit= @ktUnit, CHOLUnit= @cholUnit,
                    UAUnit= @uaUnit, LacUnit= @lacUnit, HbUnit= @hbUnit, HCTUnit= @hctUnit, TGUnit= @tgUnit,
                    BP_Unit= '5', IRT_Unit= '9', WS_Unit= 'B', Notes= @notes, IsClearMeterRec = @isClear, IsSyncTime = @isSync,
                    IsExistUserPic = @userIcon, UserPicExName = @iconFormat
                    where UserNo = @userNo";
            using (SQLiteCommand sqlCommand = new SQLiteCommand(sSql, SQL_Connection))
            {
                sqlCommand.Parameters.AddWithValue("@userID", _stUserProfile.UserID);
                // Birthday is stored as year.month.day with zero-padded month and day, e.g. 5
                // March 1980 becomes "1980.03.05"; the year is not padded.
                sqlCommand.Parameters.AddWithValue("@birthday", _stUserProfile.Birthday.Year + "." +
                                                               _stUserProfile.Birthday.Month.ToString("00") + "." +
                                                               _stUserProfile.Birthday.Day.ToString("00"));
                // The gender enum goes through byte and then text, so a value of 1 is stored as
                // "1".
                sqlCommand.Parameters.AddWithValue("@gender", ((byte)_stUserProfile.Gender).ToString());
                sqlCommand.Parameters.AddWithValue("@height", _stUserProfile.Height);
                sqlCommand.Parameters.AddWithValue("@weight", _stUserProfile.Weight);
                // inch gives "1" and every other height unit gives "0"; weight uses the same rule
                // with pound.
                sqlCommand.Parameters.AddWithValue("@heightUnit", (_stUserProfile.HeightUnit == HeightUnitEnum.inch) ? "1" : "0");
                sqlCommand.Parameters.AddWithValue("@weightUnit", (_stUserProfile.WeightUnit == WeightUnitEnum.pound) ? "1" : "0");
                // Unlike UpdateUserProfile_, UA and Hb units here are stored as their plain enum
                // integers.
                sqlCommand.Parameters.AddWithValue("@bgUnit", ((int)_stUserProfile.BGUnit).ToString());
                sqlCommand.Parameters.AddWithValue("@ktUnit", ((int)_stUserProfile.KTUnit).ToString());
                sqlCommand.Parameters.AddWithValue("@cholUnit", ((int)_stUserProfile.CHOLUnit).ToString());
                sqlCommand.Parameters.AddWithValue("@uaUnit", ((int)_stUserProfile.UAUnit).ToString());
                sqlCommand.Parameters.AddWithValue("@lacUnit", ((int)_stUserProfile.LACUnit).ToString());
                sqlCommand.Parameters.AddWithValue("@hbUnit", ((int)_stUserProfile.HbUnit).ToString());
                sqlCommand.Parameters.AddWithValue("@hctUnit", ((int)_stUserProfile.HCTUnit).ToString());
                sqlCommand.Parameters.AddWithValue("@tgUnit", ((int)_stUserProfile.TGUnit).ToString());
                sqlCommand.Parameters.AddWithValue("@notes", _stUserProfile.Notes);
                // Boolean flags are stored as the text "1" or "0"; IsSyncTime uses the same rule.
                sqlCommand.Parameters.AddWithValue("@isClear", (_stUserProfile.IsClearRecord) ? "1" : "0");
                sqlCommand.Parameters.AddWithValue("@userIcon", _stUserProfile.userIcon);
                sqlCommand.Parameters.AddWithValue("@iconFormat", _stUserProfile.sIconFormat);
                // UserNo is only used in the WHERE clause to find the row; it is never changed.
                sqlCommand.Parameters.AddWithValue("@userNo", _stUserProfile.UserNo);
                sqlCommand.Parameters.AddWithValue("@isSync", (_stUserProfile.IsSyncTime) ? "1" : "0");
                try
                {
                    iResult = sqlCommand.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    iResult = -1;
                }
            }
            // Reached after the inner try/catch, so the culture is set back whether or not
            // ExecuteNonQuery threw.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(MainForm.APPLang, true);
            if (iResult >= 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns the UserNo of a UserProfile row whose UserID equals the argument, or -1 when
        /// there is none.
        /// </summary>
        internal int FindUserNo(string sUserID)
        {
            string sSql = "SELECT * FROM UserProfile where UserID = @userID";
            DataTable oTb = new DataTable();
            using (SQLiteCommand sqlCommand = new SQLiteCommand(sSql, SQL_Connection))
            {
                sqlCommand.Parameters.AddWithValue("@userID", sUserID);

                using (SQLiteDataAdapter oAdapter = new SQLiteDataAdapter(sqlCommand))
                {
                    oAdapter.Fill(oTb);
                }
            }

            // A missing or empty result gives -1, which cannot be confused with a real user number
            // read from the table.
            if (oTb == null || oTb.Rows.Count < 1)
                return -1;
            else
            {
                // The loop returns on the first row; the query has no ORDER BY, so if several rows
                // share the UserID the row SQLite returns first is used.
                foreach (DataRow row in oTb.Rows)
                {
                    return Convert.ToInt32(row["UserNo"].ToString());
                }
                return -1;
            }
        }
        /// <summary>
        /// Returns the UserID of the first UserProfile row SQLite returns (there is no ORDER BY),
        /// or an empty string when the table has no rows or GetDataTable returns null.
        /// </summary>
        internal string FindFirstUserID()
        {
            string sSql = "SELECT UserID FROM UserProfile";
            DataTable oTb = GetDataTable(sSql);

            if (oTb == null || oTb.Rows.Count < 1)
                return string.Empty;
            else
            {
                foreach (DataRow row in oTb.Rows)
                {
                    // Returns on the first pass, so only one row is read.
                    return row["UserID"].ToString();
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// Finds the earliest and latest mDate across the user's MRecords and DailyRecords, so a
        /// logbook can open on the full range of data. Both out values start as DateTime.Now and
        /// keep that value if neither query adds a date. It always returns true; errors in either
        /// query are swallowed.
        /// </summary>
        internal bool Find_MPRecords_DailyRecords_Max_Min_Time_forLogBook(int iUserNo, out DateTime fromDay, out DateTime endDay)
        {
            fromDay = endDay = DateTime.Now;

            DataTable _dataTable = new DataTable();

            #region get_MPRecords_Max_and_Min
            // Gathers up to four dates, the max and min of each table, and is sorted after both
            // queries.
            List<DateTime> _dateList = new List<DateTime>();
            _dateList.Clear();
            try
            {
                // _strSQL is a shared field of the class, and the query methods below use it too.
                _strSQL = @"SELECT Max(mDate)as Max, Min(mDate)as Min
                          FROM MRecords
                          WHERE UserNo = @userNo";
                // When QC display is off, rows with MeterType '0' and MeterTag '3' are left out.
                // Query_MPRecords_forLogBook uses the same filter, so this range matches the rows
                // the logbook will list.
                if (!Settings.Default.ActiveQC)
                    _strSQL += " AND NOT (MeterType = '0' AND MeterTag = '3')";
                
                using (SQLiteCommand sqlCommand = new SQLiteCommand(_strSQL, SQL_Connection))
                {
                    sqlCommand.Parameters.AddWithValue("@userNo", iUserNo);

                    using (SQLiteDataAdapter oAdapter = new SQLiteDataAdapter(sqlCommand))
                    {
                        oAdapter.Fill(_dataTable);
                    }
                }
                // An aggregate with no GROUP BY returns one row even when the user has no records;
                // then Max and Min are DBNull and empty strings are passed to Convert2DT.
                if (_dataTable != null && _dataTable.Rows.Count > 0)
                {
                    // Both dates get the time 00:00:00, so only the day counts when the dates are
                    // compared.
                    _dateList.Add(Public_Function.Convert2DT(_dataTable.Rows[0]["Max"].ToString(), "00:00:00"));
                    _dateList.Add(Public_Function.Convert2DT(_dataTable.Rows[0]["Min"].ToString(), "00:00:00"));
                    // Clearing the rows lets the same DataTable be filled again by the
                    // DailyRecords query, which returns columns with the same names.
                    _dataTable.Clear();
                }
            }
            catch (System.Exception)
            {
                _dataTable.Clear();
            }
            #endregion
            #region get_DailyRecords_Max_and_Min
            // DailyRecords has no QC filter; every diary entry of the user counts toward the
            // range.
            try
            {
                _strSQL = @"SELECT Max(mDate)as Max, Min(mDate)as Min
                              FROM DailyRecords
                              WHERE UserNo = @userNo";

                using (SQLiteCommand sqlCommand = new SQLiteCommand(_strSQL, SQL_Connection))
                {
                    sqlCommand.Parameters.AddWithValue("@userNo", iUserNo);

                    using (SQLiteDataAdapter oAdapter = new SQLiteDataAdapter(sqlCommand))
                    {
                        oAdapter.Fill(_dataTable);
                    }
                }
                if (_dataTable != null && _dataTable.Rows.Count > 0)
                {
                    _dateList.Add(Public_Function.Convert2DT(_dataTable.Rows[0]["Max"].ToString(), "00:00:00"));
                    _dateList.Add(Public_Function.Convert2DT(_dataTable.Rows[0]["Min"].ToString(), "00:00:00"));
                    _dataTable.Clear();
                }

            }
            catch (System.Exception ex)
            {
            }
            #endregion

            List<DateTime> list = _dateList.ToList();

            // Ascending sort puts the earliest date first and the latest last. E.g. MRecords
            // spanning 2020.01.05 to 2020.03.01 and DailyRecords spanning 2019.12.20 to 2020.02.10
            // give fromDay 2019.12.20 and endDay 2020.03.01.
            list.Sort((x, y) => DateTime.Compare(x, y));

            // With no collected dates, both out values keep DateTime.Now from the start of the
            // method.
            if (list.Count > 0)
            {
                fromDay = list[0]; ;
                endDay = list[list.Count - 1];
            }

            
            return true;
        }

        /// <summary>
        /// Returns the user's MRecords from fromDay through endDay, both days included, ordered by
        /// date and then time; returns null when anything throws, so callers must tell null apart
        /// from an empty table.
        /// </summary>
        internal DataTable Query_MPRecords_forLogBook(int userno, DateTime fromDay, DateTime endDay)
        {
            DataTable dataTable = new DataTable();
            try
            {

                // English culture is in effect while the dates are turned into text, and APPLang
                // is restored on both the success and the error path.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en", true);
                _strSQL = "SELECT * FROM MRecords WHERE UserNo = @userno";
                // Same QC filter as in Find_MPRecords_DailyRecords_Max_Min_Time_forLogBook; it is
                // added before the date clause so the AND chain stays valid.
                if (!Settings.Default.ActiveQC)
                    _strSQL += " AND NOT (MeterType = '0' AND MeterTag = '3')";
                // mDate is compared as text against yyyy.MM.dd strings, which follows date order
                // only while the stored dates use the same fixed-width form, e.g. "2020.01.05" <=
                // "2020.01.15".
                _strSQL += @" and mDate>= @fromDate and mDate<= @endDate ORDER BY mDate,mTime";

                using (SQLiteCommand cmd = new SQLiteCommand(_strSQL, SQL_Connection))
                {
                    cmd.Parameters.AddWithValue("@userno", userno);
                    cmd.Parameters.AddWithValue("@fromDate", CommonFunction.convertDateToString(fromDay, "yyyy.MM.dd"));
                    cmd.Parameters.AddWithValue("@endDate", CommonFunction.convertDateToString(endDay, "yyyy.MM.dd"));
                    using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                    {
                        adapter.Fill(dataTable);
                    }
                }
                Thread.CurrentThread.CurrentCulture = new CultureInfo(MainForm.APPLang, true);
                return dataTable;
            }
            catch (System.Exception ex)
            {
                // The culture is restored before null is returned, so a failed query does not
                // leave the thread in English.
                Thread.CurrentThread.CurrentCulture = new CultureInfo(MainForm.APPLang, true);
                return null;
            }

        }
        /// <summary>
        /// Same as Query_MPRecords_forLogBook but for DailyRecords and with no QC filter: the
        /// user's diary entries from fromDay through endDay, ordered by date and time, or null on
        /// any exception.
        /// </summary>
        public DataTable Query_DailyRecords_forLogBook(int userno, DateTime fromDay, DateTime endDay)
        {
            DataTable dataTable = new DataTable();
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en", true);
                // The date bounds are compared as yyyy.MM.dd text, so both days are included.
                _strSQL = @"SELECT * FROM DailyRecords
                          WHERE UserNo = @userno
                          and mDate>= @fromDate and mDate<= @endDate
                          ORDER BY mDate,mTime";

                using (SQLiteCommand cmd = new SQLiteCommand(_strSQL, SQL_Connection))
                {
                    cmd.Parameters.AddWithValue("@userno", userno);
                    cmd.Parameters.AddWithValue("@fromDate", CommonFunction.convertDateToString(fromDay, "yyyy.MM.dd"));
                    cmd.Parameters.AddWithValue("@endDate", CommonFunction.convertDateToString(endDay, "yyyy.MM.dd"));
                    using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                    {
                        adapter.Fill(dataTable);
                    }
                }
                Thread.CurrentThread.CurrentCulture = new CultureInfo(MainForm.APPLang, true);

                return dataTable;
            }
            catch (System.Exception ex)
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(MainForm.APPLang, true);
                return null;
            }

        }


        #endregion
        #region 【MRecords】 ********************************

        /// <summary>
        /// 更改檢測記錄
        /// </summary>
        /// <param name="RecNo">檢測記錄流水號</param>
        /// <param name="OmitTag">是否刪除</param>
        /// <param name="sNote">註解</param>
        /// <returns></returns>
        internal bool Modify_MRecord(int userNo, int RecNo, Boolean OmitTag, int PCTag, string sNote)
        {
            string OmitRec = "0";
            if (OmitTag == true)
                OmitRec = "1";
            string sSql = @"update MRecords set Notes= @notes, OmitTag= @omitTag, PCTag= @pcTag
                          where UserNo= @userNo and RecNo= @recNo";
            // Starts at 0 rather than -1; both values fail the check that needs at least one
            // changed row.
            int iResult = 0;
            try
            {
                // Creating the command is inside the try as well, so any exception while building
                // or running it gives false.
                using (SQLiteCommand sqlCommand = new SQLiteCommand(sSql, SQL_Connection))
                {
                    sqlCommand.Parameters.AddWithValue("@notes", sNote);
                    sqlCommand.Parameters.AddWithValue("@omitTag", OmitRec);
                    sqlCommand.Parameters.AddWithValue("@pcTag", PCTag);
                    sqlCommand.Parameters.AddWithValue("@userNo", userNo);
                    sqlCommand.Parameters.AddWithValue("@recNo", RecNo);
                    iResult = sqlCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                iResult = -1;
            }
            if (iResult >= 1)
                return true;
            else
                return false;

        }


        #endregion
        #region 【Lang】 ********************************
               
        /// <summary>
        /// Returns every Lang row as a Language in ascending LangOrder, or an empty list when
        /// GetDataTable returns null.
        /// </summary>
        internal List<Language> getAllLang()
        {
            string sSql = "SELECT * From Lang order by LangOrder asc";
            DataTable oTb = GetDataTable(sSql);

            List<Language> lReturn = new List<Language>();
            if (oTb != null)
            {
                Language myLang;
                for (int i = 0; i < oTb.Rows.Count; i++)
                {
                    myLang = new Language();
                    // Convert.ToInt32 throws if LangNo or LangOrder holds a value that cannot be
                    // read as an integer, such as DBNull.
                    myLang.LangNo = Convert.ToInt32(oTb.Rows[i]["LangNo"]);
                    myLang.LangID = oTb.Rows[i]["LangID"].ToString();
                    myLang.LangOrder = Convert.ToInt32(oTb.Rows[i]["LangOrder"]);
                    // Every entry gets 0 here; this method does not read the selected language
                    // from SoftwareSetting.
                    myLang.SoftwareSetting_LangNo = 0;
                    lReturn.Add(myLang);
                }
            }
            return lReturn;
        }

        /// <summary>
        /// Returns the Lang row with the given LangNo, or null when there is none; the number is
        /// added to the SQL as integer text.
        /// </summary>
        internal Language getLangFromLang(int iLangNo)
        {
            string sSql = "SELECT * FROM Lang where LangNo=" + iLangNo;
            DataTable oTb = new DataTable(); ;
            using (SQLiteCommand sqlCommand = new SQLiteCommand(sSql, SQL_Connection))
            {
                using (SQLiteDataAdapter oAdapter = new SQLiteDataAdapter(sqlCommand))
                {
                    oAdapter.Fill(oTb);
                }
            }
            if (oTb == null || oTb.Rows.Count < 1)
                return null;
            else
            {
                Language result = new Language();
                result.LangNo = Convert.ToInt32(oTb.Rows[0]["LangNo"].ToString());
                result.LangID = oTb.Rows[0]["LangID"].ToString();
                // Only LangNo, LangID and LangOrder are filled; SoftwareSetting_LangNo keeps its
                // default.
                result.LangOrder = Convert.ToInt32(oTb.Rows[0]["LangOrder"].ToString());

                return result;
            }
        }
        /// <summary>
        /// Returns the number of Lang rows, or -1 when the table is empty or the query throws.
        /// </summary>
        internal int getLangCount()
        {
            string sSql = "SELECT count(*) From Lang";
            int iReturn = 0;
            try
            {
                using (SQLiteCommand sqlCommand = new SQLiteCommand(sSql, SQL_Connection))
                {
                    iReturn = Convert.ToInt32(sqlCommand.ExecuteScalar());
                }
            }
            catch (System.Exception ex)
            {
                iReturn = -1;
            }

            // An empty table and a failed query both give -1, so callers cannot tell them apart.
            if (iReturn <= 0)
                return -1;
            else
                return iReturn;

        }

        #endregion
        #region 【SoftwareSetting】 ********************************

        /// <summary>
        /// Saves the date and time format codes in SoftwareSetting, then reads them back with
        /// Read_SoftwareSetting. Only when both read-back values equal the ones written are they
        /// copied into Settings.Default and saved to disk; otherwise it returns false and the
        /// settings keep their old values.
        /// </summary>
        internal bool setDateTime(string iDate, string iTime)
        {
            int iResult = 0;
            string iDateBack = "0";
            string iTimeBack = "0";
            int iLang = 0;
            bool isConfirm = false;
            // Keys are SoftwareSetting column names and values are the new column values, as
            // ExecuteUpdate takes them.
            Dictionary<string, object> setData = new Dictionary<string, object>()
            {
                {"DateFormat", iDate },
                {"TimeFormat", iTime }
            };

            if (ExecuteUpdate("SoftwareSetting", setData))
            {
                // The language and confirm values that Read_SoftwareSetting also returns are not
                // used here.
                if (Read_SoftwareSetting(ref iDateBack, ref iTimeBack, ref iLang, ref isConfirm))
                {
                    // Compares as strings, so "0" is only equal to a stored value that reads back
                    // as the text "0".
                    if (iDate == iDateBack && iTime == iTimeBack)
                    {
                        NewPCLink.Properties.Settings.Default.DateFormat = iDateBack;
                        NewPCLink.Properties.Settings.Default.TimeFormat = iTimeBack;
                        // Save writes the settings to disk, so the formats are kept after a
                        // restart.
                        NewPCLink.Properties.Settings.Default.Save();
                        return true;
                    }
                }
            }
            return false;

        }

        /// <summary>
        /// 更改系統設定參數
        /// </summary>
        /// <param name="mDateExp">輸入日期格式</param>
        /// <param name="mTimeExp">輸入時間格式</param>
        /// <returns>true or false</returns>
        internal bool Set_SoftwareSetting(DateExpressionEnum mDateExp, TimeExpressionEnum mTimeExp)
        {
            // Turns the enums into the codes setDateTime stores: MMDD gives "0" and any other date
            // form gives "1"; Exp24 gives "0" and any other time form gives "1". E.g. MMDD with
            // 12-hour time stores "0" and "1".
            string sDateExp;
            if (mDateExp == DateExpressionEnum.MMDD)
                sDateExp = "0";
            else
                sDateExp = "1";

            string sTimeExp;
            if (mTimeExp == TimeExpressionEnum.Exp24)
                sTimeExp = "0";
            else
                sTimeExp = "1";

            return setDateTime(sDateExp, sTimeExp);
        }

        /// <summary>
        /// Saves the language number in SoftwareSetting and reads it back with read_Lang; only when
        /// the two match is Settings.Default.LangNo set. Save is not called, so the change stays in
        /// memory.
        /// </summary>
        internal bool setLang(int iLangNo)
        {
            Dictionary<string, object> setData = new Dictionary<string, object>()
            {
                {"LangNo", iLangNo }
            };
            if (ExecuteUpdate("SoftwareSetting", setData))
            {
                int iLang = 0;
                if (read_Lang(ref iLang))
                {
                    if (iLangNo == iLang)
                    {
                        NewPCLink.Properties.Settings.Default.LangNo = iLang;
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Stores ShowQC as "1" or "0" and, on success, sets and saves ActiveQC. There is no
        /// read-back here, unlike setDateTime and setLang.
        /// </summary>
        internal bool setQC(bool _QC)
        {
            Dictionary<string, object> setData = new Dictionary<string, object>()
            {
                {"ShowQC", _QC?"1":"0" }
            };
            if (ExecuteUpdate("SoftwareSetting", setData))
            {
                // ActiveQC decides whether the QC filter is added to the MRecords queries above.
                Settings.Default.ActiveQC = _QC;
                Settings.Default.Save();
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Reads LangNo from the first SoftwareSetting row into sLang; returns false and leaves
        /// sLang unchanged when there is no row.
        /// </summary>
        internal bool read_Lang(ref int sLang)
        {
            string sSql = "SELECT * FROM SoftwareSetting";
            DataTable oTb = GetDataTable(sSql);

            if (oTb == null || oTb.Rows.Count < 1)
                return false;
            else
            {
                // Convert.ToInt32 throws FormatException if the stored LangNo is not an integer
                // string.
                sLang = Convert.ToInt32(oTb.Rows[0]["LangNo"].ToString());
                return true;
            }
        }
        #endregion
        #region 【DailyRecords】 ********************************
        /// <summary>
        /// 更新手動加入的記錄
        /// </summary>
        /// <param name="edit_data">手動加入的記錄</param>
        /// <returns>True或是False</returns>
        internal Boolean Update_DailyRecord(LogBook.L_Logbook.Log_Records edit_data)
        {
            // Changes one manual diary entry, found by DRecNo, to the date, type, value and other
            // fields in edit_data. English culture is set while the parameters are formatted, then
            // APPLang is restored.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en", true);
            int iResult = -1;
            string sSql = @"UPDATE DailyRecords set mDate = @mDate, mTime = @mTime, DailyType = @dailyType,
                    mValue = @mValue, InjectType = @injectType, MedicationName = @medicationName,
                    ExerciseMode = @exerciseMode, Notes = @notes WHERE DRecNo = @recNo";

            using (SQLiteCommand sqlCommand = new SQLiteCommand(sSql, SQL_Connection))
            {
                // Date and time are split into two text columns, e.g. 14:05 on 5 March 2020 gives
                // "2020.03.05" and "14:05:00".
                sqlCommand.Parameters.AddWithValue("@mDate", edit_data.dateTime.ToString("yyyy.MM.dd"));
                // ":" in a custom format is the culture's time separator, which is why the English
                // culture is in effect here.
                sqlCommand.Parameters.AddWithValue("@mTime", edit_data.dateTime.ToString("HH:mm:ss"));
                // Daily type, injection type and exercise mode are stored as their enum integers
                // as text.
                sqlCommand.Parameters.AddWithValue("@dailyType", ((int)edit_data.dailyType).ToString());
                sqlCommand.Parameters.AddWithValue("@mValue", edit_data.DailyValue);
                sqlCommand.Parameters.AddWithValue("@injectType", ((int)edit_data.injectType).ToString());
                sqlCommand.Parameters.AddWithValue("@medicationName", edit_data.medicationName);
                sqlCommand.Parameters.AddWithValue("@exerciseMode", ((int)edit_data.exerciseTyp).ToString());
                sqlCommand.Parameters.AddWithValue("@notes", edit_data.sNote);
                // Only DRecNo is in the WHERE clause, so the user number of the entry is not
                // checked or changed.
                sqlCommand.Parameters.AddWithValue("@recNo", edit_data.RecNo);

                try
                {
                    iResult = sqlCommand.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    iResult = -1;
                }
            }
            Thread.CurrentThread.CurrentCulture = new CultureInfo(MainForm.APPLang, true);
            if (iResult >= 1)
                return true;
            else
                return false;
        }

        internal Boolean Insert_DailyRecord(DataBase.Daily DRecord)
        {
            string sSql = string.Empty;
            int iResult = -1;

            sSql = "Insert into DailyRecords (UserNo,mDate, mTime,DailyType,mValue,InjectType,MedicationName,ExerciseMode,Notes,MedicationType) values( @Value1, @Value2, @Value3, @Value4, @Value5, @Value6, @Value7, @Value8, @Value9,@Value10)";

            using (SQLiteCommand sqlCommand = new SQLiteCommand(sSql, SQL_Connection))
            {
                sqlCommand.Parameters.AddWithValue("@Value1", DRecord.UserNo);
                sqlCommand.Parameters.AddWithValue("@Value2", DRecord.mDate);
                sqlCommand.Parameters.AddWithValue("@Value3", DRecord.mTime);
                sqlCommand.Parameters.AddWithValue("@Value4", DRecord.DailyType);
                sqlCommand.Parameters.AddWithValue("@Value5", DRecord.mValue);
                sqlCommand.Parameters.AddWithValue("@Value6", DRecord.InjectType);
                sqlCommand.Parameters.AddWithValue("@Value7", DRecord.MedicationName);
                sqlCommand.Parameters.AddWithValue("@Value8", DRecord.ExerciseMode);
                sqlCommand.Parameters.AddWithValue("@Value9", DRecord.Notes);
                sqlCommand.Parameters.AddWithValue("@Value10", DRecord.MedicationType);
                try
                {
                    iResult = sqlCommand.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    iResult = -1;
                }
            }
            // A successful INSERT affects one row, so 1 means the entry was stored.
            if (iResult >= 1)
                return true;
            else
                return false;
        }


        #endregion
        #region 【MsgRecords】 ********************************

        /// <summary>
        /// Returns the message record for this user and AutoID, or null when none exists.
        /// </summary>
        internal MsgRecord getMsgRecords(int iUserNo, int iAutoID)
        {
            string sSql = "SELECT * FROM MsgRecords where UserNo = @userNo and AutoID = @autoID";
            DataTable oTb = new DataTable();
            using (SQLiteCommand sqlCommand = new SQLiteCommand(sSql, SQL_Connection))
            {
                sqlCommand.Parameters.AddWithValue("@userNo", iUserNo);
                sqlCommand.Parameters.AddWithValue("@autoID", iAutoID);

                using (SQLiteDataAdapter oAdapter = new SQLiteDataAdapter(sqlCommand))
                {
                    oAdapter.Fill(oTb);
                }
            }

            if (oTb == null || oTb.Rows.Count < 1)
                return null;
            else
            {
                MsgRecord newMsg = new MsgRecord();
                newMsg.UserNo = Convert.ToInt32(oTb.Rows[0]["UserNo"].ToString());
                newMsg.AutoID = Convert.ToInt32(oTb.Rows[0]["AutoID"].ToString());
                newMsg.MsgNo = Convert.ToInt32(oTb.Rows[0]["MsgNo"].ToString());
                // ToUpper is followed by Convert.ToBoolean, which only accepts text that reads as
                // true or false; any other stored text throws FormatException.
                newMsg.IsRead = Convert.ToBoolean(oTb.Rows[0]["IsRead"].ToString().ToUpper());
                newMsg.CreateDate = oTb.Rows[0]["CreateDate"].ToString();
                newMsg.CreateTime = oTb.Rows[0]["CreateTime"].ToString();
                // Dates, times and Amount are copied as stored: Amount is parsed as an integer,
                // and the date and time fields stay as text.
                newMsg.Amount = Convert.ToInt32(oTb.Rows[0]["Amount"].ToString());
                newMsg.StartDate = oTb.Rows[0]["StartDate"].ToString();
                newMsg.EndDate = oTb.Rows[0]["EndDate"].ToString();
                return newMsg;
            }
        }
        /// <summary>
        /// Returns all of the user's message records with the same field mapping as getMsgRecords;
        /// an empty list, never null, when there are none.
        /// </summary>
        internal List<MsgRecord> getAllMsg(int iUserNo)
        {
            List<MsgRecord> lMsg = new List<MsgRecord>();
            string sSql = "SELECT * FROM MsgRecords where UserNo= @userNo";
            DataTable oTb = new DataTable();
            using (SQLiteCommand sqlCommand = new SQLiteCommand(sSql, SQL_Connection))
            {
                sqlCommand.Parameters.AddWithValue("@userNo", iUserNo);
                using (SQLiteDataAdapter oAdapter = new SQLiteDataAdapter(sqlCommand))
                {
                    oAdapter.Fill(oTb);
                }
            }

            if (oTb == null || oTb.Rows.Count < 1)
                return lMsg;
            else
            {
                // Rows are added in the order SQLite returns them, since the query has no ORDER
                // BY.
                foreach (DataRow row in oTb.Rows)
                {
                    MsgRecord tmpMsg = new MsgRecord();
                    tmpMsg.UserNo = Convert.ToInt32(row["UserNo"].ToString());
                    tmpMsg.AutoID = Convert.ToInt32(row["AutoID"].ToString());
                    tmpMsg.MsgNo = Convert.ToInt32(row["MsgNo"].ToString());
                    tmpMsg.IsRead = Convert.ToBoolean(row["IsRead"].ToString().ToUpper());
                    tmpMsg.CreateDate = row["CreateDate"].ToString();
                    tmpMsg.CreateTime = row["CreateTime"].ToString();
                    tmpMsg.Amount = Convert.ToInt32(row["Amount"].ToString());
                    tmpMsg.StartDate = row["StartDate"].ToString();
                    tmpMsg.EndDate = row["EndDate"].ToString();
                    lMsg.Add(tmpMsg);
                }
                return lMsg;
            }
        }
        /// <summary>
        /// Sets IsRead on the message that matches both AutoID and user number to the integer
        /// given; returns false when no row matches or the command throws.
        /// </summary>
        internal bool Modify_Msg(int iUserNo, int iAutoID, int IsRead)
        {
            int iResult = -1;
            string sSql = @"UPDATE MsgRecords set IsRead = @isRead WHERE AutoID = @autoID and UserNo = @userNo";

            using (SQLiteCommand sqlCommand = new SQLiteCommand(sSql, SQL_Connection))
            {
                sqlCommand.Parameters.AddWithValue("@isRead", IsRead);
                sqlCommand.Parameters.AddWithValue("@autoID", iAutoID);
                sqlCommand.Parameters.AddWithValue("@userNo", iUserNo);

                try
                {
                    iResult = sqlCommand.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    iResult = -1;
                }
            }
            if (iResult >= 1)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Deletes the message that matches both AutoID and user number; a message of another user
        /// with the same AutoID is not touched, and false is returned when nothing was deleted.
        /// </summary>
        internal bool Delete_Msg(int iUserNo, int iAutoID)
        {
            int iResult = -1;
            string sSql = @"DELETE from MsgRecords WHERE AutoID = @autoID and UserNo = @userNo";

            using (SQLiteCommand sqlCommand = new SQLiteCommand(sSql, SQL_Connection))
            {
                sqlCommand.Parameters.AddWithValue("@autoID", iAutoID);
                sqlCommand.Parameters.AddWithValue("@userNo", iUserNo);
                try
                {
                    iResult = sqlCommand.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    iResult = -1;
                }
            }
            if (iResult >= 1)
                return true;
            else
                return false;
        }
        #endregion

    }
}
