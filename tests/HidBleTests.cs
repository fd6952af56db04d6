/*
 * Runs Home's download end to end against a simulated meter, a separate Python process started
 * once per download over the HID cable or Bluetooth LE. Each test makes a fresh database with one
 * user through FreshUser. It then starts the simulator from a JSON spec with SimMeter.Hid or
 * SimMeter.Ble, which tell the program where to find it through an environment variable. Download
 * clicks Download by reflection and answers every window the download opens from a UI timer.
 * Results are checked three ways: the messages and lists Download records, the rows the database
 * gained, and the rows Home's list shows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using NewPCLink;
using NewPCLink.General;
using NewPCLink.HOME;
using Xunit;

namespace PcLink.Tests
{
    // Download from Home over the HID cable (stubs/HidUart, PCLINK_HID_METER) and from a paired
    // Bluetooth LE meter (stubs/WinRT, PCLINK_BLE_METER), the TD3400 among them, live SpO2 on H_SPO2Wave, and Bluetooth switched off (PCLINK_BLUETOOTH=off).
    // The meter is stubs/MeterSim/meter_sim.py, started by each test with --hid or --ble.
    public class HidBleTests
    {
        /// <summary>
        /// Used with every GetField and GetMethod below to reach the private fields and click
        /// handlers of the program's forms.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Glucose target ranges as low/high pairs for tags 0, 1 and 2; they equal the targets
        /// FreshUser gives the profile (70-180, 70-130, 70-180).
        /// </summary>
        const string Targets = @"""targets"": {""0"": [70, 180], ""1"": [70, 130], ""2"": [70, 180]}";
        /// <summary>
        /// A glucose meter with two records, newest first; tests replace SERIAL to give each meter
        /// its own serial, and once that is done the record value 95 is the only 95 in the spec, so
        /// replacing "95" changes just that value.
        /// </summary>
        const string Glucose = @"{""project"": ""4279"", ""serial"": ""SERIAL"", ""flags"": {""0"": 0}, ""measure_range"": {""0"": [2, 60], ""1"": [0, 0]}, "
            + Targets + @", ""records"": [{""time"": ""2024-05-18 07:00"", ""value"": 95, ""tag"": 1}, {""time"": ""2024-05-17 12:30"", ""value"": 260, ""tag"": 2}]}";

        /// <summary>The simulated meter, from a spec written for the test; meter_sim.py's --log is in Log.</summary>
        sealed class SimMeter : IDisposable
        {
            /// <summary>
            /// The python3 process running meter_sim.py; it is killed in Dispose.
            /// </summary>
            readonly Process process;
            /// <summary>
            /// A new temporary folder for each simulator holds its spec and frame log, so repeated
            /// runs never share files; Dispose deletes it.
            /// </summary>
            public readonly string Dir = Path.Combine(Path.GetTempPath(), "hidble_" + Guid.NewGuid().ToString("N"));
            /// <summary>
            /// Read from disk on each access, so it holds every frame logged up to that moment.
            /// </summary>
            public string Log { get { return File.ReadAllText(Path.Combine(Dir, "frames.log")); } }

            /// <summary>
            /// Writes the spec, finds meter_sim.py and starts it with the spec, the log path and
            /// the transport arguments; the constructor returns only once the simulator has printed
            /// ready, so the program never looks for a meter before it listens.
            /// </summary>
            public SimMeter(string spec, params string[] transport)
            {
                Directory.CreateDirectory(Dir);
                File.WriteAllText(Path.Combine(Dir, "meter.json"), spec);
                string root = Path.GetDirectoryName(typeof(SimMeter).Assembly.Location);
                while (!File.Exists(Path.Combine(root, "stubs", "MeterSim", "meter_sim.py"))) root = Path.GetDirectoryName(root);
                string[] args = new[] { Path.Combine(root, "stubs", "MeterSim", "meter_sim.py"), Path.Combine(Dir, "meter.json"), "--log", Path.Combine(Dir, "frames.log") };
                // Each argument is wrapped in double quotes so a path with spaces stays one
                // argument; stdout is redirected so the ready line can be read.
                process = Process.Start(new ProcessStartInfo("python3", string.Join(" ", args.Concat(transport).Select(a => "\"" + a + "\"")))
                    { UseShellExecute = false, RedirectStandardOutput = true });
                // Fails the test if the first line is anything else, e.g. null when the simulator
                // exits before printing.
                Assert.Equal("ready", process.StandardOutput.ReadLine());
            }

            /// <summary>On the HID cable vid:pid at the baud rate, as $PCLINK_HID_METER.</summary>
            public static SimMeter Hid(string spec, string usb, int baud)
            {
                // The program finds the HID simulator through this socket path in
                // PCLINK_HID_METER; usb is the vid:pid pair, e.g. 255A:4FFF.
                string socket = Path.Combine(Path.GetTempPath(), "hidble.sock");
                Environment.SetEnvironmentVariable("PCLINK_HID_METER", socket);
                return new SimMeter(spec, "--hid", socket, "--usb", usb, "--baud", baud.ToString());
            }

            /// <summary>Paired over Bluetooth LE as name at address with the GATT service, as $PCLINK_BLE_METER.</summary>
            public static SimMeter Ble(string spec, string name, string address, string service)
            {
                // A listener on port 0 gets a free loopback port from the OS; the port is read and
                // the listener stopped so the simulator can bind that port.
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                string at = "127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
                // The program reaches the Bluetooth simulator at this host:port through
                // PCLINK_BLE_METER.
                Environment.SetEnvironmentVariable("PCLINK_BLE_METER", at);
                return new SimMeter(spec, "--ble", at, "--name", name, "--address", address, "--service", service);
            }

            /// <summary>
            /// Clears both variables so a later download finds no meter unless another simulator is
            /// started, then ends the process and waits for it to exit before deleting its folder
            /// and log.
            /// </summary>
            public void Dispose()
            {
                Environment.SetEnvironmentVariable("PCLINK_HID_METER", null);
                Environment.SetEnvironmentVariable("PCLINK_BLE_METER", null);
                process.Kill();
                process.WaitForExit();
                Directory.Delete(Dir, true);
            }
        }

        /// <summary>A fresh database with one user, the current one, searching the ways of SysDefine.ConnectOrder.</summary>
        static int FreshUser(string connectOrder)
        {
            // Replaces the test database with a fresh one before it is opened.
            TestDb.Fresh();
            DataBase db = new DataBase();
            Assert.True(db.Open());
            // The oximeter test checks its colors against these targets: SpO2 from 95 and pulse
            // from 60 to 100.
            db.UserProfile_add(new stUserProfile { UserID = "Ann", Birthday = new DateTime(1980, 2, 3), Gender = eGender.Female, Height = 165, Weight = 60,
                TG_BGGen_Lo = 70, TG_BGGen_Hi = 180, TG_BGAC_Lo = 70, TG_BGAC_Hi = 130, TG_BGPC_Lo = 70, TG_BGPC_Hi = 180, TG_O2_Lo = 95, TG_HR_Lo = 60, TG_HR_Hi = 100 });
            int userNo = db.FindUserNo("Ann");
            db.Close();
            // The query range covers the specs' records, and ConnectOrder picks the ways the
            // download tries; the HID tests pass 1 and the Bluetooth tests 0, the same numbers the
            // download stores as ConWay.
            TestDb.Sql("INSERT INTO UserQuery (UserNo, FromDate, EndDate) VALUES (@user, '2024.05.01', '2024.06.30'); UPDATE SysDefine SET ConnectOrder = @order",
                "@user", userNo, "@order", connectOrder);
            // Makes Ann the current user, so the program TestApp.Run starts downloads into her
            // records.
            NewPCLink.Properties.Settings.Default.UserNo = userNo;
            return userNo;
        }

        /// <summary>
        /// Joins the texts of the form's top-level non-empty labels with spaces; the result both
        /// recognizes a message window and records what it said.
        /// </summary>
        static string Text(Form form)
        {
            return string.Join(" ", form.Controls.Cast<Control>().Where(c => c is Label && c.Text != "").Select(c => c.Text));
        }

        /// <summary>
        /// Clicks Download on Home as the user does. A timer answers what the download opens: it picks the first
        /// meter of the Bluetooth list, and closes each message but "Downloading" (and any other window). Returns
        /// the download's messages and lists once it has no message open.
        /// </summary>
        static List<string> Download(MainForm form)
        {
            // Home's user control, read from MainForm's private field; its private click handler
            // starts the download.
            H_Home home = (H_Home)typeof(MainForm).GetField("_UC_Home", Private).GetValue(form);
            List<string> shown = new List<string>();
            // The resource texts of every progress message plus the success and no-data messages;
            // a closed window is recorded only if its text equals one of these.
            List<string> messages = Enum.GetNames(typeof(H_Home.DownloadProgressType)).Concat(new[] { "ImportSuccess", "NoData" })
                .Select(name => MainForm.rm.GetString("H_" + name)).ToList();
            // Windows open before the click are never touched, and handled keeps the windows the
            // timer has closed, since a closed form can still be listed in OpenForms for a while.
            List<Form> before = Application.OpenForms.Cast<Form>().ToList(), handled = new List<Form>();
            Func<Form, bool> opened = f => f.Visible && !before.Contains(f);
            // A WinForms timer ticks on the UI thread while Pump runs the message loop, so it may
            // work with the download's windows; it looks every 100 ms.
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                // ToList copies the open forms first, because closing one changes
                // Application.OpenForms during the loop.
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => opened(f) && !handled.Contains(f)).ToList())
                    if (open is H_Form_Choose)
                    {
                        // The list window's single checked list box holds the found meters or the
                        // meter's users; its title and items are recorded, the first item is
                        // checked and the OK handler invoked as a click would.
                        CheckedListBox meters = open.Controls.OfType<CheckedListBox>().Single();
                        shown.Add(Text(open) + ": " + string.Join(", ", meters.Items.Cast<string>()));
                        meters.SetItemChecked(0, true);
                        typeof(H_Form_Choose).GetMethod("pb_OK_Click", Private).Invoke(open, new object[] { null, EventArgs.Empty });
                    }
                    else if (!Text(open).StartsWith(MainForm.rm.GetString("H_Downloading")) && !(open is MainForm || open is H_SPO2Wave))
                    {
                        // Only known messages are recorded; every other new window is closed
                        // unrecorded.
                        if (messages.Contains(Text(open))) shown.Add(Text(open));
                        handled.Add(open);
                        open.Close();
                    }
            };
            answer.Start();
            // Starts the download as a click on Download does; the loop below pumps messages until
            // no new message box or list window is open or 60 seconds have passed.
            typeof(H_Home).GetMethod("lb_Download_Click", Private).Invoke(home, new object[] { null, EventArgs.Empty });
            DateTime end = DateTime.Now.AddSeconds(60);
            try
            {
                // The do-while pumps at least once, so the timer and the download run before the
                // first check.
                do TestApp.Pump(300);
                while (Application.OpenForms.Cast<Form>().Any(f => opened(f) && !handled.Contains(f) && (f is G_MessageBox || f is H_Form_Choose)) && DateTime.Now < end);
            }
            finally { answer.Dispose(); }
            // Reaching the deadline fails the test rather than returning the messages seen so far.
            Assert.True(DateTime.Now < end, "the download did not end");
            return shown;
        }

        /// <summary>The records Home lists (its list fills up with empty rows).</summary>
        static int HomeRecords(MainForm form)
        {
            // Home's download grid, found by control name anywhere under the form.
            DataGridView list = (DataGridView)form.Controls.Find("uC_DownloadList", true)[0].Controls.Find("dataGridView1", true)[0];
            // "" + null is "", so a row counts only when its second cell has text.
            return list.Rows.Cast<DataGridViewRow>().Count(r => "" + r.Cells[1].Value != "");
        }

        static Meter_Connect Meter(MainForm form)
        {
            // The Meter_Connect that Home keeps in its private _Meter field, reached through
            // MainForm's _UC_Home.
            return (Meter_Connect)typeof(H_Home).GetField("_Meter", Private).GetValue(typeof(MainForm).GetField("_UC_Home", Private).GetValue(form));
        }

        static string[] Rows(string sql, int userNo)
        {
            // Each result row as its column values joined by single spaces, so an empty value
            // leaves a double space: MeterType 0, value 95 and two empty values give "0 95  ".
            return TestDb.Sql(sql, "@user", userNo).Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)).ToArray();
        }

        [Fact]
        public void HidCableDownloadFindsTheMeterByVidPidAt19200Or9600Baud()
        {
            // ConnectOrder 1 makes the download use the HID cable.
            int userNo = FreshUser("1");
            // The baud rate of the connection the last download used, read from the meter object
            // inside Meter_Connect and the private connection field of its base class.
            Func<MainForm, uint> baud = form => ((TeldaLor.PcLink.Connection.SiliconLabHIDConnection)typeof(TeldaLor.PcLink.Meter.AbstractMeter)
                .GetField("connection", Private).GetValue(typeof(Meter_Connect).GetField("myMeter", Private).GetValue(Meter(form)))).getBaudRate;
            TestApp.Run(form =>
            {
                // The first meter answers at 9600 baud on one vid:pid and the second at 19200 on
                // the other, so both rates and both ids must be found.
                using (SimMeter.Hid(Glucose.Replace("SERIAL", "4279000000005678"), "255A:4FFF", 9600))
                    Assert.Equal(new[] { MainForm.rm.GetString("H_ImportSuccess") }, Download(form));
                Assert.Equal(9600u, baud(form));
                // One connection is stored: way 1 with the vid and pid, comma separated.
                Assert.Equal(new[] { "1 255A,4FFF" }, Rows("SELECT ConWay, ConNote FROM UserConnect WHERE UserNo = @user", userNo));
                using (SimMeter.Hid(Glucose.Replace("SERIAL", "4279000000001234").Replace("95", "101"), "10C4:EA80", 19200))
                    Assert.Equal(new[] { MainForm.rm.GetString("H_ImportSuccess") }, Download(form));
                Assert.Equal(19200u, baud(form));
                // Both meters' records are kept in download order, each with its own serial; the
                // second meter's first value is 101 from the replacement.
                Assert.Equal(new[] { "2024.05.18 95 4279000000005678", "2024.05.17 260 4279000000005678", "2024.05.18 101 4279000000001234", "2024.05.17 260 4279000000001234" },
                    Rows("SELECT mDate, Para1Value, SN FROM MRecords WHERE UserNo = @user ORDER BY RecNo", userNo));
                // The database holds four records, but Home lists only the last download's two.
                Assert.Equal(2, HomeRecords(form));
            });
        }

        [Fact]
        public void WithNoCablePluggedInTheDownloadGoesOnToTheNextWay()
        {
            // without the cable library (TeldaLorHIDtoUART.dll) the HID step crashed the program
            FreshUser("1");
            // ConnectOrder 1 with no simulator running: the only message recorded is the
            // connection failure.
            TestApp.Run(form => Assert.Equal(new[] { MainForm.rm.GetString("H_ConnectFail") }, Download(form)));
        }

        [Fact]
        public void PairedBluetoothMetersAreListedAndTheChosenOneDownloaded()
        {
            // ConnectOrder 0 makes the download use Bluetooth.
            int userNo = FreshUser("0");
            // A blood pressure meter with two readings; the second is flagged with arrhythmia.
            const string pressure = @"{""project"": ""3140"", ""serial"": ""3140000000004321"", ""records"": [
                {""time"": ""2024-06-03 20:15"", ""sys"": 128, ""dia"": 84, ""map"": 99, ""pulse"": 76},
                {""time"": ""2024-06-02 21:05"", ""sys"": 142, ""dia"": 91, ""map"": 108, ""pulse"": 81, ""arrhythmia"": 1}]}";
            // A meter whose records belong to users: one reading of user 1 and one of user 2.
            const string td3400 = @"{""project"": ""3400"", ""serial"": ""3400A00000004711"", ""records"": [
                {""time"": ""2024-06-05 07:45"", ""sys"": 131, ""dia"": 86, ""pulse"": 77, ""user"": 1}, {""time"": ""2024-06-04 08:00"", ""sys"": 152, ""dia"": 95, ""pulse"": 88, ""user"": 2}]}";
            TestApp.Run(form =>
            {
                using (SimMeter.Ble(Glucose.Replace("SERIAL", "4279000000009999"), "TD4279 Glucose", "0011223344AA", "1808"))
                    Assert.Equal(new[] { MainForm.rm.GetString("H_Choose_BT") + ": TD4279 Glucose", MainForm.rm.GetString("H_ImportSuccess") }, Download(form));
                // For the pressure meter only the list is recorded, yet its two readings are
                // stored and listed.
                using (SimMeter.Ble(pressure, "TD3140 Blood Pressure", "0011223344BB", "1810"))
                    Assert.Equal(new[] { MainForm.rm.GetString("H_Choose_BT") + ": TD3140 Blood Pressure" }, Download(form));
                // Only the last chosen meter is kept as the connection: way 0 with its address in
                // lower case.
                Assert.Equal(new[] { "0 0011223344bb" }, Rows("SELECT ConWay, ConNote FROM UserConnect WHERE UserNo = @user", userNo));
                Assert.Equal(2, HomeRecords(form));
                // the TD3400 offers only its own service and speaks its own frames; of its two users the first is chosen
                using (SimMeter.Ble(td3400, "TD3400 BPM", "0011223344DD", "FFE0"))
                    Assert.Equal(new[] { MainForm.rm.GetString("H_Choose_BT") + ": TD3400 BPM",
                        MainForm.rm.GetString("H_Choose_User") + ": " + MainForm.rm.GetString("F_User") + " 1, " + MainForm.rm.GetString("F_User") + " 2" }, Download(form));
                // Glucose rows have type 0 and no second or third value; pressure rows have type 1
                // with sys, dia and pulse; of the per-user meter only user 1's reading is stored.
                Assert.Equal(new[] { "0 95  ", "0 260  ", "1 128 84 76", "1 142 91 81", "1 131 86 77" },
                    Rows("SELECT MeterType, Para1Value, Para2Value, Para3Value FROM MRecords WHERE UserNo = @user ORDER BY RecNo", userNo));
                // Home lists only the last download, the single reading of user 1.
                Assert.Equal(1, HomeRecords(form));
                // a chosen user with no records on the meter: nothing to store
                using (SimMeter.Ble(td3400.Replace(@"""user"": 1", @"""user"": 2"), "TD3400 BPM", "0011223344DD", "FFE0"))
                    Assert.Equal(new[] { MainForm.rm.GetString("H_Choose_BT") + ": TD3400 BPM",
                        MainForm.rm.GetString("H_Choose_User") + ": " + MainForm.rm.GetString("F_User") + " 1, " + MainForm.rm.GetString("F_User") + " 2",
                        MainForm.rm.GetString("H_NoData") }, Download(form));
                // The database still holds the same 5 records.
                Assert.Equal(5, Rows("SELECT RecNo FROM MRecords WHERE UserNo = @user", userNo).Length);
            });
        }

        [Fact]
        public void OximeterDownloadIsFollowedByItsLiveValuesAndWave()
        {
            int userNo = FreshUser("0");
            // Three stored records, then two live phases of two seconds each, four seconds of live
            // values in all.
            const string oximeter = @"{""project"": ""8255"", ""serial"": ""8255000000000042"", ""records"": [{""time"": ""2024-06-04 09:00"", ""spo2"": 97, ""pulse"": 72},
                {""time"": ""2024-06-03 21:30"", ""spo2"": 93, ""pulse"": 58}, {""time"": ""2024-06-03 09:00"", ""spo2"": 96, ""pulse"": 66}],
                ""live"": [{""spo2"": 97, ""pulse"": 72, ""seconds"": 2}, {""spo2"": 93, ""pulse"": 104, ""seconds"": 2}]}";
            TestApp.Run(form =>
            {
                using (SimMeter ox = SimMeter.Ble(oximeter, "TD8255 Oximeter", "0011223344CC", "1822"))
                {
                    Assert.Equal(new[] { MainForm.rm.GetString("H_Choose_BT") + ": TD8255 Oximeter" }, Download(form));
                    // Home opens H_SPO2Wave on the first live value or wave sample
                    H_SPO2Wave wave = null;
                    // PumpUntil keeps the message loop running while it waits for Home to open the
                    // wave window.
                    TestApp.PumpUntil(() => (wave = Application.OpenForms.OfType<H_SPO2Wave>().FirstOrDefault()) != null);
                    Assert.NotNull(wave);
                    // the meter's values against the profile's targets (SpO2 from 95, pulse 60-100), red when out of them
                    Func<string> shown = () => string.Join(" ", new[] { "l_SPO2Value", "l_Pulse" }.Select(l => (Label)TestApp.Get(wave, l)).Select(l => l.Text + " " + l.ForeColor.Name));
                    TestApp.PumpUntil(() => shown() != " Black  Black");
                    // 97 is at least 95 and 72 lies within 60-100, so both stay black.
                    Assert.Equal("97 Black 72 Black", shown());
                    TestApp.PumpUntil(() => !shown().StartsWith("97"));
                    // 93 is below the SpO2 low target 95 and 104 above the pulse high 100, so both
                    // turn red.
                    Assert.Equal("93 Red 104 Red", shown());
                    // the wave, 50 samples a second for the meter's 4 seconds, on the chart; then the window closes itself
                    Series samples = ((Chart)TestApp.Get(wave, "ch_SPO2")).Series["Wave0"];
                    TestApp.PumpUntil(() => wave.IsDisposed, 10);
                    Assert.True(wave.IsDisposed);
                    // Four seconds at 50 samples a second give 200 points; the range accepts 100
                    // to 201.
                    Assert.InRange(samples.Points.Count, 100, 201);
                    Assert.Contains("rx 514702000000a33d", ox.Log);   // values on, then the wave (3A 04, 47 23)
                    Assert.Contains("rx 514723000000a35e", ox.Log);
                }
                // Type 3 rows with SpO2 and pulse as values, in download order.
                Assert.Equal(new[] { "3 97 72", "3 93 58", "3 96 66" }, Rows("SELECT MeterType, Para1Value, Para2Value FROM MRecords WHERE UserNo = @user ORDER BY RecNo", userNo));
                Assert.Equal(3, HomeRecords(form));
            });
        }

        [Fact]
        public void WithBluetoothOffHomeSaysSoAndTheDownloadGoesOn()
        {
            int userNo = FreshUser("0");
            // A stored Bluetooth connection for the user, so the download tries Bluetooth and
            // finds it off.
            TestDb.Sql("INSERT INTO UserConnect (UserNo, ConWay, ConNote) VALUES (@user, 0, '0011223344aa')", "@user", userNo);
            // Cleared in the finally block, so later tests see Bluetooth on.
            Environment.SetEnvironmentVariable("PCLINK_BLUETOOTH", "off");
            try
            {
                // OrderBy on a bool sorts false first, so the Bluetooth-off message comes first
                // whatever order the download showed the messages in; the connection failure must
                // be the only other one.
                TestApp.Run(form => Assert.Equal(new[] { MainForm.rm.GetString("H_BluetoothIsNotOpen"), MainForm.rm.GetString("H_ConnectFail") }, Download(form).OrderBy(m => m != MainForm.rm.GetString("H_BluetoothIsNotOpen"))));
            }
            finally { Environment.SetEnvironmentVariable("PCLINK_BLUETOOTH", null); }
        }
    }
}
