/*
 * Two plain data holders with no behaviour: one reading with its time and tag, and a summary
 * holding Amount, Avg, SD and rawData.
 */
using System;
using System.Collections.Generic;
using NewMSChart.DataDefine;

namespace NewPCLink.Statistics
{
    public class S_MPSDTable
    {
        public int mValue;
        public String mTime;
        public BGTagEnum bgTag;
    }

    public class S_MPSDTableShow
    {
        public int Amount;
        public double Avg;
        public double SD;
        public List<double> rawData;
    }
}
