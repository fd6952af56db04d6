// Stand-in for the Windows Runtime Bluetooth LE API (Windows.Devices.Bluetooth, .Bluetooth.Advertisement,
// .Bluetooth.GenericAttributeProfile, Windows.Devices.Enumeration, Windows.Devices.Radios, Windows.Storage.Streams,
// Windows.Security.Cryptography, Windows.Foundation), which neither Mono nor NuGet give on net48.
// It holds only the members TeldaLorBLEPcLink calls; async calls return Task<T>.
//
// It stands for a Windows machine whose Bluetooth radio is on (off when PCLINK_BLUETOOTH=off) and on which one meter is paired. The meter is a
// simulated meter, a TCP server at the "host:port" given by the environment variable PCLINK_BLE_METER. With the
// variable unset, or nothing answering there, no device is paired. Every connection speaks text lines ending in '\n':
//   meter -> PC, first line:  DEVICE <12 hex address> <rssi dBm> <service uuid>[,<service uuid>...] <name>
//   PC -> meter:              WRITE <characteristic uuid> <hex bytes>    (GattCharacteristic.WriteValueAsync)
//   meter -> PC:              NOTIFY <characteristic uuid> <hex bytes>   (GattCharacteristic.ValueChanged, one per line)
// A uuid is a full GUID or 4 hex digits of the Bluetooth base uuid. Discovery opens a connection, reads the DEVICE
// line and closes it; a GattDeviceService keeps one connection open from its first write until it is disposed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Devices.Enumeration;
using Windows.Foundation;
using Windows.Storage.Streams;

namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);
}

namespace Windows.Storage.Streams
{
    public interface IBuffer
    {
        uint Length { get; }
    }

    internal class ByteBuffer : IBuffer
    {
        internal readonly byte[] Bytes;
        internal ByteBuffer(byte[] bytes) { Bytes = bytes; }
        public uint Length { get { return (uint)Bytes.Length; } }
    }

    public class DataWriter : IDisposable
    {
        private List<byte> bytes = new List<byte>();
        public void WriteBytes(byte[] value) { bytes.AddRange(value); }
        public IBuffer DetachBuffer()
        {
            IBuffer buffer = new ByteBuffer(bytes.ToArray());
            bytes = new List<byte>();
            return buffer;
        }
        public void Dispose() { }
    }

    public class DataReader : IDisposable
    {
        private readonly byte[] bytes;
        private int position;
        private DataReader(byte[] bytes) { this.bytes = bytes; }
        /// <summary>
        /// Only buffers made by this stub are read, and any other IBuffer fails the cast with
        /// InvalidCastException, whereas Windows reads any IBuffer.
        /// </summary>
        public static DataReader FromBuffer(IBuffer buffer) { return new DataReader(((ByteBuffer)buffer).Bytes); }
        public void ReadBytes(byte[] value)
        {
            Array.Copy(bytes, position, value, 0, value.Length);
            position += value.Length;
        }
        public void Dispose() { }
    }
}

namespace Windows.Security.Cryptography
{
    public static class CryptographicBuffer
    {
        public static void CopyToByteArray(IBuffer buffer, out byte[] value)
        {
            value = (byte[])((ByteBuffer)buffer).Bytes.Clone();
        }
    }
}

namespace Windows.Devices.Radios
{
    public enum RadioKind { Other = 0, WiFi = 1, MobileBroadband = 2, Bluetooth = 3, FM = 4 }
    public enum RadioState { Unknown = 0, On = 1, Off = 2, Disabled = 3 }

    public class Radio
    {
        public RadioKind Kind { get; private set; }
        public RadioState State { get; private set; }

        // The stand-in machine has one Bluetooth radio, switched on unless PCLINK_BLUETOOTH is "off".
        public static Task<IReadOnlyList<Radio>> GetRadiosAsync()
        {
            RadioState state = Environment.GetEnvironmentVariable("PCLINK_BLUETOOTH") == "off" ? RadioState.Off : RadioState.On;
            return Task.FromResult<IReadOnlyList<Radio>>(new[] { new Radio { Kind = RadioKind.Bluetooth, State = state } });
        }
    }
}

namespace Windows.Devices.Bluetooth
{
    public enum BluetoothCacheMode { Cached = 0, Uncached = 1 }

    public class BluetoothSignalStrengthFilter
    {
        public short? InRangeThresholdInDBm { get; set; }
        public short? OutOfRangeThresholdInDBm { get; set; }
        public TimeSpan? SamplingInterval { get; set; }
        public TimeSpan? OutOfRangeTimeout { get; set; }
    }

    public class BluetoothLEDevice : IDisposable
    {
        private readonly PairedMeter meter;
        internal BluetoothLEDevice(PairedMeter meter) { this.meter = meter; }

        public string Name { get { return meter.Name; } }
        public string DeviceId { get { return meter.EndpointId; } }
        public DeviceInformation DeviceInformation { get { return new DeviceInformation(meter.EndpointId, meter.Name); } }

        public static string GetDeviceSelectorFromPairingState(bool pairingState)
        {
            return PairedMeter.AqsBluetoothLE + " AND System.Devices.Aep.IsPaired:=System.StructuredQueryType.Boolean#" + (pairingState ? "True" : "False");
        }

        // Takes the association endpoint id or a GATT service id of the paired meter.
        public static Task<BluetoothLEDevice> FromIdAsync(string deviceId)
        {
            return Task.Run(() =>
            {
                PairedMeter meter = PairedMeter.Find();
                if (meter == null || String.IsNullOrEmpty(deviceId)) return null;
                string id = deviceId.ToLower();
                return id.Contains(meter.ColonAddress) || id.Contains(meter.Address) ? new BluetoothLEDevice(meter) : null;
            });
        }

        public static Task<BluetoothLEDevice> FromBluetoothAddressAsync(ulong bluetoothAddress)
        {
            return Task.Run(() =>
            {
                PairedMeter meter = PairedMeter.Find();
                return meter != null && meter.BluetoothAddress == bluetoothAddress ? new BluetoothLEDevice(meter) : null;
            });
        }

        /// <summary>
        /// cacheMode is ignored and the result is always Success, built from the description read
        /// at discovery. On Windows an Uncached query goes to the device and can come back
        /// Unreachable.
        /// </summary>
        public Task<GattDeviceServicesResult> GetGattServicesAsync(BluetoothCacheMode cacheMode)
        {
            List<GattDeviceService> services = meter.Services.Select(uuid => new GattDeviceService(meter, uuid)).ToList();
            return Task.FromResult(new GattDeviceServicesResult(GattCommunicationStatus.Success, services));
        }

        public void Dispose() { }
    }

    /// <summary>The paired meter as its simulator describes it, and the ids Windows gives it.</summary>
    internal class PairedMeter
    {
        internal const string AqsBluetoothLE = "System.Devices.Aep.ProtocolId:=\"{bb7bb05e-5972-42b5-94fc-76eaa7084d49}\"";
        internal const string GattServiceInterfaceClass = "{6e3bb679-4372-40c8-9eaa-4509df260cd8}";
        private const string LocalAdapterAddress = "00:00:00:00:00:01";

        internal string Address;   // 12 hex digits, lower case
        internal short Rssi;
        internal List<Guid> Services = new List<Guid>();
        internal string Name;

        internal ulong BluetoothAddress { get { return Convert.ToUInt64(Address, 16); } }
        internal string ColonAddress { get { return Regex.Replace(Address, "(..)(?!$)", "$1:"); } }
        internal string EndpointId { get { return "BluetoothLE#BluetoothLE" + LocalAdapterAddress + "-" + ColonAddress; } }
        internal string ServiceId(Guid uuid)
        {
            return @"\\?\BTHLEDevice#{" + uuid + "}_Dev_VID&01000d_PID&0000_REV&0000_" + Address + "#7&0&0&0020#" + GattServiceInterfaceClass;
        }

        /// <summary>Asks the simulated meter for its description; null when none is configured or it does not answer.</summary>
        internal static PairedMeter Find()
        {
            MeterLink link = MeterLink.Open();
            if (link == null) return null;
            link.Close();
            return link.Meter;
        }

        internal static Guid ParseUuid(string text)
        {
            return text.Length == 4 ? new Guid("0000" + text + "-0000-1000-8000-00805f9b34fb") : Guid.Parse(text);
        }
    }

    /// <summary>One TCP connection to the simulated meter.</summary>
    internal class MeterLink
    {
        private TcpClient client;
        private StreamReader reader;
        private StreamWriter writer;
        internal PairedMeter Meter;
        internal event Action<Guid, byte[]> Notified;

        internal static MeterLink Open()
        {
            string target = Environment.GetEnvironmentVariable("PCLINK_BLE_METER");
            if (String.IsNullOrEmpty(target)) return null;
            TcpClient client = new TcpClient();
            try
            {
                int colon = target.LastIndexOf(':');
                client.Connect(target.Substring(0, colon), Int32.Parse(target.Substring(colon + 1)));
                client.ReceiveTimeout = 2000;
                MeterLink link = new MeterLink { client = client };
                link.reader = new StreamReader(client.GetStream(), Encoding.ASCII);
                link.writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { NewLine = "\n", AutoFlush = true };
                string[] f = link.reader.ReadLine().Trim().Split(new[] { ' ' }, 5);
                if (f[0] != "DEVICE" || f[1].Length != 12) throw new InvalidDataException("bad DEVICE line");
                link.Meter = new PairedMeter { Address = f[1].ToLower(), Rssi = Int16.Parse(f[2]), Name = f.Length > 4 ? f[4] : "" };
                foreach (string uuid in f[3].Split(',')) link.Meter.Services.Add(PairedMeter.ParseUuid(uuid));
                client.ReceiveTimeout = 0;
                return link;
            }
            catch (Exception)
            {
                client.Close();
                return null;
            }
        }

        internal void StartReading()
        {
            new Thread(() =>
            {
                try
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string[] f = line.Trim().Split(' ');
                        if (f.Length == 3 && f[0] == "NOTIFY" && Notified != null)
                            Notified(PairedMeter.ParseUuid(f[1]), Enumerable.Range(0, f[2].Length / 2).Select(i => Convert.ToByte(f[2].Substring(2 * i, 2), 16)).ToArray());
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        internal bool Write(Guid uuid, byte[] data)
        {
            try
            {
                lock (writer) writer.WriteLine("WRITE " + uuid + " " + BitConverter.ToString(data).Replace("-", ""));
                return true;
            }
            catch (Exception) { return false; }
        }

        internal void Close() { client.Close(); }
    }
}

namespace Windows.Devices.Bluetooth.Advertisement
{
    public enum BluetoothLEScanningMode { Passive = 0, Active = 1 }

    public class BluetoothLEAdvertisement
    {
        public string LocalName { get; internal set; }
    }

    public class BluetoothLEAdvertisementReceivedEventArgs
    {
        public BluetoothLEAdvertisement Advertisement { get; internal set; }
        public ulong BluetoothAddress { get; internal set; }
        public short RawSignalStrengthInDBm { get; internal set; }
    }

    /// <summary>Scans once a second; the simulated meter advertises while it answers.</summary>
    public class BluetoothLEAdvertisementWatcher
    {
        private Timer timer;
        public BluetoothLEScanningMode ScanningMode { get; set; }
        public BluetoothSignalStrengthFilter SignalStrengthFilter { get; set; } = new BluetoothSignalStrengthFilter();
        public event TypedEventHandler<BluetoothLEAdvertisementWatcher, BluetoothLEAdvertisementReceivedEventArgs> Received;

        public void Start()
        {
            lock (this) { if (timer == null) timer = new Timer(Scan, null, 0, 1000); }
        }

        public void Stop()
        {
            lock (this) { if (timer != null) timer.Dispose(); timer = null; }
        }

        private void Scan(object state)
        {
            PairedMeter meter = PairedMeter.Find();
            var received = Received;
            if (meter == null || received == null) return;
            // Of the filter only InRangeThresholdInDBm is applied here. OutOfRangeThresholdInDBm,
            // SamplingInterval, OutOfRangeTimeout and ScanningMode change nothing.
            if (SignalStrengthFilter.InRangeThresholdInDBm.HasValue && meter.Rssi < SignalStrengthFilter.InRangeThresholdInDBm.Value) return;
            received(this, new BluetoothLEAdvertisementReceivedEventArgs
            {
                Advertisement = new BluetoothLEAdvertisement { LocalName = meter.Name },
                BluetoothAddress = meter.BluetoothAddress,
                RawSignalStrengthInDBm = meter.Rssi
            });
        }
    }
}

namespace Windows.Devices.Bluetooth.GenericAttributeProfile
{
    public enum GattCommunicationStatus { Success = 0, Unreachable = 1, ProtocolError = 2, AccessDenied = 3 }
    public enum GattWriteOption { WriteWithResponse = 0, WriteWithoutResponse = 1 }
    public enum GattClientCharacteristicConfigurationDescriptorValue { None = 0, Notify = 1, Indicate = 2 }

    public class GattDeviceServicesResult
    {
        internal GattDeviceServicesResult(GattCommunicationStatus status, IReadOnlyList<GattDeviceService> services) { Status = status; Services = services; }
        public GattCommunicationStatus Status { get; private set; }
        public IReadOnlyList<GattDeviceService> Services { get; private set; }
    }

    public class GattCharacteristicsResult
    {
        internal GattCharacteristicsResult(GattCommunicationStatus status, IReadOnlyList<GattCharacteristic> characteristics) { Status = status; Characteristics = characteristics; }
        public GattCommunicationStatus Status { get; private set; }
        public IReadOnlyList<GattCharacteristic> Characteristics { get; private set; }
    }

    public class GattValueChangedEventArgs
    {
        internal GattValueChangedEventArgs(IBuffer value) { CharacteristicValue = value; }
        public IBuffer CharacteristicValue { get; private set; }
    }

    public class GattDeviceService : IDisposable
    {
        private readonly PairedMeter meter;
        private MeterLink link;
        private readonly Dictionary<Guid, GattCharacteristic> characteristics = new Dictionary<Guid, GattCharacteristic>();

        internal GattDeviceService(PairedMeter meter, Guid uuid) { this.meter = meter; Uuid = uuid; }

        public Guid Uuid { get; private set; }

        public static string GetDeviceSelectorFromUuid(Guid serviceUuid)
        {
            return "System.Devices.InterfaceClassGuid:=\"" + PairedMeter.GattServiceInterfaceClass + "\" AND System.DeviceInterface.Bluetooth.ServiceGuid:=\"{"
                + serviceUuid + "}\" AND System.Devices.InterfaceEnabled:=System.StructuredQueryType.Boolean#True";
        }

        public static Task<GattDeviceService> FromIdAsync(string deviceId)
        {
            return Task.Run(() =>
            {
                PairedMeter meter = PairedMeter.Find();
                if (meter == null) return null;
                foreach (Guid uuid in meter.Services)
                    if (meter.ServiceId(uuid) == deviceId) return new GattDeviceService(meter, uuid);
                return null;
            });
        }

        public Task<GattCharacteristicsResult> GetCharacteristicsForUuidAsync(Guid characteristicUuid, BluetoothCacheMode cacheMode)
        {
            lock (characteristics)
            {
                GattCharacteristic characteristic;
                if (!characteristics.TryGetValue(characteristicUuid, out characteristic))
                    characteristics[characteristicUuid] = characteristic = new GattCharacteristic(this, characteristicUuid);
                // Any uuid gets a characteristic with Success, even one the meter does not have,
                // whereas Windows returns an empty Characteristics list for such a uuid.
                return Task.FromResult(new GattCharacteristicsResult(GattCommunicationStatus.Success, new[] { characteristic }));
            }
        }

        /// <summary>The connection to the meter, opened on first use.</summary>
        internal MeterLink Link()
        {
            lock (this)
            {
                if (link == null)
                {
                    link = MeterLink.Open();
                    if (link != null)
                    {
                        link.Notified += Deliver;
                        link.StartReading();
                    }
                }
                return link;
            }
        }

        private void Deliver(Guid uuid, byte[] data)
        {
            GattCharacteristic characteristic;
            lock (characteristics) characteristics.TryGetValue(uuid, out characteristic);
            if (characteristic != null) characteristic.Notify(data);
        }

        public void Dispose()
        {
            lock (this)
            {
                // After Dispose, a further write or descriptor write opens a new connection
                // through Link, whereas on Windows a disposed service throws
                // ObjectDisposedException.
                if (link != null) link.Close();
                link = null;
            }
        }
    }

    public class GattCharacteristic
    {
        private readonly GattDeviceService service;
        private GattClientCharacteristicConfigurationDescriptorValue configuration = GattClientCharacteristicConfigurationDescriptorValue.None;

        internal GattCharacteristic(GattDeviceService service, Guid uuid) { this.service = service; Uuid = uuid; }

        public Guid Uuid { get; private set; }

        public event TypedEventHandler<GattCharacteristic, GattValueChangedEventArgs> ValueChanged;

        public Task<GattCommunicationStatus> WriteValueAsync(IBuffer value, GattWriteOption writeOption)
        {
            return Task.Run(() =>
            {
                MeterLink link = service.Link();
                // writeOption is ignored, and Success means only that the line was written to the
                // socket, with no reply awaited.
                return link != null && link.Write(Uuid, ((ByteBuffer)value).Bytes) ? GattCommunicationStatus.Success : GattCommunicationStatus.Unreachable;
            });
        }

        public Task<GattCommunicationStatus> WriteClientCharacteristicConfigurationDescriptorAsync(GattClientCharacteristicConfigurationDescriptorValue clientCharacteristicConfigurationDescriptorValue)
        {
            return Task.Run(() =>
            {
                if (service.Link() == null) return GattCommunicationStatus.Unreachable;
                // The value is kept only in this object and nothing is sent to the meter, which
                // goes on sending NOTIFY lines; Notify drops them while the value is None.
                configuration = clientCharacteristicConfigurationDescriptorValue;
                return GattCommunicationStatus.Success;
            });
        }

        internal void Notify(byte[] data)
        {
            var handler = ValueChanged;
            if (configuration != GattClientCharacteristicConfigurationDescriptorValue.None && handler != null)
                handler(this, new GattValueChangedEventArgs(new ByteBuffer(data)));
        }
    }
}

namespace Windows.Devices.Enumeration
{
    public enum DeviceInformationKind { Unknown = 0, DeviceInterface = 1, DeviceContainer = 2, Device = 3, DeviceInterfaceClass = 4, AssociationEndpoint = 5 }

    public class DeviceInformationPairing
    {
        public bool IsPaired { get; internal set; }
    }

    public class DeviceInformation
    {
        internal DeviceInformation(string id, string name)
        {
            Id = id;
            Name = name;
            Pairing = new DeviceInformationPairing { IsPaired = true };
        }

        public string Id { get; private set; }
        public string Name { get; private set; }
        public DeviceInformationPairing Pairing { get; private set; }

        public static Task<DeviceInformationCollection> FindAllAsync(string aqsFilter)
        {
            return Task.Run(() => new DeviceInformationCollection(Find(aqsFilter)));
        }

        public static Task<DeviceInformationCollection> FindAllAsync(string aqsFilter, IEnumerable<string> additionalProperties, DeviceInformationKind kind)
        {
            // additionalProperties and kind are ignored, so the selector alone picks the results,
            // matched only on the patterns Find reads.
            return FindAllAsync(aqsFilter);
        }

        public static DeviceWatcher CreateWatcher(string aqsFilter, IEnumerable<string> additionalProperties, DeviceInformationKind kind)
        {
            return new DeviceWatcher(aqsFilter);
        }

        /// <summary>The GATT services of the paired meter for a service selector, or the meter itself for a Bluetooth LE selector.</summary>
        internal static List<DeviceInformation> Find(string aqsFilter)
        {
            List<DeviceInformation> found = new List<DeviceInformation>();
            Windows.Devices.Bluetooth.PairedMeter meter = Windows.Devices.Bluetooth.PairedMeter.Find();
            if (meter == null) return found;
            // Any other selector finds nothing unless it holds the Bluetooth LE protocol id, and
            // other AQS terms are not evaluated.
            Match service = Regex.Match(aqsFilter, "ServiceGuid:=\"\\{([^}]*)\\}\"");
            if (service.Success)
            {
                Guid uuid = Guid.Parse(service.Groups[1].Value);
                if (meter.Services.Contains(uuid)) found.Add(new DeviceInformation(meter.ServiceId(uuid), meter.Name));
            }
            else if (aqsFilter.Contains(Windows.Devices.Bluetooth.PairedMeter.AqsBluetoothLE) && !aqsFilter.Contains("IsPaired:=System.StructuredQueryType.Boolean#False"))
                found.Add(new DeviceInformation(meter.EndpointId, meter.Name));
            return found;
        }
    }

    public class DeviceInformationCollection : IReadOnlyList<DeviceInformation>
    {
        private readonly List<DeviceInformation> items;
        internal DeviceInformationCollection(List<DeviceInformation> items) { this.items = items; }
        public int Count { get { return items.Count; } }
        public DeviceInformation this[int index] { get { return items[index]; } }
        public IEnumerator<DeviceInformation> GetEnumerator() { return items.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    public class DeviceInformationUpdate
    {
        public string Id { get; internal set; }
    }

    /// <summary>Reports the devices of its selector as Added when started; the paired meter neither changes nor leaves.</summary>
    public class DeviceWatcher
    {
        private readonly string aqsFilter;
        private volatile bool started;
        internal DeviceWatcher(string aqsFilter) { this.aqsFilter = aqsFilter; }

        public event TypedEventHandler<DeviceWatcher, DeviceInformation> Added;
        public event TypedEventHandler<DeviceWatcher, DeviceInformationUpdate> Removed;
        public event TypedEventHandler<DeviceWatcher, DeviceInformationUpdate> Updated;

        public void Start()
        {
            started = true;
            // This watcher has no EnumerationCompleted or Stopped event, which Windows raises, and
            // Updated and Removed never fire; each Start reports the devices as Added again.
            Task.Run(() =>
            {
                foreach (DeviceInformation device in DeviceInformation.Find(aqsFilter))
                {
                    var added = Added;
                    if (started && added != null) added(this, device);
                }
            });
        }

        public void Stop() { started = false; }
    }
}
