/*
 * Builds a Windows Forms user control that hosts one chart area named "MP" with three 100%-stacked
 * column series (Low, InRange, High) and a list of twelve slot totals. The parameterised
 * constructors call Init, which sizes the chart, builds the area, series and axis labels, and then
 * creates the empty slots. showChart(list) stores the records, and convertDataToShowList turns
 * them into per-slot fractions. The private showChart then adds one point per slot to each series.
 * setLegend should run before drawing because the tooltips read its three label strings, and
 * changeFilterTag repeats the conversion on the stored records with new tag flags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using NewMSChart.Define;
using NewMSChart.DataDefine;

namespace NewMSChart
{
    public class MPStandardDay : UserControl
    {
        /// <summary>
        /// Only assigned, by the six-argument constructor.
        /// </summary>
        private string _chartTitle;
        private Chart _Chart;
        private Series _MP_InRange;
        private Series _MP_Low;
        private Series _MP_High;
        private ChartArea _caMP;//所選時間段的次數與比例

        private MPSDDayApperence _chartAppr;
        /// <summary>
        /// Source records for the last showChart(list) call; changeFilterTag reuses them, so that
        /// call must have happened first.
        /// </summary>
        private List<MP_SD_Records> _RecList;
        /// <summary>
        /// Always twelve entries after initList, one per two-hour slot; index i covers hours 2i to
        /// 2i+2.
        /// </summary>
        private List<MP_SD_Show> _showList;
        private MPParaTypeEnum _ParaType;

        /// <summary>
        /// Its flags decide which glucose tags are counted; it must be non-null for glucose data
        /// and for changeFilterTag.
        /// </summary>
        private BGFilterTagClass _BGFilterTag;
        private List<BGTagEnum> _FilterTag;
        private HoursEnum _HourType;
        /// <summary>
        /// Label texts from setLegend, used in tooltips and legend items.
        /// </summary>
        private string _sIn;
        private string _sAbouve;
        private string _sBelow;
        /// <summary>
        /// Passed to AxisX.IntervalOffset; with 0 the gridlines fall on whole X values, where the
        /// hour labels sit.
        /// </summary>
        private int _AxisOffsetValue = 0;
        
        /// <summary>
        /// Cleared by convertDataToShowList only when at least one slot has a reading;
        /// showChart(list) sets it back to true first.
        /// </summary>
        private bool _NoData = true;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// During tallying the three amounts are raw counts; after conversion they hold fractions
        /// from 0 to 1, while totalAmount stays a count.
        /// </summary>
        struct MP_SD_Show
        {
            public Int32 totalAmount;
            public decimal inRangeAmount;
            public decimal LowAmount;
            public decimal HighAmount;
        }

        public MPStandardDay()
        {
            InitializeComponent();
            // Sets the UI culture of the whole calling thread, not just this control.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
        }
        public MPStandardDay(MPParaTypeEnum paraType, MPSDDayApperence mChartAppr, HoursEnum mHourType)
        {
            _Chart = new Chart();
            _ParaType = paraType;
            _chartAppr = mChartAppr;
            _HourType = mHourType;
            // Init reads the size from mChartAppr, so the appearance object must be set before
            // this call.
            Init();
        }
        public MPStandardDay(MPParaTypeEnum paraType, string strChartTitle, MPSDDayApperence mChartAppr, BGFilterTagClass mTag, HoursEnum mHourType)
        {
            _Chart = new Chart();
            _ParaType = paraType;
            _chartTitle = strChartTitle;
            _chartAppr = mChartAppr;
            _BGFilterTag = mTag;
            _HourType = mHourType;
            Init();
        }
        public void setLegend(string sAbove, string sIn, string sBelow)
        {
            _sIn = sIn;
            _sAbouve = sAbove;
            _sBelow = sBelow;
        }
        /// <summary>
        /// Rebuilds the filter, clears all three series, then recounts the stored records and
        /// redraws; clearing first is needed because showChart only appends points.
        /// </summary>
        public void changeFilterTag(BGFilterTagClass mTag)
        {
            _BGFilterTag = mTag;
            createFilterTagList();
            _MP_Low.Points.Clear();
            _MP_InRange.Points.Clear();
            _MP_High.Points.Clear();
            convertDataToShowList();
            showChart();
        }
        #region private method
        private void Init()
        {
            // The control and the chart share one size, and the chart is docked at the origin in
            // chartInit.
            this.Width = _chartAppr.chartWidth;
            this.Height = _chartAppr.chartHeight;
            _Chart.Width = this.Width;
            _Chart.Height = this.Height;
            chartInit();
            initList();
        }
        /// <summary>
        /// Order matters: the series name area "MP" before it exists, and the axis label methods
        /// dereference _caMP, so they must follow setChartAreaMP_Fix.
        /// </summary>
        private void chartInit()
        {
            _Chart.ChartAreas.Clear();
            _Chart.Series.Clear();
            _Chart.Titles.Clear();

            setSeries();
            setChartAreaMP_Fix();

            changeAxisXLabel();
            changeAxisYLabel();

            _Chart.Location = new System.Drawing.Point(0, 0);
            this.Controls.Add(_Chart);
        }

        private void setChartAreaMP_Fix()
        {
            _caMP = new ChartArea("MP");
            _Chart.ChartAreas.Add(_caMP);

            // Position values are percentages of the chart, leaving the bottom strip from 93% down
            // for the legend.
            _caMP.Position.X = 1f;
            _caMP.Position.Y = 3f;
            _caMP.Position.Width = System.Convert.ToSingle(96f);
            _caMP.Position.Height = System.Convert.ToSingle(90);

            _caMP.BorderColor = _chartAppr.ChartBorderlineColor;
            _caMP.BackColor = _chartAppr.ChartBackGroundColor;
            _caMP.BorderDashStyle = ChartDashStyle.Solid;
            
            // StackedColumn100 scales every column to 0–100 on Y, so the 50 interval gives
            // gridlines at 0, 50 and 100.
            _caMP.AxisY.Minimum = 0;
            _caMP.AxisY.ScrollBar.Enabled = false;
            _caMP.AxisY.ScaleView.Zoomable = true;
            _caMP.AxisY.ArrowStyle = AxisArrowStyle.None;
            _caMP.AxisY.LabelStyle.Font = _chartAppr.AxisFont;
            _caMP.AxisY.LabelStyle.ForeColor = _chartAppr.AxisColor;
            _caMP.AxisY.LineColor = _chartAppr.ChartBorderlineColor;
            _caMP.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Solid;
            _caMP.AxisY.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _caMP.AxisY.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
            _caMP.AxisY.Interval = 50;

            _caMP.AxisX.Enabled = AxisEnabled.True;
            _caMP.AxisX.ScrollBar.Enabled = false;
            _caMP.AxisX.IsStartedFromZero = false;
            _caMP.AxisX.IntervalOffset = _AxisOffsetValue;
            // X runs from 0 to 14: slot i is drawn at i + 1.5 (1.5 to 12.5), and the hour labels
            // sit on the whole numbers 1 to 13 between columns.
            _caMP.AxisX.Minimum = 0;
            _caMP.AxisX.Maximum = 14;
            _caMP.AxisX.ArrowStyle = AxisArrowStyle.None;
            _caMP.AxisX.LabelStyle.Font = _chartAppr.AxisFont;
            _caMP.AxisX.LabelStyle.ForeColor = _chartAppr.AxisColor;
            _caMP.AxisX.Interval = 1;
            _caMP.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Solid;
            _caMP.AxisX.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _caMP.AxisX.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
            _caMP.AxisX.LineColor = _chartAppr.ChartBorderlineColor;
        }

        /// <summary>
        /// Builds a legend from custom items in the order in-range, below, above. It uses the texts
        /// from setLegend, so that must run first. Any existing legend is replaced, so repeated
        /// calls leave one legend.
        /// </summary>
        private void createLegend()
        {
            Legend lg = new Legend();
            LegendItem liIn = new LegendItem();
            LegendItem liAbove = new LegendItem();
            LegendItem liBelow = new LegendItem();

            liIn.BorderDashStyle = ChartDashStyle.NotSet;
            liIn.Color = _chartAppr.PointInRange;
            liIn.Name = _sIn;

            liAbove.BorderDashStyle = ChartDashStyle.NotSet;
            liAbove.Color = _chartAppr.PointHighRange;
            liAbove.Name = _sAbouve;

            liBelow.BorderDashStyle = ChartDashStyle.NotSet;
            liBelow.Color = _chartAppr.PointLowRange;
            liBelow.Name = _sBelow;

            lg.Position.Auto = false;
            lg.Position.X = 10f;
            lg.Position.Y = 92f;
            lg.Position.Width = 90f;
            lg.Position.Height = 6f;
            lg.LegendStyle = LegendStyle.Row;
            lg.ItemColumnSpacing = 5;
            lg.Alignment = System.Drawing.StringAlignment.Center;
            lg.DockedToChartArea = "MP";
            lg.IsDockedInsideChartArea = false;
            lg.Name = "Legend1";
            lg.Font = _chartAppr.AxisFont;
            lg.ForeColor = _chartAppr.AxisColor;
            lg.BackColor = _chartAppr.ChartBackGroundColor;
            lg.CustomItems.Add(liIn);
            lg.CustomItems.Add(liBelow);
            lg.CustomItems.Add(liAbove);

            if (_Chart.Legends.Count > 0)
                _Chart.Legends.Clear();
            _Chart.Legends.Add(lg);
        }
        /// <summary>
        /// Rebuilds _FilterTag from the flags in a fixed order; the slot count in
        /// convertDataToShowList tests the same flags directly.
        /// </summary>
        private void createFilterTagList()
        {
            if (_FilterTag != null)
                _FilterTag = null;
            _FilterTag = new List<BGTagEnum>();
            if (_BGFilterTag.bGen)
                _FilterTag.Add(BGTagEnum.Gen);
            if (_BGFilterTag.bAC)
                _FilterTag.Add(BGTagEnum.AC);
            if (_BGFilterTag.bPC)
                _FilterTag.Add(BGTagEnum.PC);
            if (_BGFilterTag.bExercise)
                _FilterTag.Add(BGTagEnum.Exercise);
            if (_BGFilterTag.bBedTime)
                _FilterTag.Add(BGTagEnum.BedTime);
            if (_BGFilterTag.bFasting)
                _FilterTag.Add(BGTagEnum.Fasting);
            if (_BGFilterTag.bCarbs)
                _FilterTag.Add(BGTagEnum.Carbs);
            if (_BGFilterTag.bInsulin)
                _FilterTag.Add(BGTagEnum.Insulin);
        }
        /// <summary>
        /// Series are added bottom-to-top as Low, InRange, High, so each stacked column shows low
        /// readings at the base and high readings on top.
        /// </summary>
        private void setSeries()
        {
            //Low
            _MP_Low = new Series("Low");
            _MP_Low.ChartArea = "MP";
            _MP_Low.ChartType = SeriesChartType.StackedColumn100;
            _MP_Low.Color = _chartAppr.PointLowRange;
            _MP_Low.BorderWidth = 1;
            // Hidden from the automatic legend; createLegend supplies custom items instead.
            _MP_Low.IsVisibleInLegend = false;
            _Chart.Series.Add(_MP_Low);
            //InRange
            _MP_InRange = new Series("InRange");
            _MP_InRange.ChartArea = "MP";
            _MP_InRange.ChartType = SeriesChartType.StackedColumn100;
            _MP_InRange.BorderWidth = 1;
            _MP_InRange.Color = _chartAppr.PointInRange;
            _MP_InRange.IsVisibleInLegend = false;
            _Chart.Series.Add(_MP_InRange);
            //High
            _MP_High = new Series("High");
            _MP_High.ChartArea = "MP";
            _MP_High.ChartType = SeriesChartType.StackedColumn100;
            _MP_High.BorderWidth = 1;
            _MP_High.Color = _chartAppr.PointHighRange;
            _MP_High.IsVisibleInLegend = false;
            _Chart.Series.Add(_MP_High);
            //共同設定
            _Chart.Series["Low"]["PointWidth"] = "0.3";
            _Chart.Series["InRange"]["PointWidth"] = "0.3";
            _Chart.Series["High"]["PointWidth"] = "0.3";
        }

        private void changeAxisYLabel()
        {
            _caMP.AxisY.CustomLabels.Clear();
            // A custom label is centred on its range, so 0–1, 49–50 and 99–100 put the text next
            // to the 0, 50 and 100 gridlines.
            _caMP.AxisY.CustomLabels.Add(0, 1, "0%");
            _caMP.AxisY.CustomLabels.Add(49, 50, "50%");
            _caMP.AxisY.CustomLabels.Add(99, 100, "100%");
        }
        /// <summary>
        /// Adds thirteen boundary labels on X = 1..13. Each spans i+0.5 to i+1.5, so it centres on
        /// i+1, the line before slot i's column at i+1.5.
        /// </summary>
        private void changeAxisXLabel()
        {
            _caMP.AxisX.CustomLabels.Clear();
            if (_HourType == HoursEnum.H24)
            {
                for (int i = 0; i <= 12; i++)
                {
                    // For 24-hour mode, i = 12 gives "24" at X = 13, the end of the last slot.
                    _caMP.AxisX.CustomLabels.Add(i + 0.5, i + 1.5, (i * 2).ToString("00"));
                }
            }
            else
            {
                // In 12-hour mode, i = 1..5 label 02–10 in the morning and i = 6 is noon. i =
                // 7..12 give (i-6)*2, so i = 12 shows "12" for the closing midnight.
                _caMP.AxisX.CustomLabels.Add(0.5, 1.5, "12am");
                for (int i = 1; i <= 12; i++)
                {
                    if (i == 6)
                        _caMP.AxisX.CustomLabels.Add(i + 0.5, i + 1.5, "12pm");
                    else if (i < 6)
                        _caMP.AxisX.CustomLabels.Add(i + 0.5, i + 1.5, (i * 2).ToString("00"));
                    else
                        _caMP.AxisX.CustomLabels.Add(i + 0.5, i + 1.5, ((i - 6) * 2).ToString("00"));
                }
            }
        }
        #endregion

        #region show chart
        /// <summary>
        /// With MPParaTypeEnum.NaN the records are ignored and _NoData stays true, so only zero
        /// points are drawn.
        /// </summary>
        public void showChart(List<MP_SD_Records> mRecList)
        {
            _NoData = true;
            if (_ParaType != MPParaTypeEnum.NaN)
            {
                _RecList = mRecList;
                convertDataToShowList();
            }
            // Points from an earlier call are removed before redrawing.
            _MP_Low.Points.Clear();
            _MP_InRange.Points.Clear();
            _MP_High.Points.Clear();
            createLegend();
            showChart();
        }
        #endregion
        /// <summary>
        /// Renders a PNG, reloads it and scales it to 800 pixels wide, keeping the aspect ratio.
        /// For example, 400×300 gives a ratio of 2 and an 800×600 bitmap. The returned stream is
        /// left at its end after Save, so a reader must seek to 0 first.
        /// </summary>
        public MemoryStream getImage()
        {
            MemoryStream ms = new MemoryStream();
            _Chart.SaveImage(ms, ChartImageFormat.Png);
            ms.Position = 0;

            System.Drawing.Image image1 = System.Drawing.Image.FromStream(ms);
            System.Drawing.Imaging.ImageFormat format = image1.RawFormat;
            float newWidth = 800;
            float scaleRatio = newWidth / image1.Width;
            float newHeight = scaleRatio * image1.Height;

            var bmp = new System.Drawing.Bitmap(image1, Convert.ToInt32(newWidth), Convert.ToInt32(newHeight));
            MemoryStream ret = new MemoryStream();

            bmp.Save(ret, System.Drawing.Imaging.ImageFormat.Png);
            bmp.Dispose();
            image1.Dispose();
            return ret;
        }
        public byte[] getChartByteArray()
        {
            MemoryStream ms = new MemoryStream();
            // ToArray copies the whole buffer whatever the stream position, so no rewind is needed
            // here.
            _Chart.SaveImage(ms, ChartImageFormat.Emf);
            return ms.ToArray();
        }

        #region calculate daily standard deviation
        private void initList()
        {
            _showList = new List<MP_SD_Show>();
            resetList();
        }
        /// <summary>
        /// Clears and re-adds twelve zeroed slots so that slot indexes 0–11 are always valid before
        /// tallying.
        /// </summary>
        private void resetList()
        {
            _showList.Clear();
            MP_SD_Show mss;
            for (int i = 0; i < 12; i++)
            {
                mss = new MP_SD_Show();
                mss.totalAmount = 0;
                mss.inRangeAmount = 0;
                mss.LowAmount = 0;
                mss.HighAmount = 0;
                _showList.Add(mss);
            }
        }
        /// <summary>
        /// Counts matching records per slot, then turns the counts into fractions.
        /// </summary>
        private void convertDataToShowList()
        {
            resetList();
            Int16 time;
            MP_SD_Show mss;
            bool bInFilter;
            for (int i = 0; i < _RecList.Count; i++)
            {
                bInFilter = false;
                // The first two characters of mTime must be the hour 00–23. For "13:45", 13/2 =
                // 6.5 floors to slot 6 (12–14); an hour of 24 or more would index past the twelve
                // slots. A shorter string throws.
                time = System.Convert.ToInt16(Math.Floor(System.Convert.ToDecimal(_RecList[i].mTime.Substring(0, 2)) / 2));
                if (_ParaType == MPParaTypeEnum.Glucose)
                {
                    // For glucose, a record counts only if its tag's flag is set; other parameter
                    // types count every record.
                    if ((_BGFilterTag.bGen && _RecList[i].bgTag == BGTagEnum.Gen) ||
                        (_BGFilterTag.bAC && _RecList[i].bgTag == BGTagEnum.AC) ||
                        (_BGFilterTag.bPC && _RecList[i].bgTag == BGTagEnum.PC) ||
                        (_BGFilterTag.bExercise && _RecList[i].bgTag == BGTagEnum.Exercise) ||
                        (_BGFilterTag.bFasting && _RecList[i].bgTag == BGTagEnum.Fasting) ||
                        (_BGFilterTag.bBedTime && _RecList[i].bgTag == BGTagEnum.BedTime) ||
                        (_BGFilterTag.bCarbs && _RecList[i].bgTag == BGTagEnum.Carbs) ||
                        (_BGFilterTag.bInsulin && _RecList[i].bgTag == BGTagEnum.Insulin))
                        bInFilter = true;
                }
                else
                    bInFilter = true;
                if (bInFilter)
                {
                    // The struct is copied out of the list, changed and written back; changing the
                    // copy alone would not update the list.
                    mss = _showList[time];
                    mss.totalAmount++;
                    // A status other than the three listed still raises totalAmount, so it later
                    // falls into the in-range share.
                    switch (_RecList[i].mTGStatus)
                    {
                        case RangeEnum.InRange:
                            mss.inRangeAmount = mss.inRangeAmount + 1;
                            break;
                        case RangeEnum.Low:
                            mss.LowAmount = mss.LowAmount + 1;
                            break;
                        case RangeEnum.High:
                            mss.HighAmount = mss.HighAmount + 1;
                            break;
                    }
                    _showList[time] = mss;
                }
            }

            for (int i = 0; i < _showList.Count; i++)
            {
                mss = _showList[i];
                if (mss.totalAmount > 0)
                {
                    // Worked example with 1 low, 1 high and 1 in range out of 3: Low = 0.33, High
                    // = 0.33, and in-range becomes 1 − 0.66 = 0.34. Deriving in-range as the
                    // remainder keeps the three shares summing to exactly 1.
                    mss.LowAmount = Math.Round(Convert.ToDecimal(mss.LowAmount / mss.totalAmount), 2);
                    mss.HighAmount = Math.Round(Convert.ToDecimal(mss.HighAmount / mss.totalAmount), 2);
                    mss.inRangeAmount = 1 - mss.LowAmount - mss.HighAmount;
                    // Any slot with readings marks the whole chart as having data.
                    _NoData = false;
                }
                _showList[i] = mss;
            }
        }
        private void showChart()
        {
            DataPoint dpLow;
            DataPoint dpInRange;
            DataPoint dpHigh;
            string sTooltip;
            string sTime;
            double time;
            // Twelve zero points at X = 0 are added to every series, and no tooltips are set.
            if (_NoData)//No data in time range, need to show "No Data" on tooltips
            {
                for (int i = 0; i < _showList.Count; i++)
                {
                    _MP_Low.Points.AddXY(0, 0);
                    _MP_InRange.Points.AddXY(0, 0);
                    _MP_High.Points.AddXY(0, 0);
                }
            }
            else
            {
                for (int i = 0; i < _showList.Count; i++)
                {
                    // Slot i is centred at i + 1.5, between the boundary labels at i+1 and i+2.
                    time = System.Convert.ToDouble(i + 1.5f);
                    if (_showList[i].totalAmount > 0)
                    {
                        sTime = string.Empty;
                        if (_HourType == HoursEnum.H24)
                            sTime = (i * 2).ToString() + " ~ " + ((i + 1) * 2).ToString();
                        else
                        {
                            // 12-hour tooltip ranges: i = 6 gives "0 ~ 2 pm" and i = 7 gives "2 ~
                            // 4 pm".
                            if (i < 6)
                                sTime = (i * 2).ToString() + " ~ " + ((i + 1) * 2).ToString() + " am";
                            else
                                sTime = ((i - 6) * 2).ToString() + " ~ " + ((i - 5) * 2).ToString() + " pm";
                        }
                        dpLow = new DataPoint(time, Convert.ToDouble(_showList[i].LowAmount));
                        dpInRange = new DataPoint(time, Convert.ToDouble(_showList[i].inRangeAmount));
                        dpHigh = new DataPoint(time, Convert.ToDouble(_showList[i].HighAmount));
                        // P0 formats a fraction as a whole percentage, so 0.34 shows as 34.
                        sTooltip = sTime + System.Environment.NewLine +   //时间段
                                    _sAbouve + ":" + _showList[i].HighAmount.ToString("P0") + System.Environment.NewLine +    //高于标准的次数与比例
                                    _sIn + ":" + _showList[i].inRangeAmount.ToString("P0") + System.Environment.NewLine +     //标准内的次数与比例
                                    _sBelow + ":" + _showList[i].LowAmount.ToString("P0");   //低于标准的次数与比例

                        // All three segments share one tooltip, so hovering anywhere on a column
                        // shows the full breakdown.
                        dpLow.ToolTip = sTooltip;
                        dpInRange.ToolTip = sTooltip;
                        dpHigh.ToolTip = sTooltip;
                        _MP_Low.Points.Add(dpLow);
                        _MP_InRange.Points.Add(dpInRange);
                        _MP_High.Points.Add(dpHigh);
                    }
                    else
                    {
                        // Empty slots still get zero-valued points, so every series keeps twelve
                        // points at the same X positions.
                        dpLow = new DataPoint(time, 0);
                        dpInRange = new DataPoint(time, 0);
                        dpHigh = new DataPoint(time, 0);
                        _MP_Low.Points.Add(dpLow);
                        _MP_InRange.Points.Add(dpInRange);
                        _MP_High.Points.Add(dpHigh);
                    }
                }
                // Redraw is requested only in the branch with data.
                _Chart.Invalidate();
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Turns off automatic scaling so the pixel sizes from the appearance object are kept, and
        /// enables double buffering to reduce flicker.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.DoubleBuffered = true;
            this.Name = "MPStandardDay";
            this.ResumeLayout(false);
        }
    }
}
