/*
 * Paras1Records holds one reading with date, time, value and show-value, an IrtTypeEnum site, a
 * Para1TagEnum tag and a RangeEnum status. Paras1DateInterval groups such readings by date
 * together with medicine entries and from/end strings.
 */
using System.Collections.Generic;

namespace NewMSChart.DataDefine
{
    public class Paras1Records
    {
        public string Date;
        public string Time;
        public float Para1Value;
        public float Para1ShowValue;
        public IrtTypeEnum IrtType;
        public Para1TagEnum IrtTag;
        public RangeEnum Para1Status;
    }

    public class Paras1DateInterval
    {
        public string Date;
        public List<Paras1Records> recList;
        public List<DailyRecords> medicineList;
        public string strFromDate;
        public string strEndDate;
    }

    /// <summary>
    /// Carries two value/show-value pairs, each with its own status; its date group,
    /// Paras2DateInterval, has no medicine list.
    /// </summary>
    public class Paras2Records
    {
        public string Date;
        public string Time;
        public float Para1Value;
        public float Para1ShowValue;
        public float Para2Value;
        public float Para2ShowValue;
        public RangeEnum Para1Status;
        public RangeEnum Para2Status;
    }

    public class Paras2DateInterval
    {
        public string Date;
        public List<Paras2Records> recList;
        public string strFromDate;
        public string strEndDate;
    }
}
