/*
 * Runs the BLE library against a meter simulated over loopback TCP, with one test that decodes a
 * stored record and needs no connection. FakeMeter listens on a free local port and publishes its
 * address in PCLINK_BLE_METER. For each client it sends one device line, then turns every command
 * line's hex field into a byte frame. It logs that frame in Written and replies with NOTIFY lines
 * built by the test's callback. Tests create the meter before any watcher or connection and
 * dispose it afterwards, which clears the variable again.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using TeldaLor.BLE_PcLink.Connection;
using TeldaLor.BLE_PcLink.Meter;
using TeldaLor.BLE_PcLink.Meter.Record;
using Xunit;

namespace PcLink.Tests
{
    // TeldaLorBLEPcLink (BLE library) through the Windows Bluetooth stand-in (stubs/WinRT), with a meter simulated in the test.
    public class BleTests
    {
        const string Bus = "00001524-1212-efde-1523-785feabcd123";

        /// <summary>A simulated meter on a local TCP port, as the stand-in expects at PCLINK_BLE_METER.</summary>
        class FakeMeter : IDisposable
        {
            /// <summary>
            /// Port 0 lets the operating system pick a free port, so parallel runs do not collide.
            /// </summary>
            readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            /// <summary>
            /// Maps each received frame to the hex strings sent back, one NOTIFY line each; an
            /// empty array sends no reply.
            /// </summary>
            readonly Func<byte[], string[]> answer;
            /// <summary>
            /// Concurrent because Serve runs on a thread per client while the test thread reads the
            /// queue.
            /// </summary>
            public readonly ConcurrentQueue<byte[]> Written = new ConcurrentQueue<byte[]>();

            public FakeMeter(Func<byte[], string[]> answer)
            {
                this.answer = answer;
                listener.Start();
                // Read after Start, because the listener only holds its real port once it is
                // bound; before that the endpoint still shows 0.
                Environment.SetEnvironmentVariable("PCLINK_BLE_METER", "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
                new Thread(() =>
                {
                    // The loop ends when Stop makes AcceptTcpClient throw. Background threads keep
                    // leftover loops from holding the test process open.
                    try { while (true) { TcpClient c = listener.AcceptTcpClient(); new Thread(() => Serve(c)) { IsBackground = true }.Start(); } }
                    catch (Exception) { }
                }) { IsBackground = true }.Start();
            }

            void Serve(TcpClient client)
            {
                try
                {
                    using (client)
                    {
                        var reader = new StreamReader(client.GetStream());
                        var writer = new StreamWriter(client.GetStream()) { NewLine = "\n", AutoFlush = true };
                        // Sent once per connection before any command; the paired-device test
                        // reads the name and MAC from this line.
                        writer.WriteLine("DEVICE 001122aabbcc -60 00001523-1212-efde-1523-785feabcd123,1808 TD4279 Meter");
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            string[] f = line.Split(' ');
                            // Hex pairs of the third field become bytes, so "5124" gives { 0x51,
                            // 0x24 }. A line with fewer than three fields throws, which ends this
                            // connection.
                            byte[] frame = Enumerable.Range(0, f[2].Length / 2).Select(i => Convert.ToByte(f[2].Substring(2 * i, 2), 16)).ToArray();
                            Written.Enqueue(frame);
                            // The second field of the command is echoed, so each reply carries the
                            // same value as the request.
                            foreach (string piece in answer(frame))
                                writer.WriteLine("NOTIFY " + f[1] + " " + piece);
                        }
                    }
                }
                catch (Exception) { }
            }

            public void Dispose()
            {
                // Cleared before stopping so later tests see no meter configured; connections
                // already accepted keep running.
                Environment.SetEnvironmentVariable("PCLINK_BLE_METER", null);
                listener.Stop();
            }
        }

        [Fact]
        public void GlucoseRecordKeepsAmbientTemperatureAndExercise()
        {
            // glucose 120 mg/dL at 2024-05-17 08:30, r3>>5 = 4 (Exercise in TeldaLorBLEPcLink; TeldaLorPcLink knows only 1 and 2), ambient 25 in r6
            BloodGlucose bg = new BloodGlucose(new byte[] { 0xB1, 0x30, 0x1E, 0x88, 0x78, 0x00, 0x19, 0x00 });
            Assert.Equal(new DateTime(2024, 5, 17, 8, 30, 0), bg.MeasureDateTime);
            Assert.Equal(120, bg.Value);
            Assert.Equal(25, bg.Ambient);
            Assert.Equal(BloodParameter1.Exercise, bg.BloodPara1);
            Assert.Equal(BloodParameter2.Glucose, bg.BloodPara2);
        }

        [Fact]
        public async Task PairedMeterIsFoundOnlyWhenConfigured()
        {
            // Cleared first so the first scan runs with no meter and must return an empty list.
            Environment.SetEnvironmentVariable("PCLINK_BLE_METER", null);
            Assert.Empty(await new BLEDeviceWatcher(BLEDeviceWatcher.eWatchMode.Passive).getPairedTeldalorDevice());

            using (new FakeMeter(frame => new string[0]))
            {
                var devices = await new BLEDeviceWatcher(BLEDeviceWatcher.eWatchMode.Passive).getPairedTeldalorDevice();
                Assert.Single(devices);
                Assert.Equal("TD4279 Meter", devices[0].Devicename);
                Assert.Equal("001122aabbcc", devices[0].MAC);
                // The MAC is passed in upper case here, while the device list reports it in lower
                // case.
                Assert.Equal(BLEConnection.eMeterType.MP, await new BLEConnection().FindMeterType("001122AABBCC"));
            }
        }

        [Fact]
        public void ReplyInPiecesIsJoinedAndBadChecksumIsRejected()
        {
            int asked = 0;
            Func<byte[], string[]> answer = frame =>
            {
                // Only frames whose second byte is 0x24 get a reply; anything else is left
                // unanswered.
                if (frame[1] != 0x24) return new string[0];
                // first a reply with a wrong checksum, then the right one split over two notifications
                return Interlocked.Increment(ref asked) == 1 ? new[] { "5124794201" + "01A5D8" } : new[] { "512479", "420101A5D7" };
            };
            using (FakeMeter meter = new FakeMeter(answer))
            {
                BLEConnection conn = new BLEConnection();
                Assert.True(conn.ConnectMeter("001122AABBCC"));
                try
                {
                    AbstractMeter bgm = MeterManager.GetConnectedMeter(conn, MeterType.BGMeter, "001122AABBCC");
                    // A one-second timeout and two tries let the rejected first reply be followed
                    // by a resend within the test.
                    conn.RxTimeoutInMs = 1000;
                    conn.RetryTimes = 2;

                    MeterInfo info = bgm.GetMeterInfo();
                    Assert.Equal("4279", info.ProjectNo);
                    Assert.Equal("A", info.SubModel);
                    Assert.Equal(1, info.UserNumber);
                    // Two 0x24 frames mean exactly one resend after the bad checksum.
                    Assert.Equal(2, meter.Written.Count(f => f[1] == 0x24));
                    Assert.Equal(new byte[] { 0x51, 0x24, 0, 0, 0, 0, 0xA3, 0x18 }, meter.Written.First());
                }
                finally
                {
                    // Disconnects before the using block stops the meter.
                    conn.DisconnectMeter();
                }
            }
        }
    }
}
