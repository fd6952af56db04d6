/*
 * Builds a localized table of blood glucose statistics for the current user and date range, as a 9
 * by 8 string array whose first row and first column hold labels. CalculateTableData runs the
 * steps in a fixed order: it labels the table, creates one BGTableShow per data column, loads
 * readings and sorts them into those columns, computes the figures for each column and then for
 * the All column, and formats everything as strings. _DataList entry i fills table column i+1, so
 * initResultTable and initList must list the same columns in the same order. Both switch their
 * last three columns when LangNo is 5.
 */
using NewPCLink;
using System.Collections.Generic;
using System.Data;
using System;
using System.Windows.Forms;
namespace NewPCLink
{
    /// <summary>
    /// Accumulator for one table column: the readings sorted into it and the statistics computed
    /// from them.
    /// </summary>
    public class BGTableShow
    {
        public BGTableShowEnum showType;
        public double Avg;
        public double Highest;
        public double Lowest;
        public double SD;
        public int Count;
        public int AboveTargetCount;
        public int InTargetCount;
        public int BelowTargetCount;
        /// <summary>
        /// Readings converted to the display unit taken from BG_Unit; the average, standard
        /// deviation, highest and lowest use these.
        /// </summary>
        public List<double> rawData;
        /// <summary>
        /// The same readings in the unit the meter stored, index-aligned with rawData; the target
        /// checks in calculate use these.
        /// </summary>
        public List<double> meterData;
    }
    public class S_BG_Table
    {
        /// <summary>
        /// Each later step runs only if the earlier ones succeeded, through &amp;&amp;. On false
        /// the table may hold only its labels or only part of the figures, and GetResult still
        /// returns it.
        /// </summary>
        public bool CalculateTableData()
        {
            bool bResult = false;

            initResultTable();
            initList();
            bResult = getAll();
            bResult = bResult && calculate();
            bResult = bResult && ConvertToResultTable();
            return bResult;
        }
        /// <summary>
        /// Null until CalculateTableData has run at least once.
        /// </summary>
        public string[,] GetResult()
        {
            return BG_Table;
        }
        #region private member
        private void initResultTable()
        {
            // Row 0 holds the column headers and column 0 the row labels; rows 1 to 8 hold
            // average, highest, lowest, standard deviation, count and the three target counts.
            BG_Table = new string[9, BGColumnCount];

            BG_Table[0, 0] = MainForm.rm.GetString("F_Statistics") + " (" + MainForm.rm.GetString("S_BG") + ")";
            BG_Table[0, 1] = MainForm.rm.GetString("S_DatePeriod_5");
            BG_Table[0, 2] = MainForm.rm.GetString("S_GEN");
            BG_Table[0, 3] = MainForm.rm.GetString("L_AC");
            BG_Table[0, 4] = MainForm.rm.GetString("L_PC");

            // With LangNo 5 the three columns after PC are Fasting, Carbs and Insulin instead of
            // Exercise, Fasting and BedTime, in the same order initList uses.
            if (Properties.Settings.Default.LangNo != 5)
            {
                BG_Table[0, 5] = MainForm.rm.GetString("S_Exercise");
                BG_Table[0, 6] = MainForm.rm.GetString("L_Fasting");
                BG_Table[0, 7] = MainForm.rm.GetString("L_BedTime");
            }
            else
            {
                BG_Table[0, 5] = MainForm.rm.GetString("L_Fasting");
                BG_Table[0, 6] = MainForm.rm.GetString("S_Carbs");
                BG_Table[0, 7] = MainForm.rm.GetString("ST_Insulin");
            }

            BG_Table[1, 0] = MainForm.rm.GetString("S_Average");
            BG_Table[2, 0] = MainForm.rm.GetString("S_Highest");
            BG_Table[3, 0] = MainForm.rm.GetString("S_Lowest");
            BG_Table[4, 0] = MainForm.rm.GetString("S_StandardD");
            BG_Table[5, 0] = MainForm.rm.GetString("S_Count");
            BG_Table[6, 0] = MainForm.rm.GetString("S_AboveTarget");
            BG_Table[7, 0] = MainForm.rm.GetString("S_InTarget");
            BG_Table[8, 0] = MainForm.rm.GetString("S_BelowTarget");
        }
        /// <summary>
        /// Entry 0 is the All column. getAll adds each reading to it alongside its specific column,
        /// and calculate derives its figures from theirs.
        /// </summary>
        private void initList()
        {
            _DataList.Clear();
            initOneType(BGTableShowEnum.All);
            initOneType(BGTableShowEnum.Gen);
            initOneType(BGTableShowEnum.AC);
            initOneType(BGTableShowEnum.PC);
            if (Properties.Settings.Default.LangNo != 5)
            {
                initOneType(BGTableShowEnum.Exercise);
                initOneType(BGTableShowEnum.Fasting);
                initOneType(BGTableShowEnum.BedTime);
            }
            else
            {
                initOneType(BGTableShowEnum.Fasting);
                initOneType(BGTableShowEnum.Carbs);
                initOneType(BGTableShowEnum.Insulin);
            }
        }

        private void initOneType(BGTableShowEnum mType)
        {
            BGTableShow bgts;
            bgts = new BGTableShow();
            bgts.showType = mType;
            bgts.Avg = 0;
            bgts.Highest = 0;
            bgts.Lowest = 0;
            bgts.SD = 0;
            bgts.Count = 0;
            bgts.AboveTargetCount = 0;
            bgts.InTargetCount = 0;
            bgts.BelowTargetCount = 0;
            bgts.rawData = new List<double>();
            bgts.meterData = new List<double>();
            _DataList.Add(bgts);
        }

        /// <summary>
        /// Loads glucose readings, chooses a tag for each one, converts it to the display unit and
        /// adds it to its tag's column and to All. Returns false if a conversion fails or anything
        /// throws; a query that returns no readings counts as success.
        /// </summary>
        private bool getAll()
        {
            bool IsReturn = true;
            DataTable mpTable;
            NewMSChart.DataDefine.BGTagEnum BGTag;

            float value;
            float convertValue;

            NewMSChart.Define.UnitEnum mUnit = (NewMSChart.Define.UnitEnum)Properties.Settings.Default.BG_Unit;
            try
            {
                // The user, the start day and the end day all come from the saved settings.
                mpTable = MainForm._DBObj.Query_MPRecords(Properties.Settings.Default.UserNo, NewMSChart.DataDefine.MPParaTypeEnum.Glucose
                    , Properties.Settings.Default.QueryFromDay, Properties.Settings.Default.QueryEndDay);

                if (mpTable != null && mpTable.Rows.Count > 0)
                {

                    for (int i = 0; i < mpTable.Rows.Count; i++)
                    {
                        value = Convert.ToSingle(mpTable.Rows[i]["Para1Value"]);
                        // A tag set on the PC overrides the meter's tag, except that a PC tag with
                        // no column in the current layout falls back to the meter tag. For
                        // example, with LangNo 5 a reading with PC tag Exercise and meter tag AC
                        // is counted under AC.
                        if (mpTable.Rows[i]["PCTag"] is System.DBNull)
                            BGTag = (NewMSChart.DataDefine.BGTagEnum)Convert.ToByte(mpTable.Rows[i]["MeterTag"]);
                        else
                        {
                            BGTag = (NewMSChart.DataDefine.BGTagEnum)Convert.ToByte(mpTable.Rows[i]["PCTag"]);
                            if (Properties.Settings.Default.LangNo == 5)
                            {
                                if (BGTag == NewMSChart.DataDefine.BGTagEnum.Exercise || BGTag == NewMSChart.DataDefine.BGTagEnum.BedTime)
                                    BGTag = (NewMSChart.DataDefine.BGTagEnum)Convert.ToByte(mpTable.Rows[i]["MeterTag"]);

                            }
                            else
                            {
                                if (BGTag == NewMSChart.DataDefine.BGTagEnum.Carbs || BGTag == NewMSChart.DataDefine.BGTagEnum.Insulin)
                                    BGTag = (NewMSChart.DataDefine.BGTagEnum)Convert.ToByte(mpTable.Rows[i]["MeterTag"]);
                            }
                        }

                        // A failed conversion stops loading at once; readings already added stay
                        // in the lists, but CalculateTableData then skips the remaining steps.
                        if (NewMSChart.General.UnitConversion.MP_MeterValueToOthers(NewMSChart.DataDefine.MPParaTypeEnum.Glucose, mUnit, value, out convertValue))
                        {
                            // a reading counts in All only with a column of its own, as All's figures add up the columns'
                            for (int j = 1; j < _DataList.Count; j++)
                            {
                                // Columns are matched by comparing the two enums' values as bytes,
                                // so BGTableShowEnum and BGTagEnum must give the same number to
                                // the same tag.
                                if (Convert.ToByte(_DataList[j].showType) == Convert.ToByte(BGTag))
                                {
                                    _DataList[0].rawData.Add(convertValue);
                                    _DataList[0].meterData.Add(value);
                                    _DataList[j].rawData.Add(convertValue);
                                    _DataList[j].meterData.Add(value);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            IsReturn = false;
                            break;
                        }
                    }
                }
                return IsReturn;
            }
            catch { return false; }
        }

        /// <summary>
        /// Fills each specific column from its own readings, then fills the All column from those
        /// results. If a standard deviation fails, the loop stops, All is left uncomputed and the
        /// method returns false.
        /// </summary>
        private bool calculate()
        {
            bool IsReturn = true;
            BGTableShow bgtsDest;
            // Starting values for the scan: any reading above 0 raises d_max and any below 65535
            // lowers d_min. Empty columns are set to zero further down instead.
            double d_max = 0;
            double d_min = 65535;

            bgtsDest = new BGTableShow();
            double d_avarage;
            double d_SD;
            for (int j = 1; j < _DataList.Count; j++)
            {
                d_max = 0;
                d_min = 65535;
                bgtsDest = _DataList[j];
                bgtsDest.Count = bgtsDest.rawData.Count;
                bgtsDest.AboveTargetCount = 0;
                bgtsDest.InTargetCount = 0;
                bgtsDest.BelowTargetCount = 0;
                for (int i = 0; i < bgtsDest.rawData.Count; i++)
                {
                    if (bgtsDest.rawData[i] < d_min) d_min = bgtsDest.rawData[i];
                    if (bgtsDest.rawData[i] > d_max) d_max = bgtsDest.rawData[i];

                    // Target status is judged on the meter-unit value together with the column's
                    // own tag; statuses other than High, InRange and Low are not counted anywhere.
                    switch (NewPCLink.General.Public_Function.GetTGStatus(NewMSChart.DataDefine.MPParaTypeEnum.Glucose, Convert.ToSingle(bgtsDest.meterData[i]), (NewMSChart.DataDefine.BGTagEnum)bgtsDest.showType))
                    {
                        case NewMSChart.DataDefine.RangeEnum.High:
                            {
                                bgtsDest.AboveTargetCount++;
                                break;
                            }
                        case NewMSChart.DataDefine.RangeEnum.InRange:
                            {
                                bgtsDest.InTargetCount++;
                                break;
                            }
                        case NewMSChart.DataDefine.RangeEnum.Low:
                            {
                                bgtsDest.BelowTargetCount++;
                                break;
                            }
                    }
                }
                if (bgtsDest.rawData.Count > 0)
                {
                    bgtsDest.Highest = d_max;
                    bgtsDest.Lowest = d_min;
                    // The mean and standard deviation of each specific column come from
                    // getStandardDeviation2, while All uses getStandardDeviation below.
                    IsReturn = NewPCLink.General.Public_Function.getStandardDeviation2(bgtsDest.rawData, out d_SD, out d_avarage);
                    if (IsReturn)
                    {
                        bgtsDest.SD = d_SD;
                        bgtsDest.Avg = d_avarage;
                    }
                    else break;
                }
                else
                {
                    IsReturn = true;
                    bgtsDest.SD = 0;
                    bgtsDest.Avg = 0;
                    bgtsDest.Highest = 0;
                    bgtsDest.Lowest = 0;
                }
                _DataList[j] = bgtsDest;
            }
            // All's highest and lowest are the extremes of the non-empty columns, and its target
            // counts are their sums. For example, Gen readings 5.0 and 7.0 and an AC reading of
            // 9.0 give All a highest of 9.0, a lowest of 5.0 and a count of 3.
            if (IsReturn)
            {
                IsReturn = false;
                d_max = 0;
                d_min = 65535;

                bgtsDest = _DataList[0];
                bgtsDest.Count = _DataList[0].rawData.Count;
                bgtsDest.AboveTargetCount = 0;
                bgtsDest.InTargetCount = 0;
                bgtsDest.BelowTargetCount = 0;
                for (int j = 1; j < _DataList.Count; j++)
                {
                    // Empty columns are skipped because their Highest and Lowest were set to 0,
                    // which would otherwise pull All's lowest down to 0.
                    if (_DataList[j].Count > 0)
                    {
                        if (d_max < _DataList[j].Highest) d_max = _DataList[j].Highest;
                        if (_DataList[j].Lowest < d_min) d_min = _DataList[j].Lowest;
                        bgtsDest.AboveTargetCount += _DataList[j].AboveTargetCount;
                        bgtsDest.InTargetCount += _DataList[j].InTargetCount;
                        bgtsDest.BelowTargetCount += _DataList[j].BelowTargetCount;
                    }
                }
                if (bgtsDest.rawData.Count > 0)
                {
                    bgtsDest.Highest = d_max;
                    bgtsDest.Lowest = d_min;
                    // All's mean and standard deviation are computed from all of its readings
                    // together, not combined from the figures of the separate columns.
                    IsReturn = NewPCLink.General.Public_Function.getStandardDeviation(bgtsDest.rawData, out d_SD, out d_avarage);

                    if (IsReturn)
                    {
                        bgtsDest.SD = d_SD;
                        bgtsDest.Avg = d_avarage;
                    }
                }
                else
                {
                    IsReturn = true;
                    bgtsDest.Highest = 0;
                    bgtsDest.Lowest = 0;
                    bgtsDest.SD = 0;
                    bgtsDest.Avg = 0;
                }
                if (IsReturn)
                    _DataList[0] = bgtsDest;
            }

            return IsReturn;
        }

        /// <summary>
        /// Writes each entry's figures as strings into table column i+1, and returns false if any
        /// formatting call throws.
        /// </summary>
        private bool ConvertToResultTable()
        {
            bool IsReturn = true;
            NewMSChart.Define.UnitEnum mUnit = (NewMSChart.Define.UnitEnum)Properties.Settings.Default.BG_Unit;

            try
            {
                int i = 0;
                while (i < _DataList.Count)
                {
                    // Average and standard deviation get one decimal, with halves rounded away
                    // from zero; for example, 7.25 becomes 7.3.
                    BG_Table[1, i + 1] = Math.Round(_DataList[i].Avg, 1, MidpointRounding.AwayFromZero).ToString();
                    // Highest and lowest are shown as whole numbers in mg/dL and with one decimal
                    // in mmol and uM, so 98.5 mg/dL shows as 99. Any other unit leaves these two
                    // cells null.
                    switch (mUnit)
                    {
                        case NewMSChart.Define.UnitEnum.mgdL:
                            BG_Table[2, i + 1] = Math.Round(_DataList[i].Highest, 0, MidpointRounding.AwayFromZero).ToString();
                            BG_Table[3, i + 1] = Math.Round(_DataList[i].Lowest, 0, MidpointRounding.AwayFromZero).ToString();
                            break;
                        case NewMSChart.Define.UnitEnum.mmol:
                            BG_Table[2, i + 1] = Math.Round(_DataList[i].Highest, 1, MidpointRounding.AwayFromZero).ToString();
                            BG_Table[3, i + 1] = Math.Round(_DataList[i].Lowest, 1, MidpointRounding.AwayFromZero).ToString();
                            break;
                        case NewMSChart.Define.UnitEnum.uM:
                            BG_Table[2, i + 1] = Math.Round(_DataList[i].Highest, 1, MidpointRounding.AwayFromZero).ToString();
                            BG_Table[3, i + 1] = Math.Round(_DataList[i].Lowest, 1, MidpointRounding.AwayFromZero).ToString();
                            break;
                    }
                    BG_Table[4, i + 1] = Math.Round(_DataList[i].SD, 1, MidpointRounding.AwayFromZero).ToString();
                    BG_Table[5, i + 1] = _DataList[i].Count.ToString("D");
                    // getTargetResult formats each target cell from the column's total count and
                    // the number of readings that fell in that range.
                    BG_Table[6, i + 1] = NewPCLink.General.Public_Function.getTargetResult(_DataList[i].Count, _DataList[i].AboveTargetCount);
                    BG_Table[7, i + 1] = NewPCLink.General.Public_Function.getTargetResult(_DataList[i].Count, _DataList[i].InTargetCount);
                    BG_Table[8, i + 1] = NewPCLink.General.Public_Function.getTargetResult(_DataList[i].Count, _DataList[i].BelowTargetCount);
                    i++;
                }
            }
            catch (Exception) { IsReturn = false; }

            return IsReturn;

        }
        #endregion
        #region private variables
        /// <summary>
        /// Holds one entry per data column, with All first; initList rebuilds it on every run.
        /// </summary>
        List<BGTableShow> _DataList = new List<BGTableShow>();
        private string[,] BG_Table;
        /// <summary>
        /// The number of data columns plus the label column. initResultTable sizes the array with
        /// it, and it must be at least 8 because seven entries are written into columns 1 to 7.
        /// </summary>
        public int BGColumnCount = 8;
        /// <summary>
        /// Matches the 9 rows initResultTable allocates: one header row and eight statistic rows.
        /// </summary>
        public int BGRowCount = 9;
        #endregion
    }
}
