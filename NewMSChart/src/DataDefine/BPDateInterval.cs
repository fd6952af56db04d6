/*
 * Groups one date's blood-pressure records with its medicine entries and a from/end date pair kept
 * as strings.
 */
using System.Collections.Generic;

namespace NewMSChart.DataDefine
{
    public class BPDateInterval
    {
        public string mDate;
        public List<BPRecords> recList;
        public List<DailyRecords> medicineList;
        public string strFromDate;
        public string strEndDate;
    }
}
