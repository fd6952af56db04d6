/*
 * These tests drive the program's logbook through its own forms and handlers. Seed rebuilds the
 * database with one user and a fixed set of records. OnLogbook starts the program, clicks the
 * Logbook button and passes the main form and logbook to the test's steps. Get and Call reach
 * non-public fields and handlers by reflection. Because ShowDialog blocks the step that opens a
 * dialog, Answer has to be registered before that click. It then answers the dialog from
 * Application.Idle, and any failure inside an answer is kept in answerError and asserted after the
 * run. A grid row counts as shown only when cell 10 carries a Log_Records tag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NewMSChart.DataDefine;
using NewMSChart.Define;
using NewPCLink;
using NewPCLink.General;
using NewPCLink.LogBook;
using Xunit;
using MeterType = TeldaLor.BLE_PcLink.Connection.BLEConnection.eMeterType;
using Settings = NewPCLink.Properties.Settings;

namespace PcLink.Tests
{
    // Logbook pages, run from the program's start on three weeks of glucose (mmol/L user, AC targets 70-130 mg/dL),
    // three blood-pressure readings, a glucose reading of 20 minutes ago and one carbs entry.
    public class LogbookJobsTests
    {
        /// <summary>
        /// Rebuilds the database and adds one user whose glucose unit is mmol/L but whose targets
        /// are in mg/dL. It saves that user's query as one week ending today with every category
        /// shown, inserts the measurements and one diary entry, and returns the user number that
        /// FindUserNo reports.
        /// </summary>
        static int Seed()
        {
            TestDb.Fresh();
            DataBase db = new DataBase();
            Assert.True(db.Open());
            db.UserProfile_add(new stUserProfile { UserID = "Anna", Birthday = new DateTime(1980, 2, 3), Gender = eGender.Female, BGUnit = UnitEnum.mmol,
                BP_Unit = UnitEnum.mmHg, TG_BGGen_Lo = 70, TG_BGGen_Hi = 180, TG_BGAC_Lo = 70, TG_BGAC_Hi = 130, TG_BGPC_Lo = 70, TG_BGPC_Hi = 180,
                TG_SBP_Lo = 90, TG_SBP_Hi = 120, TG_DBP_Lo = 60, TG_DBP_Hi = 90, TG_HR_Lo = 60, TG_HR_Hi = 100 });
            int u = db.FindUserNo("Anna");
            // The logbook opens on this stored query, which is why the first page shows one week.
            db.Update_UserQuery(new UserQueryClass { UserNo = u, ShowBG = true, ShowBP = true, ShowA1C = true, ShowCarbs = true, ShowExercise = true,
                ShowMedication = true, ShowInjection = true, DatePeriod = (byte)DatePeriedEnum.week1, FromDate = DateTime.Today, EndDate = DateTime.Today });
            List<stMRecords> recs = new List<stMRecords>();
            // Adds 21 glucose readings at 08:00 for days 0 to 20, with values cycling by d % 3:
            // day 0 is 65, day 1 is 110 and day 2 is 150. Against the AC range of 70 to 130, these
            // give one low, one in-range and one high value.
            for (int d = 0; d <= 20; d++)
                recs.Add(Rec(u, DateTime.Today.AddDays(-d).AddHours(8), MeterType.MP, new[] { "65", "110", "150" }[d % 3], "1"));
            // Adds blood pressure on days 1, 8 and 15 at 20:00, with 125 in Para1, 85 in Para2 and
            // 70 in Para3 and meter tag "0". The list later shows this as "125/85".
            foreach (int d in new[] { 1, 8, 15 })
                recs.Add(Rec(u, DateTime.Today.AddDays(-d).AddHours(20), MeterType.BP, "125", "0", "85", "70"));
            // This recent reading (160, tag "2") is the one the bolus test opens.
            recs.Add(Rec(u, DateTime.Now.AddMinutes(-20), MeterType.MP, "160", "2"));
            Assert.True(db.MRecords_Insert(recs, false));
            // DailyType "1" is the carbs entry, as the diary test's "Carb" label confirms. It
            // falls two days back, so every one-week page includes it.
            db.Insert_DailyRecord(new DataBase.Daily { UserNo = u, mDate = DateTime.Today.AddDays(-2).ToString("yyyy.MM.dd"), mTime = "12:00:00", DailyType = "1", mValue = 60, Notes = "" });
            db.Close();
            return u;
        }

        /// <summary>
        /// Dates are written as yyyy.MM.dd and times with seconds forced to 00. An empty p2 or p3
        /// gets parameter type -1; otherwise they get types 1 and 2. Every record carries the same
        /// serial number.
        /// </summary>
        static stMRecords Rec(int user, DateTime at, MeterType type, string p1, string tag, string p2 = "", string p3 = "")
        {
            return new stMRecords { UserNo = user, mDate = at.ToString("yyyy.MM.dd"), mTime = at.ToString("HH:mm:00"), MeterType = type, iPara1Type = 0, Para1Value = p1,
                iPara2Type = p2 == "" ? -1 : 1, Para2Value = p2, iPara3Type = p3 == "" ? -1 : 2, Para3Value = p3, MeterTag = tag, OmitTag = "0", ValueRange = "0",
                DataFrom = "0", InsulinAmount = "0", Notes = "", SN = "0011223344556677" };
        }

        /// <summary>
        /// Looks up an instance method of any visibility on the runtime type. An exception thrown
        /// inside the handler reaches the test wrapped in a TargetInvocationException.
        /// </summary>
        static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>
        /// Walks from the runtime type up through its base types, so fields declared on a base
        /// class are found too. The field must exist: the loop has no other exit, and past object
        /// the type becomes null and the lookup throws.
        /// </summary>
        static object Get(object o, string name)
        {
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return f.GetValue(o);
            }
        }

        /// <summary>
        /// Event handlers take (sender, EventArgs), so they are called with a null sender and
        /// EventArgs.Empty.
        /// </summary>
        static void Click(object o, string handler) { Call(o, handler, null, EventArgs.Empty); }

        /// <summary>
        /// Set only by a failing answer. OnLogbook clears it before a run and asserts that it is
        /// still null afterwards.
        /// </summary>
        static Exception answerError;

        // Answers the next dialog of type T that opens (ShowDialog blocks the steps) from the UI loop; a failing answer closes it.
        static void Answer<T>(Action<T> act) where T : Form
        {
            // The handler is declared first so that the lambda can refer to itself when it
            // unsubscribes.
            EventHandler idle = null;
            idle = (s, e) =>
            {
                // Only visible forms count, so a dialog that has been created but not yet shown is
                // not answered too early.
                T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (f == null) return;
                // Unsubscribing before act makes each Answer handle exactly one dialog, even if
                // act pumps messages and raises Idle again.
                Application.Idle -= idle;
                // Closing the form on failure lets the blocked ShowDialog return, so the run can
                // end and the error can be reported.
                try { act(f); }
                catch (Exception ex) { answerError = ex; f.Close(); }
            };
            // Idle is raised from the dialog's own modal loop, which is why the answer still runs
            // while the opening step is blocked.
            Application.Idle += idle;
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it, and ShowDialog returns OK.
        /// </summary>
        static void Ok(Form f) { f.DialogResult = DialogResult.OK; }

        // Starts the program and opens its logbook with the Logbook button.
        static void OnLogbook(Action<MainForm, L_LogBook_Main> steps)
        {
            // The field is static, so it is cleared here to stop an error from a previous run
            // being blamed on this one.
            answerError = null;
            TestApp.Run(form =>
            {
                // The shared click handler receives the logbook picture box as its sender.
                Call(form, "F_pb_Click", Get(form, "F_pb_Logbook"), EventArgs.Empty);
                // _LogMain is read only after the click.
                steps(form, (L_LogBook_Main)Get(form, "_LogMain"));
            });
            Assert.Null(answerError);
        }

        static L_Logbook Page(L_LogBook_Main main) { return (L_Logbook)Get(main, "_Logbook"); }

        static DataGridView Grid(L_LogBook_Main main)
        {
            // The grid sits inside the logbook list's H_dataGridView wrapper.
            return ((NewPCLink.HOME.H_dataGridView)Get(Get(Page(main), "_L_LogList"), "uC_dataGridView1")).dataGridView1;
        }

        static List<DataGridViewRow> Shown(L_LogBook_Main main)
        {
            // Rows without a tag in cell 10 are skipped, so the count covers real entries only.
            return Grid(main).Rows.Cast<DataGridViewRow>().Where(r => r.Cells[10].Tag != null).ToList();
        }

        static L_Logbook.Log_Records Rec(DataGridViewRow row) { return (L_Logbook.Log_Records)row.Cells[10].Tag; }

        // Double-click on the row, as L_LogList opens the edit page.
        static void Open(L_LogBook_Main main, Func<L_Logbook.Log_Records, bool> which)
        {
            // First throws if no shown row matches, which fails the test at this point.
            DataGridViewRow row = Shown(main).First(r => which(Rec(r)));
            // Column 3 and the row's index are passed to the list's double-click handler with a
            // null sender.
            Call(Get(Page(main), "_L_LogList"), "DataGridView1_CellDoubleClick", null, new DataGridViewCellEventArgs(3, row.Index));
        }

        [Fact]
        public void LogbookShowsThePeriodPickedInTheUsersUnitAndColoursAndStepsIt()
        {
            Seed();
            OnLogbook((form, main) =>
            {
                L_Logbook page = Page(main);
                // 1 week: 7 glucose, BP of day 1, the reading of 20 minutes ago and the carbs entry
                Assert.Equal(10, Shown(main).Count);
                DataGridViewRow low = Shown(main).First(r => Rec(r).RowValue == 65);
                // The stored 65 mg/dL is converted to the user's unit and shown as 3.6.
                Assert.Equal("3.6", low.Cells[5].Value);
                Assert.Equal("mmol/L", low.Cells[6].Value);
                // 65 is below the AC low of 70, so it gets the Lo colour. 150 is above 130, so it
                // gets the Hi colour, and 110 stays black.
                Assert.Equal(SoftwareDefined.color_Lo, low.Cells[5].Style.ForeColor);
                Assert.Equal(SoftwareDefined.color_Hi, Shown(main).First(r => Rec(r).RowValue == 150).Cells[5].Style.ForeColor);
                Assert.Equal(SoftwareDefined.color_black, Shown(main).First(r => Rec(r).RowValue == 110).Cells[5].Style.ForeColor);
                Assert.Equal("125/85", Shown(main).First(r => Rec(r).MeterType == MeterType.BP).Cells[5].Value);

                // Period "1" covers two weeks: glucose on days 0 to 13 (14), blood pressure on
                // days 1 and 8 (2), the recent reading and the carbs entry, which makes 18.
                Call(page, "uC_Combobox1_select", "1");
                Assert.Equal(18, Shown(main).Count);
                // Stepping back moves the window to days 14 to 27. That holds glucose on days 14
                // to 20 (7) and blood pressure on day 15 (1), which makes 8.
                Click(Get(page, "_ucDateRange"), "pb_Pervious_Click");
                Assert.Equal(DateTime.Today.AddDays(-27), Settings.Default.QueryFromDay);
                Assert.Equal(8, Shown(main).Count);
                Click(Get(page, "_ucDateRange"), "pb_Next_Click");
                Assert.Equal(18, Shown(main).Count);
                // Period "2" starts the day after the same date one month ago.
                Call(page, "uC_Combobox1_select", "2");
                Assert.Equal(DateTime.Today.AddMonths(-1).AddDays(1), Settings.Default.QueryFromDay);
                Call(page, "uC_Combobox1_select", "5");
                // 26 is every seeded entry: 21 + 3 + 1 + 1.
                Assert.Equal(26, Shown(main).Count);

                // custom: click the 10th and then the 8th day back in the calendar
                Call(page, "uC_Combobox1_select", "4");
                // The first date picked becomes QueryFromDay and the second QueryEndDay, as the
                // assertion after the calendar click shows.
                Answer<G_MonthCalendar>(cal =>
                {
                    foreach (int back in new[] { 10, 8 })
                        Call(cal, "monthCalendar1_DateSelected", null, new DateRangeEventArgs(DateTime.Today.AddDays(-back), DateTime.Today.AddDays(-back)));
                    Click(cal, "pb_Ok_Click");
                });
                Click(Get(page, "_ucDateRangeCustom"), "pb_calendar_Click");
                Assert.Equal(new[] { DateTime.Today.AddDays(-10), DateTime.Today.AddDays(-8) }, new[] { Settings.Default.QueryFromDay, Settings.Default.QueryEndDay });
                // Days 10 to 8 back hold glucose on days 8, 9 and 10 plus blood pressure on day 8,
                // which makes 4.
                Assert.Equal(4, Shown(main).Count);
                // Pending messages are processed before the steps end and the run stops.
                TestApp.Pump();
            });
        }

        [Fact]
        public void FilterChosenFromTheHeaderIsSavedForTheUserAndAppliesAfterARestart()
        {
            int user = Seed();
            OnLogbook((form, main) =>
            {
                Assert.Contains(Shown(main), r => Rec(r).MeterType == MeterType.BP);
                // Answers the filter dialog with one parameter click followed by the confirm
                // button. The checks after the header click show that these clicks hide blood
                // pressure.
                Answer<L_Filter>(f =>
                {
                    Call(f, "Blood_Click", ((PictureBox[])Get(f, "Blood_Parameters"))[8], EventArgs.Empty);
                    Click(f, "pictureBox1_Click");
                });
                // a click on the "Category" header: on Mono the grid raises ColumnHeaderMouseClick, not CellClick, for headers
                DataGridView grid = Grid(main);
                // The protected OnColumnHeaderMouseClick is called with row index -1, which marks
                // a header cell, in column 3.
                grid.GetType().GetMethod("OnColumnHeaderMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(3, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)) });
                Assert.DoesNotContain(Shown(main), r => Rec(r).MeterType == MeterType.BP);
                // Closing the main form ends the run, so the database can then be read for the
                // stored filter.
                Click(form, "F_pb_Close_Click");
            });

            DataBase db = new DataBase();
            Assert.True(db.Open());
            // The filter is stored in this user's UserQuery, not only in memory.
            Assert.False(db.Query_UserQuery(user).ShowBP);
            db.Close();
            // ActiveBP is set to true before the restart, so reading it back as false shows that
            // the program reloaded it from the stored query.
            Settings.Default.ActiveBP = true;
            OnLogbook((form, main) =>
            {
                Assert.False(Settings.Default.ActiveBP);
                Assert.DoesNotContain(Shown(main), r => Rec(r).MeterType == MeterType.BP);
            });
        }

        [Fact]
        public void EditedMeasurementKeepsTagOmitAndNoteAndTheListShowsThem()
        {
            int user = Seed();
            OnLogbook((form, main) =>
            {
                // The record number is kept because the list is rebuilt after saving, and the same
                // record must be found again afterwards.
                int recNo = Rec(Shown(main).First(r => Rec(r).RowValue == 110)).RecNo;
                Open(main, r => r.RecNo == recNo);
                L_Edit edit = (L_Edit)Get(main, "_L_Edit");
                object tags = Get(edit, "uC_Edit_Group11");
                // Two tag buttons are clicked in turn. The stored PCTag of "2" is what they leave
                // behind.
                Call(tags, "pb_Click", Get(tags, "pb_3"), EventArgs.Empty);
                Call(tags, "pb_Click", Get(tags, "pb_1"), EventArgs.Empty);
                ((RichTextBox)Get(Get(edit, "uC_Edit_Group21"), "rtb_Comment")).Text = "after a walk";
                string said = null;
                Answer<G_MessageBox>(f => { said = ((Label)Get(f, "lb_Message")).Text; Ok(f); });
                // Saving shows a message box, whose text is captured by the answer registered
                // above.
                Click(edit, "pictureBox2_Click");
                Assert.Equal(MainForm.rm.GetString("ST_Success"), said);

                // The query window of six days back to today includes the edited day-1 or day-4
                // reading.
                DataRow row = MainForm._DBObj.Query_MPRecords_forLogBook(user, DateTime.Today.AddDays(-6), DateTime.Today).Rows.Cast<DataRow>()
                    .Single(r => r["RecNo"].ToString() == recNo.ToString());
                Assert.Equal(new[] { "2", "1", "after a walk" }, new[] { row["PCTag"].ToString(), row["OmitTag"].ToString(), row["Notes"].ToString() });
                DataGridViewRow shown = Shown(main).Single(r => Rec(r).RecNo == recNo);
                Assert.True(Rec(shown).OmitTag);
                // Both image cells are expected to hold images wider than one pixel after the
                // edit.
                Assert.True(((Bitmap)shown.Cells[0].Value).Width > 1);   // the note icon
                Assert.True(((Bitmap)shown.Cells[9].Value).Width > 1);   // the marker
            });
        }

        [Fact]
        public void ReferenceValuesOfTheParameterAreListedForTheLanguage()
        {
            Seed();
            OnLogbook((form, main) =>
            {
                // The first 110 reading is opened. Its reference label is in mg/dL even though the
                // user's unit is mmol/L.
                Open(main, r => r.RowValue == 110);
                L_Edit edit = (L_Edit)Get(main, "_L_Edit");
                Assert.Contains("70 - 99 mg/dL", ((Label)Get(edit, "lab_Reference")).Text);
                Click(edit, "pictureBoxInfo_Click");
                // The reference form is open when the click returns, so it is not modal. Pumping
                // lets it finish showing before it is looked up.
                TestApp.Pump(300);
                L_Form_ReferenceValue info = Application.OpenForms.OfType<L_Form_ReferenceValue>().Single();
                DataGridView grid = (DataGridView)Get(info, "dataGridView1");
                Assert.Equal(new[] { "Fasting:", "2 hours after a meal:" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
                Assert.StartsWith("Note:", ((Label)Get(info, "label2")).Text);
                // A non-null Region shows that the grid was given its rounded shape.
                Assert.NotNull(grid.Region);   // rounded by CreateRoundRectRgn (stubs/gdi32 under Mono)
                Click(info, "pb_OK_Click");
            });
        }

        [Fact]
        public void DiaryEntriesAreStoredAndShownAndAnIncompleteOneIsRefused()
        {
            int user = Seed();
            OnLogbook((form, main) =>
            {
                // Opens the page for adding new diary data, whose items are fields of _L_NewLog_P.
                Click(Page(main), "pb_AddData_Click");
                L_NewLog_P log = (L_NewLog_P)Get(main, "_L_NewLog_P");
                Func<string, L_NewLog_P_Item> item = name => (L_NewLog_P_Item)Get(log, name);
                // Sets the text of a named multiple-textbox field inside one of the page's items.
                Action<string, string, string> fill = (name, box, text) => ((UC_MultipleTexbox)Get(item(name), box)).setValue(text);
                string said = null;

                // medication without its name: the program's message, nothing stored
                fill("_MedicationItem", "utb_Type", "2");
                Answer<G_MessageBox>(f => { said = ((Label)Get(f, "lb_Message")).Text; Ok(f); });
                Click(log, "pb_OK_Click");
                Assert.Equal(MainForm.rm.GetString("ST_Fail"), said);
                Assert.Single(MainForm._DBObj.Query_DailyRecords_forLogBook(user, DateTime.Today.AddDays(-6), DateTime.Today).Rows);

                fill("_MedicationItem", "utb_NO4", "Metformin");
                fill("_FoodItem", "utb_Type", "45");
                // The time picker must be answered before pb_cb2_Click opens it. The food entry is
                // then stored at 10:15:00.
                Answer<L_TimePicker>(f => { ((NumericUpDown)Get(f, "nud_Hour")).Value = 10; ((NumericUpDown)Get(f, "nud_Minute")).Value = 15; Click(f, "pb_Ok_Click"); });
                Click(item("_FoodItem"), "pb_cb2_Click");
                Answer<L_Commments_Messagebox>(f => { ((RichTextBox)Get(f, "rtb_Comment")).Text = "pasta"; Click(f, "pb_Ok_Click"); });
                Click(item("_FoodItem"), "pb_comment_Click");
                fill("_ExerciseItem", "utb_Type", "30");
                fill("_InjectionItem", "utb_Type", "4");
                fill("_InjectionItem", "utb_NO4", "Lantus");
                fill("_HbA1cItem", "utb_Type", "6.8");
                Answer<G_MessageBox>(f => { said = ((Label)Get(f, "lb_Message")).Text; Ok(f); });
                Click(log, "pb_OK_Click");
                Assert.Equal(MainForm.rm.GetString("ST_Success"), said);

                // Only today's entries are read, so the seeded carbs entry from two days back is
                // excluded.
                DataRow[] rows = MainForm._DBObj.Query_DailyRecords_forLogBook(user, DateTime.Today, DateTime.Today).Rows.Cast<DataRow>().ToArray();
                DataRow food = rows.Single(r => r["DailyType"].ToString() == "1");
                Assert.Equal(new[] { "10:15:00", "45", "pasta" }, new[] { food["mTime"].ToString(), food["mValue"].ToString(), food["Notes"].ToString() });
                // the exercise item shows its second kind ("1"); that is the kind stored
                Assert.Equal(MainForm.rm.GetString("L_Exercise_1"), ((UC_Combobox2)Get(item("_ExerciseItem"), "ucb_cb3")).UC_NowValue.sText);
                Assert.Equal("1", rows.Single(r => r["DailyType"].ToString() == "2")["ExerciseMode"].ToString());
                // DailyType 3 is the injection entry, 4 the medication and 0 the HbA1c entry.
                Assert.Equal("Lantus", rows.Single(r => r["DailyType"].ToString() == "3")["MedicationName"].ToString());
                Assert.Equal("Metformin", rows.Single(r => r["DailyType"].ToString() == "4")["MedicationName"].ToString());
                Assert.Equal(6.8, Convert.ToDouble(rows.Single(r => r["DailyType"].ToString() == "0")["mValue"]), 3);

                // Six non-measurement rows are expected, because the one-week list also holds the
                // seeded carbs entry. Sorting by dailyType puts the two Carb rows side by side.
                Assert.Equal(new[] { "HbA1c", "Carb", "Carb", "Exercise", "Injection", "Medicine" },
                    Shown(main).Select(Rec).Where(r => !r.bIs_MRecord).OrderBy(r => r.dailyType).Select(r => r.dailyType.ToString()));
            });
        }

        [Fact]
        public void DiaryEntryAtHalfPastTwelveAmIsStoredAtHourZero()
        {
            int user = Seed();
            // TimeFormat '1' makes the page show a 12-hour clock with an AM/PM field, as the next
            // assertion expects.
            TestDb.Sql("update SoftwareSetting set TimeFormat = '1'");
            OnLogbook((form, main) =>
            {
                Click(Page(main), "pb_AddData_Click");
                L_NewLog_P_Item food = (L_NewLog_P_Item)Get(Get(main, "_L_NewLog_P"), "_FoodItem");
                ((UC_MultipleTexbox)Get(food, "utb_Type")).setValue("45");
                Answer<L_TimePicker>(f => { ((NumericUpDown)Get(f, "nud_Hour")).Value = 0; ((NumericUpDown)Get(f, "nud_Minute")).Value = 30; Click(f, "pb_Ok_Click"); });
                Click(food, "pb_cb2_Click");
                // Hour 0 is displayed as "12:30" with the AM symbol, but it is stored as 00:30:00.
                Assert.Equal(new[] { "12:30", MainForm.rm.GetString("H_AM") }, new[] { ((MaskedTextBox)Get(food, "maskedTimeTextBox1")).Text, ((MaskedTextBox)Get(food, "mtb_symbol")).Text });
                Answer<G_MessageBox>(Ok);
                Click(Get(main, "_L_NewLog_P"), "pb_OK_Click");
                Assert.Equal("00:30:00", MainForm._DBObj.Query_DailyRecords_forLogBook(user, DateTime.Today, DateTime.Today).Rows.Cast<DataRow>()
                    .Single(r => r["DailyType"].ToString() == "1")["mTime"].ToString());
            });
        }

        [Fact]
        public void DiaryEntryIsEditedAndDeleted()
        {
            int user = Seed();
            // The query is re-run on each call, so every check sees the database's current
            // contents.
            Func<DataRowCollection> diary = () => MainForm._DBObj.Query_DailyRecords_forLogBook(user, DateTime.Today.AddDays(-6), DateTime.Today).Rows;
            OnLogbook((form, main) =>
            {
                // The only diary entry in the week is the seeded carbs entry of 60.
                Open(main, r => !r.bIs_MRecord);
                L_Edit_Diary edit = (L_Edit_Diary)Get(main, "_L_Edit_Diary");
                Assert.Equal("60", ((UC_MultipleTexbox)Get(Get(edit, "uC_Item"), "utb_Type")).getValue());
                ((UC_MultipleTexbox)Get(Get(edit, "uC_Item"), "utb_Type")).setValue("75");
                ((RichTextBox)Get(Get(edit, "uC_Edit_Group21"), "rtb_Comment")).Text = "birthday cake";
                Answer<G_MessageBox>(Ok);
                Click(edit, "pictureBox2_Click");
                // The edit changes the value and the note but keeps the stored time of 12:00:00.
                Assert.Equal(new[] { "75", "birthday cake", "12:00:00" }, new[] { diary()[0]["mValue"].ToString(), diary()[0]["Notes"].ToString(), diary()[0]["mTime"].ToString() });
                // The list is refreshed after saving and shows the new value as a float.
                Assert.Equal(75f, Rec(Shown(main).Single(r => !Rec(r).bIs_MRecord)).DailyValue);

                // The entry is opened again before deleting. The confirmation box is answered with
                // OK.
                Open(main, r => !r.bIs_MRecord);
                Answer<G_MessageBox>(Ok);
                Click(edit, "pb_Delete_Click");
                Assert.Empty(diary());
                Assert.DoesNotContain(Shown(main), r => !Rec(r).bIs_MRecord);
            });
        }

        [Fact]
        public void BolusFromAFreshReadingAsksForTheMissingSettingsAndOpensThem()
        {
            Seed();
            OnLogbook((form, main) =>
            {
                // The bolus button is visible for the reading taken 20 minutes ago.
                Open(main, r => r.RowValue == 160);
                object tags = Get(Get(main, "_L_Edit"), "uC_Edit_Group11");
                Assert.True(((PictureBox)Get(tags, "pb_Bolus")).Visible);
                string asked = null;
                // Answering OK to the bolus check question opens the settings page.
                Answer<G_Ask_MessageBox>(f => { asked = ((Label)Get(f, "lb_Message")).Text; Ok(f); });
                Click(tags, "pb_Bolus_Click");
                Assert.Equal(MainForm.rm.GetString("L_BolusCheck"), asked);
                // The settings page replaces everything in panel1 and is its only control.
                Control settings = ((Panel)Get(form, "panel1")).Controls.Cast<Control>().Single();
                Assert.IsType<NewPCLink.Setting.ST_Main>(settings);
                Assert.Contains((Control)Get(settings, "_Bolus"), ((Panel)Get(settings, "p_Result")).Controls.Cast<Control>());
            });
        }
    }
}
