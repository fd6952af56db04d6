/*
 * MPRecords and BGRecords share date and time text, a value and show-value, a MeasureRangeEnum
 * result and a RangeEnum status; MPRecords adds an MPParaTypeEnum parameter and uses MPTagEnum,
 * while BGRecords uses BGTagEnum.
 */
namespace NewMSChart.DataDefine
{
    public class MPRecords
    {
        public MPParaTypeEnum mPara;
        public string mDate;
        public string mTime;
        public float mPvalue;
        public float mShowValue;
        public MPTagEnum mTag;
        public MeasureRangeEnum mResult;
        public RangeEnum mTGStatus;
    }
    public class BGRecords
    {
        public string mDate;
        public string mTime;
        public float mPvalue;
        public float mShowValue;
        public BGTagEnum mTag;
        public MeasureRangeEnum mResult;
        public RangeEnum mTGStatus;
    }
}
