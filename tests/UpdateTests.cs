/*
 * Tests the update check and tele-health uploads end to end against local HTTP servers, which are
 * started as python3 scripts on free ports. The update checks launch the built NewPCLink.exe under
 * mono as a separate process and read its windows through xdotool. Uploads run inside this process
 * through TestApp.Run and call the Setting page's private handlers by reflection. CheckForUpdate
 * rewrites the shipped config and, in its finally, puts back the config and updater and removes
 * temp files, so each call starts from the build's output. Uploads are checked through the
 * IsUpload flags in the SQLite file and the request bodies the server saves to a temp folder.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using NewPCLink;
using NewPCLink.General;
using NewPCLink.Setting;
using Xunit;
using eMeterType = TeldaLor.BLE_PcLink.Connection.BLEConnection.eMeterType;

namespace PcLink.Tests
{
    // Checking for an update at the end of start-up, and uploading readings from the Setting tele-health tab,
    // against the stand-ins stubs/UpdateServer and stubs/TeleHealth, started by the tests on free ports of this machine.
    public class UpdateTests
    {
        /// <summary>
        /// Private instance members only: Get and Call here find nothing public or static through
        /// these flags.
        /// </summary>
        const BindingFlags Field = BindingFlags.NonPublic | BindingFlags.Instance;
        // the build's output, which holds the program as the build ships it (this project's build makes it as NewPCLink's does)
        static readonly string Output = Path.GetDirectoryName(typeof(UpdateTests).Assembly.Location);
        /// <summary>
        /// CheckForUpdate replaces exactly this text in the shipped config, so it must match the
        /// config character for character, or the Replace leaves the config unchanged.
        /// </summary>
        const string SiteUrl = "http://updates.example/download/pclink/MyLink/";
        /// <summary>
        /// The program's own localized strings, looked up with the program's keys under the current
        /// UI culture. The expected titles, labels and failure texts therefore follow the language
        /// the tests run in.
        /// </summary>
        static readonly ResourceManager Texts = new ResourceManager("NewPCLink.LocalResource.Teldalor", typeof(MainForm).Assembly);
        // Application.CompanyName, which names the update site's folder: with no AssemblyCompany, the outermost namespace of Main
        static readonly string Company = typeof(MainForm).Namespace.Split('.')[0];

        /// <summary>A stand-in server (python3 stubs/...), which prints its port on its first line.</summary>
        sealed class StandIn : IDisposable
        {
            readonly Process process;
            /// <summary>
            /// The port the script chose and printed: tests build every URL from it, as the script
            /// binds to whatever free port it gets.
            /// </summary>
            public readonly int Port;

            public StandIn(string script, params string[] args)
            {
                // Starts at the test assembly's folder and walks up parent folders until the
                // script's relative path exists there, so the stubs folder is found wherever the
                // build output sits below it.
                string root = Path.GetDirectoryName(typeof(StandIn).Assembly.Location);
                while (!File.Exists(Path.Combine(root, script))) root = Path.GetDirectoryName(root);
                // Each argument is wrapped in double quotes so that a path with spaces stays one
                // argument. Standard output is redirected so that the port line can be read.
                process = Process.Start(new ProcessStartInfo("python3", string.Join(" ", new[] { Path.Combine(root, script) }.Concat(args).Select(a => "\"" + a + "\"")))
                    { UseShellExecute = false, RedirectStandardOutput = true });
                // ReadLine blocks until the script prints its first line, so no caller sees the
                // object before the port is known. If the script ends without printing, ReadLine
                // returns null and int.Parse throws.
                Port = int.Parse(process.StandardOutput.ReadLine());
            }

            public void Dispose()
            {
                // Kills the script if it is still running, then waits for it to end. A second
                // Dispose, as in the server-error test, finds it exited and only waits.
                if (!process.HasExited) process.Kill();
                process.WaitForExit();
            }
        }

        /// <summary>
        /// GetField with these flags does not return private fields declared on a base class, so
        /// the loop walks up from the runtime type to the class that declares the field.
        /// </summary>
        static object Get(object o, string name)
        {
            Type type = o.GetType();
            while (type.GetField(name, Field) == null) type = type.BaseType;
            return type.GetField(name, Field).GetValue(o);
        }

        /// <summary>
        /// GetMethod by name alone throws AmbiguousMatchException when the name is overloaded. The
        /// method's return value is discarded.
        /// </summary>
        static void Call(object o, string method, params object[] args) => o.GetType().GetMethod(method, Field).Invoke(o, args);

        /// <summary>
        /// The program's message boxes keep their text in a private Label field; this reads that
        /// label's Text.
        /// </summary>
        static string Text(Form form, string label) => ((Label)Get(form, label)).Text;

        /// <summary>Runs xdotool on the test's display; returns what it prints.</summary>
        static string Xdotool(string args)
        {
            // Standard error is redirected as well, so xdotool's messages, such as when no window
            // matches, stay out of the test output; only standard output is returned.
            using (Process xdotool = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                // Reads all output before WaitForExit, so a full output pipe cannot leave xdotool
                // and this thread waiting on each other.
                string printed = xdotool.StandardOutput.ReadToEnd();
                xdotool.WaitForExit();
                return printed;
            }
        }

        /// <summary>The texts of the controls shown: Mono names each control's X window by its Text.</summary>
        static string[] Shown() => Xdotool("search --onlyvisible --name \"\" getwindowname %@").Split('\n');

        /// <summary>Starts the program from the build's output as the README's start line does, with the updater the build put
        /// beside it and UpdateBaseUrl in its config pointed at the update site stand-in, which offers program version "version"
        /// and updater "updater" (its files changed by "tamper"); clicks Update when asked. Returns the question's texts and the
        /// messages shown, "closes" when the program then ends itself, and the updater's log.</summary>
        static List<string> CheckForUpdate(string version, string updater, Action<string> tamper = null)
        {
            // A unique temp folder for the update server's files, so runs never share leftovers;
            // the finally deletes it.
            string site = Path.Combine(Path.GetTempPath(), "UpdateTests_" + Guid.NewGuid().ToString("N"));
            string config = Path.Combine(Output, "NewPCLink.exe.config"), log = Path.Combine(Output, "MyLink_Update.log");
            // The shipped config and updater are kept in memory so the finally can write them
            // back, whatever a run did to these files.
            string shippedConfig = File.ReadAllText(config);
            byte[] shipped = File.ReadAllBytes(Path.Combine(Output, "MyLink_Update.exe"));
            // Resource keys of the update failure messages: once a window titled with any of their
            // texts is seen, the wait ends.
            string[] failures = { "AU_DownLoad_fail", "AU_Internet_fail", "AU_Unzio_fail", "AU_Update_fail", "AU_CRC32_fail" };
            List<string> shown = new List<string>();
            try
            {
                using (StandIn server = new StandIn(Path.Combine("stubs", "UpdateServer", "update_server.py"), site, "--company", Company,
                    "--version", version, "--updater-version", updater))
                {
                    // tamper gets the site's company folder before the program starts, so whatever
                    // it changes there, such as one byte appended to the zip, is what the program
                    // downloads.
                    if (tamper != null) tamper(Path.Combine(site, Company));
                    // Points the config at this server: the site URL becomes the local address
                    // with its port and a trailing slash.
                    File.WriteAllText(config, shippedConfig.Replace(SiteUrl, "http://127.0.0.1:" + server.Port + "/"));
                    ProcessStartInfo start = new ProcessStartInfo("mono", "NewPCLink.exe") { WorkingDirectory = Output, UseShellExecute = false };
                    // MONO_IOMAP=all makes Mono match file paths regardless of letter case and
                    // slash direction.
                    start.EnvironmentVariables["MONO_IOMAP"] = "all";
                    using (Process program = Process.Start(start))
                    {
                        // until the program ends, shows a message, or has had update.xml for two seconds
                        DateTime end = DateTime.Now.AddSeconds(60);
                        // Polls every 200 ms until the program exits, the deadline passes, or a
                        // failure message has been recorded.
                        while (!program.HasExited && DateTime.Now < end && !shown.Any(m => failures.Any(f => Texts.GetString(f) == m)))
                        {
                            Thread.Sleep(200);
                            string[] names = Shown();
                            // The question is handled once. Its title is recorded, then the two
                            // version labels found by their text prefix. Then xdotool clicks 10
                            // pixels inside the window named exactly as the Update button's text.
                            if (names.Contains(Texts.GetString("UD_Title")) && !shown.Contains(Texts.GetString("UD_Title")))
                            {
                                shown.Add(Texts.GetString("UD_Title"));
                                shown.AddRange(new[] { "UD_PC_Ver", "UD_Online_Ver" }.Select(label => names.First(n => n.StartsWith(Texts.GetString(label)))));
                                Xdotool("search --onlyvisible --name \"^" + Texts.GetString("UD_Update") + "$\" mousemove --window %1 10 10 click 1");
                                // After the click, 30 more seconds are allowed for the download
                                // and for the program to end itself.
                                end = DateTime.Now.AddSeconds(30);
                            }
                            // A failure window is recorded on the poll that sees it, and the loop
                            // condition then ends the wait.
                            shown.AddRange(names.Where(n => failures.Any(f => Texts.GetString(f) == n)));
                            // While nothing has been shown, update.xml in the output folder cuts
                            // the deadline to two seconds. A version that is not newer thus ends
                            // the wait quickly with an empty list. The guard keeps a later poll
                            // from moving the deadline back out.
                            if (shown.Count == 0 && end > DateTime.Now.AddSeconds(2) && File.Exists(Path.Combine(Output, "update.xml"))) end = DateTime.Now.AddSeconds(2);
                        }
                        // A program still running 100 ms after the loop is killed and is not
                        // reported as "closes".
                        if (program.WaitForExit(100)) shown.Add("closes");
                        else program.Kill();
                    }
                }
                // The updater's log is awaited only when the program closed itself: up to 100
                // tries of 100 ms, i.e. 10 seconds, then another 200 ms before the log is read.
                for (int i = 0; i < 100 && !File.Exists(log) && shown.Contains("closes"); i++) Thread.Sleep(100);
                Thread.Sleep(200);
                if (File.Exists(log)) shown.Add(File.ReadAllText(log).Trim());
                return shown;
            }
            finally
            {
                // Restores the shipped config and deletes the files a check leaves in the output
                // folder, also when the check threw.
                File.WriteAllText(config, shippedConfig);
                foreach (string file in new[] { "MyLink_Update.log", "MyLink_Update.zip", "update.xml" })
                    File.Delete(Path.Combine(Output, file));
                File.WriteAllBytes(Path.Combine(Output, "MyLink_Update.exe"), shipped);   // the next test starts from the build's output again
                // Removes the site folder and any MyLink_backup folder left in the output folder.
                foreach (string dir in new[] { site, Path.Combine(Output, "MyLink_backup") })
                    if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void NewerVersionIsOfferedAndUpdateStartsTheDownloadedUpdater()
        {
            List<string> shown = CheckForUpdate("1.0.0.1", "2.0.0.0");
            Assert.Equal(new[] { Texts.GetString("UD_Title"), Texts.GetString("UD_PC_Ver") + " V0.0.0", Texts.GetString("UD_Online_Ver") + " V1.0.0",
                "closes", "MyLink_Update 2.0.0.0 ran" }, shown);
        }

        [Fact]
        public void VersionNotNewerAsksNothingAndDamagedUpdaterIsReported()
        {
            // Offering exactly this build's version gives an empty list: no question, no failure
            // window and no log.
            Assert.Empty(CheckForUpdate(typeof(MainForm).Assembly.GetName().Version.ToString(), "0.0"));
            // One byte appended to the served zip leaves only the CRC32 failure. "closes" is
            // absent, so the program has not ended itself.
            List<string> shown = CheckForUpdate("1.0.0.1", "2.0.0.0", site => File.AppendAllText(Path.Combine(site, "MyLink_Update.zip"), "x"));
            Assert.Equal(new[] { Texts.GetString("AU_CRC32_fail") }, shown);
        }

        /// <summary>A fresh database with the user Ann (the current one), tele-health on, and her glucose readings as a download
        /// stores them: "value/meter tag" (tag 3 = control solution).</summary>
        static void FreshUser(params string[] readings)
        {
            TestDb.Fresh();
            DataBase db = new DataBase();
            Assert.True(db.Open());
            db.UserProfile_add(new stUserProfile { UserID = "Ann", Birthday = new DateTime(1980, 2, 3), Gender = eGender.Female, Height = 165, Weight = 60 });
            int userNo = db.FindUserNo("Ann");
            db.Update_UserQuery(new UserQueryClass { UserNo = userNo, ShowBG = true, DatePeriod = 0, FromDate = DateTime.Today, EndDate = DateTime.Today });
            db.setSoftwareSetting_TeleHealth(true);
            db.Close();
            // AddReadings stamps each reading with this setting's user number, so it must be set
            // before the readings are added.
            NewPCLink.Properties.Settings.Default.UserNo = userNo;
            AddReadings(readings);
        }

        static void AddReadings(params string[] readings)
        {
            DataBase db = new DataBase();
            Assert.True(db.Open());
            // Each string is "value/tag". Reading i gets the time (8+i):30:00, so readings 0, 1
            // and 2 fall at 08:30, 09:30 and 10:30 on the same day, all with the same meter
            // serial.
            Assert.True(db.MRecords_Insert(readings.Select((r, i) => new stMRecords
            {
                UserNo = NewPCLink.Properties.Settings.Default.UserNo, mDate = "2024.05.17", mTime = (8 + i).ToString("00") + ":30:00", MeterType = eMeterType.MP,
                iPara1Type = 0, Para1Value = r.Split('/')[0], iPara2Type = -1, iPara3Type = -1, MeterTag = r.Split('/')[1], OmitTag = "0",
                DataFrom = "0", ValueRange = "0", SN = "0011223344556677",
            }).ToList(), false));
            db.Close();
        }

        /// <summary>
        /// Values of readings flagged IsUpload = '1', sorted as text, so "95" comes after "160".
        /// </summary>
        static List<string> Uploaded()
        {
            List<string> values = new List<string>();
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + TestDb.FilePath))
            using (SQLiteCommand cmd = new SQLiteCommand("SELECT Para1Value FROM MRecords WHERE IsUpload = '1' ORDER BY Para1Value", conn))
            {
                conn.Open();
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                    while (reader.Read()) values.Add(reader.GetString(0));
            }
            return values;
        }

        /// <summary>On the Setting page's tele-health tab: chooses 'Other', types the URL, clicks upload; returns the message shown at the end.</summary>
        static string Upload(MainForm form, string url)
        {
            // Goes through the program's own handlers in the order a user clicks: the Setting
            // button, the tele-health tab, option "2", the URL box, then the upload button.
            Call(form, "F_pb_Click", Get(form, "F_pb_Setting"), EventArgs.Empty);
            ST_Main settings = (ST_Main)Get(form, "_SettingMain");
            Call(settings, "_TabTeleHealth_TabChange", true);
            ST_TeleHealth tab = (ST_TeleHealth)Get(settings, "_TeleHealth");
            Call(tab, "changeitem", "2");
            ((UC_MultipleTexbox)Get(tab, "utb_URL")).setValue(url);
            Call(tab, "pb_uploadclick_Click", tab, EventArgs.Empty);
            // The tab reuses one message box for every upload. The loop pumps the UI while the box
            // still shows the wait text, at most 30 seconds, so that the upload's callbacks can
            // run.
            G_MessageBox msg = (G_MessageBox)Get(tab, "msg");
            DateTime end = DateTime.Now.AddSeconds(30);
            while (Text(msg, "lb_Message") == MainForm.rm.GetString("ST_Upload_wait") && DateTime.Now < end) TestApp.Pump(100);
            string shown = Text(msg, "lb_Message");
            msg.Close();
            return shown;
        }

        [Fact]
        public void UploadSendsTheUsersReadingsAndNextTimeOnlyNewOnes()
        {
            string received = Path.Combine(Path.GetTempPath(), "UpdateTests_" + Guid.NewGuid().ToString("N"));
            // Three readings, the last tagged 3: only 120 and 160 end up flagged as uploaded.
            FreshUser("120/1", "160/2", "100/3");
            try
            {
                using (StandIn server = new StandIn(Path.Combine("stubs", "TeleHealth", "telehealth_server.py"), received))
                {
                    string url = "http://127.0.0.1:" + server.Port + "/DeliverData/GetGatewayData.aspx";
                    TestApp.Run(form =>
                    {
                        Assert.Equal(MainForm.rm.GetString("ST_UpLoadSuccess"), Upload(form, url));
                        Assert.Equal(new[] { "120", "160" }, Uploaded());
                        // A reading added after the first upload is the only one the second upload
                        // sends. The third upload finds nothing unsent and shows H_NoData.
                        AddReadings("95/1");
                        Assert.Equal(MainForm.rm.GetString("ST_UpLoadSuccess"), Upload(form, url));
                        Assert.Equal(MainForm.rm.GetString("H_NoData"), Upload(form, url));
                    });
                    string[] bodies = Directory.GetFiles(received).OrderBy(f => f).Select(File.ReadAllText).ToArray();
                    // Three saved bodies match the three readings sent; the upload that found
                    // nothing sent no body.
                    Assert.Equal(3, bodies.Length);
                    Assert.StartsWith("FunctionName=AddNewData\r\nDeviceType=0011\r\nDeviceID=0011223344556677\r\n", bodies[0]);
                    // Sorted by file name, 160 comes before 120, although 160 was taken an hour
                    // later, at 09:30 against 08:30.
                    Assert.Equal(new[] { "Value1=160", "Value1=120", "Value1=95" }, bodies.Select(b => b.Split(new[] { "\r\n" }, StringSplitOptions.None).First(l => l.StartsWith("Value1="))));
                    // bodies[1] carries the reading of index 0, 120, whose time was set to
                    // 08:30:00.
                    Assert.Contains("Hour=08\r\nMinute=30\r\nSecond=00\r\n", bodies[1]);
                    Assert.Equal(new[] { "120", "160", "95" }, Uploaded());
                }
            }
            finally
            {
                if (Directory.Exists(received)) Directory.Delete(received, true);
            }
        }

        [Fact]
        public void ServerErrorAndNoServerShowTheirMessagesAndSendNothing()
        {
            string received = Path.Combine(Path.GetTempPath(), "UpdateTests_" + Guid.NewGuid().ToString("N"));
            FreshUser("120/1");
            // Not in a using block, because the steps stop it midway; the finally disposes it
            // again.
            StandIn server = new StandIn(Path.Combine("stubs", "TeleHealth", "telehealth_server.py"), received);
            try
            {
                string url = "http://127.0.0.1:" + server.Port;
                TestApp.Run(form =>
                {
                    Assert.Equal(MainForm.rm.GetString("ST_UpLoadFail"), Upload(form, url + "/nothing/here"));
                    // Stops the server inside the steps, so the second upload finds nothing
                    // listening on the port and shows ST_CheckInternet.
                    server.Dispose();
                    Assert.Equal(MainForm.rm.GetString("ST_CheckInternet"), Upload(form, url + "/DeliverData/GetGatewayData.aspx"));
                });
                // Neither failed upload flags the reading or leaves a body in the folder.
                Assert.Empty(Uploaded());
                Assert.Empty(Directory.GetFiles(received));
            }
            finally
            {
                // Disposes again in case the steps threw before stopping the server; on an exited
                // process this only waits.
                server.Dispose();
                Directory.Delete(received, true);
            }
        }
    }
}
