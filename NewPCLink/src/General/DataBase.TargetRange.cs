/*
 * Saves a user's target ranges into the UserProfile table of a SQLite database, using two parallel
 * UPDATE methods that each address rows by UserNo. Callers pass the BG, ketone, cholesterol, UA,
 * lactate, TG and Hb bounds and unit codes as separate arguments. The remaining ranges arrive as a
 * list of TargetRange2Data entries, each picked out by its Type. Each method splices gender- and
 * language-dependent column fragments into a fixed SQL string, binds named parameters and runs the
 * command on the class's SQL_Connection. setUserProfile_TargetRange writes the base columns and
 * setUserProfile_transTargetRange writes mostly suffixed ones, but both write the same ketone,
 * lactate and unit columns, so the later call decides those.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Windows.Forms;
using NewMSChart;
using NewPCLink.Setting;

namespace NewPCLink.General
{
    public partial class DataBase
    {
        /// <summary>
        /// Updates the UserProfile rows whose UserNo equals sUserNo and returns true when the
        /// UPDATE changed at least one row. Plain arguments are bound as given. For the list-based
        /// ranges, Value1 is bound as the low bound and Value2 as the high bound, and several of
        /// these are scaled by 10 before storage. The method returns false when no row matches or
        /// execution throws. Exceptions raised while the parameters are being built are not caught.
        /// </summary>
        internal bool setUserProfile_TargetRange(string sUserNo, int Gen_Hi, int Gen_Lo, int AC_Hi, int AC_Lo, int PC_Hi, int PC_Lo, int Ex_Hi, int Ex_Lo, int F_Hi, int F_Lo, int Bed_Hi, int Bed_Lo,
            decimal Ketone_Hi, decimal Ketone_Lo, int Chole_Hi, int Chole_Lo, decimal UA_Hi, decimal UA_Lo, decimal Lactate_Hi, decimal Lactate_Lo, decimal TG_Hi, decimal TG_Lo, int BG_Unit,
            int KT_Unit, int CHOL_Unit, int UA_Unit, int Lac_Unit, int TG_Unit, decimal Hb_Hi, decimal Hb_Lo, int Hb_Unit, eGender Gender, List<TargetRange2Data> healthDataList)
        {
            // -1 stands for failure until ExecuteNonQuery overwrites it with the affected-row
            // count; an exception resets it to -1.
            int result = -1;
            string query = string.Empty;
            string gender = string.Empty;

            // Only one pair of Hb columns is written per call: Male goes to TG_Hb_Lo/Hi and any
            // other eGender value goes to the _F columns. Both fragments reuse @Value30 and
            // @Value31, so the Hb_Lo and Hb_Hi bindings below serve either branch.
            if (Gender == eGender.Male)
                gender = ", TG_Hb_Lo = @Value30 , TG_Hb_Hi = @Value31 ";
            else
                gender = ", TG_Hb_Lo_F = @Value30 , TG_Hb_Hi_F = @Value31 ";

            string lang = string.Empty;
            // The language decides which columns receive @Value8 to @Value13. For "fi", the Ex
            // pair lands in TG_BGFasting, F in TG_BGCarbs and Bed in TG_BGInsulin. For any other
            // language they go to TG_BGExercise, TG_BGFasting and TG_BGBedTime. The comparison is
            // exact and case-sensitive, so "FI" takes the else branch.
            if (MainForm.APPLang == "fi")
                lang = ", TG_BGFasting_Lo = @Value8 , TG_BGFasting_Hi = @Value9 , TG_BGCarbs_Lo = @Value10 , TG_BGCarbs_Hi = @Value11 , TG_BGInsulin_Lo = @Value12 , TG_BGInsulin_Hi = @Value13 ";
            else
                lang = ", TG_BGExercise_Lo = @Value8 , TG_BGExercise_Hi = @Value9 , TG_BGFasting_Lo = @Value10 , TG_BGFasting_Hi = @Value11 , TG_BGBedTime_Lo = @Value12 , TG_BGBedTime_Hi = @Value13 ";

            // Every placeholder in the assembled string needs a matching named parameter below.
            // The spliced fragments start with a comma so that each one follows the previous
            // assignment. The where clause is the only filter, so every row sharing this UserNo is
            // updated.
            query = "Update UserProfile set " +
                " TG_BGGen_Lo = @Value2 " +
                ", TG_BGGen_Hi = @Value3 " +
                ", TG_BGAC_Lo = @Value4 " +
                ", TG_BGAC_Hi = @Value5 " +
                ", TG_BGPC_Lo = @Value6 " +
                ", TG_BGPC_Hi = @Value7 " +
                lang +
                ", TG_KT_Lo = @Value14 " +
                ", TG_KT_Hi = @Value15 " +
                ", TG_CHOL_Lo = @Value16 " +
                ", TG_CHOL_Hi = @Value17 " +
                ", TG_UA_Lo = @Value18 " +
                ", TG_UA_Hi = @Value19 " +
                ", TG_Lac_Lo = @Value20 " +
                ", TG_Lac_Hi = @Value21 " +
                ", TG_TG_Lo = @Value22 " +
                ", TG_TG_Hi = @Value23 " +
                ", BGUnit = @Value24 " +
                ", KTUnit = @Value25 " +
                ", CHOLUnit = @Value26 " +
                ", UAUnit = @Value27 " +
                ", LacUnit = @Value28 " +
                ", TGUnit = @Value29 " +
                 gender +
                ", HbUnit = @Value32 " +
                ",Sys_Hi = @Value33 " +
                ",Sys_Lo = @Value34 " +
                ",Dia_Hi = @Value35 " +
                ",Dia_Lo = @Value36 " +
                ",PR_Hi  = @Value37 " +
                ",PR_Lo  = @Value38 " +
                ",BW_Hi  = @Value39 " +
                ",BW_Lo  = @Value40 " +
                ",BMI_Hi = @Value41 " +
                ",BMI_Lo = @Value42 " +
                ",Irt_Hi = @Value43 " +
                ",Irt_Lo = @Value44 " +
                ",SPO2_target = @Value45 " +
                ",BP_Unit = @Value46 " +
                ",IRT_Unit = @Value47 " +
                ",WS_Unit = @Value48 " +
                ",Irt_Ear_Hi = @Value49 " +
                ",Irt_Ear_Lo = @Value50 " +
                ",Irt_Children_Hi = @Value51 " +
                ",Irt_Children_Lo = @Value52 " +
                " where UserNo = @Value1 ";

            // The command is disposed at the end of this block, but the connection is neither
            // opened nor closed here. If the connection is not already open, execution throws and
            // the method returns false.
            using (SQLiteCommand query_command = new SQLiteCommand(query, SQL_Connection))
            {
                // Parameters are matched by name, not by position, so the order of these calls
                // does not matter. Each Lo argument binds to the lower-numbered placeholder of its
                // pair, e.g. Gen_Lo to @Value2 and Gen_Hi to @Value3.
                query_command.Parameters.AddWithValue("@Value1", sUserNo);
                query_command.Parameters.AddWithValue("@Value2", Gen_Lo);
                query_command.Parameters.AddWithValue("@Value3", Gen_Hi);
                query_command.Parameters.AddWithValue("@Value4", AC_Lo);
                query_command.Parameters.AddWithValue("@Value5", AC_Hi);
                query_command.Parameters.AddWithValue("@Value6", PC_Lo);
                query_command.Parameters.AddWithValue("@Value7", PC_Hi);
                // Ex, F and Bed always bind to @Value8 through @Value13; only the target columns
                // change with the language fragment built above.
                query_command.Parameters.AddWithValue("@Value8", Ex_Lo);
                query_command.Parameters.AddWithValue("@Value9", Ex_Hi);
                query_command.Parameters.AddWithValue("@Value10", F_Lo);
                query_command.Parameters.AddWithValue("@Value11", F_Hi);
                query_command.Parameters.AddWithValue("@Value12", Bed_Lo);
                query_command.Parameters.AddWithValue("@Value13", Bed_Hi);
                query_command.Parameters.AddWithValue("@Value14", Ketone_Lo);
                query_command.Parameters.AddWithValue("@Value15", Ketone_Hi);
                query_command.Parameters.AddWithValue("@Value16", Chole_Lo);
                query_command.Parameters.AddWithValue("@Value17", Chole_Hi);
                query_command.Parameters.AddWithValue("@Value18", UA_Lo);
                query_command.Parameters.AddWithValue("@Value19", UA_Hi);
                query_command.Parameters.AddWithValue("@Value20", Lactate_Lo);
                query_command.Parameters.AddWithValue("@Value21", Lactate_Hi);
                query_command.Parameters.AddWithValue("@Value22", TG_Lo);
                query_command.Parameters.AddWithValue("@Value23", TG_Hi);
                query_command.Parameters.AddWithValue("@Value24", BG_Unit);
                query_command.Parameters.AddWithValue("@Value25", KT_Unit);
                query_command.Parameters.AddWithValue("@Value26", CHOL_Unit);
                query_command.Parameters.AddWithValue("@Value27", UA_Unit);
                query_command.Parameters.AddWithValue("@Value28", Lac_Unit);
                query_command.Parameters.AddWithValue("@Value29", TG_Unit);
                query_command.Parameters.AddWithValue("@Value30", Hb_Lo);
                query_command.Parameters.AddWithValue("@Value31", Hb_Hi);
                query_command.Parameters.AddWithValue("@Value32", Hb_Unit);

                // eTargetRange2
                query_command.Parameters.AddWithValue("@Value33", healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.Systolic).Value2);
                // Each list-based range is looked up with FirstOrDefault by its Type, and the
                // search is repeated separately for the high and the low bound. If a Type appears
                // more than once, only its first entry counts. These lookups run before the try
                // block, so an exception here reaches the caller instead of producing false.
                query_command.Parameters.AddWithValue("@Value34", healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.Systolic).Value1);
                query_command.Parameters.AddWithValue("@Value35", healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.Diastolic).Value2);
                query_command.Parameters.AddWithValue("@Value36", healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.Diastolic).Value1);
                query_command.Parameters.AddWithValue("@Value37", healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.PulseRate).Value2);
                query_command.Parameters.AddWithValue("@Value38", healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.PulseRate).Value1);
                // BodyWeight, and below it GEN, Ear and Children, are converted to decimal and
                // stored as ten times the entered value, e.g. 65.5 becomes 655.
                query_command.Parameters.AddWithValue("@Value39", Convert.ToDecimal(healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.BodyWeight).Value2) * 10);
                query_command.Parameters.AddWithValue("@Value40", Convert.ToDecimal(healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.BodyWeight).Value1) * 10);
                query_command.Parameters.AddWithValue("@Value41", healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.BMI).Value2);
                query_command.Parameters.AddWithValue("@Value42", healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.BMI).Value1);
                query_command.Parameters.AddWithValue("@Value43", Convert.ToDecimal(healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.GEN).Value2) * 10);
                query_command.Parameters.AddWithValue("@Value44", Convert.ToDecimal(healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.GEN).Value1) * 10);
                // SPO2 has a single target column, filled from Value1; the entry's Value2 is not
                // written.
                query_command.Parameters.AddWithValue("@Value45", healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.SPO2).Value1);
                // Unit codes are stored as lowercase, unpadded hex text: Convert.ToByte followed
                // by ToString("x") turns 10 into "a" and 5 into "5". Convert.ToByte throws when
                // the unit value is outside 0 to 255. BP_Unit comes from the Systolic entry,
                // IRT_Unit from Ear and WS_Unit from BodyWeight.
                query_command.Parameters.AddWithValue("@Value46", Convert.ToByte(healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.Systolic).UnitValue).ToString("x"));
                query_command.Parameters.AddWithValue("@Value47", Convert.ToByte(healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.Ear).UnitValue).ToString("x"));
                query_command.Parameters.AddWithValue("@Value48", Convert.ToByte(healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.BodyWeight).UnitValue).ToString("x"));
                query_command.Parameters.AddWithValue("@Value49", Convert.ToDecimal(healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.Ear).Value2) * 10);
                query_command.Parameters.AddWithValue("@Value50", Convert.ToDecimal(healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.Ear).Value1) * 10);
                query_command.Parameters.AddWithValue("@Value51", Convert.ToDecimal(healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.Children).Value2) * 10);
                query_command.Parameters.AddWithValue("@Value52", Convert.ToDecimal(healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.Children).Value1) * 10);
                
                // Only execution is guarded. ExecuteNonQuery returns the number of rows changed,
                // which is 0 when no row has this UserNo.
                try
                {
                    result = query_command.ExecuteNonQuery();
                }
                catch (Exception EE)
                {
                    // Any SQLite or connection error is absorbed here and reported to the caller
                    // as false; the exception object itself is not used.
                    result = -1;
                }
            }

            // ok
            if (result >= 1) 
                return true;
            // error
            else 
                return false;
        }

        /// <summary>
        /// Follows the same pattern as setUserProfile_TargetRange but writes the _1-suffixed
        /// columns (TG_UA_Lo_2/Hi_2 for UA). It takes most bounds as decimal and UA as int. TG_KT,
        /// TG_Lac, HbUnit and all unit columns are the same columns the other method writes, so
        /// whichever method runs later determines them. List-based ranges come from Value3 (low)
        /// and Value4 (high). Pulse rate, BMI and SPO2 are not written here.
        /// </summary>
        internal bool setUserProfile_transTargetRange(string sUserNo, decimal Gen_Hi, decimal Gen_Lo, decimal AC_Hi, decimal AC_Lo, decimal PC_Hi, decimal PC_Lo, decimal Ex_Hi, decimal Ex_Lo, decimal F_Hi, decimal F_Lo, decimal Bed_Hi, decimal Bed_Lo,
           decimal Ketone_Hi, decimal Ketone_Lo, decimal Chole_Hi, decimal Chole_Lo, int UA_Hi, int UA_Lo, decimal Lactate_Hi, decimal Lactate_Lo, decimal TG_Hi, decimal TG_Lo, int BG_Unit,
           int KT_Unit, int CHOL_Unit, int UA_Unit, int Lac_Unit, int TG_Unit, decimal Hb_Hi, decimal Hb_Lo, int Hb_Unit, eGender Gender, List<TargetRange2Data> healthDataList)
        {
            int result = -1;
            string query = string.Empty;
            string gender = string.Empty;

            // Male selects the TG_Hb_*_1 columns and any other gender the *_1_F columns; both
            // fragments are bound from @Value30/@Value31.
            if (Gender == eGender.Male)
                gender = ", TG_Hb_Lo_1 = @Value30 , TG_Hb_Hi_1 = @Value31 ";
            else
                gender = ", TG_Hb_Lo_1_F = @Value30 , TG_Hb_Hi_1_F = @Value31 ";

            string lang = string.Empty;
            // In this method the "fi" branch sends the Ex pair to TG_BGExercise_1, F to
            // TG_BGCarbs_1 and Bed to TG_BGInsulin_1. Other languages use Exercise_1, Fasting_1
            // and BedTime_1. This mapping differs from the other method, where "fi" sends the Ex
            // pair to a fasting column.
            if (MainForm.APPLang == "fi")
                lang = ", TG_BGExercise_Lo_1 = @Value8 , TG_BGExercise_Hi_1 = @Value9 , TG_BGCarbs_Lo_1 = @Value10 , TG_BGCarbs_Hi_1 = @Value11 , TG_BGInsulin_Lo_1 = @Value12 , TG_BGInsulin_Hi_1 = @Value13 ";
            else
                lang = ", TG_BGExercise_Lo_1 = @Value8 , TG_BGExercise_Hi_1 = @Value9 , TG_BGFasting_Lo_1 = @Value10 , TG_BGFasting_Hi_1 = @Value11 , TG_BGBedTime_Lo_1 = @Value12 , TG_BGBedTime_Hi_1 = @Value13 ";

            // From @Value37 onward the numbering differs from the other method because pulse rate,
            // BMI and SPO2 are absent. Here @Value37/38 carry body weight, not pulse rate, and the
            // unit codes sit at @Value41 to @Value43.
            query = "Update UserProfile set " +
            " TG_BGGen_Lo_1 = @Value2 " +
            ", TG_BGGen_Hi_1 = @Value3 " +
            ", TG_BGAC_Lo_1 = @Value4 " +
            ", TG_BGAC_Hi_1 = @Value5 " +
            ", TG_BGPC_Lo_1 = @Value6 " +
            ", TG_BGPC_Hi_1 = @Value7 " +
            lang +
             ", TG_KT_Lo = @Value14 " +
             ", TG_KT_Hi = @Value15 " +
            ", TG_CHOL_Lo_1 = @Value16 " +
            ", TG_CHOL_Hi_1 = @Value17 " +
            ", TG_UA_Lo_2 = @Value18 " +
            ", TG_UA_Hi_2 = @Value19 " +
            ", TG_Lac_Lo = @Value20 " +
            ", TG_Lac_Hi = @Value21 " +
            ", TG_TG_Lo_1 = @Value22 " +
            ", TG_TG_Hi_1 = @Value23 " +
            ", BGUnit = @Value24 " +
            ", KTUnit = @Value25 " +
            ", CHOLUnit = @Value26 " +
            ", UAUnit = @Value27 " +
            ", LacUnit = @Value28 " +
            ", TGUnit = @Value29 " +
            gender +
            ", HbUnit = @Value32 " +
            ", Sys_Hi_1 = @Value33 " +
            ", Sys_Lo_1 = @Value34 " +
            ", Dia_Hi_1 = @Value35 " +
            ", Dia_Lo_1 = @Value36 " +
            ", BW_Hi_1 = @Value37 " +
            ", BW_Lo_1 = @Value38 " +
            ", Irt_Hi_1 = @Value39 " +
            ", Irt_Lo_1 = @Value40 " +
            ", BP_Unit = @Value41 " +
            ", IRT_Unit = @Value42 " +
            ", WS_Unit = @Value43 " +
            ", Irt_Ear_Hi_1 = @Value44 " +
            ", Irt_Ear_Lo_1 = @Value45 " +
            ", Irt_Children_Hi_1 = @Value46 " +
            ", Irt_Children_Lo_1 = @Value47 " +
            " where UserNo = @Value1 ";

            // The command is disposed after use, and as above the connection must already be open
            // for execution to succeed.
            using (SQLiteCommand query_command = new SQLiteCommand(query, SQL_Connection))
            {
                // AddWithValue infers each parameter's type from its argument. The decimal bounds
                // therefore go in as decimal, while UA_Lo and UA_Hi go in as int.
                query_command.Parameters.AddWithValue("@Value1", sUserNo);
                query_command.Parameters.AddWithValue("@Value2", Gen_Lo);
                query_command.Parameters.AddWithValue("@Value3", Gen_Hi);
                query_command.Parameters.AddWithValue("@Value4", AC_Lo);
                query_command.Parameters.AddWithValue("@Value5", AC_Hi);
                query_command.Parameters.AddWithValue("@Value6", PC_Lo);
                query_command.Parameters.AddWithValue("@Value7", PC_Hi);
                query_command.Parameters.AddWithValue("@Value8", Ex_Lo);
                query_command.Parameters.AddWithValue("@Value9", Ex_Hi);
                query_command.Parameters.AddWithValue("@Value10", F_Lo);
                query_command.Parameters.AddWithValue("@Value11", F_Hi);
                query_command.Parameters.AddWithValue("@Value12", Bed_Lo);
                query_command.Parameters.AddWithValue("@Value13", Bed_Hi);
                query_command.Parameters.AddWithValue("@Value14", Ketone_Lo);
                query_command.Parameters.AddWithValue("@Value15", Ketone_Hi);
                query_command.Parameters.AddWithValue("@Value16", Chole_Lo);
                query_command.Parameters.AddWithValue("@Value17", Chole_Hi);
                query_command.Parameters.AddWithValue("@Value18", UA_Lo);
                query_command.Parameters.AddWithValue("@Value19", UA_Hi);
                query_command.Parameters.AddWithValue("@Value20", Lactate_Lo);
                query_command.Parameters.AddWithValue("@Value21", Lactate_Hi);
                query_command.Parameters.AddWithValue("@Value22", TG_Lo);
                query_command.Parameters.AddWithValue("@Value23", TG_Hi);
                query_command.Parameters.AddWithValue("@Value24", BG_Unit);
                query_command.Parameters.AddWithValue("@Value25", KT_Unit);
                query_command.Parameters.AddWithValue("@Value26", CHOL_Unit);
                query_command.Parameters.AddWithValue("@Value27", UA_Unit);
                query_command.Parameters.AddWithValue("@Value28", Lac_Unit);
                query_command.Parameters.AddWithValue("@Value29", TG_Unit);
                query_command.Parameters.AddWithValue("@Value30", Hb_Lo);
                query_command.Parameters.AddWithValue("@Value31", Hb_Hi);
                query_command.Parameters.AddWithValue("@Value32", Hb_Unit);

                // eTargetRange2
                query_command.Parameters.AddWithValue("@Value33", healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.Systolic).Value4);
                // Only the Systolic, Diastolic, BodyWeight, GEN, Ear and Children entries are
                // read, with Value4 as the high bound and Value3 as the low bound. As above, these
                // lookups run outside the try block and the first entry for each Type wins.
                query_command.Parameters.AddWithValue("@Value34", healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.Systolic).Value3);
                query_command.Parameters.AddWithValue("@Value35", healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.Diastolic).Value4);
                query_command.Parameters.AddWithValue("@Value36", healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.Diastolic).Value3);
                // The BodyWeight, GEN, Ear and Children bounds are scaled by 10 after decimal
                // conversion, e.g. 36.8 is stored as 368.
                query_command.Parameters.AddWithValue("@Value37", Convert.ToDecimal(healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.BodyWeight).Value4) * 10);
                query_command.Parameters.AddWithValue("@Value38", Convert.ToDecimal(healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.BodyWeight).Value3) * 10);
                query_command.Parameters.AddWithValue("@Value39", Convert.ToDecimal(healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.GEN).Value4) * 10);
                query_command.Parameters.AddWithValue("@Value40", Convert.ToDecimal(healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.GEN).Value3) * 10);
                // The unit columns receive the same lowercase hex text as in the other method and
                // overwrite whatever that method stored; values outside the byte range throw
                // before execution.
                query_command.Parameters.AddWithValue("@Value41", Convert.ToByte(healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.Systolic).UnitValue).ToString("x"));
                query_command.Parameters.AddWithValue("@Value42", Convert.ToByte(healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.Ear).UnitValue).ToString("x"));
                query_command.Parameters.AddWithValue("@Value43", Convert.ToByte(healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.BodyWeight).UnitValue).ToString("x"));
                query_command.Parameters.AddWithValue("@Value44", Convert.ToDecimal(healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.Ear).Value4) * 10);
                query_command.Parameters.AddWithValue("@Value45", Convert.ToDecimal(healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.Ear).Value3) * 10);
                query_command.Parameters.AddWithValue("@Value46", Convert.ToDecimal(healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.Children).Value4) * 10);
                query_command.Parameters.AddWithValue("@Value47", Convert.ToDecimal(healthDataList.FirstOrDefault(d => d.Type == ST_TargetRange.eTargetRange2.Children).Value3) * 10);

                // A failed execution, including one on a closed connection, leaves result at -1,
                // and the method then returns false.
                try
                {
                    result = query_command.ExecuteNonQuery();
                }
                catch (Exception EE)
                {
                    // The exception is swallowed here, so callers only see false and cannot tell a
                    // database error apart from a missing UserNo.
                    result = -1;
                }
            }

            // ok
            if (result >= 1)
                return true;
            // error
            else
                return false;
        }
    }
}
