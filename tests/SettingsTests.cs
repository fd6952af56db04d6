/*
 * Drives the program's settings pages through their private event handlers and checks three
 * things: what the pages show, what the message boxes say, and what ends up in the SQLite database
 * and the application settings. Each test seeds a fresh database, starts the program with
 * TestApp.Run and opens the settings page through the main form's click handler. Reply answers
 * message boxes in advance by hooking Application.Idle, and it keeps the last message text in the
 * static field said. Reply must therefore be called before the action that raises the box. Some
 * tests run the program twice to check that settings survive a restart.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NewMSChart.Define;
using NewPCLink;
using NewPCLink.General;
using NewPCLink.Setting;
using Xunit;
using MeterType = TeldaLor.BLE_PcLink.Connection.BLEConnection.eMeterType;
using Range2 = NewPCLink.Setting.ST_TargetRange.eTargetRange2;
using Settings = NewPCLink.Properties.Settings;
using static PcLink.Tests.TestApp;

namespace PcLink.Tests
{
    // Settings pages, from the program's start with one user whose profile holds the schema's defaults.
    public class SettingsTests
    {
        /// <summary>
        /// Invokes the named handler with EventArgs.Empty. The sender is the field named by sender,
        /// looked up on the same object, or null when no name is given.
        /// </summary>
        static void Click(object o, string handler, string sender = null) { Call(o, handler, sender == null ? null : Get(o, sender), EventArgs.Empty); }

        /// <summary>
        /// Text of the last box that Reply answered. It is static and never cleared, so if no box
        /// appears an assertion reads an older message. Read it right after the action that should
        /// raise the box.
        /// </summary>
        static string said;
        // OK (false: Cancel) on each of the next message boxes in turn, noting what the last one said
        static void Reply(params bool[] oks)
        {
            // With no answers given, Reply answers exactly one box with OK.
            if (oks.Length == 0) oks = new[] { true };
            Form last = null;
            int n = 0;
            EventHandler idle = null;
            idle = (s, e) =>
            {
                // Excludes the box just answered, because a closing box can still be listed as
                // visible on the next idle pass. Without this check the same box would use up two
                // answers.
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x is G_MessageBox && x != last);
                if (f == null) return;
                last = f;
                said = ((Label)Get(f, "lb_Message")).Text;
                // Setting DialogResult on a modal WinForms form closes it. n advances one answer
                // per distinct box.
                f.DialogResult = oks[n] ? DialogResult.OK : DialogResult.Cancel;
                // Unhooks once every answer is used, so later boxes wait for a later Reply. For
                // example, Reply(true, true) answers a leave-page prompt and then the Success box.
                if (++n == oks.Length) Application.Idle -= idle;
            };
            // Hooked before the modal box opens. Idle events still fire while the modal loop runs,
            // which is how a box that blocks the caller gets answered.
            Application.Idle += idle;
        }

        /// <summary>
        /// Finds the row whose second cell equals value, such as "1" in the glucose unit list, and
        /// fires the cell-click handler as a user click would. First throws if no row matches.
        /// </summary>
        static void Pick(UC_Combobox2 combo, string value)
        {
            DataGridView list = (DataGridView)Get(combo, "dataGridView1");
            int row = list.Rows.Cast<DataGridViewRow>().First(r => r.Cells[1].Value.ToString() == value).Index;
            Call(combo, "dataGridView1_CellClick", null, new DataGridViewCellEventArgs(0, row));
        }

        static UC_MultipleTexbox Box(object page, string name) { return (UC_MultipleTexbox)Get(page, name); }

        /// <summary>
        /// Returns the tooltip text on the inner text control only while the tooltip is active.
        /// Null means the box shows no error.
        /// </summary>
        static string Error(UC_MultipleTexbox tb)
        {
            ToolTip tip = (ToolTip)Get(tb, "toolTip1");
            return tip.Active ? tip.GetToolTip((Control)Get(tb, "transparentRtb1")) : null;
        }

        /// <summary>
        /// Opens a separate connection for each query, so it reads what the program has written,
        /// independently of the program's own DataBase object.
        /// </summary>
        static object Scalar(string sql)
        {
            using (SQLiteConnection c = new SQLiteConnection("Data Source=" + TestDb.FilePath))
            using (SQLiteCommand cmd = new SQLiteCommand(sql, c))
            {
                c.Open();
                return cmd.ExecuteScalar();
            }
        }

        // A fresh database with user Anna (targets and units from the schema's defaults) and the default query.
        static DataBase Seed()
        {
            TestDb.Fresh();
            DataBase db = new DataBase();
            Assert.True(db.Open());
            // Only UserID and Birthday are given, so every target and unit column takes its schema
            // default. The tests rely on these defaults, for example the 70 and 180 mg/dL glucose
            // range.
            Call(db, "ExecuteInsert", "UserProfile", new Dictionary<string, object> { { "UserID", "Anna" }, { "Birthday", "1980.05.20" } });
            // The default query is given the new user's number and stored, so the program starts
            // with this user selected.
            UserQueryClass q = db.Query_SysDefine().UserDefaultQuery;
            q.UserNo = db.FindUserNo("Anna");
            db.Update_UserQuery(q);
            return db;
        }

        static ST_Main OpenSettings(MainForm form)
        {
            // Clicks the main form's Setting button through F_pb_Click, then returns the settings
            // container that the form keeps in _SettingMain.
            Call(form, "F_pb_Click", Get(form, "F_pb_Setting"), EventArgs.Empty);
            return (ST_Main)Get(form, "_SettingMain");
        }

        [Fact]
        public void TargetRangesConvertWithTheUnitRefuseBadValuesAndAreSaved()
        {
            // The seeding connection is closed before the program starts and opens its own.
            Seed().Close();
            TestApp.Run(form =>
            {
                ST_TargetRange page = (ST_TargetRange)Get(OpenSettings(form), "_TargetRange");
                // healthDataList holds one row per target type. In each row, control 1 is the low
                // box, control 2 the high box and control 3 the unit picker.
                Func<Range2, List<TargetRange2Data>> rows = t => ((List<TargetRange2Data>)Get(page, "healthDataList")).Where(r => r.Type == t).ToList();
                Func<Range2, int, UC_MultipleTexbox> tb = (t, i) => (UC_MultipleTexbox)rows(t)[0].Controls[i];
                UC_MultipleTexbox lo = Box(page, "utb_BG_L"), hi = Box(page, "utb_BG_R");
                // Schema defaults shown in mg/dL.
                Assert.Equal(new[] { "70", "180" }, new[] { lo.getValue(), hi.getValue() });

                // the unit pickers convert what is shown
                Pick((UC_Combobox2)Get(page, "uC_BG"), "1");
                // Converted at 18 mg/dL per mmol/L: 70 / 18 rounds to 3.9 and 180 / 18 = 10.0.
                Assert.Equal(new[] { "3.9", "10.0" }, new[] { lo.getValue(), hi.getValue() });
                Pick((UC_Combobox2)rows(Range2.Systolic)[0].Controls[3], "6");
                // The systolic range shown in kPa. Later the test expects the 16 kPa high to show
                // as 120 in mmHg.
                Assert.Equal(new[] { "12.0", "16.0" }, new[] { tb(Range2.Systolic, 1).getValue(), tb(Range2.Systolic, 2).getValue() });
                Pick((UC_Combobox2)rows(Range2.Ear)[0].Controls[3], "10");
                // Ear temperature limits are shown in degF after picking unit "10".
                Assert.Equal(new[] { "96.4", "100.4" }, new[] { tb(Range2.Ear, 1).getValue(), tb(Range2.Ear, 2).getValue() });

                // weight and BMI have no targets yet; a glucose target above 33.3 mmol/L and a pulse low above high are refused
                tb(Range2.BodyWeight, 1).setValue("50"); tb(Range2.BodyWeight, 2).setValue("80");
                tb(Range2.BMI, 1).setValue("19"); tb(Range2.BMI, 2).setValue("25");
                // A pulse low of 110 is above the default high, so the error lands on the high box
                // and names 110 bpm.
                tb(Range2.PulseRate, 1).setValue("110");
                // 40 mmol/L is above the 33.3 mmol/L ceiling, so this glucose high is refused.
                hi.setValue("40");
                Reply();
                Click(page, "pb_Ok_Click", "pb_Ok");
                // One failure box covers both bad fields.
                Assert.Equal("Failed: Please correct the fields marked in red.", said);
                Assert.Equal("Must be less than 33.3 mmol/L", Error(hi));
                Assert.Equal("Must be greater than 110 bpm", Error(tb(Range2.PulseRate, 2)));
                // BGUnit is still 0, which shows that a refused save writes nothing, not even the
                // new unit.
                Assert.Equal("0", Scalar("select BGUnit from UserProfile"));

                // With both fields corrected, the same Ok handler now saves, and the picked units
                // reach Settings.Default.
                hi.setValue("9.5");
                tb(Range2.PulseRate, 1).setValue("55");
                Reply();
                Click(page, "pb_Ok_Click", "pb_Ok");
                Assert.Equal("Success", said);
                Assert.Equal(1, Settings.Default.BG_Unit);
                Assert.Equal(6, Settings.Default.BP_Unit);
                Assert.Equal(10, Settings.Default.Irt_Unit);
                using (SQLiteConnection c = new SQLiteConnection("Data Source=" + TestDb.FilePath))
                {
                    c.Open();
                    // Reads the stored targets next to their unit columns. The expected values
                    // follow from the test's conversions: 9.5 x 18 = 171 mg/dL, weights 50 and 80
                    // kg stored as 500 and 800, and the ear limits in degF x 10.
                    SQLiteDataReader r = new SQLiteCommand("select BGUnit, TG_BGGen_Lo_1, TG_BGGen_Hi_1, TG_BGGen_Hi, PR_Lo, PR_Hi, BW_Lo, BW_Hi, BMI_Lo, BMI_Hi," +
                        " BP_Unit, Sys_Hi_1, IRT_Unit, Irt_Ear_Lo_1, Irt_Ear_Hi_1 from UserProfile", c).ExecuteReader();
                    Assert.True(r.Read());
                    // mmol/L as typed, mg/dL rounded up (9.5 x 18 = 171); weight kg x 10, temperatures degF x 10
                    Assert.Equal("1|3.9|9.5|171|55|100|500|800|19|25|6|16|a|964|1004",
                        string.Join("|", Enumerable.Range(0, r.FieldCount).Select(i => Convert.ToString(r[i], System.Globalization.CultureInfo.InvariantCulture))));
                }
                // shown again in the saved units
                Assert.Equal("9.5", hi.getValue());
                // After the save the page shows the values in the saved units, not in the schema's
                // defaults.
                Assert.Equal(new[] { "96.4", "100.4" }, new[] { tb(Range2.Ear, 1).getValue(), tb(Range2.Ear, 2).getValue() });
                Assert.Equal(new[] { "50", "80" }, new[] { tb(Range2.BodyWeight, 1).getValue(), tb(Range2.BodyWeight, 2).getValue() });

                // mmHg picked but not saved: leaving the page and coming back shows kPa again, and a later save keeps kPa
                Pick((UC_Combobox2)rows(Range2.Systolic)[0].Controls[3], "5");
                // Picking mmHg converts the shown 16 kPa to 120.
                Assert.Equal("120", tb(Range2.Systolic, 2).getValue());
                ST_Main st = (ST_Main)Get(form, "_SettingMain");
                // Switching to the display tab and back reloads the target page from the saved
                // units, which drops the unsaved mmHg pick.
                Call(st, "_TabDisplay_TabChange", true);
                Call(st, "_TabTarget_TabChange", true);
                Assert.Equal(new[] { "6", "16" }, new[] { ((UC_Combobox2)rows(Range2.Systolic)[0].Controls[3]).UC_NowValue.sValue, tb(Range2.Systolic, 2).getValue() });
                tb(Range2.PulseRate, 1).setValue("60");
                Reply();
                Click(page, "pb_Ok_Click", "pb_Ok");
                Assert.Equal("Success", said);
                Assert.Equal(6, Settings.Default.BP_Unit);
                // Both forms are stored: Sys_Hi_1 16 in kPa next to Sys_Hi 120, and Dia_Hi_1 12
                // next to Dia_Hi 90. PR_Lo carries the 60 from this save.
                Assert.Equal("6|16|120|12|90|60", Scalar("select BP_Unit || '|' || Sys_Hi_1 || '|' || Sys_Hi || '|' || Dia_Hi_1 || '|' || Dia_Hi || '|' || PR_Lo from UserProfile"));
            });
        }

        [Fact]
        public void DisplaySettingsAreStoredAndInForceAfterARestart()
        {
            Seed().Close();
            TestApp.Run(form =>
            {
                ST_Main st = OpenSettings(form);
                Call(st, "_TabDisplay_TabChange", true);
                ST_Display page = (ST_Display)Get(st, "_Display");
                // Each language and format option is a control whose pb_Imgchange_Click makes it
                // the active choice.
                Click(Get(page, "_Swedish"), "pb_Imgchange_Click");
                Click(Get(page, "_DMY"), "pb_Imgchange_Click");
                Click(Get(page, "_TwelveHR"), "pb_Imgchange_Click");
                // Toggles the quality-control setting from its default to on.
                Click(page, "pb_QC_Click");
                Reply();
                Click(page, "pb_Ok_Click");
                Assert.Equal("Success", said);
                Assert.Equal("sv", MainForm.APPLang);
                Assert.Equal("Home", ((Label)Get(form, "F_lb_Home")).Text);
            });
            // Read after the program has exited, to show the choices were committed to
            // SoftwareSetting.
            Assert.Equal("1|1|3|1", Scalar("select DateFormat || '|' || TimeFormat || '|' || LangNo || '|' || ShowQC from SoftwareSetting"));

            // A second run of the program must load the Swedish, day-first, 12-hour and QC choices
            // from storage.
            TestApp.Run(form =>
            {
                Assert.Equal("sv", MainForm.APPLang);
                Assert.Equal(new object[] { "1", "1", 3, true },
                    new object[] { Settings.Default.DateFormat, Settings.Default.TimeFormat, Settings.Default.LangNo, Settings.Default.ActiveQC });
                ST_Main st = OpenSettings(form);
                Call(st, "_TabDisplay_TabChange", true);
                ST_Display page = (ST_Display)Get(st, "_Display");
                // Each option control's _Active flag must match the stored choices. English is
                // inactive while Swedish is active.
                Assert.Equal(new[] { true, false, true, true },
                    new[] { "_Swedish", "_English", "_DMY", "_TwelveHR" }.Select(s => (bool)Get(Get(page, s), "_Active")).ToArray());

                // back to English, MM/DD/YYYY, 24 h, no QC
                foreach (string s in new[] { "_English", "_MDY", "_TwentyFourHR" }) Click(Get(page, s), "pb_Imgchange_Click");
                Click(page, "pb_QC_Click");
                Reply();
                Click(page, "pb_Ok_Click");
                Assert.Equal("en", MainForm.APPLang);
            });
            // The second save writes every field back to zero or English.
            Assert.Equal("0|0|1|0", Scalar("select DateFormat || '|' || TimeFormat || '|' || LangNo || '|' || ShowQC from SoftwareSetting"));
        }

        [Fact]
        public void EachLanguageSplitsItsTranslatedTabLabelsAtOnceAndAfterARestart()
        {
            // ST_TabItems cuts the labels at the lengths of their translations (LocalResource/Teldalor.<culture>.resx)
            string[] names = { "_Spanish", "_Swedish", "_German", "_Finnish", "_Franch", "_Slovenija", "_Romania", "_Nederlands", "_Turkish", "_Italian" };
            // import[i] is the expected manual-tab label for names[i]. Two entries contain no line
            // break.
            string[] import = { "Importación \nde datos", "Import", "App-Daten \nimportieren", "Tiedostojen \ntuonti", "Importation \ndes données",
                "Import", "Importare \ndate", "Meetwaarden \nimporteren", "Kayıtların \niçe aktarımı", "Importazione \ndati" };
            Seed().Close();
            // Runs the program names.Length + 1 times. A run with i > 0 first checks that the
            // label of the language picked in the previous run survived the restart, and then
            // picks names[i]. The last run only checks.
            for (int i = 0; i <= names.Length; i++)
                TestApp.Run(form =>
                {
                    ST_Main st = OpenSettings(form);
                    if (i > 0) Assert.Equal(import[i - 1], Get(Get(st, "_TabManual"), "_content"));
                    if (i == names.Length) return;
                    Call(st, "_TabDisplay_TabChange", true);
                    ST_Display page = (ST_Display)Get(st, "_Display");
                    Click(Get(page, names[i]), "pb_Imgchange_Click");
                    Reply();
                    Click(page, "pb_Ok_Click");
                    Assert.Equal("Success", said);
                    // The tab label must change in the same run as the save, without a restart.
                    Assert.Equal(import[i], Get(Get(st, "_TabManual"), "_content"));
                });
        }

        [Fact]
        public void BolusSettingsAreCheckedAndLeavingWithChangesAsksToSave()
        {
            Seed().Close();
            TestApp.Run(form =>
            {
                ST_Main st = OpenSettings(form);
                Call(st, "_TabBolus_TabChange", true);
                ST_Bolus page = (ST_Bolus)Get(st, "_Bolus");
                string[] boxes = { "utb_Maximum", "utb_Duration", "utb_ISF", "utb_Carbotydrate", "utb_Target" };
                string[] values = { "10", "3", "5", "10", "110" };
                // Fills all five bolus boxes, with an insulin sensitivity factor of 5.
                for (int i = 0; i < boxes.Length; i++) Box(page, boxes[i]).setValue(values[i]);

                // an insulin sensitivity factor below 20 mg/dL/U is refused
                Reply();
                Click(page, "pb_Ok_Click", "pb_click_ok");
                Assert.Equal("Out of range. Please enter a value in range.", said);
                // The refused save leaves B_ISF at its stored 0.
                Assert.Equal(0.0, Convert.ToDouble(Scalar("select B_ISF from UserProfile")));

                // leaving with changes asks; Cancel leaves them unsaved
                Box(page, "utb_ISF").setValue("50");
                // Cancel on the leave-page prompt keeps the change out of the database.
                Reply(false);
                Call(st, "_TabTarget_TabChange", true);
                Assert.Equal("Changes are not saved. Leave this page?", said);
                Assert.Equal(0.0, Convert.ToDouble(Scalar("select B_ISF from UserProfile")));

                // OK saves them (the target is kept in mg/dL x 1000)
                Call(st, "_TabBolus_TabChange", true);
                values[2] = "50";
                for (int i = 0; i < boxes.Length; i++) Box(page, boxes[i]).setValue(values[i]);
                // The first OK answers the leave-page prompt and the second answers the Success
                // box that the save raises.
                Reply(true, true);
                Call(st, "_TabTarget_TabChange", true);
                Assert.Equal("Success", said);
                // Replace(".0", "") removes the decimal part from real-valued columns. The 110
                // mg/dL target is stored as 110 x 1000 = 110000.
                Assert.Equal("10|3|50|10|110000", Scalar("select B_MaxDose || '|' || B_DIA || '|' || B_ISF || '|' || B_ICR || '|' || B_BGTarget from UserProfile")
                    .ToString().Replace(".0", ""));
            });
        }

        [Fact]
        public void BolusDoseComesFromTheLastGlucoseTheCarbsAndTheInsulinOnBoard()
        {
            DataBase db = Seed();
            int u = db.FindUserNo("Anna");
            // one import: yesterday's evening reading and one of 20 minutes ago; 2 U of insulin 30 minutes ago (before the 75-minute peak),
            // both today, as the page takes only today's times
            int back = Math.Min(30, (int)DateTime.Now.TimeOfDay.TotalMinutes);
            DateTime glucose = DateTime.Now.AddMinutes(-back * 2 / 3), insulin = DateTime.Now.AddMinutes(-back);
            Func<DateTime, string, stMRecords> rec = (at, v) => new stMRecords { UserNo = u, mDate = at.ToString("yyyy.MM.dd"), mTime = at.ToString("HH:mm:00"),
                MeterType = MeterType.MP, iPara1Type = 0, Para1Value = v, iPara2Type = -1, Para2Value = "", iPara3Type = -1, Para3Value = "", MeterTag = "1",
                OmitTag = "0", ValueRange = "0", DataFrom = "0", InsulinAmount = "0", LastImport = eLastImport.Last_Import, Notes = "", SN = "" };
            // The reading from 19:00 yesterday is older, so the page must pick the 180 reading as
            // the current one.
            Assert.True(db.MRecords_Insert(new List<stMRecords> { rec(glucose, "180"), rec(DateTime.Today.AddDays(-1).AddHours(19), "142") }, false));
            // A daily record with mValue 2, dated on the insulin time, gives the 2 U the page must
            // find.
            db.Insert_DailyRecord(new DataBase.Daily { UserNo = u, mDate = insulin.ToString("yyyy.MM.dd"), mTime = insulin.ToString("HH:mm:00"), DailyType = "3", mValue = 2, Notes = "" });
            db.Close();
            TestApp.Run(form =>
            {
                ST_Main st = OpenSettings(form);
                Call(st, "_TabBolus_TabChange", true);
                ST_Bolus bolus = (ST_Bolus)Get(st, "_Bolus");
                string[] values = { "10", "3", "50", "10", "110" };
                string[] boxes = { "utb_Maximum", "utb_Duration", "utb_ISF", "utb_Carbotydrate", "utb_Target" };
                for (int i = 0; i < boxes.Length; i++) Box(bolus, boxes[i]).setValue(values[i]);
                Click(bolus, "pb_Bolus_click_Click");
                ST_Log_Bolus page = (ST_Log_Bolus)Get(st, "_Log_Bolus");
                Assert.True(st.Controls.Contains(page));
                // The page is filled from the stored data: current glucose 180, target 110 from
                // the bolus page, and the 2 U dose with its time.
                Assert.Equal(new[] { "180", "110", "2", insulin.ToString("HH:mm") },
                    new[] { "utb_Current", "utb_Target", "utb_Dose", "utb__Time" }.Select(b => Box(page, b).getValue()).ToArray());

                Box(page, "utb_Intake").setValue("60");
                Click(page, "pb_Calculate_Click");
                // own working: IOB = 2 x (1 - 0.001852 x^2 + 0.001852 x), x = minutes ago / 5 + 1 (DIA 3 h keeps the minutes);
                // dose = 60 g / 10 + (180 - 110) / 50 - IOB
                int ago = DateTime.Now.Hour * 60 + DateTime.Now.Minute - insulin.Hour * 60 - insulin.Minute;
                double x = ago / 5.0 + 1;
                double dose = 60 / 10.0 + (180 - 110) / 50.0 - 2 * (1 - 0.001852 * x * x + 0.001852 * x);
                Assert.Equal(Math.Round(dose, 1).ToString(), ((Label)Get(page, "l_NeedDose")).Text);

                // the dose picked at 100 minutes ago (after the peak): IOB = 2 x (0.001323 n^2 - 0.054233 n + 0.55556), n = (minutes ago - 75) / 5
                DateTime earlier = DateTime.Now.AddMinutes(-100);
                // Sets the page's dose time directly through selecttime.
                Call(page, "selecttime", earlier);
                Click(page, "pb_Calculate_Click");
                // Adding 1440 before the modulo keeps the gap positive when 100 minutes ago falls
                // before midnight. With ago = 100: n = 5, IOB = 2 x (0.033075 - 0.271165 +
                // 0.55556) = 0.635, and the dose rounds to 6.8.
                ago = (DateTime.Now.Hour * 60 + DateTime.Now.Minute - earlier.Hour * 60 - earlier.Minute + 1440) % 1440;
                double n = (ago - 75) / 5.0;
                dose = 60 / 10.0 + (180 - 110) / 50.0 - 2 * (0.001323 * n * n - 0.054233 * n + 0.55556);
                Assert.Equal(Math.Round(dose, 1).ToString(), ((Label)Get(page, "l_NeedDose")).Text);
                // 240 minutes ago the insulin is used up (the curve ends at 180)
                Call(page, "selecttime", DateTime.Now.AddMinutes(-240));
                Click(page, "pb_Calculate_Click");
                // With no insulin left, the dose is 60 / 10 + 70 / 50 = 7.4.
                Assert.Equal("7.4", ((Label)Get(page, "l_NeedDose")).Text);
            });
            // The calculation added no record; only the two seeded readings remain.
            Assert.Equal(2L, Scalar("select count(*) from MRecords"));
        }

        [Fact]
        public void PhoneAppCsvIsImportedAndShownOnHomeAndAnOldAppIsRefused()
        {
            Seed().Close();
            string dir = Path.Combine(Path.GetTempPath(), "settings_csv");
            Directory.CreateDirectory(dir);
            string header = "No,Date,Time,Type,Value,Unit,Period,RawValue,MeterSN,Note,AppVersion\n";
            // {0} is filled with each file's AppVersion. Both files carry the same two rows.
            string rows = "1,05/18/2024,07:10,BG,HI,mg/dL,PC,600,TD4277A0001,after dinner,{0}\n2,05/17/2024,08:30,KET,0.4,mmol/L,Gen,12,TD4277A0001,,{0}\n";
            // The value in old.csv's AppVersion column must be refused, and nothing may be stored.
            File.WriteAllText(Path.Combine(dir, "old.csv"), header + string.Format(rows, "A_1.2.8"));
            File.WriteAllText(Path.Combine(dir, "export.csv"), header + string.Format(rows, "I_1.4.9"));
            TestApp.Run(form =>
            {
                ST_Main st = OpenSettings(form);
                Call(st, "_TabManual_TabChange", true);
                ST_Manual page = (ST_Manual)Get(st, "_Manual");
                foreach (string file in new[] { "old.csv", "export.csv" })
                {
                    // the file dialog, then OK on the result
                    OpenFile(Path.Combine(dir, file), () => Reply());
                    Click(page, "pb_StepThree_Click");
                    // Each file produces its own result box, answered through the Reply that is
                    // passed in.
                    Assert.Equal(file == "old.csv" ? "Invalid format." : "Import completed.", said);
                    if (file == "old.csv") Assert.Equal(0L, Scalar("select count(*) from MRecords"));
                }
                // The second row has no note, so the concatenation ends in a space. The HI reading
                // is stored with its raw value, 600.
                Assert.Equal("2024.05.18 07:10:00 0 600 2 2 1 after dinner|2024.05.17 08:30:00 7 12 0 0 1 ",
                    Scalar("select group_concat(mDate || ' ' || mTime || ' ' || Para1Type || ' ' || Para1Value || ' ' || MeterTag || ' ' || ValueRange || ' ' || LastImport || ' ' || Notes, '|') from MRecords"));
                // Home lists the records of the import
                Control home = ((Panel)Get(form, "panel1")).Controls[0];
                Assert.IsType<NewPCLink.HOME.H_Home>(home);
                DataGridView grid = All(home).OfType<DataGridView>().First(g => g.Visible);
                // Rows with an empty second cell are skipped. Columns 1, 2 and 5 give the date,
                // the time and the value as shown.
                Assert.Equal(new[] { "05/18/2024 07:10 HI", "05/17/2024 08:30 0.4" }, grid.Rows.Cast<DataGridViewRow>()
                    .Where(r => (r.Cells[1].Value + "").Trim() != "").Select(r => string.Join(" ", new[] { 1, 2, 5 }.Select(i => (r.Cells[i].Value + "").Trim()))).ToArray());
            });
        }

        [Fact]
        public void AboutShowsTheRepresentativesAndThreeClicksOnTheMakerSwitchTeleHealth()
        {
            Seed().Close();
            TestApp.Run(form =>
            {
                ST_Main st = OpenSettings(form);
                Call(st, "_TabAbout_TabChange", true);
                ST_About page = (ST_About)Get(st, "_About");
                Assert.StartsWith("Version: ", ((Label)Get(page, "l_version")).Text);
                Assert.StartsWith("Sample EC-REP GmbH", ((Label)Get(page, "lb_ECREP_1")).Text);
                Assert.StartsWith("Example Medical Devices Corp.", ((Label)Get(page, "lb_manu_1")).Text);
                // The representative label that is hidden here must stay invisible.
                Assert.False(((Control)Get(page, "lb_UK_REP")).Visible);

                // no PDF next to the program: the links do nothing
                Call(page, "l_Agreement_LinkClicked", null, null);
                Call(page, "l_UserManual_LinkClicked", null, null);

                Control toggle = (Control)Get(page, "pb_TeleHealth");
                // Two clicks on the maker logo do not reveal the toggle; the third does.
                Click(page, "pb_Manufacturer_Click");
                Click(page, "pb_Manufacturer_Click");
                Assert.False(toggle.Visible);
                Click(page, "pb_Manufacturer_Click");
                Assert.True(toggle.Visible);
                // Enabling writes 1 to EnableTeleHealth and sets ActiveCloud.
                Click(page, "pb_TeleHealth_Click");
                Assert.Equal("1", Scalar("select EnableTeleHealth from SoftwareSetting"));
                Assert.True(Settings.Default.ActiveCloud);
                // loadControls rebuilds the tab list, which now includes the TeleHealth tab.
                st.loadControls();
                Assert.Contains(Get(st, "_TabTeleHealth"), st.Controls.Cast<object>());
            });
        }
    }
}
