/*
 * Runs real downloads from Home against an external simulated meter. SimMeter writes a JSON spec
 * to its own temporary directory, starts meter_sim.py with python3 and waits for it to print
 * "ready". It disposes by killing the process and removing the COM7 link and the directory.
 * FreshUser rebuilds the database with one current user. Download clicks Download and pumps the UI
 * until a condition holds or 30 seconds pass, while the Answer timer collects message texts and
 * closes or answers dialogs. The checks then read the database through TestDb.Sql and Home's
 * download list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NewPCLink;
using NewPCLink.General;
using NewPCLink.HOME;
using Xunit;

namespace PcLink.Tests
{
    // Download a meter's records over a serial port, from Home: the simulated meter
    // stubs/MeterSim/meter_sim.py serves a pty linked as COM7 and announces it to the WMI stand-in (stubs/Management).
    // Mono's SerialPort opens the pty only with stubs/SerialPty's libfakemodem.so preloaded: run the tests with
    // LD_PRELOAD=<repo>/NewPCLink/bin/Debug/net48/libfakemodem.so.
    public class SerialDownloadTests
    {
        const BindingFlags Field = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Three glucose readings, newest first, each with its own tag.
        /// </summary>
        const string Records = @"[{""time"": ""2024-05-18 07:00"", ""value"": 95, ""tag"": 1},
            {""time"": ""2024-05-17 12:30"", ""value"": 260, ""tag"": 2},
            {""time"": ""2024-05-17 08:30"", ""value"": 120, ""tag"": 1}]";

        /// <summary>The simulated meter on COM7 (a link in the current directory), from a spec written for the test.</summary>
        sealed class SimMeter : IDisposable
        {
            readonly Process process;
            /// <summary>
            /// A new GUID per instance keeps the files of different simulator runs apart.
            /// </summary>
            readonly string dir = Path.Combine(Path.GetTempPath(), "serialtests_" + Guid.NewGuid().ToString("N"));
            public string LogFile { get { return Path.Combine(dir, "frames.log"); } }
            /// <summary>
            /// Reads as empty until the simulator has written its log file.
            /// </summary>
            public string Log { get { return File.Exists(LogFile) ? File.ReadAllText(LogFile) : ""; } }

            public SimMeter(string project, string records, int flags = 0, string targets = @"{""0"": [70, 180], ""1"": [70, 130], ""2"": [70, 180]}", int users = 1)
            {
                // Fails straight away with a hint if the preload library is missing, because the
                // port could not be opened without it.
                Assert.True((Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "").Contains("libfakemodem.so"),
                    "run the tests with LD_PRELOAD=.../libfakemodem.so (stubs/SerialPty)");
                Directory.CreateDirectory(dir);
                // The spec is built by string concatenation, so records and targets must already
                // be valid JSON text. The flags go under key "0".
                File.WriteAllText(Path.Combine(dir, "meter.json"), @"{""project"": """ + project + @""", ""users"": " + users + @", ""serial"": ""0011223344556677"",
                    ""flags"": {""0"": " + flags + @"}, ""measure_range"": {""0"": [2, 60], ""1"": [0, 0]}, ""targets"": " + targets + @", ""records"": " + records + "}");
                // Points the process environment at the devices path that is also given to the
                // simulator as --pnp.
                Environment.SetEnvironmentVariable("PCLINK_PNP_DEVICES", Path.Combine(dir, "devices"));
                string sim = Path.GetDirectoryName(typeof(SimMeter).Assembly.Location);
                while (!File.Exists(Path.Combine(sim, "stubs", "MeterSim", "meter_sim.py"))) sim = Path.GetDirectoryName(sim);
                // Each argument is wrapped in double quotes so that paths with spaces survive.
                // Standard output is redirected so the ready line can be read.
                process = Process.Start(new ProcessStartInfo("python3", string.Join(" ", new[] {
                    Path.Combine(sim, "stubs", "MeterSim", "meter_sim.py"), Path.Combine(dir, "meter.json"),
                    "--pty", "COM7", "--pnp", Path.Combine(dir, "devices"), "--log", LogFile }.Select(a => "\"" + a + "\"")))
                    { UseShellExecute = false, RedirectStandardOutput = true });
                // Blocks until the simulator's first output line. If the process exits first,
                // ReadLine returns null and the assertion fails.
                Assert.Equal("ready", process.StandardOutput.ReadLine());
            }

            public void Dispose()
            {
                // The process is waited on before its link and directory are deleted.
                process.Kill();
                process.WaitForExit();
                Environment.SetEnvironmentVariable("PCLINK_PNP_DEVICES", null);
                // COM7 is a link in the current directory, so it is removed by that relative name.
                File.Delete("COM7");
                Directory.Delete(dir, true);
            }
        }

        /// <summary>A fresh database with one user (the current one, the schema's default targets), searching serial ports only.</summary>
        static int FreshUser(string setUp = "", params object[] args)
        {
            TestDb.Fresh();
            // Only UserID and Birthday are given, so the schema's defaults supply the targets.
            // last_insert_rowid returns the new user number.
            int userNo = Convert.ToInt32(TestDb.Sql("INSERT INTO UserProfile (UserID, Birthday) VALUES (@name, @birthday); SELECT last_insert_rowid()",
                "@name", "Ann", "@birthday", "1980.02.03").Rows[0][0]);
            // The fixed parameters come first, and args are appended after them, so SQL passed in
            // setUp can use its own parameters, such as @on.
            TestDb.Sql("INSERT INTO UserQuery (UserNo, FromDate, EndDate) VALUES (@user, @from, @end); UPDATE SysDefine SET ConnectOrder = @order; " + setUp,
                new object[] { "@user", userNo, "@from", "2024.05.01", "@end", "2024.05.31", "@order", "2" }.Concat(args).ToArray());
            // Makes the new user the program's current user.
            NewPCLink.Properties.Settings.Default.UserNo = userNo;
            return userNo;
        }

        static T Get<T>(object owner, string field)
        {
            Type type = owner.GetType();
            while (type.GetField(field, Field) == null) type = type.BaseType;
            return (T)type.GetField(field, Field).GetValue(owner);
        }

        /// <summary>
        /// A timer, which also ticks in modal loops, that collects and closes each message box that is not "Downloading"
        /// and hands other dialogs to answer.
        /// </summary>
        static System.Windows.Forms.Timer Answer(List<string> messages, Action<Form> answer = null)
        {
            // Every 100 ms, and also inside modal loops, checks for visible dialogs. Disposing the
            // timer through using stops it.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The open forms are copied with ToList because closing a form changes
                // Application.OpenForms during the loop.
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !(f is MainForm)).ToList())
                {
                    if (!(open is G_MessageBox))
                    {
                        // A dialog handed to answer has to be closed by it; otherwise it is still
                        // visible on the next tick and answered again.
                        if (answer != null) answer(open);
                        else { messages.Add(open.GetType().Name); open.Close(); }
                    }
                    else if (!Get<Label>(open, "lb_Message").Text.StartsWith(MainForm.rm.GetString("H_Downloading")))
                    {
                        messages.Add(Get<Label>(open, "lb_Message").Text);
                        open.Close();
                    }
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>Clicks Download on Home and runs the program until done(messages) holds (default: a message is shown).</summary>
        static List<string> Download(MainForm form, Func<List<string>, bool> done = null, Action<Form> answer = null)
        {
            List<string> messages = new List<string>();
            using (Answer(messages, answer))
            {
                H_Home home = Get<H_Home>(form, "_UC_Home");
                // The Download label's click handler is called with a null sender.
                typeof(H_Home).GetMethod("lb_Download_Click", Field).Invoke(home, new object[] { null, EventArgs.Empty });
                DateTime end = DateTime.Now.AddSeconds(30);
                // The default condition ends the loop at the first collected message.
                while (!(done ?? (m => m.Count > 0))(messages))
                {
                    // The timeout names the messages collected so far, which shows how far the
                    // download got.
                    if (DateTime.Now > end) throw new TimeoutException("the download did not end; shown: " + string.Join(" / ", messages));
                    TestApp.Pump(50);
                }
            }
            return messages;
        }

        static string Text(string key)
        {
            return MainForm.rm.GetString(key);
        }

        /// <summary>The values in Home's list of the records just imported.</summary>
        static IEnumerable<string> Shown(H_DownloadList list)
        {
            // Reads column 5, the value column, and skips empty cells, so unused rows don't count.
            return Get<H_dataGridView>(list, "uC_dataGridView1").dataGridView1.Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells[5].Value as string).Where(v => !string.IsNullOrEmpty(v)).ToList();
        }

        [Fact]
        public void DownloadStoresTheMetersRecordsAndADownloadAgainOnlyTheNewOnes()
        {
            int userNo = FreshUser();
            TestApp.Run(form =>
            {
                using (new SimMeter("4279", Records, flags: 4))   // DD/MM dates, mg/dL
                    Assert.Equal(new[] { Text("H_ImportSuccess") }, Download(form));

                DataTable records = TestDb.Sql("SELECT mDate, mTime, Para1Value, MeterTag, SN, LastImport FROM MRecords WHERE UserNo = @user ORDER BY mDate, mTime", "@user", userNo);
                // Records are stored sorted by date, with seconds set to 00 and each meter tag
                // kept.
                Assert.Equal(new[] { "2024.05.17 08:30:00 120 1", "2024.05.17 12:30:00 260 2", "2024.05.18 07:00:00 95 1" },
                    records.Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1] + " " + r[2] + " " + r[3]));
                // Every record carries the serial number from the simulator's spec.
                Assert.All(records.Rows.Cast<DataRow>(), r => Assert.Equal("0011223344556677", r["SN"]));
                DataRow mapping = TestDb.Sql("SELECT * FROM MeterMapping").Rows.Cast<DataRow>().Single();
                Assert.Equal("0011223344556677", mapping["meterSN"]);
                Assert.Equal(new byte[] { 0xB2, 0x30, 0x00, 0x07, 0x5F, 0x00, 0x00, 0x40 }, mapping["lastRawByte"]);   // the newest record
                // The mapping row notes which features the meter supports.
                Assert.Equal(new object[] { true, true, true }, new[] { mapping["isSupportMPUnit"], mapping["isSupportDTExpression"], mapping["isSupportTargetRange"] });
                DataRow connect = TestDb.Sql("SELECT * FROM UserConnect").Rows.Cast<DataRow>().Single();
                Assert.Equal(new object[] { userNo, "2", "7" }, connect.ItemArray);   // RS232, COM7
                // After the download, SoftwareSetting.DateFormat holds "1".
                Assert.Equal("1", TestDb.Sql("SELECT DateFormat FROM SoftwareSetting").Rows[0][0]);
                H_DownloadList list = Get<H_DownloadList>(Get<H_Home>(form, "_UC_Home"), "uC_DownloadList");
                Assert.True(list.Visible);
                // The list shows the imported readings newest first.
                Assert.Equal(new[] { "95", "260", "120" }, Shown(list));

                // Substring(1) drops the opening bracket of Records, so the new reading is
                // prepended to the same three older ones.
                using (new SimMeter("4279", @"[{""time"": ""2024-05-19 21:15"", ""value"": 150, ""tag"": 0}, " + Records.Substring(1), flags: 4))
                    Assert.Equal(new[] { Text("H_ImportSuccess") }, Download(form));
                records = TestDb.Sql("SELECT mDate, Para1Value, LastImport FROM MRecords WHERE UserNo = @user ORDER BY mDate, mTime", "@user", userNo);
                Assert.Equal(4, records.Rows.Count);
                // Only the new reading is stored and marked LastImport "1". The earlier three are
                // no longer marked as the last import.
                Assert.Equal(new[] { "2024.05.19 150" }, records.Rows.Cast<DataRow>().Where(r => (string)r["LastImport"] == "1").Select(r => r[0] + " " + r[1]));
                Assert.Equal(new[] { "150" }, Shown(list));

                // 40 new records where 12 rows fit: the slider is a 28th of the bar, as after a resize
                string forty = "[" + string.Join(", ", Enumerable.Range(0, 40).Select(i =>
                    @"{""time"": """ + new DateTime(2024, 6, 9, 20, 0, 0).AddHours(-4 * i).ToString("yyyy-MM-dd HH:mm") + @""", ""value"": " + (100 + i) + @", ""tag"": 0}")) + "]";
                using (new SimMeter("4279", forty, flags: 4))
                    Assert.Equal(new[] { Text("H_ImportSuccess") }, Download(form));
                H_ScrollBar bar = Get<H_ScrollBar>(list, "uC_ScrollBar1");
                Assert.Equal(40, Shown(list).Count());
                // The slider height is the bar height divided by 28 using integer division.
                Assert.Equal(bar.Height / 28, bar.SliderHeight);
            });
        }

        [Fact]
        public void MeterNotInSupportMeterIsRefused()
        {
            FreshUser();
            TestApp.Run(form =>
            {
                using (new SimMeter("4216", Records))   // a glucose meter TeldaLorPcLink knows, not in SupportMeter
                    Assert.Equal(new[] { Text("H_Msg_MeterNoSupport") }, Download(form));
                // The sum being zero means that neither records nor a connection were stored.
                Assert.Equal(0, TestDb.Sql("SELECT * FROM MRecords").Rows.Count + TestDb.Sql("SELECT * FROM UserConnect").Rows.Count);
            });
        }

        [Fact]
        public void MultiUserMeterDownloadsTheChosenUsersAndOffersThemAgain()
        {
            int userNo = FreshUser();
            // Three readings for meter users 2, 3 and 1 without an opening bracket, so they can
            // follow either "[" or newer.
            const string pressure = @"{""time"": ""2024-06-03 08:10"", ""sys"": 131, ""dia"": 86, ""map"": 101, ""pulse"": 73, ""user"": 2},
                {""time"": ""2024-06-02 21:40"", ""sys"": 145, ""dia"": 95, ""map"": 112, ""pulse"": 83, ""user"": 3},
                {""time"": ""2024-06-01 07:10"", ""sys"": 121, ""dia"": 79, ""map"": 93, ""pulse"": 70, ""user"": 1}]";
            // One more reading for meter user 2. It opens the array and ends with ", ".
            const string newer = @"[{""time"": ""2024-06-04 08:00"", ""sys"": 129, ""dia"": 84, ""map"": 99, ""pulse"": 71, ""user"": 2}, ";
            TestApp.Run(form =>
            {
                List<string> offered = new List<string>();
                // answers the users dialog (noting what it lists and has checked): checks users and OK, or Cancel
                Func<bool, int[], Action<Form>> choose = (ok, check) => dialog =>
                {
                    CheckedListBox users = Get<CheckedListBox>(dialog, "clb_Items");
                    offered.Add(string.Join(",", users.Items.Cast<string>()) + ": " + string.Join(",", users.CheckedIndices.Cast<int>()));
                    foreach (int i in check) users.SetItemChecked(i, true);
                    typeof(H_Form_Choose).GetMethod(ok ? "pb_OK_Click" : "pb_Cancel_Click", Field).Invoke(dialog, new object[] { null, EventArgs.Empty });
                };
                // a blood pressure download ends with no message: its "Downloading" is closed
                Func<List<string>, bool> ended = m => m.Count > 0 || !Application.OpenForms.OfType<G_MessageBox>().Any(f => f.Visible);
                Func<string[]> records = () => TestDb.Sql("SELECT MeterUserNo, Para1Value, Para2Value, Para3Value, LastImport FROM MRecords WHERE UserNo = @user ORDER BY mDate",
                    "@user", userNo).Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)).ToArray();
                H_DownloadList list = Get<H_DownloadList>(Get<H_Home>(form, "_UC_Home"), "uC_DownloadList");
                // The four meter users that the dialog lists, followed by ": ".
                string all = string.Join(",", Enumerable.Range(1, 4).Select(i => Text("F_User") + " " + i)) + ": ";

                // Indices 1 and 2 pick meter users 2 and 3, so user 1's reading is skipped.
                using (new SimMeter("3128", "[" + pressure, users: 4))
                    Assert.Empty(Download(form, ended, choose(true, new[] { 1, 2 })));
                // Each row holds the meter user, systolic, diastolic and pulse (the mean pressure
                // is not among these columns) and LastImport.
                Assert.Equal(new[] { "3 145 95 83 1", "2 131 86 73 1" }, records());
                // The chosen users are saved on the meter's mapping row.
                Assert.Equal("U02U03", TestDb.Sql("SELECT Users FROM MeterMapping").Rows[0][0]);
                Assert.Equal(new[] { "131/86", "145/95" }, Shown(list));

                using (new SimMeter("3128", newer + pressure, users: 4))
                {
                    // Cancelling the users dialog ends the download with H_ConnectFail and adds no
                    // records.
                    Assert.Equal(new[] { Text("H_ConnectFail") }, Download(form, ended, choose(false, new int[0])));
                    Assert.Equal(2, records().Length);
                    // Nothing new is checked; the two users saved earlier are already checked, so
                    // OK downloads their new reading.
                    Assert.Empty(Download(form, ended, choose(true, new int[0])));
                }
                // The first dialog had nothing checked. The later ones arrive with indices 1 and 2
                // checked from the saved users.
                Assert.Equal(new[] { all, all + "1,2", all + "1,2" }, offered);
                // Older readings are not stored twice. Only the new one carries LastImport 1.
                Assert.Equal(new[] { "3 145 95 83 0", "2 131 86 73 0", "2 129 84 71 1" }, records());
                Assert.Equal(new[] { "129/84" }, Shown(list));
            });
        }

        [Fact]
        public void ProfileSetsTheMetersClockThenClearsItsMemoryAndPowersItOff()
        {
            // The setUp SQL turns on three profile switches through its own @on parameter.
            FreshUser("UPDATE UserProfile SET IsSyncTime = @on, IsClearMeterRec = @on, IsPowerOff = @on", "@on", "1");
            TestApp.Run(form =>
            {
                using (SimMeter meter = new SimMeter("4279", Records, flags: 4))
                {
                    Assert.Equal(new[] { Text("H_ImportSuccess") }, Download(form));
                    string log = meter.Log;
                    // The clock time the simulator logged must be within 2 minutes of now.
                    DateTime set = DateTime.ParseExact(Regex.Match(log, @"clock set (.*)").Groups[1].Value, "yyyy-MM-dd HH:mm", System.Globalization.CultureInfo.InvariantCulture);
                    Assert.True(Math.Abs((DateTime.Now - set).TotalMinutes) < 2, "clock set to " + set);
                    // The log must show this order: clock set, then the first "rx 5125", then the
                    // last "rx 5126", then memory cleared, then power off.
                    Assert.True(log.IndexOf("clock set") < log.IndexOf("rx 5125") && log.LastIndexOf("rx 5126") < log.IndexOf("memory cleared")
                        && log.IndexOf("memory cleared") < log.IndexOf("power off"), log);
                }
                Assert.Equal(3, TestDb.Sql("SELECT * FROM MRecords").Rows.Count);
            });

            // a database that can't store a new record: the download fails and the meter keeps the record
            TestDb.Sql("CREATE TRIGGER refuse BEFORE INSERT ON MRecords BEGIN SELECT RAISE(ABORT, 'disk full'); END");
            TestApp.Run(form =>
            {
                using (SimMeter meter = new SimMeter("4279", @"[{""time"": ""2024-05-19 21:15"", ""value"": 150, ""tag"": 0}, " + Records.Substring(1), flags: 4))
                {
                    // The loop waits for two messages and compares them in sorted order, because
                    // they may arrive in either order.
                    Assert.Equal(new[] { Text("H_Msg_DB_Save_fail"), Text("H_Fail") }.OrderBy(m => m), Download(form, m => m.Count >= 2).OrderBy(m => m));
                    // When saving fails, the meter's memory is not cleared.
                    Assert.DoesNotContain("memory cleared", meter.Log);
                }
            });
        }

        /// <summary>Answers H_Form_TargetRange by choosing a side (pb_Meter2PC or pb_PC2Meter) and OK.</summary>
        static Action<Form> Choose(string side)
        {
            // The side's picture box is passed as the sender to the target-setting handler, and OK
            // is clicked after it.
            return dialog =>
            {
                typeof(H_Form_TargetRange).GetMethod("pb_TargetSet_Click", Field).Invoke(dialog, new object[] { Get<PictureBox>(dialog, side), EventArgs.Empty });
                typeof(H_Form_TargetRange).GetMethod("pb_OK_Click", Field).Invoke(dialog, new object[] { null, EventArgs.Empty });
            };
        }

        [Fact]
        public void DifferingTargetRangesAreSyncedTheWayTheUserChooses()
        {
            int userNo = FreshUser();
            // Keys 0, 1 and 2 line up with the Gen, AC and PC target columns that are read below.
            const string meterTargets = @"{""0"": [80, 160], ""1"": [80, 120], ""2"": [90, 170]}";
            TestApp.Run(form =>
            {
                using (SimMeter meter = new SimMeter("4279", Records, 4, meterTargets))
                {
                    // With PC2Meter, the program writes the schema-default targets to the meter
                    // and leaves the profile as it was.
                    Assert.Contains(Text("ST_Success"), Download(form, m => m.Contains(Text("ST_Success")), Choose("pb_PC2Meter")));
                    Assert.All(new[] { "target 0 set 70-180", "target 1 set 70-130", "target 2 set 70-180" }, set => Assert.Contains(set, meter.Log));
                }
                Func<string> profile = () => string.Join(" ", TestDb.Sql("SELECT TG_BGGen_Lo, TG_BGGen_Hi, TG_BGAC_Lo, TG_BGAC_Hi, TG_BGPC_Lo, TG_BGPC_Hi FROM UserProfile WHERE UserNo = @user",
                    "@user", userNo).Rows[0].ItemArray);
                Assert.Equal("70 180 70 130 70 180", profile());

                using (new SimMeter("4279", Records, 4, meterTargets))
                    Download(form, m => profile() != "70 180 70 130 70 180", Choose("pb_Meter2PC"));
                Assert.Equal("80 160 80 120 90 170", profile());
            });
        }

        [Fact]
        public void ReadingAboveTheLimitMakesAMessageThatIsCountedReadAndDeleted()
        {
            int userNo = FreshUser();
            TestApp.Run(form =>
            {
                using (new SimMeter("4279", Records, flags: 4))
                    Download(form);
                DataRow msg = TestDb.Sql("SELECT * FROM MsgRecords WHERE UserNo = @user", "@user", userNo).Rows.Cast<DataRow>().Single();
                // A single message counts one reading and spans the dates of the downloaded
                // records.
                Assert.Equal(new object[] { 1, false, "2024.05.17", "2024.05.18" }, new[] { msg["Amount"], msg["IsRead"], msg["StartDate"], msg["EndDate"] });
                G_MessageImage badge = Get<G_MessageImage>(form, "messageimage1");
                Assert.Equal(1, Get<int>(badge, "_iUnRead"));

                // Clicking the unread badge opens the message page.
                typeof(MainForm).GetMethod("messageimage1_Click", Field).Invoke(form, new object[] { null, EventArgs.Empty });
                H_MsgMain page = Get<H_MsgMain>(form, "_MsgMain");
                DataGridView list = Get<DataGridView>(page, "dgv_Msg");
                Assert.Contains("240", (string)list.Rows.Cast<DataGridViewRow>().Single().Cells[1].Value);
                MethodInfo click = typeof(H_MsgMain).GetMethod("dgv_Msg_CellClick", Field);
                List<string> shown = new List<string>();
                // The message box that the cell click shows is collected and closed by the timer.
                using (Answer(shown))
                    click.Invoke(page, new object[] { list, new DataGridViewCellEventArgs(1, 0) });
                Assert.Contains("240", shown.Single());
                // Reading the message marks it as read in the database and clears the unread
                // count.
                Assert.Equal(true, TestDb.Sql("SELECT IsRead FROM MsgRecords").Rows[0][0]);
                Assert.Equal(0, Get<int>(badge, "_iUnRead"));

                // A click in the delete column removes the message from both the list and the
                // table.
                click.Invoke(page, new object[] { list, new DataGridViewCellEventArgs(Get<DataGridViewColumn>(page, "col_Delete").Index, 0) });
                Assert.Equal(0, list.Rows.Count);
                Assert.Equal(0, TestDb.Sql("SELECT * FROM MsgRecords").Rows.Count);
            });
        }
    }
}
