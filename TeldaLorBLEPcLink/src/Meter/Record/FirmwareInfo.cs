/*
 * Holds firmware details handed in by the caller: the build year, month and day are kept as
 * strings, and the mask and firmware revision numbers as integers. All of them are fixed at
 * construction and exposed only through read-only properties.
 */
namespace TeldaLor.BLE_PcLink.Meter.Record
{
    public class FirmwareInfo
    {
        public FirmwareInfo(string year, string month, string day, int maskRev, int firmwareRev)
        {
            this.year = year;
            this.month = month;
            this.day = day;
            this.maskRev = maskRev;
            this.firmwareRev = firmwareRev;
        }
        private int firmwareRev;
        private int maskRev;
        private string year;
        private string month;
        private string day;
        public string Year
        {
            get { return year; }
        }
        public string Month
        {
            get { return month;}
        }
        public string Day
        {
            get { return day; }
        }

        public int MaskRev
        {
            get { return maskRev; }
        }
        public int FirmwareRev
        {
            get { return firmwareRev; }
        }
    }
}
