/*
 * Reads and writes per-user rows in a SQLite database through the shared SQL_Connection, as part
 * of the DataBase class: user profiles, connection settings, the supported-meter catalogue, the
 * meters each user has linked, and the latest imported record. Each reader binds its filter values
 * as command parameters (or runs a fixed query through GetDataTable), fills a DataTable and maps
 * the first row, or every row, into one of the st* objects. An empty result becomes null, except
 * in getSupportMeter, which returns an empty list. Both setters first call the matching getter to
 * choose between INSERT and UPDATE. They report success only when at least one row changed, and an
 * exception thrown while the statement runs becomes false. getUserProfile also copies three unit
 * choices into the application settings, and getLastRecord switches the thread culture to English
 * while it reads and resets it before each return.
 */
using System;
using System.Collections.Generic;

using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

using System.Threading;
using System.Globalization;

namespace NewPCLink.General
{
    public partial class DataBase
    {

        //User Profile
        internal stUserProfile getUserProfile(string sUserNo)
        {
            // Loads the profile for one UserNo, or null when no row matches, and reads only the
            // first returned row. Most numeric columns have no fallback, so a NULL or malformed
            // value makes the matching Convert call throw instead of producing a default. Height
            // and Weight are the exceptions.
            string strSQLComm = "SELECT * FROM UserProfile where UserNo = @UserNo";
            DataTable queryResult = new DataTable();
            using (SQLiteCommand cmm = new SQLiteCommand(strSQLComm, SQL_Connection))
            {
                cmm.Parameters.AddWithValue("@UserNo", sUserNo);
                using (SQLiteDataAdapter sda = new SQLiteDataAdapter(cmm))
                {
                    sda.Fill(queryResult);
                }
            }

            if (queryResult == null || queryResult.Rows.Count < 1) return null;

            stUserProfile st = new stUserProfile();
            st.UserNo = Convert.ToInt32(queryResult.Rows[0]["UserNo"].ToString());
            st.UserID = queryResult.Rows[0]["UserID"].ToString();

            // Birthday is stored as text with the year, month and day separated by dots, so a
            // value "A.B.C" becomes year A, month B and day C. Fewer than three parts throws
            // IndexOutOfRangeException. A non-numeric part throws FormatException, and an
            // impossible month or day throws ArgumentOutOfRangeException in the DateTime
            // constructor.
            string age = queryResult.Rows[0]["Birthday"].ToString();
            string[] age2 = age.Split('.');

            st.Birthday = new DateTime(Convert.ToInt32(age2[0]), Convert.ToInt32(age2[1]), Convert.ToInt32(age2[2]));

            // Gender is converted from the raw cell object, so a database NULL (DBNull) throws
            // InvalidCastException. Any byte value is cast into eGender without checking that it
            // names a defined member.
            st.Gender = (eGender)Convert.ToByte(queryResult.Rows[0]["Gender"]);

            // DataTable cells never hold a C# null; a database NULL arrives as DBNull.Value, whose
            // ToString is empty. The empty-string test is therefore what maps a missing or blank
            // height to a null Height. Non-numeric text throws in Convert.ToSingle, which parses
            // with the current culture's decimal separator.
            if (queryResult.Rows[0]["Height"] == null || queryResult.Rows[0]["Height"].ToString().Trim() == string.Empty)
                st.Height = null;
            else
                st.Height = Convert.ToSingle(queryResult.Rows[0]["Height"].ToString());

            if (queryResult.Rows[0]["Weight"] == null || queryResult.Rows[0]["Weight"].ToString().Trim() == string.Empty)
                st.Weight = null;
            else
                st.Weight = Convert.ToSingle(queryResult.Rows[0]["Weight"].ToString());


            // The units default to cm and kg and switch only when the stored text is exactly "1".
            // Any other value, including empty text or "2", keeps the default. The three flags
            // below follow the same rule and become true only for "1".
            st.HeightUnit = HeightUnitEnum.cm;
            if (queryResult.Rows[0]["HeightUnit"].ToString() == "1")
                st.HeightUnit = HeightUnitEnum.inch;

            st.WeightUnit = WeightUnitEnum.kg;
            if (queryResult.Rows[0]["WeightUnit"].ToString() == "1")
                st.WeightUnit = WeightUnitEnum.pound;

            st.IsClearRecord = false;
            if (queryResult.Rows[0]["IsClearMeterRec"].ToString() == "1")
                st.IsClearRecord = true;

            st.IsPowerOff = false;
            if (queryResult.Rows[0]["IsPowerOff"].ToString() == "1")
                st.IsPowerOff = true;

            st.IsSyncTime = false;
            if (queryResult.Rows[0]["IsSyncTime"].ToString() == "1")
                st.IsSyncTime = true;

            st.Notes = queryResult.Rows[0]["Notes"].ToString();

            // Each unit column is parsed as text into a byte and then cast to UnitEnum. Empty text
            // (from a NULL) or a number above 255 throws, and nothing checks that the number names
            // a defined member.
            st.BGUnit = (NewMSChart.Define.UnitEnum)Convert.ToByte(queryResult.Rows[0]["BGUnit"].ToString());
            st.KTUnit = (NewMSChart.Define.UnitEnum)Convert.ToByte(queryResult.Rows[0]["KTUnit"].ToString());
            st.CHOLUnit = (NewMSChart.Define.UnitEnum)Convert.ToByte(queryResult.Rows[0]["CHOLUnit"].ToString());
            st.UAUnit = (NewMSChart.Define.UnitEnum)Convert.ToByte(queryResult.Rows[0]["UAUnit"].ToString());
            st.LACUnit = (NewMSChart.Define.UnitEnum)Convert.ToByte(queryResult.Rows[0]["LacUnit"].ToString());
            st.HbUnit = (NewMSChart.Define.UnitEnum)Convert.ToByte(queryResult.Rows[0]["HbUnit"].ToString());
            st.HCTUnit = (NewMSChart.Define.UnitEnum)Convert.ToByte(queryResult.Rows[0]["HCTUnit"].ToString());
            st.TGUnit = (NewMSChart.Define.UnitEnum)Convert.ToByte(queryResult.Rows[0]["TGUnit"].ToString());
            st.BP_Unit = (NewMSChart.Define.UnitEnum)Convert.ToByte(queryResult.Rows[0]["BP_Unit"].ToString());
            // IRT_Unit and WS_Unit are not parsed but collapse to one of two enum values. IRT gets
            // 9 only for the exact text "9" and 10 for anything else, so "09" or empty text also
            // gives 10. WS gets 11 when the upper-cased text is "B", so "b" matches too, and 12
            // otherwise.
            st.IRT_Unit = (NewMSChart.Define.UnitEnum)(queryResult.Rows[0]["IRT_Unit"].ToString() == "9" ? 9 : 10);
            st.WS_Unit = (NewMSChart.Define.UnitEnum)(queryResult.Rows[0]["WS_Unit"].ToString().ToUpper() == "B" ? 11 : 12);

            //BG (ok: BGGen, AC, PC, Exercise, Fasting, BedTime, Carbs, Insulin)
            st.TG_BGGen_Lo = Convert.ToInt32(queryResult.Rows[0]["TG_BGGen_Lo"]);
            st.TG_BGGen_Hi = Convert.ToInt32(queryResult.Rows[0]["TG_BGGen_Hi"]);
            // Convert.ToInt32 on a stored real rounds to the nearest integer with ties to even, so
            // 99.5 becomes 100 and 98.5 becomes 98. A text cell, however, must already be an
            // integer string or it throws FormatException.
            st.TG_BGAC_Lo = Convert.ToInt32(queryResult.Rows[0]["TG_BGAC_Lo"]);
            st.TG_BGAC_Hi = Convert.ToInt32(queryResult.Rows[0]["TG_BGAC_Hi"]);
            st.TG_BGPC_Lo = Convert.ToInt32(queryResult.Rows[0]["TG_BGPC_Lo"]);
            st.TG_BGPC_Hi = Convert.ToInt32(queryResult.Rows[0]["TG_BGPC_Hi"]);
            st.TG_BGExercise_Lo = Convert.ToInt32(queryResult.Rows[0]["TG_BGExercise_Lo"]);
            st.TG_BGExercise_Hi = Convert.ToInt32(queryResult.Rows[0]["TG_BGExercise_Hi"]);
            st.TG_BGFast_Lo = Convert.ToInt32(queryResult.Rows[0]["TG_BGFasting_Lo"]);
            st.TG_BGFast_Hi = Convert.ToInt32(queryResult.Rows[0]["TG_BGFasting_Hi"]);
            st.TG_BGBedTime_Lo = Convert.ToInt32(queryResult.Rows[0]["TG_BGBedTime_Lo"]);
            st.TG_BGBedTime_Hi = Convert.ToInt32(queryResult.Rows[0]["TG_BGBedTime_Hi"]);
            st.TG_BGCarbs_Lo = Convert.ToInt32(queryResult.Rows[0]["TG_BGCarbs_Lo"]);
            st.TG_BGCarbs_Hi = Convert.ToInt32(queryResult.Rows[0]["TG_BGCarbs_Hi"]);
            st.TG_BGInsulin_Lo = Convert.ToInt32(queryResult.Rows[0]["TG_BGInsulin_Lo"]);
            st.TG_BGInsulin_Hi = Convert.ToInt32(queryResult.Rows[0]["TG_BGInsulin_Hi"]);

            // The _1 limits keep one decimal place through Math.Round, which rounds ties to even
            // by default. For example, 5.25 becomes 5.2, 5.35 becomes 5.4, and a stored 5.3 is
            // unchanged.
            st.TG_BGGen_Lo_1 = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["TG_BGGen_Lo_1"]), 1);
            st.TG_BGGen_Hi_1 = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["TG_BGGen_Hi_1"]), 1);
            st.TG_BGAC_Lo_1 = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["TG_BGAC_Lo_1"]), 1);
            st.TG_BGAC_Hi_1 = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["TG_BGAC_Hi_1"]), 1);
            st.TG_BGPC_Lo_1 = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["TG_BGPC_Lo_1"]), 1);
            st.TG_BGPC_Hi_1 = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["TG_BGPC_Hi_1"]), 1);
            st.TG_BGExercise_Lo_1 = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["TG_BGExercise_Lo_1"]), 1);
            st.TG_BGExercise_Hi_1 = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["TG_BGExercise_Hi_1"]), 1);
            st.TG_BGFast_Lo_1 = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["TG_BGFasting_Lo_1"]), 1);
            st.TG_BGFast_Hi_1 = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["TG_BGFasting_Hi_1"]), 1);
            st.TG_BGBedTime_Lo_1 = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["TG_BGBedTime_Lo_1"]), 1);
            st.TG_BGBedTime_Hi_1 = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["TG_BGBedTime_Hi_1"]), 1);
            st.TG_BGCarbs_Lo_1 = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["TG_BGCarbs_Lo_1"]), 1);
            st.TG_BGCarbs_Hi_1 = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["TG_BGCarbs_Hi_1"]), 1);
            st.TG_BGInsulin_Lo_1 = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["TG_BGInsulin_Lo_1"]), 1);
            st.TG_BGInsulin_Hi_1 = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["TG_BGInsulin_Hi_1"]), 1);

            //Chole (ok)
            st.TG_CHOL_Lo_1 = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["TG_CHOL_Lo_1"]), 1);
            st.TG_CHOL_Hi_1 = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["TG_CHOL_Hi_1"]), 1);

            //UA (ok)
            st.TG_UA_Lo_2 = Convert.ToInt32(Convert.ToDecimal(queryResult.Rows[0]["TG_UA_Lo_2"]));
            // These are converted to decimal before Int32 so that a value with a fractional part
            // rounds instead of failing to parse. Decimal-to-Int32 rounds ties to even, so 6.5
            // becomes 6 and 7.5 becomes 8.
            st.TG_UA_Hi_2 = Convert.ToInt32(Convert.ToDecimal(queryResult.Rows[0]["TG_UA_Hi_2"]));

            //TG (ok)
            st.TG_TG_Lo_1 = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["TG_TG_Lo_1"]), 1);
            st.TG_TG_Hi_1 = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["TG_TG_Hi_1"]), 1);

            //Hb (ok)
            st.TG_Hb_Lo_1 = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["TG_Hb_Lo_1"]), 1);
            st.TG_Hb_Hi_1 = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["TG_Hb_Hi_1"]), 1);
            st.TG_Hb_Lo_1_F = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["TG_Hb_Lo_1_F"]), 1);
            st.TG_Hb_Hi_1_F = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["TG_Hb_Hi_1_F"]), 1);

         
            //------------------------------------------------------------------------ conv FW unit

            st.TG_KT_Lo = Convert.ToDecimal(queryResult.Rows[0]["TG_KT_Lo"]);
            st.TG_KT_Hi = Convert.ToDecimal(queryResult.Rows[0]["TG_KT_Hi"]);
            // Unlike the _1 fields, the decimal limits in this block are copied without
            // Math.Round, so every stored decimal place is kept. CHOL alone is converted to an
            // integer, rounding ties to even.
            st.TG_CHOL_Lo = Convert.ToInt32(queryResult.Rows[0]["TG_CHOL_Lo"]);
            st.TG_CHOL_Hi = Convert.ToInt32(queryResult.Rows[0]["TG_CHOL_Hi"]);

            st.TG_UA_Lo = Convert.ToDecimal(queryResult.Rows[0]["TG_UA_Lo"]);
            st.TG_UA_Hi = Convert.ToDecimal(queryResult.Rows[0]["TG_UA_Hi"]);


            st.TG_Lac_Lo = Convert.ToDecimal(queryResult.Rows[0]["TG_Lac_Lo"]);
            st.TG_Lac_Hi = Convert.ToDecimal(queryResult.Rows[0]["TG_Lac_Hi"]);
            st.TG_TG_Lo = Convert.ToDecimal(queryResult.Rows[0]["TG_TG_Lo"]);
            st.TG_TG_Hi = Convert.ToDecimal(queryResult.Rows[0]["TG_TG_Hi"]);
            st.TG_Hb_Lo = Convert.ToDecimal(queryResult.Rows[0]["TG_Hb_Lo"]);
            st.TG_Hb_Hi = Convert.ToDecimal(queryResult.Rows[0]["TG_Hb_Hi"]);
            st.TG_Hb_Lo_F = Convert.ToDecimal(queryResult.Rows[0]["TG_Hb_Lo_F"]);
            st.TG_Hb_Hi_F = Convert.ToDecimal(queryResult.Rows[0]["TG_Hb_Hi_F"]);


            //------------------------------------------------------------------------

            st.TG_SBP_Hi = Convert.ToInt32(queryResult.Rows[0]["Sys_Hi"]);
            // The column names here differ from the field names: Sys_* fills TG_SBP_*, Dia_* fills
            // TG_DBP_* and PR_* fills TG_HR_*. A column rename has to be matched at this point,
            // not by searching for the field name.
            st.TG_SBP_Lo = Convert.ToInt32(queryResult.Rows[0]["Sys_Lo"]);
            st.TG_DBP_Hi = Convert.ToInt32(queryResult.Rows[0]["Dia_Hi"]);
            st.TG_DBP_Lo = Convert.ToInt32(queryResult.Rows[0]["Dia_Lo"]);
            st.TG_HR_Hi = Convert.ToInt32(queryResult.Rows[0]["PR_Hi"]);
            st.TG_HR_Lo = Convert.ToInt32(queryResult.Rows[0]["PR_Lo"]);

            // BW and the Irt limits are stored as ten times the value and divided back here. For
            // example, a stored 655 becomes 65.5 and 365 becomes 36.5. Decimal division keeps the
            // tenth exact.
            st.TG_BW_Hi = Convert.ToDecimal(queryResult.Rows[0]["BW_Hi"]) / 10;
            st.TG_BW_Lo = Convert.ToDecimal(queryResult.Rows[0]["BW_Lo"]) / 10;
            st.TG_BMI_Hi = Convert.ToInt32(queryResult.Rows[0]["BMI_Hi"]);
            st.TG_BMI_Lo = Convert.ToInt32(queryResult.Rows[0]["BMI_Lo"]);

            st.TG_IRT_GEN_Hi = Convert.ToDecimal(queryResult.Rows[0]["Irt_Hi"]) / 10;
            st.TG_IRT_GEN_Lo = Convert.ToDecimal(queryResult.Rows[0]["Irt_Lo"]) / 10;
            st.TG_IRT_Ear_Hi = Convert.ToDecimal(queryResult.Rows[0]["Irt_Ear_Hi"]) / 10;
            st.TG_IRT_Ear_Lo = Convert.ToDecimal(queryResult.Rows[0]["Irt_Ear_Lo"]) / 10;
            st.TG_IRT_Child_Hi = Convert.ToDecimal(queryResult.Rows[0]["Irt_Children_Hi"]) / 10;
            st.TG_IRT_Child_Lo = Convert.ToDecimal(queryResult.Rows[0]["Irt_Children_Lo"]) / 10;


            // Only TG_O2_Lo is filled, from the single SPO2_target column; no matching Hi limit is
            // read here.
            st.TG_O2_Lo = Convert.ToInt32(queryResult.Rows[0]["SPO2_target"]);

            // The _1 pressure limits are rounded to whole numbers but kept as decimals, again with
            // ties to even, so 120.5 becomes 120 and 121.5 becomes 122. The BW and Irt _1 limits
            // below use the same divide-by-ten scaling as their unsuffixed versions and are not
            // rounded.
            st.TG_SBP_Hi_1 = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["Sys_Hi_1"]), 0);
            st.TG_SBP_Lo_1 = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["Sys_Lo_1"]), 0);
            st.TG_DBP_Hi_1 = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["Dia_Hi_1"]), 0);
            st.TG_DBP_Lo_1 = Math.Round(Convert.ToDecimal(queryResult.Rows[0]["Dia_Lo_1"]), 0);
            st.TG_BW_Hi_1 = Convert.ToDecimal(queryResult.Rows[0]["BW_Hi_1"]) / 10;
            st.TG_BW_Lo_1 = Convert.ToDecimal(queryResult.Rows[0]["BW_Lo_1"]) / 10;

            st.TG_IRT_GEN_Hi_1 = Convert.ToDecimal(queryResult.Rows[0]["Irt_Hi_1"])/10;
            st.TG_IRT_GEN_Lo_1 = Convert.ToDecimal(queryResult.Rows[0]["Irt_Lo_1"])/10;
            st.TG_IRT_Ear_Hi_1 = Convert.ToDecimal(queryResult.Rows[0]["Irt_Ear_Hi_1"])/10;
            st.TG_IRT_Ear_Lo_1 = Convert.ToDecimal(queryResult.Rows[0]["Irt_Ear_Lo_1"])/10;
            st.TG_IRT_Child_Hi_1 = Convert.ToDecimal(queryResult.Rows[0]["Irt_Children_Hi_1"])/10;
            st.TG_IRT_Child_Lo_1 = Convert.ToDecimal(queryResult.Rows[0]["Irt_Children_Lo_1"])/10;

            //IP
            st.B_MaxDose = Convert.ToSingle(queryResult.Rows[0]["B_MaxDose"]);
            // These float fields come from Convert.ToSingle, which narrows a stored double to
            // float precision. B_BGTarget is an integer and rounds like the other Int32
            // conversions.
            st.B_DIA = Convert.ToSingle(queryResult.Rows[0]["B_DIA"]);
            st.B_ISF = Convert.ToSingle(queryResult.Rows[0]["B_ISF"]);
            st.B_ICR = Convert.ToSingle(queryResult.Rows[0]["B_ICR"]);
            st.B_BGTarget = Convert.ToInt32(queryResult.Rows[0]["B_BGTarget"]);

            // IsExistUserPic is read as an int rather than a bool. UserPicExName is kept as raw
            // text, which is empty when the column is NULL.
            st.userIcon = Convert.ToInt32(queryResult.Rows[0]["IsExistUserPic"]);
            st.sIconFormat = queryResult.Rows[0]["UserPicExName"].ToString();

            // Loading a profile overwrites the BP, BW and Irt unit entries in
            // Properties.Settings.Default with this user's choices, so the most recently loaded
            // profile decides them. No Save call is made in this method.
            Properties.Settings.Default.BP_Unit = (byte)st.BP_Unit;
            Properties.Settings.Default.BW_Unit = (byte)st.WS_Unit;
            Properties.Settings.Default.Irt_Unit = (byte)st.IRT_Unit;

            return st;
        }

        //User Connect
        internal stUserConnect getUserConnect(int sUserNo)
        {
            // Returns the connection setting for one user, reading only the first row, or null
            // when the user has none.
            string strSQLComm = "SELECT * FROM UserConnect where UserNo = @userNo";
            DataTable queryResult = new DataTable();
            using (SQLiteCommand cmm = new SQLiteCommand(strSQLComm, SQL_Connection))
            {
                cmm.Parameters.AddWithValue("@userNo", sUserNo);
                using (SQLiteDataAdapter sda = new SQLiteDataAdapter(cmm))
                {
                    sda.Fill(queryResult);
                }
            }

            if (queryResult == null || queryResult.Rows.Count < 1) return null;

            stUserConnect st = new stUserConnect();
            st.UserNo = Convert.ToInt32(queryResult.Rows[0]["UserNo"].ToString());
            // Enum.Parse accepts either a member name or its numeric text, so the integer string
            // written by setUserConnect parses back. Empty text or an unknown name throws
            // ArgumentException, while an undefined number is accepted as it is.
            st.ConWay = (ConWay_Status)Enum.Parse(typeof(ConWay_Status), queryResult.Rows[0]["ConWay"].ToString());
            st.ConNote = queryResult.Rows[0]["ConNote"].ToString();

            return st;
        }

        /// <summary>
        /// Upserts the UserConnect row for stUC.UserNo, using getUserConnect to choose between
        /// INSERT and UPDATE. That lookup runs outside any try, so its exceptions propagate, for
        /// example one from an unparsable stored ConWay. ConNote must be non-null, because its
        /// ToString call also runs before the try block.
        /// </summary>
        internal bool setUserConnect(stUserConnect stUC)
        {
            int i = -1;
            stUserConnect st = getUserConnect(stUC.UserNo);
            string strSQLComm = string.Empty;
            if (st == null)
            {
                // ConWay is stored as its integer value in text form, which Enum.Parse in
                // getUserConnect reads back.
                strSQLComm = "Insert into UserConnect (UserNo,  ConWay,  ConNote " + " )  values( @Value1, @Value2, @Value3 " + " )";
                using (SQLiteCommand cmm = new SQLiteCommand(strSQLComm, SQL_Connection))
                {
                    cmm.Parameters.AddWithValue("@Value1", stUC.UserNo.ToString());
                    cmm.Parameters.AddWithValue("@Value2", ((int)stUC.ConWay).ToString());
                    cmm.Parameters.AddWithValue("@Value3", stUC.ConNote.ToString());

                    try
                    {
                        i = cmm.ExecuteNonQuery();
                    }
                    catch (Exception)
                    {
                        i = -1;
                    }
                }
            }
            else
            {
                //update
                strSQLComm = "Update UserConnect set ConWay = @conWay, ConNote = @conNote where UserNo= @userNo";
                using (SQLiteCommand cmm = new SQLiteCommand(strSQLComm, SQL_Connection))
                {
                    cmm.Parameters.AddWithValue("@conWay", ((int)stUC.ConWay).ToString());
                    cmm.Parameters.AddWithValue("@conNote", stUC.ConNote.ToString());
                    cmm.Parameters.AddWithValue("@userNo", stUC.UserNo);

                    try
                    {
                        i = cmm.ExecuteNonQuery();
                    }
                    catch (Exception)
                    {
                        i = -1;
                    }
                }
            }

            // ExecuteNonQuery returns the number of affected rows. An UPDATE that matched nothing
            // gives 0 and the exception path leaves -1, and both make the method return false.
            if (i >= 1)
                return true;
            return false;
        }


        //Support Data
        internal List<stSupportMeter> getSupportMeter()
        {
            // Lists every supported meter and returns an empty list, never null, when the table
            // has no rows. A UserNum that is not an integer string throws FormatException.
            List<stSupportMeter> sMeterList = new List<stSupportMeter>();

            string strSQLComm = "SELECT * FROM SupportMeter ";

            DataTable queryT = GetDataTable(strSQLComm);

            if (queryT == null || queryT.Rows.Count < 1) return sMeterList;

            foreach (DataRow sRow in queryT.Rows)
            {
                stSupportMeter td = new stSupportMeter();
                td.sMeterID = sRow["MeterID"].ToString();
                td.sMeterName = sRow["MeterName"].ToString();
                td.iUserNum = Convert.ToInt32(sRow["UserNum"].ToString());

                sMeterList.Add(td);
            }

            return sMeterList;
        }

        //個人Client連接過的Meter
        internal List<string[]> getMeterMapping(string sUserNo)
        {
            // Builds display rows for the meters this user has linked, in the order the query
            // returns them, and returns null rather than an empty list when there are none. Each
            // entry is a four-string array: the meter name, the MainForm.rm text for U_SN followed
            // by the full serial in parentheses, the stored date and the stored time. A mapping
            // whose serial matches no supported meter is left out, so the list can be shorter than
            // the mapping rows.
            DataTable queryT = new DataTable();
            using (SQLiteCommand cmm = new SQLiteCommand("SELECT * FROM MeterMapping where UserNo = @userNo", SQL_Connection))
            {
                cmm.Parameters.AddWithValue("@userNo",sUserNo);
                using (SQLiteDataAdapter sda = new SQLiteDataAdapter(cmm))
                {
                    sda.Fill(queryT);
                }
            }

            if (queryT == null || queryT.Rows.Count < 1)
                return null;

            DataTable querySupportMS = GetDataTable("SELECT * FROM SupportMeter ");

            List<string[]> retList = new List<string[]>();
            foreach (DataRow queryRow in queryT.Rows)
            {
                // Every meterSN must have at least five characters with a digit in the fifth
                // position. A shorter serial makes Substring throw ArgumentOutOfRangeException,
                // and a non-digit makes Convert.ToInt32 throw FormatException.
                string sMeterSN = queryRow["meterSN"].ToString().Substring(0, 4);

                // The fifth digit becomes a letter by adding 64 to it and converting to a char:
                // digit 1 gives 65, 'A', and digit 3 gives 67, 'C'. A serial starting ABCD3
                // therefore yields the key ABCDC, and digit 0 yields '@'.
                string sMeterSN1 = sMeterSN + Convert.ToChar(Convert.ToInt32(queryRow["meterSN"].ToString().Substring(4, 1)) + 64);

                bool isSearch = false;
                // The first pass looks for an exact five-character MeterID, and the first hit
                // wins. MeterID is upper-cased before comparing, so lower-case IDs in the table
                // still match.
                foreach (DataRow sRow in querySupportMS.Rows)
                {
                    if (sMeterSN1 == sRow["MeterID"].ToString().ToUpper())
                    {
                        string[] mInfo = new string[4];
                        mInfo[0] = sRow["MeterName"].ToString();
                        mInfo[1] = "(" + MainForm.rm.GetString("U_SN") + ":" + queryRow["meterSN"].ToString() + ")";
                        mInfo[2] = queryRow["mDate"].ToString();
                        mInfo[3] = queryRow["mTime"].ToString();

                        retList.Add(mInfo);

                        isSearch = true;
                        break;
                    }
                }

                // A five-character match takes priority. Only a serial without one reaches the
                // four-character search below, so each mapping row adds at most one entry.
                if (isSearch)
                    continue;

                // The fallback pass compares the first four serial characters with MeterIDs
                // exactly four characters long. This comparison is case-sensitive, unlike the
                // first pass.
                foreach (DataRow sRow in querySupportMS.Rows)
                {
                    if (sRow["MeterID"].ToString().Length == 4)
                    {
                        if (sMeterSN == sRow["MeterID"].ToString())
                        {
                            string[] mInfo = new string[4];
                            mInfo[0] = sRow["MeterName"].ToString();
                            mInfo[1] = "(" + MainForm.rm.GetString("U_SN") + ":" + queryRow["meterSN"].ToString() + ")";
                            mInfo[2] = queryRow["mDate"].ToString();
                            mInfo[3] = queryRow["mTime"].ToString();

                            retList.Add(mInfo);
                            break;
                        }
                    }
                }

            }

            return retList;
        }

        /// <summary>
        /// Loads the mapping for one serial and user pair, or null when there is none. The five
        /// raw-byte columns are cast straight to byte[], so a NULL in any of them throws
        /// InvalidCastException. setMeterMapping writes empty arrays instead of nulls for four of
        /// those five columns.
        /// </summary>
        internal stMeterMapping getMeterMapping(string sMeterSN, int sUserNo)
        {
            string strSQLComm = "SELECT * FROM MeterMapping where meterSN = @meterSN and UserNo = @userNo";
            DataTable queryResult = new DataTable();
            using (SQLiteCommand cmm = new SQLiteCommand(strSQLComm, SQL_Connection))
            {
                cmm.Parameters.AddWithValue("@meterSN", sMeterSN);
                cmm.Parameters.AddWithValue("@userNo", sUserNo);
                using (SQLiteDataAdapter sda = new SQLiteDataAdapter(cmm))
                {
                    sda.Fill(queryResult);
                }
            }

            if (queryResult == null || queryResult.Rows.Count < 1)
                return null;


            stMeterMapping st = new stMeterMapping();
            st.meterSN = queryResult.Rows[0]["meterSN"].ToString();
            st.UserNo = Convert.ToInt32(queryResult.Rows[0]["UserNo"].ToString());
            st.lastRawByte = (byte[])queryResult.Rows[0]["lastRawByte"];
            st.lastRawByte2 = (byte[])queryResult.Rows[0]["lastRawByte2"];
            st.lastRawByte3 = (byte[])queryResult.Rows[0]["lastRawByte3"];
            st.lastRawByte4 = (byte[])queryResult.Rows[0]["lastRawByte4"];
            st.lastRawByteLong = (byte[])queryResult.Rows[0]["lastRawByteLong"];
            st.Users = queryResult.Rows[0]["Users"].ToString();

            // oneRec must be integer text; empty text from a NULL throws FormatException.
            st.oneRec = Convert.ToInt32(queryResult.Rows[0]["oneRec"].ToString());
            st.isSupportMPUnit = Convert_Support_Status(queryResult.Rows[0]["isSupportMPUnit"].ToString());
            st.isSupportDTExpression = Convert_Support_Status(queryResult.Rows[0]["isSupportDTExpression"].ToString());
            st.isSupportTargetRange = Convert_Support_Status(queryResult.Rows[0]["isSupportTargetRange"].ToString());
            st.sDate = queryResult.Rows[0]["mDate"].ToString();
            st.sTime = queryResult.Rows[0]["mTime"].ToString();

            return st;
        }

        /// <summary>
        /// Maps stored text to Support_Status without regard to case. "true" gives Support, "false"
        /// gives No_Support, and anything else, including the empty text of a NULL, gives Unread.
        /// </summary>
        private Support_Status Convert_Support_Status(string p)
        {
            if (p.ToUpper() == "TRUE")
            {
                return Support_Status.Support;
            }
            else if (p.ToUpper() == "FALSE")
            {
                return Support_Status.No_Support;
            }
            else
                return Support_Status.Unread;

        }

        private bool setMeterMapping(stMeterMapping _stMeterMapping)
        {
            int i = -1;
            stMeterMapping st = getMeterMapping(_stMeterMapping.meterSN, _stMeterMapping.UserNo);
            string strSQLComm = string.Empty;
            if (st == null)
            {
                strSQLComm = "Insert into MeterMapping (meterSN ,UserNo ,lastRawByte ,oneRec ,isSupportMPUnit ,isSupportDTExpression ,isSupportTargetRange ,mDate ,mTime ,lastRawByte2 ,lastRawByte3 ,lastRawByte4 ,lastRawByteLong ,Users " + " )  values( @Value1, @Value2, @Value3, @Value4, @Value5, @Value6, @Value7, @Value8, @Value9, @Value10, @Value11, @Value12, @Value13, @Value14 " + " )";
            }
            else
            {
                //update
                strSQLComm = "Update MeterMapping set  lastRawByte = @Value3 , oneRec = @Value4 , isSupportMPUnit = @Value5 , isSupportDTExpression = @Value6 , isSupportTargetRange = @Value7 , mDate = @Value8 , mTime = @Value9 ,lastRawByte2 = @Value10 ,lastRawByte3 = @Value11 ,lastRawByte4 = @Value12 ,lastRawByteLong = @Value13 ,Users = @Value14  where meterSN = @Value1  and UserNo = @Value2 ";
            }

            // Null optional byte arrays are replaced with empty ones so that their Length can size
            // the binary parameters. lastRawByte gets no such default and must be non-null, or its
            // Length throws NullReferenceException.
            if (_stMeterMapping.lastRawByte2 == null) _stMeterMapping.lastRawByte2 = new byte[0];
            if (_stMeterMapping.lastRawByte3 == null) _stMeterMapping.lastRawByte3 = new byte[0];
            if (_stMeterMapping.lastRawByte4 == null) _stMeterMapping.lastRawByte4 = new byte[0];
            if (_stMeterMapping.lastRawByteLong == null) _stMeterMapping.lastRawByteLong = new byte[0];

            using (SQLiteCommand cmm = new SQLiteCommand(strSQLComm, SQL_Connection))
            {
                cmm.Parameters.AddWithValue("@Value1", _stMeterMapping.meterSN.ToString());
                cmm.Parameters.AddWithValue("@Value2", _stMeterMapping.UserNo.ToString());
                cmm.Parameters.Add("@Value3", DbType.Binary, _stMeterMapping.lastRawByte.Length);
                cmm.Parameters["@Value3"].Value = _stMeterMapping.lastRawByte;
                cmm.Parameters.AddWithValue("@Value4", _stMeterMapping.oneRec.ToString());
                // The Support_Status values go through Convert.ToBoolean, which converts an enum
                // by its underlying integer: zero becomes false and any other value becomes true.
                cmm.Parameters.AddWithValue("@Value5", Convert.ToBoolean(_stMeterMapping.isSupportMPUnit));
                cmm.Parameters.AddWithValue("@Value6", Convert.ToBoolean(_stMeterMapping.isSupportDTExpression));
                cmm.Parameters.AddWithValue("@Value7", Convert.ToBoolean(_stMeterMapping.isSupportTargetRange));
                // The stored date and time are always the moment of this call, not values from the
                // argument. The date is a four-digit year, two-digit month and two-digit day
                // joined by dots, and the time is 24-hour hours, minutes and seconds joined by
                // colons. The caller's sDate and sTime are overwritten with the same strings.
                DateTime csTime = DateTime.Now;
                _stMeterMapping.sDate = csTime.Year.ToString("0000") + "." + csTime.Month.ToString("00") + "." + csTime.Day.ToString("00");
                _stMeterMapping.sTime = csTime.Hour.ToString("00") + ":" + csTime.Minute.ToString("00") + ":" + csTime.Second.ToString("00");
                cmm.Parameters.AddWithValue("@Value8", _stMeterMapping.sDate);
                cmm.Parameters.AddWithValue("@Value9", _stMeterMapping.sTime);
                cmm.Parameters.Add("@Value10", DbType.Binary, _stMeterMapping.lastRawByte2.Length);
                cmm.Parameters["@Value10"].Value = _stMeterMapping.lastRawByte2;
                cmm.Parameters.Add("@Value11", DbType.Binary, _stMeterMapping.lastRawByte3.Length);
                cmm.Parameters["@Value11"].Value = _stMeterMapping.lastRawByte3;
                cmm.Parameters.Add("@Value12", DbType.Binary, _stMeterMapping.lastRawByte4.Length);
                cmm.Parameters["@Value12"].Value = _stMeterMapping.lastRawByte4;
                cmm.Parameters.Add("@Value13", DbType.Binary, _stMeterMapping.lastRawByteLong.Length);
                cmm.Parameters["@Value13"].Value = _stMeterMapping.lastRawByteLong;
                cmm.Parameters.AddWithValue("@Value14", _stMeterMapping.Users);

                try
                {
                    i = cmm.ExecuteNonQuery();

                }
                catch (Exception)
                {
                    i = -1;
                }
            }

            // An UPDATE that matches no row gives 0 and a failed execution gives -1, and both
            // return false.
            if (i >= 1)
                return true;
            return false;
        }


        // 记录

        //获取最近的记录
        internal stMRecords getLastRecord(string sUserNo)
        {
            // Returns the newest record for the user that has LastImport '1' and Para1Type '0', or
            // null. The thread culture is English during the read and is set to MainForm.APPLang
            // again on both return paths, so any new return added here must reset it too.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en", true);

            // Ordering uses the mDate and mTime text, so the first row is the newest only when
            // both columns use fixed-width, zero-padded formats that sort chronologically as
            // strings.
            string strSQLComm = "SELECT * FROM MRecords where LastImport = '1' and Para1Type = '0' and UserNo = @userNo order by mDate desc, mTime desc";
            DataTable queryResult = new DataTable();
            using (SQLiteCommand cmm = new SQLiteCommand(strSQLComm, SQL_Connection))
            {
                cmm.Parameters.AddWithValue("@userNo", sUserNo);
                using (SQLiteDataAdapter sda = new SQLiteDataAdapter(cmm))
                {
                    sda.Fill(queryResult);
                }
            }

            if (queryResult == null || queryResult.Rows.Count < 1)
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(MainForm.APPLang, true);
                return null;
            }

            stMRecords st = new stMRecords();
            st.UserNo = Convert.ToInt32(queryResult.Rows[0]["UserNo"].ToString());
            st.mDate = queryResult.Rows[0]["mDate"].ToString();
            st.mTime = queryResult.Rows[0]["mTime"].ToString();
            st.InsulinAmount = queryResult.Rows[0]["InsulinAmount"].ToString();
            // Para1Type is parsed as hexadecimal. The query keeps only rows whose Para1Type is
            // '0', so the result here comes out as 0.
            st.iPara1Type = Convert.ToInt32(queryResult.Rows[0]["Para1Type"].ToString(), 16);
            st.Para1Value = queryResult.Rows[0]["Para1Value"].ToString();

            Thread.CurrentThread.CurrentCulture = new CultureInfo(MainForm.APPLang, true);
            return st;

        }
    }


}
