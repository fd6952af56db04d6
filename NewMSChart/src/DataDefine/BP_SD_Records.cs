/*
 * Pairs a time string with RangeEnum statuses for SBP, DBP and HR.
 */
namespace NewMSChart.DataDefine
{
    public class BP_SD_Records
    {
        public string Time;
        public RangeEnum SBPStatus;
        public RangeEnum DBPStatus;
        public RangeEnum HRStatus;
    }
}
