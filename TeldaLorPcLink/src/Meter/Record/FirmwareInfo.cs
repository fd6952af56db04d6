/*
 * Holds a meter's firmware build date and its mask and firmware revision numbers, set once through
 * the constructor and read-only afterwards. The date parts are kept as strings exactly as passed;
 * Td3213.GetFirmwareInfo passes them zero-padded (four-digit year, two-digit month and day).
 * Td3213 compares FirmwareRev with the range 10-37 to choose between its memory-map and
 * command-based record paths.
 */
namespace TeldaLor.PcLink.Meter.Record
{
    /// <summary>
    /// 仪器固件信息类
    /// </summary>
    public class FirmwareInfo
    {
        private int firmwareRev;
        private int maskRev;
        private string year;
        private string month;
        private string day;

        /// <summary>
        /// 仪器固件信息构造方法
        /// </summary>
        /// <param name="year">仪器固件出厂日期制作-年</param>
        /// <param name="month">仪器固件出厂日期制作-月</param>
        /// <param name="day">仪器固件出厂日期制作-日</param>
        /// <param name="maskRev">仪器固件出厂MaskRev版号</param>
        /// <param name="firmwareRev">仪器固件出厂FirmwareRev版号</param>
        public FirmwareInfo(string year, string month, string day,int maskRev ,int firmwareRev)
        {
            this.year = year;
            this.month = month;
            this.day = day;
            this.maskRev = maskRev;
            this.firmwareRev = firmwareRev;
        }

        public string Year
        {
            get { return year; }
        }
        public string Month
        {
            get { return month; }
        }
        public string Day
        {
            get { return day; }
        }
        /// <summary>
        /// MaskRev版号
        /// </summary>
        public int MaskRev
        {
            get { return maskRev; }
        }
        /// <summary>
        /// FirmwareRev版号
        /// </summary>
        public int FirmwareRev
        {
            get { return firmwareRev; }
        }
    }
}
