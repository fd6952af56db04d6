/*
 * Like BGDateInterval but built on MPRecords and without an injection list: one date's readings,
 * medicine entries, carbs and exercise figures, and date strings.
 */
using System.Collections.Generic;

namespace NewMSChart.DataDefine
{
    public class MPDateInterval
    {
        public string mDate;
        public List<MPRecords> recList;
        public List<DailyRecords> medicineList;
        public float carbs;
        public float exercise;
        public string strFromDate;
        public string strEndDate;
        public string strExerciseFromDate;
        public string strExerciseEndDate;
    }
}
