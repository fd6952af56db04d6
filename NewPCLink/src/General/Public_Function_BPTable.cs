/*
 * Builds a 9-row grid of text statistics for three measures read from each record's Para1Value,
 * Para2Value and Para3Value columns, limited to the user and date range held in settings.
 * CalculateTableData runs the steps in a fixed order: label the grid, reset the three
 * accumulators, load and convert readings, compute average, extremes, standard deviation and
 * target tallies, then format the numbers into the grid. The three BPTableShow entries in
 * _DataList are shared by every step and addressed by position 0, 1 and 2, so initList must run
 * before getAllParas. GetResult hands back the finished grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using NewMSChart.General;
using NewMSChart.DataDefine;
using NewMSChart.Define;
using System.Management;

namespace NewPCLink.General
{
    /// <summary>
    /// Accumulator for one measure. rawData holds readings after conversion to the display unit,
    /// and meterData holds the same readings as stored, index for index. Statistics use the
    /// converted value, while target status uses the stored one.
    /// </summary>
    public class BPTableShow
    {
        public BPParaTypeEnum showType;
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

    public class S_BP_Table
    {
        /// <summary>
        /// Column 0 holds row labels and columns 1 to 3 hold the three measures, so the grid is 9
        /// by 4 with row 0 as headings.
        /// </summary>
        public int BPColumnCount = 4;
        public int BPRowCount = 9;

        /// <summary>
        /// Rebuilt by every CalculateTableData call. GetResult returns this array itself, so it is
        /// null until the first call.
        /// </summary>
        private string[,] BP_Table;
        private List<BPTableShow> _DataList = new List<BPTableShow>();

        /// <summary>
        /// Returns false when the statistics or the formatting step fails. When calculate fails,
        /// ConvertToResultTable is skipped and the data cells stay null.
        /// </summary>
        public bool CalculateTableData()
        {
            bool rtn = false;

            initResultTable();
            initList();
            getAllParas();

            rtn = calculate() ? ConvertToResultTable() : false;
            return rtn;
        }

        public string[,] GetResult()
        {
            return BP_Table;
        }

        private void initResultTable()
        {
            // Row 0 carries headings and column 0 carries row labels. The unit text in the two
            // pressure headings comes from the current BP unit.
            BP_Table = new string[9, BPColumnCount];
            BP_Table[0, 0] = MainForm.rm.GetString("F_Statistics");
            BP_Table[0, 1] = MainForm.rm.GetString("S_SBP_C") + "(" + Public_Function.getBPUnit() + ")";
            BP_Table[0, 2] = MainForm.rm.GetString("S_DBP_C") + "(" + Public_Function.getBPUnit() + ")";
            BP_Table[0, 3] = MainForm.rm.GetString("S_HR") + "(" + MainForm.rm.GetString("S_Unit_HR") + ")";
            BP_Table[1, 0] = MainForm.rm.GetString("S_Average");
            BP_Table[2, 0] = MainForm.rm.GetString("S_Highest");
            BP_Table[3, 0] = MainForm.rm.GetString("S_Lowest");
            BP_Table[4, 0] = MainForm.rm.GetString("S_StandardD");
            BP_Table[5, 0] = MainForm.rm.GetString("S_Count");
            BP_Table[6, 0] = MainForm.rm.GetString("S_AboveTarget");
            BP_Table[7, 0] = MainForm.rm.GetString("S_InTarget");
            BP_Table[8, 0] = MainForm.rm.GetString("S_BelowTarget");
        }

        private void initList()
        {
            // Clearing first keeps repeated calls from piling up entries. The add order fixes
            // index 0 as SBP, 1 as DBP and 2 as HR, which getAllParas and the grid columns rely
            // on.
            _DataList.Clear();

            initOneType(BPParaTypeEnum.SBP);
            initOneType(BPParaTypeEnum.DBP);
            initOneType(BPParaTypeEnum.HR);
        }

        private void initOneType(BPParaTypeEnum mType)
        {
            BPTableShow mA = new BPTableShow();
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
            float rawValue, unitValue, oValue;

            // This settings value, cast to a unit, applies to both pressures. HR is always
            // converted with bpm.
            UnitEnum u = (UnitEnum)Properties.Settings.Default.BP_Unit;
            DT = MainForm._DBObj.Query_BPRecords(Properties.Settings.Default.UserNo, Properties.Settings.Default.QueryFromDay, Properties.Settings.Default.QueryEndDay);
            
            // A null or empty result leaves all three lists empty, which calculate turns into
            // zeros.
            if (DT != null && DT.Rows.Count > 0)
            {
                for (int i = 0; i < DT.Rows.Count; i++)
                {
                    unitValue = 0;
                    oValue = 0;

                    // Each measure is converted on its own, so a reading that fails conversion is
                    // dropped from that measure only. As a result, the three counts can differ.
                    rawValue = Convert.ToSingle(DT.Rows[i]["Para1Value"]);
                    if (UnitConversion.BP_MeterValueToOthers(BPParaTypeEnum.SBP, u, rawValue, out unitValue))
                    {
                        _DataList[0].rawData.Add(unitValue);
                        _DataList[0].meterData.Add(rawValue);
                    }

                    rawValue = Convert.ToSingle(DT.Rows[i]["Para2Value"]);
                    if(UnitConversion.BP_MeterValueToOthers(BPParaTypeEnum.DBP,u,rawValue,out unitValue))
                    {
                        _DataList[1].rawData.Add(unitValue);
                        _DataList[1].meterData.Add(rawValue);
                    }

                    rawValue = Convert.ToSingle(DT.Rows[i]["Para3Value"]);
                    if (UnitConversion.BP_MeterValueToOthers(BPParaTypeEnum.HR, UnitEnum.bpm, rawValue, out oValue))
                    {
                        _DataList[2].rawData.Add(oValue);
                        _DataList[2].meterData.Add(rawValue);
                    }
                }
            }
        }

        private bool calculate()
        {
            bool rtn = true;

            BPTableShow mA;

            double rawMax, rawMin, tmpSD, tmpAvg;
            rawMax = 0;
            rawMin = 0xFFFF;

            mA = new BPTableShow();
            for (int i = 0; i < _DataList.Count; i++)
            {
                // Reset for each measure so that one measure's extremes do not carry into the
                // next.
                rawMax = 0;
                rawMin = 0xFFFF;

                mA = _DataList[i];

                // Count is the number of converted readings, and it is also the total passed to
                // getTargetResult.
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

                    // Status comes from the stored meter value, not the converted one. Any status
                    // other than High, InRange or Low adds to none of the tallies, so the three
                    // can sum to less than Count.
                    switch (Public_Function.GetBPTGStatus(_DataList[i].showType, Convert.ToSingle(mA.meterData[p])))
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

                    // If the helper returns false, the loop stops and later entries keep their
                    // reset values. CalculateTableData then returns false.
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
                    // An empty measure is not a failure: all its figures are zero and rtn is set
                    // back to true.
                    rtn = true;
                    mA.SD = 0;
                    mA.Avg = 0;
                    mA.Highest = 0;
                    mA.Lowest = 0;
                }

                // BPTableShow is a class, so mA already refers to this entry and the assignment
                // stores the same object.
                _DataList[i] = mA;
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
                    // Column i+1 follows the list order, so SBP, DBP and HR land under their
                    // headings. Average and SD round half away from zero, while Highest and Lowest
                    // use Math.Round's default half-to-even on the value times 10. For example,
                    // 12.25 shows as 12.3 as an average, but 122.5 rounds to 122, giving 12.2 as a
                    // highest.
                    BP_Table[1, i + 1] = Math.Round(_DataList[i].Avg, 1, MidpointRounding.AwayFromZero).ToString();
                    BP_Table[2, i + 1] = (Math.Round(_DataList[i].Highest * 10) / 10).ToString();
                    BP_Table[3, i + 1] = (Math.Round(_DataList[i].Lowest * 10) / 10).ToString();
                    BP_Table[4, i + 1] = Math.Round(_DataList[i].SD, 1, MidpointRounding.AwayFromZero).ToString();
                    // Count is written with the D format, which gives plain digits.
                    BP_Table[5, i + 1] = _DataList[i].Count.ToString("D");
                    // The three target rows are formatted by getTargetResult from the total count
                    // and the count for each category.
                    BP_Table[6, i + 1] = Public_Function.getTargetResult(_DataList[i].Count, _DataList[i].AboveTargetCount);
                    BP_Table[7, i + 1] = Public_Function.getTargetResult(_DataList[i].Count, _DataList[i].InTargetCount);
                    BP_Table[8, i + 1] = Public_Function.getTargetResult(_DataList[i].Count, _DataList[i].BelowTargetCount);
                }
            }
            catch (Exception)
            {
                // Any exception while formatting makes the call return false. Cells written before
                // the exception keep their values.
                rtn = false;
            }

            return rtn;
        }
    }
}
