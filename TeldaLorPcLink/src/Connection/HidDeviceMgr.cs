/*
 * Lists Linux hidraw devices from sysfs and works out the size of their input reports.
 * GetDeviceList scans /sys/class/hidraw, reads vendor, product and name from each device's uevent
 * file, and stores the sorted result. TargetDevice then parses the raw HID report descriptor of
 * one entry in that stored list, so GetDeviceList has to run first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TeldaLor.PcLink.Connection
{
    /// <summary>
    /// HID device list of this machine (Linux hidraw devices, read from /sys/class/hidraw).
    /// </summary>
    public class HidDeviceMgr
    {
        /// <summary>
        /// Snapshot from the latest GetDeviceList; until that runs it is empty, and TargetDevice
        /// throws for any index.
        /// </summary>
        private HidDeviceInfo[] deviceList = new HidDeviceInfo[0];

        public HidDeviceInfo[] GetDeviceList()
        {
            List<HidDeviceInfo> list = new List<HidDeviceInfo>();
            if (Directory.Exists("/sys/class/hidraw"))
            {
                foreach (string dir in Directory.GetDirectories("/sys/class/hidraw").OrderBy(d => d))
                {
                    HidDeviceInfo info = new HidDeviceInfo { DevicePath = "/dev/" + Path.GetFileName(dir), SysPath = dir };
                    foreach (string line in File.ReadAllLines(Path.Combine(dir, "device", "uevent")))
                    {
                        if (line.StartsWith("HID_ID="))
                        {
                            // e.g. HID_ID=0003:0000255A:00004FFF gives VendorID 0x255A and
                            // ProductID 0x4FFF; the fields are parsed as base 16, so a value above
                            // 0xFFFF throws OverflowException.
                            string[] ids = line.Substring(7).Split(':');   // bus:vendor:product
                            info.VendorID = Convert.ToUInt16(ids[1], 16);
                            info.ProductID = Convert.ToUInt16(ids[2], 16);
                        }
                        else if (line.StartsWith("HID_NAME="))
                            info.DeviceName = line.Substring(9);
                    }
                    list.Add(info);
                }
            }
            deviceList = list.ToArray();
            return deviceList;
        }

        /// <summary>
        /// The device at index of the last GetDeviceList, with the length of its longest input report
        /// (report ID byte included, as Windows counts it).
        /// </summary>
        public HidDevice TargetDevice(int index)
        {
            byte[] desc = File.ReadAllBytes(Path.Combine(deviceList[index].SysPath, "device", "report_descriptor"));
            Dictionary<int, int> inputBits = new Dictionary<int, int>();
            int reportSize = 0, reportCount = 0, reportId = 0;
            for (int i = 0; i < desc.Length; )
            {
                // Short-item prefix as defined by the HID spec: the low two bits give the data
                // size (0, 1, 2, or 3 meaning 4 bytes) and the upper six bits give the item tag;
                // data is little-endian and is cut short at the end of the buffer.
                int size = desc[i] & 0x03;
                if (size == 3) size = 4;
                int item = desc[i] & 0xFC, data = 0;
                for (int b = 0; b < size && i + 1 + b < desc.Length; b++)
                    data |= desc[i + 1 + b] << (8 * b);
                // 0x74 Report Size, 0x94 Report Count and 0x84 Report ID are global items that
                // persist until changed; each 0x80 Input item adds size × count bits to the
                // current report ID.
                if (item == 0x74) reportSize = data;
                else if (item == 0x94) reportCount = data;
                else if (item == 0x84) reportId = data;
                else if (item == 0x80)
                    inputBits[reportId] = (inputBits.ContainsKey(reportId) ? inputBits[reportId] : 0) + reportSize * reportCount;
                i += 1 + size;
            }
            // e.g. 63 fields of 8 bits in one report give (504 + 7) / 8 + 1 = 64 bytes; with no
            // Input items the length is 0.
            return new HidDevice { InputReportLength = inputBits.Count == 0 ? 0 : (inputBits.Values.Max() + 7) / 8 + 1 };
        }
    }

    public class HidDeviceInfo
    {
        public ushort VendorID { get; set; }
        public ushort ProductID { get; set; }
        public string DeviceName { get; set; }
        public string DevicePath { get; set; }
        internal string SysPath { get; set; }
    }

    public class HidDevice
    {
        public int InputReportLength { get; set; }
    }
}
