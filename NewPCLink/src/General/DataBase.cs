/*
 * Provides SQLite access to a measurement database kept in a TeldalorData folder beside the
 * executable: Open must succeed before any other method, because every query and command runs on
 * the single SQL_Connection field that Open creates. Update_UserQuery saves one user's display and
 * filter settings, inserting or updating depending on whether a row already exists.
 * getListNeedUpload and ModifRecordisUpload form the sync path: the first reads a user's records
 * that are not yet uploaded, and the second marks one record as uploaded by RecNo. Each method
 * catches database exceptions and reports them as false, null or an empty list.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NewPCLink.General
{
    public partial class DataBase
    {
        /// <summary>
        /// SQL物件宣告
        /// </summary>
        private SQLiteConnection SQL_Connection;

        /// <summary>
        /// 字串宣告
        /// </summary>
        private string _strSQL;

        /// <summary>
        /// 存放量測資料庫路徑的字串
        /// </summary>
        private string DB_Path = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\TeldalorData\\Result.teldalor_sql";

        /// <summary>
        /// 存放更新資料庫的字串
        /// </summary>
        private string UpdateDB_Path = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\ReferenceValue.DB";

        /// <summary>
        /// 初始化
        /// </summary>
        internal DataBase()
        {

        }

        #region 開啟與關閉 SQL
        /// <summary>
        /// 開啟 SQL
        /// </summary>
        /// <returns></returns>
        internal bool Open()
        {
            // A missing file returns false before any connection is made, so SQL_Connection stays
            // as it was (null on first use) and later calls on it will fail.
            if (!File.Exists(DB_Path))
                return false;
            //檔案路徑，設定連線參數  Data Source = 檔案路徑
            string Connection_string = string.Format("Data Source=" + DB_Path + ";");

            //連線宣告
            SQL_Connection = new SQLiteConnection();

            //連線資訊
            SQL_Connection.ConnectionString = Connection_string;

            //關閉資料庫連線
            if (SQL_Connection.State == ConnectionState.Open)
                SQL_Connection.Close();

            //開啟資料庫連線
            SQL_Connection.Open();

            // True only means the file existed and the connection opened; exceptions thrown by
            // SQLiteConnection.Open are not caught here and propagate to the caller.
            return true;
        }

        /// <summary>
        /// 關閉 SQL
        /// </summary>
        internal void Close()
        {
            //關閉資料庫連線
            if (SQL_Connection != null)
                SQL_Connection.Close();
        }
        #endregion

        #region GetDataTable

        /// <summary>
        /// 取得 DataTable 資料
        /// </summary>
        /// <param name="sCMD">指令</param>
        /// <returns></returns>
        private DataTable GetDataTable(string sCMD)
        {
            // On success this is the first table the adapter fills. Any exception, including
            // running before Open, makes the method return null, so callers must test for null as
            // well as for zero rows.
            DataTable dt = new DataTable();

            try
            {
                // sCMD is run as raw SQL text with no parameters, so callers must build a complete
                // statement themselves.
                SQLiteDataAdapter da = new SQLiteDataAdapter(sCMD, SQL_Connection);
                DataSet ds = new DataSet();

                ds.Clear();
                da.Fill(ds);

                // The first result set is taken; for a statement that returns no result set,
                // Tables[0] throws, and the catch turns that into null.
                dt = ds.Tables[0];

            }
            catch (System.Exception)
            {
                dt = null;
            }

            return dt;
        }
        #endregion

        /// <summary>
        /// 修改用戶查詢條件
        /// </summary>
        /// <param name="_UserQuery"></param>
        /// <returns></returns>
        public bool Update_UserQuery(UserQueryClass _UserQuery)
        {
            // -1 is the failure marker; it is also what the catch sets, so both a thrown exception
            // and zero affected rows lead to a false return.
            int iRecordCount = -1;
            string SQLCMD = string.Empty;

            // 查詢
            UserQueryClass _UQ = Query_UserQuery(_UserQuery.UserNo);

            // 比對
            if (_UQ == null)
            {
                // The insert names 28 columns and supplies @Value2 through @Value29, so
                // placeholder n feeds the (n-1)th column; UserNo comes from @Value2.
                SQLCMD = @"Insert into UserQuery (UserNo, ShowBG, ShowKT, ShowCHOL, ShowTG, ShowUA, ShowLAC, ShowA1C, ShowCarbs, ShowExercise, ShowMedication, ShowInjection, DatePeriod, FromDate, EndDate, ShowTagGen, ShowTagAC, ShowTagPC, ShowTagFasting, ShowTagExercise, ShowTagBedTime, ShowHb, ShowTagCarbs, ShowTagInsulin, ShowBP, ShowSPO2, ShowBW, ShowIrt)   values( @Value2, @Value3, @Value4, @Value5, @Value6, @Value7, @Value8, @Value9, @Value10,   @Value11, @Value12, @Value13, @Value14, @Value15, @Value16, @Value17, @Value18, @Value19, @Value20,   @Value21, @Value22 ,@Value23,@Value24,@Value25,@Value26,@Value27,@Value28,@Value29)";
            }
            else
            {
                // The update sets the same 27 non-key columns and uses @Value2 only in the WHERE
                // clause, so one parameter list below serves both statements.
                SQLCMD = @"Update UserQuery set  ShowBG = @Value3 , ShowKT = @Value4 , ShowCHOL = @Value5 , ShowTG = @Value6 , ShowUA = @Value7 , ShowLAC = @Value8 , ShowA1C = @Value9 , ShowCarbs = @Value10 , ShowExercise = @Value11 , ShowMedication = @Value12 , ShowInjection = @Value13 , DatePeriod = @Value14 , FromDate = @Value15 , EndDate = @Value16 , ShowTagGen = @Value17 , ShowTagAC = @Value18 , ShowTagPC = @Value19 , ShowTagFasting = @Value20 , ShowTagExercise = @Value21 , ShowTagBedTime = @Value22 , ShowHb = @Value23 , ShowTagCarbs = @Value24 , ShowTagInsulin = @Value25 , ShowBP = @Value26 , ShowSPO2 = @Value27 , ShowBW = @Value28 , ShowIrt = @Value29  where UserNo = @Value2 ";
            }

            // The command is built before the using block, so it is still disposed on exit even
            // though parameters are added outside the try.
            var dbCommand = new SQLiteCommand(SQLCMD, SQL_Connection);
            dbCommand.Parameters.AddWithValue("@Value2", _UserQuery.UserNo);
            dbCommand.Parameters.AddWithValue("@Value3", _UserQuery.ShowBG ? "1" : "0");
            // The ShowKET property is what is stored in the ShowKT column.
            dbCommand.Parameters.AddWithValue("@Value4", _UserQuery.ShowKET ? "1" : "0");
            dbCommand.Parameters.AddWithValue("@Value5", _UserQuery.ShowCHOL ? "1" : "0");
            dbCommand.Parameters.AddWithValue("@Value6", _UserQuery.ShowTG ? "1" : "0");
            dbCommand.Parameters.AddWithValue("@Value7", _UserQuery.ShowUA ? "1" : "0");
            dbCommand.Parameters.AddWithValue("@Value8", _UserQuery.ShowLAC ? "1" : "0");
            dbCommand.Parameters.AddWithValue("@Value9", _UserQuery.ShowA1C ? "1" : "0");
            dbCommand.Parameters.AddWithValue("@Value10", _UserQuery.ShowCarbs ? "1" : "0");
            dbCommand.Parameters.AddWithValue("@Value11", _UserQuery.ShowExercise ? "1" : "0");
            dbCommand.Parameters.AddWithValue("@Value12", _UserQuery.ShowMedication ? "1" : "0");
            dbCommand.Parameters.AddWithValue("@Value13", _UserQuery.ShowInjection ? "1" : "0");
            // DatePeriod is passed as is, not converted to a "1"/"0" string like the boolean
            // flags.
            dbCommand.Parameters.AddWithValue("@Value14", _UserQuery.DatePeriod);
            // Dates are stored as text with dots, e.g. 5 March 2024 becomes "2024.03.05"; readers
            // of this column must parse the same format.
            dbCommand.Parameters.AddWithValue("@Value15", _UserQuery.FromDate.ToString("yyyy.MM.dd"));
            dbCommand.Parameters.AddWithValue("@Value16", _UserQuery.EndDate.ToString("yyyy.MM.dd"));
            dbCommand.Parameters.AddWithValue("@Value17", _UserQuery.ShowTagGen ? "1" : "0");
            dbCommand.Parameters.AddWithValue("@Value18", _UserQuery.ShowTagAC ? "1" : "0");
            dbCommand.Parameters.AddWithValue("@Value19", _UserQuery.ShowTagPC ? "1" : "0");
            dbCommand.Parameters.AddWithValue("@Value20", _UserQuery.ShowTagFasting ? "1" : "0");
            dbCommand.Parameters.AddWithValue("@Value21", _UserQuery.ShowTagExercise ? "1" : "0");
            dbCommand.Parameters.AddWithValue("@Value22", _UserQuery.ShowTagBedTime ? "1" : "0");
            dbCommand.Parameters.AddWithValue("@Value23", _UserQuery.ShowHb ? "1" : "0");
            dbCommand.Parameters.AddWithValue("@Value24", _UserQuery.ShowTagCarbs ? "1" : "0");
            dbCommand.Parameters.AddWithValue("@Value25", _UserQuery.ShowTagInsulin ? "1" : "0");
            dbCommand.Parameters.AddWithValue("@Value26", _UserQuery.ShowBP ? "1" : "0");
            dbCommand.Parameters.AddWithValue("@Value27", _UserQuery.ShowSPO2 ? "1" : "0");
            dbCommand.Parameters.AddWithValue("@Value28", _UserQuery.ShowBW ? "1" : "0");
            dbCommand.Parameters.AddWithValue("@Value29", _UserQuery.ShowIrt ? "1" : "0");

            using (dbCommand)
            {
                try
                {
                    iRecordCount = dbCommand.ExecuteNonQuery();
                }
                catch (System.Exception)
                {
                    iRecordCount = -1;
                }
            }

            // ExecuteNonQuery returns the affected row count, so an update whose WHERE matches no
            // row gives 0 and is reported as failure.
            if (iRecordCount < 1)
                return false;

            return true;
        }

        /// <summary>
        /// 設定 SQL 資料庫中 的雲端伺服器 URL
        /// </summary>
        /// <param name="URLOrder"> 指至對應的網址 </param>
        /// <param name="sURL">網址</param>
        /// <returns></returns>
        internal bool setCloudURL(string URLOrder, string sURL)
        {
            // Only an existing CloudURL row is changed; no row is inserted when URLOrder is not
            // found.
            string SQLCMD = "update CloudURL SET URL = @sURL where URLOrder= @URLOrder";

            int iCount = 0;

            using (SQLiteCommand dbCommand = new SQLiteCommand(SQLCMD, SQL_Connection))
            {
                try
                {
                    dbCommand.Parameters.AddWithValue("@sURL", sURL);
                    dbCommand.Parameters.AddWithValue("@URLOrder", URLOrder);

                    // Parameter setup is inside the try, so errors from either setup or execution
                    // give -1.
                    iCount = dbCommand.ExecuteNonQuery();
                }
                catch (System.Exception)
                {
                    iCount = -1;
                }
            }

            // Zero affected rows still counts as success here, unlike Update_UserQuery; only an
            // exception (-1) returns false.
            return iCount >= 0;
        }

        /// <summary>
        /// 將 SQL 資料庫中 的紀錄設為已上傳
        /// </summary>
        /// <returns></returns>
        internal bool ModifRecordisUpload(int recNo)
        {
            // IsUpload is stored as the text '1', matching the '0' that getListNeedUpload filters
            // on.
            string SQLCMD = "update MRecords SET IsUpload = '1' where RecNo= @recNo";

            int iCount = 0;

            using (SQLiteCommand dbCommand = new SQLiteCommand(SQLCMD, SQL_Connection))
            {
                try
                {
                    dbCommand.Parameters.AddWithValue("@recNo", recNo);

                    iCount = dbCommand.ExecuteNonQuery();
                }
                catch (System.Exception)
                {
                    iCount = -1;
                }
            }

            // As in setCloudURL, a RecNo that matches no row still returns true, so callers cannot
            // detect a missing record from this result.
            return iCount >= 0;
        }

        /// <summary>
        /// 查詢 SQL 資料庫中 需要同步上傳的測試紀錄
        /// </summary>
        /// <param name="UserNo">用戶編號</param>
        /// <returns></returns>
        internal List<stMRecords> getListNeedUpload(int UserNo)
        {
            // This list is returned as is, empty, when the query fails or finds nothing, so
            // callers cannot tell an error from "nothing to upload".
            List<stMRecords> mRecords = new List<stMRecords>();

            // Rows qualify only if they are not uploaded and belong to UserNo, Para1Type is not 6,
            // C or D, MeterTag is not 3, and SN is exactly 16 characters after trimming spaces.
            // Newest RecNo comes first.
            string SQLCMD = @"" +
                        "SELECT * FROM MRecords where IsUpload = '0' and UserNo= @UserNo\r\n" +
                        "                            and Para1Type != '6' and Para1Type != 'C' and Para1Type != 'D' and MeterTag != '3' \r\n" +
                        "                            and length(ltrim(rtrim([SN]))) = 16\r\n" +
                        "                            order by recNo desc";

            DataTable dt_CloudURL = new DataTable();

            using (SQLiteCommand dbCommand = new SQLiteCommand(SQLCMD, SQL_Connection))
            {
                try
                {
                    dbCommand.Parameters.AddWithValue("@UserNo", UserNo);

                    using (SQLiteDataAdapter dbAdapter = new SQLiteDataAdapter(dbCommand))
                    {
                        // Parameters and Fill are inside the try; any database error sets the
                        // table to null, which the check below turns into an empty result.
                        dbAdapter.Fill(dt_CloudURL);
                    }
                }
                catch (System.Exception)
                {
                    dt_CloudURL = null;
                }
            }

            if (dt_CloudURL == null || dt_CloudURL.Rows.Count < 1)
                return mRecords;            // 回傳空值

            // The conversions in this loop run outside the try, so an unparsable UserNo, type
            // code, LastImport or RecNo throws out of the method and no list is returned.
            foreach (DataRow dr in dt_CloudURL.Rows)
            {
                stMRecords mTmp = new stMRecords();

                mTmp.UserNo = Convert.ToInt32(dr["UserNo"].ToString());
                mTmp.mDate = dr["mDate"].ToString();
                mTmp.mTime = dr["mTime"].ToString();
                // datetime is built from the text date and time columns read just above, so those
                // two must be set first.
                mTmp.datetime = Public_Function.Convert2DT(mTmp.mDate, mTmp.mTime);

                // Codes 0 to 4 map to enum members; any other code leaves MeterType at its default
                // value.
                if (dr["MeterType"].ToString() == "0")
                    mTmp.MeterType = eMeterType.MP;
                else if (dr["MeterType"].ToString() == "1")
                    mTmp.MeterType = eMeterType.BP;
                else if (dr["MeterType"].ToString() == "2")
                    mTmp.MeterType = eMeterType.IRT;
                else if (dr["MeterType"].ToString() == "3")
                    mTmp.MeterType = eMeterType.SPO2;
                else if (dr["MeterType"].ToString() == "4")
                    mTmp.MeterType = eMeterType.BW;

                // Type codes are stored as hexadecimal text, e.g. "A" parses to 10 and "1F" to 31.
                mTmp.iPara1Type = Convert.ToInt32(dr["Para1Type"].ToString(), 16);
                mTmp.Para1Value = dr["Para1Value"].ToString();

                // An empty Para2Type gives -1, so -1 marks "no second parameter"; the value string
                // is still copied whatever it holds.
                if (dr["Para2Type"].ToString() == "")
                    mTmp.iPara2Type = -1;
                else
                    mTmp.iPara2Type = Convert.ToInt32(dr["Para2Type"].ToString(), 16);
                mTmp.Para2Value = dr["Para2Value"].ToString();

                if (dr["Para3Type"].ToString() == "")
                    mTmp.iPara3Type = -1;
                else
                    mTmp.iPara3Type = Convert.ToInt32(dr["Para3Type"].ToString(), 16);
                mTmp.Para3Value = dr["Para3Value"].ToString();

                mTmp.MeterTag = dr["MeterTag"].ToString();
                mTmp.PCTag = dr["PCTag"].ToString();
                mTmp.OmitTag = dr["OmitTag"].ToString();
                mTmp.InsulinAmount = dr["InsulinAmount"].ToString();
                mTmp.DataFrom = dr["DataFrom"].ToString();
                mTmp.ValueRange = dr["ValueRange"].ToString();
                // LastImport is stored as decimal text and cast straight to the enum, so a number
                // with no named member is kept as is.
                mTmp.LastImport = (eLastImport)Convert.ToInt32(dr["LastImport"].ToString());
                mTmp.SN = dr["SN"].ToString();

                mTmp.IsUpload = dr["IsUpload"].ToString();
                mTmp.RecNo = Convert.ToInt32(dr["RecNo"].ToString());

                mTmp.Notes = dr["Notes"].ToString();

                mRecords.Add(mTmp);
            }

            return mRecords;
        }

        /// <summary>
        /// 取得資料庫版本
        /// </summary>
        /// <param name="iDB_Ver">資料庫版本</param>
        /// <returns></returns>
        internal bool getDBVer(ref int iDB_Ver)
        {
            // The version is read from the first SysDefine row only; on success it is written to
            // the ref argument, and on false the argument is left unchanged.
            DataTable dt = new DataTable();

            try
            {
                // The statement is stored in the shared _strSQL field rather than a local, so it
                // overwrites whatever text was there before.
                _strSQL = "select DBVersion FROM SysDefine";

                using (SQLiteCommand dbCommand = new SQLiteCommand(_strSQL, SQL_Connection))
                {
                    SQLiteDataAdapter da = new SQLiteDataAdapter(dbCommand);
                    DataSet ds = new DataSet();

                    ds.Clear();
                    da.Fill(ds);

                    dt = ds.Tables[0];
                }

                // An empty SysDefine table returns false without touching iDB_Ver.
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Convert.ToInt32 on a DBNull value throws, which the catch reports as false.
                    iDB_Ver = Convert.ToInt32(dt.Rows[0]["DBVersion"]);
                    return true;
                }

                return false;
            }
            catch (System.Exception)
            {
                // Any exception, including a missing table or a call before Open, gives false.
                dt = null;
                return false;
            }
        }
    }
}
