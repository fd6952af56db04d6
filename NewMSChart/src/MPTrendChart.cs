/*
 * Draws a time-trend chart of meter readings, with optional carbohydrate and exercise column
 * panels below it and medicine icons on the main plot, and exports it as a resized PNG stream or
 * as EMF bytes. The caller sets a period with setDatePeriod, which picks how many days each x-axis
 * interval covers and builds _DateIntervalList, one bucket per interval; setMPData and
 * setDailyData then sort records into those buckets and turn them into DataPoints. X positions are
 * slot numbers: each bucket spans MaxIntervalCount slots, and a record's x is its bucket's first
 * slot plus the hours since the bucket start divided by _iIntervalHour. changeShowDaily applies
 * which panels are visible and recomputes the percentage layout that both the chart areas and the
 * Y-axis titles read, so the shared fields must be filled in order: titles, target and units
 * first, then period, then data, then visibility.
 */
#region using

using NewMSChart.Define;
using NewMSChart.DataDefine;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using NewMSChart.Properties;

#endregion using

namespace NewMSChart
{
    /// <summary>
    /// Holds a single Chart child that fills the control; the MP, Carbs and Exercise ChartAreas are
    /// created once in chartInit and afterwards only added to or removed from that chart as panels
    /// are shown or hidden, so their settings survive between calls.
    /// </summary>
    public class MPTrendChart : UserControl
    {
        #region 宣告
        /// <summary>
        /// Area names; a series is bound to an area by this string, so _MPSeries and
        /// _MedicineSeries always draw in the MP area, while the column series get the Carbs or
        /// Exercise name only when changeShowDaily shows their panel.
        /// </summary>
        private const string _sMPName = "MP";
        private const string _sCarbsName = "Carbs";
        private const string _sExerciseName = "Exercise";
        private const string _sMedicineName = "Medicine";
        /// <summary>
        /// Number of x-axis slots one bucket occupies; decideAxisXInterval sets it to 6, 7 or 8,
        /// and it feeds the slot hours, every x position, AxisX_Maximum and the spacing of the
        /// vertical grid lines.
        /// </summary>
        private int MaxIntervalCount = 6;//'改用MaxIntervalCount代表該區域要切割多少人份
        /// <summary>
        /// Added to every computed x and used as the AxisX2 IntervalOffset of all three areas, so
        /// points and bucket grid lines are shifted by the same amount.
        /// </summary>
        private int _AxisOffsetValue = 2;//因為要在week的左邊空出一個點，所以第一個IntervalValue應該是2;
        /// <summary>
        /// Heights in percent of the chart, filled by CalculateChartAreaHeight and read by the area
        /// and title layout code.
        /// </summary>
        private int _MPTrendHeight;
        private int _DailyColumnHeight;
        /// <summary>
        /// AxisX_Maximum is set by processMPData from the bucket count; AxisY_Maximum and
        /// AxisY_Rank, the top value and grid step of the MP axis, are set by
        /// calculateChartY_Max_Rank from the largest reading.
        /// </summary>
        private int AxisX_Maximum = 0;
        private int AxisY_Maximum = 0;
        private float AxisY_Rank = 0;
        /// <summary>
        /// Top edges, in chart percent, of the carbs and exercise areas; CalculateChartAreaHeight
        /// leaves the one for a hidden panel at zero.
        /// </summary>
        private int _AxisY_Carb;
        private int _AxisY_Exercise;
        /// <summary>
        /// Largest bucket totals and largest raw reading; setDatePeriod resets all three and in
        /// between they can only grow.
        /// </summary>
        private float _maxCarbsValue;
        private float _maxExerciseValue;
        private float _maxMPValue;
        /// <summary>
        /// _MPParas and _MPUnit select the unit conversion and the Y range table; _sMPUnit is only
        /// the unit text appended to reading tooltips.
        /// </summary>
        private MPParaTypeEnum _MPParas;
        private Define.UnitEnum _MPUnit;
        private string _sMPUnit;
        /// <summary>
        /// Label written at the top of each medicine tooltip, supplied through MedicineContent.
        /// </summary>
        private string _sMedicine;
        #endregion 宣告

        #region 圖表元件
        private Chart _Chart;
        private Title _title_MP;
        private Title _title_Carbs;
        private Title _title_Exercise;
        private IContainer components = null;
        #endregion 圖表元件

        #region 變數
        /// <summary>
        /// Appearance settings: sizes, colours, fonts, date formats and, in ShowChartsType, the
        /// panel flags currently applied to the chart.
        /// </summary>
        private BGTrendApperance _chartAppr;//設定值
        /// <summary>
        /// Panel flags requested by the latest changeShowDaily call; the layout and title code read
        /// these rather than the applied flags in _chartAppr.
        /// </summary>
        private TrendCharsStructure _newShowDaily;
        private List<MPRecords> _DataList;//資料
        /// <summary>
        /// One MPDateInterval per x-axis interval in date order; each holds its readings, its
        /// medicine records and its carbs and exercise totals plus the date range of those totals.
        /// </summary>
        private List<MPDateInterval> _DateIntervalList;//依時間間隔區分的
        private List<DailyRecords> _CarbsList;
        private List<DailyRecords> _ExerciseList;
        private List<DailyRecords> _MedicineList;
        /// <summary>
        /// Interval width chosen from the period; its enum value is used directly as the number of
        /// days per bucket in _iDayInterval.
        /// </summary>
        private MPTrendAxisXEnum _AxisXInterval;
        private int _iDayInterval;
        /// <summary>
        /// Hours covered by one x slot, computed as 24 * _iDayInterval / MaxIntervalCount.
        /// </summary>
        private int _iIntervalHour;
        /// <summary>
        /// Top margin, in chart percent, above the MP area; the remaining 100 - 5 = 95 percent is
        /// split among the visible areas.
        /// </summary>
        private int _ChartStartY = 5;
        private DateTime _FromDate;
        private DateTime _EndDate;
        private DatePeriedEnum _datePeriod;

        /// <summary>
        /// 血糖值
        /// </summary>
        private Series _MPSeries;
        /// <summary>
        /// 碳水化合物
        /// </summary>
        private Series _CarbSeries;
        /// <summary>
        /// 運動
        /// </summary>
        private Series _ExerciseSeries;
        /// <summary>
        /// 藥物
        /// </summary>
        private Series _MedicineSeries;
        /// <summary>
        /// 血糖值的圖表區域
        /// </summary>
        private ChartArea _caMP;
        /// <summary>
        /// 碳水化合物的圖表區域
        /// </summary>
        private ChartArea _caCarbs;
        /// <summary>
        /// 運動的圖表區域
        /// </summary>
        private ChartArea _caExercise;
        /// <summary>
        /// Target range; Lo and Hi become _MinTG and _MaxTG, the lower edge and the top of the
        /// shaded band on the MP axis.
        /// </summary>
        private TargetRangeStructure _TG;
        /// <summary>
        /// Unit labels per daily type; showColumn and showMedicine loop over this list to find the
        /// first entry of their type, so it must be set before either runs.
        /// </summary>
        private List<DailyUnit> _DailyUnitList;
        private float _MinTG;
        private float _MaxTG;
        /// <summary>
        /// Icon drawn for every medicine marker; chartInit registers it in _Chart.Images and
        /// _MedicineSeries refers to it by its name.
        /// </summary>
        private NamedImage _medIcon;
        #endregion


        #region 屬性
        /// <summary>
        /// Write-only; only showMedicine reads it, so it has to be set before medicine markers are
        /// built for it to appear in their tooltips.
        /// </summary>
        public string MedicineContent { set { _sMedicine = value; } }
        #endregion
        #region Public functions
        
        /// <summary>
        /// Construct
        /// </summary>
        /// <param name="mChartAppr"></param>
        /// <param name="mParas"></param>
        /// <param name="mUnit"></param>
        /// <param name="sUnit"></param>
        public MPTrendChart( BGTrendApperance mChartAppr, MPParaTypeEnum mParas, Define.UnitEnum mUnit, string sUnit)
        {
            // _Chart and _medIcon must exist before chartInit, which adds the icon to
            // _Chart.Images so that setSeries can take its name as the medicine marker image.
            InitializeComponent();
            _chartAppr = mChartAppr;
            _MPParas = mParas;
            _MPUnit = mUnit;
            _sMPUnit = sUnit;
            _Chart = new Chart();
            _medIcon = new NamedImage("MedIcon", Resources.S_MedIcon);
            // Layout percentages are computed from the initial panel flags here, because
            // setDatePeriod sizes the MP title from _MPTrendHeight before any changeShowDaily
            // call.
            chartInit();
            CalculateChartAreaHeight();
        }

        /// <summary>
        /// 設定單位
        /// </summary>
        /// <param name="mMPUnit"></param>
        /// <param name="sUnit"></param>
        public void setMPUnit(Define.UnitEnum mMPUnit, string sUnit)
        {
            // Only stores the unit; it takes effect when the next setMPData converts readings and
            // picks the Y range table with it.
            _MPUnit = mMPUnit;
            _sMPUnit = sUnit;
        }

        /// <summary>
        /// 設定該用戶的Target
        /// </summary>
        /// <param name="mTG"></param>
        public void SetTarget(TargetRangeStructure mTG)
        {
            // Must be set before setMPData, which reads Lo and Hi through processTargetRange to
            // draw the band.
            _TG = mTG;
        }

        /// <summary>
        /// Decide CharArea 時間範圍的參數，以這個函數的呼叫該區域為主，
        ///     因為此工具箱是給其他人使用的，該人的本系統有指定時間範圍功能
        ///     所以改用直接呼叫的方式
        /// </summary>
        /// <param name="mDatePeried">時間間距</param>
        /// <param name="mFromDate">起始時間</param>
        /// <param name="mEndDate">結束時間</param>
        public void setDatePeriod(DatePeriedEnum mDatePeried, DateTime mFromDate, DateTime mEndDate)
        {
            // The maxima are reset because the buckets are rebuilt below and all totals start
            // again from zero.
            _maxMPValue = 0;
            _maxCarbsValue = 0;
            _maxExerciseValue = 0;
            _datePeriod = mDatePeried;
            _FromDate = mFromDate;
            _EndDate = mEndDate;
            // decideAxisXInterval has to run first: it sets _iDayInterval, by which
            // createDateIntervalList steps, and MaxIntervalCount, which every later position uses.
            decideAxisXInterval();
            createDateIntervalList();
            // setChartAreaMP_Fix adds _caMP to the emptied chart once, making it ChartAreas[0], which
            // setMPData and showPoint address by index.
            setChartAreaMP_Fix();
            setChartAreaDaily_Fix();
            // setTitle_Dynamic reads _title_MP without a null check, so setMPAxisY_Title must have
            // been called before setDatePeriod.
            setTitle_Dynamic();
        }
        public void changeIconSize(decimal mRation)
        {
            Image sourceImage = _medIcon.Image;
            // Scales the 21-pixel base size by the ratio and rounds halves away from zero: a ratio
            // of 1.5 gives 31.5, which becomes a 32 by 32 icon.
            Int16 mSize =Convert.ToInt16(Math.Round(new decimal(21) * mRation,0,MidpointRounding.AwayFromZero));
            Size NewSize = new Size(mSize, mSize);
            // The size always comes from 21 times the ratio, but the pixels are resampled from
            // whatever image the icon currently holds.
            _medIcon.Image = new Bitmap(sourceImage, NewSize);
            sourceImage.Dispose();
        }
        /// <summary>
        /// 帶入MPRecords
        /// </summary>
        /// <param name="myData"></param>
        public void setMPData(List<MPRecords> myData)
        {
            // A null argument keeps the previously stored list, and the steps below still run on
            // it.
            if(myData != null)
                _DataList = myData;
            // Must come before processMPData, which overwrites each mPvalue with its converted
            // value and clamps display heights against the AxisY_Maximum chosen here.
            calculateChartY_Max_Rank();//得到最大範圍與區隔數字
            processMPData();//依時間區隔距離做分類，並且將資料加入圖表Serie
            // Fills _MinTG and _MaxTG from the target given to SetTarget before the band is drawn.
            if(processTargetRange())
                ShowTargetRange();
            else _Chart.ChartAreas[0].AxisY.StripLines.Clear();
            // Both processing and plotting walk _DateIntervalList, so setDatePeriod must have
            // built it first; the Y range reaches the area only when changeShowDaily next calls
            // setChartAreaMP_Dynamic.
            showPoint();//將資料設定上去
        }

        /// <summary>
        /// 設定碳水化合物、運動、藥物的資料三種其中之一
        /// </summary>
        /// <param name="mType"></param>
        /// <param name="myData"></param>
        public void setDailyData(DailyTypeEnum mType, List<DailyRecords> myData)
        {
            // Each case stores the list and adds it into the current buckets without drawing;
            // totals accumulate, so passing the same type twice without a new setDatePeriod adds
            // its values twice. Columns and medicine icons are drawn later by changeShowDaily.
            switch (mType)
            {
                case DailyTypeEnum.Medicine:
                    _MedicineList = myData;
                    processDailyData(mType);
                    break;
                case DailyTypeEnum.Carb:
                    _CarbsList = myData;
                    processDailyData(mType);
                    break;
                case DailyTypeEnum.Exercise:
                    _ExerciseList = myData;
                    processDailyData(mType);
                    break;
            }
        }

        /// <summary>
        /// 改變設定，click閉眼按鈕範圍
        /// </summary>
        /// <param name="mDaily"></param>
        public void changeShowDaily(TrendCharsStructure mDaily)
        {
            // Stored first because the layout and title methods called below read the requested
            // flags; each block then acts only where the request differs from the applied flags in
            // _chartAppr, and turning medicine off just clears its points.
            _newShowDaily = mDaily;
            // Copies AxisY_Maximum, AxisY_Rank and AxisX_Maximum from the last setMPData into the
            // MP area on every call, whether or not any flag changed.
            setChartAreaMP_Dynamic();

            //藥物要先做，因為如果ChartArea都沒有的話就算加上去也不會有的
            if (_newShowDaily.bMedicine != _chartAppr.ShowChartsType.bMedicine)
                if (_newShowDaily.bMedicine)
                    showMedicine();                    
                else
                    _MedicineSeries.Points.Clear();

            // Layout is recomputed when either daily flag changes, since both panels share the
            // space below the MP area and a change to one resizes the other.
            if(_newShowDaily.bCarbs != _chartAppr.ShowChartsType.bCarbs || 
                _newShowDaily.bExercise != _chartAppr.ShowChartsType.bExercise)
            {
                // CalculateChartAreaHeight must run before setChartArea_Dynamic, which copies its
                // heights and top positions into the areas and adds or removes them.
                CalculateChartAreaHeight();
                setChartArea_Dynamic();
                if (_newShowDaily.bCarbs)
                {
                    // Column series are added to the chart only when first shown, after
                    // setChartArea_Dynamic has put the named area into the chart; showColumn
                    // appends, so the series is cleared first and each pass rebuilds its
                    // points.
                    if (!_Chart.Series.Contains(_CarbSeries))
                        _Chart.Series.Add(_CarbSeries);
                    _CarbSeries.ChartArea = _sCarbsName;
                    _CarbSeries.Points.Clear();
                    showColumn(DailyTypeEnum.Carb);
                }                    
                if (_newShowDaily.bExercise)
                {
                    if (!_Chart.Series.Contains(_ExerciseSeries))
                        _Chart.Series.Add(_ExerciseSeries);
                    _ExerciseSeries.ChartArea = _sExerciseName;
                    _ExerciseSeries.Points.Clear();
                    showColumn(DailyTypeEnum.Exercise);
                }
            }
            // Records the request as applied, so the next call compares against it.
            _chartAppr.ShowChartsType = _newShowDaily;
            setTitle_Dynamic();
        }

        /// <summary>
        /// 設定X軸標題
        /// </summary>
        /// <param name="mAxisXTitle"></param>
        public void setAxisX_Title(string mAxisXTitle)
        {
            // Each call adds another Title; Position.Auto is turned off, so the fixed 20 by 10
            // percent box at 85, 85 rather than the docking decides where it appears.
            Title mTG = new Title(mAxisXTitle);
            mTG.Alignment = ContentAlignment.MiddleRight;
            mTG.Docking = Docking.Left;
            mTG.TextOrientation = TextOrientation.Horizontal;
            mTG.Font = _chartAppr.AxisFont;
            mTG.ForeColor = _chartAppr.AxisColor;
            mTG.Position.Auto = false;
            mTG.Position.Height = 10;
            mTG.Position.Width = 20;
            mTG.Position.X = 85;
            mTG.Position.Y = 85;
            _Chart.Titles.Add(mTG);
        }

        /// <summary>
        /// 設定血糖值Y軸標題
        /// </summary>
        /// <param name="mMPTitle"></param>
        public void setMPAxisY_Title(string mMPTitle)
        {
            // Only the field is replaced; a title added to _Chart.Titles by an earlier call stays
            // in the collection.
            if (_title_MP != null)
                _title_MP = null;
            _title_MP = new Title(mMPTitle);
            _title_MP.Alignment = ContentAlignment.MiddleCenter;
            _title_MP.Docking = Docking.Left;
            _title_MP.TextOrientation = TextOrientation.Rotated270;//垂直向
            _title_MP.Font = _chartAppr.AxisFont;
            _title_MP.ForeColor = _chartAppr.AxisColor;
            //設定固定的位置，在後來都不要變更
            _title_MP.Position.Auto = false;
            // Its size and place are left to setTitle_Dynamic, which gives it the MP area height
            // and a 10 percent width at the chart's left edge.
            _Chart.Titles.Add(_title_MP);
        }

        /// <summary>
        /// 設定碳水與運動的Y軸標題
        /// </summary>
        /// <param name="sCarbs"></param>
        /// <param name="sExercise"></param>
        /// <param name="mOrientation"></param>
        public void setDaily_Title(string sCarbs,string sExercise,TextOrientation mOrientation)
        {
            // Builds both daily titles at the current layout values but does not add them;
            // setTitle_Dynamic adds or removes each one as its panel is shown, turns it horizontal
            // and moves it to its area top plus 2.
            if (_title_Carbs != null)
                _title_Carbs = null;
            _title_Carbs = new Title(sCarbs);
            _title_Carbs.Alignment = ContentAlignment.MiddleCenter;
            _title_Carbs.Docking = Docking.Left;
            _title_Carbs.TextOrientation = mOrientation;
            _title_Carbs.Font = _chartAppr.AxisFont;
            _title_Carbs.ForeColor = _chartAppr.AxisColor;
            //設定固定的位置，在後來都不要變更
            _title_Carbs.Position.Auto = false;
            // Takes _DailyColumnHeight as CalculateChartAreaHeight last left it, which is 0 when
            // no panel was shown; setTitle_Dynamic sets it again when the panel is shown.
            _title_Carbs.Position.Height = _DailyColumnHeight;
            _title_Carbs.Position.Width = 10;
            _title_Carbs.Position.X = 0;
            _title_Carbs.Position.Y = _AxisY_Carb;
            if (_title_Exercise != null)
                _title_Exercise = null;
            _title_Exercise = new Title(sExercise);
            _title_Exercise.Alignment = ContentAlignment.MiddleCenter;
            _title_Exercise.Docking = Docking.Left;
            _title_Exercise.TextOrientation = mOrientation;
            _title_Exercise.Font = _chartAppr.AxisFont;
            _title_Exercise.ForeColor = _chartAppr.AxisColor;
            //設定固定的位置，在後來都不要變更
            _title_Exercise.Position.Auto = false;
            _title_Exercise.Position.Height = _DailyColumnHeight;
            _title_Exercise.Position.Width = 10;
            _title_Exercise.Position.X = 0;
            _title_Exercise.Position.Y = _AxisY_Exercise;
        }

        public void setDailyUnit(List<DailyUnit> DailyUnitList)
        {
            // Must be set before changeShowDaily shows any panel or medicine, since showColumn and
            // showMedicine loop over this list.
            _DailyUnitList = DailyUnitList;
        }

        /// <summary>
        /// 回傳圖片的MemoryStream
        /// </summary>
        /// <returns></returns>
        public System.IO.MemoryStream getImage()
        {
            // Renders the chart as PNG, reloads it and scales it to 800 pixels wide while keeping
            // the aspect ratio: a 1000 by 600 render becomes 800 by 480.
            System.IO.MemoryStream MStream = new System.IO.MemoryStream();
            //這邊可能會遇到錯誤因為System.ArgumentException 的字串不在FormatImage的選項內，這會發生在某些情況
            _Chart.SaveImage(MStream, ChartImageFormat.Png);
            MStream.Position = 0;
            Image im = Image.FromStream(MStream);
            ImageFormat strF = im.RawFormat;
            float t = 800;//圖表圖檔寬度為800
            float r = t / (float)im.Width * (float)im.Height;
            Bitmap bm = new Bitmap(im, Convert.ToInt32(t), Convert.ToInt32(r));
            System.IO.MemoryStream MStream_NewSize = new System.IO.MemoryStream();
            bm.Save(MStream_NewSize, ImageFormat.Png);
            bm.Dispose();
            im.Dispose();
            // The stream is returned with its Position at the end, where Save left it, so a reader
            // has to seek to 0 first.
            return MStream_NewSize;

        }
        public byte[] getChartByteArray()
        {
            System.IO.MemoryStream MStream = new System.IO.MemoryStream();
            //這邊可能會遇到錯誤因為System.ArgumentException 的字串不在FormatImage的選項內，這會發生在某些情況
            _Chart.SaveImage(MStream, ChartImageFormat.Emf);
            return MStream.ToArray();
        }
        #endregion

        #region Internal functions
        /// <summary>
        /// 最基礎設定，大小尺寸
        /// </summary>
        private void chartInit()
        {
            // Clears everything first; the three areas are only constructed here and are put into
            // the chart later by setChartAreaMP_Fix and setChartArea_Dynamic.
            _Chart.ChartAreas.Clear();
            _Chart.Series.Clear();
            _Chart.Titles.Clear();
            // The icon must be in Images before setSeries runs, because it reads Images[0].Name
            // for the medicine marker.
            _Chart.Images.Add(_medIcon);

            _caMP = new ChartArea(_sMPName);
            _caCarbs = new ChartArea(_sCarbsName);
            _caExercise = new ChartArea(_sExerciseName);
            //先將圖表區域相關屬性固定，讓後來要改動的時候比較好過
            #region 常態性設定
            setSeries();
            #endregion 常態性設定

            // Control and chart take the same size from the appearance settings, with the chart
            // placed at the origin so it fills the control.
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
        /// 設定血糖值與碳水化合物、運動和藥物的Serie，藥物屬性在後面做變動，
        /// 因為要以Points的圖示展現並且要加上圖示
        /// </summary>
        private void setSeries()
        {
            // Readings and medicine markers share the MP area; the medicine series turns off the
            // built-in marker shape and draws the registered icon instead.
            _MPSeries = new Series("MPSeries");
            _MPSeries.ChartArea = _sMPName;
            _MPSeries.ChartType = SeriesChartType.Point;
            _MPSeries.MarkerStyle = MarkerStyle.Circle;
            _MPSeries.MarkerSize = 8;
            _Chart.Series.Add(_MPSeries);

            _MedicineSeries = new Series("MedicineSeries");
            _MedicineSeries.ChartArea = _sMPName;
            _MedicineSeries.ChartType = SeriesChartType.Point;
            _MedicineSeries.MarkerStyle = MarkerStyle.None;
            _MedicineSeries.MarkerImage = _Chart.Images[0].Name;
            _Chart.Series.Add(_MedicineSeries);

            // Column series get no area here and are not added to the chart; changeShowDaily binds
            // and adds each one when its panel is first shown.
            _CarbSeries = new Series("CarbsSeries");
            _CarbSeries.ChartType = SeriesChartType.Column;
            _CarbSeries.Color = _chartAppr.CarbsColor;
            _CarbSeries.BorderWidth = 1;

            _ExerciseSeries = new Series("ExerciseSeries");
            _ExerciseSeries.ChartType = SeriesChartType.Column;
            _ExerciseSeries.Color = _chartAppr.ExerciseColor;
            _ExerciseSeries.BorderWidth = 1;
        }

        /// <summary>
        /// 將用戶的TargetRange轉換成Single
        /// </summary>
        /// <returns></returns>
        private bool processTargetRange()
        {
            // Converts the target bounds to float for the strip line and returns true once both
            // conversions have run.
            _MinTG = Convert.ToSingle(_TG.Lo);
            _MaxTG = Convert.ToSingle(_TG.Hi);
            bool result = true;
            return result;
        }
        private void ShowTargetRange()
        {
            // With no Interval set, the strip is drawn once, from IntervalOffset upward by
            // StripWidth: Lo 70 and Hi 140 shade 70 to 140 on the Y axis. Clearing first keeps a
            // single band across repeated setMPData calls.
            StripLine mStrip = new StripLine();
            mStrip.IntervalOffset = _MinTG;
            mStrip.StripWidth = _MaxTG - _MinTG;
            mStrip.BackColor = _chartAppr.TargetRangeColor;
            _caMP.AxisY.StripLines.Clear();
            _caMP.AxisY.StripLines.Add(mStrip);
        }
        /// <summary>
        /// 處理血糖值資料
        /// </summary>
        private void processMPData()
        {
            // Readings are converted in place, so the list handed to setMPData is modified:
            // mPvalue holds the converted value shown in tooltips and mShowValue the height
            // actually plotted.
            if (_DataList != null)
            {
                //_DataList的值是判斷過後的mmol/L值，當要依使用者的不同而改變圖表時，
                //在此做換算mgdL
                float mValue = 0.0F;
                for (int i = 0; i < _DataList.Count; i++)
                {
                    // A failed conversion stores 0 as the reading.
                    if(General.UnitConversion
                        .MP_MeterValueToOthers(_MPParas, _MPUnit, _DataList[i].mPvalue, out mValue))
                        _DataList[i].mPvalue = mValue;
                    else
                        _DataList[i].mPvalue = 0f;
                    // Readings above the axis top are drawn just above it: with AxisY_Maximum 250
                    // and AxisY_Rank 20, a reading of 300 is plotted at 255, inside the 10-unit
                    // headroom setChartAreaMP_Dynamic adds for an axis top of 260.
                    if (mValue<=AxisY_Maximum)
                        _DataList[i].mShowValue = mValue;
                    else
                        _DataList[i].mShowValue = AxisY_Maximum+ (AxisY_Rank/4);
                }
                //初步區分list裡的日期時間，分配到_DateIntervalList裡
                for (int i = 0; i < _DataList.Count; i++)
                {
                    // A record goes into the first bucket whose start is at or before it and whose
                    // next start is after it; anything not matched earlier, including records
                    // before the first start or after the last one, falls into the last bucket.
                    for (int j = 0; j < _DateIntervalList.Count; j++)
                    {
                        if (j == _DateIntervalList.Count - 1)
                        {
                            _DateIntervalList[j].recList.Add(_DataList[i]);
                            break;
                        }
                        else if (CommonFunction.convertDBDataStringToDate(_DataList[i].mDate) >=
                            CommonFunction.convertStringToDate(_DateIntervalList[j].mDate, _chartAppr.DateTimeFormat) &&
                            (CommonFunction.convertDBDataStringToDate(_DataList[i].mDate) <
                            CommonFunction.convertStringToDate(_DateIntervalList[j + 1].mDate, _chartAppr.DateTimeFormat)))
                        {
                            _DateIntervalList[j].recList.Add(_DataList[i]);
                            break;
                        }
                    }
                }
            }            
            // One slot more than the buckets cover: 8 buckets of 6 slots give an x maximum of 49.
            // This runs even when no readings were given.
            AxisX_Maximum = _DateIntervalList.Count * MaxIntervalCount + 1;
        }

        /// <summary>
        /// 處理日常資料
        /// </summary>
        /// <param name="mType"></param>
        private void processDailyData(DailyTypeEnum mType)
        {
            // Carbs and exercise use the same bucket matching as readings, but add values into a
            // total instead of keeping each record.
            switch (mType)
            {
                case DailyTypeEnum.Carb:
                    if (_CarbsList != null)
                    {
                        for (int i = 0; i < _CarbsList.Count; i++)
                        {
                            for (int j = 0; j < _DateIntervalList.Count; j++)
                            {
                                if (j == _DateIntervalList.Count - 1)
                                {
                                    // Only positive values move the date range: the first one into
                                    // an empty bucket sets both ends and later ones move the end,
                                    // so the range is right only when records arrive in date
                                    // order.
                                    if (_CarbsList[i].mValue > 0)
                                    {
                                        if (_DateIntervalList[j].carbs <= 0)
                                        {
                                            _DateIntervalList[j].strFromDate = _CarbsList[i].mDate;
                                            _DateIntervalList[j].strEndDate = _CarbsList[i].mDate;
                                        }
                                        else
                                            _DateIntervalList[j].strEndDate = _CarbsList[i].mDate;
                                    }
                                        

                                    _DateIntervalList[j].carbs += _CarbsList[i].mValue;

                                }
                                else if (
                                CommonFunction.convertDBDataStringToDate(_CarbsList[i].mDate) >=
                                CommonFunction.convertStringToDate(_DateIntervalList[j].mDate, _chartAppr.DateTimeFormat) &&
                                (CommonFunction.convertDBDataStringToDate(_CarbsList[i].mDate) <
                                CommonFunction.convertStringToDate(_DateIntervalList[j + 1].mDate, _chartAppr.DateTimeFormat)))
                                {
                                    if (_CarbsList[i].mValue > 0)
                                    {
                                        if (_DateIntervalList[j].carbs <= 0)
                                        {
                                            _DateIntervalList[j].strFromDate = _CarbsList[i].mDate;
                                            _DateIntervalList[j].strEndDate = _CarbsList[i].mDate;
                                        }
                                        else
                                            _DateIntervalList[j].strEndDate = _CarbsList[i].mDate;
                                    }
                                    _DateIntervalList[j].carbs += _CarbsList[i].mValue;
                                    break;
                                }
                            }
                        }
                        // The largest bucket total becomes the base of the carbs Y grid step in
                        // setChartArea_Dynamic.
                        for (int i = 0; i < _DateIntervalList.Count; i++)
                        {
                            if (_maxCarbsValue < _DateIntervalList[i].carbs)
                                _maxCarbsValue = _DateIntervalList[i].carbs;
                        }
                    }
                    break;
                case DailyTypeEnum.Exercise:
                    if (_ExerciseList != null)
                    {
                        for (int i = 0; i < _ExerciseList.Count; i++)
                        {
                            for (int j = 0; j < _DateIntervalList.Count; j++)
                            {
                                if (j == _DateIntervalList.Count - 1)
                                {
                                    if (_ExerciseList[i].mValue > 0)
                                    {
                                        if (_DateIntervalList[j].exercise <= 0)
                                        {
                                            _DateIntervalList[j].strExerciseFromDate = _ExerciseList[i].mDate;
                                            _DateIntervalList[j].strExerciseEndDate = _ExerciseList[i].mDate;
                                        }
                                        else
                                            _DateIntervalList[j].strExerciseEndDate = _ExerciseList[i].mDate;
                                    }
                                    _DateIntervalList[j].exercise += _ExerciseList[i].mValue;
                                }
                                else if (
                                CommonFunction.convertDBDataStringToDate(_ExerciseList[i].mDate) >=
                                CommonFunction.convertStringToDate(_DateIntervalList[j].mDate, _chartAppr.DateTimeFormat) &&
                                (CommonFunction.convertDBDataStringToDate(_ExerciseList[i].mDate) <
                                CommonFunction.convertStringToDate(_DateIntervalList[j + 1].mDate, _chartAppr.DateTimeFormat)))
                                {
                                    if (_ExerciseList[i].mValue > 0)
                                    {
                                        if (_DateIntervalList[j].exercise <= 0)
                                        {
                                            _DateIntervalList[j].strExerciseFromDate = _ExerciseList[i].mDate;
                                            _DateIntervalList[j].strExerciseEndDate = _ExerciseList[i].mDate;
                                        }
                                        else
                                            _DateIntervalList[j].strExerciseEndDate = _ExerciseList[i].mDate;
                                    }
                                    _DateIntervalList[j].exercise += _ExerciseList[i].mValue;
                                    break;
                                }
                            }
                        }
                        for (int i = 0; i < _DateIntervalList.Count; i++)
                        {
                            if (_maxExerciseValue < _DateIntervalList[i].exercise)
                                _maxExerciseValue = _DateIntervalList[i].exercise;
                        }
                    }
                    break;
                case DailyTypeEnum.Medicine:
                    if (_MedicineList != null)
                    {
                        // Medicine records are kept whole per bucket, like readings, so
                        // showMedicine can place each one at its own time.
                        for (int i = 0; i < _MedicineList.Count; i++)
                        {
                            for (int j = 0; j < _DateIntervalList.Count; j++)
                            {
                                if (j == _DateIntervalList.Count - 1)
                                {
                                    _DateIntervalList[j].medicineList.Add(_MedicineList[i]);
                                    break;
                                }
                                else if (CommonFunction.convertDBDataStringToDate(_MedicineList[i].mDate) >=
                                    CommonFunction.convertStringToDate(_DateIntervalList[j].mDate,
                                    _chartAppr.DateTimeFormat) && (CommonFunction.convertDBDataStringToDate(_MedicineList[i].mDate) <
                                    CommonFunction.convertStringToDate(_DateIntervalList[j + 1].mDate, _chartAppr.DateTimeFormat)))
                                {
                                    _DateIntervalList[j].medicineList.Add(_MedicineList[i]);
                                    break;
                                }
                            }
                        }
                    }
                    break;
            }

        }

        /// <summary>
        /// 顯示血糖值
        /// </summary>
        private void showPoint()
        {
            DataPoint mPoint;
            int x, intservalIndex = 0;

            // _MPSeries and the top axis date labels are cleared first, so every call rebuilds
            // them.
            _MPSeries.Points.Clear();
            _caMP.AxisX2.CustomLabels.Clear();
            if (_DataList != null && _DataList.Count>0)
            {
                DateTime t1, t2;
                string sDate, sTime;
                float diff;
                TimeSpan tsDiff;
                #region setting point position
                for (int i = 0; i < _DateIntervalList.Count; i++)
                {
                    // Bucket i starts at slot i * MaxIntervalCount, where showMedicine and
                    // showColumn start the same bucket.
                    intservalIndex = i * MaxIntervalCount;
                    for (int x2 = 0; x2 < _DateIntervalList[i].recList.Count; x2++)
                    {
                        t2 = CommonFunction.convertStringToDate(_DateIntervalList[i].mDate, _chartAppr.DateTimeFormat);
                        t1 = CommonFunction.convertDBStringToDateTime(
                            _DateIntervalList[i].recList[x2].mDate, _DateIntervalList[i].recList[x2].mTime);
                        tsDiff = new TimeSpan(t1.Ticks - t2.Ticks);
                        // Elapsed time counts whole days and hours only; minutes are dropped, so a
                        // reading 10 hours 59 minutes in counts as 10.
                        diff = tsDiff.Days * 24 + tsDiff.Hours;
                        // Worked example: bucket 1 with 6 slots of 4 hours starts at 6; a reading
                        // 10 hours in lands in slot floor(10 / 4) = 2, so x = 6 + 2 + 2 = 10.
                        x = intservalIndex + Convert.ToInt16(Math.Floor(diff / _iIntervalHour)) + _AxisOffsetValue;
                        sDate = CommonFunction.convertDBDateToShowingString(
                            _DateIntervalList[i].recList[x2].mDate,
                            _chartAppr.DateTimeFormat);
                        sTime = CommonFunction.convertDBTimeToShowingString(
                            _DateIntervalList[i].recList[x2].mTime,
                            _chartAppr.HourType);
                        mPoint = new DataPoint(x, _DateIntervalList[i].recList[x2].mShowValue);
                        mPoint.ToolTip = sDate + " " + sTime + Environment.NewLine
                            + _DateIntervalList[i].recList[x2].mPvalue.ToString()
                            + " " + _sMPUnit;
                        // A status other than the three listed leaves the point in the series'
                        // default colour.
                        switch (_DateIntervalList[i].recList[x2].mTGStatus)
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
                        _MPSeries.Points.Add(mPoint);
                    }
                    // Each bucket's date is written on the top axis over its own span, from its
                    // start slot to the start of the next bucket.
                    _Chart.ChartAreas[0].AxisX2.CustomLabels.Add(intservalIndex
                        , intservalIndex + MaxIntervalCount, _DateIntervalList[i].mDate, 0, LabelMarkStyle.SideMark);
                }
                #endregion
            }
            else
            {
                for (int i = 0; i < _DateIntervalList.Count; i++)
                {
                    intservalIndex = i * MaxIntervalCount - 1;
                    _Chart.ChartAreas[0].AxisX2.CustomLabels.Add(intservalIndex
                        , intservalIndex + MaxIntervalCount, _DateIntervalList[i].mDate, 0, LabelMarkStyle.SideMark);
                }
                // With no readings, only the date labels are added plus one zero-size point at x 1
                // and the axis top, so the series is never empty.
                mPoint = new DataPoint(1, AxisY_Maximum);
                mPoint.MarkerSize = 0;
                _MPSeries.Points.Add(mPoint);
            }                       
        }

        private void showMedicine()
        {
            DataPoint mPoint;
            int x, intservalIndex = 0;
            DateTime t1, t2;
            string sDate, sTime;
            float diff;
            TimeSpan tsDiff;
            string mDailyUnit = string.Empty;

            intservalIndex = 0;
            x = 0;

            // Clearing first makes each call a full rebuild of the medicine markers, unlike
            // showColumn and showPoint.
            _MedicineSeries.Points.Clear();
            // Takes the first medicine entry's unit; with no such entry the tooltip unit stays
            // empty.
            for (int i = 0; i < _DailyUnitList.Count; i++)
            {
                if (_DailyUnitList[i].dailyType == DailyTypeEnum.Medicine)
                {
                    mDailyUnit = _DailyUnitList[i].sUnit;
                    break;
                }
            }
            for (int i = 0; i < _DateIntervalList.Count; i++)
            {
                // Unlike showPoint, no 1 is subtracted here, so a medicine taken at the same time
                // as a reading sits one slot to its right.
                intservalIndex = i * MaxIntervalCount;

                for (int x2 = 0; x2 < _DateIntervalList[i].medicineList.Count; x2++)
                {
                    t2 = CommonFunction.convertStringToDate(_DateIntervalList[i].mDate, _chartAppr.DateTimeFormat);
                    t1 = CommonFunction.convertDBStringToDateTime(
                        _DateIntervalList[i].medicineList[x2].mDate, _DateIntervalList[i].medicineList[x2].mTime);
                    tsDiff = new TimeSpan(t1.Ticks - t2.Ticks);
                    diff = tsDiff.Days * 24 + tsDiff.Hours;
                    x = intservalIndex + Convert.ToInt16(Math.Floor(diff / _iIntervalHour)) + _AxisOffsetValue;
                    sDate = CommonFunction.convertDBDateToShowingString(
                        _DateIntervalList[i].medicineList[x2].mDate, _chartAppr.DateTimeFormat);
                    sTime = CommonFunction.convertDBTimeToShowingString(
                        _DateIntervalList[i].medicineList[x2].mTime, _chartAppr.HourType);
                    // Icons sit two thirds of a grid step below the axis top: with AxisY_Maximum
                    // 250 and AxisY_Rank 20 that is about 236.7.
                    mPoint = new DataPoint(x, AxisY_Maximum - (AxisY_Rank / 3 * 2));
                    mPoint.ToolTip = _sMedicine + Environment.NewLine
                        + sDate + " " + sTime + Environment.NewLine
                        + _DateIntervalList[i].medicineList[x2].mValue.ToString()
                        + " " + mDailyUnit;
                    _MedicineSeries.Points.Add(mPoint);
                }
            }
        }

        private void showColumn(DailyTypeEnum mType)
        {
            DataPoint mPoint;
            int x, intservalIndex = 0;
            string mDailyUnit = string.Empty;

            intservalIndex = 0;
            x = 0;

            for (int i = 0; i < _DailyUnitList.Count; i++)
            {
                if (_DailyUnitList[i].dailyType == mType)
                {
                    mDailyUnit = _DailyUnitList[i].sUnit;
                    break;
                }
            }
            
            for (int i = 0; i < _DateIntervalList.Count; i++)
            {
                intservalIndex = i * MaxIntervalCount;
                // Always six sub-slots per bucket regardless of MaxIntervalCount; only sub-slot 3
                // carries the total and the rest are zero-height columns, so bucket 0's column
                // stands at x = 0 + 3 + 2 = 5.
                for (int x2 = 0; x2 < 6; x2++)
                {
                    x = intservalIndex + x2 + _AxisOffsetValue;
                    switch (mType)
                    {
                        case DailyTypeEnum.Carb:
                            if (x2 == 3)
                            {
                                mPoint = new DataPoint(x, _DateIntervalList[i].carbs);
                                if (_DateIntervalList[i].carbs > 0)
                                {
                                    // A tooltip is only set for a positive total; it shows the
                                    // first and last dates of the positive records that went into
                                    // the bucket.
                                    mPoint.ToolTip =
                                        CommonFunction.convertDBDateToShowingString(
                            _DateIntervalList[i].strFromDate, _chartAppr.DateTimeFormat) + "~" +
                                        CommonFunction.convertDBDateToShowingString(
                            _DateIntervalList[i].strEndDate, _chartAppr.DateTimeFormat) + Environment.NewLine +
                                        _DateIntervalList[i].carbs.ToString() + " " + mDailyUnit;
                                }

                            }
                            else
                                mPoint = new DataPoint(x, 0);
                            _CarbSeries.Points.Add(mPoint);
                            break;
                        case DailyTypeEnum.Exercise:
                            if (x2 == 3)
                            {
                                mPoint = new DataPoint(x, _DateIntervalList[i].exercise);
                                if (_DateIntervalList[i].exercise > 0)
                                {
                                    mPoint.ToolTip =
                                        CommonFunction.convertDBDateToShowingString(
                            _DateIntervalList[i].strExerciseFromDate, _chartAppr.DateTimeFormat) + "~" +
                                        CommonFunction.convertDBDateToShowingString(
                            _DateIntervalList[i].strExerciseEndDate, _chartAppr.DateTimeFormat) + Environment.NewLine +
                                        _DateIntervalList[i].exercise.ToString() + " " + mDailyUnit;
                                }
                            }
                            else
                                mPoint = new DataPoint(x, 0);
                            _ExerciseSeries.Points.Add(mPoint);
                            break;
                    }
                }
            }
        }
        #region 設定圖表區域
        /// <summary>
        /// 設定圖表區域血糖值的部分屬性，固定不變的
        /// </summary>
        private void setChartAreaMP_Fix()
        {
            // Position values are percentages of the chart: the MP area starts 8 from the left and
            // 5 from the top and is 87 wide, while its height comes later from
            // setChartAreaMP_Dynamic.
            if (!_Chart.ChartAreas.Contains(_caMP))
                _Chart.ChartAreas.Add(_caMP);
            _caMP.BorderColor = _chartAppr.ChartBorderlineColor;
            _caMP.BackColor = _chartAppr.ChartBackGroundColor;
            _caMP.BorderDashStyle = ChartDashStyle.Solid;
            #region 設定AxisY(左邊)          
            _caMP.Position.Auto = false;
            _caMP.Position.X = 8;
            _caMP.Position.Y = 5;
            _caMP.Position.Width = 87;
            
            _caMP.AxisY.Minimum = 0;
            _caMP.AxisY.ScrollBar.Enabled = false;
            _caMP.AxisY.ScaleView.Zoomable = true;
            _caMP.AxisY.ArrowStyle = AxisArrowStyle.None;
            // Labels show at most one decimal, enough for the 0.5 steps of the mmol ranges.
            _caMP.AxisY.LabelStyle.Format = "####0.#";
            _caMP.AxisY.LabelStyle.Font = _chartAppr.AxisFont;
            _caMP.AxisY.LabelStyle.ForeColor = _chartAppr.AxisColor;
            _caMP.AxisY.LineColor = _chartAppr.ChartBorderlineColor;
            _caMP.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            _caMP.AxisY.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _caMP.AxisY.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
            // With no parameter type the range is a fixed 300 in steps of 50 and the value labels
            // are hidden.
            if (_MPParas == MPParaTypeEnum.NaN)
                _caMP.AxisY.LabelStyle.Enabled = false;
            #endregion 設定AxisY(左邊)
            #region 設定AxisX(下面)
            _caMP.AxisX.Minimum = 0;
            // The bottom X axis is hidden and the top one, AxisX2, carries the date labels and
            // bucket grid lines; setChartAreaMP_Dynamic gives both the same maximum so they stay
            // in step.
            _caMP.AxisX.Enabled = AxisEnabled.False;
            _caMP.AxisX2.Enabled = AxisEnabled.True;
            _caMP.AxisX2.ScrollBar.Enabled = false;
            _caMP.AxisX2.IsStartedFromZero = false;
            _caMP.AxisX2.IntervalOffset = _AxisOffsetValue;
            _caMP.AxisX2.Minimum = 0;
            _caMP.AxisX2.ArrowStyle = AxisArrowStyle.None;
            _caMP.AxisX2.LabelStyle.Font = _chartAppr.AxisFont;
            _caMP.AxisX2.LabelStyle.ForeColor = _chartAppr.AxisColor;
            _caMP.AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            _caMP.AxisX2.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _caMP.AxisX2.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
            _caMP.AxisX2.LineColor = _chartAppr.ChartBorderlineColor;
            #endregion 設定AxisX(下面)
        }
        /// <summary>
        /// 設定圖表區域血糖值的部分屬性，變動的
        /// </summary>
        private void setChartAreaMP_Dynamic()
        {
            _caMP.Position.Height = _MPTrendHeight;
            // Half a grid step of headroom above AxisY_Maximum holds clamped readings and medicine
            // icons: a top of 7 with step 0.5 gives an axis top of 7.25.
            _caMP.AxisY.Maximum = AxisY_Maximum + (AxisY_Rank/2);
            _caMP.AxisY.Interval = AxisY_Rank;

            _caMP.AxisX.Maximum = AxisX_Maximum;
            _caMP.AxisX2.Maximum = AxisX_Maximum;
            // Grid lines every MaxIntervalCount slots, shifted by _AxisOffsetValue, mark the
            // bucket boundaries.
            _caMP.AxisX2.Interval = MaxIntervalCount;
        }
        /// <summary>
        /// 設定所有圖表區域(含碳水化合物、運動)屬性(固定不變)
        /// </summary>
        private void setChartAreaDaily_Fix()
        {
            #region Carb圖表區域
            // Aligned with the MP area so that its plot positions line up with the readings above
            // it.
            _caCarbs.AlignWithChartArea = _sMPName;
            _caCarbs.BorderColor = _chartAppr.ChartBorderlineColor;
            _caCarbs.BackColor = _chartAppr.ChartBackGroundColor;
            _caCarbs.BorderDashStyle = ChartDashStyle.Solid;         
            _caCarbs.Position.Auto = false;
            _caCarbs.Position.X = 5;
            _caCarbs.Position.Width = 90;
            _caCarbs.AxisY.ScrollBar.Enabled = false;
            _caCarbs.AxisY.ScaleView.Zoomable = false;
            _caCarbs.AxisY.ArrowStyle = AxisArrowStyle.None;
            _caCarbs.AxisY.LabelStyle.Font = _chartAppr.AxisFont;
            _caCarbs.AxisY.LabelStyle.ForeColor = _chartAppr.AxisColor;
            _caCarbs.AxisY.LineColor = _chartAppr.ChartBorderlineColor;
            _caCarbs.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.NotSet;
            _caCarbs.AxisY.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _caCarbs.AxisY.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
            _caCarbs.AxisX.Enabled = AxisEnabled.False;
            _caCarbs.AxisX2.Enabled = AxisEnabled.True;
            _caCarbs.AxisX2.ScrollBar.Enabled = false;
            _caCarbs.AxisX2.IsStartedFromZero = false;
            _caCarbs.AxisX2.IntervalOffset = _AxisOffsetValue;
            _caCarbs.AxisX2.ArrowStyle = AxisArrowStyle.None;
            _caCarbs.AxisX2.LabelStyle.Enabled = true;
            _caCarbs.AxisX2.LabelStyle.Font = _chartAppr.AxisFont;
            _caCarbs.AxisX2.LabelStyle.ForeColor = _chartAppr.AxisColor;

            _caExercise.BorderDashStyle = ChartDashStyle.Solid;            
            _caCarbs.AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Solid;
            _caCarbs.AxisX2.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _caCarbs.AxisX2.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
            _caCarbs.AxisX2.LineColor = _chartAppr.ChartBorderlineColor;
            #endregion
            #region Exercise圖表區域
            _caExercise.AlignWithChartArea = _sMPName;
            _caExercise.BorderColor = _chartAppr.ChartBorderlineColor;
            _caExercise.BackColor = _chartAppr.ChartBackGroundColor;
            _caExercise.BorderDashStyle = ChartDashStyle.Solid;
            _caExercise.Position.Auto = false;
            _caExercise.Position.X = 5;      
            _caExercise.Position.Width = 90;
            _caExercise.AxisY.ScrollBar.Enabled = false;
            _caExercise.AxisY.ScaleView.Zoomable = false;
            _caExercise.AxisY.ArrowStyle = AxisArrowStyle.None;
            _caExercise.AxisY.LabelStyle.Font = _chartAppr.AxisFont;
            _caExercise.AxisY.LabelStyle.ForeColor = _chartAppr.AxisColor;
            _caExercise.AxisY.LineColor = _chartAppr.ChartBorderlineColor;
            _caExercise.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.NotSet;
            _caExercise.AxisY.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _caExercise.AxisY.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
            _caExercise.AxisX.Enabled = AxisEnabled.False;
            _caExercise.AxisX2.Enabled = AxisEnabled.True;
            _caExercise.AxisX2.ScrollBar.Enabled = false;
            _caExercise.AxisX2.IsStartedFromZero = false;
            _caExercise.AxisX2.IntervalOffset = _AxisOffsetValue;
            _caExercise.AxisX2.Minimum = 0;
            // Uses whatever AxisX_Maximum the previous processMPData left; setChartArea_Dynamic
            // sets the current value when the panel is shown.
            _caExercise.AxisX2.Maximum = AxisX_Maximum;
            _caExercise.AxisX2.Interval = MaxIntervalCount;
            _caExercise.AxisX2.ArrowStyle = AxisArrowStyle.None;
            _caExercise.AxisX2.LabelStyle.Enabled = true;
            _caExercise.AxisX2.LabelStyle.Font = _chartAppr.AxisFont;
            _caExercise.AxisX2.LabelStyle.ForeColor = _chartAppr.AxisColor;
            _caExercise.AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Solid;
            _caExercise.AxisX2.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _caExercise.AxisX2.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
            _caExercise.AxisX2.LineColor = _chartAppr.ChartBorderlineColor;
            #endregion
        }

        /// <summary>
        /// 設定圖表區域，因為要考慮到碳水化合物與運動的值可能會不同時出現
        /// </summary>
        private void setChartArea_Dynamic()
        {
            setChartAreaMP_Dynamic();
           
            if (_newShowDaily.bCarbs)
            {
                _caCarbs.Position.Y = _AxisY_Carb;
                _caCarbs.Position.Width = 90;                             
                _caCarbs.Position.Height = _DailyColumnHeight;
                // The Y grid step is half the largest total rounded up: a largest bucket of 135
                // gives a step of 68, so the panel shows about two grid bands.
                _caCarbs.AxisY.Interval = Math.Ceiling(_maxCarbsValue / 2);
                _caCarbs.AxisX2.Minimum = 0;
                _caCarbs.AxisX2.Maximum = AxisX_Maximum;
                _caCarbs.AxisX2.Interval = MaxIntervalCount;
                // Contains keeps an area from being added twice when the panel stays shown across
                // calls; on hide the area leaves the chart but the object and its settings are
                // kept for the next show.
                if(!_Chart.ChartAreas.Contains(_caCarbs))
                    _Chart.ChartAreas.Add(_caCarbs);
            }
            else
            {
                _Chart.ChartAreas.Remove(_caCarbs);
            }
            if (_newShowDaily.bExercise)
            {
                _caExercise.Position.Y = _AxisY_Exercise;
                _caExercise.Position.Width = 90;
                _caExercise.Position.Height = _DailyColumnHeight;
                _caExercise.AxisY.Interval = Math.Ceiling(_maxExerciseValue / 2);
                _caExercise.AxisX2.Minimum = 0;
                _caExercise.AxisX2.Maximum = AxisX_Maximum;
                _caExercise.AxisX2.Interval = MaxIntervalCount;
                if(!_Chart.ChartAreas.Contains(_caExercise))
                    _Chart.ChartAreas.Add(_caExercise);
            }
            else
            {
                _Chart.ChartAreas.Remove(_caExercise);
            }
        }

        /// <summary>
        /// 當顯示日常事務時，設定其Y軸(左邊)標題，因為高度會有不一致
        /// 尤其是原本於MP的區塊的。
        /// 
        /// </summary>
        private void setTitle_Dynamic()
        {
            // The MP title spans the left strip at the MP area height; the daily titles are placed
            // 2 below their area's top and turned horizontal, replacing the orientation passed to
            // setDaily_Title.
            _title_MP.Position.Height = _MPTrendHeight;
            _title_MP.Position.Width = 10;
            _title_MP.Position.X = 0;
            _title_MP.Position.Y = 0;           
            
            try
            {
                if(_newShowDaily.bCarbs)
                {
                    _title_Carbs.TextOrientation = TextOrientation.Horizontal;
                    _title_Carbs.Position.Height = _DailyColumnHeight;
                    _title_Carbs.Position.X = 0;
                    _title_Carbs.Position.Y = _AxisY_Carb + 2;
                    if (!_Chart.Titles.Contains(_title_Carbs))
                        _Chart.Titles.Add(_title_Carbs);
                }
                else
                {
                    _Chart.Titles.Remove(_title_Carbs);
                }
                if(_newShowDaily.bExercise)
                {
                    _title_Exercise.TextOrientation = TextOrientation.Horizontal;
                    _title_Exercise.Position.Height = _DailyColumnHeight;
                    _title_Exercise.Position.X = 0;
                    _title_Exercise.Position.Y = _AxisY_Exercise + 2;
                    if (!_Chart.Titles.Contains(_title_Exercise))
                        _Chart.Titles.Add(_title_Exercise);
                }
                else
                {
                    _Chart.Titles.Remove(_title_Exercise);
                }
            }
            catch(Exception ex)
            {
                // A failure while placing the daily titles, such as a title field still null
                // because setDaily_Title was never called, is only written to the console and the
                // caller carries on.
                Console.WriteLine(ex.Message);
            }            

        }
        #endregion 設定圖表區域
        /// <summary>
        /// Picks the axis top and grid step from a fixed table per parameter and unit, using the
        /// largest reading after conversion: CHOL in mmol with a largest value of 6.2 gives 7 and
        /// 0.5, and above 7 gives 11 and 1.
        /// </summary>
        private void calculateChartY_Max_Rank()
        {
            float myMaxValue = 0;
            if (_DataList != null)
            {
                // _maxMPValue is reset only by setDatePeriod, so across repeated setMPData calls
                // in one period the chosen range can only grow.
                for (int i = 0; i < _DataList.Count; i++)
                {
                    if (_DataList[i].mPvalue > _maxMPValue)
                        _maxMPValue = _DataList[i].mPvalue;
                }
                if (!General.UnitConversion
                    .MP_MeterValueToOthers(_MPParas, _MPUnit, _maxMPValue, out myMaxValue))
                    myMaxValue = 0;
            }
            else
                myMaxValue = 0;
            // A parameter type not listed leaves the previous top and step unchanged.
            switch (_MPParas)
            {
                case MPParaTypeEnum.NaN:
                    AxisY_Maximum = 300;
                    AxisY_Rank = 50;
                    break;
                case MPParaTypeEnum.CHOL:
                    switch (_MPUnit)
                    {
                        case Define.UnitEnum.mmol:
                            if (myMaxValue == 0)
                            {
                                AxisY_Maximum = 7; AxisY_Rank = 0.5F;
                            }
                            else if (myMaxValue <= 7)
                            {
                                AxisY_Maximum = 7; AxisY_Rank = 0.5F;
                            }
                            else
                            {
                                AxisY_Maximum = 11; AxisY_Rank = 1;
                            }
                            break;
                        case Define.UnitEnum.mgdL:
                        default:
                            if (myMaxValue == 0)
                            {
                                AxisY_Maximum = 260; AxisY_Rank = 20;
                            }                                
                            else if (myMaxValue <= 250)
                            {
                                AxisY_Maximum = 250; AxisY_Rank = 20;
                            }
                            else
                            {
                                AxisY_Maximum = 400; AxisY_Rank = 40;
                            }
                            break;
                    }
                    break;
                case MPParaTypeEnum.TG:
                    switch (_MPUnit)
                    {
                        case Define.UnitEnum.mmol:
                            if (myMaxValue == 0)
                            {
                                AxisY_Maximum = 3; AxisY_Rank = 0.5F;
                            }
                            if (myMaxValue <= 3)
                            {
                                AxisY_Maximum = 3; AxisY_Rank = 0.5F;
                            }
                            else
                            {
                                AxisY_Maximum = 7; AxisY_Rank = 1;
                            }
                            break;
                        case Define.UnitEnum.mgdL:
                        default:
                            if (myMaxValue == 0)
                            {
                                AxisY_Maximum = 200; AxisY_Rank = 20;
                            }
                            else if (myMaxValue <= 200)
                            {
                                AxisY_Maximum = 200; AxisY_Rank = 20;
                            }
                            else
                            {
                                AxisY_Maximum = 600; AxisY_Rank = 50;
                            }
                            break;
                    }
                    break;
                case MPParaTypeEnum.Ketone:
                    switch (_MPUnit)
                    {
                        case Define.UnitEnum.mgdL:
                            if (myMaxValue == 0)
                            {
                                AxisY_Maximum = 32; AxisY_Rank = 2;
                            }
                            else if (myMaxValue <= 32)
                            {
                                AxisY_Maximum = 32; AxisY_Rank = 2;
                            }
                            else
                            {
                                AxisY_Maximum = 84; AxisY_Rank = 5;
                            }
                            break;
                        case Define.UnitEnum.mmol:
                        default:
                            if (myMaxValue == 0)
                            {
                                AxisY_Maximum = 3; AxisY_Rank = 0.5F;
                            }
                            else if (myMaxValue <= 3)
                            {
                                AxisY_Maximum = 3; AxisY_Rank = 0.5F;
                            }
                            else
                            {
                                AxisY_Maximum = 8; AxisY_Rank = 1;
                            }
                            break;
                    }
                    break;
                case MPParaTypeEnum.UA:
                    switch (_MPUnit)
                    {
                        case Define.UnitEnum.uM:
                            if (myMaxValue == 0)
                            {
                                AxisY_Maximum = 600; AxisY_Rank = 50;
                            }
                            if (myMaxValue <= 600)
                            {
                                AxisY_Maximum = 600; AxisY_Rank = 50;
                            }
                            else
                            {
                                AxisY_Maximum = 1200; AxisY_Rank = 100;
                            }
                            break;
                        case Define.UnitEnum.mgdL:
                        default:
                            if (myMaxValue == 0)
                            {
                                AxisY_Maximum = 10; AxisY_Rank = 1;
                            }
                            else if (myMaxValue <= 10)
                            {
                                AxisY_Maximum = 10; AxisY_Rank = 1;
                            }
                            else
                            {
                                AxisY_Maximum = 20; AxisY_Rank = 2;
                            }
                            break;
                    }
                    break;
                // Lactate ignores the unit and uses a single table.
                case MPParaTypeEnum.Lactate:
                    if (myMaxValue == 0)
                    {
                        AxisY_Maximum = 3; AxisY_Rank = 0.5F;
                    }
                    else if (myMaxValue <= 3)
                    {
                        AxisY_Maximum = 3; AxisY_Rank = 0.5F;
                    }
                    else
                    {
                        AxisY_Maximum = 22; AxisY_Rank =2;
                    }
                    break;
                case MPParaTypeEnum.Hb:
                    switch (_MPUnit)
                    {
                        case Define.UnitEnum.gdL:
                        default:
                            if (myMaxValue == 0)
                            {
                                AxisY_Maximum = 16; AxisY_Rank = 2;
                            }
                            else if (myMaxValue <= 16)
                            {
                                AxisY_Maximum = 16; AxisY_Rank = 2;
                            }
                            else
                            {
                                AxisY_Maximum = 24; AxisY_Rank = 3;
                            }
                            break;
                        case Define.UnitEnum.mmol:
                            if (myMaxValue == 0)
                            {
                                AxisY_Maximum = 10; AxisY_Rank = 1;
                            }
                            else if (myMaxValue <= 10)
                            {
                                AxisY_Maximum = 10; AxisY_Rank = 1;
                            }
                            else
                            {
                                AxisY_Maximum = 20; AxisY_Rank = 2;
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// 計算圖表區域高度
        /// 
        /// </summary>
        private void CalculateChartAreaHeight()
        {
            // Splits the 95 percent below the top margin: with both panels, MP gets 57 and each
            // panel 19, carbs at 62 and exercise at 81; with one panel, MP gets 76 and the panel
            // 19 at 81; with none, MP gets all 95.
            double mChartHeight = 100 - _ChartStartY;
            _AxisY_Carb = 0;
            _AxisY_Exercise = 0;
            if (_newShowDaily.bCarbs && _newShowDaily.bExercise)
            {
                _MPTrendHeight = Convert.ToInt32(Math.Ceiling(mChartHeight * 0.6));
                _DailyColumnHeight = Convert.ToInt32(Math.Ceiling(mChartHeight * 0.20));
                _AxisY_Carb = _ChartStartY + _MPTrendHeight;
                _AxisY_Exercise = _AxisY_Carb + _DailyColumnHeight;
            }
            else if (_newShowDaily.bCarbs || _newShowDaily.bExercise)
            {
                _MPTrendHeight = Convert.ToInt32(Math.Ceiling(mChartHeight * 0.80));
                _DailyColumnHeight = Convert.ToInt32(Math.Ceiling(mChartHeight * 0.20));
                if (_newShowDaily.bCarbs)
                    _AxisY_Carb = _ChartStartY + _MPTrendHeight;
                if (_newShowDaily.bExercise)
                    _AxisY_Exercise = _ChartStartY + _MPTrendHeight;
            }
            else
            {
                _MPTrendHeight = Convert.ToInt16(mChartHeight);
                _DailyColumnHeight = 0;
            }
        }

        private void decideAxisXInterval()
        {
            // Fixed periods map straight to an interval and slot count; custom and all periods
            // choose both from the number of days covered.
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
                    // Days are counted from one minute before the start and rounded up, so a span
                    // of exactly 7 days counts as 8 and moves to the next band, while 00:00 on the
                    // 1st to 00:00 on the 7th gives 6 days and a minute, rounded to 7, and stays
                    // at Day1.
                    TimeSpan diffLAPlus = new TimeSpan(_EndDate.Ticks - _FromDate.AddMinutes(-1).Ticks);
                    //計算出總共有幾天，採31天制
                    int totalDays = Convert.ToInt32(Math.Ceiling(diffLAPlus.TotalDays));
                    if (totalDays <= 7)
                    {
                        _AxisXInterval = MPTrendAxisXEnum.Day1;
                        MaxIntervalCount = 6;
                    }
                    else if (totalDays <= 14)
                    {
                        _AxisXInterval = MPTrendAxisXEnum.Day2;
                        MaxIntervalCount = 6;
                    }
                    else if (totalDays <= 31)
                    {
                        _AxisXInterval = MPTrendAxisXEnum.Week1;
                        MaxIntervalCount = 7;
                    }
                    else if (totalDays <= 93)
                    {
                        _AxisXInterval = MPTrendAxisXEnum.Week2;
                        MaxIntervalCount = 7;
                    }
                    else if (totalDays <= 365)
                    {
                        _AxisXInterval = MPTrendAxisXEnum.Month2;
                        MaxIntervalCount = 8;
                    }
                    else if (totalDays <= 730)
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
            // The interval enum's value is taken directly as the number of days each bucket
            // covers.
            _iDayInterval = (Int16)_AxisXInterval;

            // Integer hours per slot: 14 days over 7 slots gives 24 * 14 / 7 = 48; any remainder
            // of the division is dropped.
            _iIntervalHour = Convert.ToInt16(24 * _iDayInterval / MaxIntervalCount);
        }

        private void createDateIntervalList()
        {
            MPDateInterval pointList;
            DateTime d = _FromDate;
            if (_DateIntervalList != null)
                _DateIntervalList = null;
            _DateIntervalList = new List<MPDateInterval>();
            //如果最後一天，要把它加上間隔，不然把該天總合值放在開始的時間，變成會看不到
            _EndDate = _EndDate.AddDays(_iDayInterval);
            // Buckets start at _FromDate and step by _iDayInterval up to the extended end
            // inclusive: the 1st to the 7th with 1-day steps becomes the 1st to the 8th, giving 8
            // buckets. _EndDate itself is changed, so each setDatePeriod call has to supply a
            // fresh end.
            while (d <= _EndDate)
            {
                pointList = new MPDateInterval();
                // Bucket starts are stored as text in ShowDateTimeFormat and parsed back with
                // DateTimeFormat whenever records are matched and positioned.
                pointList.mDate = CommonFunction.convertDateToString(d, _chartAppr.ShowDateTimeFormat);
                pointList.recList = new List<MPRecords>();
                pointList.medicineList = new List<DailyRecords>();
                pointList.carbs = 0;
                pointList.exercise = 0;
                _DateIntervalList.Add(pointList);
                d = d.AddDays(_iDayInterval);
            }
        }
        #endregion

        #region Component
        /// <summary>
        /// Releases designer components; the Chart sits in Controls and is disposed with the other
        /// child controls by the base UserControl.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoScaleMode None keeps the control at the pixel size set from the appearance settings
        /// instead of rescaling it for font or DPI.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.None;
            this.Name = "MPTrendChart";
            this.ResumeLayout(false);
        }
        #endregion Component

    }
}
