/*
 * DailyRecords is one dated, timed entry with a DailyTypeEnum, a float value, injection,
 * medication and exercise type fields and a memo; DailyUnit pairs a DailyTypeEnum with unit text.
 */
namespace NewMSChart.DataDefine
{
    public class DailyRecords
    {
        public string mDate;
        public string mTime;
        public DailyTypeEnum dailyType;
        public float mValue;
        public InjectionTypeEnum injectType;
        public string medicationType;
        public ExerciseTypeEnum exerciseTyp;
        public string memo;
    }

    public class DailyUnit
    {
        public DailyTypeEnum dailyType;
        public string sUnit;
    }
}
