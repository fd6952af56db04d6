/*
 * Pairs a time string with a RangeEnum status and a BGTagEnum tag.
 */
namespace NewMSChart.DataDefine
{
    public class MP_SD_Records
    {
        public string mTime;
        public RangeEnum mTGStatus;
        public BGTagEnum bgTag;
    }


}
