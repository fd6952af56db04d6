/*
 * Reads and writes the application's SQLite tables through the class's shared SQL_Connection:
 * per-user chart choices, software settings, measurement and daily records within date ranges,
 * user numbers and system definitions. Record queries fill a DataTable through a parameterized
 * SQLiteCommand and SQLiteDataAdapter, while Update and Add_Column build SQL text by concatenation
 * and hand it to DB_ExecuteNonQuery, which turns any exception into false. Several methods store
 * their SQL text in the shared _strSQL field, overwriting it on each call. Failure handling
 * differs: most queries return null or false, but checkUserNo_exist, findUserNo and the
 * Read_SoftwareSetting readers have no try block of their own, so conversion errors reach the
 * caller.
 */
using NewMSChart;
using DataDefine = NewMSChart.DataDefine;
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Collections.Generic;



namespace NewPCLink.General
{
  public partial class DataBase
  {
    #region 共用內函式

    /// <summary>
    /// 更新資料表欄位值
    /// </summary>
    /// <param name="sTableName"></param>
    /// <param name="Value"></param>
    bool Update(string sTableName, List<List<string>> Value)
    {
      // Builds one SET list from name/value pairs, with each value pasted in verbatim, so string
      // values must already carry their SQL quotes. For example [["A","'x'"],["B","2"]] on table T
      // gives "Update T set  A='x', B=2," before trimming. There is no WHERE clause, so every row
      // of the table receives the values.
      string strSQL = "Update " + sTableName + " set ";
      foreach(List<string> pair in Value)
      {
        strSQL = strSQL + " " + pair[0] + "=" + pair[1] + ",";
      }

      // Drops the trailing comma left by the loop; with an empty list it drops the space after
      // "set" instead, and the resulting statement fails, so false is returned.
      strSQL = strSQL.Substring(0, strSQL.Length-1);
      return DB_ExecuteNonQuery(strSQL);
    }

    bool Add_Column(string sTableName, string column, string type, string sDefault)
    {
      // An empty sDefault adds the column without a DEFAULT clause; any other text is appended as
      // the default expression, so it must be valid SQL (quoted if it is a string). A null
      // sDefault is not equal to string.Empty and takes the DEFAULT branch.
      if (sDefault == string.Empty)
        return DB_ExecuteNonQuery("ALTER TABLE " + sTableName + " ADD COLUMN " + column + " " + type);
      else
        return DB_ExecuteNonQuery("ALTER TABLE " + sTableName + " ADD COLUMN " + column + " " + type + " DEFAULT " + sDefault);
    }

    /// <summary>
    /// 執行修改、新增、刪除動作可用此函數
    /// </summary>
    /// <param name="strSQL"></param>
    /// <returns></returns>
    bool DB_ExecuteNonQuery(String strSQL)
    {
      int CMD_Result = 0;

      // The command is disposed by the using block, but the connection belongs to the class and
      // stays open for later calls.
      using (SQLiteCommand SQL_Command = new SQLiteCommand(strSQL, SQL_Connection))
      {
        try
        {
          // ExecuteNonQuery returns the affected row count; zero rows still counts as success
          // below, and any exception becomes -1 and so false.
          CMD_Result = SQL_Command.ExecuteNonQuery();
        }
        catch (Exception)
        {
          CMD_Result = -1;
        }
      }

      if (CMD_Result >= 0)
        return true;
      else
        return false;
    }

    #endregion




    #region 更新 Tool Setting
    /// <summary>
    /// 透過DB查詢使用者曾經使用的選項，並將
    /// 上次使用的選項帶到Chart視窗中
    /// </summary>
    /// <returns>查無資料或發生錯誤時回傳 null</returns>
    /// 2013/07/10 add Exercise;Medication;Injection
    /// 2014/01/15 add DatePeriod
    ///2015.06.10 Add ShowInsulin;ShowTagGen;ShowTagAC;ShowTagPC;ShowTagFasting;ShowTagExercise;ShowTagBedTime;ShowTagCarbs;ShowTagInsulin
    /// 2017/7/5 add BP;SPO2;BW
    /// 2018/3/26 add IRT
    public UserQueryClass Query_UserQuery(int userno)
    {
      DataTable dt = new DataTable();
      try
      {
        // The user number is bound as a parameter rather than concatenated; only the first
        // matching row is read below.
        _strSQL = "SELECT * FROM UserQuery where UserNo = @userno";
        dt = new DataTable();

        using (SQLiteCommand Cmd = new SQLiteCommand(_strSQL, SQL_Connection))
        {
          //Add parameters
          Cmd.Parameters.AddWithValue("@userno", userno);

          using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(Cmd))
          {
            adapter.Fill(dt);
          }
        }

        // A user with no saved chart choices yields null, so callers must keep their own defaults
        // in that case.
        if (dt == null || dt.Rows.Count < 1)
          return null;       

        //回傳結果定義
        UserQueryClass userInfo;
        if (dt != null && dt.Rows.Count > 0)
        {
          userInfo = new UserQueryClass();
          userInfo.UserNo = userno;
          // Each flag is true only when the stored text is exactly "1"; "0", NULL (which prints as
          // empty) or any other text gives false.
          userInfo.ShowBG = (dt.Rows[0]["ShowBG"].ToString() == "1" ? true : false);
          userInfo.ShowKET = (dt.Rows[0]["ShowKT"].ToString() == "1" ? true : false);
          userInfo.ShowCHOL = (dt.Rows[0]["ShowCHOL"].ToString() == "1" ? true : false);
          userInfo.ShowTG = (dt.Rows[0]["ShowTG"].ToString() == "1" ? true : false);
          userInfo.ShowUA = (dt.Rows[0]["ShowUA"].ToString() == "1" ? true : false);
          userInfo.ShowLAC = (dt.Rows[0]["ShowLAC"].ToString() == "1" ? true : false);
          userInfo.ShowHb = (dt.Rows[0]["ShowHb"].ToString() == "1" ? true : false);
          userInfo.ShowA1C = (dt.Rows[0]["ShowA1C"].ToString() == "1" ? true : false);
          userInfo.ShowCarbs = (dt.Rows[0]["ShowCarbs"].ToString() == "1" ? true : false);
          userInfo.ShowExercise = (dt.Rows[0]["ShowExercise"].ToString() == "1" ? true : false);
          userInfo.ShowMedication = (dt.Rows[0]["ShowMedication"].ToString() == "1" ? true : false);
          userInfo.ShowInjection = (dt.Rows[0]["ShowInjection"].ToString() == "1" ? true : false);
          userInfo.ShowTagGen = (dt.Rows[0]["ShowTagGen"].ToString() == "1" ? true : false);
          userInfo.ShowTagAC = (dt.Rows[0]["ShowTagAC"].ToString() == "1" ? true : false);
          userInfo.ShowTagPC = (dt.Rows[0]["ShowTagPC"].ToString() == "1" ? true : false);
          userInfo.ShowTagFasting = (dt.Rows[0]["ShowTagFasting"].ToString() == "1" ? true : false);
          userInfo.ShowTagExercise = (dt.Rows[0]["ShowTagExercise"].ToString() == "1" ? true : false);
          userInfo.ShowTagBedTime = (dt.Rows[0]["ShowTagBedTime"].ToString() == "1" ? true : false);
          userInfo.ShowTagCarbs = (dt.Rows[0]["ShowTagCarbs"].ToString() == "1" ? true : false);
          userInfo.ShowTagInsulin = (dt.Rows[0]["ShowTagInsulin"].ToString() == "1" ? true : false);
          // Convert.ToByte throws on NULL or on values above 255; the catch turns that into a null
          // result, as with a missing column.
          userInfo.DatePeriod = Convert.ToByte(dt.Rows[0]["DatePeriod"]);
          // Dates are stored as text and converted by CommonFunction, so the stored format must
          // match what convertDBDataStringToDate expects.
          userInfo.FromDate = CommonFunction.convertDBDataStringToDate(dt.Rows[0]["FromDate"].ToString());
          userInfo.EndDate = CommonFunction.convertDBDataStringToDate(dt.Rows[0]["EndDate"].ToString());

          userInfo.ShowBP = (dt.Rows[0]["ShowBP"].ToString() == "1" ? true : false);
          userInfo.ShowSPO2 = (dt.Rows[0]["ShowSPO2"].ToString() == "1" ? true : false);
          userInfo.ShowBW = (dt.Rows[0]["ShowBW"].ToString() == "1" ? true : false);

          userInfo.ShowIrt = (dt.Rows[0]["ShowIrt"].ToString() == "1" ? true : false);
        }
        else
        {
          userInfo = null;
        }

        return userInfo;
      }
      catch (Exception)
      {
        return null;
      }
    }
    #endregion

    #region 更新 SoftwareSetting
    /// <summary>
    /// 日期及時間格式
    /// </summary>
    /// <param name="sDate"></param>
    /// <param name="sTime"></param>
    /// <returns></returns>
    internal bool Read_SoftwareSetting(ref string sDate, ref string sTime, ref int iLangNo, ref bool _QC)
    {
      // SoftwareSetting is read as a single-row table; only the first row is used, and on false
      // the ref arguments keep their incoming values.
      string strSQL = "SELECT * FROM SoftwareSetting ";
      DataTable dt = GetDataTable(strSQL);
      if (dt == null || dt.Rows.Count < 1)
        return false;
      else
      {
        sDate = dt.Rows[0]["DateFormat"].ToString();
        sTime = dt.Rows[0]["TimeFormat"].ToString();
        // A NULL or non-numeric LangNo throws here, and since there is no try block the exception
        // reaches the caller.
        iLangNo = Convert.ToInt32(dt.Rows[0]["LangNo"]);
        _QC = dt.Rows[0]["ShowQC"].ToString() == "1" ? true : false;
        return true;
      }

    }
    #endregion

    #region 更新 customer 版本的CE Rep 資訊
    /// <summary>
    /// customer 版本的CE Rep 資訊
    /// </summary>
    /// <returns></returns>
    internal bool Read_SoftwareSetting_CE(ref bool bShowCE, ref string sCE_Manu, ref string sCE_ECREP)
    {
      string strSQL = "SELECT * FROM SoftwareSetting ";
      DataTable dt = GetDataTable(strSQL);
      if (dt == null || dt.Rows.Count < 1)
        return false;
      else
      {
        // Same first-row pattern as Read_SoftwareSetting; IsShowCE is true only for the text "1".
        bShowCE = (dt.Rows[0]["IsShowCE"].ToString() == "1" ? true : false);
        sCE_Manu = dt.Rows[0]["CE_Manu"].ToString();
        sCE_ECREP = dt.Rows[0]["CE_ECREP"].ToString();
        return true;
      }

    }
    #endregion

    #region 更新 customer 版本的UKCA Rep 資訊
    /// <summary>
    /// customer 版本的UKCA Rep 資訊
    /// </summary>
    /// <returns></returns>
    internal bool Read_SoftwareSetting_UKCA(ref bool bShowUKCA, ref string sUK_REP)
    {
      string strSQL = "SELECT * FROM SoftwareSetting ";
      DataTable dt = GetDataTable(strSQL);
      if (dt == null || dt.Rows.Count < 1)
        return false;
      else
      {
        // IsShowUK is true only for the text "1"; UK_REP is returned as its raw text, and a NULL
        // value becomes an empty string.
        bShowUKCA = (dt.Rows[0]["IsShowUK"].ToString() == "1" ? true : false);
        sUK_REP = dt.Rows[0]["UK_REP"].ToString();
        return true;
      }

    }
    #endregion

    #region 更新 customer 版本的TeleHealth開關
    /// <summary>
    /// customer 版本的TeleHealth 開關資訊
    /// </summary>
    /// <returns></returns>
    internal bool Read_SoftwareSetting_TeleHealth(ref bool bEnableTeleHealth)
    {
      string strSQL = "SELECT * FROM SoftwareSetting ";
      DataTable dt = GetDataTable(strSQL);
      if (dt == null || dt.Rows.Count < 1)
        return false;
      else
      {
        // Returns false, leaving the argument unchanged, when the table is empty or GetDataTable
        // returns null.
        bEnableTeleHealth = (dt.Rows[0]["EnableTeleHealth"].ToString() == "1" ? true : false);
        return true;
      }

    }
    #endregion

    internal bool setSoftwareSetting_TeleHealth(bool bEnableTeleHealth)
    {
      Dictionary<string, object> sCommand = new Dictionary<string, object>();
      // The flag is stored as the text "1" or "0" to match how the readers test for "1".
      sCommand.Add("EnableTeleHealth", bEnableTeleHealth ? "1" : "0");

      // The null third argument is passed straight to ExecuteUpdate; the write must succeed before
      // anything is read back.
      if (ExecuteUpdate("SoftwareSetting", sCommand, null))
      {
        bool bAccess = false;
        if (Read_SoftwareSetting_TeleHealth(ref bAccess))
        {
          // The value is read back and compared, so the local ActiveCloud setting is saved only
          // when the database really holds the requested state; otherwise false is returned and
          // the setting is left as it was.
          if (bEnableTeleHealth == bAccess)
          {
            Properties.Settings.Default.ActiveCloud = bAccess;
            Properties.Settings.Default.Save();
            return true;
          }
        }
      }
      return false;
    }

    #region 汙染
    #region 資料庫 - Query各種record 日期區間
    /// <summary>
    /// 
    /// </summary>
    /// <param name="mFrom"></param>
    /// <param name="mEnd"></param>
    /// <returns></returns>
    internal bool Query_RecordsDate(RecordEnum RecordType, int userno, out string mFrom, out string mEnd)
    {
      DataTable dt = new DataTable();
      bool retStatus = true;
      string RecordStr = string.Empty;

      mFrom = string.Empty;
      mEnd = string.Empty;

      // Only MRecords and DailyRecords map to a table name; any other value leaves RecordStr
      // empty, the SQL "FROM  WHERE" fails, and the catch returns false.
      switch (RecordType)
      {
        case RecordEnum.MRecords:
          RecordStr = "MRecords";
          break;
        case RecordEnum.DailyRecords:
          RecordStr = "DailyRecords";
          break;
      }
      try
      {
        // min and max of mDate give the earliest and latest record dates; with no matching rows
        // SQLite still returns one row of NULLs, so both outputs become empty strings while true
        // is returned.
        _strSQL = string.Format("SELECT min(mDate),max(mDate) FROM {0} WHERE UserNo = @userno", RecordStr);

        //有關Quantitative CTRL 是否顯示
        if(RecordType == RecordEnum.MRecords)
        {
          // When ActiveQC is off, rows with MeterType '0' and MeterTag '3' are left out of the
          // range so the dates match what the record queries show.
          if(Properties.Settings.Default.ActiveQC == false)
            _strSQL += " AND NOT (MeterType = '0' AND MeterTag = '3')";
        }

        using (SQLiteCommand Cmd = new SQLiteCommand(_strSQL, SQL_Connection))
        {
          //Add parameters
          Cmd.Parameters.AddWithValue("@userno", userno);

          using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(Cmd))
          {
            adapter.Fill(dt);
          }
        }

        // mFrom and mEnd were cleared first, so on an exception the caller still sees empty
        // strings alongside false.
        if (dt != null && dt.Rows.Count > 0)
        {
          mFrom = dt.Rows[0][0].ToString();
          mEnd = dt.Rows[0][1].ToString();
        }
      }
      catch (Exception)
      {
        retStatus = false;
      }

      return retStatus;
    }
    #endregion

    #region Query血糖 結果
    internal DataTable Query_MPRecords(int userno, DataDefine.MPParaTypeEnum mpType, DateTime fromDay, DateTime endDay)
    {
      DataTable dt = new DataTable();

      try
      {
        // Keeps only rows with ValueRange '0', OmitTag '0', MeterType '0' and MeterTag other than
        // '3', for the one Para1Type, sorted by date then time.
        _strSQL = @"SELECT * FROM MRecords
                          WHERE UserNo = @userno
                          and ValueRange ='0' and OmitTag ='0' AND MeterType = '0' AND MeterTag != '3'
                          and Para1Type= @para1Type
                          and mDate>= @fromDate and mDate<= @endDate
                          ORDER BY mDate,mTime";

        using (SQLiteCommand Cmd = new SQLiteCommand(_strSQL, SQL_Connection))
        {
          //Add parameters
          Cmd.Parameters.AddWithValue("@userno", userno);
          // Para1Type is matched as uppercase hex text of the enum's byte value, e.g. 10 becomes
          // "A" and 5 becomes "5"; a value above 255 makes Convert.ToByte throw, which returns
          // null.
          Cmd.Parameters.AddWithValue("@para1Type", Convert.ToByte(mpType).ToString("X"));
          // Both bounds are inclusive and compared with mDate as text, so the converted format
          // must sort the same way as the stored dates.
          Cmd.Parameters.AddWithValue("@fromDate", CommonFunction.convertDateToString(fromDay, "YYYY.MM.DD"));
          Cmd.Parameters.AddWithValue("@endDate", CommonFunction.convertDateToString(endDay, "YYYY.MM.DD"));

          using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(Cmd))
          {
            adapter.Fill(dt);
          }
        }

        // No matches give an empty table; only an exception gives null, so callers must handle
        // both.
        return dt;
      }
      catch (Exception)
      {
        return null;
      }
    }

    /// <summary>
    /// 取得MRecords中，
    /// OmitTag=='0'且metertype=='1'
    /// </summary>
    /// <param name="userno"></param>
    /// <param name="fromDay"></param>
    /// <param name="endDay"></param>
    /// <returns></returns>
    /// 2017/7/12 add Pulse
    internal DataTable Query_BPRecords(int userno, DateTime fromDay, DateTime endDay)
    {
      DataTable dt = new DataTable();

      string strSQL = string.Empty;
      
      try
      {
        // Unlike Query_MPRecords, this applies no ValueRange or MeterTag filter and fixes
        // MeterType at '1'; rows come back in date then time order.
        strSQL = @" SELECT *
                      FROM MRecords
                      WHERE UserNo=@userno
                      and OmitTag ='0'
                      and MeterType='1'
                      and mDate>= @fromDate
                      and mDate<= @endDate
                      ORDER BY mDate,mTime";
        using (SQLiteCommand Cmd = new SQLiteCommand(strSQL, SQL_Connection))
        {
          //Add parameters
          Cmd.Parameters.AddWithValue("@userno", userno);
          Cmd.Parameters.AddWithValue("@fromDate", CommonFunction.convertDateToString(fromDay, "YYYY.MM.DD"));
          Cmd.Parameters.AddWithValue("@endDate", CommonFunction.convertDateToString(endDay, "YYYY.MM.DD"));

          using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(Cmd))
          {
            adapter.Fill(dt);
          }
        }
      }
      catch (Exception)
      {
        dt = null;
      }
      return dt;
    }

    internal DataTable Query_Para2Records(int userno, DataDefine.Para2TypeEnum mType, DateTime fromDay, DateTime endDay)
    {
      DataTable dt = new DataTable();

      string strSQL = string.Empty;

      try
      {
        strSQL = @" SELECT *
                      FROM MRecords
                      WHERE UserNo=@userno
                      and OmitTag ='0'
                      and MeterType=@meterType
                      and mDate>= @fromDate
                      and mDate<= @endDate
                      ORDER BY mDate,mTime";
        using (SQLiteCommand Cmd = new SQLiteCommand(strSQL, SQL_Connection))
        {
          //Add parameters
          Cmd.Parameters.AddWithValue("@userno", userno);
          // The meter type is matched as decimal text of the enum's byte value, e.g. 12 becomes
          // "12", unlike the hex form used for Para1Type in Query_MPRecords.
          Cmd.Parameters.AddWithValue("@meterType", ((byte)mType).ToString());
          Cmd.Parameters.AddWithValue("@fromDate", CommonFunction.convertDateToString(fromDay, "YYYY.MM.DD"));
          Cmd.Parameters.AddWithValue("@endDate", CommonFunction.convertDateToString(endDay, "YYYY.MM.DD"));

          using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(Cmd))
          {
            adapter.Fill(dt);
          }
        }
      }
      catch (Exception)
      {
        dt = null;
      }
      return dt;
    }

    /// <summary>
    /// Runs the same SQL as Query_Para2Records and differs only in taking a Para1TypeEnum for the
    /// MeterType value.
    /// </summary>
    internal DataTable Query_Para1Records(int userno, DataDefine.Para1TypeEnum mType, DateTime fromDay, DateTime endDay)
    {
      DataTable dt = new DataTable();

      string strSQL = string.Empty;

      try
      {
        strSQL = @" SELECT *
                      FROM MRecords
                      WHERE UserNo=@userno
                      and OmitTag ='0'
                      and MeterType=@meterType
                      and mDate>= @fromDate
                      and mDate<= @endDate
                      ORDER BY mDate,mTime";
        using (SQLiteCommand Cmd = new SQLiteCommand(strSQL, SQL_Connection))
        {
          //Add parameters
          Cmd.Parameters.AddWithValue("@userno", userno);
          Cmd.Parameters.AddWithValue("@meterType", ((byte)mType).ToString());
          Cmd.Parameters.AddWithValue("@fromDate", CommonFunction.convertDateToString(fromDay, "YYYY.MM.DD"));
          Cmd.Parameters.AddWithValue("@endDate", CommonFunction.convertDateToString(endDay, "YYYY.MM.DD"));

          using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(Cmd))
          {
            adapter.Fill(dt);
          }
        }
      }
      catch (Exception)
      {
        dt = null;
      }
      return dt;
    }

    /// <summary>
    /// Query_DailyRecords(int userno, DailyTypeEnum _dailyType, DateTime fromDay, DateTime endDay)
    /// </summary>
    /// <param name="userno"></param>
    /// <param name="mType"></param>
    /// <param name="fromDay"></param>
    /// <param name="endDay"></param>
    /// <returns></returns>
    public DataTable Query_DailyRecords(int userno, DataDefine.DailyTypeEnum mType, DateTime fromDay, DateTime endDay)
    {
      DataTable dt = new DataTable();

      try
      {
        // Reads DailyRecords rather than MRecords, filtered by user, DailyType and an inclusive
        // date range.
        _strSQL = @"SELECT * FROM DailyRecords
                          WHERE UserNo = @userno
                          and DailyType= @dailyType
                          and mDate>= @fromDate and mDate<= @endDate
                          ORDER BY mDate,mTime";

        using (SQLiteCommand Cmd = new SQLiteCommand(_strSQL, SQL_Connection))
        {
          //Add parameters
          Cmd.Parameters.AddWithValue("@userno", userno);
          // DailyType is compared as decimal text of the enum's byte value; an enum value that
          // does not fit in a byte throws, which returns null.
          Cmd.Parameters.AddWithValue("@dailyType", Convert.ToByte(mType).ToString());
          Cmd.Parameters.AddWithValue("@fromDate", CommonFunction.convertDateToString(fromDay, "YYYY.MM.DD"));
          Cmd.Parameters.AddWithValue("@endDate", CommonFunction.convertDateToString(endDay, "YYYY.MM.DD"));

          using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(Cmd))
          {
            adapter.Fill(dt);
          }
        }

        return dt;
      }
      catch (Exception)
      {
        return null;
      }
    }
    #endregion

    #region 資料庫 - 使用者基本資料

    internal bool checkUserNo_exist(int iUserNo)
    {
      List<stUserProfile> UserProfile = new List<stUserProfile>();
      // Any matching row means the user exists; there is no try block, so database errors reach
      // the caller.
      String strSQL = "SELECT UserNo FROM UserProfile where UserNo= @userNo";

      DataTable dt = new DataTable();
      using (SQLiteCommand Cmd = new SQLiteCommand(strSQL, SQL_Connection))
      {
        //Add parameters
        Cmd.Parameters.AddWithValue("@userNo", iUserNo);

        using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(Cmd))
        {
          adapter.Fill(dt);
        }
      }

      // A null table or no rows gives false; one or more rows give true.
      if (dt == null || dt.Rows.Count < 1)
        return false;
      else
        return true;
    }

    internal int findUserNo(int iUserNo)
    {
      int iRetUserNo = -1;
      List<stUserProfile> UserProfile = new List<stUserProfile>();

      // Reads every user number with no ORDER BY, so "first row" below means whatever order SQLite
      // returns.
      String strSQL = "SELECT UserNo FROM UserProfile ";

      // Returns iUserNo when it exists, otherwise the first row's number, or -1 when there are no
      // users. For example, with rows 3, 5, 7 a request for 5 gives 5 and a request for 9 gives 3.
      DataTable dt = GetDataTable(strSQL);
      if (dt == null || dt.Rows.Count < 1)
        return iRetUserNo;
      else
      {
        //資料庫進來首筆紀錄
        foreach (DataRow dr in dt.Rows)
        {
          //assign default
          if (iRetUserNo == -1)
            iRetUserNo = Convert.ToInt32(dr["UserNo"].ToString());

          //當資料庫有UserNo存在則以此為主
          if (iUserNo == Convert.ToInt32(dr["UserNo"].ToString()))
          {
            // Stopping at the match keeps the first-row fallback from being used; a NULL UserNo
            // converts from empty text and throws, which is not caught here.
            iRetUserNo = iUserNo;
            break;
          }
            
        }
        // The result is -1 only when the table was empty or GetDataTable returned null.
        return iRetUserNo;
      }
    }
    #endregion
    #endregion

    #region 讀寫 SysDefine 資料...
    /// <summary>
    /// 
    /// </summary>
    /// <returns></returns>
    /// 2014.09.11 add GLProduct
    /// 2016.02.01 add bIsPrintCareTeam
    /// 2016.04.07 add bChlorine
    internal SysDefineClass Query_SysDefine()
    {
      SysDefineClass SysDefine;
      DataTable dt = new DataTable();
      try
      {
        // The whole SysDefine table is loaded and handed to the SysDefineClass constructor, which
        // decides how the rows are read.
        _strSQL = "SELECT * FROM SysDefine";
        using (SQLiteCommand Cmd = new SQLiteCommand(_strSQL, SQL_Connection))
        {
          using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(Cmd))
          {
            adapter.Fill(dt);
          }
        }

        //取得畫面設定.
        SysDefine = new SysDefineClass(dt);
        // A table with no rows is still passed to the constructor; only an exception, including
        // one thrown by the constructor, leads to null.
        return SysDefine;
      }
      catch (Exception err)
      {
        // The error goes only to the console, so callers see null with no other sign of the cause.
        Console.WriteLine(err.ToString());
        return null;
      }
    }
    #endregion
  }
}
