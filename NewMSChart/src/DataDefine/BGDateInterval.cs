/*
 * Groups one date's blood-glucose readings with its injection and medicine entries, a carbs and an
 * exercise figure, and from/end date strings for both.
 */
using System.Collections.Generic;

namespace NewMSChart.DataDefine
{
    public class BGDateInterval
    {
        public string mDate;
        public List<BGRecords> recList;
        public List<DailyRecords> injectList;
        public List<DailyRecords> medicineList;
        public float carbs;
        public float exercise;
        public string strFromDate;
        public string strEndDate;
        public string strExerciseFromDate;
        public string strExerciseEndDate;
    }
}
