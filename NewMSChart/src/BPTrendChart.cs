/*
 * Draws blood pressure readings as three vertically stacked point charts (systolic, diastolic,
 * pulse) that share one x scale, where each date interval takes MaxIntervalCount slots and each
 * reading lands in a slot by its hour offset. The constructor builds the chart, its series and the
 * panel heights. setDatePeriod must then run to choose the interval size, build _DateIntervalList
 * and add the chart areas. Only after that does setBPData convert units, pick the y scales, bucket
 * and plot the readings. setMedicineDailyData buckets medicine entries into the same intervals,
 * and MedicineShow or changeShowDaily draws them as icons on the systolic panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;
using NewMSChart.DataDefine;
using NewMSChart.General;
using NewMSChart.Define;


namespace NewMSChart
{
    public class BPTrendChart : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Number of x-axis slots given to each date interval; decideAxisXInterval sets it to 6, 7
        /// or 8, and every x position and label span is a multiple of it.
        /// </summary>
        private int MaxIntervalCount = 6;

        /// <summary>
        /// Shifts every plotted point two slots right inside its interval and serves as the AxisX2
        /// IntervalOffset, so the points and the grid lines share the same offset.
        /// </summary>
        private int _AxisOffsetValue = 2;

        /// <summary>
        /// Set by processBPData to interval count times MaxIntervalCount plus one, and applied to
        /// all three panels by setChartAreaBP_Dynamic.
        /// </summary>
        private int AxisX_Maximum = 0;
        /// <summary>
        /// Maximum and Rank (tick step) per panel come from calculateChartY_Max_Rank; a reading
        /// above the maximum is drawn at maximum plus a quarter rank, and the axis top is maximum
        /// plus half a rank.
        /// </summary>
        private int AxisY_SBP_Maximum = 0;
        private int AxisY_DBP_Maximum = 0;
        private int AxisY_HR_Maximum = 0;
        private float AxisY_SBP_Rank = 0;
        private float AxisY_DBP_Rank = 0;
        private float AxisY_HR_Rank = 0;


        private bool _bShowMedicine;

        private const string _sSBPName = "SBP";
        private const string _sDBPName = "DBP";
        private const string _sHRName = "PR";
        private const string _sMedicineName = "Medicine";
        /// <summary>
        /// Given in percent of the chart height, like the heights and Y positions below;
        /// CalculateChartAreaHeight derives the rest from it.
        /// </summary>
        private int _ChartStartY = 5; // 估算長條圖圖形起始座標
        private int _SBPTrendHeight = 0;
        private int _DBPTrendHeight = 0;
        private int _HRTrendHeight = 0;
        /// <summary>
        /// Top edges, in percent, of the diastolic and pulse panels; setChartAreaBP_Fix places the
        /// panels there and setTitle places the titles relative to them.
        /// </summary>
        private int _AxisY_DBP = 0;
        private int _AxisY_HR = 0;

        /// <summary>
        /// Running maxima of the raw readings; setDatePeriod resets them and
        /// calculateChartY_Max_Rank only ever raises them, so the y scale never shrinks between two
        /// setDatePeriod calls.
        /// </summary>
        private float _maxSBP = 0;
        private float _maxDBP = 0;
        private float _maxHR = 0;

        private UnitEnum _BPUnit;
        private UnitEnum _HRUnit;

        private string _sBPUnit;
        private string _sHRUnit;
        private string _sMedicineUnit;
        private string _sMedicine;

        private Chart _Chart;
        private ChartApperance _chartAppr;
        private List<BPRecords> _DataList;
        private float[] _rawSBP;
        private float[] _rawDBP;
        /// <summary>
        /// One bucket per date interval starting at _FromDate, each holding the readings and
        /// medicine entries that fall inside it; only createDateIntervalList replaces it with empty
        /// buckets.
        /// </summary>
        private List<BPDateInterval> _DateIntervalList;
        private List<DailyRecords> _MedicineList;
        private MPTrendAxisXEnum _AxisXInterval;
        /// <summary>
        /// _iDayInterval is the interval length in days taken from the axis enum, and
        /// _iIntervalHour is the number of hours that one x slot covers.
        /// </summary>
        private int _iDayInterval;
        private int _iIntervalHour;
        private DateTime _FromDate;
        private DateTime _EndDate;
        private DatePeriedEnum _datePeriod;

        private Series _SBPSeries;
        private Series _DBPSeries;
        private Series _HRSeries;
        private Series _MedicineSeries;
        private ChartArea _caSBP;
        private ChartArea _caDBP;
        private ChartArea _caHR;
        private List<BPTargetRangeStructure> _TG;
        private List<BPTitleStructure> _TitleList;
        private System.ComponentModel.IContainer components = null;
        private NamedImage _medIcon;

        /// <summary>
        /// The setter does nothing when the value is unchanged; otherwise it stores the flag and
        /// redraws or clears the medicine icons through changeShowDaily.
        /// </summary>
        public bool MedicineShow
        {
            get { return _bShowMedicine; }
            set
            {
                if (value != _bShowMedicine) //只有與上次設定不同時才需要執行
                {
                    _bShowMedicine = value;
                    changeShowDaily();
                }
            }
        }

        /// <summary>
        /// BP走勢圖 初始化
        /// </summary>
        public BPTrendChart(ChartApperance mChartAppr, UnitEnum BPUnit, string sBPUnit, UnitEnum HRUnit, string sHRUnit, bool bShowMedicine)
        {
            InitializeComponent();
            _bShowMedicine = bShowMedicine;
            _chartAppr = mChartAppr;
            _BPUnit = BPUnit;
            _sBPUnit = sBPUnit;
            _HRUnit = HRUnit;
            _sHRUnit = sHRUnit;
            // _chartAppr must be assigned before chartInit runs, because chartInit sizes the
            // control and the chart from it.
            _Chart = new Chart();
            // The icon must exist before chartInit, which adds it to _Chart.Images; setSeries then
            // uses Images[0] by name as the medicine marker.
            _medIcon = new NamedImage("MedIcon", global::NewMSChart.Properties.Resources.S_MedIcon);
            chartInit();
            // The heights and Y positions are computed here, but the chart areas are only added
            // and placed later, in setDatePeriod.
            CalculateChartAreaHeight();
        }

        /// <summary>
        /// Only stores the unit; it takes effect on the next setBPData, where conversion, axis
        /// scaling and tooltip text read it.
        /// </summary>
        public void setBPUnit(UnitEnum mBPUnit, string sUnit)
        {
            _BPUnit = mBPUnit;
            _sBPUnit = sUnit;
        }

        /// <summary>
        /// The content heads and the unit text ends each medicine tooltip built by showMedicine.
        /// </summary>
        public void MedicineInfo(string sContent, string sUnit)
        {
            _sMedicine = sContent;
            _sMedicineUnit = sUnit;
        }

        /// <summary>
        /// Only stores the targets; the shaded bands are drawn on the next setBPData.
        /// </summary>
        public void SetTarget(List<BPTargetRangeStructure> mTG)
        {
            _TG = mTG;
        }

        /// <summary>
        /// 顯示日期區間
        /// </summary>
        public void setDatePeriod(DatePeriedEnum mDatePeried, DateTime mFromDate, DateTime mEndDate)
        {
            // The maxima are reset so that the new period's data rescales the y axes from zero.
            // decideAxisXInterval must run before createDateIntervalList, which steps by the
            // _iDayInterval it sets.
            _maxSBP = 0;
            _maxDBP = 0;
            _maxHR = 0;
            _datePeriod = mDatePeried;
            _FromDate = mFromDate;
            _EndDate = mEndDate;
            // The chart areas are added last; their height, y scale and x maximum stay at their
            // earlier values until setChartAreaBP_Dynamic runs from setBPData.
            decideAxisXInterval();
            createDateIntervalList();
            setChartAreaBP_Fix();
        }

        /// <summary>
        /// The size always comes from a 21-pixel base, so repeated calls do not compound the size:
        /// a ratio of 1.5 gives 31.5, which rounds away from zero to a 32x32 bitmap resampled from
        /// the current image.
        /// </summary>
        public void changeIconSize(decimal mRation)
        {
            Image ori = _medIcon.Image;
            short mSize = System.Convert.ToInt16(Math.Round(new decimal(21) * mRation, 0, MidpointRounding.AwayFromZero));
            Size mIconSize = new Size(mSize, mSize);
            _medIcon.Image = new Bitmap(ori, mIconSize);
            ori.Dispose();
        }

        /// <summary>
        /// A null list keeps the previous data. The y scale must be picked before processBPData,
        /// which clamps display values against it and also sets AxisX_Maximum, which
        /// setChartAreaBP_Dynamic applies last.
        /// </summary>
        public void setBPData(List<BPRecords> myData)
        {
            if (myData != null)
            {
                _DataList = myData;
                _rawSBP = myData.Select(r => r.mSBPvalue).ToArray();
                _rawDBP = myData.Select(r => r.mDBPvalue).ToArray();
            }
            calculateChartY_Max_Rank();
            processBPData();
            // With targets, each named panel gets its band; without them only the first chart
            // area's strip lines are cleared.
            if (_TG != null && _TG.Count > 0)
                ShowTargetRange();
            else
                _Chart.ChartAreas[0].AxisY.StripLines.Clear();
            showPoint();
            setChartAreaBP_Dynamic();

        }

        /// <summary>
        /// Only fills the interval buckets; the icons appear when changeShowDaily runs with
        /// _bShowMedicine true, either directly or through MedicineShow.
        /// </summary>
        public void setMedicineDailyData(DailyTypeEnum mType, List<DailyRecords> myData)
        {
            _MedicineList = myData;
            processDailyData();
        }


        /// <summary>
        /// All existing titles are removed first, so the list passed in replaces every title.
        /// </summary>
        public void setAxisYTitle(List<BPTitleStructure> mBPTitle)
        {
            _Chart.Titles.Clear();
            for (int iCount = 0; iCount < mBPTitle.Count; iCount++)
                setTitle(mBPTitle[iCount]);
        }

        /// <summary>
        /// The title is docked right but placed by hand, in percent of the chart. With the default
        /// heights, the SBP title sits at Y 39-15=24, the DBP title at 73-20=53, and the pulse
        /// title at 85, each within its own panel.
        /// </summary>
        private void setTitle(BPTitleStructure mTitle)
        {
            Title T = new Title(mTitle.Title);
            T.Alignment = ContentAlignment.MiddleCenter;
            T.Docking = Docking.Right;
            T.TextOrientation = TextOrientation.Horizontal;
            T.Font = _chartAppr.AxisFont;
            T.ForeColor = _chartAppr.AxisColor;
            T.Position.Auto = false;
            T.Position.X = 5;
            switch (mTitle.Paras)
            {
                case BPParaTypeEnum.SBP:
                    T.Position.Y = _AxisY_DBP - 15;
                    break;
                case BPParaTypeEnum.DBP:
                    T.Position.Y = _AxisY_HR - 20;
                    break;
                case BPParaTypeEnum.HR:
                    T.Position.Y = 85;
                    break;
            }
            _Chart.Titles.Add(T);
        }

        /// <summary>
        /// The chart is rendered as PNG and then rescaled to a width of 800 with the aspect ratio
        /// kept. For example, 568x262 gives a ratio of about 1.408 and a height of about 368.9,
        /// which Convert.ToInt32 rounds to 369.
        /// </summary>
        public MemoryStream getImage()
        {   
            MemoryStream msTemp = new MemoryStream();
            _Chart.SaveImage(msTemp, ChartImageFormat.Png);
            msTemp.Position = 0;
            Image imgToResize = Image.FromStream(msTemp);
            //用TargetWidth算出比例值
            float TargetWidth = 800;
            float ratio = TargetWidth / imgToResize.Width;
            float TargetHeight = ratio * imgToResize.Height;
            Bitmap b = new Bitmap(imgToResize, Convert.ToInt32(TargetWidth), Convert.ToInt32(TargetHeight));
            imgToResize.Dispose();
            System.IO.MemoryStream ms2 = new MemoryStream();
            // Save leaves the stream's position after the written bytes, so a caller must rewind
            // it before reading.
            b.Save(ms2, System.Drawing.Imaging.ImageFormat.Png);
            b.Dispose();
            return ms2;
        }

        /// <summary>
        /// Renders the chart as an EMF vector image; ToArray copies the whole buffer no matter
        /// where the stream's position is.
        /// </summary>
        public byte[] getChartByteArray()
        {
            MemoryStream ms = new MemoryStream();
            _Chart.SaveImage(ms, ChartImageFormat.Emf);
            return ms.ToArray();
        }

        /// <summary>
        /// The three chart areas are created here but not added to the chart; setDatePeriod adds
        /// them. The series link to them by the same name constants, so the names must stay in
        /// step.
        /// </summary>
        private void chartInit()
        {

            _Chart.ChartAreas.Clear();
            _Chart.Series.Clear();
            _Chart.Titles.Clear();
            _Chart.Images.Add(_medIcon);
            _caSBP = new ChartArea(_sSBPName);
            _caDBP = new ChartArea(_sDBPName);
            _caHR = new ChartArea(_sHRName);
            setSeries();
            this.Width = _chartAppr.chartWidth;
            this.Height = _chartAppr.chartHeight;
            _Chart.Width = _chartAppr.chartWidth;
            _Chart.Height = _chartAppr.chartHeight;
            _Chart.BorderSkin.PageColor = _chartAppr.ChartBorderSkinPageColor;
            _Chart.BorderlineColor = _chartAppr.ChartBorderlineColor;
            _Chart.Location = new Point(0, 0);

            Controls.Add(_Chart);
        }

        /// <summary>
        /// All four series are point charts. The medicine series sits on the systolic area with no
        /// marker shape, so only the registered icon image is drawn at each of its points.
        /// </summary>
        private void setSeries()
        {
            _SBPSeries = new Series("SBPSeries");
            _SBPSeries.ChartArea = _sSBPName;
            _SBPSeries.ChartType = SeriesChartType.Point;
            _SBPSeries.MarkerStyle = MarkerStyle.Circle;
            _SBPSeries.MarkerSize = 8;
            _Chart.Series.Add(_SBPSeries);
            _DBPSeries = new Series("DBPSeries");
            _DBPSeries.ChartArea = _sDBPName;
            _DBPSeries.ChartType = SeriesChartType.Point;
            _DBPSeries.MarkerStyle = MarkerStyle.Circle;
            _DBPSeries.MarkerSize = 8;
            _Chart.Series.Add(_DBPSeries);
            _HRSeries = new Series("PRSeries");
            _HRSeries.ChartArea = _sHRName;
            _HRSeries.ChartType = SeriesChartType.Point;
            _HRSeries.MarkerStyle = MarkerStyle.Circle;
            _HRSeries.MarkerSize = 8;
            _Chart.Series.Add(_HRSeries);
            _MedicineSeries = new Series("MedicineSeries");
            _MedicineSeries.ChartArea = _sSBPName;
            _MedicineSeries.ChartType = SeriesChartType.Point;
            _MedicineSeries.MarkerStyle = MarkerStyle.None;
            _MedicineSeries.MarkerImage = _Chart.Images[0].Name;
            _Chart.Series.Add(_MedicineSeries);
        }

        /// <summary>
        /// Each target becomes one strip line running from Lo to Hi. For example, Lo 90 and Hi 130
        /// shade y 90 to 130. Target values are used as given, with no unit conversion.
        /// </summary>
        private void ShowTargetRange()
        {
            //取得血壓目標值
            StripLine sp = new StripLine();
            StripLine sp2 = new StripLine();
            StripLine sp3 = new StripLine();
            float fBP_Max;
            float fBP_Min;

            // Each parameter has one StripLine object and its area is cleared before the add, so a
            // second target with the same Paras overwrites the first and only the last one is
            // shown.
            for (int iCount = 0; iCount < _TG.Count; iCount++)
            {
                fBP_Max = _TG[iCount].Hi;
                fBP_Min = _TG[iCount].Lo;
                switch (_TG[iCount].Paras)
                {
                    case BPParaTypeEnum.SBP:
                        sp.IntervalOffset = Convert.ToDouble(fBP_Min);
                        sp.StripWidth = Convert.ToDouble(fBP_Max - fBP_Min);
                        sp.BackColor = _chartAppr.TargetRangeColor;
                        _caSBP.AxisY.StripLines.Clear();
                        _caSBP.AxisY.StripLines.Add(sp); //補上目標值，區間從目標起始開始
                        break;
                    case BPParaTypeEnum.DBP:
                        sp2.IntervalOffset = Convert.ToDouble(fBP_Min);
                        sp2.StripWidth = Convert.ToDouble(fBP_Max - fBP_Min);
                        sp2.BackColor = _chartAppr.TargetRangeColor;
                        _caDBP.AxisY.StripLines.Clear();
                        _caDBP.AxisY.StripLines.Add(sp2); //補上目標值，區間從目標起始開始
                        break;
                    case BPParaTypeEnum.HR:
                        sp3.IntervalOffset = Convert.ToDouble(fBP_Min);
                        sp3.StripWidth = Convert.ToDouble(fBP_Max - fBP_Min);
                        sp3.BackColor = _chartAppr.TargetRangeColor;
                        _caHR.AxisY.StripLines.Clear();
                        _caHR.AxisY.StripLines.Add(sp3); //補上目標值，區間從目標起始開始
                        break;
                }
            }
        }

        /// <summary>
        /// The readings are changed in place: systolic and diastolic are converted to _BPUnit, and
        /// a failed conversion stores 0. The pulse value is not converted.
        /// </summary>
        private void processBPData()
        {
            if (_DataList != null)
            {
                for (int iCount = 0; iCount < _DataList.Count; iCount++)
                {
                    // 轉換單位
                    float fSBPvalue;
                    float fDBPvalue;
                    if (UnitConversion.BP_MeterValueToOthers(BPParaTypeEnum.SBP, _BPUnit, _rawSBP[iCount], out fSBPvalue))
                        _DataList[iCount].mSBPvalue = fSBPvalue;
                    else
                        _DataList[iCount].mSBPvalue = 0;
                    if (UnitConversion.BP_MeterValueToOthers(BPParaTypeEnum.DBP, _BPUnit, _rawDBP[iCount], out fDBPvalue))
                        _DataList[iCount].mDBPvalue = fDBPvalue;
                    else
                        _DataList[iCount].mDBPvalue = 0;
                    // A reading above the axis maximum gets a display value of maximum plus a
                    // quarter rank, under the axis top at maximum plus half a rank. For example,
                    // an SBP of 320 mmHg gives maximum 300 and rank 50, so it is drawn at 312.5
                    // with the top at 325. The tooltip still shows the true value.
                    if (fSBPvalue <= AxisY_SBP_Maximum) _DataList[iCount].mSBPShowValue = fSBPvalue; else _DataList[iCount].mSBPShowValue = AxisY_SBP_Maximum + AxisY_SBP_Rank / 4;
                    if (fDBPvalue <= AxisY_DBP_Maximum) _DataList[iCount].mDBPShowValue = fDBPvalue; else _DataList[iCount].mDBPShowValue = AxisY_DBP_Maximum + AxisY_DBP_Rank / 4;
                    if (_DataList[iCount].mHRvalue <= AxisY_HR_Maximum) _DataList[iCount].mHRShowValue = _DataList[iCount].mHRvalue; else _DataList[iCount].mHRShowValue = AxisY_HR_Maximum + AxisY_HR_Rank / 4;

                }

                // Each reading goes into the first interval where start <= date < next start. The
                // last interval catches everything that no earlier interval matched, including
                // dates before _FromDate or past the range. Buckets are emptied first, so a
                // repeated call does not duplicate readings.
                for (int i = 0; i < _DateIntervalList.Count; i++)
                    _DateIntervalList[i].recList.Clear();
                for (int iRec = 0; iRec < _DataList.Count; iRec++)
                {
                    for (int i = 0; i < _DateIntervalList.Count; i++)
                    {
                        if (i == _DateIntervalList.Count - 1)
                        {
                            _DateIntervalList[i].recList.Add(_DataList[iRec]);
                            break;
                        }
                        if ((CommonFunction.convertDBDataStringToDate(_DataList[iRec].mDate) >= CommonFunction.convertStringToDate(_DateIntervalList[i].mDate, _chartAppr.DateTimeFormat))
                            && (CommonFunction.convertDBDataStringToDate(_DataList[iRec].mDate) < CommonFunction.convertStringToDate(_DateIntervalList[i + 1].mDate, _chartAppr.DateTimeFormat)))
                        {
                            _DateIntervalList[i].recList.Add(_DataList[iRec]);
                            break;
                        }

                    }
                }
            }
            // This is set even when there is no data. For example, 8 intervals of 6 slots give 49.
            AxisX_Maximum = (_DateIntervalList.Count * MaxIntervalCount) + 1;
        }


        /// <summary>
        /// Uses the same bucketing rule as processBPData, with the last interval catching every
        /// entry that no earlier interval matched.
        /// </summary>
        private void processDailyData()
        {
            if (_MedicineList != null)
            {
                for (int iRec = 0; iRec < _MedicineList.Count; iRec++)
                {
                    for (int i = 0; i < _DateIntervalList.Count; i++)
                    {
                        if (i == _DateIntervalList.Count - 1)
                        {
                            _DateIntervalList[i].medicineList.Add(_MedicineList[iRec]);
                            break;
                        }
                        if ((CommonFunction.convertDBDataStringToDate(_MedicineList[iRec].mDate) >= CommonFunction.convertStringToDate(_DateIntervalList[i].mDate, _chartAppr.DateTimeFormat))
                            && (CommonFunction.convertDBDataStringToDate(_MedicineList[iRec].mDate) < CommonFunction.convertStringToDate(_DateIntervalList[i + 1].mDate, _chartAppr.DateTimeFormat)))
                        {
                            _DateIntervalList[i].medicineList.Add(_MedicineList[iRec]);
                            break;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// For each reading, x = interval index × MaxIntervalCount + floor(hours since interval
        /// start / _iIntervalHour) + _AxisOffsetValue. The minutes are dropped from the span.
        /// </summary>
        private void showPoint()
        {
            DataPoint dataPoints, dataPoints2, dataPoints3;
            _SBPSeries.Points.Clear();
            _DBPSeries.Points.Clear();
            _HRSeries.Points.Clear();
            _Chart.ChartAreas[0].AxisX2.CustomLabels.Clear();
            int iNumAxis = 0;
            int iBaseAxis = 0;
            if (_DataList != null && _DataList.Count > 0)
            {
                DateTime tDBDateTime;
                DateTime tSBpMeterDateTime;
                string showDate;
                string showTime;
                float iDay;
                TimeSpan span;

                for (int i = 0; i < _DateIntervalList.Count; i++)
                {
                    iBaseAxis = i * MaxIntervalCount;
                    for (int j = 0; j < _DateIntervalList[i].recList.Count; j++)
                    {
                        // For example, with a 1-day interval and 6 slots (4 hours each), a reading
                        // at 14:30 in interval 2 spans 14 hours. floor(14/4)=3 gives x = 12+3+2 =
                        // 17.
                        tSBpMeterDateTime = CommonFunction.convertStringToDate(_DateIntervalList[i].mDate, _chartAppr.DateTimeFormat);
                        tDBDateTime = CommonFunction.convertDBStringToDateTime(_DateIntervalList[i].recList[j].mDate, _DateIntervalList[i].recList[j].mTime);
                        span = tDBDateTime - tSBpMeterDateTime;

                        iDay = (float)span.Days * 24 + (float)span.Hours;
                        iNumAxis = iBaseAxis + Convert.ToInt16(Math.Floor((iDay / _iIntervalHour))) + _AxisOffsetValue;
                        showDate = CommonFunction.convertDBDateToShowingString(_DateIntervalList[i].recList[j].mDate, _chartAppr.DateTimeFormat);
                        showTime = CommonFunction.convertDBTimeToShowingString(_DateIntervalList[i].recList[j].mTime, _chartAppr.HourType);
                        dataPoints = new DataPoint(iNumAxis, _DateIntervalList[i].recList[j].mSBPShowValue);
                        dataPoints2 = new DataPoint(iNumAxis, _DateIntervalList[i].recList[j].mDBPShowValue);
                        dataPoints3 = new DataPoint(iNumAxis, _DateIntervalList[i].recList[j].mHRShowValue);
                        // The tooltip shows the converted value rather than the clamped display
                        // value, so an off-scale reading still reports its real number.
                        dataPoints.ToolTip = showDate + " " + showTime + Environment.NewLine + _DateIntervalList[i].recList[j].mSBPvalue.ToString() + " " + _sBPUnit;
                        dataPoints2.ToolTip = showDate + " " + showTime + Environment.NewLine + _DateIntervalList[i].recList[j].mDBPvalue.ToString() + " " + _sBPUnit;
                        dataPoints3.ToolTip = showDate + " " + showTime + Environment.NewLine + _DateIntervalList[i].recList[j].mHRvalue.ToString() + " " + _sHRUnit;
                        setPointColor(ref dataPoints, _DateIntervalList[i].recList[j].mSBPStatus);
                        setPointColor(ref dataPoints2, _DateIntervalList[i].recList[j].mDBPStatus);
                        setPointColor(ref dataPoints3, _DateIntervalList[i].recList[j].mHRStatus);
                        _SBPSeries.Points.Add(dataPoints);
                        _DBPSeries.Points.Add(dataPoints2);
                        _HRSeries.Points.Add(dataPoints3);
                    }
                    // The date label spans the interval's whole slot range on the top axis of the
                    // first chart area only.
                    _Chart.ChartAreas[0].AxisX2.CustomLabels.Add((iBaseAxis), (iBaseAxis + MaxIntervalCount), _DateIntervalList[i].mDate, 0, LabelMarkStyle.SideMark);

                }
            }
            else
            {
                // With no readings, the labels start one slot earlier, and each series gets one
                // point at x 1 and its axis maximum with marker size 0, so nothing visible is
                // drawn but no series is empty.
                for (int i = 0; i < _DateIntervalList.Count; i++)
                {
                    iBaseAxis = i * MaxIntervalCount - 1;
                    _Chart.ChartAreas[0].AxisX2.CustomLabels.Add((iBaseAxis), (iBaseAxis + MaxIntervalCount), _DateIntervalList[i].mDate, 0, LabelMarkStyle.SideMark);
                }
                dataPoints = new DataPoint(1, AxisY_SBP_Maximum);
                dataPoints.MarkerSize = 0;
                _SBPSeries.Points.Add(dataPoints);
                dataPoints2 = new DataPoint(1, AxisY_DBP_Maximum);
                dataPoints2.MarkerSize = 0;
                _DBPSeries.Points.Add(dataPoints2);
                dataPoints3 = new DataPoint(1, AxisY_HR_Maximum);
                dataPoints3.MarkerSize = 0;
                _HRSeries.Points.Add(dataPoints3);
            }


        }

        /// <summary>
        /// Statuses other than the three handled ones leave the point's default colour.
        /// </summary>
        private void setPointColor(ref DataPoint mPoint, RangeEnum mRange)
        {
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
        /// The points are cleared first, so toggling the display never stacks duplicate icons.
        /// </summary>
        private void showMedicine()
        {
            DataPoint dataPoints;
            int iNumAxis = 0;
            int iBaseAxis = 0;
            _MedicineSeries.Points.Clear();
            DateTime tDBDateTime;
            DateTime tSBpMeterDateTime;
            string showDate;
            string showTime;
            float iDay;
            TimeSpan span;

            for (int i = 0; i < _DateIntervalList.Count; i++)
            {
                iBaseAxis = i * MaxIntervalCount;

                for (int j = 0; j < _DateIntervalList[i].medicineList.Count; j++)
                {
                    tSBpMeterDateTime = CommonFunction.convertStringToDate(_DateIntervalList[i].mDate, _chartAppr.DateTimeFormat);
                    tDBDateTime = CommonFunction.convertDBStringToDateTime(_DateIntervalList[i].medicineList[j].mDate, _DateIntervalList[i].medicineList[j].mTime);
                    span = tDBDateTime - tSBpMeterDateTime;

                    iDay = (float)span.Days * 24 + (float)span.Hours;
                    // Uses the same slot formula as showPoint, so an icon lines up horizontally
                    // with readings taken in the same hours.
                    iNumAxis = iBaseAxis + Convert.ToInt16(Math.Floor((iDay / _iIntervalHour))) + _AxisOffsetValue;
                    showDate = CommonFunction.convertDBDateToShowingString(_DateIntervalList[i].medicineList[j].mDate, _chartAppr.DateTimeFormat);
                    showTime = CommonFunction.convertDBTimeToShowingString(_DateIntervalList[i].medicineList[j].mTime, _chartAppr.HourType);
                    // Every icon sits at a fixed height of the SBP maximum minus two thirds of a
                    // rank. For example, 150 and 20 give about 136.7, inside the top band of the
                    // systolic panel.
                    dataPoints = new DataPoint(iNumAxis, AxisY_SBP_Maximum - (AxisY_SBP_Rank / 3 * 2));
                    dataPoints.ToolTip = _sMedicine + Environment.NewLine + showDate + " " + showTime + Environment.NewLine + _DateIntervalList[i].medicineList[j].mValue.ToString() + " " + _sMedicineUnit;
                    _MedicineSeries.Points.Add(dataPoints);
                }
            }
        }

        /// <summary>
        /// Reapplies the heights and axis ranges before drawing or clearing the icons, using the
        /// current _bShowMedicine flag.
        /// </summary>
        public void changeShowDaily()
        {
            setChartAreaBP_Dynamic();
            if (_bShowMedicine)
                showMedicine();
            else
                _MedicineSeries.Points.Clear();
        }

        /// <summary>
        /// Adds the three areas with fixed percent positions: X 8 and width 87 for all, with Y at
        /// 5, _AxisY_DBP and _AxisY_HR. Their heights are only set later in setChartAreaBP_Dynamic.
        /// </summary>
        private void setChartAreaBP_Fix()
        {
            if (!_Chart.ChartAreas.Contains(_caSBP))
                _Chart.ChartAreas.Add(_caSBP);
            _caSBP.BorderColor = _chartAppr.ChartBorderlineColor;
            _caSBP.BackColor = _chartAppr.ChartBackGroundColor;
            _caSBP.BorderDashStyle = ChartDashStyle.Solid;
            _caSBP.Position.Auto = false;
            _caSBP.Position.X = 8;
            _caSBP.Position.Y = 5;
            _caSBP.Position.Width = 87;

            _caSBP.AxisY.Minimum = 0;
            _caSBP.AxisY.ScrollBar.Enabled = false;
            _caSBP.AxisY.ScaleView.Zoomable = true;
            _caSBP.AxisY.ArrowStyle = AxisArrowStyle.None;
            _caSBP.AxisY.LabelStyle.Format = "####0.#";
            _caSBP.AxisY.LabelStyle.Font = _chartAppr.AxisFont;
            _caSBP.AxisY.LabelStyle.ForeColor = _chartAppr.AxisColor;
            _caSBP.AxisY.LineColor = _chartAppr.ChartBorderlineColor;
            _caSBP.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            _caSBP.AxisY.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _caSBP.AxisY.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
            // The bottom X axis is hidden, and the top secondary axis carries the grid and date
            // labels in each panel.
            _caSBP.AxisX.Enabled = AxisEnabled.False;
            _caSBP.AxisX2.Enabled = AxisEnabled.True;

            _caSBP.AxisX.Minimum = 0;
            _caSBP.AxisX.Maximum = AxisX_Maximum;
            _caSBP.AxisX2.Minimum = 0;
            _caSBP.AxisX2.Maximum = AxisX_Maximum;
            _caSBP.AxisX2.ScrollBar.Enabled = false;
            _caSBP.AxisX2.IsStartedFromZero = false;
            // With offset 2 and an interval of MaxIntervalCount (set in setChartAreaBP_Dynamic),
            // the vertical grid lines fall at 2, 8, 14 and so on when there are 6 slots per
            // interval.
            _caSBP.AxisX2.IntervalOffset = _AxisOffsetValue;
            _caSBP.AxisX2.ArrowStyle = AxisArrowStyle.None;
            _caSBP.AxisX2.LabelStyle.Font = _chartAppr.AxisFont;
            _caSBP.AxisX2.LabelStyle.ForeColor = _chartAppr.AxisColor;
            _caSBP.AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            _caSBP.AxisX2.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _caSBP.AxisX2.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
            _caSBP.AxisX2.LineColor = _chartAppr.ChartBorderlineColor;


            if (!_Chart.ChartAreas.Contains(_caDBP))
                _Chart.ChartAreas.Add(_caDBP);
            // Aligning with the systolic area keeps the plot regions of all three panels lined up
            // on the same x range.
            _caDBP.AlignWithChartArea = _sSBPName;
            _caDBP.Position.Auto = false;
            _caDBP.Position.X = 8;
            _caDBP.Position.Y = _AxisY_DBP;
            _caDBP.Position.Width = 87;
            _caDBP.BorderColor = _chartAppr.ChartBorderlineColor;
            _caDBP.BackColor = _chartAppr.ChartBackGroundColor;
            _caDBP.BorderDashStyle = ChartDashStyle.Solid;
            _caDBP.AxisY.Minimum = 0;
            _caDBP.AxisY.ScrollBar.Enabled = false;
            _caDBP.AxisY.ScaleView.Zoomable = true;
            _caDBP.AxisY.ArrowStyle = AxisArrowStyle.None;
            _caDBP.AxisY.LabelStyle.Format = "####0.#";
            _caDBP.AxisY.LabelStyle.Font = _chartAppr.AxisFont;
            _caDBP.AxisY.LabelStyle.ForeColor = _chartAppr.AxisColor;
            _caDBP.AxisY.LineColor = _chartAppr.ChartBorderlineColor;
            _caDBP.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            _caDBP.AxisY.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _caDBP.AxisY.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
            _caDBP.AxisX.Enabled = AxisEnabled.False;
            _caDBP.AxisX2.Enabled = AxisEnabled.True;
            _caDBP.AxisX.Minimum = 0;
            _caDBP.AxisX.Maximum = AxisX_Maximum;
            _caDBP.AxisX2.Minimum = 0;
            _caDBP.AxisX2.Maximum = AxisX_Maximum;
            _caDBP.AxisX2.ScrollBar.Enabled = false;
            _caDBP.AxisX2.IsStartedFromZero = false;
            _caDBP.AxisX2.IntervalOffset = _AxisOffsetValue;
            _caDBP.AxisX2.ArrowStyle = AxisArrowStyle.None;
            _caDBP.AxisX2.LabelStyle.Enabled = true;
            _caDBP.AxisX2.LabelStyle.Font = _chartAppr.AxisFont;
            _caDBP.AxisX2.LabelStyle.ForeColor = _chartAppr.AxisColor;
            _caDBP.AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            _caDBP.AxisX2.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _caDBP.AxisX2.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
            _caDBP.AxisX2.LineColor = _chartAppr.ChartBorderlineColor;

            if (!_Chart.ChartAreas.Contains(_caHR))
                _Chart.ChartAreas.Add(_caHR);
            _caHR.AlignWithChartArea = _sSBPName;
            _caHR.Position.Auto = false;
            _caHR.Position.X = 8;
            _caHR.Position.Y = _AxisY_HR;
            _caHR.Position.Width = 87;
            _caHR.BorderColor = _chartAppr.ChartBorderlineColor;
            _caHR.BackColor = _chartAppr.ChartBackGroundColor;
            _caHR.BorderDashStyle = ChartDashStyle.Solid;
            _caHR.AxisY.Minimum = 0;
            _caHR.AxisY.ScrollBar.Enabled = false;
            _caHR.AxisY.ScaleView.Zoomable = true;
            _caHR.AxisY.ArrowStyle = AxisArrowStyle.None;
            _caHR.AxisY.LabelStyle.Format = "####0.#";
            _caHR.AxisY.LabelStyle.Font = _chartAppr.AxisFont;
            _caHR.AxisY.LabelStyle.ForeColor = _chartAppr.AxisColor;
            _caHR.AxisY.LineColor = _chartAppr.ChartBorderlineColor;
            _caHR.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            _caHR.AxisY.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _caHR.AxisY.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
            _caHR.AxisX.Enabled = AxisEnabled.False;
            _caHR.AxisX2.Enabled = AxisEnabled.True;
            _caHR.AxisX.Minimum = 0;
            _caHR.AxisX.Maximum = AxisX_Maximum;
            _caHR.AxisX2.Minimum = 0;
            _caHR.AxisX2.Maximum = AxisX_Maximum;
            _caHR.AxisX2.ScrollBar.Enabled = false;
            _caHR.AxisX2.IsStartedFromZero = false;
            _caHR.AxisX2.IntervalOffset = _AxisOffsetValue;
            _caHR.AxisX2.ArrowStyle = AxisArrowStyle.None;
            _caHR.AxisX2.LabelStyle.Enabled = true;
            _caHR.AxisX2.LabelStyle.Font = _chartAppr.AxisFont;
            _caHR.AxisX2.LabelStyle.ForeColor = _chartAppr.AxisColor;
            _caHR.AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            _caHR.AxisX2.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _caHR.AxisX2.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
            _caHR.AxisX2.LineColor = _chartAppr.ChartBorderlineColor;
        }

        /// <summary>
        /// For example, an SBP maximum of 150 with rank 20 gives an axis from 0 to 160 with labels
        /// every 20. The x maximum and the grid step follow the current interval layout.
        /// </summary>
        private void setChartAreaBP_Dynamic()
        {
            _caSBP.Position.Height = _SBPTrendHeight;
            _caSBP.AxisY.Maximum = AxisY_SBP_Maximum + AxisY_SBP_Rank / 2;
            _caSBP.AxisY.Interval = AxisY_SBP_Rank;
            _caSBP.AxisX.Maximum = AxisX_Maximum;
            _caSBP.AxisX2.Maximum = AxisX_Maximum;
            _caSBP.AxisX2.Interval = MaxIntervalCount;
            _caDBP.Position.Height = _DBPTrendHeight;
            _caDBP.AxisY.Maximum = AxisY_DBP_Maximum + AxisY_DBP_Rank / 2;
            _caDBP.AxisY.Interval = AxisY_DBP_Rank;
            _caDBP.AxisX.Maximum = AxisX_Maximum;
            _caDBP.AxisX2.Maximum = AxisX_Maximum;
            _caDBP.AxisX2.Interval = MaxIntervalCount;
            _caHR.Position.Height = _HRTrendHeight;
            _caHR.AxisY.Maximum = AxisY_HR_Maximum + AxisY_HR_Rank / 2;
            _caHR.AxisY.Interval = AxisY_HR_Rank;
            _caHR.AxisX.Maximum = AxisX_Maximum;
            _caHR.AxisX2.Maximum = AxisX_Maximum;
            _caHR.AxisX2.Interval = MaxIntervalCount;
        }

        /// <summary>
        /// Finds the largest raw value of each kind, converts it to the display unit, and picks a
        /// fixed maximum and rank from a table. With a null list or a failed conversion, the
        /// smallest scale is used.
        /// </summary>
        private void calculateChartY_Max_Rank()
        {
            float fSBPMeterShowMax = 0;
            float fDBPMeterShowMax = 0;
            float fHRMeterShowMax = 0;
            if (_DataList != null)
            {
                for (int i = 0; i < _DataList.Count; i++)
                {
                    // This compares the raw values kept by setBPData, not the converted ones.
                    if (_rawSBP[i] > _maxSBP) _maxSBP = _rawSBP[i];
                    if (_rawDBP[i] > _maxDBP) _maxDBP = _rawDBP[i];
                    if (_DataList[i].mHRvalue > _maxHR) _maxHR = _DataList[i].mHRvalue;
                }
                if (!UnitConversion.BP_MeterValueToOthers(BPParaTypeEnum.SBP, _BPUnit, _maxSBP, out fSBPMeterShowMax)) fSBPMeterShowMax = 0;
                if (!UnitConversion.BP_MeterValueToOthers(BPParaTypeEnum.DBP, _BPUnit, _maxDBP, out fDBPMeterShowMax)) fDBPMeterShowMax = 0;
                if (!UnitConversion.BP_MeterValueToOthers(BPParaTypeEnum.HR, _BPUnit, _maxHR, out fHRMeterShowMax)) fHRMeterShowMax = 0;
            }
            else
            {
                fSBPMeterShowMax = 0;
                fDBPMeterShowMax = 0;
                fHRMeterShowMax = 0;
            }
            // Pulse table: up to 100 gives 100/20, up to 150 gives 150/30, up to 200 gives 200/40,
            // and anything above gives 250/50. For example, a maximum of 132 gives a 150 scale
            // with a step of 30.
            if (fHRMeterShowMax == 0)
            {
                AxisY_HR_Maximum = 100;
                AxisY_HR_Rank = 20;
            }
            else if (fHRMeterShowMax <= 100)
            {
                AxisY_HR_Maximum = 100;
                AxisY_HR_Rank = 20;
            }
            else if (fHRMeterShowMax <= 150)
            {
                AxisY_HR_Maximum = 150;
                AxisY_HR_Rank = 30;
            }
            else if (fHRMeterShowMax <= 200)
            {
                AxisY_HR_Maximum = 200;
                AxisY_HR_Rank = 40;
            }
            else
            {
                AxisY_HR_Maximum = 250;
                AxisY_HR_Rank = 50;
            }

            // Systolic and diastolic scales depend on the unit. Any unit other than kPa uses the
            // mmHg table.
            switch (_BPUnit)
            {
                case UnitEnum.kPa:
                    if (fSBPMeterShowMax == 0)
                    {
                        AxisY_SBP_Maximum = 20;
                        AxisY_SBP_Rank = 3;
                    }
                    else if (fSBPMeterShowMax <= 20)
                    {
                        AxisY_SBP_Maximum = 20;
                        AxisY_SBP_Rank = 3;
                    }
                    else if (fSBPMeterShowMax <= 27)
                    {
                        AxisY_SBP_Maximum = 27;
                        AxisY_SBP_Rank = 4;
                    }
                    else if (fSBPMeterShowMax <= 34)
                    {
                        AxisY_SBP_Maximum = 34;
                        AxisY_SBP_Rank = 5;
                    }
                    else
                    {
                        AxisY_SBP_Maximum = 40;
                        AxisY_SBP_Rank = 6;
                    }
                    // In the kPa diastolic table, no data gives 14/2 while a maximum up to 7 gives
                    // 7/2, so an empty chart has a taller scale than a low one.
                    if (fDBPMeterShowMax == 0)
                    {
                        AxisY_DBP_Maximum = 14;
                        AxisY_DBP_Rank = 2;
                    }
                    else if (fDBPMeterShowMax <= 7)
                    {
                        AxisY_DBP_Maximum = 7;
                        AxisY_DBP_Rank = 2;
                    }
                    else if (fDBPMeterShowMax <= 20)
                    {
                        AxisY_DBP_Maximum = 20;
                        AxisY_DBP_Rank = 3;
                    }
                    else
                    {
                        AxisY_DBP_Maximum = 27;
                        AxisY_DBP_Rank = 4;
                    }
                    break;
                case UnitEnum.mmHg:
                default:
                    // For example, an SBP maximum of 172 mmHg falls in the 200/30 band, so the
                    // axis runs to 215 with labels every 30.
                    if (fSBPMeterShowMax == 0)
                    {
                        AxisY_SBP_Maximum = 150;
                        AxisY_SBP_Rank = 20;
                    }
                    else if (fSBPMeterShowMax <= 150)
                    {
                        AxisY_SBP_Maximum = 150;
                        AxisY_SBP_Rank = 20;
                    }
                    else if (fSBPMeterShowMax <= 200)
                    {
                        AxisY_SBP_Maximum = 200;
                        AxisY_SBP_Rank = 30;
                    }
                    else if (fSBPMeterShowMax <= 250)
                    {
                        AxisY_SBP_Maximum = 250;
                        AxisY_SBP_Rank = 40;
                    }
                    else
                    {
                        AxisY_SBP_Maximum = 300;
                        AxisY_SBP_Rank = 50;
                    }
                    if (fDBPMeterShowMax == 0)
                    {
                        AxisY_DBP_Maximum = 100;
                        AxisY_DBP_Rank = 20;
                    }
                    else if (fDBPMeterShowMax <= 100)
                    {
                        AxisY_DBP_Maximum = 100;
                        AxisY_DBP_Rank = 20;
                    }
                    else if (fDBPMeterShowMax <= 150)
                    {
                        AxisY_DBP_Maximum = 150;
                        AxisY_DBP_Rank = 30;
                    }
                    else
                    {
                        AxisY_DBP_Maximum = 200;
                        AxisY_DBP_Rank = 40;
                    }
                    break;
            }
        }


        /// <summary>
        /// 100 minus the 5 percent start gives 95. That yields heights of ceil(33.25)=34, 34 and
        /// ceil(28.5)=29, a diastolic top of 39 and a pulse top of 73.
        /// </summary>
        private void CalculateChartAreaHeight()
        {
            double value = 100 - _ChartStartY;
            _SBPTrendHeight = Convert.ToInt32(Math.Ceiling(value * 0.35));
            _DBPTrendHeight = Convert.ToInt32(Math.Ceiling(value * 0.35));
            _HRTrendHeight = Convert.ToInt32(Math.Ceiling(value * 0.30));
            _AxisY_DBP = _ChartStartY + _SBPTrendHeight;
            _AxisY_HR = _AxisY_DBP + _DBPTrendHeight;
        }


        /// <summary>
        /// Fixed periods map directly to an interval size and slot count; other DatePeriedEnum
        /// values not listed keep the previous settings.
        /// </summary>
        private void decideAxisXInterval()
        {
            switch (_datePeriod)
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
                    // One minute is subtracted from the start so the span is rounded up. For
                    // example, a start at midnight and an end exactly 7 days later give
                    // ceil(7.0007) = 8 days, which is the two-week case, while an end at 6 days
                    // 23:59 gives 7 and stays in the one-week case.
                    TimeSpan mTime = new TimeSpan(_EndDate.Ticks - (_FromDate.AddMinutes(-1).Ticks));
                    int iDaySpan = Convert.ToInt32(Math.Ceiling(mTime.TotalDays));
                    if (iDaySpan <= 7) //1週
                    {
                        _AxisXInterval = MPTrendAxisXEnum.Day1;
                        MaxIntervalCount = 6;
                    }
                    else if (iDaySpan <= 14) //2週
                    {
                        _AxisXInterval = MPTrendAxisXEnum.Day2;
                        MaxIntervalCount = 6;
                    }
                    else if (iDaySpan <= 31) //1月
                    {
                        _AxisXInterval = MPTrendAxisXEnum.Week1;
                        MaxIntervalCount = 7;
                    }
                    else if (iDaySpan <= 93) //3月
                    {
                        _AxisXInterval = MPTrendAxisXEnum.Week2;
                        MaxIntervalCount = 7;
                    }
                    else if (iDaySpan <= (365)) //1年
                    {
                        _AxisXInterval = MPTrendAxisXEnum.Month2;
                        MaxIntervalCount = 8;
                    }
                    else if (iDaySpan <= (365 * 2)) //2年
                    {
                        _AxisXInterval = MPTrendAxisXEnum.Month3;
                        MaxIntervalCount = 8;
                    }
                    else  //大於2年
                    {
                        _AxisXInterval = MPTrendAxisXEnum.Year;
                        MaxIntervalCount = 8;
                    }
                    break;
            }
            _iDayInterval = (short)_AxisXInterval;
            // Integer hours per slot: 24 × days / slots, truncated. For example, 1 day over 6
            // slots gives 4, 2 days over 6 give 8, and 7 days over 7 give 24.
            _iIntervalHour = Convert.ToInt16(24 * _iDayInterval / MaxIntervalCount);
        }

        /// <summary>
        /// Starts at _FromDate and adds one bucket every _iDayInterval days while the start is not
        /// past the end. Each bucket's date is stored as a display string, which showPoint and the
        /// bucketing later parse back.
        /// </summary>
        private void createDateIntervalList()
        {
            BPDateInterval dateInterval;
            DateTime SBPMeterDate = _FromDate;
            if (_DateIntervalList != null)
                _DateIntervalList = null;
            _DateIntervalList = new List<BPDateInterval>();
            // This extends the _EndDate field itself, so the range includes one extra interval.
            // For example, a start on day 0 and an end on day 6 with 1-day intervals give buckets
            // for days 0 through 7, which is 8 buckets.
            _EndDate = _EndDate.AddDays(_iDayInterval);
            while (SBPMeterDate <= _EndDate)
            {
                dateInterval = new BPDateInterval();
                dateInterval.mDate = CommonFunction.convertDateToString(SBPMeterDate, _chartAppr.ShowDateTimeFormat);
                dateInterval.recList = new List<BPRecords>();
                dateInterval.medicineList = new List<DailyRecords>();
                _DateIntervalList.Add(dateInterval);
                SBPMeterDate = SBPMeterDate.AddDays(_iDayInterval);
            }
        }


        /// <summary>
        /// 清除 Components
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container and then the base control, which also disposes child
            // controls such as _Chart.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BPTrendChart
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "BPTrendChart";
            this.Size = new System.Drawing.Size(568, 262);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
