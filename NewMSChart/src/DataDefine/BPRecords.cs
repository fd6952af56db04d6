/*
 * One blood-pressure reading: date and time text, a value and show-value pair for SBP, DBP and HR,
 * and a RangeEnum status for each.
 */
namespace NewMSChart.DataDefine
{
    public class BPRecords
    {
        public string mDate;
        public string mTime;
        public float mSBPvalue;
        public float mSBPShowValue;
        public float mDBPvalue;
        public float mDBPShowValue;
        public int mHRvalue;
        public float mHRShowValue;

        public RangeEnum mSBPStatus;
        public RangeEnum mDBPStatus;
        public RangeEnum mHRStatus;
    }
}
