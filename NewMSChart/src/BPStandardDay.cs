/*
 * Draws a stacked 100-percent column chart of blood-pressure and heart-rate readings, grouped into
 * six four-hour blocks of the day. The appearance-taking constructor builds the chart, its single
 * area "BP", the Low/InRange/High series, the axis labels and six zeroed blocks, in that order.
 * setLegend stores the translated texts, which tooltips and legend items read later, so it should
 * run before showChart. showChart(list) buckets records by hour, turns counts into fractions and
 * adds one column per measure per block. The two export methods render whatever the chart holds at
 * the time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace NewMSChart
{
    public partial class BPStandardDay : UserControl
    {
        string _chartTitle;
        /// <summary>
        /// Becomes the X axis IntervalOffset. Nothing shown changes it from 0, so grid lines fall
        /// on whole numbers.
        /// </summary>
        int _AxisOffsetValue = 0;
        Chart _Chart;
        /// <summary>
        /// Set to true at the start of each showChart call. It is cleared only when at least one
        /// block has records, and it picks between placeholder points and real columns.
        /// </summary>
        bool _NoData = true;
        /// <summary>
        /// One series per range status. A column for a given X is built from one point in each of
        /// the three series.
        /// </summary>
        Series _InRange, _Low, _High;
        ChartArea _caBP;
        Define.MPSDDayApperence _chartAppr;
        /// <summary>
        /// Each record's Time string must begin with a two-digit hour, and each record carries a
        /// range status for SBP, DBP and HR.
        /// </summary>
        List<DataDefine.BP_SD_Records> _RecList;
        /// <summary>
        /// Always six entries. Index i covers hours 4*i to 4*i+3, e.g. index 0 is 00–03 and index 5
        /// is 20–23.
        /// </summary>
        List<BP_SD_Show> _showList;
        Define.HoursEnum _HourType;

        /// <summary>
        /// Legend and tooltip texts. They stay null until setLegend runs, and a null text simply
        /// concatenates as empty.
        /// </summary>
        string _sIn, _sAbouve, _sBelow, _sSBP, _sDBP, _sHR;

        public BPStandardDay()
        {
            // Only the designer setup runs here, so _Chart, _chartAppr and the lists stay null.
            // The culture switch applies to the whole current thread, not just this control.
            InitializeComponent();

            //2017-05-09 多語系
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
        }

        public BPStandardDay(Define.MPSDDayApperence mChartAppr, Define.HoursEnum mHourType)
        {
            _Chart = new Chart();
            _chartAppr = mChartAppr;
            _HourType = mHourType;
            // Init reads _chartAppr and _HourType, so both must be assigned before this call.
            Init();
        }

        /// <summary>
        /// 設定 圖例 多語系使用
        /// </summary>
        /// <param name="sAbove"></param>
        /// <param name="sIn"></param>
        /// <param name="sBelow"></param>
        /// <param name="SBP"></param>
        /// <param name="DBP"></param>
        /// <param name="HR"></param>
        public void setLegend(string sAbove, string sIn, string sBelow,
            string SBP, string DBP, string HR)
        {
            // Only stores the texts. Points already drawn keep their old tooltips, and a legend
            // built earlier keeps its old names.
            _sIn = sIn;
            _sAbouve = sAbove;
            _sBelow = sBelow;
            _sSBP = SBP;
            _sDBP = DBP;
            _sHR = HR;
        }

        /// <summary>
        /// 初始化資料
        /// </summary>
        private void Init()
        {
            // The chart gets the same size as the control and sits at (0,0), so it fills the
            // control exactly.
            this.Width = _chartAppr.chartWidth;
            this.Height = _chartAppr.chartHeight;
            _Chart.Width = this.Width;
            _Chart.Height = this.Height;
            // chartInit runs first so the chart exists before the six empty blocks are created.
            chartInit();
            initList();
        }

        /// <summary>
        /// 初始化 圖表
        /// </summary>
        private void chartInit()
        {
            _Chart.ChartAreas.Clear();
            _Chart.Series.Clear();
            _Chart.Titles.Clear();

            // The series name area "BP" before it exists; the area is added right after. The label
            // methods dereference _caBP, so they must run after setChartAreaMP_Fix.
            setSeries();
            setChartAreaMP_Fix();

            changeAxisXLabel();
            changeAxisYLabel();

            _Chart.Location = new System.Drawing.Point(0, 0);
            this.Controls.Add(_Chart);
        }

        /// <summary>
        /// 設定區域1(血壓、心跳)ValueArea
        /// </summary>
        private void setChartAreaMP_Fix()
        {
            _caBP = new ChartArea("BP");
            _Chart.ChartAreas.Add(_caBP);
            // Positions are percentages of the chart. The area spans 1–97% across and 3–93% down,
            // leaving the bottom strip for a legend placed at Y 92%.
            _caBP.Position.X = 1;
            _caBP.Position.Y = 3;
            _caBP.Position.Width = 96;
            _caBP.Position.Height = 90;
            _caBP.BorderColor = _chartAppr.ChartBorderlineColor;
            _caBP.BackColor = _chartAppr.ChartBackGroundColor;
            _caBP.BorderDashStyle = ChartDashStyle.Solid;

            // StackedColumn100 scales every stack to 100, so Y runs 0–100. Interval 50 gives grid
            // lines at 0, 50 and 100, matching the custom labels.
            _caBP.AxisY.Minimum = 0;
            _caBP.AxisY.ScrollBar.Enabled = false;
            _caBP.AxisY.ScaleView.Zoomable = true;
            _caBP.AxisY.ArrowStyle = AxisArrowStyle.None;
            _caBP.AxisY.LabelStyle.Font = _chartAppr.AxisFont;
            _caBP.AxisY.LabelStyle.ForeColor = _chartAppr.AxisColor;
            _caBP.AxisY.LineColor = _chartAppr.ChartBorderlineColor;
            _caBP.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Solid;
            _caBP.AxisY.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _caBP.AxisY.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
            _caBP.AxisY.Interval = 50;

            _caBP.AxisX.Enabled = AxisEnabled.True;
            _caBP.AxisX.ScrollBar.Enabled = false;
            _caBP.AxisX.IsStartedFromZero = false;
            _caBP.AxisX.IntervalOffset = _AxisOffsetValue;
            _caBP.AxisX.Minimum = 0;
            // Columns sit at i+1.2, i+1.5 and i+1.8 for blocks 0–5, i.e. between 1.2 and 6.8. A
            // 0–8 range leaves a margin on both sides.
            _caBP.AxisX.Maximum = 8;
            _caBP.AxisX.ArrowStyle = AxisArrowStyle.None;
            _caBP.AxisX.LabelStyle.Font = _chartAppr.AxisFont;
            _caBP.AxisX.LabelStyle.ForeColor = _chartAppr.AxisColor;
            _caBP.AxisX.Interval = 1;
            _caBP.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Solid;
            _caBP.AxisX.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _caBP.AxisX.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
            _caBP.AxisX.LineColor = _chartAppr.ChartBorderlineColor;
        }

        /// <summary>
        /// 設置圖例
        /// </summary>
        private void createLegend()
        {
            // Builds three colour swatches by hand because all series are hidden from the legend.
            // The item names come from setLegend, so that must run first.
            Legend legend = new Legend();
            LegendItem lgIn = new LegendItem();
            LegendItem lgAbove = new LegendItem();
            LegendItem lgBelow = new LegendItem();

            lgIn.BorderDashStyle = ChartDashStyle.NotSet;
            lgIn.Color = _chartAppr.PointInRange;
            lgIn.Name = _sIn;

            lgAbove.BorderDashStyle = ChartDashStyle.NotSet;
            lgAbove.Color = _chartAppr.PointHighRange;
            lgAbove.Name = _sAbouve;

            lgBelow.BorderDashStyle = ChartDashStyle.NotSet;
            lgBelow.Color = _chartAppr.PointLowRange;
            lgBelow.Name = _sBelow;

            //完善League的各項設定
            legend.Position.Auto = false;
            // Positions are percentages of the chart, putting a 6%-tall row under the chart area.
            legend.Position.X = 10f;
            legend.Position.Y = 92f;
            legend.Position.Width = 90f;
            legend.Position.Height = 6f;
            legend.LegendStyle = LegendStyle.Row;  //設置圖例橫向排版
            legend.ItemColumnSpacing = 5;  //和每個圖例之間添加間隔
            legend.Alignment = StringAlignment.Center;
            legend.DockedToChartArea = "BP";
            legend.IsDockedInsideChartArea = false;
            legend.Name = "Legend1";
            legend.Font = _chartAppr.AxisFont;
            legend.ForeColor = _chartAppr.AxisColor;
            legend.BackColor = _chartAppr.ChartBackGroundColor;
            // Swatches appear left to right as in range, below, above.
            legend.CustomItems.Add(lgIn);
            legend.CustomItems.Add(lgBelow);
            legend.CustomItems.Add(lgAbove);

            // Clearing first keeps a repeated call from adding a second legend.
            if (_Chart.Legends.Count > 0)
                _Chart.Legends.Clear();

            _Chart.Legends.Add(legend);
        }

        /// <summary>
        /// 初始化3個數據變量
        /// </summary>
        private void setSeries()
        {
            //_Low
            _Low = new Series("Low");
            // Low is added first, so it forms the bottom of each stack, InRange the middle and
            // High the top.
            _Low.ChartArea = "BP";
            _Low.ChartType = SeriesChartType.StackedColumn100;
            _Low.Color = _chartAppr.PointLowRange;
            _Low.BorderWidth = 1;
            // The series names are fixed English keys, so translated names come only through the
            // custom legend.
            _Low.IsVisibleInLegend = false;
            _Chart.Series.Add(_Low);

            //_InRange
            _InRange = new Series("InRange");
            _InRange.ChartArea = "BP";
            _InRange.ChartType = SeriesChartType.StackedColumn100;
            _InRange.BorderWidth = 1;
            _InRange.Color = _chartAppr.PointInRange;
            _InRange.IsVisibleInLegend = false;
            _Chart.Series.Add(_InRange);

            //_High
            _High = new Series("High");
            _High.ChartArea = "BP";
            _High.ChartType = SeriesChartType.StackedColumn100;
            _High.BorderWidth = 1;
            _High.Color = _chartAppr.PointHighRange;
            _High.IsVisibleInLegend = false;
            _Chart.Series.Add(_High);

            // Narrows the columns so the three per block stay separated.
            _Chart.Series["Low"]["PointWidth"] = "0.5";
            _Chart.Series["InRange"]["PointWidth"] = "0.5";
            _Chart.Series["High"]["PointWidth"] = "0.5";
        }

        /// <summary>
        /// 顯示Y軸的值
        /// </summary>
        private void changeAxisYLabel()
        {
            // Each label spans a one-unit range just below its value, placing the texts near 0, 50
            // and 100 on the percentage scale.
            _caBP.AxisY.CustomLabels.Clear();
            _caBP.AxisY.CustomLabels.Add(0, 1, "0%");
            _caBP.AxisY.CustomLabels.Add(49, 50, "50%");
            _caBP.AxisY.CustomLabels.Add(99, 100, "100%");
        }

        /// <summary>
        /// 顯示X軸的值
        /// </summary>
        private void changeAxisXLabel()
        {
            _caBP.AxisX.CustomLabels.Clear();
            // Label i spans i+0.5 to i+1.5, so it centres on grid line i+1, the start of block i.
            // For example, i=2 gives "08" at 3, and i=6 gives "24" at 7, the end of the last
            // block.
            if (_HourType == Define.HoursEnum.H24)
            {
                for (int i = 0; i <= 6; i++)
                    _caBP.AxisX.CustomLabels.Add(i + 0.5, i + 1.5, (i * 4).ToString("00"));
            }
            else
            {
                // Blocks 0–2 read 12am, 04, 08, and i=3 reads 12pm. After that (i-3)*4 gives 04
                // and 08. i=6 gives "12", marking midnight at the end of the day.
                _caBP.AxisX.CustomLabels.Add(0.5, 1.5, "12am");
                for (int i = 1; i <= 6; i++)
                {
                    if (i == 3)
                        _caBP.AxisX.CustomLabels.Add(i + 0.5, i + 1.5, "12pm");
                    else if (i < 3)
                        _caBP.AxisX.CustomLabels.Add(i + 0.5, i + 1.5, (i * 4).ToString("00"));
                    else
                        _caBP.AxisX.CustomLabels.Add(i + 0.5, i + 1.5, ((i - 3) * 4).ToString("00"));
                }
            }
        }

        /// <summary>
        /// The order matters: the flag is reset, the records are bucketed and converted, then the
        /// points are drawn.
        /// </summary>
        public void showChart(List<DataDefine.BP_SD_Records> mRecList)
        {
            _NoData = true;
            _RecList = mRecList;
            convertDataToShowList();
            createLegend();
            showChart();
        }

        /// <summary>
        /// 取得個圖片
        /// </summary>
        /// <returns></returns>
        public MemoryStream getImage()
        {
            // Renders to PNG, reloads it and rescales it to width 800 with the same aspect ratio.
            // For example, 600×400 gives scale 1.333… and height 533.33, which rounds to 533.
            MemoryStream ms = new MemoryStream();
            _Chart.SaveImage(ms, ChartImageFormat.Png);
            ms.Position = 0;
            Image img = Image.FromStream(ms);
            ImageFormat imgFt = img.RawFormat;

            //設定圖片大小
            float hWidth = 800;
            float wScale = hWidth / img.Width;
            float hHeigth = wScale * img.Height;
            Bitmap b = new Bitmap(img, Convert.ToInt32(hWidth), Convert.ToInt32(hHeigth));
            MemoryStream ms2 = new MemoryStream();
            // After Save the stream's position is at its end, so readers must rewind before
            // reading.
            b.Save(ms2, ImageFormat.Png);
            b.Dispose();
            img.Dispose();

            return ms2;
        }

        public byte[] getChartByteArray()
        {
            MemoryStream ms = new MemoryStream();
            // EMF keeps the chart as vector data. ToArray copies the whole buffer whatever the
            // stream position.
            _Chart.SaveImage(ms, ChartImageFormat.Emf);
            return ms.ToArray();
        }

        #region 正真使用圖表
        /// <summary>
        /// 初始化
        /// </summary>
        private void initList()
        {
            // Creates the six zeroed blocks right away, so indexing by block works before any data
            // arrives.
            _showList = new List<BP_SD_Show>();
            resetList();
        }
        /// <summary>
        /// 重製內容(0值)
        /// </summary>
        private void resetList()
        {
            _showList.Clear();
            BP_SD_Show showTemp;
            for (int i = 0; i < 6; i++)
            {
                showTemp = new BP_SD_Show();
                _showList.Add(showTemp);
            }
        }

        /// <summary>
        /// 將傳過來的BP_SD_Records的資料轉換成圖表使用的物件
        /// </summary>
        private void convertDataToShowList()
        {
            // Starts from fresh zeroed blocks so counts from an earlier call don't carry over.
            resetList();
            short index;
            BP_SD_Show show;
            for (int i = 0; i < _RecList.Count; i++)
            {
                // The first two characters are read as the hour, divided by 4 and floored. For
                // example, "13:45" gives 13/4 = 3.25, so the reading goes to block 3 (12–16).
                // Hours must be 00–23 to land in 0–5.
                index = Convert.ToInt16(Math.Floor(Convert.ToDecimal(_RecList[i].Time.Substring(0, 2)) / 4));
                // BP_SD_Show is a class, so the increments change the list entry itself. The later
                // write-back stores the same reference.
                show = _showList[index];
                show.totalAmount++;
                // A status matching none of the three cases still counts in totalAmount. Because
                // in-range is later taken as the remainder, such readings end up in the in-range
                // share.
                switch (_RecList[i].SBPStatus)
                {
                    case DataDefine.RangeEnum.InRange:
                        show.SBP_inRangeAmount++;
                        break;
                    case DataDefine.RangeEnum.Low:
                        show.SBP_LowAmount++;
                        break;
                    case DataDefine.RangeEnum.High:
                        show.SBP_HighAmount++;
                        break;
                }

                switch (_RecList[i].DBPStatus)
                {
                    case DataDefine.RangeEnum.InRange:
                        show.DBP_inRangeAmount++;
                        break;
                    case DataDefine.RangeEnum.Low:
                        show.DBP_LowAmount++;
                        break;
                    case DataDefine.RangeEnum.High:
                        show.DBP_HighAmount++;
                        break;
                }

                switch (_RecList[i].HRStatus)
                {
                    case DataDefine.RangeEnum.InRange:
                        show.HR_inRangeAmount++;
                        break;
                    case DataDefine.RangeEnum.Low:
                        show.HR_LowAmount++;
                        break;
                    case DataDefine.RangeEnum.High:
                        show.HR_HighAmount++;
                        break;
                }
                _showList[index] = show;
            }

            //資料轉乘比例
            for (int i = 0; i < _showList.Count; i++)
            {
                show = _showList[i];
                // Blocks with no records keep their zeros, which avoids a division by zero. Any
                // non-empty block marks the chart as having data.
                if (show.totalAmount > 0)
                {
                    // Low and high are rounded to two places, and in-range takes the rest, so the
                    // three always sum to exactly 1. For example, 1/1/1 of 3 gives 0.33, 0.33 and
                    // 0.34. Decimal Math.Round rounds a midpoint to even, so 1/8 becomes 0.12.
                    show.SBP_LowAmount = Math.Round(Convert.ToDecimal(show.SBP_LowAmount / show.totalAmount), 2);
                    show.SBP_HighAmount = Math.Round(Convert.ToDecimal(show.SBP_HighAmount / show.totalAmount), 2);
                    show.SBP_inRangeAmount = 1 - show.SBP_LowAmount - show.SBP_HighAmount;

                    show.DBP_LowAmount = Math.Round(Convert.ToDecimal(show.DBP_LowAmount / show.totalAmount), 2);
                    show.DBP_HighAmount = Math.Round(Convert.ToDecimal(show.DBP_HighAmount / show.totalAmount), 2);
                    show.DBP_inRangeAmount = 1 - show.DBP_LowAmount - show.DBP_HighAmount;

                    show.HR_LowAmount = Math.Round(Convert.ToDecimal(show.HR_LowAmount / show.totalAmount), 2);
                    show.HR_HighAmount = Math.Round(Convert.ToDecimal(show.HR_HighAmount / show.totalAmount), 2);
                    show.HR_inRangeAmount = 1 - show.HR_LowAmount - show.HR_HighAmount;
                    _NoData = false;
                }
                _showList[i] = show;
            }
        }

        /// <summary>
        /// 繪圖
        /// </summary>
        private void showChart()
        {
            DataPoint dataPoint;
            double SBP, DBP, HR;
            string sTime;
            _Low.Points.Clear();
            _InRange.Points.Clear();
            _High.Points.Clear();
            // Adds six zero-height points per series at X 0, so the area shows no columns.
            if (_NoData)
            {
                for (int i = 0; i < _showList.Count; i++)
                {
                    _Low.Points.AddXY(0, 0);
                    _InRange.Points.AddXY(0, 0);
                    _High.Points.AddXY(0, 0);
                }
            }
            else
            {
                for (int i = 0; i < _showList.Count; i++)
                {                    
                    // Three columns per block, for SBP, DBP and HR, placed between the block's
                    // grid lines. Float arithmetic makes the values slightly off, e.g. 1.2f
                    // becomes about 1.2000000477.
                    SBP = Convert.ToDouble(i + 1.2f);
                    DBP = Convert.ToDouble(i + 1.5f);
                    HR = Convert.ToDouble(i + 1.8f);
                    if (_showList[i].totalAmount > 0)
                    {
                        sTime = string.Empty;
                        // Tooltip time ranges, e.g. block 2 gives "8 ~ 12" in 24-hour mode. In
                        // 12-hour mode block 4 gives "4 ~ 8 pm" and block 0 gives "0 ~ 4 am".
                        if (_HourType == Define.HoursEnum.H24)
                            sTime = (i * 4).ToString() + " ~ " + ((i + 1) * 4).ToString();
                        else
                        {
                            if (i < 3)
                                sTime = (i * 4).ToString() + " ~ " + ((i + 1) * 4).ToString() + " am";
                            else
                                sTime = ((i - 3) * 4).ToString() + " ~ " + ((i - 2) * 4).ToString() + " pm";
                        }

                        #region SBP
                        // Values are fractions from 0 to 1, and the 100% stacking rescales them
                        // per X into percentages.
                        DataPoint yDP = new DataPoint(SBP, Convert.ToDouble(_showList[i].SBP_LowAmount));
                        DataPoint nTDP = new DataPoint(SBP, Convert.ToDouble(_showList[i].SBP_inRangeAmount));
                        DataPoint nPDP = new DataPoint(SBP, Convert.ToDouble(_showList[i].SBP_HighAmount));
                        // All three segments share one tooltip, so hovering over any part shows
                        // the whole breakdown. "P0" shows a whole percent, e.g. 0.34 becomes 34,
                        // in the current culture's percent format.
                        string SBPTooltip = _sSBP + " " + sTime + Environment.NewLine +
                            _sAbouve + ":" + _showList[i].SBP_HighAmount.ToString("P0") + Environment.NewLine +
                            _sIn + ":" + _showList[i].SBP_inRangeAmount.ToString("P0") + Environment.NewLine +
                            _sBelow + ":" + _showList[i].SBP_LowAmount.ToString("P0");
                        yDP.ToolTip = SBPTooltip;
                        nTDP.ToolTip = SBPTooltip;
                        nPDP.ToolTip = SBPTooltip;

                        // Each series receives exactly one point per X, in the same order, so the
                        // Low, InRange and High points line up into one stack.
                        _Low.Points.Add(yDP);
                        _InRange.Points.Add(nTDP);
                        _High.Points.Add(nPDP);
                        #endregion

                        #region DBP
                        // Same scheme as SBP, at the block's middle position i+1.5.
                        DataPoint yDPD = new DataPoint(DBP, Convert.ToDouble(_showList[i].DBP_LowAmount));
                        DataPoint nTDPD = new DataPoint(DBP, Convert.ToDouble(_showList[i].DBP_inRangeAmount));
                        DataPoint nPDPD = new DataPoint(DBP, Convert.ToDouble(_showList[i].DBP_HighAmount));
                        string DBPTooltip = _sDBP + " " + sTime + Environment.NewLine +
                            _sAbouve + ":" + _showList[i].DBP_HighAmount.ToString("P0") + Environment.NewLine +
                            _sIn + ":" + _showList[i].DBP_inRangeAmount.ToString("P0") + Environment.NewLine +
                            _sBelow + ":" + _showList[i].DBP_LowAmount.ToString("P0");
                        yDPD.ToolTip = DBPTooltip;
                        nTDPD.ToolTip = DBPTooltip;
                        nPDPD.ToolTip = DBPTooltip;

                        _Low.Points.Add(yDPD);
                        _InRange.Points.Add(nTDPD);
                        _High.Points.Add(nPDPD);
                        #endregion

                        #region HR
                        // Same scheme at i+1.8, the rightmost column of the block.
                        DataPoint yDPH = new DataPoint(HR, Convert.ToDouble(_showList[i].HR_LowAmount));
                        DataPoint nTDPH = new DataPoint(HR, Convert.ToDouble(_showList[i].HR_inRangeAmount));
                        DataPoint nPDPH = new DataPoint(HR, Convert.ToDouble(_showList[i].HR_HighAmount));
                        string HRTooltip = _sHR + " " + sTime + Environment.NewLine +
                            _sAbouve + ":" + _showList[i].HR_HighAmount.ToString("P0") + Environment.NewLine +
                            _sIn + ":" + _showList[i].HR_inRangeAmount.ToString("P0") + Environment.NewLine +
                            _sBelow + ":" + _showList[i].HR_LowAmount.ToString("P0");
                        yDPH.ToolTip = HRTooltip;
                        nTDPH.ToolTip = HRTooltip;
                        nPDPH.ToolTip = HRTooltip;

                        _Low.Points.Add(yDPH);
                        _InRange.Points.Add(nTDPH);
                        _High.Points.Add(nPDPH);
                        #endregion
                    }
                    else
                    {
                        #region SBP
                        // Empty blocks still get zero points at the same three X values, keeping
                        // all three series the same length and order. A stack that totals zero
                        // draws nothing.
                        DataPoint yDP = new DataPoint(SBP, 0);
                        DataPoint nTDP = new DataPoint(SBP, 0);
                        DataPoint nPDP = new DataPoint(SBP, 0);
                        _Low.Points.Add(yDP);
                        _InRange.Points.Add(nTDP);
                        _High.Points.Add(nPDP);
                        #endregion
                        #region DBP
                        DataPoint yDPD = new DataPoint(DBP, 0);
                        DataPoint nTDPD = new DataPoint(DBP, 0);
                        DataPoint nPDPD = new DataPoint(DBP, 0);
                        _Low.Points.Add(yDPD);
                        _InRange.Points.Add(nTDPD);
                        _High.Points.Add(nPDPD);
                        #endregion
                        #region HR
                        DataPoint yDPH = new DataPoint(HR, 0);
                        DataPoint nTDPH = new DataPoint(HR, 0);
                        DataPoint nPDPH = new DataPoint(HR, 0);
                        _Low.Points.Add(yDPH);
                        _InRange.Points.Add(nTDPH);
                        _High.Points.Add(nPDPH);
                        #endregion
                    }
                }
                // Redraws only on this branch, after all points have been added.
                _Chart.Invalidate();
            }
        }
        #endregion
    }
}
