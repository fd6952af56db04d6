/*
 * Tests the USER pages and the main window inside this process. Each test seeds the SQLite file,
 * starts the program through TestApp.Run, and calls the pages' private handlers and fields by
 * reflection on the UI thread. A dialog shown with ShowDialog blocks the step that opens it, so
 * the step queues the answer with Answer<T> before the click, and Ok stores the message in the
 * static said for the assertions that follow. Database checks read the file directly with Scalar.
 * Some tests run the program twice to see what a restart reloads.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NewMSChart;
using NewMSChart.Define;
using NewPCLink;
using NewPCLink.General;
using NewPCLink.Statistics;
using NewPCLink.USER;
using Xunit;
using MeterType = TeldaLor.BLE_PcLink.Connection.BLEConnection.eMeterType;
using Settings = NewPCLink.Properties.Settings;
using static PcLink.Tests.TestApp;

namespace PcLink.Tests
{
    // USER pages and the main window, from the program's start, with its own pages and dialogs.
    public class UsersTests
    {
        /// <summary>
        /// Passes a null sender and empty args, so a handler called this way must not depend on its
        /// sender.
        /// </summary>
        static void Click(object o, string handler) { Call(o, handler, null, EventArgs.Empty); }

        // Answers the next dialog of exactly type T (ShowDialog blocks the steps) from the UI loop.
        static void Answer<T>(Action<T> act) where T : Form
        {
            // Matches the exact type, so a dialog of a type derived from T is not answered.
            TestApp.Answer(f => f.GetType() == typeof(T), f => act((T)f));
        }

        /// <summary>
        /// Static, so the lambda answering a dialog and the step after the click share it. It keeps
        /// the last message until the next Ok and is not cleared between tests.
        /// </summary>
        static string said;
        /// <summary>
        /// Setting DialogResult on a modal form closes it, and ShowDialog returns that result to
        /// the handler that opened it.
        /// </summary>
        static void Ok(Form f) { said = ((Label)Get(f, "lb_Message")).Text; f.DialogResult = DialogResult.OK; }

        // Picks an item of a drop-down as a click on its row does.
        static void Pick(UC_Combobox2 combo, string value)
        {
            DataGridView list = (DataGridView)Get(combo, "dataGridView1");
            // Matches the value in column 1, while column 0 holds the shown text; in the users
            // list the value "+" picks the add-user row. First throws when no row holds the value.
            int row = list.Rows.Cast<DataGridViewRow>().First(r => r.Cells[1].Value.ToString() == value).Index;
            // Sends the cell click the drop-down handles itself, so its own selection logic runs.
            Call(combo, "dataGridView1_CellClick", null, new DataGridViewCellEventArgs(0, row));
        }

        /// <summary>
        /// The current page is the first control in panel1, or null when the panel is empty.
        /// </summary>
        static Control Page(MainForm form) { return ((Panel)Get(form, "panel1")).Controls.Cast<Control>().FirstOrDefault(); }
        static UC_Combobox2 Users(MainForm form) { return (UC_Combobox2)Get(form, "uC_User"); }

        static void Type(U_basic_profile p, string box, string text) { ((UC_MultipleTexbox)Get(p, box)).setValue(text); }

        static string Error(U_basic_profile p, string box)
        {
            // The box shows its validation error as a tooltip on its inner text box.
            UC_MultipleTexbox tb = (UC_MultipleTexbox)Get(p, box);
            ToolTip tip = (ToolTip)Get(tb, "toolTip1");
            // An inactive tooltip counts as no error and gives null.
            return tip.Active ? tip.GetToolTip((Control)Get(tb, "transparentRtb1")) : null;
        }

        static void Fill(U_basic_profile p, string name, DateTime birthday)
        {
            Type(p, "uC_tbName", name);
            ((MaskedDateTextBox)Get(p, "mtb_Birthday")).DateValue = birthday;
        }

        static object Scalar(string sql)
        {
            // Opens a separate connection for each query, apart from the program's DataBase
            // object. Sql runs statements through it and drops the result; the tests pass several
            // semicolon-separated statements in one string.
            using (SQLiteConnection c = new SQLiteConnection("Data Source=" + TestDb.FilePath))
            using (SQLiteCommand cmd = new SQLiteCommand(sql, c))
            {
                c.Open();
                return cmd.ExecuteScalar();
            }
        }

        // A fresh database with the named users, each with the default units and query, made as the add-user page makes them.
        static void Seed(params string[] names)
        {
            TestDb.Fresh();
            DataBase db = new DataBase();
            Assert.True(db.Open());
            foreach (string n in names)
            {
                // Units are read from the system defaults for each user added.
                var u = db.Query_SysDefine().SysDefineUnit;
                db.UserProfile_add(new stUserProfile { UserID = n, Birthday = new DateTime(1980, 3, 15), sIconFormat = "", BGUnit = u.S_BG_Unit, KTUnit = u.S_KT_Unit,
                    CHOLUnit = u.S_CHOL_Unit, UAUnit = u.S_UA_Unit, LACUnit = u.S_Lac_Unit, HCTUnit = u.S_HCT_Unit, TGUnit = u.S_TG_Unit, HbUnit = u.S_Hb_Unit,
                    BP_Unit = u.S_BP_Unit, IRT_Unit = u.S_IRT_Unit, WS_Unit = u.S_WS_Unit });
                UserQueryClass q = db.Query_SysDefine().UserDefaultQuery;
                // Users are added in the order given, and the tests take the second seeded user as
                // UserNo 2. The default query is saved under the number found by name, so
                // UserQuery gets one row per user.
                q.UserNo = db.FindUserNo(n);
                db.Update_UserQuery(q);
            }
            db.Close();
        }

        static void Open(MainForm form, string button) { Call(form, "F_pb_Click", Get(form, button), EventArgs.Empty); }

        static U_basic_profile Profile(Control page) { return (U_basic_profile)Get(page, "uC_basic_profile1"); }

        static string Text(U_basic_profile p, string box) { return ((UC_MultipleTexbox)Get(p, box)).getValue(); }

        static void Sql(string sql) { Scalar(sql); }

        /// <summary>
        /// The avatar lives beside the database file, named by user number with .png.
        /// </summary>
        static string Avatar(int userNo) { return Path.Combine(Path.GetDirectoryName(TestDb.FilePath), userNo + ".png"); }

        /// <summary>
        /// Xlib calls used by ControlAt to ask the X server which window lies on top at a point.
        /// </summary>
        [DllImport("libX11")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11")] static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11")] static extern bool XTranslateCoordinates(IntPtr display, IntPtr from, IntPtr to, int x, int y, out int toX, out int toY, out IntPtr child);
        [DllImport("libX11")] static extern int XCloseDisplay(IntPtr display);

        // The control whose window X finds on top at the centre of c (without a window manager: the one raised last).
        static Control ControlAt(Control c)
        {
            // The centre of c in screen coordinates, which equal root-window coordinates.
            Point p = c.PointToScreen(new Point(c.Width / 2, c.Height / 2));
            // XOpenDisplay with a null name opens the display named by the DISPLAY environment
            // variable.
            IntPtr display = XOpenDisplay(IntPtr.Zero), root = XDefaultRootWindow(display), window = root, child;
            while (XTranslateCoordinates(display, root, window, p.X, p.Y, out _, out _, out child) && child != IntPtr.Zero) window = child;
            XCloseDisplay(display);
            // Maps the X window back to a control of this process, or null if none has that
            // handle.
            return Control.FromHandle(window);
        }

        [Fact]
        public void FirstStartAddsTheFirstUserAndOpensHomeWithHer()
        {
            TestDb.Fresh();
            TestApp.Run(form =>
            {
                // With no users, start-up shows the add-user page; the add page itself is the
                // first control of panel1's page.
                U_AddNewUser add = (U_AddNewUser)Page(form).Controls[0];
                U_basic_profile p = Profile(add);
                Fill(p, "Alice", new DateTime(1980, 3, 15));
                Click(p, "Uc_Female_Click");
                // Queued before the click, because the confirmation box blocks the click handler
                // until it is closed.
                Answer<G_Tick_MessageBox>(Ok);
                Click(add, "pb_AddnewUser_Click");

                Assert.Equal(MainForm.rm.GetString("ST_Success"), said);
                Assert.IsType<NewPCLink.HOME.H_Home>(Page(form));
                Assert.Equal("Alice", Users(form).UC_NowValue.sText);
                // The first user gets number 1, and the female button stores Gender as "1".
                Assert.Equal(1, Settings.Default.UserNo);
                Assert.Equal("1", Scalar("select Gender from UserProfile where UserID='Alice'").ToString());
            });
        }

        [Fact]
        public void AddedUserKeepsHerUnitsGetsTheDefaultQueryAndJoinsTheDropDown()
        {
            Seed("Alice");
            TestApp.Run(form =>
            {
                Pick(Users(form), "+");
                U_AddNewUser add = (U_AddNewUser)Page(form).Controls[0];
                U_basic_profile p = Profile(add);
                Fill(p, "Bob", new DateTime(1975, 7, 4));
                // a unit picked after a value that is no number leaves it alone; after a number it converts it: 180 cm ->
                // 70.9 inch, 80 kg -> 176.4 lb
                Type(p, "uC_tbHeight", "17 5");
                Pick((UC_Combobox2)Get(p, "uC_cbHeight"), "1");
                Assert.Equal("17 5", Text(p, "uC_tbHeight"));
                Pick((UC_Combobox2)Get(p, "uC_cbHeight"), "0");
                Type(p, "uC_tbHeight", "180");
                Pick((UC_Combobox2)Get(p, "uC_cbHeight"), "1");
                Assert.Equal("70.9", Text(p, "uC_tbHeight"));
                Type(p, "uC_tbWeight", "80");
                Pick((UC_Combobox2)Get(p, "uC_cbWeight"), "1");
                Assert.Equal("176.4", Text(p, "uC_tbWeight"));
                Answer<G_Tick_MessageBox>(Ok);
                Click(add, "pb_AddnewUser_Click");

                Assert.Equal("Bob", Users(form).UC_NowValue.sText);
                DataGridView items = (DataGridView)Get(Users(form), "dataGridView1");
                Assert.Equal(new[] { "Alice", "Bob", "+" }, items.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()));
                // Both units are stored as picked (1), with the converted height and weight
                // rounded to one decimal place.
                Assert.Equal("1|70.9|1|176.4", Scalar("select HeightUnit||'|'||round(Height,1)||'|'||WeightUnit||'|'||round(Weight,1) from UserProfile where UserID='Bob'"));
                // UserNo 2 is the added user, since the seed made number 1.
                Assert.Equal(MainForm._sysDefine.UserDefaultQuery.DatePeriod.ToString(), Scalar("select DatePeriod from UserQuery where UserNo=2").ToString());
                // Adding a user also writes the current date and time formats to SoftwareSetting.
                Assert.Equal(Settings.Default.DateFormat + Settings.Default.TimeFormat, Scalar("select DateFormat||TimeFormat from SoftwareSetting"));

                // her first visit to Statistics shows the default period (a week up to today) and her readings of it
                Assert.True(MainForm._DBObj.MRecords_Insert(new[] { 9, 3, 1 }.Select(back => StatisticsTests.Rec(2, back, "08:00:00", MeterType.MP, 0, (100 + back).ToString())).ToList(), false));
                Open(form, "F_pb_Statistics");
                StatisticsMain stats = (StatisticsMain)Page(form);
                Assert.Equal(Public_Function.getFromDate(DatePeriedEnum.week1).convertDateToString(Public_Function.getDateFormat()) + "~"
                    + DateTime.Today.convertDateToString(Public_Function.getDateFormat()), ((Label)Get(Get(stats, "_ucDateRange"), "l_Date")).Text);
                Assert.Equal(new double[] { 103, 101 }, StatisticsTests.Ys(StatisticsTests.ChartOf(stats, SoftwareDefined.LeftTapEnum.BG), "BGSeries"));
                string[][] table = StatisticsTests.Shown(stats, SoftwareDefined.LeftTapEnum.BG);
                // 102 equals (103 + 101) / 2, and 2 is the number of readings inside the week.
                Assert.Equal(new[] { "102", "2" }, new[] { table[1][1], table[5][1] });
            });
        }

        [Fact]
        public void AddUserRefusesAnEmptyNameAUsedNameAndOneUserTooMany()
        {
            Seed("Alice");
            TestApp.Run(form =>
            {
                Pick(Users(form), "+");
                U_AddNewUser add = (U_AddNewUser)Page(form).Controls[0];
                U_basic_profile p = Profile(add);
                // A name of one space counts as empty: the confirmation says ST_Fail, and the name
                // box's tooltip holds U_UserName_empty.
                Fill(p, " ", new DateTime(1975, 7, 4));
                Answer<G_Tick_MessageBox>(Ok);
                Click(add, "pb_AddnewUser_Click");
                Assert.Equal(MainForm.rm.GetString("ST_Fail"), said);
                Assert.Equal(MainForm.rm.GetString("U_UserName_empty"), Error(p, "uC_tbName"));

                // "ALICE" is refused as a repeat of the seeded name, which differs only in letter
                // case; the table still has one row.
                Type(p, "uC_tbName", "ALICE");
                Answer<G_Tick_MessageBox>(Ok);
                Click(add, "pb_AddnewUser_Click");
                Assert.Equal(MainForm.rm.GetString("U_User_repeat"), Error(p, "uC_tbName"));
                Assert.Equal(1L, Scalar("select count(*) from UserProfile"));

                // a day-first birthday where dates are month-first
                Type(p, "uC_tbName", "Bob");
                ((MaskedDateTextBox)Get(p, "mtb_Birthday")).Text = "25/12/1980";
                Answer<G_Tick_MessageBox>(Ok);
                Click(add, "pb_AddnewUser_Click");
                Assert.Equal(MainForm.rm.GetString("U_IncorrectFormat"), Error(p, "uC_tbBirthday"));
                Assert.Equal(1L, Scalar("select count(*) from UserProfile"));
            });

            // A second program run on five seeded users.
            Seed("A", "B", "C", "D", "E");
            TestApp.Run(form =>
            {
                // The answer is queued first, because the refusal box opens inside Pick. Its text
                // is U_Users_Max with the limit 5 appended, and Home stays the page shown.
                Answer<G_Tick_MessageBox>(Ok);
                Pick(Users(form), "+");
                Assert.Equal(MainForm.rm.GetString("U_Users_Max") + "5", said);
                Assert.IsType<NewPCLink.HOME.H_Home>(Page(form));
            });
        }

        [Fact]
        public void SwitchingUserLoadsHerUnitsQueryAndReferenceValuesAndShowsHerProfile()
        {
            Seed("Alice", "Bob");
            // User 2 gets BG unit "1", period 3 and BP shown, so switching to that user must carry
            // all three into Settings.
            Sql("update UserProfile set BGUnit='1' where UserNo=2; update UserQuery set DatePeriod=3, ShowBP=1 where UserNo=2");
            TestApp.Run(form =>
            {
                Pick(Users(form), "1");
                Open(form, "F_pb_Modify_User");
                // Flips KET while user 1 is current and clears the reference values, so the switch
                // must both save user 1's query and load fresh reference values.
                Settings.Default.ActiveKET = !Settings.Default.ActiveKET;
                bool aliceKet = Settings.Default.ActiveKET;
                MainForm._stReferenceValue = null;

                Pick(Users(form), "2");
                // The stored BG unit "1" is loaded as mmol.
                Assert.Equal((byte)UnitEnum.mmol, Settings.Default.BG_Unit);
                Assert.Equal(3, Settings.Default.DatePeriod);
                Assert.True(Settings.Default.ActiveBP);
                Assert.NotNull(MainForm._stReferenceValue);
                Assert.Equal("Bob", Text(Profile(Page(form)), "uC_tbName"));
                // Alice's query was saved when she was left
                Assert.Equal(aliceKet ? "1" : "0", Scalar("select ShowKT from UserQuery where UserNo=1").ToString());
            });
        }

        [Fact]
        public void EditedProfileAndDownloadOptionsAreStoredAndShownAgainAfterARestart()
        {
            Seed("Bob");
            // Clear-records starts off (0) and sync-time on (1); each button click below flips one
            // of them, so they end stored as 1 and 0.
            Sql("update UserProfile set Height=70, HeightUnit=1, Weight=180, WeightUnit=1, IsClearMeterRec=0, IsSyncTime=1, IsExistUserPic=1, UserPicExName='.png'");
            // A 20x20 avatar file exists, and the row says so; saving the profile without touching
            // the avatar must keep both.
            using (Bitmap b = new Bitmap(20, 20)) b.Save(Avatar(1));
            TestApp.Run(form =>
            {
                Open(form, "F_pb_Modify_User");
                U_ModifyUser m = (U_ModifyUser)Page(form);
                Type(Profile(m), "uC_tbWeight", "175");
                Click(m, "pb_deleteData_Click");
                Click(m, "pb_synctime_Click");
                Answer<G_Tick_MessageBox>(Ok);
                Click(m, "pb_Modify_user_Click");
                Assert.Equal(MainForm.rm.GetString("ST_Success"), said);
            });
            // Weight is stored as 175.0 in unit 1, and the height unit is unchanged.
            Assert.Equal("1|0|175.0|1|1", Scalar("select IsClearMeterRec||'|'||IsSyncTime||'|'||Weight||'|'||WeightUnit||'|'||HeightUnit from UserProfile"));
            // the avatar, left alone, is kept
            Assert.Equal("1|.png", Scalar("select IsExistUserPic||'|'||UserPicExName from UserProfile"));
            Assert.True(File.Exists(Avatar(1)));

            // A second run reads the stored options back: delete on, sync off, and the weight
            // shown as "175" without a decimal.
            TestApp.Run(form =>
            {
                Open(form, "F_pb_Modify_User");
                U_ModifyUser m = (U_ModifyUser)Page(form);
                Assert.True((bool)Get(m, "bDelete_On_off"));
                Assert.False((bool)Get(m, "bSync_On_Off"));
                Assert.Equal("175", Text(Profile(m), "uC_tbWeight"));
                Assert.Equal("1", ((UC_Combobox2)Get(Profile(m), "uC_cbWeight")).UC_NowValue.sValue);
            });
            File.Delete(Avatar(1));
        }

        [Fact]
        public void AvatarIsZoomedAndCroppedFromAnImageFileSavedInTeldalorDataAndRemoved()
        {
            Seed("Bob");
            string picture = Path.Combine(Path.GetTempPath(), "users_avatar_test.png");
            // A 400x300 picture, red on the left half and blue on the right, so each side of the
            // saved crop can be checked.
            using (Bitmap b = new Bitmap(400, 300))
            {
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.Clear(Color.Red);
                    g.FillRectangle(Brushes.Blue, 200, 0, 200, 300);
                }
                b.Save(picture);
            }
            TestApp.Run(form =>
            {
                Open(form, "F_pb_Modify_User");
                U_ModifyUser m = (U_ModifyUser)Page(form);
                // OpenFile queues the file dialog's answer before the click that opens the dialog.
                OpenFile(picture);
                Click(m, "pb_Avatar_Click");
                U_Icon icon = Application.OpenForms.OfType<U_Icon>().Single();
                PumpUntil(() => Get(icon, "myBmp") != null);   // the picture is loaded once the dialog is answered
                TestApp.Pump();
                // the dialog and its circle overlay lie above the grey backdrop, which is shown last
                Assert.Same(Get(icon, "pb_ok"), ControlAt((Control)Get(icon, "pb_ok")));
                Assert.Same(Get(icon, "_Circle"), ControlAt((Control)Get(icon, "_Circle")));
                PictureBox picked = (PictureBox)Get(icon, "pb_User");
                int width = picked.Width;
                // Mono sends the wheel to the focused control: the picture, which takes the focus when the mouse moves on it
                Call(picked, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 10, 10, 120));
                // One wheel notch, with a delta of 120, widens the picture by 60 pixels.
                Assert.Equal(width + 60, picked.Width);
                Click(icon, "pb_ok_Click");
                Answer<G_Tick_MessageBox>(Ok);
                Click(m, "pb_Modify_user_Click");

                Assert.Equal("1|.png", Scalar("select IsExistUserPic||'|'||UserPicExName from UserProfile"));
                using (Bitmap saved = new Bitmap(Avatar(1)))
                {
                    // the picture itself, as the dialog shows it through its half-transparent overlays: red left, blue right
                    Assert.Equal(Color.Red.ToArgb(), saved.GetPixel(saved.Width / 4, saved.Height / 2).ToArgb());
                    Assert.Equal(Color.Blue.ToArgb(), saved.GetPixel(saved.Width * 3 / 4, saved.Height / 2).ToArgb());
                    // The pixel at (1,1) in the saved image has alpha 0, i.e. it is fully
                    // transparent.
                    Assert.Equal(0, saved.GetPixel(1, 1).A);
                }

                // Opening the dialog again and pressing delete, then saving the profile, removes
                // the file and clears the flag.
                Click(m, "pb_Avatar_Click");
                icon = Application.OpenForms.OfType<U_Icon>().Single();
                PumpUntil(() => Get(icon, "myBmp") != null);
                Click(icon, "pb_delete_Click");
                Answer<G_Tick_MessageBox>(Ok);
                Click(m, "pb_Modify_user_Click");
                Assert.False(File.Exists(Avatar(1)));
                Assert.Equal("0", Scalar("select IsExistUserPic from UserProfile").ToString());
            });
            File.Delete(picture);
        }

        [Fact]
        public void DeletingAUserRemovesHerRowsAndAvatarAndSelectsTheFirstUser()
        {
            Seed("Alice", "Bob");
            // User 2 gets a row in every per-user table plus an avatar file. User 1 gets one
            // reading, which must survive the delete.
            Sql("update UserProfile set IsExistUserPic=1, UserPicExName='.png' where UserNo=2;" +
                "insert into MeterMapping(meterSN,UserNo,mDate,mTime) values ('4125012345678901',2,'2024.05.01','08:30:00');" +
                "insert into UserConnect values (2,'2','COM7');" +
                "insert into MRecords(UserNo,mDate,mTime,MeterType,Para1Type,Para1Value) values (2,'2024.06.02','19:00:00','0','0','123'),(1,'2024.06.02','19:00:00','0','0','99');" +
                "insert into DailyRecords(UserNo,mDate,mTime,DailyType,mValue) values (2,'2024.06.02','12:00:00','1',45);" +
                "insert into MsgRecords(UserNo,MsgNo,CreateDate,CreateTime,Amount) values (2,1,'2024.06.02','19:05:00',1)");
            using (Bitmap b = new Bitmap(20, 20)) b.Save(Avatar(2));
            TestApp.Run(form =>
            {
                Pick(Users(form), "2");
                Open(form, "F_pb_Modify_User");
                // The ask box is answered OK, and only then is the tick box's answer queued, so it
                // waits for the box shown after the confirmation.
                Answer<G_Ask_MessageBox>(f => { f.DialogResult = DialogResult.OK; Answer<G_Tick_MessageBox>(Ok); });
                Click(Page(form), "pb_DeleteUser_Click");

                Assert.Equal(MainForm.rm.GetString("G_DeleteSuccess"), said);
                foreach (string table in new[] { "UserProfile", "UserQuery", "UserConnect", "MeterMapping", "MRecords", "DailyRecords", "MsgRecords" })
                    Assert.Equal(0L, Scalar("select count(*) from " + table + " where UserNo=2"));
                // Only user 2's rows go: user 1's reading is still there.
                Assert.Equal(1L, Scalar("select count(*) from MRecords where UserNo=1"));
                Assert.False(File.Exists(Avatar(2)));
                // After the delete the first user becomes current and Home is shown.
                Assert.Equal(1, Settings.Default.UserNo);
                Assert.Equal("Alice", Users(form).UC_NowValue.sText);
                Assert.IsType<NewPCLink.HOME.H_Home>(Page(form));
            });
        }

        [Fact]
        public void DeviceListShowsTheMetersMappedToTheUser()
        {
            Seed("Alice", "Bob");
            // Two meters mapped to user 2 and one to user 1; only user 2's two may appear.
            Sql("insert into MeterMapping(meterSN,UserNo,mDate,mTime) values ('4125012345678901',2,'2024.05.01','08:30:00'),('4230112345678902',2,'2024.06.02','19:05:00'),('4125099999999999',1,'2024.01.01','07:00:00')");
            TestApp.Run(form =>
            {
                Pick(Users(form), "2");
                Open(form, "F_pb_Modify_User");
                DataGridView grid = (DataGridView)Get(Get(Page(form), "uC_deviceList1"), "dataGridView1");
                // Rows with an empty first cell are skipped.
                string[] shown = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).Where(t => t != "").ToArray();
                Assert.Equal(2, shown.Length);
                // Each row shows "TD-" and the serial's first four digits, then the U_SN text and
                // the full serial in parentheses, in the order of the mapping rows.
                Assert.StartsWith("TD-4125(" + MainForm.rm.GetString("U_SN") + ":4125012345678901)", shown[0]);
                Assert.StartsWith("TD-4230(", shown[1]);
            });
        }

        [Fact]
        public void MainWindowButtonsWorkAndClosingKeepsTheLastUserForTheNextStart()
        {
            Seed("Alice", "Bob");
            TestApp.Run(form =>
            {
                Open(form, "F_pb_Logbook");
                Assert.IsType<NewPCLink.LogBook.L_LogBook_Main>(Page(form));
                Open(form, "F_pb_Setting");
                Assert.IsType<NewPCLink.Setting.ST_Main>(Page(form));
                Open(form, "F_pb_Home");
                Assert.IsType<NewPCLink.HOME.H_Home>(Page(form));

                int full = form.Width;
                Click(form, "F_pb_Max_Click");
                // The first click shrinks the window to 70% of its full width, within 2 pixels
                // either way: a width of 1000 gives 698 to 702. The second click restores the full
                // width.
                Assert.InRange(form.Width, full * 7 / 10 - 2, full * 7 / 10 + 2);
                Click(form, "F_pb_Max_Click");
                Assert.Equal(full, form.Width);

                // A mouse-down at (30,20) followed by a move drags the window so that this point
                // stays under the cursor: Location becomes the cursor position minus (30,20).
                Call(form, "MainForm_MouseDown", form, new MouseEventArgs(MouseButtons.Left, 1, 30, 20, 0));
                Call(form, "MainForm_MouseMove", form, new MouseEventArgs(MouseButtons.Left, 0, 30, 20, 0));
                Assert.Equal(new Point(Control.MousePosition.X - 30, Control.MousePosition.Y - 20), form.Location);

                Pick(Users(form), "2");
                // Changes made just before closing: user 2's period in the settings, and LangNo
                // set to 0 directly in the file.
                Settings.Default.DatePeriod = 4;
                Sql("update SoftwareSetting set LangNo=0");
                Click(form, "F_pb_Close_Click");
            });
            Assert.Equal("4", Scalar("select DatePeriod from UserQuery where UserNo=2").ToString());
            // Closing wrote the LangNo setting back over the 0.
            Assert.Equal(Settings.Default.LangNo.ToString(), Scalar("select LangNo from SoftwareSetting").ToString());
            // Reload reads the saved settings again, so the 1 set here gives way to the stored 2
            // of the last user.
            Settings.Default.UserNo = 1;
            Settings.Default.Reload();
            Assert.Equal(2, Settings.Default.UserNo);

            // A new start opens with the user who was current when the window closed.
            TestApp.Run(form => Assert.Equal("Bob", Users(form).UC_NowValue.sText));
            // Mono's settings provider writes an empty <userSettings /> when the exe's config also lists the values
            Assert.DoesNotContain("<setting ", File.ReadAllText(typeof(MainForm).Assembly.Location + ".config"));
        }
    }
}
