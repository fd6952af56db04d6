/*
 * Collects shared helpers for the application. They turn dates, times and unit settings into
 * display text, step the chart's query period and compute its bounds, classify readings against
 * the user's target ranges, and choose table colours. They also rescale stored layout points,
 * sizes and fonts for the screen's working area and DPI. Most methods read process-wide state
 * rather than parameters: Properties.Settings.Default for formats and units, MainForm.rm for
 * localized strings, MainForm._User_Profile for target limits, MainForm._sysDefine for visible
 * parameters and MainForm.dRatioBase for the layout ratio. Those MainForm statics must be set
 * before the matching helpers run. Only getActionFromDate saves settings; openActive changes them
 * without saving.
 */
using NewMSChart.General;
using System;
using System.Data;
using System.Text;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using System.Resources;
using NewMSChart;
using TeldaLor.BLE_PcLink.Meter;
using TeldaLor.BLE_PcLink.Meter.Record;
using System.Collections.Generic;
using TeldaLor.BLE_PcLink.Connection;
using NewMSChart.DataDefine;
using NewMSChart.Define;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Management;
using Microsoft.Win32;

namespace NewPCLink.General
{
    /// <summary>
    /// The class is static so its methods need no instance and so ScaleImage can be an extension
    /// method on Image; its only state is the Guid field and the Win32 imports.
    /// </summary>
    static class Public_Function
    {
        /// <summary> Lang.LangNo of the languages that write a decimal comma (no Lang row for the last five) </summary>
        public enum eLang
        {
            ES = 2,
            DE_DE = 4,
            FR_FR = 6,
            NL = 9,
            IT_IT = 11,
            CH_S = 12,
            /// <summary>
            /// PT has no initializer, so it follows CH_S as 13; PL, CA_CA and AR continue as 14, 15
            /// and 16.
            /// </summary>
            PT,
            PL,
            CA_CA,
            AR
        }
        #region resize form
        /// <summary>
        /// Indexes the non-blood parameters for the isShow overload that reads the matching
        /// ShowParas flag; BP starts at 0 and the rest count up to SPO2 = 3.
        /// </summary>
        public enum eParameterTypeNoneBlood
        {
            BP = 0,
            IRT,
            BW,
            SPO2
        }
        /// <summary>
        /// Mirrors the Win32 POINT layout, two 32-bit ints in order, so it can be marshalled by
        /// value into MonitorFromPoint.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct POINT
        {
            public int X;
            public int Y;
        }
        /// <summary>
        /// DPI kinds accepted by GetDpiForMonitor; only the effective DPI is requested below, and
        /// MDT_Default aliases it.
        /// </summary>
        private enum MONITOR_DPI_TYPE
        {
            MDT_Effective_DPI = 0,
            MDT_Angular_DPI = 1,
            MDT_Raw_DPI = 2,
            MDT_Default = MDT_Effective_DPI
        }
        #endregion
        /// <summary>
        /// Flag for MonitorFromPoint that asks for the nearest monitor when the point lies on none,
        /// so a handle is still returned for a point off every screen.
        /// </summary>
        const int MONITOR_DEFAULTTONEAREST = 2;

        /// <summary>
        /// The shell allocates the returned path with the COM task allocator and the caller must
        /// free it, which GetDownloadsPath does in its finally block.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        static extern int SHGetKnownFolderPath(ref Guid id, int flags, IntPtr token, out IntPtr path);
        /// <summary>
        /// Known-folder id passed by ref to SHGetKnownFolderPath; it is a static field rather than
        /// a const because the import takes it by reference.
        /// </summary>
        static Guid FolderDownloads = new Guid("374DE290-123F-4565-9164-39C4925E467B");

        /// <summary>
        /// Returns the current user's Downloads folder as reported by the shell. It throws
        /// NotSupportedException when the OS major version is below 6, where the known-folder API
        /// does not exist.
        /// </summary>
        internal static string GetDownloadsPath()
        {
            if (Environment.OSVersion.Version.Major < 6) throw new NotSupportedException();
            IntPtr pathPtr = IntPtr.Zero;
            try
            {
                // The HRESULT is not examined; the string comes from pathPtr alone, and if the
                // call leaves it at IntPtr.Zero, PtrToStringUni returns null.
                SHGetKnownFolderPath(ref FolderDownloads, 0, IntPtr.Zero, out pathPtr);
                return Marshal.PtrToStringUni(pathPtr);
            }
            finally
            {
                // Runs after success and after any exception, releasing the shell's buffer;
                // FreeCoTaskMem on IntPtr.Zero does nothing, so a failed call reaches this line
                // without effect.
                Marshal.FreeCoTaskMem(pathPtr);
            }
        }


        /// <summary>
        /// Gives the handle of the monitor containing a point; GetMonitorDpiScaling passes a point
        /// one pixel inside a screen's bounds.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr MonitorFromPoint(POINT pt, uint dwFlags);



        /// <summary>
        /// Lives in Shcore.dll; if that library or entry point is missing, the call throws, and
        /// GetMonitorDpiScaling catches it and falls back to the desktop DC's DPI.
        /// </summary>
        [DllImport("Shcore.dll")]
        private static extern int GetDpiForMonitor(IntPtr hmonitor, MONITOR_DPI_TYPE dpiType, out uint dpiX, out uint dpiY);

        /// <summary>
        /// 取得目前使用的日期格式
        /// </summary>
        /// <returns></returns>
        public static string getDateFormat()
        {
            string _Value = string.Empty;
            // Any DateFormat setting other than "0" gives the day-first label. The result is a
            // display label in upper-case letters; getDateTrans builds its strings by hand and
            // does not use it as a format pattern.
            if (Properties.Settings.Default.DateFormat == "0")
                _Value = "MM/DD/YYYY";
            else
                _Value = "DD/MM/YYYY";

            return _Value;
        }

        /// <summary>
        /// 依據已設定的格式，回字串
        /// </summary>
        /// <returns></returns>
        public static string getDateTrans(DateTime dt)
        {
            string _Value = string.Empty;

            // The date is built from zero-padded parts joined by slashes, month first when
            // DateFormat is "0" and day first otherwise. Month 3 and day 7 give "03/07/" or
            // "07/03/" followed by the year, which is not padded.
            if (Properties.Settings.Default.DateFormat == "0")
                _Value = dt.Month.ToString().PadLeft(2, '0') + "/" + dt.Day.ToString().PadLeft(2, '0') + "/" + dt.Year.ToString();
            else
                _Value = dt.Day.ToString().PadLeft(2, '0') + "/" + dt.Month.ToString().PadLeft(2, '0') + "/" + dt.Year.ToString();

            return _Value;
        }

        /// <summary>
        /// 依據已設定的格式，回字串
        /// </summary>
        /// <returns></returns>
        public static string getTimeTrans(DateTime t)
        {
            string s12H = string.Empty, sAM_PM = string.Empty, s24H = string.Empty;
            // All three forms come from Time2_AM_PM. A TimeFormat of "0" returns the 24-hour text;
            // any other value returns the 12-hour text, a space and the localized AM/PM word.
            Time2_AM_PM(t, ref s12H, ref sAM_PM, ref s24H);

            if (Properties.Settings.Default.TimeFormat == "0")
                return s24H;
            else
                return s12H + " " + sAM_PM;
        }

        internal static string getTime_AM_PM(DateTime dt)
        {
            string s12H = string.Empty, sAM_PM = string.Empty, s24H = string.Empty;
            // Only the localized AM/PM word is returned; the two time strings are computed and
            // dropped. Like Time2_AM_PM, this needs MainForm.rm to be set.
            Time2_AM_PM(dt, ref s12H, ref sAM_PM, ref s24H);


            return sAM_PM;
        }

        /// <summary>
        /// 轉換12與24小時制
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static void Time2_AM_PM(DateTime t, ref string s12H, ref string sAM_PM, ref string s24H)
        {
            // The 24-hour text is always the zero-padded hour and minute; the branches below only
            // shape the 12-hour text and choose the AM or PM resource.
            s24H = t.Hour.ToString("00") + ":" + t.Minute.ToString("00");
            // Convert.ToInt32 leaves the int Hour unchanged, so H ranges from 0 to 23.
            int H = Convert.ToInt32(t.Hour);

            // Midnight is shown as 12 AM: hour 0 with minute 5 gives "12:05" and H_AM.
            if (H == 0)
            {
                s12H = (H + 12).ToString("00") + ":" + t.Minute.ToString("00");
                sAM_PM = MainForm.rm.GetString("H_AM");
            }
            else if (H < 12)
            {
                // Hours 1 to 11 keep their value, padded to two digits, and are marked AM.
                s12H = H.ToString("00") + ":" + t.Minute.ToString("00");
                sAM_PM = MainForm.rm.GetString("H_AM");
            }
            else if (H == 12)
            {
                // Noon keeps 12 and is marked PM, so 12:30 stays "12:30".
                s12H = H.ToString("00") + ":" + t.Minute.ToString("00");
                sAM_PM = MainForm.rm.GetString("H_PM");
            }
            else
            {
                // Hours 13 to 23 subtract 12: hour 15 with minute 5 gives "03:05" and H_PM.
                s12H = (t.Hour - 12).ToString("00") + ":" + t.Minute.ToString("00");
                sAM_PM = MainForm.rm.GetString("H_PM");
            }
        }

        public static string getMPUnit(NewMSChart.DataDefine.MPParaTypeEnum mPara)
        {
            string sValue = string.Empty;
            // The resource key is "S_Unit_" followed by the parameter's stored unit number, so the
            // resource file needs one key per unit number; a parameter outside the seven cases
            // returns an empty string.
            switch (mPara)
            {
                case MPParaTypeEnum.Glucose:
                    sValue = MainForm.rm.GetString("S_Unit_" + Properties.Settings.Default.BG_Unit);
                    break;
                case MPParaTypeEnum.CHOL:
                    sValue = MainForm.rm.GetString("S_Unit_" + Properties.Settings.Default.CHOL_Unit);
                    break;
                case MPParaTypeEnum.TG:
                    sValue = MainForm.rm.GetString("S_Unit_" + Properties.Settings.Default.TG_Unit);
                    break;
                case MPParaTypeEnum.Ketone:
                    sValue = MainForm.rm.GetString("S_Unit_" + Properties.Settings.Default.KET_Unit);
                    break;
                case MPParaTypeEnum.UA:
                    sValue = MainForm.rm.GetString("S_Unit_" + Properties.Settings.Default.UA_Unit);
                    break;
                case MPParaTypeEnum.Lactate:
                    sValue = MainForm.rm.GetString("S_Unit_" + Properties.Settings.Default.LAC_Unit);
                    break;
                case MPParaTypeEnum.Hb:
                    sValue = MainForm.rm.GetString("S_Unit_" + Properties.Settings.Default.Hb_Unit);
                    break;
            }
            return sValue;
        }

        public static string getBPUnit()
        {
            string sValue = string.Empty;
            // A BP_Unit of 5 selects S_Unit_BP0 and any other value selects S_Unit_BP1;
            // ParameterUnit2UnitEnum_NonMP pairs the same 5 with UnitEnum.mmHg.
            sValue = MainForm.rm.GetString(Properties.Settings.Default.BP_Unit == 5 ? "S_Unit_BP0" : "S_Unit_BP1");
            return sValue;
        }

        /// <summary>
        /// 取得體重的單位
        /// </summary>
        /// <returns></returns>
        public static string getBWUnit()
        {
            string sValue = string.Empty;
            // Only BW_Unit values 11 and 12 have a label, and ParameterUnit2UnitEnum_NonMP treats
            // 11 as kg; any other value leaves the result empty.
            switch (Properties.Settings.Default.BW_Unit)
            {
                case 11:
                    sValue = MainForm.rm.GetString("U_Weight_kg");
                    break;
                case 12:
                    sValue = MainForm.rm.GetString("U_Weight_pound");
                    break;
            }
            return sValue;
        }

        /// <summary>
        /// 取得血氧的單位
        /// </summary>
        /// <returns></returns>
        public static string getSPO2Unit()
        {
            string sValue = string.Empty;
            // The key is fixed because this reading has one unit; Daily_Unit2String uses the same
            // S_Unit_4 key for HbA1c.
            sValue = MainForm.rm.GetString("S_Unit_4");
            return sValue;
        }

        /// <summary>
        /// 取得體溫單位
        /// </summary>
        /// <returns></returns>
        public static string getIrtUnit()
        {
            string sValue = string.Empty;
            // An Irt_Unit of 9 selects S_Unit_Irt_0 and any other value selects S_Unit_Irt_1;
            // ParameterUnit2UnitEnum_Irt maps the same 9 to celsius.
            sValue = MainForm.rm.GetString(Properties.Settings.Default.Irt_Unit == 9 ? "S_Unit_Irt_0" : "S_Unit_Irt_1");
            return sValue;
        }

        /// <summary>
        /// 往前或往後的查詢日期
        /// </summary>
        public static void getActionFromDate(SoftwareDefined.QueryActionEnum mAction)
        {
            // The step starts from the saved query start, not from today, so repeated Next or
            // Previous calls move the window one period at a time.
            DateTime _FromDateTime = Properties.Settings.Default.QueryFromDay;

            // Only the four fixed periods move the start. Custom and any other period leave it
            // unchanged, but the end date below is still recomputed and saved.
            switch ((NewMSChart.Define.DatePeriedEnum)Properties.Settings.Default.DatePeriod)
            {
                case NewMSChart.Define.DatePeriedEnum.week1:
                    // Any action other than Next moves backwards.
                    if (mAction == SoftwareDefined.QueryActionEnum.Next)
                        _FromDateTime = _FromDateTime.AddDays(7);
                    else
                        _FromDateTime = _FromDateTime.AddDays(-7);
                    break;
                case NewMSChart.Define.DatePeriedEnum.week2:
                    if (mAction == SoftwareDefined.QueryActionEnum.Next)
                        _FromDateTime = _FromDateTime.AddDays(14);
                    else
                        _FromDateTime = _FromDateTime.AddDays(-14);
                    break;
                // AddMonths clamps the day to the length of the target month. A start on day 31
                // moved one month into a 30-day month lands on day 30, and moving back does not
                // restore day 31.
                case NewMSChart.Define.DatePeriedEnum.month1:
                    if (mAction == SoftwareDefined.QueryActionEnum.Next)
                        _FromDateTime = _FromDateTime.AddMonths(1);
                    else
                        _FromDateTime = _FromDateTime.AddMonths(-1);
                    break;
                case NewMSChart.Define.DatePeriedEnum.month3:
                    if (mAction == SoftwareDefined.QueryActionEnum.Next)
                        _FromDateTime = _FromDateTime.AddMonths(3);
                    else
                        _FromDateTime = _FromDateTime.AddMonths(-3);
                    break;
            }

            Properties.Settings.Default.QueryFromDay = _FromDateTime;
            // The end date is derived from the new start with the same period, so for the fixed
            // periods the saved pair spans exactly one period; for Custom, getEndDate returns the
            // stored QueryEndDay.
            Properties.Settings.Default.QueryEndDay = getEndDate((NewMSChart.Define.DatePeriedEnum)Properties.Settings.Default.DatePeriod, _FromDateTime);
            // Both dates are persisted, so the next call starts from the new window and the window
            // survives a restart.
            Properties.Settings.Default.Save();
        }

        public static DateTime getEndDate(NewMSChart.Define.DatePeriedEnum mDatePeriod, DateTime mFromDate)
        {
            DateTime _EndDate;
            // Returns the last day of a window starting at mFromDate: the start plus one period
            // minus one day. A week1 window starting on day 1 therefore ends on day 7, and a
            // month1 window ends the day before the same day of the next month.
            switch (mDatePeriod)
            {

                case NewMSChart.Define.DatePeriedEnum.week1:
                    _EndDate = mFromDate.AddDays(7);
                    _EndDate = _EndDate.AddDays(-1);
                    break;
                case NewMSChart.Define.DatePeriedEnum.week2:
                    _EndDate = mFromDate.AddDays(14);
                    _EndDate = _EndDate.AddDays(-1);
                    break;
                case NewMSChart.Define.DatePeriedEnum.month1:
                    _EndDate = mFromDate.AddMonths(1);
                    _EndDate = _EndDate.AddDays(-1);
                    break;
                case NewMSChart.Define.DatePeriedEnum.month3:
                    _EndDate = mFromDate.AddMonths(3);
                    _EndDate = _EndDate.AddDays(-1);
                    break;
                // Custom takes its end from settings and ignores mFromDate; any unlisted period
                // falls back to today.
                case NewMSChart.Define.DatePeriedEnum.Custom:
                    _EndDate = Properties.Settings.Default.QueryEndDay;
                    break;
                default:
                    _EndDate = DateTime.Today;
                    break;
            }
            return _EndDate;
        }

        public static DateTime getFromDate(NewMSChart.Define.DatePeriedEnum mDatePeriod)
        {
            // Counts back from today at midnight by one period and then adds a day, so the window
            // from the result through today holds exactly one period. For week1 the result is
            // today minus 6 days, a 7-day span that includes today.
            DateTime _Today = DateTime.Now.Date;
            DateTime _Value;

            switch (mDatePeriod)
            {
                case NewMSChart.Define.DatePeriedEnum.week1:
                    _Value = _Today.AddDays(-7);
                    break;
                case NewMSChart.Define.DatePeriedEnum.week2:
                    _Value = _Today.AddDays(-14);
                    break;
                case NewMSChart.Define.DatePeriedEnum.month1:
                    _Value = _Today.AddMonths(-1);
                    break;
                case NewMSChart.Define.DatePeriedEnum.month3:
                    _Value = _Today.AddMonths(-3);
                    break;
                case NewMSChart.Define.DatePeriedEnum.Custom:
                    _Value = Properties.Settings.Default.QueryFromDay;
                    break;
                default:
                    _Value = DateTime.Today;
                    break;
            }

            // The extra day applies to every branch, so Custom returns the stored QueryFromDay
            // plus one day and an unlisted period returns tomorrow.
            _Value = _Value.AddDays(1);
            return _Value;
        }

        internal static Image ScaleImage(this Image pBmp, Size size)
        {
            // Draws the whole source onto a new bitmap of the requested size, stretching without
            // keeping the aspect ratio. The caller owns the returned bitmap; the source is left as
            // it was.
            try
            {
                // Zero or negative dimensions make the Bitmap constructor throw, and the catch
                // turns that into null, so callers have to check the result for null.
                Bitmap scaledBmp = new Bitmap(size.Width, size.Height);
                Graphics graph = Graphics.FromImage(scaledBmp);
                //高品質、高速度及低速度內插法 
                graph.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                //高速度呈現平滑程度 
                graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                // Bicubic interpolation together with high-quality compositing and smoothing
                // favours output quality over drawing speed.
                graph.InterpolationMode = InterpolationMode.HighQualityBicubic;
                //zoom the size of the graph and move it to the rectangle "sizedRect"
                graph.DrawImage(pBmp, new Rectangle(0, 0, size.Width, size.Height), new Rectangle(0, 0, pBmp.Width, pBmp.Height), GraphicsUnit.Pixel);
                // Only the bitmap is handed back, so the Graphics used for drawing is disposed
                // first.
                graph.Dispose();
                return scaledBmp;

            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 取得標準差
        /// </summary>
        /// <param name="doubleList">數值清單</param>
        /// <param name="sd">標準差</param>
        /// <param name="average">平均值</param>
        /// <returns>是否成功</returns>
        public static bool getStandardDeviation(List<Double> doubleList, out Double sd, out Double average)
        {
            // Computes the population standard deviation as the square root of the mean of the
            // squares minus the square of the mean. For {2, 4} the mean is 3, the squares sum to
            // 20, 20 / 2 = 10, and sqrt(10 − 9) = 1.
            Double ret = 0;
            average = 0;
            sd = 0;
            try
            {
                // Average throws on an empty list, and on a null list, and the catch turns both
                // into a false result with sd and average left at 0.
                average = doubleList.Average();
                // A single value keeps sd at 0 while average holds that value, and the method
                // still returns true.
                if (doubleList.Count > 1)
                {
                    foreach (Double d in doubleList)
                    {
                        ret += (d * d);
                    }
                    Double temp = ret / doubleList.Count;
                    sd = Math.Sqrt(temp - (average * average));
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool getStandardDeviation2(List<Double> doubleList, out Double sd, out Double average)
        {


            // Gives the same population standard deviation as getStandardDeviation, but sums
            // squared distances from the mean instead of subtracting two large squares. For {2,
            // 4}: (2 − 3)² + (4 − 3)² = 2, and sqrt(2 / 2) = 1.
            Double ret = 0;
            average = 0;
            sd = 0;

            try
            {
                //求平均值
                average = doubleList.Average();
                // Both methods divide by the count rather than count minus one, which gives the
                // population figure; with one value sd stays 0, and an empty or null list returns
                // false.
                if (doubleList.Count > 1)
                {
                    foreach (Double d in doubleList)
                    {

                        //求方差的和
                        ret += Math.Pow(Convert.ToDouble(d - average), 2);

                    }
                    //求標准
                    sd = Math.Sqrt(ret / doubleList.Count);

                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 取得達標百分比
        /// </summary>
        /// <param name="total"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static string getTargetResult(int total, int count)
        {

            // Returns the share of count in total as a rounded whole percent, followed by the
            // count in parentheses. Decimal arithmetic keeps midpoints exact: 1 of 8 is 12.5,
            // which rounds away from zero to "13%(1)".
            String result = string.Empty;
            if (total > 0)
            {
                decimal result_count = Convert.ToDecimal(count) / Convert.ToDecimal(total) * 100;


                // 2 of 3 gives 66.67, which becomes "67%(2)". Count is not compared with total, so
                // 5 of 4 gives "125%(5)".
                result = Math.Round(result_count, 0, MidpointRounding.AwayFromZero) + "%(" + count + ")";
            }
            else
            {

                // A zero or negative total gives the fixed text "0%(0)" whatever count is, so no
                // division by zero occurs.
                result = "0%(0)";
            }
            return result;
        }

        /// <summary>
        /// 判斷一般血壓，血糖等 高低
        /// </summary>
        /// <param name="Para"></param>
        /// <param name="Pvalue"></param>
        /// <returns></returns>
        public static RangeEnum GetPara2TGStatus(Para2TypeEnum Para, float Pvalue)
        {
            // Classifies one value against the user's target range for weight, BMI, SpO2 or pulse.
            // It picks the limits for the unit currently set and converts the meter value into
            // that unit where needed.
            UnitEnum mUnit;

            // Limits and value all start at 0. Any parameter or unit not matched below leaves them
            // there, and the inclusive test then reports InRange, because 0 lies within 0 to 0.
            float mLow = 0;
            float mHigh = 0;
            float mValue = 0;



            RangeEnum _status = RangeEnum.InRange;
            switch (Para)
            {
                case Para2TypeEnum.Weight:
                    #region Irt
                    mUnit = (UnitEnum)Properties.Settings.Default.BW_Unit;
                    switch (mUnit)
                    {
                        case UnitEnum.kg:
                            mLow = Convert.ToSingle(MainForm._User_Profile.TG_BW_Lo);
                            mHigh = Convert.ToSingle(MainForm._User_Profile.TG_BW_Hi);
                            mValue = Pvalue;
                            break;
                        // In pounds the limits come from the _1 fields, and UnitConversion
                        // converts the meter value into pounds; in kg the value is compared as
                        // given.
                        case UnitEnum.pound:
                            mLow = Convert.ToSingle(MainForm._User_Profile.TG_BW_Lo_1);
                            mHigh = Convert.ToSingle(MainForm._User_Profile.TG_BW_Hi_1);
                            UnitConversion.BW_MeterValueToOthers(BWParaTypeEnum.Weight, mUnit, Pvalue, out mValue);
                            break;
                    }

                    #endregion
                    break;
                case Para2TypeEnum.BMI:
                    #region BMI
                    mLow = Convert.ToSingle(MainForm._User_Profile.TG_BMI_Lo);
                    mHigh = Convert.ToSingle(MainForm._User_Profile.TG_BMI_Hi);
                    mValue = Pvalue;
                    #endregion
                    break;
                case Para2TypeEnum.SPO2:
                    #region Sop2
                    mLow = Convert.ToSingle(MainForm._User_Profile.TG_O2_Lo);
                    // SpO2 has no user upper limit; the top is fixed at 100, so only values below
                    // TG_O2_Lo come out Low.
                    mHigh = Convert.ToSingle(100);
                    mValue = Pvalue;
                    #endregion
                    break;
                case Para2TypeEnum.HR:
                    #region Pulse
                    mLow = Convert.ToSingle(MainForm._User_Profile.TG_HR_Lo);
                    mHigh = Convert.ToSingle(MainForm._User_Profile.TG_HR_Hi);
                    mValue = Pvalue;
                    #endregion
                    break;
            }

            // Both limits are inclusive: with limits 60 and 100, both 60 and 100 are InRange, 59
            // is Low and 101 is High. A NaN fails every test and keeps the initial InRange.
            if (mValue >= mLow && mValue <= mHigh)
                _status = RangeEnum.InRange;
            else if (mValue < mLow)
                _status = RangeEnum.Low;
            else if (mValue > mHigh)
                _status = RangeEnum.High;

            return _status;
        }






        /// <summary>
        /// 體溫
        /// </summary>
        /// <param name="Para"></param>
        /// <param name="mTag"></param>
        /// <param name="Pvalue"></param>
        /// <returns></returns>
        public static RangeEnum GetPara1TGStatus(Para1TypeEnum Para, Para1TagEnum mTag, float Pvalue)
        {
            // Handles only IRT. The tag picks the Ear, GEN or Children limits; the temperature
            // unit picks the Celsius fields, or the _1 fields with the reading converted through
            // Irt_MeterValueToOthers.
            UnitEnum mUnit;

            float mLow = 0;
            float mHigh = 0;
            float mValue = 0;



            RangeEnum _status = RangeEnum.InRange;
            switch (Para)
            {
                case Para1TypeEnum.IRT:

                    mUnit = (UnitEnum)Properties.Settings.Default.Irt_Unit;
                    switch (mTag)
                    {
                        case Para1TagEnum.Ear:

                            switch (mUnit)
                            {
                                case UnitEnum.celsius:
                                    mLow = (float)MainForm._User_Profile.TG_IRT_Ear_Lo;
                                    mHigh = (float)MainForm._User_Profile.TG_IRT_Ear_Hi;
                                    mValue = Pvalue;
                                    break;
                                case UnitEnum.fahrenheit:
                                    mLow = (float)MainForm._User_Profile.TG_IRT_Ear_Lo_1;
                                    mHigh = (float)MainForm._User_Profile.TG_IRT_Ear_Hi_1;
                                    UnitConversion.Irt_MeterValueToOthers(mUnit, Pvalue, out mValue);
                                    break;
                            }

                            break;
                        case Para1TagEnum.GEN:
                            switch (mUnit)
                            {
                                case UnitEnum.celsius:
                                    mLow = (float)MainForm._User_Profile.TG_IRT_GEN_Lo;
                                    mHigh = (float)MainForm._User_Profile.TG_IRT_GEN_Hi;
                                    mValue = Pvalue;
                                    break;
                                case UnitEnum.fahrenheit:
                                    mLow = (float)MainForm._User_Profile.TG_IRT_GEN_Lo_1;
                                    mHigh = (float)MainForm._User_Profile.TG_IRT_GEN_Hi_1;
                                    UnitConversion.Irt_MeterValueToOthers(mUnit, Pvalue, out mValue);
                                    break;
                            }
                            break;
                        case Para1TagEnum.Children:

                            switch (mUnit)
                            {
                                case UnitEnum.celsius:
                                    mLow = (float)MainForm._User_Profile.TG_IRT_Child_Lo;
                                    mHigh = (float)MainForm._User_Profile.TG_IRT_Child_Hi;
                                    mValue = Pvalue;
                                    break;
                                case UnitEnum.fahrenheit:
                                    mLow = (float)MainForm._User_Profile.TG_IRT_Child_Lo_1;
                                    mHigh = (float)MainForm._User_Profile.TG_IRT_Child_Hi_1;
                                    UnitConversion.Irt_MeterValueToOthers(mUnit, Pvalue, out mValue);
                                    break;
                            }
                            break;
                    }

                    break;
            }





            // Uses the same inclusive three-way test as the other range helpers. Any other Para or
            // tag, or a unit that is neither celsius nor fahrenheit, leaves limits and value at 0
            // and so returns InRange.
            if (mValue >= mLow && mValue <= mHigh)
                _status = RangeEnum.InRange;
            else if (mValue < mLow)
                _status = RangeEnum.Low;
            else if (mValue > mHigh)
                _status = RangeEnum.High;

            return _status;
        }

        /// <summary>
        /// 血壓
        /// </summary>
        /// <param name="para"></param>
        /// <param name="Pvalue"></param>
        /// <returns></returns>

        public static RangeEnum GetBPTGStatus(BPParaTypeEnum para, float Pvalue)
        {
            // SBP and DBP share one path, where the ternaries choose systolic or diastolic limits.
            // The BP unit picks the mmHg fields or the kPa _1 fields; for kPa,
            // BP_MeterValueToOthers converts the reading so that value and limits share a unit.
            UnitEnum mUnit;

            float mLow = 0;
            float mHigh = 0;
            float mValue = 0;


            RangeEnum _status = RangeEnum.InRange;
            switch (para)
            {
                case BPParaTypeEnum.SBP:
                case BPParaTypeEnum.DBP:
                    mUnit = (UnitEnum)Properties.Settings.Default.BP_Unit;
                    switch (mUnit)
                    {
                        case UnitEnum.mmHg:
                            mLow = para == BPParaTypeEnum.SBP ? Convert.ToSingle(MainForm._User_Profile.TG_SBP_Lo) : Convert.ToSingle(MainForm._User_Profile.TG_DBP_Lo);
                            mHigh = para == BPParaTypeEnum.SBP ? Convert.ToSingle(MainForm._User_Profile.TG_SBP_Hi) : Convert.ToSingle(MainForm._User_Profile.TG_DBP_Hi);

                            mValue = Pvalue;
                            break;

                        case UnitEnum.kPa:
                            mLow = para == BPParaTypeEnum.SBP ? Convert.ToSingle(MainForm._User_Profile.TG_SBP_Lo_1) : Convert.ToSingle(MainForm._User_Profile.TG_DBP_Lo_1);
                            mHigh = para == BPParaTypeEnum.SBP ? Convert.ToSingle(MainForm._User_Profile.TG_SBP_Hi_1) : Convert.ToSingle(MainForm._User_Profile.TG_DBP_Hi_1);

                            UnitConversion.BP_MeterValueToOthers(para, mUnit, Pvalue, out mValue);
                            break;

                    }
                    break;
                case BPParaTypeEnum.HR:
                    // Pulse uses the same TG_HR limits as GetPara2TGStatus and needs no unit
                    // conversion.
                    mLow = Convert.ToSingle(MainForm._User_Profile.TG_HR_Lo);
                    mHigh = Convert.ToSingle(MainForm._User_Profile.TG_HR_Hi);
                    mValue = Pvalue;
                    break;
            }



            // Limits are inclusive, as in the other helpers; an unmatched para or unit returns
            // InRange through the 0 defaults.
            if (mValue >= mLow && mValue <= mHigh)
                _status = RangeEnum.InRange;
            else if (mValue < mLow)
                _status =  RangeEnum.Low;
            else if (mValue > mHigh)
                _status =  RangeEnum.High;

            return _status;
        }


        /// <summary>
        /// 1.BG 、2.CHOL、2.TG、4.KET、5.UA、6.LAC、7.Hb
        /// </summary>
        /// <param name="Paras"></param>
        /// <param name="Pvalue"></param>
        /// <returns></returns>
        public static RangeEnum GetTGStatus(MPParaTypeEnum Paras, float Pvalue, BGTagEnum mTag)
        {
            // Classifies a blood reading. The parameter selects which stored unit setting to read
            // and the unit selects the plain or suffixed limit fields; for glucose, the tag
            // further selects whose limits apply.
            UnitEnum mUnit;

            float mLow = 0;
            float mHigh = 0;
            float mValue = 0;



            RangeEnum _status = RangeEnum.InRange;
            switch (Paras)
            {
                case MPParaTypeEnum.Glucose:



                    // Glucose reads its limits per tag. In mg/dL the reading is compared as given;
                    // in mmol the _1 limits are used and the reading first goes through
                    // MP_MeterValueToOthers.
                    mUnit = (UnitEnum)Properties.Settings.Default.BG_Unit;

                    


                    switch (mTag)
                    {
                        case BGTagEnum.Gen:
                            switch (mUnit)
                            {
                                case UnitEnum.mgdL:
                                    mLow = MainForm._User_Profile.TG_BGGen_Lo;
                                    mHigh = MainForm._User_Profile.TG_BGGen_Hi;
                                    mValue = Pvalue;
                                    break;
                                case UnitEnum.mmol:
                                    mLow = Convert.ToSingle(MainForm._User_Profile.TG_BGGen_Lo_1);
                                    mHigh = Convert.ToSingle(MainForm._User_Profile.TG_BGGen_Hi_1);

                                    UnitConversion.MP_MeterValueToOthers(Paras, mUnit, Pvalue, out mValue);
                                    break;
                            }
                            break;
                        case BGTagEnum.AC:
                            switch (mUnit)
                            {
                                case UnitEnum.mgdL:
                                    mLow = MainForm._User_Profile.TG_BGAC_Lo;
                                    mHigh = MainForm._User_Profile.TG_BGAC_Hi;
                                    mValue = Pvalue;
                                    break;
                                case UnitEnum.mmol:
                                    mLow = Convert.ToSingle(MainForm._User_Profile.TG_BGAC_Lo_1);
                                    mHigh = Convert.ToSingle(MainForm._User_Profile.TG_BGAC_Hi_1);

                                    UnitConversion.MP_MeterValueToOthers(Paras, mUnit, Pvalue, out mValue);
                                    break;
                            }
                            break;
                        case BGTagEnum.PC:
                            switch (mUnit)
                            {
                                case UnitEnum.mgdL:
                                    mLow = MainForm._User_Profile.TG_BGPC_Lo;
                                    mHigh = MainForm._User_Profile.TG_BGPC_Hi;
                                    mValue = Pvalue;
                                    break;
                                case UnitEnum.mmol:
                                    mLow = Convert.ToSingle(MainForm._User_Profile.TG_BGPC_Lo_1);
                                    mHigh = Convert.ToSingle(MainForm._User_Profile.TG_BGPC_Hi_1);
                                    UnitConversion.MP_MeterValueToOthers(Paras, mUnit, Pvalue, out mValue);
                                    break;
                            }
                            break;
                        case BGTagEnum.Exercise:
                            switch (mUnit)
                            {
                                case UnitEnum.mgdL:
                                    mLow = MainForm._User_Profile.TG_BGExercise_Lo;
                                    mHigh = MainForm._User_Profile.TG_BGExercise_Hi;
                                    mValue = Pvalue;
                                    break;
                                case UnitEnum.mmol:
                                    mLow = Convert.ToSingle(MainForm._User_Profile.TG_BGExercise_Lo_1);
                                    mHigh = Convert.ToSingle(MainForm._User_Profile.TG_BGExercise_Hi_1);

                                    UnitConversion.MP_MeterValueToOthers(Paras, mUnit, Pvalue, out mValue);
                                    break;
                            }
                            break;
                        case BGTagEnum.Fasting:
                            switch (mUnit)
                            {
                                case UnitEnum.mgdL:
                                    mLow = MainForm._User_Profile.TG_BGFast_Lo;
                                    mHigh = MainForm._User_Profile.TG_BGFast_Hi;
                                    mValue = Pvalue;
                                    break;
                                case UnitEnum.mmol:
                                    mLow = Convert.ToSingle(MainForm._User_Profile.TG_BGFast_Lo_1);
                                    mHigh = Convert.ToSingle(MainForm._User_Profile.TG_BGFast_Hi_1);

                                    UnitConversion.MP_MeterValueToOthers(Paras, mUnit, Pvalue, out mValue);
                                    break;
                            }
                            break;
                        case BGTagEnum.BedTime:
                            switch (mUnit)
                            {
                                case UnitEnum.mgdL:
                                    mLow = MainForm._User_Profile.TG_BGBedTime_Lo;
                                    mHigh = MainForm._User_Profile.TG_BGBedTime_Hi;
                                    mValue = Pvalue;
                                    break;
                                case UnitEnum.mmol:
                                    mLow = Convert.ToSingle(MainForm._User_Profile.TG_BGBedTime_Lo_1);
                                    mHigh = Convert.ToSingle(MainForm._User_Profile.TG_BGBedTime_Hi_1);
                                    UnitConversion.MP_MeterValueToOthers(Paras, mUnit, Pvalue, out mValue);
                                    break;
                            }
                            break;
                        case BGTagEnum.Carbs:
                            switch (mUnit)
                            {
                                case UnitEnum.mgdL:
                                    mLow = MainForm._User_Profile.TG_BGCarbs_Lo;
                                    mHigh = MainForm._User_Profile.TG_BGCarbs_Hi;
                                    mValue = Pvalue;
                                    break;
                                case UnitEnum.mmol:
                                    mLow = Convert.ToSingle(MainForm._User_Profile.TG_BGCarbs_Lo_1);
                                    mHigh = Convert.ToSingle(MainForm._User_Profile.TG_BGCarbs_Hi_1);
                                    UnitConversion.MP_MeterValueToOthers(Paras, mUnit, Pvalue, out mValue);
                                    break;
                            }
                            break;
                        case BGTagEnum.Insulin:
                            switch (mUnit)
                            {
                                case UnitEnum.mgdL:
                                    mLow = MainForm._User_Profile.TG_BGInsulin_Lo;
                                    mHigh = MainForm._User_Profile.TG_BGInsulin_Hi;
                                    mValue = Pvalue;
                                    break;
                                case UnitEnum.mmol:
                                    mLow = Convert.ToSingle(MainForm._User_Profile.TG_BGInsulin_Lo_1);
                                    mHigh = Convert.ToSingle(MainForm._User_Profile.TG_BGInsulin_Hi_1);
                                    UnitConversion.MP_MeterValueToOthers(Paras, mUnit, Pvalue, out mValue);
                                    break;
                            }
                            break;
                    }
                    break;
                case MPParaTypeEnum.CHOL:
                    mUnit = (UnitEnum)Properties.Settings.Default.CHOL_Unit;
                    switch (mUnit)
                    {
                        case UnitEnum.mgdL:
                            mLow = MainForm._User_Profile.TG_CHOL_Lo;
                            mHigh = MainForm._User_Profile.TG_CHOL_Hi;
                            mValue = Pvalue;
                            break;
                        case UnitEnum.mmol:
                            mLow = Convert.ToSingle(MainForm._User_Profile.TG_CHOL_Lo_1);
                            mHigh = Convert.ToSingle(MainForm._User_Profile.TG_CHOL_Hi_1);

                            UnitConversion.MP_MeterValueToOthers(Paras, mUnit, Pvalue, out mValue);
                            break;
                    }
                    break;
                case MPParaTypeEnum.TG:
                    mUnit = (UnitEnum)Properties.Settings.Default.TG_Unit;
                    switch (mUnit)
                    {
                        case UnitEnum.mgdL:
                            mLow = Convert.ToSingle(MainForm._User_Profile.TG_TG_Lo);
                            mHigh = Convert.ToSingle(MainForm._User_Profile.TG_TG_Hi);
                            mValue = Pvalue;
                            break;
                        case UnitEnum.mmol:
                            mLow = Convert.ToSingle(MainForm._User_Profile.TG_TG_Lo_1);
                            mHigh = Convert.ToSingle(MainForm._User_Profile.TG_TG_Hi_1);

                            UnitConversion.MP_MeterValueToOthers(Paras, mUnit, Pvalue, out mValue);
                            break;
                    }
                    break;
                case MPParaTypeEnum.Ketone:
                    mUnit = (UnitEnum)Properties.Settings.Default.KET_Unit;
                    // Ketone is handled only in mmol; with any other stored unit, limits and value
                    // stay 0 and the result is InRange.
                    if (mUnit == UnitEnum.mmol)
                    {
                        mLow = Convert.ToSingle(MainForm._User_Profile.TG_KT_Lo);
                        mHigh = Convert.ToSingle(MainForm._User_Profile.TG_KT_Hi);

                        UnitConversion.MP_MeterValueToOthers(Paras, mUnit, Pvalue, out mValue);
                    }
                    break;
                case MPParaTypeEnum.UA:
                    mUnit = (UnitEnum)Properties.Settings.Default.UA_Unit;
                    // Uric acid sends the reading through MP_MeterValueToOthers in both units. The
                    // uM limits come from the _2 fields and pass through Convert.ToInt32, so they
                    // are whole numbers.
                    switch (mUnit)
                    {
                        case UnitEnum.mgdL:
                            mLow = Convert.ToSingle(MainForm._User_Profile.TG_UA_Lo);
                            mHigh = Convert.ToSingle(MainForm._User_Profile.TG_UA_Hi);

                            UnitConversion.MP_MeterValueToOthers(Paras, mUnit, Pvalue, out mValue);
                            break;
                        case UnitEnum.uM:
                            mLow = Convert.ToInt32(MainForm._User_Profile.TG_UA_Lo_2);
                            mHigh = Convert.ToInt32(MainForm._User_Profile.TG_UA_Hi_2);
                            UnitConversion.MP_MeterValueToOthers(Paras, mUnit, Pvalue, out mValue);
                            break;
                    }
                    break;
                case MPParaTypeEnum.Lactate:
                    mUnit = (UnitEnum)Properties.Settings.Default.LAC_Unit;
                    // Lactate, like ketone, is handled only in mmol; any other unit falls through
                    // to InRange.
                    if (mUnit == UnitEnum.mmol)
                    {
                        mLow = Convert.ToSingle(MainForm._User_Profile.TG_Lac_Lo);
                        mHigh = Convert.ToSingle(MainForm._User_Profile.TG_Lac_Hi);
                        UnitConversion.MP_MeterValueToOthers(Paras, mUnit, Pvalue, out mValue);
                    }
                    break;
                case MPParaTypeEnum.Hb:
                    mUnit = (UnitEnum)Properties.Settings.Default.Hb_Unit;
                    // Hemoglobin limits depend on the profile's gender as well as the unit. Male
                    // uses the plain fields and every other gender value uses the _F fields; in
                    // both units the reading is converted before the comparison.
                    switch (mUnit)
                    {
                        case UnitEnum.gdL:
                            if (MainForm._User_Profile.Gender == eGender.Male)
                            {
                                mLow = Convert.ToSingle(MainForm._User_Profile.TG_Hb_Lo);
                                mHigh = Convert.ToSingle(MainForm._User_Profile.TG_Hb_Hi);
                            }
                            else
                            {
                                mLow = Convert.ToSingle(MainForm._User_Profile.TG_Hb_Lo_F);
                                mHigh = Convert.ToSingle(MainForm._User_Profile.TG_Hb_Hi_F);
                            }
                            UnitConversion.MP_MeterValueToOthers(Paras, mUnit, Pvalue, out mValue);
                            break;
                        case UnitEnum.mmol:
                            if (MainForm._User_Profile.Gender == eGender.Male)
                            {
                                mLow = Convert.ToSingle(MainForm._User_Profile.TG_Hb_Lo_1);
                                mHigh = Convert.ToSingle(MainForm._User_Profile.TG_Hb_Hi_1);
                            }
                            else
                            {
                                mLow = Convert.ToSingle(MainForm._User_Profile.TG_Hb_Lo_1_F);
                                mHigh = Convert.ToSingle(MainForm._User_Profile.TG_Hb_Hi_1_F);
                            }
                            UnitConversion.MP_MeterValueToOthers(Paras, mUnit, Pvalue, out mValue);
                            break;
                    }
                    break;
                // NaN, like any unlisted parameter, goes straight to the test with everything at 0
                // and yields InRange.
                case MPParaTypeEnum.NaN:
                    break;

            }




            // Limits are inclusive: a reading equal to mLow or mHigh is InRange.
            if (mValue >= mLow && mValue <= mHigh)
                _status = RangeEnum.InRange;
            else if (mValue < mLow)
                _status = RangeEnum.Low;
            else if (mValue > mHigh)
                _status = RangeEnum.High;

            return _status;
        }

        //檢查使用者錄製Excel版本
        internal static bool check_Excel_exist()
        {
            Microsoft.Win32.RegistryKey key;
            // Looks under HKEY_CLASSES_ROOT first for the plain ProgID key named here, then for
            // its versioned ".16" form, and closes whichever it opens. True means that one of the
            // keys exists, not that the program can be started.
            key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("Excel.Application");
            if (key != null)
            {
                key.Close();
                return true;
            }
            else
            {
                key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("Excel.Application.16");
                if (key != null)
                {
                    key.Close();
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// 將目前正在使用的參數設為true
        /// </summary>
        /// <param name="eType"></param>
        /// <param name="iPara1Type"></param>
        internal static void openActive(eMeterType eType, int iPara1Type)
        {


            // Sets the settings Active flag for the parameter just used. For MP meters, iPara1Type
            // is read as a BloodParameter2 value; other meter types ignore it, and HbA1c or an
            // unlisted value changes nothing. The flags are only set in memory, because nothing
            // here calls Save.
            switch (eType)
            {
                case eMeterType.MP:
                    switch ((BloodParameter2)iPara1Type)
                    {
                        case BloodParameter2.CHOL:
                            Properties.Settings.Default.ActiveCHOL = true;
                            break;
                        case BloodParameter2.Glucose:
                            Properties.Settings.Default.ActiveBG = true;
                            break;
                        case BloodParameter2.Hb:
                            Properties.Settings.Default.ActiveHb = true;
                            break;
                        case BloodParameter2.HbA1c:
                            break;
                        case BloodParameter2.Ketone:
                            Properties.Settings.Default.ActiveKET = true;
                            break;
                        case BloodParameter2.Lactate:
                            Properties.Settings.Default.ActiveLAC = true;
                            break;
                        case BloodParameter2.TG:
                            Properties.Settings.Default.ActiveTG = true;
                            break;
                        case BloodParameter2.UA:
                            Properties.Settings.Default.ActiveUA = true;
                            break;
                    }
                    break;
                case eMeterType.BP:
                    Properties.Settings.Default.ActiveBP = true;
                    break;
                case eMeterType.BW:
                    Properties.Settings.Default.ActiveBW = true;
                    break;
                case eMeterType.IRT:
                    Properties.Settings.Default.ActiveIrt = true;
                    break;
                case eMeterType.SPO2:
                    Properties.Settings.Default.ActiveSPO2 = true;
                    break;
            }

        }

        /// <summary>
        /// 目前哪些參數是設為參數
        /// </summary>
        /// <param name="ParameterType"></param>
        /// <returns></returns>
        internal static bool isShow(int ParameterType)
        {
            bool result = false;

            // Reads the visibility flag from MainForm._sysDefine.ShowParas; HbA1c and any unlisted
            // number return false.
            switch ((BloodParameter2)ParameterType)
            {
                case BloodParameter2.CHOL:
                    result = MainForm._sysDefine.ShowParas.IsShowCHOL;
                    break;
                case BloodParameter2.Glucose:
                    result = MainForm._sysDefine.ShowParas.IsSHowBG;
                    break;
                case BloodParameter2.Hb:
                    result = MainForm._sysDefine.ShowParas.IsShowHb;
                    break;
                case BloodParameter2.HbA1c:
                    break;
                case BloodParameter2.Ketone:
                    result = MainForm._sysDefine.ShowParas.IsShowKET;
                    break;
                case BloodParameter2.Lactate:
                    result = MainForm._sysDefine.ShowParas.IsShowLAC;
                    break;
                case BloodParameter2.TG:
                    result = MainForm._sysDefine.ShowParas.IsShowTG;
                    break;
                case BloodParameter2.UA:
                    result = MainForm._sysDefine.ShowParas.IsShowUA;
                    break;
            }


            return result;
        }

        internal static bool isShow(eParameterTypeNoneBlood eParameter)
        {
            // Performs the same lookup for the four non-blood parameters; an undefined enum value
            // returns false.
            bool result = false;
            switch (eParameter)
            {
                case eParameterTypeNoneBlood.BP:
                    result = MainForm._sysDefine.ShowParas.IsShowBP;
                    break;
                case eParameterTypeNoneBlood.IRT:
                    result = MainForm._sysDefine.ShowParas.IsShowIRT;
                    break;
                case eParameterTypeNoneBlood.BW:
                    result = MainForm._sysDefine.ShowParas.IsShowBW;
                    break;
                case eParameterTypeNoneBlood.SPO2:
                    result = MainForm._sysDefine.ShowParas.IsShowSPO2;
                    break;
            }

            return result;
        }

        /// <summary>
        /// 取得日常點數的單位清單
        /// </summary>
        /// <returns></returns>
        public static List<DailyUnit> getDailyUnitList()
        {


            // Returns four entries in a fixed order, Carb, Exercise, Injection and Medicine, each
            // with its localized unit; HbA1c is not included.
            List<DailyUnit> _value = new List<DailyUnit>();
            DailyUnit item = new DailyUnit();

            item.dailyType = DailyTypeEnum.Carb;
            item.sUnit = MainForm.rm.GetString("S_CarbsUnit"); //g
            _value.Add(item);

            // A new DailyUnit is created for each entry, so if DailyUnit is a class, the list does
            // not hold one object four times with the last values written.
            item = new DailyUnit();
            item.dailyType = DailyTypeEnum.Exercise;
            item.sUnit = MainForm.rm.GetString("S_ExerciseUnit"); //min
            _value.Add(item);

            item = new DailyUnit();
            item.dailyType = DailyTypeEnum.Injection;
            item.sUnit = MainForm.rm.GetString("ST_Unit_s");  //u
            _value.Add(item);

            item = new DailyUnit();
            item.dailyType = DailyTypeEnum.Medicine;
            // Medicine uses the same ST_Unit_s resource as Injection.
            item.sUnit = MainForm.rm.GetString("ST_Unit_s");  //times
            _value.Add(item);

            return _value;
        }


        /// <summary>
        /// 將ParameterType轉換成 FDFileName_List的對應
        /// 時間、量測結果、wk狀態、flag
        /// </summary>
        /// <param name="MeterType"></param>
        /// <param name="ParameterType"></param>
        /// <returns></returns>
        internal static string ParameterType2String(eMeterType MeterType, Int32 ParameterType)
        {
            string _Value = "";
            // MP parameters map to fixed, untranslated short codes such as "GLU" or "CHOL", while
            // the other meter types map to localized labels from MainForm.rm. None, HbA1c and
            // unknown values return an empty string.
            switch (MeterType)
            {
                case eMeterType.MP:
                    switch ((BloodParameter2)ParameterType)
                    {
                        case BloodParameter2.CHOL:
                            _Value = "CHOL";
                            break;
                        case BloodParameter2.Glucose:
                            _Value = "GLU";
                            break;
                        case BloodParameter2.Hb:
                            _Value = "Hb";
                            break;
                        case BloodParameter2.Ketone:
                            _Value = "KET";
                            break;
                        case BloodParameter2.Lactate:
                            _Value = "LAC";
                            break;
                        case BloodParameter2.TG:
                            _Value = "TG";
                            break;
                        case BloodParameter2.UA:
                            _Value = "UA";
                            break;
                        case BloodParameter2.None:
                            break;
                    }

                    break;
                case eMeterType.BP:

                    _Value = MainForm.rm.GetString("L_BP");
                    break;
                case eMeterType.SPO2:
                    _Value = MainForm.rm.GetString("S_SPO2");
                    break;
                case eMeterType.IRT:
                    _Value = MainForm.rm.GetString("L_Temp");
                    break;
                case eMeterType.BW:
                    _Value = MainForm.rm.GetString("L_BW");
                    break;
            }
            return _Value;
        }

        internal static Color getVlue_Color(stUserProfile _User_Profile, eMeterType emetertype, int ParameterType, float value, float value2, float value3,int iMeterTag,bool bIsTwoColumn)
        {
            // Black is the default and stays for any value within its limits and for any meter
            // type or parameter not handled below. All tests are strict, so a value equal to a
            // limit stays black. Blood parameters get color_Hi or color_Lo; every out-of-range
            // case for BP, BW, IRT and SpO2 gets color_Lo.
            Color _Value = SoftwareDefined.color_black;
            switch (emetertype)
            {
                case eMeterType.MP:
                    switch ((BloodParameter2)ParameterType)
                    {
                        #region BG
                        case BloodParameter2.Glucose:
                            // The tag picks the glucose limits: 1 uses the AC limits, 2 the PC
                            // limits, 3 is never coloured, and any other tag uses the general
                            // limits.
                            if (iMeterTag == 1)
                            {
                                if (_User_Profile.TG_BGAC_Hi < value)
                                    _Value = SoftwareDefined.color_Hi;
                                else if (_User_Profile.TG_BGAC_Lo > value)
                                    _Value = SoftwareDefined.color_Lo;
                            }
                            else if (iMeterTag == 2)
                            {
                                if (_User_Profile.TG_BGPC_Hi < value)
                                    _Value = SoftwareDefined.color_Hi;
                                else if (_User_Profile.TG_BGPC_Lo > value)
                                    _Value = SoftwareDefined.color_Lo;
                            }
                            else if (iMeterTag != 3)
                            {
                                if (_User_Profile.TG_BGGen_Hi < value)
                                    _Value = SoftwareDefined.color_Hi;
                                else if (_User_Profile.TG_BGGen_Lo > value)
                                    _Value = SoftwareDefined.color_Lo;
                            }
                            break;
                        #endregion
                        case BloodParameter2.CHOL:
                            if (_User_Profile.TG_CHOL_Hi < value)
                                _Value = SoftwareDefined.color_Hi;
                            else if (_User_Profile.TG_CHOL_Lo > value)
                                _Value = SoftwareDefined.color_Lo;
                            break;
                        case BloodParameter2.Hb:
                            if ((float)_User_Profile.TG_Hb_Hi < value)
                                _Value = SoftwareDefined.color_Hi;
                            else if ((float)_User_Profile.TG_Hb_Lo > value)
                                _Value = SoftwareDefined.color_Lo;
                            break;
                        case BloodParameter2.HbA1c:
                            break;
                        case BloodParameter2.Ketone:
                            if ((float)_User_Profile.TG_KT_Hi < value)
                                _Value = SoftwareDefined.color_Hi;
                            else if ((float)_User_Profile.TG_KT_Lo > value)
                                _Value = SoftwareDefined.color_Lo;
                            break;
                        case BloodParameter2.Lactate:
                            if ((float)_User_Profile.TG_Lac_Hi < value)
                                _Value = SoftwareDefined.color_Hi;
                            else if ((float)_User_Profile.TG_Lac_Lo > value)
                                _Value = SoftwareDefined.color_Lo;
                            break;
                        case BloodParameter2.TG:
                            if ((float)_User_Profile.TG_TG_Hi < value)
                                _Value = SoftwareDefined.color_Hi;
                            else if ((float)_User_Profile.TG_TG_Lo > value)
                                _Value = SoftwareDefined.color_Lo;
                            break;
                        case BloodParameter2.UA:
                            if ((float)_User_Profile.TG_UA_Hi < value)
                                _Value = SoftwareDefined.color_Hi;
                            else if ((float)_User_Profile.TG_UA_Lo > value)
                                _Value = SoftwareDefined.color_Lo;
                            break;
                    }
                    break;
                case eMeterType.BP:
                    // Without bIsTwoColumn, both pressures are tested, systolic in value and
                    // diastolic in value2, and either one out of range gives color_Lo. With
                    // bIsTwoColumn, only the pulse in value3 is tested.
                    if (!bIsTwoColumn)
                    {
                        if (_User_Profile.TG_SBP_Hi < value)
                            _Value = SoftwareDefined.color_Lo;
                        else if (_User_Profile.TG_SBP_Lo > value)
                            _Value = SoftwareDefined.color_Lo;
                        if (_User_Profile.TG_DBP_Hi < value2)
                            _Value = SoftwareDefined.color_Lo;
                        else if (_User_Profile.TG_DBP_Lo > value2)
                            _Value = SoftwareDefined.color_Lo;
                    }
                    else
                    {
                        if (_User_Profile.TG_HR_Hi < value3)
                            _Value = SoftwareDefined.color_Lo;
                        else if (_User_Profile.TG_HR_Lo > value3)
                            _Value = SoftwareDefined.color_Lo;
                    }
                    break;
                case eMeterType.BW:
                    if (!bIsTwoColumn)
                    {
                        // The weight limits are multiplied by 10 before comparing, so value is
                        // expected on a scale ten times that of the stored limit: a limit of 80.5
                        // is compared with 805. Both tests run, so either bound can set the
                        // colour.
                        if ((float)_User_Profile.TG_BW_Hi * 10 < value)
                            _Value = SoftwareDefined.color_Lo;
                        if ((float)_User_Profile.TG_BW_Lo * 10 > value)
                            _Value = SoftwareDefined.color_Lo;
                    }
                    else
                    {
                        // In the second column, BMI in value2 is compared with the BMI limits
                        // without scaling.
                        if (_User_Profile.TG_BMI_Hi < value2)
                            _Value = SoftwareDefined.color_Lo;
                        if (_User_Profile.TG_BMI_Lo > value2)
                            _Value = SoftwareDefined.color_Lo;
                    }
                    break;
                case eMeterType.IRT:
                    // ParameterType is narrowed to a byte before becoming IrtParaTypeEnum.
                    // Forehead uses the GEN limits, and all limits are scaled by 10 as for weight,
                    // so 37.5 becomes 375.
                    switch ((IrtParaTypeEnum)(byte)ParameterType)
                    {
                        case IrtParaTypeEnum.Ear:
                            if ((float)_User_Profile.TG_IRT_Ear_Hi * 10 < value)
                                _Value = SoftwareDefined.color_Lo;
                            else if ((float)_User_Profile.TG_IRT_Ear_Lo * 10 > value)
                                _Value = SoftwareDefined.color_Lo;
                            break;
                        case IrtParaTypeEnum.Children:
                            if ((float)_User_Profile.TG_IRT_Child_Hi * 10 < value)
                                _Value = SoftwareDefined.color_Lo;
                            else if ((float)_User_Profile.TG_IRT_Child_Lo * 10 > value)
                                _Value = SoftwareDefined.color_Lo;
                            break;
                        case IrtParaTypeEnum.Forehead:
                            if ((float)_User_Profile.TG_IRT_GEN_Hi * 10 < value)
                                _Value = SoftwareDefined.color_Lo;
                            else if ((float)_User_Profile.TG_IRT_GEN_Lo * 10 > value)
                                _Value = SoftwareDefined.color_Lo;
                            break;
                    }
                    break;
                case eMeterType.SPO2:
                    if (!bIsTwoColumn)
                    {
                        // SpO2 has only a lower limit, so only low readings are coloured; the
                        // second column checks the pulse in value2.
                        if (_User_Profile.TG_O2_Lo > value)
                            _Value = SoftwareDefined.color_Lo;
                    }
                    else
                    {
                        if (_User_Profile.TG_HR_Hi < value2)
                            _Value = SoftwareDefined.color_Lo;
                        else if (_User_Profile.TG_HR_Lo > value2)
                            _Value = SoftwareDefined.color_Lo;
                    }
                    break;
            }


            return _Value;
        }


        /// <summary>
        /// 將日常Enum轉成文字
        /// </summary>
        /// <param name="dailyType"></param>
        /// <returns></returns>
        internal static string DailyType2String(DailyTypeEnum dailyType)
        {
            string _Value = string.Empty;
            // Returns the localized name of a daily entry type; an unlisted value returns an empty
            // string.
            switch (dailyType)
            {
                case DailyTypeEnum.HbA1c:
                    _Value = MainForm.rm.GetString("L_NewLog_HbA1c");
                    break;
                case DailyTypeEnum.Carb:
                    _Value = MainForm.rm.GetString("L_Carb");
                    break;
                case DailyTypeEnum.Exercise:
                    _Value = MainForm.rm.GetString("S_Exercise");
                    break;
                case DailyTypeEnum.Injection:
                    _Value = MainForm.rm.GetString("S_Injection");
                    break;
                case DailyTypeEnum.Medicine:
                    _Value = MainForm.rm.GetString("L_NewLog_Medication");
                    break;
            }

            return _Value;
        }

        /// <summary>
        /// 將日常的單位轉成字串
        /// </summary>
        /// <param name="dailyType"></param>
        /// <returns></returns>
        internal static string Daily_Unit2String(DailyTypeEnum dailyType)
        {
            string _Value = string.Empty;

            // Injection and Medicine share ST_Unit_s, and HbA1c uses S_Unit_4, the same key as the
            // SpO2 unit. Carb uses L_grams here, whereas getDailyUnitList uses S_CarbsUnit.
            switch (dailyType)
            {
                case DailyTypeEnum.Carb: //公克
                    _Value = MainForm.rm.GetString("L_grams");
                    break;
                case DailyTypeEnum.Injection:
                    _Value = MainForm.rm.GetString("ST_Unit_s");
                    break;
                case DailyTypeEnum.Exercise: //分鐘
                    _Value = MainForm.rm.GetString("L_mins");
                    break;
                case DailyTypeEnum.Medicine: //次
                    _Value = MainForm.rm.GetString("ST_Unit_s");
                    break;
                case DailyTypeEnum.HbA1c: //%
                    _Value = MainForm.rm.GetString("S_Unit_4");
                    break;

            }

            return _Value;
        }


        //取得螢幕原始解析度
        internal static decimal getRatioBase(Rectangle location)
        {
            // Finds the screen holding most of location and scales its working area against a 1920
            // × 1080 layout. The loop repeats the same lookup, and only the last result is used.
            Screen s = null;
            Rectangle r = new Rectangle();
            for (int i = 0; i < 10; i++)
            {
                s = Screen.FromRectangle(location);
                r = s.WorkingArea;
            }
            // Taking the smaller of the two ratios keeps the layout within both dimensions: a 1366
            // × 728 working area gives min(0.7115, 0.6741) = 0.6741.
            decimal _ratio = Math.Min((decimal)r.Width / 1920, (decimal)r.Height / 1080);
            // The ratio is capped at 1, so layouts are never enlarged: a 2560 × 1400 working area
            // gives min(1.333, 1.296), which becomes 1.
            return _ratio > 1 ? 1 : _ratio;

        }


        /// <summary>
        /// 新增獲取標準解析度工作區域的輔助方法
        /// </summary>
        private static System.Drawing.Rectangle GetNormalizedWorkingArea(System.Windows.Forms.Screen screen)
        {
            // 獲取螢幕的縮放比例
            float scalingFactor = GetScreenDpiScaling(screen);

            // 將物理高度轉換為邏輯高度
            int logicalFullHeight = (int)(screen.Bounds.Height / scalingFactor);
            // Converts the working area from physical to logical pixels by dividing by the DPI
            // factor and truncating each result. At 1.5, a 1080-pixel screen becomes 720 and a
            // 1040-pixel working height becomes 693, leaving 27 for the taskbar; that figure is
            // only written to the console.
            Console.WriteLine("logicalFullHeight=" + logicalFullHeight);
            int logicalWorkingHeight = (int)(screen.WorkingArea.Height / scalingFactor);
            int taskbarHeight = logicalFullHeight - logicalWorkingHeight;
            Console.WriteLine($"邏輯任務列高度 = {taskbarHeight}px");
            // 構建並返回正確的工作區矩形
            return new System.Drawing.Rectangle(
                (int)(screen.WorkingArea.X / scalingFactor),
                (int)(screen.WorkingArea.Y / scalingFactor),
                (int)(screen.WorkingArea.Width / scalingFactor),
                (int)(screen.WorkingArea.Height / scalingFactor));
        }

        /// <summary>
        /// Thin wrapper; the DPI lookup and its fallback are in GetMonitorDpiScaling.
        /// </summary>
        private static float GetScreenDpiScaling(Screen screen)
        {
            return GetMonitorDpiScaling(screen);
        }

        private static float GetMonitorDpiScaling(Screen screen)
        {
            try
            {
                // Asks for the monitor at a point one pixel inside the screen's top-left corner,
                // which lies on that screen; the nearest-monitor flag still yields a handle if it
                // does not.
                IntPtr monitor = MonitorFromPoint(new POINT
                {
                    X = screen.Bounds.Left + 1,
                    Y = screen.Bounds.Top + 1
                }, MONITOR_DEFAULTTONEAREST);

                // GetDpiForMonitor is called only on versions at or above 10.0.14393. Below that,
                // or if anything throws, control falls through to the desktop DC.
                if (Environment.OSVersion.Version >= new Version(10, 0, 14393)) // Windows 10+
                {
                    GetDpiForMonitor(monitor, MONITOR_DPI_TYPE.MDT_Effective_DPI, out uint dpiX, out uint dpiY);
                    // Only the horizontal DPI is used, divided by the 96 DPI base: 144 gives 1.5
                    // and 120 gives 1.25.
                    return dpiX / 96f;
                }
            }
            catch
            {
                // 降級處理
            }

            // The fallback uses the DPI of a Graphics for the null window handle, converted the
            // same way; the screen argument plays no part in this value.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                return g.DpiX / 96f;
            }
        }

       


        /// <summary>
        /// 這邊的方法事要將DB的Location轉化為當前解析度的Location
        /// 共有五個，這邊的是使用其定義的Point
        /// </summary>
        /// <param name="_Point"></param>
        /// <param name="_Control"></param>
        /// <returns></returns>
        internal static Point getReLocation(Point _Point, Control _Control)
        {
            // Scales a stored point by the control's DPI factor times MainForm.dRatioBase and
            // floors each coordinate. At 96 DPI with a base ratio of 0.674, (100, 50) becomes (67,
            // 33); at 120 DPI the factor is 1.25 × 0.674 = 0.8425, giving (84, 42).
            using (Graphics g = _Control.CreateGraphics())
            {
                float dpiScale = g.DpiX / 96f;
                float ratio = dpiScale * (float)MainForm.dRatioBase;
                return new Point(Convert.ToInt32(Math.Floor(_Point.X * ratio)), Convert.ToInt32(Math.Floor(_Point.Y * ratio)));
            }
        }
        internal static Point getReLocation(Point point)
        {
            // Applies only MainForm.dRatioBase, with no DPI factor, in decimal arithmetic; (100,
            // 50) at 0.674 becomes (67, 33).
            return new Point(Convert.ToInt32(Math.Floor((decimal)point.X * MainForm.dRatioBase)), Convert.ToInt32(Math.Floor((decimal)point.Y * MainForm.dRatioBase)));
        }

        /// <summary>
        /// 這邊的方法事要將DB的Size轉化為當前解析度的Size
        /// 共有一個，這邊的是使用其定義的Size
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        internal static Size getReSize(Size size)
        {
            // Uses the same decimal scaling as getReLocation(Point) for width and height; the
            // floor turns a 1-pixel size into 0 at any ratio below 1.
            return new Size(Convert.ToInt32(Math.Floor((decimal)size.Width * MainForm.dRatioBase)), Convert.ToInt32(Math.Floor((decimal)size.Height * MainForm.dRatioBase)));
        }

        internal static Size getReSize(Size originalSize, Control context)
        {
            using (Graphics g = context.CreateGraphics())
            {
                // Uses the same combined ratio as getReLocation(Point, Control), so positions and
                // sizes from the two stay in step; the DPI is also printed to the console.
                Console.WriteLine("DpiX=" + g.DpiX);
                float dpiScale = g.DpiX / 96f;
                float ratio = dpiScale * (float)MainForm.dRatioBase;
                return new System.Drawing.Size(Convert.ToInt32(Math.Floor(originalSize.Width * ratio)), Convert.ToInt32(Math.Floor(originalSize.Height * ratio)));
            }
        }

        /// <summary>
        /// 這邊的方法事要將DB的Int32轉化為當前解析度的Int32
        /// 這邊的是使用其定義的Size的Width或Height
        /// </summary>
        /// <param name="originalLength"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        internal static int getReSizeLength(int originalLength, Control context)
        {
            // Scales one length by the control's DPI factor and the base ratio and floors the
            // result: 200 at 96 DPI and 0.674 gives 134.
            using (Graphics g = context.CreateGraphics())
            {
                float dpiScale = g.DpiX / 96f;
                float ratio = dpiScale * (float)MainForm.dRatioBase;
                return Convert.ToInt32(Math.Floor(originalLength * ratio));
            }
        }

        /// <summary>
        /// 這邊的方法是要將DB的字體的大小轉化為當前解析度的大小
        /// 共有兩個，這邊是使用其定義的Font，將其使用library的方式取得size
        /// </summary>
        /// <param name="originalFont"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        internal static Font getReFont(Font originalFont, Control context)
        {
            // A null font comes back as null. Otherwise the result is a new Font, owned by the
            // caller, with the same family and style.
            if (originalFont == null) return null;

            using (Graphics g = context.CreateGraphics())
            {
                //尋求一適當比例
                float dpiScale = g.DpiX / 96f;
                // The point size is truncated, not rounded, after scaling: 9 pt at a ratio of
                // 0.674 gives 6.07, which becomes 6.
                float ratio = dpiScale * (float)MainForm.dRatioBase;



                //先將ratio全部拆開
                float fontFamilySize = Convert.ToSingle(Math.Truncate(originalFont.Size * ratio));

                // A result below 1, such as 1 pt × 0.674 truncated to 0, is raised to 1, because a
                // Font needs a positive size.
                if (fontFamilySize <= 0) fontFamilySize = 1;

                return new Font(originalFont.FontFamily, fontFamilySize, originalFont.Style);
            }
        }


        /// <summary>
        /// 這邊的方法事要將DB的Int32轉化為當前解析度的Int32
        /// 這邊的是使用其定義的Size的Width或Height
        /// </summary>
        /// <param name="Length"></param>
        /// <returns></returns>
        internal static int getReSizeLength(int Length)
        {
            // Applies the base ratio only, in decimal arithmetic, and floors: 200 at 0.674 gives
            // 134.
            return Convert.ToInt32(Math.Floor((decimal)Length * MainForm.dRatioBase));
        }

        /// <summary>
        /// 取得字體的自訂大小
        /// </summary>
        /// <param name="font"></param>
        /// <returns></returns>
        internal static Font getReFont(Font font)
        {
            // Truncates and enforces a minimum of 1 like the Control overload, but without the DPI
            // factor, which keeps font sizes in step with the decimal getReSize and getReLocation
            // overloads.
            if (font == null) return null;
            //尋求一適當比例
            float fontFamilySize = Convert.ToSingle(Math.Truncate((decimal)font.Size * MainForm.dRatioBase));

            if (fontFamilySize <= 0) fontFamilySize = 1;

            Font _font = new Font(font.FontFamily, fontFamilySize, font.Style);
            return _font;
        }
        /* 以下為自訂方法 */
        /// <summary>
        /// 在FIT_Upload中有使用
        /// </summary>
        /// <param name="ParameterType"></param>
        /// <returns></returns>
        internal static
            NewMSChart.Define.UnitEnum
            ParameterUnit2UnitEnum(Int32 ParameterType)
        {
            // The stored unit settings are cast straight to UnitEnum, so they hold UnitEnum
            // numbers. HbA1c is always percent, and None or any unlisted value falls back to mgdL.
            NewMSChart.Define.UnitEnum _Value = NewMSChart.Define.UnitEnum.mgdL;

            switch ((BloodParameter2)ParameterType)
            {


                case BloodParameter2.CHOL:

                    _Value = (UnitEnum)Properties.Settings.Default.CHOL_Unit;
                    break;
                case BloodParameter2.Glucose:
                    _Value = (UnitEnum)Properties.Settings.Default.BG_Unit;
                    break;
                case BloodParameter2.Hb:
                    _Value = (UnitEnum)Properties.Settings.Default.Hb_Unit;
                    break;
                case BloodParameter2.HbA1c:
                    _Value = UnitEnum.percent;
                    break;
                case BloodParameter2.Ketone:
                    _Value = (UnitEnum)Properties.Settings.Default.KET_Unit;
                    break;
                case BloodParameter2.Lactate:
                    _Value = (UnitEnum)Properties.Settings.Default.LAC_Unit;
                    break;
                case BloodParameter2.TG:
                    _Value = (UnitEnum)Properties.Settings.Default.TG_Unit;
                    break;
                case BloodParameter2.UA:
                    _Value = (UnitEnum)Properties.Settings.Default.UA_Unit;
                    break;
                case BloodParameter2.None:
                    break;
            }
            return _Value;
        }
        internal static NewMSChart.Define.UnitEnum ParameterUnit2UnitEnum_NonMP(Int32 ParameterType)
        {
            NewMSChart.Define.UnitEnum _Value = NewMSChart.Define.UnitEnum.mmHg;
            // Maps a numeric index to a unit: 0 and 1 share the BP unit, 2 is bpm, 3 percent, 4
            // the weight unit and 5 bmi; any other number gives mmHg. A BP_Unit of 5 means mmHg
            // and a BW_Unit of 11 means kg; every other value gives the alternative.
            switch (ParameterType)
            {
                case 0:
                case 1:
                    _Value = Properties.Settings.Default.BP_Unit == 5 ? UnitEnum.mmHg : UnitEnum.kPa;
                    break;
                case 2:
                    _Value = UnitEnum.bpm;
                    break;
                case 3:
                    _Value = UnitEnum.percent;
                    break;
                case 4:
                    _Value = Properties.Settings.Default.BW_Unit == 11 ? UnitEnum.kg : UnitEnum.pound;
                    break;
                case 5: _Value = UnitEnum.bmi;
                    break;
            }
            return _Value;
        }


        internal static NewMSChart.Define.UnitEnum ParameterUnit2UnitEnum_Irt(Int32 ParameterType)
        {

            // The parameter is not used; the unit depends only on Irt_Unit, where 9 gives celsius
            // and anything else fahrenheit.
            UnitEnum _Value = Properties.Settings.Default.Irt_Unit == 9 ? UnitEnum.celsius : UnitEnum.fahrenheit;


            return _Value;
        }

        /// <summary>
        /// 主體量測軟體中的各項介面轉換一般使用這個
        /// </summary>
        /// <param name="IValue"></param>
        /// <param name="inport_unit"></param>
        /// <param name="export_unit"></param>
        /// <returns></returns>
        internal static double chFormValue_Height(string IValue, HeightUnitEnum inport_unit, HeightUnitEnum export_unit)
        {
            // Parses IValue with the current culture and converts between cm and inch by the
            // factor 2.54. A same-unit call returns the parsed double, while a conversion passes
            // through float, so 70 inch comes back as the float nearest 177.8. A null string
            // parses as 0.
            try
            {
                if (export_unit == HeightUnitEnum.cm)
                {
                    //cm=cm*1
                    if (inport_unit == HeightUnitEnum.cm)
                    {
                        return Convert.ToDouble(IValue);
                    }
                    //cm =inch*2.54
                    else if (inport_unit == HeightUnitEnum.inch)
                        return Convert.ToSingle(Convert.ToDouble(IValue) * 2.54);
                }
                else if (export_unit == HeightUnitEnum.inch)
                {
                    //inch =cm /2.54
                    if (inport_unit == HeightUnitEnum.cm)
                        return Convert.ToSingle(Convert.ToDouble(IValue) / 2.54);
                    //inch*1
                    else if (inport_unit == HeightUnitEnum.inch)
                        return Convert.ToDouble(IValue);
                }
            }
            catch
            { }
            // -1 is returned both for an unparsable string and for a unit pair not handled above.
            return -1;
        }

        internal static SizeF getText_Length(string text, Font font)
        {
            // TextRenderer measures with GDI and returns an integer Size, widened here to SizeF,
            // so width and height are whole pixels.
            return TextRenderer.MeasureText(text, font);
        }
        /// <summary>
        /// 主體量測軟體中的各項介面轉換一般使用這個
        /// </summary>
        /// <param name="IValue"></param>
        /// <param name="inport_unit"></param>
        /// <param name="export_unit"></param>
        /// <returns></returns>
        internal static double chFormValue_Weight(string IValue, WeightUnitEnum inport_unit, WeightUnitEnum export_unit)
        {
            try
            {
                // Converts between kg and pound with the factor 0.45359: 150 pound gives 68.0385
                // kg and 70 kg gives about 154.32 pound, both narrowed through float. Same-unit
                // calls return the parsed double; parse failures and unhandled unit pairs return
                // -1.
                if (export_unit == WeightUnitEnum.kg)
                {
                    //kg= kg*1
                    if (inport_unit == WeightUnitEnum.kg)
                    {
                        return Convert.ToDouble(IValue);
                    }
                    //kg =pound*0.45359
                    else if (inport_unit == WeightUnitEnum.pound)
                        return Convert.ToSingle(Convert.ToDouble(IValue) * 0.45359);
                }
                else if (export_unit == WeightUnitEnum.pound)
                {
                    //pound =kg/ 0.45359
                    if (inport_unit == WeightUnitEnum.kg)
                        return Convert.ToSingle(Convert.ToDouble(IValue) / 0.45359);
                    //pound*1
                    else if (inport_unit == WeightUnitEnum.pound)
                        return Convert.ToDouble(IValue);
                }
            }
            catch
            { }
            return -1;
        }



        /// <summary>
        /// 取得DateTime
        /// </summary>
        /// <returns></returns>
        internal static DateTime Convert2DT(string sDate, string sTime)
        {
            // Expects the date as year.month.day and the time as hour:minute:second, each part an
            // integer. A missing part throws IndexOutOfRangeException, a non-number
            // FormatException and an impossible value ArgumentOutOfRangeException; none of these
            // is caught here.
            string[] s1 = sDate.Split('.');
            string[] s2 = sTime.Split(':');
            DateTime _Value = new DateTime(Convert.ToInt32(s1[0]), Convert.ToInt32(s1[1]), Convert.ToInt32(s1[2]), Convert.ToInt32(s2[0]), Convert.ToInt32(s2[1]), Convert.ToInt32(s2[2]));
            return _Value;
        }

        public static bool IsNumeric(string InputString)
        {
            bool _Value = false;
            double myNum;
            string sCheckformat = "";
            try
            {
                // LangNo values 2, 3, 4, 5, 6, 9 and 10 allow only digits and commas; every other
                // value allows only digits and dots. Any other character, including a minus sign
                // or a space, fails the regex.
                if (Properties.Settings.Default.LangNo == 2 || Properties.Settings.Default.LangNo == 4 ||
                       Properties.Settings.Default.LangNo == 6 || Properties.Settings.Default.LangNo == 3 ||
                       Properties.Settings.Default.LangNo == 5 || Properties.Settings.Default.LangNo == 9 || Properties.Settings.Default.LangNo == 10)
                    sCheckformat = "[^0-9,]";
                else
                    sCheckformat = "[^0-9.]";

                // An empty string returns false. Null passes this check, the regex then throws
                // ArgumentNullException, and the catch turns that into false.
                if (InputString != string.Empty)
                {
                    // The final decision is double.TryParse with NumberStyles.Any under the
                    // current thread culture, which is independent of LangNo: "1,5" passes the
                    // regex in a comma language and is then parsed by the current culture's
                    // separators.
                    if (!System.Text.RegularExpressions.Regex.IsMatch(InputString, sCheckformat))
                    {
                        //比對輸入值
                        if (double.TryParse(InputString, System.Globalization.NumberStyles.Any, NumberFormatInfo.CurrentInfo, out myNum))
                            _Value = true;
                    }
                }
                return _Value;
            }
            catch
            {
                return false;
            }
        }

        public static Bitmap ConvertColor(Bitmap src, Color old_color, Color new_color)
        {
            // Replaces, in place, every pixel whose ARGB value, alpha included, equals old_color,
            // and returns the same bitmap instance. GetPixel and SetPixel work one pixel at a
            // time, and SetPixel throws for indexed pixel formats.
            for (int x = 0; x < src.Width; ++x)
            {
                for (int y = 0; y < src.Height; ++y)
                {
                    Color c = src.GetPixel(x, y);

                    if (old_color.ToArgb() == c.ToArgb())
                    {
                        src.SetPixel(x, y, new_color);
                    }
                }
            }

            return src;
        }

        /// <summary>
        /// 將新的格式轉為上下傳 
        /// </summary>
        /// <param name="LMeterUserNo"></param>
        /// <returns></returns>
        public static List<MeterUserNo> getMeterUserNo(List<int> LMeterUserNo)
        {
            // Casts each int to MeterUserNo in order; an enum cast accepts any int, so a value
            // without a named member passes through unchanged.
            List<MeterUserNo> ret = new List<MeterUserNo>();
            for (int i = 0; i < LMeterUserNo.Count; i++)
            {
                ret.Add((MeterUserNo)LMeterUserNo[i]);
            }
            return ret;
        }

        /// <summary>
        /// 將MeterUserNo轉成Int格式
        /// </summary>
        /// <param name="sMappingUser"></param>
        /// <returns></returns>
        public static List<int> iMeterMappingUsers(string sMappingUser)
        {
            // Parses the form written by sMeterMappingUsers: "U01U02" splits on 'U' into "", "01"
            // and "02", the empty piece is skipped, and the result is [1, 2]. Null or empty input
            // gives an empty list; a non-numeric piece throws FormatException.
            string[] arrMapping;
            List<int> ret = new List<int>();
            if (!string.IsNullOrEmpty(sMappingUser))
            {
                arrMapping = sMappingUser.Split('U');
                for (int i = 0; i < arrMapping.Length; i++)
                {
                    if (!string.IsNullOrEmpty(arrMapping[i]))
                        ret.Add(Convert.ToInt32(arrMapping[i]));
                }
            }
            return ret;
        }

        /// <summary>
        /// 將MeterUserNo轉成存檔格式
        /// </summary>
        /// <param name="LMeterUser"></param>
        /// <returns></returns>
        public static string sMeterMappingUsers(List<MeterUserNo> LMeterUser)
        {
            // Writes each user as "U" plus its number padded to at least two digits, so [1, 2]
            // becomes "U01U02" and an empty list gives an empty string; iMeterMappingUsers reads
            // this form back.
            string ret = string.Empty;
            for (int i = 0; i < LMeterUser.Count; i++)
            {
                ret = ret + "U" + ((int)LMeterUser[i]).ToString("00");
            }
            return ret;
        }



        /// <summary>
        /// (View、Unit)Local：耳溫(0)，GEN：額溫(1)，Cow：牛奶(2)
        /// </summary>
        /// <param name="iParameterType"></param>
        /// <returns></returns>
        public static int iConvertIrtTag(Int32 iParameterType)
        {
            // Collapses temperature types into meter tags: Ear and Armpit share the Ear tag,
            // Forehead maps to General, Rectal and Children map to Child, and ObjectSurface and
            // Room each get their own tag; any other type returns 0.
            TemperatureType eTemperatureType = (TemperatureType)iParameterType;
            int _Value = 0;
            switch (eTemperatureType)
            {
                case TemperatureType.Ear:
                case TemperatureType.Armpit:
                    _Value = (int)Meter_Connect.eIrtMeterTag.Ear;
                    break;
                case TemperatureType.Forehead:
                    _Value = (int)Meter_Connect.eIrtMeterTag.General;
                    break;
                case TemperatureType.Rectal:
                case TemperatureType.Children:
                    _Value = (int)Meter_Connect.eIrtMeterTag.Child;
                    break;
                case TemperatureType.ObjectSurface:
                    _Value = (int)Meter_Connect.eIrtMeterTag.Surface;
                    break;
                case TemperatureType.Room:
                    _Value = (int)Meter_Connect.eIrtMeterTag.Room;
                    break;
            }
            return _Value;

        }


    }
}
