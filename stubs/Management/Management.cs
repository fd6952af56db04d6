// Stand-in for System.Management (WMI), which Mono does not implement. TeldaLorPcLink ConnectionParamUtil asks WMI for the COM
// port of the meter's serial adapter: SELECT * FROM Win32_PnPEntity WHERE Caption LIKE '%...%' AND Caption LIKE '%(COM%'.
// It holds only the members TeldaLorPcLink calls, and knows only Win32_PnPEntity and its Caption. The devices are the lines of
// the file named by the environment variable PCLINK_PNP_DEVICES, one caption a line, such as
// "Silicon Labs CP210x USB to UART Bridge (COM7)"; the simulated meter (stubs/MeterSim/meter_sim.py --pnp FILE)
// writes its line there. With the variable unset or the file absent, no device is present.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string query;

        public ManagementObjectSearcher(string scope, string queryString)
        {
            query = queryString;
        }

        public ManagementObjectCollection Get()
        {
            string file = Environment.GetEnvironmentVariable("PCLINK_PNP_DEVICES");
            List<string> captions = new List<string>();
            if (Regex.IsMatch(query, @"\bFROM\s+Win32_PnPEntity\b", RegexOptions.IgnoreCase) && !string.IsNullOrEmpty(file) && File.Exists(file))
                captions = File.ReadAllLines(file).Where(l => l.Trim() != "").ToList();
            // every "Caption LIKE '...'" must hold (AND); % is any text, _ one character, \ escapes
            foreach (Match m in Regex.Matches(query, @"Caption\s+LIKE\s+'((?:\\.|[^'\\])*)'", RegexOptions.IgnoreCase))
            {
                string pattern = string.Concat(Regex.Replace(m.Groups[1].Value, @"\\(.)", "$1")
                    .Select(c => c == '%' ? ".*" : c == '_' ? "." : Regex.Escape(c.ToString())));
                Regex like = new Regex("^" + pattern + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                captions = captions.Where(c => like.IsMatch(c)).ToList();
            }
            return new ManagementObjectCollection(captions.Select(c => new ManagementObject(c)).ToList());
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public int Count
        {
            get { return objects.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject
    {
        private readonly string caption;

        internal ManagementObject(string caption)
        {
            this.caption = caption;
        }

        public object this[string propertyName]
        {
            get { return propertyName == "Caption" ? caption : null; }
        }
    }
}
