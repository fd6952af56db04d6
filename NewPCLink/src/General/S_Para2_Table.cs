/*
 * Builds a nine-row text table of statistics for one of two pairs of readings: SpO2 with heart
 * rate, or body weight with BMI. The readings come from the user and date range held in settings.
 * CalculateTableData runs the steps in a fixed order. It writes the header and row labels, creates
 * one accumulator per value column in _DataList, and loads database records into those
 * accumulators. It then computes the statistics and target counts for each column and formats them
 * into the string array that GetResult hands out. The array and list are instance state rebuilt by
 * each call.
 */
namespace NewPCLink.General
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    using NewMSChart.DataDefine;
    using NewMSChart.Define;
    using NewMSChart.General;

    using NewPCLink.Properties;

    public class S_Para2_Table
    {
        /// <summary>
        /// Row 0 holds the column titles and column 0 holds the row labels; entry i of _DataList
        /// fills column i + 1.
        /// </summary>
        private string[, ] Para2_Table;

        /// <summary>
        /// Holds one accumulator per value column, in table order: SpO2 then HR, or Weight then
        /// BMI.
        /// </summary>
        private List<Para2TableShow> _DataList = new List<Para2TableShow>();

        /// <summary>
        /// Sets the table width when initResultTable allocates it: the label column plus one column
        /// for each accumulator.
        /// </summary>
        public int Para2ColumnCount = 3;

        public int Para2RowCount = 9;

        private Para2TypeEnum _para;

        /// <summary>
        /// Returns true only when both calculate and ConvertToResultTable succeed. Because
        /// &amp;&amp; short-circuits, formatting is skipped after a failed calculation, so the
        /// value cells stay null.
        /// </summary>
        public bool CalculateTableData(Para2TypeEnum para)
        {
            bool rslt = false;
            this._para = para;

            this.initResultTable();
            // initList must run before getAllParas, which writes straight into _DataList[0] and
            // _DataList[1].
            this.initList();
            this.getAllParas();
            rslt = this.calculate() && this.ConvertToResultTable();
            return rslt;
        }

        public string[, ] GetResult()
        {
            return this.Para2_Table;
        }

        private void initResultTable()
        {
            this.Para2_Table = new string[9, this.Para2ColumnCount];
            this.Para2_Table[0, 0] = MainForm.rm.GetString("F_Statistics");
            switch (this._para)
            {
                case Para2TypeEnum.SPO2:
                    this.Para2_Table[0, 1] = MainForm.rm.GetString("S_SPO2") + "(" + MainForm.rm.GetString("S_Unit_4") + ")";
                    this.Para2_Table[0, 2] = MainForm.rm.GetString("S_HR") + "(" + MainForm.rm.GetString("S_Unit_HR") + ")";
                    break;

                case Para2TypeEnum.Weight:
                    this.Para2_Table[0, 1] = MainForm.rm.GetString("S_BW") + "(" + Public_Function.getBWUnit() + ")";
                    this.Para2_Table[0, 2] = MainForm.rm.GetString("S_BMI");
                    break;

                // For any other type, the headers are empty and initList adds no accumulators, so
                // the table holds only labels.
                default:
                    this.Para2_Table[0, 1] = string.Empty;
                    this.Para2_Table[0, 2] = string.Empty;
                    break;
            }            

            this.Para2_Table[1, 0] = MainForm.rm.GetString("S_Average");
            this.Para2_Table[2, 0] = MainForm.rm.GetString("S_Highest");
            this.Para2_Table[3, 0] = MainForm.rm.GetString("S_Lowest");
            this.Para2_Table[4, 0] = MainForm.rm.GetString("S_StandardD");
            this.Para2_Table[5, 0] = MainForm.rm.GetString("S_Count");
            this.Para2_Table[6, 0] = MainForm.rm.GetString("S_AboveTarget");
            this.Para2_Table[7, 0] = MainForm.rm.GetString("S_InTarget");
            this.Para2_Table[8, 0] = MainForm.rm.GetString("S_BelowTarget");
        }

        private void initList()
        {
            // Clearing here stops a second call on the same instance from adding more accumulators
            // to the old ones.
            this._DataList.Clear();

            switch (this._para)
            {
                case Para2TypeEnum.SPO2:
                    this.initOneType(Para2TypeEnum.SPO2);
                    this.initOneType(Para2TypeEnum.HR);
                    break;

                case Para2TypeEnum.Weight:
                    this.initOneType(Para2TypeEnum.Weight);
                    this.initOneType(Para2TypeEnum.BMI);
                    break;
            }
        }

        private void initOneType(Para2TypeEnum mType)
        {
            Para2TableShow item = new Para2TableShow();

            item.showType = mType;
            item.Avg = 0;
            item.Highest = 0;
            item.Lowest = 0;
            item.SD = 0;
            item.Count = 0;
            item.AboveTargetCount = 0;
            item.InTargetCount = 0;
            item.BelowTargetCount = 0;
            // rawData holds values in display units and feeds the statistics; meterData holds the
            // same reading in stored units and feeds the target classification.
            item.rawData = new List<double>();
            item.meterData = new List<double>();
            this._DataList.Add(item);
        }

        private void getAllParas()
        {
            DataTable alldata;
            float Para1 = 0;
            float Para2 = 0;
            float covertedPara1Value = 0; //體重換算轉換單位後的暫存值。
            UnitEnum targetUT = (UnitEnum)Settings.Default.BW_Unit;
            
            // The record type passed in decides which pair of values the query returns.
            alldata = MainForm._DBObj.Query_Para2Records(Settings.Default.UserNo, this._para, Settings.Default.QueryFromDay, Settings.Default.QueryEndDay);
            if ((alldata != null) && (alldata.Rows.Count > 0))
            {
                for (int i = 0; i < alldata.Rows.Count; i++)
                {
                    covertedPara1Value = 0;
                    Para1 = Convert.ToSingle(alldata.Rows[i]["Para1Value"]);
                    Para2 = Convert.ToSingle(alldata.Rows[i]["Para2Value"]);
                    if (this._para == Para2TypeEnum.Weight)
                    {
                        // Weight records are stored as tenths, so both values are scaled: a stored
                        // 705 becomes 70.5.
                        Para1 = Para1 / 10;
                        Para2 = Para2 / 10;
                    }

                    switch (this._para)
                    {
                        case Para2TypeEnum.SPO2:
                            this._DataList[0].rawData.Add(Para1);
                            this._DataList[1].rawData.Add(Para2);
                            this._DataList[0].meterData.Add(Para1);
                            this._DataList[1].meterData.Add(Para2);
                            break;

                        case Para2TypeEnum.Weight:
                            // If the unit conversion fails, that weight reading is left out of
                            // both weight lists while its BMI is still added, so the two columns
                            // can report different counts.
                            if (UnitConversion.BW_MeterValueToOthers(BWParaTypeEnum.Weight, targetUT, Para1, out covertedPara1Value))
                            {
                                this._DataList[0].rawData.Add(covertedPara1Value);
                                this._DataList[0].meterData.Add(Para1);
                            }
                            this._DataList[1].rawData.Add(Para2);
                            this._DataList[1].meterData.Add(Para2);
                            break;
                    }
                }
            }
        }

        private bool calculate()
        {
            // Acts as a sentinel so that the first reading below it becomes the running minimum.
            const double lowestConstValue = 65535;

            bool rslt = true;
            Para2TableShow item;
            double sd;
            double avg;
            double highest = 0;
            double lowest = lowestConstValue;

            item = new Para2TableShow();
            for (int index = 0; index < this._DataList.Count; index++)
            {
                // Both extremes are reset for each column so one column's values do not carry into
                // the next.
                highest = 0;
                lowest = lowestConstValue;
                item = this._DataList[index];
                item.Count = item.rawData.Count;
                item.AboveTargetCount = 0;
                item.InTargetCount = 0;
                item.BelowTargetCount = 0;

                for (int j = 0; j < item.rawData.Count; j++)
                {
                    if (item.rawData[j] < lowest)
                    {
                        lowest = item.rawData[j];
                    }

                    if (item.rawData[j] > highest)
                    {
                        highest = item.rawData[j];
                    }

                    // Targets are checked against meterData, which holds the reading before unit
                    // conversion. A weight is therefore classified the same way whichever display
                    // unit is chosen.
                    switch (Public_Function.GetPara2TGStatus(this._DataList[index].showType, Convert.ToSingle(item.meterData[j])))
                    {
                        case RangeEnum.High:
                            item.AboveTargetCount++;
                            break;

                        case RangeEnum.InRange:
                            item.InTargetCount++;
                            break;

                        case RangeEnum.Low:
                            item.BelowTargetCount++;
                            break;
                    }
                }

                if (item.rawData.Count > 0)
                {
                    item.SD = 0;
                    item.Avg = 0;
                    item.Highest = highest;
                    item.Lowest = lowest;
                    // Both SD and Avg come from one helper. On failure the loop breaks, which
                    // leaves later columns at their initial zeros and makes CalculateTableData
                    // return false.
                    rslt = Public_Function.getStandardDeviation2(item.rawData, out sd, out avg);
                    if (rslt == true)
                    {
                        item.SD = sd;
                        item.Avg = avg;
                    }
                    else
                    {                        
                        break;
                    }
                }
                else
                {
                    // An empty column is not an error; it reports zeros, and rslt is reset to
                    // true.
                    rslt = true;
                    item.SD = 0;
                    item.Avg = 0;
                    item.Highest = 0;
                    item.Lowest = 0;
                }

                this._DataList[index] = item;
            }

            return rslt;
        }

        private bool ConvertToResultTable()
        {
            bool rslt = true;

            try
            {
                for (int i = 0; i < this._DataList.Count; i++)
                {
                    // Avg and SD round to one decimal away from zero, so 97.25 gives 97.3. Highest
                    // and Lowest use Math.Round on the value times ten, which rounds midpoints to
                    // even, so 97.25 gives 972.5, then 972, then 97.2.
                    this.Para2_Table[1, i + 1] = Math.Round(this._DataList[i].Avg, 1, MidpointRounding.AwayFromZero).ToString();
                    this.Para2_Table[2, i + 1] = (Math.Round(this._DataList[i].Highest * 10) / 10).ToString();
                    this.Para2_Table[3, i + 1] = (Math.Round(this._DataList[i].Lowest * 10) / 10).ToString();
                    this.Para2_Table[4, i + 1] = Math.Round(this._DataList[i].SD, 1, MidpointRounding.AwayFromZero).ToString();
                    // The "D" format writes the integer count with no padding.
                    this.Para2_Table[5, i + 1] = this._DataList[i].Count.ToString("D");
                    // Each target row passes the column's total count and its matching sub-count
                    // to getTargetResult.
                    this.Para2_Table[6, i + 1] = Public_Function.getTargetResult(this._DataList[i].Count, this._DataList[i].AboveTargetCount);
                    this.Para2_Table[7, i + 1] = Public_Function.getTargetResult(this._DataList[i].Count, this._DataList[i].InTargetCount);
                    this.Para2_Table[8, i + 1] = Public_Function.getTargetResult(this._DataList[i].Count, this._DataList[i].BelowTargetCount);
                }
            }
            catch (Exception)
            {
                // Any exception while formatting reports false. Cells written before the exception
                // keep their values.
                rslt = false;
            }

            return rslt;
        }
    }
}
