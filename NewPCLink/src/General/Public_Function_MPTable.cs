/*
 * Builds a 9-row text statistics grid for up to six measures, each fetched with its own database
 * query and converted to the unit chosen for it in settings. CalculateTableData runs the steps in
 * order: write headings for all six columns, create one accumulator per measure enabled in the
 * display settings, load readings, compute average, extremes, standard deviation and target
 * tallies, then format. Because disabled measures get no accumulator, list positions do not match
 * grid columns; MPColumns maps each measure to its column instead. Columns of disabled measures
 * keep only their heading. Decimal places for highest, lowest and SD depend on the measure and its
 * unit.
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
    /// Accumulator for one measure. pUnit records the unit the readings were converted to, which
    /// ConvertToResultTable uses to choose decimal places. rawData holds converted values and
    /// meterData the stored values, kept index for index.
    /// </summary>
    public class MPTableShow
    {
        public MPParaTypeEnum showType;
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

    public class S_MP_Table
    {
        /// <summary>
        /// Column 0 holds row labels and columns 1 to 6 hold the measures in MPColumns order.
        /// </summary>
        public int MPColumnCount = 7;
        public int MPRowCount = 9;

        /// <summary>
        /// Replaced on each CalculateTableData call and returned as is by GetResult, so it is null
        /// before the first call.
        /// </summary>
        private string[,] MP_Table;
        private List<MPTableShow> _DataList = new List<MPTableShow>();
        // the measures in the order of their headings in columns 1 to 6
        private static readonly MPParaTypeEnum[] MPColumns = { MPParaTypeEnum.Ketone, MPParaTypeEnum.CHOL, MPParaTypeEnum.TG, MPParaTypeEnum.UA, MPParaTypeEnum.Lactate, MPParaTypeEnum.Hb };

        /// <summary>
        /// Returns false if a standard deviation helper call or the formatting fails. In the first
        /// case formatting is skipped and the data cells stay null.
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
            return MP_Table;
        }

        private void initResultTable()
        {
            // Headings are written for all six measures whatever the display settings, so a hidden
            // measure shows a heading over null cells.
            MP_Table = new string[9, MPColumnCount];
            MP_Table[0, 0] = MainForm.rm.GetString("F_Statistics");
            MP_Table[0, 1] = MainForm.rm.GetString("G_Ketone");
            MP_Table[0, 2] = MainForm.rm.GetString("ST_Chole");
            MP_Table[0, 3] = MainForm.rm.GetString("S_TG");
            MP_Table[0, 4] = MainForm.rm.GetString("ST_UA");
            MP_Table[0, 5] = MainForm.rm.GetString("G_Lactate");
            MP_Table[0, 6] = MainForm.rm.GetString("G_Hb_C");
            MP_Table[1, 0] = MainForm.rm.GetString("S_Average");
            MP_Table[2, 0] = MainForm.rm.GetString("S_Highest");
            MP_Table[3, 0] = MainForm.rm.GetString("S_Lowest");
            MP_Table[4, 0] = MainForm.rm.GetString("S_StandardD");
            MP_Table[5, 0] = MainForm.rm.GetString("S_Count");
            MP_Table[6, 0] = MainForm.rm.GetString("S_AboveTarget");
            MP_Table[7, 0] = MainForm.rm.GetString("S_InTarget");
            MP_Table[8, 0] = MainForm.rm.GetString("S_BelowTarget");
        }

        private void initList()
        {
            // Clearing first stops repeated calls from adding duplicate entries. Only measures
            // enabled in ShowParas get an entry, in MPColumns order. For example, with KET and UA
            // hidden, index 0 is CHOL, 1 is TG, 2 is Lactate and 3 is Hb.
            _DataList.Clear();

            if (MainForm._sysDefine.ShowParas.IsShowKET)
                initOneType(MPParaTypeEnum.Ketone);

            if (MainForm._sysDefine.ShowParas.IsShowCHOL)
                initOneType(MPParaTypeEnum.CHOL);

            if (MainForm._sysDefine.ShowParas.IsShowTG)
                initOneType(MPParaTypeEnum.TG);

            if (MainForm._sysDefine.ShowParas.IsShowUA)
                initOneType(MPParaTypeEnum.UA);

            if (MainForm._sysDefine.ShowParas.IsShowLAC)
                initOneType(MPParaTypeEnum.Lactate);

            if (MainForm._sysDefine.ShowParas.IsShowHb)
                initOneType(MPParaTypeEnum.Hb);
        }

        private void initOneType(MPParaTypeEnum mType)
        {
            MPTableShow mA = new MPTableShow();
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
            float rawValue,outValue;
            // u starts at 0 and is set by the switch for each entry. Every type initList can add
            // has a case here.
            UnitEnum u=0;
            
            for (int i = 0; i < _DataList.Count; i++)
            {
                switch (_DataList[i].showType)
                {
                    case MPParaTypeEnum.Ketone:
                        u=(UnitEnum)Properties.Settings.Default.KET_Unit;
                        break;
                    case MPParaTypeEnum.CHOL:
                        u = (UnitEnum)Properties.Settings.Default.CHOL_Unit;
                        break;
                    case MPParaTypeEnum.TG:
                        u = (UnitEnum)Properties.Settings.Default.TG_Unit;
                        break;
                    case MPParaTypeEnum.UA:
                        u = (UnitEnum)Properties.Settings.Default.UA_Unit;
                        break;
                    case MPParaTypeEnum.Lactate:
                        u = (UnitEnum)Properties.Settings.Default.LAC_Unit;
                        break;
                    case MPParaTypeEnum.Hb:
                        u = (UnitEnum)Properties.Settings.Default.Hb_Unit;
                        break;
                }

                // Stored so that ConvertToResultTable can choose decimal places for this measure's
                // unit.
                _DataList[i].pUnit = u;

                // One query per enabled measure, for the user and date range in settings.
                DT = MainForm._DBObj.Query_MPRecords(Properties.Settings.Default.UserNo, _DataList[i].showType, Properties.Settings.Default.QueryFromDay, Properties.Settings.Default.QueryEndDay);

                if (DT != null && DT.Rows.Count>0)
                {
                    for (int p = 0; p < DT.Rows.Count; p++)
                    {
                        rawValue = Convert.ToSingle(DT.Rows[p]["Para1Value"]);

                        // Readings that fail conversion are dropped, so Count reflects converted
                        // readings only.
                        if (UnitConversion.MP_MeterValueToOthers(_DataList[i].showType, u, rawValue, out outValue))
                        {
                            _DataList[i].rawData.Add(outValue);
                            _DataList[i].meterData.Add(rawValue);
                        }
                    }
                }
            }
        }

        private bool calculate()
        {
            bool rtn = true;

            MPTableShow mA;

            double rawMax, rawMin, tmpSD, tmpAvg;
            rawMax = 0;
            rawMin = 0xFFFF;

            mA = new MPTableShow();
            for (int i = 0; i < _DataList.Count; i++)
            {
                // Reset for each measure so that extremes do not carry over from the previous one.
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

                    // Status uses the stored meter value with the Gen tag. Statuses other than
                    // High, InRange or Low add to no tally, so the three can sum to less than
                    // Count.
                    switch (Public_Function.GetTGStatus(mA.showType, Convert.ToSingle(mA.meterData[p]), BGTagEnum.Gen))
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
                    // and makes CalculateTableData return false.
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
                    // A measure with no readings is not a failure; all its figures are zero.
                    rtn = true;
                    mA.SD = 0;
                    mA.Avg = 0;
                    mA.Highest = 0;
                    mA.Lowest = 0;
                }

                // MPTableShow is a class, so this stores the same object that mA already referred
                // to.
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
                    // each measure goes in the column under its heading
                    int col = Array.IndexOf(MPColumns, _DataList[i].showType) + 1;
                    // The average rounds half away from zero to one decimal for every unit.
                    MP_Table[1, col] = Math.Round(_DataList[i].Avg, 1, MidpointRounding.AwayFromZero).ToString();

                    // Precision of Highest and Lowest depends on the unit. mgdL and uM round down
                    // to a whole number, except UA in mgdL, which keeps one decimal. mg_L rounds
                    // down. Any other unit keeps two decimals for TG and one for the rest. For
                    // example, 187.9 for CHOL in mgdL prints 187, while 1.234 for TG in another
                    // unit prints 1.23.
                    switch (_DataList[i].pUnit)
                    {
                        case UnitEnum.mgdL:
                        case UnitEnum.uM:
                            if (_DataList[i].showType == MPParaTypeEnum.UA&& _DataList[i].pUnit==UnitEnum.mgdL)
                            {
                                // Math.Round without a mode rounds half to even, so 6.25 shows as
                                // 6.2 here while the Average row would give 6.3.
                                MP_Table[2, col] = (Math.Round(_DataList[i].Highest * 10) / 10).ToString();
                                MP_Table[3, col] = (Math.Round(_DataList[i].Lowest * 10) / 10).ToString();
                            }
                            else
                            {
                                MP_Table[2, col] = Math.Floor(_DataList[i].Highest).ToString();
                                MP_Table[3, col] = Math.Floor(_DataList[i].Lowest).ToString();
                            }
                            
                            break;

                        case UnitEnum.mg_L:
                            MP_Table[2, col] = Math.Floor(_DataList[i].Highest).ToString();
                            MP_Table[3, col] = Math.Floor(_DataList[i].Lowest).ToString();
                            break;

                        default:
                            if (_DataList[i].showType == MPParaTypeEnum.TG)
                            {
                                MP_Table[2, col] = (Math.Round(_DataList[i].Highest * 100) / 100).ToString();
                                MP_Table[3, col] = (Math.Round(_DataList[i].Lowest * 100) / 100).ToString();
                            }
                            else
                            {
                                MP_Table[2, col] = (Math.Round(_DataList[i].Highest * 10) / 10).ToString();
                                MP_Table[3, col] = (Math.Round(_DataList[i].Lowest * 10) / 10).ToString();
                            }
                            break;
                    }

                    // SD keeps two decimals only for TG in mmol and one in every other case, both
                    // rounding half away from zero.
                    if (_DataList[i].showType == MPParaTypeEnum.TG && _DataList[i].pUnit == UnitEnum.mmol)
                        MP_Table[4, col] = Math.Round(_DataList[i].SD, 2, MidpointRounding.AwayFromZero).ToString();
                    else
                        MP_Table[4, col] = Math.Round(_DataList[i].SD, 1, MidpointRounding.AwayFromZero).ToString();

                    // Count prints as plain digits. The three target rows are formatted by
                    // getTargetResult from that total and each tally.
                    MP_Table[5, col] = _DataList[i].Count.ToString("D");
                    MP_Table[6, col] = Public_Function.getTargetResult(_DataList[i].Count, _DataList[i].AboveTargetCount);
                    MP_Table[7, col] = Public_Function.getTargetResult(_DataList[i].Count, _DataList[i].InTargetCount);
                    MP_Table[8, col] = Public_Function.getTargetResult(_DataList[i].Count, _DataList[i].BelowTargetCount);
                }
            }
            catch (Exception)
            {
                // Any exception while formatting makes the call return false. Cells already
                // written keep their values.
                rtn = false;
            }

            return rtn;
        }
    }
}
