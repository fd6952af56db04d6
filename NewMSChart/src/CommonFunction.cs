/*
 * Converts between DateTime values and fixed-width date and time strings, either by finding the
 * YYYY, MM and DD tokens in a pattern or by reading fixed character offsets. Database-side strings
 * use the layout YYYY.MM.DD for dates and HH:mm for times, so their digits sit at known positions.
 * Display strings are built by plain text replacement. The methods share no state, and malformed
 * input surfaces as exceptions from Substring, Convert.ToInt16 or the DateTime constructor.
 */
using System;

namespace NewMSChart
{
    public static class CommonFunction
    {
        /// <summary>
        /// Uppercases the whole format first, so yyyy or mm also match, but any other letters in
        /// the pattern come back uppercased. Each part is zero-padded, so month 3 becomes 03.
        /// </summary>
        public static String convertDateToString(this DateTime mDT, String sDateformat)
        {
            String sRES = sDateformat.ToUpper();
            sRES = sRES.Replace("YYYY", mDT.Year.ToString("D4"));
            sRES = sRES.Replace("MM", mDT.Month.ToString("D2"));
            sRES = sRES.Replace("DD", mDT.Day.ToString("D2"));
            return sRES;
        }

        /// <summary>
        /// The layout string yields offsets 0, 5 and 8, so the input needs at least ten characters
        /// with digits at those positions. The separators are never checked, and the time is set to
        /// midnight.
        /// </summary>
        public static DateTime convertDBDataStringToDate(String sDate)
        {
            DateTime mDT;
            int iYear, iMonth, iDay, iPosY, iPosM, iPosD;
            String sDateSet = "YYYY.MM.DD";
            sDateSet = sDateSet.ToUpper();
            iPosY = sDateSet.IndexOf("YYYY");
            iPosM = sDateSet.IndexOf("MM");
            iPosD = sDateSet.IndexOf("DD");
            iYear = Convert.ToInt16(sDate.Substring(iPosY, 4));
            iMonth = Convert.ToInt16(sDate.Substring(iPosM, 2));
            iDay = Convert.ToInt16(sDate.Substring(iPosD, 2));
            mDT = new DateTime(iYear, iMonth, iDay, 0, 0, 0);
            return mDT;
        }

        /// <summary>
        /// Reads the same fixed offsets, then fills the format without uppercasing it, so only
        /// uppercase tokens are replaced.
        /// </summary>
        public static String convertDBDateToShowingString(String sDate, String sDateformat)
        {
            String res = sDateformat;
            int iYear, iMonth, iDay;
            iYear = Convert.ToInt16(sDate.Substring(0, 4));
            iMonth = Convert.ToInt16(sDate.Substring(5, 2));
            iDay = Convert.ToInt16(sDate.Substring(8, 2));
            res = res.Replace("YYYY", iYear.ToString("D4"));
            res = res.Replace("MM", iMonth.ToString("D2"));
            res = res.Replace("DD", iDay.ToString("D2"));
            return res;
        }
        /// <summary>
        /// Expects input beginning HH:mm. Any enum value other than H24 and H12 returns the empty
        /// string.
        /// </summary>
        public static String convertDBTimeToShowingString(String sTime, Define.HoursEnum mTimeFormat)
        {
            String res = String.Empty;
            switch (mTimeFormat)
            {
                case NewMSChart.Define.HoursEnum.H24:
                    res = sTime.Substring(0, 5);
                    break;
                case NewMSChart.Define.HoursEnum.H12:
                    int iHour = Convert.ToInt16(sTime.Substring(0, 2));
                    int iMinute = Convert.ToInt16(sTime.Substring(3, 2));
                    // Hour 0 shows as 12 AM, hour 12 keeps its digits with PM, and later hours
                    // subtract 12, so 15:30 becomes 03:30 PM.
                    if (iHour == 0)
                        res = (iHour + 12).ToString("D2") + ":" + iMinute.ToString("D2") + " AM";
                    else if (iHour == 12)
                        res = sTime.Substring(0, 5) + " PM";
                    else if (iHour < 12)
                        res = sTime.Substring(0, 5) + " AM";
                    else
                        res = (iHour - 12).ToString("D2") + ":" + iMinute.ToString("D2") + " PM";
                    break;
            }
            return res;
        }

        /// <summary>
        /// Token offsets found in the uppercased format are used directly as offsets into sDate, so
        /// both strings must share one layout. A missing token gives -1, and Substring then throws.
        /// </summary>
        public static DateTime convertStringToDate(String sDate, String sDateformat)
        {
            sDateformat = sDateformat.ToUpper();
            DateTime mDT;
            int iYear, iMonth, iDay;
            int iPosY = sDateformat.IndexOf("YYYY");
            int iPosM = sDateformat.IndexOf("MM");
            int iPosD = sDateformat.IndexOf("DD");
            iYear = Convert.ToInt16(sDate.Substring(iPosY, 4));
            iMonth = Convert.ToInt16(sDate.Substring(iPosM, 2));
            iDay = Convert.ToInt16(sDate.Substring(iPosD, 2));
            mDT = new DateTime(iYear, iMonth, iDay, 0, 0, 0);
            return mDT;
        }

        public static DateTime convertDBStringToDateTime(String sDate, String sTime)
        {
            DateTime mDT;
            int iYear, iMonth, iDay, iHour, iMinute, iSecond, iPosY, iPosM, iPosD;
            String sDateSet = "YYYY.MM.DD";
            sDateSet = sDateSet.ToUpper();
            iPosY = sDateSet.IndexOf("YYYY");
            iPosM = sDateSet.IndexOf("MM");
            iPosD = sDateSet.IndexOf("DD");
            iYear = Convert.ToInt16(sDate.Substring(iPosY, 4));
            iMonth = Convert.ToInt16(sDate.Substring(iPosM, 2));
            iDay = Convert.ToInt16(sDate.Substring(iPosD, 2));
            iHour = Convert.ToInt16(sTime.Substring(0, 2));
            iMinute = Convert.ToInt16(sTime.Substring(3, 2));
            // Seconds are always zero because only HH:mm is read from sTime.
            iSecond = 00;
            mDT = new DateTime(iYear, iMonth, iDay, iHour, iMinute, iSecond);
            return mDT;
        }
    }
}
