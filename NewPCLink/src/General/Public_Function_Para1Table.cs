/*
 * Builds a 9-row text statistics grid for the Para1 record type chosen by the caller, with content
 * only for IRT: an all-readings column followed by one column per tag (Ear, GEN, Children,
 * Surface, Room). CalculateTableData stores the type in _para, which every later step branches on,
 * then labels the grid, creates six accumulators, loads and converts readings, computes statistics
 * and formats them. Each converted reading goes into the all-readings entry and into the first tag
 * entry whose numeric value equals its tag. After the per-entry pass, calculate rebuilds the
 * all-readings entry from the tag entries' extremes and tallies. FOB and other types produce no
 * entries, so their grid keeps only labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using NewMSChart.General;
using NewMSChart.DataDefine;
using System.Management;
using NewMSChart.Define;

namespace NewPCLink.General
{
    /// <summary>
    /// Accumulator for one column. showType is an IrtTableShowEnum whose numeric value is compared
    /// with reading tags and cast to Para1TagEnum for status lookups. rawData holds converted
    /// values and meterData the values after the divide by 10, index for index.
    /// </summary>
    public class Para1TableShow
    {
        public IrtTableShowEnum showType;
        public UnitEnum pUnit;
        public double Avg;
        public double Highest;
        public double Lowest;
        public double SD;
        public int Count;
        public int AboveTargetCount;
        public int InTargetCount;
        public int BelowTargetCount;
        public List<double> rawData;
        public List<double> meterData;
    }

    public class S_Para1_Table
    {
        /// <summary>
        /// Column 0 holds row labels. Columns 1 to 6 hold the all-readings entry followed by the
        /// five tag entries.
        /// </summary>
        public int Para1ColumnCount = 7;
        public int Para1RowCount = 9;

        private string[,] Para1_Table;
        private List<Para1TableShow> _DataList = new List<Para1TableShow>();
        /// <summary>
        /// Set by CalculateTableData before any other step, then read by initResultTable, initList
        /// and getAllParas.
        /// </summary>
        private Para1TypeEnum _para;
        
        /// <summary>
        /// Returns false if a standard deviation helper or the formatting fails. For FOB or any
        /// other non-IRT type the list is empty, calculate returns true and the call succeeds with
        /// only labels filled.
        /// </summary>
        public bool CalculateTableData(Para1TypeEnum para)
        {
            bool rtn = false;
            _para = para;
            initResultTable();
            initList();
            getAllParas();

            rtn = calculate() ? ConvertToResultTable() : false;
            return rtn;
        }

        public string[,] GetResult()
        {
            return Para1_Table;
        }

        private void initResultTable()
        {
            Para1_Table = new string[9, Para1ColumnCount];
            Para1_Table[0, 0] = MainForm.rm.GetString("F_Statistics");
            
            // Only IRT gets headings. Other types leave headings 1 and 2 empty and headings 3 to 6
            // null.
            switch(_para)
            {
                case Para1TypeEnum.IRT:
                    Para1_Table[0, 1] = MainForm.rm.GetString("S_DatePeriod_5");
                    Para1_Table[0, 2] = MainForm.rm.GetString("S_IRT_Ear");
                    Para1_Table[0, 3] = MainForm.rm.GetString("S_IRT_GEN");
                    Para1_Table[0, 4] = MainForm.rm.GetString("S_IRT_Children");
                    Para1_Table[0, 5] = MainForm.rm.GetString("S_Surface");
                    Para1_Table[0, 6] = MainForm.rm.GetString("S_Room");
                    break;
                default:
                    Para1_Table[0, 1] = string.Empty;
                    Para1_Table[0, 2] = string.Empty;
                    break;
            }

            Para1_Table[1, 0] = MainForm.rm.GetString("S_Average");
            Para1_Table[2, 0] = MainForm.rm.GetString("S_Highest");
            Para1_Table[3, 0] = MainForm.rm.GetString("S_Lowest");
            Para1_Table[4, 0] = MainForm.rm.GetString("S_StandardD");
            Para1_Table[5, 0] = MainForm.rm.GetString("S_Count");
            Para1_Table[6, 0] = MainForm.rm.GetString("S_AboveTarget");
            Para1_Table[7, 0] = MainForm.rm.GetString("S_InTarget");
            Para1_Table[8, 0] = MainForm.rm.GetString("S_BelowTarget");
        }

        private void initList()
        {
            _DataList.Clear();

            switch (_para)
            { 
                // Order matters: index 0 is the all-readings entry that getAllParas and calculate
                // address directly, and the remaining five follow the heading order.
                case Para1TypeEnum.IRT:
                    initOneType(IrtTableShowEnum.All);
                    initOneType(IrtTableShowEnum.Ear);
                    initOneType(IrtTableShowEnum.GEN);
                    initOneType(IrtTableShowEnum.Children);
                    initOneType(IrtTableShowEnum.Surface);
                    initOneType(IrtTableShowEnum.Room);
                    break;

                case Para1TypeEnum.FOB:
                    break;
            }
        }

        private void initOneType(IrtTableShowEnum mType)
        {
            Para1TableShow mA = new Para1TableShow();
            mA.showType = mType;

            mA.Avg = 0;
            mA.Highest = 0;
            mA.Lowest = 0;
            mA.SD = 0;
            mA.Count = 0;
            mA.AboveTargetCount = 0;
            mA.InTargetCount = 0;
            mA.BelowTargetCount = 0;

            mA.rawData = new List<double>();
            mA.meterData = new List<double>();

            _DataList.Add(mA);
        }

        private void getAllParas()
        {
            DataTable DT;
            float rawValue, outValue;
            // One display unit applies to every IRT reading.
            UnitEnum u = (UnitEnum)Properties.Settings.Default.Irt_Unit;
            Para1TagEnum p;

            DT = MainForm._DBObj.Query_Para1Records(Properties.Settings.Default.UserNo, _para, Properties.Settings.Default.QueryFromDay, Properties.Settings.Default.QueryEndDay);

            if (DT != null && DT.Rows.Count > 0)
            {
                for (int i = 0; i < DT.Rows.Count; i++)
                {    
                    outValue = 0;
                    // Stored values are in tenths, so 365 becomes 36.5. This scaled value is what
                    // the status lookups later receive as the meter value.
                    rawValue = Convert.ToSingle(DT.Rows[i]["Para1Value"]) / 10f;
                    // iConvertIrtTag maps the stored type code to the tag used to pick the tag
                    // column.
                    p = (Para1TagEnum)Public_Function.iConvertIrtTag(Convert.ToInt32(DT.Rows[i]["Para1Type"]));

                    switch(_para)
                    {
                        case Para1TypeEnum.IRT:
                            // A reading that fails conversion goes nowhere. One that converts
                            // always enters index 0 and at most one tag entry.
                            if (UnitConversion.Irt_MeterValueToOthers(u, rawValue, out outValue))
                            {
                                _DataList[0].rawData.Add(outValue);
                                _DataList[0].meterData.Add(rawValue);

                                // The search starts at 1 to skip the all-readings entry and stops
                                // at the first entry whose enum value, as a byte, equals the
                                // tag's. A tag with no match is counted only in index 0.
                                for (int j = 1; j < _DataList.Count; j++)
                                {
                                    if (Convert.ToByte(_DataList[j].showType) == Convert.ToByte(p))
                                    {
                                        _DataList[j].rawData.Add(outValue);
                                        _DataList[j].meterData.Add(rawValue);
                                        break;
                                    }
                                }
                            }
                            break;

                        case Para1TypeEnum.FOB:
                            break;
                    }
                }
            }

        }

        private bool calculate()
        {
            bool rtn = true;

            Para1TableShow mA;

            double rawMax, rawMin, tmpSD, tmpAvg;
            rawMax = 0;
            rawMin = 0xFFFF;

            mA = new Para1TableShow();
            for (int i = 0; i < _DataList.Count; i++)
            {
                rawMax = 0;
                rawMin = 0xFFFF;

                mA = _DataList[i];

                mA.Count = mA.rawData.Count;
                mA.AboveTargetCount = 0;
                mA.InTargetCount = 0;
                mA.BelowTargetCount = 0;

                for (int p = 0; p < mA.rawData.Count; p++)
                {
                    if (mA.rawData[p] < rawMin)
                        rawMin = mA.rawData[p];
                    if (mA.rawData[p] > rawMax)
                        rawMax = mA.rawData[p];

                    // The entry's showType is cast to Para1TagEnum for the status lookup, reusing
                    // its numeric value. The first-pass tallies of index 0 are replaced in the
                    // second pass below.
                    switch (Public_Function.GetPara1TGStatus(Para1TypeEnum.IRT, (Para1TagEnum)_DataList[i].showType, Convert.ToSingle(mA.meterData[p])))
                    {
                        case RangeEnum.High:
                            mA.AboveTargetCount++;
                            break;
                        case RangeEnum.InRange:
                            mA.InTargetCount++;
                            break;
                        case RangeEnum.Low:
                            mA.BelowTargetCount++;
                            break;
                    }
                }
                if (mA.rawData.Count > 0)
                {
                    mA.SD = 0;
                    mA.Avg = 0;
                    mA.Highest = rawMax;
                    mA.Lowest = rawMin;

                    // A false return stops the loop, leaves later entries at their reset values
                    // and skips the rebuild of index 0 below.
                    rtn = Public_Function.getStandardDeviation2(mA.rawData, out tmpSD, out tmpAvg);
                    if (rtn)
                    {
                        mA.SD = tmpSD;
                        mA.Avg = tmpAvg;
                    }
                    else
                        break;
                }
                else
                {
                    rtn = true;
                    mA.SD = 0;
                    mA.Avg = 0;
                    mA.Highest = 0;
                    mA.Lowest = 0;
                }

                _DataList[i] = mA;
            }

            // The second pass rebuilds index 0 from the tag entries. Highest is the largest tag
            // Highest, Lowest is the smallest tag Lowest, and the tallies are sums; tag highs of
            // 37.2 and 36.8, for example, give 37.2. Readings whose tag matched no entry still
            // count in Count and in the SD, but in no tally.
            if (rtn && _DataList.Count > 0)
            {
                rtn = false;
                rawMax = 0;
                rawMin = 0xFFFF;

                // mA refers to the list's own object, so the field changes below apply to index 0
                // at once.
                mA = _DataList[0];

                mA.Count = _DataList[0].rawData.Count;
                mA.AboveTargetCount = 0;
                mA.InTargetCount = 0;
                mA.BelowTargetCount = 0;

                for (int i = 1; i < _DataList.Count; i++)
                {
                    // Only tag entries with readings take part, so an empty tag's zero extremes
                    // cannot pull the lowest down to 0.
                    if (_DataList[i].Count > 0)
                    {
                        if (rawMax < _DataList[i].Highest)
                            rawMax = _DataList[i].Highest;

                        if (_DataList[i].Lowest < rawMin)
                            rawMin = _DataList[i].Lowest;

                        mA.AboveTargetCount += _DataList[i].AboveTargetCount;
                        mA.InTargetCount += _DataList[i].InTargetCount;
                        mA.BelowTargetCount += _DataList[i].BelowTargetCount;
                    }
                }

                // The average and SD of index 0 come from all its converted readings, using
                // getStandardDeviation rather than the getStandardDeviation2 used for each entry.
                if (mA.rawData.Count > 0)
                {
                    mA.Highest = rawMax;
                    mA.Lowest = rawMin;

                    rtn = Public_Function.getStandardDeviation(mA.rawData, out tmpSD, out tmpAvg);
                    if (rtn)
                    {
                        mA.SD = tmpSD;
                        mA.Avg = tmpAvg;
                        
                    }
                }
                else
                {
                    // With no readings at all, index 0 is all zeros and the call succeeds.
                    rtn = true;
                    mA.Highest = 0;
                    mA.Lowest = 0;
                    mA.SD = 0;
                    mA.Avg = 0;
                }

                if (rtn)
                    _DataList[0] = mA;
            }

            return rtn;
        }

        private bool ConvertToResultTable()
        {
            bool rtn = true;
            try
            {
                for (int i = 0; i < _DataList.Count; i++)
                {
                    // Average and SD round half away from zero. Highest and Lowest use
                    // Math.Round's default half-to-even on tenths, so 36.25 prints as 36.2 there
                    // but 36.3 as an average.
                    Para1_Table[1, i + 1] = Math.Round(_DataList[i].Avg, 1, MidpointRounding.AwayFromZero).ToString();
                    Para1_Table[2, i + 1] = (Math.Round(_DataList[i].Highest * 10) / 10).ToString();
                    Para1_Table[3, i + 1] = (Math.Round(_DataList[i].Lowest * 10) / 10).ToString();
                    Para1_Table[4, i + 1] = Math.Round(_DataList[i].SD, 1, MidpointRounding.AwayFromZero).ToString();
                    // Count prints as plain digits. The target rows come from getTargetResult with
                    // that total and each tally.
                    Para1_Table[5, i + 1] = _DataList[i].Count.ToString("D");
                    Para1_Table[6, i + 1] = Public_Function.getTargetResult(_DataList[i].Count, _DataList[i].AboveTargetCount);
                    Para1_Table[7, i + 1] = Public_Function.getTargetResult(_DataList[i].Count, _DataList[i].InTargetCount);
                    Para1_Table[8, i + 1] = Public_Function.getTargetResult(_DataList[i].Count, _DataList[i].BelowTargetCount);
                }
            }
            catch (Exception)
            {
                // Any exception while formatting returns false. Cells already written keep their
                // values.
                rtn = false;
            }

            return rtn;
        }
    }

    /// <summary>
    /// Same fields as the other accumulators, keyed by Para2TypeEnum.
    /// </summary>
    public class Para2TableShow
    {
        public Para2TypeEnum showType;
        public UnitEnum pUnit;
        public double Avg;
        public double Highest;
        public double Lowest;
        public double SD;
        public int Count;
        public int AboveTargetCount;
        public int InTargetCount;
        public int BelowTargetCount;
        public List<double> rawData;
        public List<double> meterData;
    }

}
