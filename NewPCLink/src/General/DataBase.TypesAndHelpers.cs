/*
 * Part of the DataBase class that holds plain record types for messages, daily readings,
 * languages, meters and reference texts, together with methods that read them from SQLite through
 * SQL_Connection. The query methods either bind values as parameters or place fixed SQL text in
 * the shared _strSQL field, fill a DataTable and copy the first row or every row into the record
 * types. The private ExecuteInsert, ExecuteSelect, ExecuteUpdate and ExecuteDelete helpers build
 * SQL text from dictionary keys or condition tuples and pass values as parameters. Most methods
 * catch exceptions and signal failure with null or false, but getMsg_Define lets them propagate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SQLite;
using System.Windows.Forms;

namespace NewPCLink.General
{
    public partial class DataBase
    {
        public class Language
        {
            internal string LangID;
            internal int LangOrder;
            internal int LangNo;
            internal int SoftwareSetting_LangNo;
        }

        public class MsgDefine
        {
            internal int MsgNo;
            internal string Msg;
            internal int reserveDay;
        }
        public class Daily
        {
            internal int UserNo;
            internal string mDate;
            internal string mTime;
            internal string DailyType;
            internal double mValue;
            internal string InjectType;
            internal string MedicationName;
            internal string ExerciseMode;
            internal string Notes;
            internal string MedicationType;
        }

        public class MsgRecord
        {
            internal int AutoID;
            internal int UserNo;
            internal int MsgNo;
            internal bool IsRead;
            internal string CreateDate;
            internal string CreateTime;
            internal int Amount;
            internal string StartDate;
            internal string EndDate;
            internal string KetURL;

        }

        /// <summary>
        /// Returns the MsgDefine row with the given number, or null when no row matches; only the
        /// first row is read. There is no try/catch, so query errors and conversion errors reach
        /// the caller, for example an empty reserveDay makes Convert.ToInt32("") throw
        /// FormatException.
        /// </summary>
        internal MsgDefine getMsg_Define( int iMsgNo)
        {
            String sqlCmd = "SELECT * FROM MsgDefine where MsgNo = @msgNo";

            DataTable dt = new DataTable();

            using (SQLiteCommand cmd = new SQLiteCommand(sqlCmd, SQL_Connection))
            {
                cmd.Parameters.AddWithValue("@msgNo", iMsgNo);
                using (SQLiteDataAdapter adptr = new SQLiteDataAdapter(cmd))
                {
                    adptr.Fill(dt);
                }
               
            }

            // An empty result table is the "not found" case.
            if (dt == null || dt.Rows.Count < 1) return null;

            MsgDefine  Msg_Define = new MsgDefine();
            Msg_Define.MsgNo = Convert.ToInt32(dt.Rows[0]["MsgNo"].ToString());
            Msg_Define.Msg = dt.Rows[0]["Msg"].ToString();
            Msg_Define.reserveDay = Convert.ToInt32(dt.Rows[0]["reserveDay"].ToString());
            return Msg_Define;
        }

        /// <summary>
        /// Returns the latest record of DailyType '3' for the user, or null on failure. A record is
        /// latest when it has the newest mDate and, within that date, the greatest mTime.
        /// </summary>
        internal Daily get_insulin(int iUserNo)
        {
            Daily DailyR = new Daily();
            try
            {
                // The subquery picks the user's newest mDate, and the outer Max(mTime) picks the
                // latest time on that date. SQLite fills the bare mValue column from the row that
                // holds that maximum: with times 08:00 (value 5) and 20:00 (value 7) on date D,
                // the result is D, 20:00, 7. Both uses of @userNo are bound by the single
                // parameter added below.
                _strSQL = "SELECT mDate as MDate , Max(mTime) as MaxTime , mValue FROM DailyRecords where UserNo=@userNo and DailyType='3' and mDate=(SELECT Max(mDate) as MaxDate FROM DailyRecords where UserNo=@userNo and DailyType='3') ";

                DataTable dt = new DataTable();
                using (SQLiteCommand aCommand = new SQLiteCommand(_strSQL, SQL_Connection))
                {
                    aCommand.Parameters.AddWithValue("@userNo", iUserNo);
                    using (SQLiteDataAdapter adptr = new SQLiteDataAdapter(aCommand))
                    {
                        adptr.Fill(dt);
                    }
                }
                // Because of the aggregate, SQLite returns one row even when the user has no
                // matching records, and in that case every column is DBNull.
                if (dt != null && dt.Rows.Count > 0)
                {
                    // DBNull.Value is not C# null, so an empty result passes this test.
                    // double.Parse then receives an empty string and throws, and the catch below
                    // returns null.
                    if (dt.Rows[0]["mValue"] != null)
                    {
                        DailyR.mDate = dt.Rows[0]["MDate"].ToString();
                        DailyR.mTime = dt.Rows[0]["MaxTime"].ToString();
                        DailyR.mValue = double.Parse(dt.Rows[0]["mValue"].ToString());

                    }
                    else
                    {
                        return null;
                    }
                }           
            }
            catch (Exception)
            {
                return null;
            }
            return DailyR;
        }

        /// <summary>
        /// Returns every CloudURL row sorted by URLOrder ascending. On an exception it returns null
        /// instead of a table, so callers must tell null apart from an empty table.
        /// </summary>
        internal DataTable QueryCloudURL()
        {
            DataTable dt = new DataTable();
            try
            {
                _strSQL = " SELECT * FROM CloudURL order by URLOrder asc";

                using (SQLiteCommand aCommand = new SQLiteCommand(_strSQL, SQL_Connection))
                {
                    using (SQLiteDataAdapter adptr = new SQLiteDataAdapter(aCommand))
                    {
                        adptr.Fill(dt);
                    }
                }
                return dt;
            }
            catch (Exception)
            {
                return null;
            }
           
        }

        internal enum UserProfile_Reply : int
        {
            Success = 0,
            Fail = 1,
            UserID_Exist = 2

        }

        internal enum RecordEnum : byte
        {
            MRecords=0,
            DailyRecords =1
        }

        public class stSupportMeter
        {
            internal string sMeterID;
            internal string sMeterName;
            internal int iUserNum;
        }


        /// <summary>
        /// Loads every ReferenceValue row for the language number into a list. A query failure and
        /// a language with no rows both give an empty list, never null.
        /// </summary>
        internal List<stReferenceValue> getReferenceValue(int Lang)
        {

            List<stReferenceValue> aResult = new List<stReferenceValue>();
            DataTable dt = new DataTable();
            try
            {
                _strSQL = "SELECT * FROM ReferenceValue where LangNo = @lang";
                using (SQLiteCommand aCommand = new SQLiteCommand(_strSQL, SQL_Connection))
                {
                    aCommand.Parameters.AddWithValue("@lang", Lang);
                    using (SQLiteDataAdapter adptr = new SQLiteDataAdapter(aCommand))
                    {
                        adptr.Fill(dt);
                    }
                }

            }
            catch (Exception)
            {
                dt = null;
            }

            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    stReferenceValue aItem = new stReferenceValue();
                    // The four classifying columns are upper-cased, so code that matches against
                    // them must compare with upper-case text. Title and Content keep their stored
                    // case.
                    aItem.sMeterType = dt.Rows[i]["MeterType"].ToString().ToUpper();
                    aItem.sPara1Type = dt.Rows[i]["Para1Type"].ToString().ToUpper();
                    aItem.sIsLite = dt.Rows[i]["IsLite"].ToString().ToUpper();
                    aItem.sDataType = dt.Rows[i]["DataType"].ToString().ToUpper();
                    aItem.sTitle = dt.Rows[i]["Title"].ToString();
                    aItem.sContent = dt.Rows[i]["Content"].ToString();
                    aResult.Add(aItem);
                }
            }
            return aResult;
        }

        public class stReferenceValue
        {
            internal string sMeterType;
            internal string sPara1Type;
            internal string sIsLite;
            internal string sDataType;
            internal string sTitle;
            internal string sContent;
        }


        private bool ExecuteInsert(string tableName, Dictionary<string, object> values)
        {
            int result = 0;

            using (SQLiteCommand command = new SQLiteCommand())
            {
                try
                {
                    command.Connection = SQL_Connection;

                    string columns = string.Join(", ", values.Keys);
                    string parameters = string.Join(", ", values.Keys.Select(k => $"@{k}"));

                    command.CommandText = $"INSERT INTO {tableName} ({columns}) VALUES ({parameters})";

                    foreach (var kvp in values)
                    {
                        command.Parameters.AddWithValue($"@{kvp.Key}", kvp.Value);
                    }

                    result = command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"例外: {ex.Message}");
                    result = -1;
                }
            }

            // ExecuteNonQuery returns an affected-row count of zero or more, so result is negative
            // only when the catch set it to -1. Any statement that runs therefore counts as
            // success.
            return result < 0 ? false : true;
        }

        /// <summary>
        /// Builds and runs a SELECT. A null or empty column list selects *. Each condition tuple is
        /// (column, comparison operator, logic operator, value). Returns null on any exception.
        /// </summary>
        private DataTable ExecuteSelect(string tableName, List<string> columns, List<Tuple<string, string, string,object>> conditions, string orderBy)
        {
            DataTable dataTable = new DataTable();

            SQLiteCommand command = null;
            SQLiteDataAdapter adapter = null;

            // Numbering the parameters gives each value its own name, so two conditions on the
            // same column do not collide.
            int parameterIndex = 1;

            using (command = new SQLiteCommand())
            {
                try
                {
                    command.Connection = SQL_Connection;

                    string columnsPart = (columns != null && columns.Count > 0) ? string.Join(", ", columns) : "*";

                    List<string> conditionParts = new List<string>();
                    if (conditions != null)
                    {
                        foreach (var condition in conditions)
                        {
                            string columnName = condition.Item1;
                            string comparisonOperator = condition.Item2;
                            string logicOperator = condition.Item3;
                            object value = condition.Item4;

                            // A tuple with both operators empty adds its first item as raw SQL and
                            // ignores its value. This is how connectors are inserted, for example
                            // ("AND", "", "", null).
                            if (string.IsNullOrEmpty(comparisonOperator) && string.IsNullOrEmpty(logicOperator))
                            {
                                conditionParts.Add(columnName);
                            }
                            else
                            {
                                string parameterName = $"@p_{parameterIndex}";
                                // The parts are later joined with spaces only. So
                                // [("UserNo","=","",5), ("AND","","",null),
                                // ("DailyType","=","","3")] produces "WHERE UserNo =  @p_1 AND
                                // DailyType =  @p_2".
                                conditionParts.Add($"{columnName} {comparisonOperator} {logicOperator} {parameterName}");
                                command.Parameters.AddWithValue(parameterName, value);

                                parameterIndex++;
                            }
                        }
                    }

                    string wherePart = (conditionParts.Count > 0) ? $" WHERE {string.Join(" ", conditionParts)}" : "";

                    // orderBy goes into the SQL text as given, for example "URLOrder asc".
                    string orderByPart = !string.IsNullOrEmpty(orderBy) ? $" ORDER BY {orderBy}" : "";

                    command.CommandText = $"SELECT {columnsPart} FROM {tableName}{wherePart}{orderByPart}";

                    using (adapter = new SQLiteDataAdapter(command))
                    {
                        adapter.Fill(dataTable);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"例外: {ex.Message}");
                    dataTable = null;
                }
            }

            return dataTable;
        }
   

        /// <summary>
        /// Updates rows, with SET clauses built from values and WHERE clauses that AND together one
        /// equality test per conditions entry. When conditions is null or empty there is no WHERE,
        /// so every row in the table is updated. Returns false only on an exception, so matching
        /// zero rows still returns true.
        /// </summary>
        private bool ExecuteUpdate(string tableName, Dictionary<string, object> values, Dictionary<string, object> conditions = null)
        {
            int result = 0;

            using (SQLiteCommand command = new SQLiteCommand())
            {
                try
                {
                    command.Connection = SQL_Connection;

                    List<string> setClauses = new List<string>();
                    foreach (var kvp in values)
                    {
                        setClauses.Add($"{kvp.Key} = @{kvp.Key}");
                        // Both dictionaries name their parameters "@" plus the key, so a key that
                        // appears in values and in conditions is added under the same parameter
                        // name twice.
                        command.Parameters.AddWithValue($"@{kvp.Key}", kvp.Value);
                    }

                    string setPart = string.Join(", ", setClauses);

                    List<string> whereClauses = new List<string>();
                    if (conditions != null && conditions.Count > 0)
                    {
                        foreach (var kvp in conditions)
                        {
                            whereClauses.Add($"{kvp.Key} = @{kvp.Key}");
                            command.Parameters.AddWithValue($"@{kvp.Key}", kvp.Value);
                        }
                    }

                    string wherePart = whereClauses.Count > 0 ? $" WHERE {string.Join(" AND ", whereClauses)}" : "";

                    command.CommandText = $"UPDATE {tableName} SET {setPart}{wherePart}";

                    result = command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"例外: {ex.Message}");
                    result = -1;
                }
            }

            return result < 0 ? false : true;
        }

        /// <summary>
        /// Deletes the rows that match every equality condition, joined with AND. A null or empty
        /// conditions dictionary leaves out the WHERE clause and deletes every row of the table.
        /// </summary>
        private bool ExecuteDelete(string tableName, Dictionary<string, object> conditions)
        {
            int result = 0;

            using (SQLiteCommand command = new SQLiteCommand())
            {
                try
                {
                    command.Connection = SQL_Connection;

                    string wherePart = "";
                    if (conditions != null && conditions.Count > 0)
                    {
                        List<string> whereClauses = new List<string>();
                        foreach (var kvp in conditions)
                        {
                            whereClauses.Add($"{kvp.Key} = @{kvp.Key}");
                            command.Parameters.AddWithValue($"@{kvp.Key}", kvp.Value);
                        }
                        wherePart = " WHERE " + string.Join(" AND ", whereClauses);
                    }

                    command.CommandText = $"DELETE FROM {tableName}{wherePart}";

                    result = command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"例外: {ex.Message}");
                    result = -1;
                }
            }

            // As in the other helpers, false means only that an exception was caught. Deleting
            // zero rows returns true.
            return result < 0 ? false : true;
        }
    }
}
