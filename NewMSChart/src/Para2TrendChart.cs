/*
 * Draws two stacked point charts over one set of date buckets and exports them as a scaled PNG
 * stream or EMF bytes. The constructor builds the chart, both point series and fixed area heights.
 * setDatePeriod picks the bucket length and slots per bucket, builds the bucket list and adds both
 * areas. It must run before setData, which reads that list. setData derives each Y range from the
 * largest readings, clips high readings, files records into buckets, shades target ranges, adds
 * coloured points with tooltips and sets the axis ranges. SetTarget and setUnit only store values
 * that the next setData uses.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;
using System.Drawing.Imaging;

using NewMSChart.Define;
using NewMSChart.DataDefine;

namespace NewMSChart
{
    public class Para2TrendChart : UserControl
    {
        /// <summary>
        /// These names tie each series to its chart area. setSeries binds the series by name, and
        /// setChartArea_Fix aligns the lower area to the upper one through the first name.
        /// </summary>
        const string _sPara1Name = "Para1";
        const string _sPara2Name = "Para2";

        /// <summary>
        /// Number of X slots one date bucket occupies. decideAxisXInterval resets it to 6, 7 or 8,
        /// and bucket i starts at slot i times this value.
        /// </summary>
        int MaxIntervalCount = 6;
        /// <summary>
        /// Heights of the two chart areas in percent of the chart, fixed once by
        /// CalculateChartAreaHeight; _AxisY_Para2 is the top of the lower area in the same units.
        /// </summary>
        int _Para1TrendHeight;
        int _Para2TrendHeight;
        int _AxisY_Para2;
        /// <summary>
        /// Added to every point's X and used as the top axis IntervalOffset, so points and
        /// gridlines shift by the same two slots.
        /// </summary>
        int _AxisOffsetValue = 2;
        /// <summary>
        /// Recomputed by processPara2Data as the bucket count times MaxIntervalCount, plus one.
        /// </summary>
        int AxisX_Maximum = 0;
        /// <summary>
        /// Set by calculateChartY_Max_Rank: each Maximum is the highest value drawn unclipped, and
        /// each Rank is that axis's Y gridline step.
        /// </summary>
        int AxisY_Para1_Maximum = 0;
        int AxisY_Para2_Maximum = 0;
        float AxisY_Para1_Rank = 0;
        float AxisY_Para2_Rank = 0;
       
        /// <summary>
        /// Top of the upper chart area in percent of the chart height.
        /// </summary>
        int _ChartStartY = 5;
        /// <summary>
        /// Running maxima of the readings. Only setDatePeriod resets them, so across several
        /// setData calls without a new period they can only grow.
        /// </summary>
        float _maxPara1 = 0;
        float _maxPara2 = 0;

        private UnitEnum _Para1Unit;
        private UnitEnum _Para2Unit;
        private string _sPara1Unit;
        private string _sPara2Unit;

        private Para2TypeEnum _Para1;
        private Para2TypeEnum _Para2;

        /// <summary>
        /// MP Chart
        /// </summary>
        private Chart _Chart;
        /// <summary>
        /// 圖形外觀
        /// </summary>
        private ChartApperance _chartAppr;
        /// <summary>
        /// MP data List
        /// </summary>
        private List<Paras2Records> _DataList;
        /// <summary>
        /// 日期區間List
        /// </summary>
        private List<Paras2DateInterval> _DateIntervalList;
        private MPTrendAxisXEnum _AxisXInterval;
        /// <summary>
        /// 起訖日相差日數
        /// </summary>
        private int _iDayInterval;
        /// <summary>
        /// Hours covered by one X slot, computed in decideAxisXInterval.
        /// </summary>
        private int _iIntervalHour;
        private DateTime _FromDate;
        private DateTime _EndDate;
        private DatePeriedEnum _datePeriod;

        private Series _Para1Series;
        private Series _Para2Series;
        private ChartArea _caPara1;
        private ChartArea _caPara2;
        /// <summary>
        /// 目標範圍
        /// </summary>
        private List<Para2TargetRangeStructure> _TG;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Para2 Trend Chart
        /// </summary>
        public Para2TrendChart(ChartApperance mChartAppr, Para2TypeEnum mPara1, UnitEnum Para1Unit, string sPara1Unit, Para2TypeEnum mPara2, UnitEnum Para2Unit, string sPara2Unit)
        {
            // InitializeComponent applies the designer size first, and chartInit then overrides it
            // with the appearance size. The area heights are fixed here once, since _ChartStartY
            // never changes.
            InitializeComponent();
            _chartAppr = mChartAppr;
            _Para1 = mPara1;
            _Para2 = mPara2;
            _Para1Unit = Para1Unit;
            _Para2Unit = Para2Unit;
            _sPara1Unit = sPara1Unit;
            _sPara2Unit = sPara2Unit;

            _Chart = new Chart();

            chartInit();
            CalculateChartAreaHeight();
        }

        /// <summary>
        /// set UnitEnum
        /// </summary>
        public void setUnit(UnitEnum Para1Unit, string sPara1Unit, UnitEnum Para2Unit, string sPara2Unit)
        {
            // Only stores the units. They take effect at the next setData, which uses them to pick
            // the weight axis range and to label the tooltips.
            _Para1Unit = Para1Unit;
            _Para2Unit = Para2Unit;
            _sPara1Unit = sPara1Unit;
            _sPara2Unit = sPara2Unit;
        }

        /// <summary>
        /// 設定目標範圍
        /// </summary>
        public void SetTarget(List<Para2TargetRangeStructure> mTG)
        {
            // The list is stored as given. The next setData draws strips from it; a null or empty
            // list makes setData clear both chart areas' strips instead.
            _TG = mTG;
        }

        /// <summary>
        /// 設定時間區間
        /// </summary>
        public void setDatePeriod(DatePeriedEnum mDatePeried, DateTime mFromDate, DateTime mEndDate)
        {
            // Resetting the maxima lets the new period's data pick a smaller Y range. The slot
            // count and bucket length must be known before the buckets are built, and the areas
            // are added last.
            _maxPara1 = 0;
            _maxPara2 = 0;
            _datePeriod = mDatePeried;
            _FromDate = mFromDate;
            _EndDate = mEndDate;
            decideAxisXInterval();
            createDateIntervalList();
            setChartArea_Fix();
        }

        /// <summary>
        /// 設定CS&SPO2 Data
        /// </summary>
        public void setData(List<Paras2Records> myData)
        {
            // A null argument keeps the previous list. The ranges must exist before
            // processPara2Data clips values against them, and setChartArea_Dynamic applies them
            // last. This method reads _DateIntervalList even without data, so setDatePeriod has to
            // run first.
            if (myData != null)
                _DataList = myData;
            calculateChartY_Max_Rank();
            processPara2Data();
            if (_TG!=null && _TG.Count > 0)
                ShowTargetRange();
            else
            {
                _Chart.ChartAreas[0].AxisY.StripLines.Clear();
                _caPara2.AxisY.StripLines.Clear();
            }
            showPoint();
            setChartArea_Dynamic();
        }

        /// <summary>
        /// 用已知值強制秀出
        /// </summary>
        public void setAxisYTitle(List<Para2TitleStructure> YAxisTitle) 
        {
            // Removes every existing title and then adds one per entry, so the list replaces all
            // earlier titles.
            _Chart.Titles.Clear();
            for (int i = 0; i < YAxisTitle.Count; i++)
                setTitle(YAxisTitle[i]);
        }

        /// <summary>
        /// Titles are docked right at X 5 percent. With the default heights, the upper parameter's
        /// title sits at Y 47 (62 minus 15) and the lower one's at Y 85, both in percent. Any other
        /// parameter type keeps the default Y.
        /// </summary>
        private void setTitle(Para2TitleStructure mTitle)
        {
            Title Title = new Title(mTitle.Title);
            Title.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
            Title.Docking = Docking.Right;
            Title.TextOrientation = TextOrientation.Horizontal;
            Title.Font = _chartAppr.AxisFont;
            Title.ForeColor = _chartAppr.AxisColor;
            Title.Position.Auto = false;
            Title.Position.X = 5;
            switch (mTitle.Para)
            {
                case NewMSChart.DataDefine.Para2TypeEnum.SPO2:
                case NewMSChart.DataDefine.Para2TypeEnum.Weight:
                    Title.Position.Y = _AxisY_Para2 - 15;
                    break;
                case NewMSChart.DataDefine.Para2TypeEnum.HR:
                case NewMSChart.DataDefine.Para2TypeEnum.BMI:
                    Title.Position.Y = 85;
                    break;
            }
           
            _Chart.Titles.Add(Title);
        }

        /// <summary>
        /// 取得Chart Image
        /// </summary>
        public MemoryStream getImage()
        {
            // Renders the chart to PNG, then redraws it 800 pixels wide with the aspect ratio
            // kept. For example, a 1000 by 500 chart becomes 800 by 400. imageWidth is a float, so
            // the ratio is not truncated by integer division.
            MemoryStream _mm1 = new MemoryStream();
            _Chart.SaveImage(_mm1, ChartImageFormat.Png);
            _mm1.Position = 0;
            Image sim1 = Image.FromStream(_mm1);
            System.Drawing.Imaging.ImageFormat format = sim1.RawFormat;

            float imageWidth = 800;
            float imageHeight = imageWidth / sim1.Width * sim1.Height;
            Bitmap bmp = new Bitmap(sim1, Convert.ToInt32(imageWidth), Convert.ToInt32(imageHeight));
            MemoryStream _newmm = new MemoryStream();
            bmp.Save(_newmm, ImageFormat.Png);
            bmp.Dispose();
            sim1.Dispose();

            return _newmm;
        }

        /// <summary>
        /// 取得Chart Microsoft Enhanced Metafile(EMF) Byte Array
        /// </summary>
        public byte[] getChartByteArray()
        {
            // EMF keeps the drawing as vectors at the chart's own size; no scaling is applied
            // here.
            MemoryStream _mm = new MemoryStream();
            _Chart.SaveImage(_mm, ChartImageFormat.Emf);

            return _mm.ToArray();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void chartInit()
        {
            // Clearing first makes this start from an empty chart. The areas are only created
            // here; setChartArea_Fix adds them to the chart.
            _Chart.ChartAreas.Clear();
            _Chart.Series.Clear();
            _Chart.Titles.Clear();

            _caPara1 = new ChartArea(_sPara1Name);
            _caPara2 = new ChartArea(_sPara2Name);

            setSeries();

            // The control and the chart take the same size from the appearance settings, and the
            // chart sits at the control's origin.
            this.Width = _chartAppr.chartWidth;
            this.Height = _chartAppr.chartHeight;

            _Chart.Width = _chartAppr.chartWidth;
            _Chart.Height = _chartAppr.chartHeight;

            _Chart.BorderSkin.PageColor = _chartAppr.ChartBorderSkinPageColor;
            _Chart.BorderlineColor = _chartAppr.ChartBorderlineColor;
            _Chart.Location = new System.Drawing.Point(0, 0);
            this.Controls.Add(_Chart);
        }

        /// <summary>
        /// set Series
        /// </summary>
        private void setSeries()
        {
            // Both series are point charts with 8-pixel circles. Each is bound to its area by
            // name, so the names must match the areas created in chartInit.
            _Para1Series = new Series("Para1Series");
            _Para1Series.ChartArea = _sPara1Name;
            _Para1Series.ChartType = SeriesChartType.Point;
            _Para1Series.MarkerStyle = MarkerStyle.Circle;
            _Para1Series.MarkerSize = 8;
            _Chart.Series.Add(_Para1Series);

            _Para2Series = new Series("Para2Series");
            _Para2Series.ChartArea = _sPara2Name;
            _Para2Series.ChartType = SeriesChartType.Point;
            _Para2Series.MarkerStyle = MarkerStyle.Circle;
            _Para2Series.MarkerSize = 8;
            _Chart.Series.Add(_Para2Series);
        }

        /// <summary>
        /// 顯示目標範圍
        /// </summary>
        private void ShowTargetRange()
        { 
            // One strip per area is reused. Each matching entry clears that area's strips and adds
            // the strip again, so when several entries share an area the last one wins. A strip
            // starts at Lo and is Hi minus Lo wide; for example, Lo 60 and Hi 80 shades 60 to 80.
            StripLine slPara1 = new StripLine();
            StripLine slPara2 = new StripLine();

            for (int i = 0; i < _TG.Count; i++)
            {
                // SPO2 and Weight entries shade the upper area, and HR and BMI entries shade the
                // lower one; other types are skipped.
                switch (_TG[i].Para)
                { 
                    case  NewMSChart.DataDefine.Para2TypeEnum.SPO2:
                    case NewMSChart.DataDefine.Para2TypeEnum.Weight:
                        slPara1.IntervalOffset = Convert.ToDouble(_TG[i].Lo);
                        slPara1.StripWidth = Convert.ToDouble(_TG[i].Hi - _TG[i].Lo);
                        slPara1.BackColor = _chartAppr.TargetRangeColor;
                        _caPara1.AxisY.StripLines.Clear();
                        _caPara1.AxisY.StripLines.Add(slPara1);
                        break;
                    case NewMSChart.DataDefine.Para2TypeEnum.HR:
                    case NewMSChart.DataDefine.Para2TypeEnum.BMI:
                        slPara2.IntervalOffset = Convert.ToDouble(_TG[i].Lo);
                        slPara2.StripWidth = Convert.ToDouble(_TG[i].Hi - _TG[i].Lo);
                        slPara2.BackColor = _chartAppr.TargetRangeColor;
                        _caPara2.AxisY.StripLines.Clear();
                        _caPara2.AxisY.StripLines.Add(slPara2);
                        break;   
                }
            }


        }

        /// <summary>
        /// 整理CS/SPO2 Data
        /// 超出Chart範圍之值將被修正為AxisY_Maximum+(Ritio/4)
        /// </summary>
        private void processPara2Data()
        {
            // In the first pass, a reading above its axis maximum is drawn at the maximum plus a
            // quarter step. For example, 300 kg with maximum 250 and step 40 is drawn at 260,
            // above the top gridline but below the axis top of 270 set later. The real value is
            // kept for the tooltip.
            float _ComparePara1, _ComparePara2;
            if (_DataList != null)
            {
                for (int i = 0; i < _DataList.Count; i++)
                {
                    _ComparePara1 = _DataList[i].Para1Value;
                    _ComparePara2 = _DataList[i].Para2Value;

                    if (_ComparePara1 <= AxisY_Para1_Maximum)
                        _DataList[i].Para1ShowValue = _ComparePara1;
                    else
                        _DataList[i].Para1ShowValue = AxisY_Para1_Maximum + AxisY_Para1_Rank / 4;

                    if (_ComparePara2 <= AxisY_Para2_Maximum)
                        _DataList[i].Para2ShowValue = _ComparePara2;
                    else
                        _DataList[i].Para2ShowValue = AxisY_Para2_Maximum + AxisY_Para2_Rank / 4;
                }

                for (int j = 0; j < _DateIntervalList.Count; j++)
                    _DateIntervalList[j].recList.Clear();

                //將資料依據時間區間分類
                for (int i = 0; i < _DataList.Count; i++)
                {
                    // Each record goes into the first bucket that starts at or before its date and
                    // whose next bucket starts after it; only dates are compared, not times. A
                    // record that fits no earlier bucket, including one dated before the first
                    // bucket, lands in the last bucket.
                    for (int j = 0; j < _DateIntervalList.Count; j++)
                    {
                        if (j == (_DateIntervalList.Count - 1))
                        {
                            _DateIntervalList[j].recList.Add(_DataList[i]);
                            break;
                        }

                        if (CommonFunction.convertDBDataStringToDate(_DataList[i].Date) >= CommonFunction.convertStringToDate(_DateIntervalList[j].Date, _chartAppr.DateTimeFormat) && CommonFunction.convertDBDataStringToDate(_DataList[i].Date) < CommonFunction.convertStringToDate(_DateIntervalList[j + 1].Date, _chartAppr.DateTimeFormat))
                        {
                            _DateIntervalList[j].recList.Add(_DataList[i]);
                            break;
                        }
                    }
                }       
            }
            // This runs even with no data, leaving one slot past the last bucket. For example, 8
            // buckets of 6 slots give 49.
            AxisX_Maximum = _DateIntervalList.Count * MaxIntervalCount + 1;
        }

        /// <summary>
        /// 處理Chart seris point 
        /// </summary>
        private void showPoint()
        {
            DataPoint Para1_Point;
            DataPoint Para2_Point;
            DateTime _RecDate;
            DateTime _RecTimeStartDate;
            TimeSpan _SpanTime;
            int iAxisX;
            int iOffset = 0;
            int i;
            string _Para1Value;
            string _Para2Value;

            float _pointValue;
            string _sDate;
            string _sTime;

            _Para1Series.Points.Clear();
            _Para2Series.Points.Clear();
            _Chart.ChartAreas[0].AxisX2.CustomLabels.Clear();

            // With data, each bucket's points stay inside its own run of MaxIntervalCount slots.
            // Every bucket gets a top-axis label spanning those slots, whether or not it holds
            // records.
            if (_DataList != null  && _DataList.Count>0)
            {
                for (i = 0; i < _DateIntervalList.Count; i++)
                {
                    //每一個片段做offset，確保點與標題呈一對一關係
                    iOffset = i * MaxIntervalCount;
                    for (int j = 0; j < _DateIntervalList[i].recList.Count; j++)
                    {
                        //用紀錄時間去減去資料區間的開始時間得到點的顯示位置
                        _RecTimeStartDate = CommonFunction.convertStringToDate(_DateIntervalList[i].Date, _chartAppr.DateTimeFormat);
                        _RecDate = CommonFunction.convertDBStringToDateTime(_DateIntervalList[i].recList[j].Date, _DateIntervalList[i].recList[j].Time);
                        _SpanTime = _RecDate - _RecTimeStartDate;
                        // Whole hours since the bucket start; minutes are dropped.
                        _pointValue = Convert.ToSingle(_SpanTime.Days * 24 + _SpanTime.Hours);

                        // The slot is the bucket offset plus the whole slots elapsed plus 2. For
                        // example, when _iDayInterval is 1 and MaxIntervalCount is 6,
                        // _iIntervalHour is 4, so a 09:00 reading in bucket 2 lands at 12 + 2 + 2
                        // = 16.
                        iAxisX = iOffset + Convert.ToInt16(Math.Floor(_pointValue / (float)_iIntervalHour)) + _AxisOffsetValue;
                        _sDate = CommonFunction.convertDBDateToShowingString(_DateIntervalList[i].recList[j].Date, _chartAppr.DateTimeFormat);
                        _sTime = CommonFunction.convertDBTimeToShowingString(_DateIntervalList[i].recList[j].Time, _chartAppr.HourType);
                        Para1_Point = new DataPoint(iAxisX, _DateIntervalList[i].recList[j].Para1ShowValue);
                        Para2_Point = new DataPoint(iAxisX, _DateIntervalList[i].recList[j].Para2ShowValue);
                        // When the upper parameter is Weight, both tooltip values get one decimal;
                        // otherwise default number formatting is used.
                        switch (_Para1)
                        {
                            case Para2TypeEnum.Weight:
                                _Para1Value = _DateIntervalList[i].recList[j].Para1Value.ToString("0.0");
                                _Para2Value = _DateIntervalList[i].recList[j].Para2Value.ToString("0.0");
                                break;
                            default:
                                _Para1Value = _DateIntervalList[i].recList[j].Para1Value.ToString();
                                _Para2Value = _DateIntervalList[i].recList[j].Para2Value.ToString();
                                break;

                        }
                        Para1_Point.ToolTip = _sDate + " " + _sTime + Environment.NewLine + _Para1Value + " " + _sPara1Unit;
                        Para2_Point.ToolTip = _sDate + " " + _sTime + Environment.NewLine + _Para2Value + " " + _sPara2Unit;
                        setPointColor(ref Para1_Point, _DateIntervalList[i].recList[j].Para1Status);
                        setPointColor(ref Para2_Point, _DateIntervalList[i].recList[j].Para2Status);
                        _Para1Series.Points.Add(Para1_Point);
                        _Para2Series.Points.Add(Para2_Point);
                    }
                    // Labels are added only to the top axis of the first chart area.
                    _Chart.ChartAreas[0].AxisX2.CustomLabels.Add(Convert.ToDouble(iOffset), Convert.ToDouble(iOffset + MaxIntervalCount), _DateIntervalList[i].Date, 0, LabelMarkStyle.SideMark);
                }
            }
            else
            {
                //當資料等於0時，把資料區間秀到比較好的位置
                for (i = 0; i < _DateIntervalList.Count; i++) 
                {
                    // With no data, the labels shift one slot left. One point with marker size 0
                    // is added at each axis maximum, so each area still has a point to lay its
                    // axes out against.
                    iOffset = i * MaxIntervalCount - 1;
                    _Chart.ChartAreas[0].AxisX2.CustomLabels.Add(Convert.ToDouble(iOffset), Convert.ToDouble(iOffset + MaxIntervalCount), _DateIntervalList[i].Date, 0, LabelMarkStyle.SideMark);
                }
                Para1_Point = new DataPoint(1, AxisY_Para1_Maximum);
                Para1_Point.MarkerSize = 0;
                _Para1Series.Points.Add(Para1_Point);
                Para2_Point = new DataPoint(1, AxisY_Para2_Maximum);
                Para2_Point.MarkerSize = 0;
                _Para2Series.Points.Add(Para2_Point);
            }
        }

        /// <summary>
        /// 依據紀錄設定Chart point顏色
        /// </summary>
        private void setPointColor(ref DataPoint mPoint, RangeEnum mRange)
        {
            // Any status other than these three leaves the series' default colour.
            switch (mRange)
            {
                case RangeEnum.InRange:
                    mPoint.Color = _chartAppr.PointInRange;
                    break;
                case RangeEnum.High:
                    mPoint.Color = _chartAppr.PointHighRange;
                    break;
                case RangeEnum.Low:
                    mPoint.Color = _chartAppr.PointLowRange;
                    break;
            }
        }

        /// <summary>
        /// 設定固定Chart Area
        /// </summary>
        private void setChartArea_Fix()
        {
            // Positions are percentages of the chart: both areas start 8 from the left and are 87
            // wide, the upper one at _ChartStartY and the lower one at _AxisY_Para2. The
            // AxisX_Maximum used here comes from the last setData (0 at first), and
            // setChartArea_Dynamic sets it again.
            if (!_Chart.ChartAreas.Contains(_caPara1))
                _Chart.ChartAreas.Add(_caPara1);
            _caPara1.BorderColor = _chartAppr.ChartBorderlineColor;
            _caPara1.BackColor = _chartAppr.ChartBackGroundColor;
            _caPara1.BorderDashStyle = ChartDashStyle.Solid;
            _caPara1.Position.Auto = false;
            _caPara1.Position.X = (float)8.0;
            _caPara1.Position.Y = _ChartStartY;
            _caPara1.Position.Width = (float)87.0;

            _caPara1.AxisY.Minimum = 0;     //最小起始值為0
            _caPara1.AxisY.ScrollBar.Enabled = false;
            _caPara1.AxisY.ScaleView.Zoomable = true;
            _caPara1.AxisY.ArrowStyle = AxisArrowStyle.None;
            _caPara1.AxisY.LabelStyle.Format = "####0.#";
            _caPara1.AxisY.LabelStyle.Font = _chartAppr.AxisFont;
            _caPara1.AxisY.LabelStyle.ForeColor = _chartAppr.AxisColor;
            _caPara1.AxisY.LineColor = _chartAppr.ChartBorderlineColor;
            _caPara1.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            _caPara1.AxisY.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _caPara1.AxisY.MajorTickMark.TickMarkStyle = TickMarkStyle.None;

            // The bottom X axis is hidden, and the top one carries the date labels and gridlines.
            // Its IntervalOffset matches the 2 added to each point's X.
            _caPara1.AxisX.Enabled = AxisEnabled.False;
            _caPara1.AxisX2.Enabled = AxisEnabled.True;
            _caPara1.AxisX.Minimum = 0;

            _caPara1.AxisX.Maximum = AxisX_Maximum;
            _caPara1.AxisX2.Minimum = 0;
            _caPara1.AxisX2.Maximum = AxisX_Maximum;
            _caPara1.AxisX2.ScrollBar.Enabled = false;
            _caPara1.AxisX2.IsStartedFromZero = false;
            _caPara1.AxisX2.IntervalOffset = _AxisOffsetValue;
            _caPara1.AxisX2.ArrowStyle = AxisArrowStyle.None;
            _caPara1.AxisX2.LabelStyle.Font = _chartAppr.AxisFont;
            _caPara1.AxisX2.LabelStyle.ForeColor = _chartAppr.AxisColor;
            _caPara1.AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            _caPara1.AxisX2.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _caPara1.AxisX2.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
            _caPara1.AxisX2.LineColor = _chartAppr.ChartBorderlineColor;

            if (!_Chart.ChartAreas.Contains(_caPara2))
                _Chart.ChartAreas.Add(_caPara2);
            // Aligning to the upper area keeps both inner plot areas in line, so a given X slot
            // falls at the same horizontal place in both charts.
            _caPara2.AlignWithChartArea = _sPara1Name;
            _caPara2.Position.Auto = false;
            _caPara2.Position.X = (float)8.0;
            _caPara2.Position.Y = _AxisY_Para2;
            _caPara2.Position.Width = (float)87.0;
            _caPara2.BorderColor = _chartAppr.ChartBorderlineColor;
            _caPara2.BackColor = _chartAppr.ChartBackGroundColor;
            _caPara2.BorderDashStyle = ChartDashStyle.Solid;

            _caPara2.AxisY.Minimum = 0;     //最小起始值為0
            _caPara2.AxisY.ScrollBar.Enabled = false;
            _caPara2.AxisY.ScaleView.Zoomable = true;
            _caPara2.AxisY.ArrowStyle = AxisArrowStyle.None;
            _caPara2.AxisY.LabelStyle.Format = "####0.#";
            _caPara2.AxisY.LabelStyle.Font = _chartAppr.AxisFont;
            _caPara2.AxisY.LabelStyle.ForeColor = _chartAppr.AxisColor;
            _caPara2.AxisY.LineColor = _chartAppr.ChartBorderlineColor;
            _caPara2.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            _caPara2.AxisY.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _caPara2.AxisY.MajorTickMark.TickMarkStyle = TickMarkStyle.None;

            _caPara2.AxisX.Enabled = AxisEnabled.False;
            _caPara2.AxisX2.Enabled = AxisEnabled.True;
            _caPara2.AxisX.Minimum = 0;

            _caPara2.AxisX.Maximum = AxisX_Maximum;
            _caPara2.AxisX2.Minimum = 0;
            _caPara2.AxisX2.Maximum = AxisX_Maximum;
            _caPara2.AxisX2.ScrollBar.Enabled = false;
            _caPara2.AxisX2.IsStartedFromZero = false;
            _caPara2.AxisX2.IntervalOffset = _AxisOffsetValue;
            _caPara2.AxisX2.ArrowStyle = AxisArrowStyle.None;
            _caPara2.AxisX2.LabelStyle.Enabled = true;
            _caPara2.AxisX2.LabelStyle.Font = _chartAppr.AxisFont;
            _caPara2.AxisX2.LabelStyle.ForeColor = _chartAppr.AxisColor;
            _caPara2.AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            _caPara2.AxisX2.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _caPara2.AxisX2.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
            _caPara2.AxisX2.LineColor = _chartAppr.ChartBorderlineColor;
        }

        /// <summary>
        /// 設定動態Chart Area
        /// </summary>
        private void setChartArea_Dynamic()
        {
            // The Y axis top is the maximum plus half a step, which leaves room for clipped points
            // at the maximum plus a quarter step. For example, a kg maximum of 120 with step 20
            // gives an axis top of 130 and clipped points at 125.
            _caPara1.Position.Height = _Para1TrendHeight;
            _caPara1.AxisY.Maximum = AxisY_Para1_Maximum + (AxisY_Para1_Rank / 2);
            _caPara1.AxisY.Interval = AxisY_Para1_Rank;

            _caPara1.AxisX.Minimum = 0;
            _caPara1.AxisX.Maximum = AxisX_Maximum;
            _caPara1.AxisX2.Minimum = 0;
            _caPara1.AxisX2.Maximum = AxisX_Maximum;
            // A top-axis interval equal to the slots per bucket gives one gridline per bucket
            // width.
            _caPara1.AxisX2.Interval = MaxIntervalCount;
              

            _caPara2.Position.Height = (float)_Para2TrendHeight;
            _caPara2.AxisY.Maximum = AxisY_Para2_Maximum + (AxisY_Para2_Rank / 2);
            _caPara2.AxisY.Interval = AxisY_Para2_Rank;

            _caPara2.AxisX.Minimum = 0;
            _caPara2.AxisX.Maximum = AxisX_Maximum;
            _caPara2.AxisX2.Minimum = 0;
            _caPara2.AxisX2.Maximum = AxisX_Maximum;
            _caPara2.AxisX2.Interval = MaxIntervalCount;
        }

        /// <summary>
        /// 依據資料取得Max & Rank
        /// </summary>
        private void calculateChartY_Max_Rank()
        {
            // _topPara1 and _topPara2 stay 0 for a null or empty list. Otherwise they equal the
            // running maxima, which may include readings from earlier setData calls.
            float _topPara1 = 0, _topPara2 = 0;
            if (_DataList != null)
            {
                for (int i = 0; i < _DataList.Count; i++)
                { 
                    if(_DataList[i].Para1Value > _maxPara1)
                        _maxPara1 = _DataList[i].Para1Value;
                    if(_DataList[i].Para2Value > _maxPara2)
                        _maxPara2 = _DataList[i].Para2Value;
                    _topPara1 = _maxPara1;
                    _topPara2 = _maxPara2;
                }
            }
            else
            {
                _topPara1 = 0;
                _topPara2 = 0;
            }

            // The range is the smallest maximum at or above the largest reading. For example, 85
            // kg gives maximum 120 with step 20, and a zero top picks the first range. Above the
            // last threshold the top range is used and larger readings are clipped. SPO2 is fixed
            // at 100 with step 20, and types not listed keep their previous values.
            switch (_Para1)
            {
                case Para2TypeEnum.Weight:
                    switch (_Para1Unit)
                    { 
                        case UnitEnum.kg:
                            if (_topPara1 == 0)
                            {
                                AxisY_Para1_Maximum = 70;
                                AxisY_Para1_Rank = 10;
                            }
                            else if (_topPara1 <= 70)
                            {
                                AxisY_Para1_Maximum = 70;
                                AxisY_Para1_Rank = 10;
                            }
                            else if (_topPara1 <= 120)
                            {
                                AxisY_Para1_Maximum = 120;
                                AxisY_Para1_Rank = 20;
                            }
                            else if (_topPara1 <= 170)
                            {
                                AxisY_Para1_Maximum = 170;
                                AxisY_Para1_Rank = 25;
                            }
                            else
                            {
                                AxisY_Para1_Maximum = 250;
                                AxisY_Para1_Rank = 40;
                            }
                            break;
                        case UnitEnum.pound:
                            if (_topPara1 == 0)
                            {
                                AxisY_Para1_Maximum = 155;
                                AxisY_Para1_Rank = 30;
                            }
                            else if (_topPara1 <= 155)
                            {
                                AxisY_Para1_Maximum = 155;
                                AxisY_Para1_Rank = 30;
                            }
                            else if (_topPara1 <= 265)
                            {
                                AxisY_Para1_Maximum = 265;
                                AxisY_Para1_Rank = 40;
                            }
                            else if (_topPara1 <= 375)
                            {
                                AxisY_Para1_Maximum = 375;
                                AxisY_Para1_Rank = 50;
                            }
                            else
                            {
                                AxisY_Para1_Maximum = 552;
                                AxisY_Para1_Rank = 80;
                            }
                            break;
                    }
                    break;
                case Para2TypeEnum.SPO2:
                        AxisY_Para1_Maximum = 100;
                        AxisY_Para1_Rank = 20;
                    break;
            }

            // The lower area follows the same rule. For example, a BMI of 35 gives maximum 40 with
            // step 6, and a heart rate of 120 gives 150 with step 30.
            switch (_Para2)
            { 
                case Para2TypeEnum.BMI:
                    if (_topPara2 == 0)
                    {
                        AxisY_Para2_Maximum = 20;
                        AxisY_Para2_Rank = 4;
                    }
                    else if (_topPara2 <= 20)
                    {
                        AxisY_Para2_Maximum = 20;
                        AxisY_Para2_Rank = 4;
                    }
                    else if (_topPara2 <= 30)
                    {
                        AxisY_Para2_Maximum = 30;
                        AxisY_Para2_Rank = 5;
                    }
                    else if (_topPara2 <= 40)
                    {
                        AxisY_Para2_Maximum = 40;
                        AxisY_Para2_Rank = 6;
                    }
                    else
                    {
                        AxisY_Para2_Maximum = 50;
                        AxisY_Para2_Rank = 7;
                    }
                    break;
                case Para2TypeEnum.HR:
                    if (_topPara2 == 0)
                    {
                        AxisY_Para2_Maximum = 100;
                        AxisY_Para2_Rank = 20;
                    }
                    else if (_topPara2 <= 100)
                    {
                        AxisY_Para2_Maximum = 100;
                        AxisY_Para2_Rank = 20;
                    }
                    else if (_topPara2 <= 150)
                    {
                        AxisY_Para2_Maximum = 150;
                        AxisY_Para2_Rank = 30;
                    }
                    else if (_topPara2 <= 200)
                    {
                        AxisY_Para2_Maximum = 200;
                        AxisY_Para2_Rank = 40;
                    }
                    else
                    {
                        AxisY_Para2_Maximum = 250;
                        AxisY_Para2_Rank = 50;
                    }
                    break;
            }
        }

        /// <summary>
        /// 計算Chart Area高度
        /// </summary>
        private void CalculateChartAreaHeight()
        {
            // With _ChartStartY at 5, the remaining 95 percent is split 60/40: the upper area is
            // 57 high, the lower one 38, and the lower one starts at 62.
            double _maxHeight = 100 - _ChartStartY;
            _Para1TrendHeight =  Convert.ToInt32(Math.Ceiling(_maxHeight * 0.6));
            _Para2TrendHeight = Convert.ToInt32(Math.Ceiling(_maxHeight * 0.4));
            _AxisY_Para2 = _ChartStartY + _Para1TrendHeight;
        }

        /// <summary>
        /// 決定X軸區間
        /// </summary>
        private void decideAxisXInterval()
        { 
            // Fixed periods map straight to a bucket length and slot count, while Custom and All
            // derive them from the span in days. Any other value keeps the previous settings.
            switch(_datePeriod)
            {
                case DatePeriedEnum.week1:
                    _AxisXInterval = MPTrendAxisXEnum.Day1;
                    MaxIntervalCount = 6;
                    break;
                case DatePeriedEnum.week2:
                    _AxisXInterval = MPTrendAxisXEnum.Day2;
                    MaxIntervalCount = 6;
                    break;
                case DatePeriedEnum.month1:
                    _AxisXInterval = MPTrendAxisXEnum.Week1;
                    MaxIntervalCount = 7;
                    break;
                case DatePeriedEnum.month3:
                    _AxisXInterval = MPTrendAxisXEnum.Week2;
                    MaxIntervalCount = 7;
                    break;
                case DatePeriedEnum.Custom:
                case DatePeriedEnum.All:
                    // One minute is taken off the start, so a range within one day still counts as
                    // 1 day. A start and end exactly seven days apart give 7 days plus a minute,
                    // which rounds up to 8 and selects the second branch.
                    TimeSpan _interval = new TimeSpan(_EndDate.Ticks - _FromDate.AddMinutes(-1).Ticks);
                    int _dayInterval = Convert.ToInt32(Math.Ceiling(_interval.TotalDays));
                    if (_dayInterval <= 7)
                    {
                        _AxisXInterval = MPTrendAxisXEnum.Day1;
                        MaxIntervalCount = 6;
                    }
                    else if (_dayInterval <= 14)
                    {
                        _AxisXInterval = MPTrendAxisXEnum.Day2;
                        MaxIntervalCount = 6;
                    }
                    else if (_dayInterval <= 31)
                    {
                        _AxisXInterval = MPTrendAxisXEnum.Week1;
                        MaxIntervalCount = 7;
                    }
                    else if (_dayInterval <= 93)
                    {
                        _AxisXInterval = MPTrendAxisXEnum.Week2;
                        MaxIntervalCount = 7;
                    }
                    else  if (_dayInterval <= 365)
                    {
                        _AxisXInterval = MPTrendAxisXEnum.Month2;
                        MaxIntervalCount = 8;
                    }
                    else if (_dayInterval <= 730)
                    {
                        _AxisXInterval = MPTrendAxisXEnum.Month3;
                        MaxIntervalCount = 8;
                    }
                    else 
                    {
                        _AxisXInterval = MPTrendAxisXEnum.Year;
                        MaxIntervalCount = 8;
                    }
                    break;
            }

            // The enum's numeric value is used as the bucket length in days. _iIntervalHour splits
            // that length into MaxIntervalCount slots with integer division; for example, 2 days
            // over 6 slots gives 8 hours.
            _iDayInterval = (Int16)_AxisXInterval;      //起訖日相差天數
            _iIntervalHour = Convert.ToInt16(((24 * _iDayInterval) / MaxIntervalCount));  //每個片段間距數值

        }

        /// <summary>
        /// 產生時間區間
        /// </summary>
        private void createDateIntervalList()
        {
            Paras2DateInterval _interval;
            DateTime _sDate = _FromDate;

            // The list is rebuilt every time, so records filed by an earlier setData are dropped.
            if(_DateIntervalList != null )
                _DateIntervalList = null;
            _DateIntervalList = new List<Paras2DateInterval>();

            // Extending the end by one bucket adds a bucket after the end date, and the field
            // keeps the extended value. For example, one-day buckets from day 0 to day 6 give
            // buckets for days 0 through 7, eight in all.
            _EndDate = _EndDate.AddDays(_iDayInterval);
            while (_sDate <= _EndDate)
            {
                _interval = new Paras2DateInterval();
                // Bucket dates are stored as text in ShowDateTimeFormat; later code parses them
                // back to file records and place points.
                _interval.Date = CommonFunction.convertDateToString(_sDate, _chartAppr.ShowDateTimeFormat);
                _interval.recList = new List<Paras2Records>();
                _DateIntervalList.Add(_interval);

                _sDate = _sDate.AddDays(_iDayInterval);
            }

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here. The chart is a child control and is
            // disposed along with the control by the base call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Para2TrendChart
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "Para2TrendChart";
            this.Size = new System.Drawing.Size(568, 262);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
