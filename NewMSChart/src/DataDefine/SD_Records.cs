/*
 * Pairs a time string with a RangeEnum status and a Para1TagEnum tag.
 */
namespace NewMSChart.DataDefine
{
    public class SD_Records
    {
        public string Time;
        public RangeEnum Status;
        public Para1TagEnum mTag;
    }



}
