/*
 * Reads and writes measurement records and user profile settings in SQLite, all through the shared
 * SQL_Connection of the DataBase partial class. getListImport loads one user's rows flagged
 * LastImport = '1' and turns each row into an stMRecords, decoding the meter type digits and the
 * hexadecimal parameter type codes. MRecords_Insert first resets that flag on all of the user's
 * existing rows through upDateListImport. It then stores the new batch with Insert_MRecoed, or
 * with Insert_MRecoed_Manual for manual entry, which skips rows that already exist, so a later
 * getListImport returns only the newest import. The two setUserProfile methods update UserProfile
 * columns: the bolus one also copies the values into MainForm._User_Profile after a successful
 * update, and the target range one stores each bound both as given and converted to mmol.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace NewPCLink.General
{
    /// <summary>
    /// 2.0 版的資料庫擴充
    /// </summary>
    public partial class DataBase
    {

        #region 其他
        /// <summary>
        /// 從資料庫取得量測數值資料
        /// </summary>
        /// <param name="iUserNo">使用者記錄編號</param>
        /// <returns> 資料集合 </returns>
        internal List<stMRecords> getListImport(int iUserNo)
        {
            // The thread culture is switched to English for the culture-sensitive parsing below
            // and set back to MainForm.APPLang just before each of the two returns.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en", true);

            List<stMRecords> slReturn = new List<stMRecords>();
            // Only the user's rows marked '1' in LastImport are selected, and the user number is
            // bound as a parameter rather than concatenated into the SQL.
            string strQueryMRecords = "SELECT * FROM MRecords where LastImport = '1' and UserNo= @userNo";
            // When the ActiveQC setting is off, rows whose MeterType is '0' and MeterTag is '3'
            // are filtered out; with the setting on, they are returned as well.
            if (!Properties.Settings.Default.ActiveQC) strQueryMRecords += " AND NOT (MeterType = '0' AND MeterTag = '3')";

            DataTable dt = new DataTable();

            // The command and adapter are disposed once Fill completes; the connection is the
            // class-wide SQL_Connection and is not disposed here.
            using (SQLiteCommand mycommand = new SQLiteCommand(strQueryMRecords, SQL_Connection))
            {
                mycommand.Parameters.AddWithValue("@userNo", iUserNo);
                using (SQLiteDataAdapter mydataadapter = new SQLiteDataAdapter(mycommand))
                {
                    mydataadapter.Fill(dt);
                }
            }

            // The table is created above and is never null here, so only the row count matters; no
            // matching rows gives an empty list, not null.
            if (dt == null || dt.Rows.Count < 1)
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(MainForm.APPLang, true);
                return slReturn;
            }
            else
            {
                foreach (DataRow row in dt.Rows)
                {
                    stMRecords stV1 = new stMRecords();
                    // UserNo goes through its string form, so an empty or non-numeric value makes
                    // Convert.ToInt32 throw a FormatException.
                    stV1.UserNo = Convert.ToInt32(row["UserNo"].ToString());
                    stV1.mDate = row["mDate"].ToString();
                    stV1.mTime = row["mTime"].ToString();
                    // datetime is derived from the two stored strings by
                    // Public_Function.Convert2DT, so mDate and mTime must be in the form that
                    // helper expects.
                    stV1.datetime = Public_Function.Convert2DT(stV1.mDate, stV1.mTime);

                    // MeterType is stored as a single digit '0' to '4'; any other text matches no
                    // branch and leaves the field at the enum's default value.
                    if (row["MeterType"].ToString() == "0")
                        stV1.MeterType = eMeterType.MP;
                    else if (row["MeterType"].ToString() == "1")
                        stV1.MeterType = eMeterType.BP;
                    else if (row["MeterType"].ToString() == "2")
                        stV1.MeterType = eMeterType.IRT;
                    else if (row["MeterType"].ToString() == "3")
                        stV1.MeterType = eMeterType.SPO2;
                    else if (row["MeterType"].ToString() == "4")
                        stV1.MeterType = eMeterType.BW;

                    // Type codes are stored as hexadecimal text, so "1A" becomes 26; unlike
                    // Para2Type and Para3Type, this column has no empty check and must hold valid
                    // hex.
                    stV1.iPara1Type = System.Convert.ToInt32(row["Para1Type"].ToString(), 16);
                    stV1.Para1Value = row["Para1Value"].ToString();

                    // An empty Para2Type means there is no second parameter, and -1 marks that
                    // case; the insert methods write -1 back as an empty string, so the value
                    // survives a round trip.
                    if (row["Para2Type"].ToString() == "")
                        stV1.iPara2Type = -1;
                    else
                        stV1.iPara2Type = System.Convert.ToInt32(row["Para2Type"].ToString(), 16);
                    stV1.Para2Value = row["Para2Value"].ToString();

                    if (row["Para3Type"].ToString() == "")
                        stV1.iPara3Type = -1;
                    else
                        stV1.iPara3Type = System.Convert.ToInt32(row["Para3Type"].ToString(), 16);
                    stV1.Para3Value = row["Para3Value"].ToString();

                    stV1.MeterTag = row["MeterTag"].ToString();
                    stV1.PCTag = row["PCTag"].ToString();
                    stV1.OmitTag = row["OmitTag"].ToString();
                    stV1.InsulinAmount = row["InsulinAmount"].ToString();
                    stV1.DataFrom = row["DataFrom"].ToString();
                    stV1.ValueRange = row["ValueRange"].ToString();
                    // The stored digit is cast straight to eLastImport, so the column must hold a
                    // numeric string.
                    stV1.LastImport = (eLastImport)System.Convert.ToInt32(row["LastImport"].ToString());
                    stV1.SN = row["SN"].ToString();
                    stV1.IsUpload = row["IsUpload"].ToString();
                    // An empty MeterUserNo becomes 0; a non-empty one is converted from the raw
                    // column object, because the conditional expression has type object.
                    stV1.MeterUserNo = Convert.ToInt32(string.IsNullOrEmpty(row["MeterUserNo"].ToString()) ? "0" : row["MeterUserNo"]);

                    slReturn.Add(stV1);
                }
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(MainForm.APPLang, true);
                return slReturn;
            }
        }

        /// <summary>
        /// 將匯入的量測數值沾紀錄塞入資料庫
        /// </summary>
        /// <param name="_stMRecord"></param>
        /// <returns></returns>
        internal bool MRecords_Insert(List<stMRecords> _stMRecord, bool bManual)
        {

            // A null list skips all work and still returns true.
            if (_stMRecord != null)
            {
                // The flag reset and the inserts run while this transaction is open. It is
                // committed only when both steps succeed; an early return disposes it without
                // Commit, which rolls it back.
                using (SQLiteTransaction mytransaction = SQL_Connection.BeginTransaction())
                {
                    // Only the first record's UserNo is used to reset the flag, so the batch is
                    // expected to belong to one user. An empty list skips the reset, and
                    // Insert_MRecoed then returns false for it.
                    if (_stMRecord.Count > 0)
                        if (!upDateListImport(_stMRecord[0].UserNo.ToString()))
                            return false;

                    // The manual path reports failure by throwing, so the exception is caught and
                    // turned into false; the automatic path returns a bool.
                    if (bManual)
                    {
                        try
                        {
                            Insert_MRecoed_Manual(_stMRecord);
                        }
                        catch (Exception)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!Insert_MRecoed(_stMRecord))
                            return false;
                    }
                    // This is reached only when both the flag reset and the inserts succeeded.
                    mytransaction.Commit();
                }
            }
            return true;
        }

        /// <summary>
        /// 將此編號的所有量測匯入歷史記錄改設定為0
        /// </summary>
        /// <param name="UserNo">編號</param>
        /// <returns></returns>
        internal bool upDateListImport(string UserNo)
        {
            string cmdText = string.Empty;
            // Every row of the user is reset to 0, so after the following inserts only the rows
            // written with LastImport 1 are returned by getListImport.
            cmdText = "update MRecords SET LastImport = @lastImport where UserNo= @userNo";
            int iRet = 0;
            using (SQLiteCommand mycommand = new SQLiteCommand(cmdText, SQL_Connection))
            {
                try
                {
                    mycommand.Parameters.AddWithValue("@lastImport", 0);
                    mycommand.Parameters.AddWithValue("@userNo", UserNo);
                    iRet = mycommand.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    iRet = -1;
                }
            }

            // Zero updated rows, as for a user with no records yet, still counts as success; only
            // an exception during the update produces false.
            if (iRet >= 0)
                return true;
            else
                return false;
        }


        /// <summary>
        /// 資料比對 與 儲存 儲存成功:true 儲存失敗 :false
        /// </summary>
        /// <param name="_stMeterMapping"></param>
        /// <returns></returns>
        internal bool MeterMapping_insert_upDate(stMeterMapping _stMeterMapping)
        {
            // This delegates to setMeterMapping and returns its result unchanged.
            return setMeterMapping(_stMeterMapping);
        }
        /// <summary>
        /// 將量測記錄寫入資料庫
        /// </summary>
        /// <param name="_stMRecord"></param>
        internal bool Insert_MRecoed(List<stMRecords> _stMRecord)
        {
            using (SQLiteTransaction mytransaction = SQL_Connection.BeginTransaction())
            {
                // iRet ends up holding the result of the last insert attempted; the commit and the
                // return value below depend only on it.
                int iRet = -1;
                foreach (stMRecords data in _stMRecord)
                {
                    iRet = -1;
                    string cmdText = string.Empty;
                    // PCTag is not written and there is no @Value12 placeholder, so the numbering
                    // skips 12. Notes is written here although getListImport does not read it
                    // back.
                    cmdText = "Insert into MRecords (UserNo,mDate, mTime,MeterType,Para1Type, Para1Value,Para2Type, Para2Value,Para3Type, Para3Value,MeterTag, OmitTag,InsulinAmount, DataFrom, ValueRange, LastImport, Notes,SN,MeterUserNo) values( @Value1, @Value2, @Value3, @Value4, @Value5, @Value6, @Value7, @Value8, @Value9, @Value10, @Value11, @Value13, @Value14, @Value15, @Value16, @Value17 , @Value18 , @Value19, @Value20)";
                    using (SQLiteCommand mycommand = new SQLiteCommand(cmdText, SQL_Connection))
                    {
                        mycommand.Parameters.AddWithValue("@Value1", data.UserNo);
                        mycommand.Parameters.AddWithValue("@Value2", data.mDate);
                        mycommand.Parameters.AddWithValue("@Value3", data.mTime);
                        mycommand.Parameters.AddWithValue("@Value4", data.MeterType);
                        string str = data.iPara1Type.ToString("X");
                        // Type codes are written as uppercase hexadecimal, the reverse of the
                        // parsing in getListImport; for example, 26 is stored as "1A".
                        mycommand.Parameters.AddWithValue("@Value5", data.iPara1Type.ToString("X"));
                        mycommand.Parameters.AddWithValue("@Value6", data.Para1Value);
                        // -1 means there is no second parameter and is stored as an empty string,
                        // which getListImport maps back to -1.
                        if (data.iPara2Type == -1)
                            mycommand.Parameters.AddWithValue("@Value7", "");
                        else
                            mycommand.Parameters.AddWithValue("@Value7", data.iPara2Type.ToString("X"));
                        mycommand.Parameters.AddWithValue("@Value8", data.Para2Value);
                        if (data.iPara3Type == -1)
                            mycommand.Parameters.AddWithValue("@Value9", "");
                        else
                            mycommand.Parameters.AddWithValue("@Value9", data.iPara3Type.ToString("X"));
                        mycommand.Parameters.AddWithValue("@Value10", data.Para3Value);
                        mycommand.Parameters.AddWithValue("@Value11", data.MeterTag);
                        mycommand.Parameters.AddWithValue("@Value13", data.OmitTag);
                        mycommand.Parameters.AddWithValue("@Value14", data.InsulinAmount);
                        mycommand.Parameters.AddWithValue("@Value15", data.DataFrom);
                        mycommand.Parameters.AddWithValue("@Value16", data.ValueRange);
                        mycommand.Parameters.AddWithValue("@Value17", data.LastImport);
                        mycommand.Parameters.AddWithValue("@Value18", data.Notes);
                        mycommand.Parameters.AddWithValue("@Value19", data.SN);
                        mycommand.Parameters.AddWithValue("@Value20", data.MeterUserNo);

                        try
                        {

                            iRet = mycommand.ExecuteNonQuery();
                        }
                        catch (Exception)
                        {
                            // On an exception, the whole transaction is rolled back here, and the
                            // check below ends the loop, so none of the batch is kept.
                            iRet = -1;
                            mytransaction.Rollback();
                        }
                    }
                    if (iRet == -1)
                    {
                        break;
                    }
                }
                // The commit happens only when no insert failed, because a failure always breaks
                // out of the loop with iRet still -1.
                if (iRet != -1)
                    mytransaction.Commit();

                // The result is true only when the last insert added at least one row; an empty
                // list leaves iRet at -1, so it returns false without committing anything.
                if (iRet >= 1)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// 將量測記錄寫入資料庫 至手動輸入
        /// </summary>
        /// <param name="_stMRecord"></param>
        internal void Insert_MRecoed_Manual(List<stMRecords> _stMRecord)
        {
            using (SQLiteTransaction mytransaction = SQL_Connection.BeginTransaction())
            {
                foreach (stMRecords data in _stMRecord)
                {
                    // A record is skipped only when both mDate and mTime are null; a record with
                    // just one of them set is still inserted.
                    if (data.mDate != null || data.mTime != null)
                    {
                        int iRet = -1;
                        string cmdText = string.Empty;
                        // INSERT ... SELECT ... WHERE NOT EXISTS adds the row only when no
                        // existing row matches on the listed columns; a duplicate affects 0 rows
                        // and is not an error. Para2 and Para3 types and values, and LastImport,
                        // are not compared, and MeterUserNo is neither compared nor inserted.
                        cmdText = "Insert into MRecords (UserNo,mDate, mTime,MeterType,Para1Type, Para1Value,Para2Type, Para2Value,Para3Type, Para3Value,MeterTag, OmitTag,InsulinAmount, DataFrom, ValueRange, LastImport, Notes, SN) Select @Value1, @Value2, @Value3, @Value4, @Value5, @Value6, @Value7, @Value8, @Value9, @Value10, @Value11, @Value13, @Value14, @Value15, @Value16, @Value17 , @Value18, @Value19 Where Not Exists " +
                                  "(select * from MRecords WHERE UserNo=@Value1 and mDate = @Value2 and " +
                                  " mTime = @Value3 and MeterType = @Value4 and Para1Type = @Value5 and " +
                                  " Para1Value = @Value6 and MeterTag = @Value11 and " +
                                  " OmitTag = @Value13 and InsulinAmount = @Value14 and " +
                                  " DataFrom = @Value15 and " +
                                  " ValueRange = @Value16 and " +
                                  " Notes = @Value18 and SN= @Value19)";
                        using (SQLiteCommand mycommand = new SQLiteCommand(cmdText, SQL_Connection))
                        {
                            mycommand.Parameters.AddWithValue("@Value1", data.UserNo);
                            mycommand.Parameters.AddWithValue("@Value2", data.mDate);
                            mycommand.Parameters.AddWithValue("@Value3", data.mTime);
                            mycommand.Parameters.AddWithValue("@Value4", data.MeterType);
                            string str = data.iPara1Type.ToString("X");
                            mycommand.Parameters.AddWithValue("@Value5", data.iPara1Type.ToString("X"));
                            mycommand.Parameters.AddWithValue("@Value6", data.Para1Value);
                            if (data.iPara2Type == -1)
                                mycommand.Parameters.AddWithValue("@Value7", "");
                            else
                                mycommand.Parameters.AddWithValue("@Value7", data.iPara2Type.ToString("X"));
                            mycommand.Parameters.AddWithValue("@Value8", data.Para2Value);
                            if (data.iPara3Type == -1)
                                mycommand.Parameters.AddWithValue("@Value9", "");
                            else
                                mycommand.Parameters.AddWithValue("@Value9", data.iPara3Type.ToString("X"));
                            mycommand.Parameters.AddWithValue("@Value10", data.Para3Value);
                            mycommand.Parameters.AddWithValue("@Value11", data.MeterTag);
                            mycommand.Parameters.AddWithValue("@Value13", data.OmitTag);
                            mycommand.Parameters.AddWithValue("@Value14", data.InsulinAmount);
                            mycommand.Parameters.AddWithValue("@Value15", data.DataFrom);
                            mycommand.Parameters.AddWithValue("@Value16", data.ValueRange);
                            mycommand.Parameters.AddWithValue("@Value17", data.LastImport);
                            mycommand.Parameters.AddWithValue("@Value18", data.Notes);
                            mycommand.Parameters.AddWithValue("@Value19", data.SN);

                            try
                            {
                                // An exception propagates to the caller; the transaction is then
                                // disposed without Commit, so the rows this call inserted earlier
                                // are rolled back.
                                iRet = mycommand.ExecuteNonQuery();
                            }
                            catch (Exception)
                            {
                                throw;
                            }
                        }
                    }
                }
                // The commit happens only after every record has been processed without an
                // exception.
                mytransaction.Commit();
            }
        }

        #region Function

        #region - UserProfile

        /// <summary>
        /// 更新 Bolus 使用者資訊
        /// </summary>
        /// <param name="sUserNo">使用者編號</param>
        /// <param name="_MaxDose">MaxDose</param>
        /// <param name="_DIA">DIA</param>
        /// <param name="_ISF">ISF</param>
        /// <param name="_ICR">ICR</param>
        /// <param name="_BGTarget">BGTarget</param>
        internal bool setUserProfile_Bolus(string sUserNo,
            float _MaxDose,
            float _DIA,
            float _ISF,
            float _ICR,
            int _BGTarget)
        {
            int iRet = -1;
            string cmdText = string.Empty;
            // The row is matched on UserNo; the values are bound as floats, except the target,
            // which is an int.
            cmdText = "Update UserProfile set "
                    + "  B_MaxDose = @Value2 , B_DIA = @Value3 , B_ISF = @Value4 , B_ICR = @Value5 "
                    + ", B_BGTarget = @Value6 "
                    + " where UserNo = @Value1 ";

            using (SQLiteCommand mycommand = new SQLiteCommand(cmdText, SQL_Connection))
            {
                mycommand.Parameters.AddWithValue("@Value1", sUserNo);
                mycommand.Parameters.AddWithValue("@Value2", _MaxDose);
                mycommand.Parameters.AddWithValue("@Value3", _DIA);
                mycommand.Parameters.AddWithValue("@Value4", _ISF);
                mycommand.Parameters.AddWithValue("@Value5", _ICR);
                mycommand.Parameters.AddWithValue("@Value6", _BGTarget);

                try
                {
                    iRet = mycommand.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    iRet = -1;
                }
            }
            // The in-memory MainForm._User_Profile is updated only when at least one row changed,
            // keeping it in step with the database. An unknown user number or an error returns
            // false and leaves the in-memory profile as it was.
            if (iRet >= 1)
            {
                MainForm._User_Profile.B_MaxDose = _MaxDose;
                MainForm._User_Profile.B_DIA = _DIA;
                MainForm._User_Profile.B_ISF = _ISF;
                MainForm._User_Profile.B_ICR = _ICR;
                MainForm._User_Profile.B_BGTarget = _BGTarget;

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 更新TargetRange
        /// </summary>
        internal bool setUserProfile_TargetRange(string sUserID,
                                        int Gen_Hi, int Gen_Lo,
                                        int AC_Hi, int AC_Lo,
                                        int PC_Hi, int PC_Lo)
        {
            int iRet = -1;
            string cmdText = string.Empty;
            // Unlike the bolus update, this one matches on UserID. The columns ending in _1
            // receive the same six bounds converted to mmol.
            cmdText = "Update UserProfile set "
                    + "  TG_BGGen_Lo = @Value2 , TG_BGGen_Hi = @Value3 , TG_BGAC_Lo = @Value4 , TG_BGAC_Hi = @Value5 , TG_BGPC_Lo = @Value6 , TG_BGPC_Hi = @Value7 "
                    + ", TG_BGGen_Lo_1 = @Value8 , TG_BGGen_Hi_1 = @Value9 , TG_BGAC_Lo_1 = @Value10 , TG_BGAC_Hi_1 = @Value11 , TG_BGPC_Lo_1 = @Value12 , TG_BGPC_Hi_1 = @Value13 "
                    + " where UserID = @Value1 ";

            using (SQLiteCommand mycommand = new SQLiteCommand(cmdText, SQL_Connection))
            {
                mycommand.Parameters.AddWithValue("@Value1", sUserID);
                // Parameters are bound by name, so the signature's Hi-before-Lo argument order
                // does not affect which column each value reaches.
                mycommand.Parameters.AddWithValue("@Value2", Gen_Lo);
                mycommand.Parameters.AddWithValue("@Value3", Gen_Hi);
                mycommand.Parameters.AddWithValue("@Value4", AC_Lo);
                mycommand.Parameters.AddWithValue("@Value5", AC_Hi);
                mycommand.Parameters.AddWithValue("@Value6", PC_Lo);
                mycommand.Parameters.AddWithValue("@Value7", PC_Hi);

                // fResule is reused for all six conversions; each call writes its own out value
                // before that value is bound, so no result carries over into the next.
                float fResule = 0;
                // Each bound is converted as a glucose value into the mmol unit by
                // MP_MeterValueToOthers, then bound as a decimal.
                NewMSChart.General.UnitConversion.MP_MeterValueToOthers(NewMSChart.DataDefine.MPParaTypeEnum.Glucose, NewMSChart.Define.UnitEnum.mmol, Gen_Lo, out fResule);
                mycommand.Parameters.AddWithValue("@Value8", Convert.ToDecimal(fResule));
                NewMSChart.General.UnitConversion.MP_MeterValueToOthers(NewMSChart.DataDefine.MPParaTypeEnum.Glucose, NewMSChart.Define.UnitEnum.mmol, Gen_Hi, out fResule);
                mycommand.Parameters.AddWithValue("@Value9", Convert.ToDecimal(fResule));
                NewMSChart.General.UnitConversion.MP_MeterValueToOthers(NewMSChart.DataDefine.MPParaTypeEnum.Glucose, NewMSChart.Define.UnitEnum.mmol, AC_Lo, out fResule);
                mycommand.Parameters.AddWithValue("@Value10", Convert.ToDecimal(fResule));
                NewMSChart.General.UnitConversion.MP_MeterValueToOthers(NewMSChart.DataDefine.MPParaTypeEnum.Glucose, NewMSChart.Define.UnitEnum.mmol, AC_Hi, out fResule);
                mycommand.Parameters.AddWithValue("@Value11", Convert.ToDecimal(fResule));
                NewMSChart.General.UnitConversion.MP_MeterValueToOthers(NewMSChart.DataDefine.MPParaTypeEnum.Glucose, NewMSChart.Define.UnitEnum.mmol, PC_Lo, out fResule);
                mycommand.Parameters.AddWithValue("@Value12", Convert.ToDecimal(fResule));
                NewMSChart.General.UnitConversion.MP_MeterValueToOthers(NewMSChart.DataDefine.MPParaTypeEnum.Glucose, NewMSChart.Define.UnitEnum.mmol, PC_Hi, out fResule);
                mycommand.Parameters.AddWithValue("@Value13", Convert.ToDecimal(fResule));

                try
                {
                    iRet = mycommand.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    iRet = -1;
                }
            }
            // The result is true only when a row with that UserID was updated; an unknown user or
            // an exception gives false.
            if (iRet >= 1)
                return true;
            else
                return false;
        }

        #endregion

        #endregion  

        #endregion 其他  

    }

}
