/*
 * Draws blood glucose readings as coloured points on a Windows Forms chart. The X axis is cut into
 * equal date buckets, and each bucket is split into a fixed number of hour slots. On top of the
 * readings it can show a target-range strip, injection bars on an inverted secondary axis,
 * medicine icons, and carbohydrate and exercise column areas stacked below. setDatePeriod must run
 * first: it picks the bucket size, builds _DateIntervalList, adds the BG area and positions the BG
 * title, so setAxisY_Title has to be called before it. setBGData and setDailyData then convert
 * values and sort every record into its bucket, and changeShowDaily reads those buckets to draw or
 * hide the extra series and re-lay out the areas. All layout values are percentages of the chart
 * size held in shared fields, and getImage and getChartByteArray export the result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NewMSChart.DataDefine;
using NewMSChart.Define;
using NewMSChart.General;

namespace NewMSChart
{
    public class BGTrendChart : UserControl
    {

        /// <summary>
        /// The first three constants are the chart area names. Series bind to areas by name, and
        /// both daily areas align with the BG area through _sBGName, so these strings must match
        /// the ChartArea objects created in chartInit.
        /// </summary>
        private const string _sBGName = "BG";
        private const string _sCarbsName = "Carbs";
        private const string _sExerciseName = "Exercise";
        private const string _sInjectionName = "Injection";
        private const string _sMedicineName = "Medicine";

        /// <summary>
        /// Height of the BG area as a percent of the chart, set by CalculateChartAreaHeight: 95
        /// with no daily areas, 76 with one, 57 with both.
        /// </summary>
        private int _MPTrendHeight;
        /// <summary>
        /// Height in percent of each carbs or exercise area: 19 when at least one is shown, 0
        /// otherwise.
        /// </summary>
        private int _DailyColumnHeight;
        /// <summary>
        /// _AxisY_Carb and _AxisY_Exercise hold the top edges, in percent, of the two daily areas;
        /// a hidden area keeps 0.
        /// </summary>
        private int _AxisY_Carb;
        private int _AxisY_Exercise;
        /// <summary>
        /// Largest per-bucket carb and exercise totals. setDatePeriod resets them and
        /// processDailyData raises them; half of each, rounded up, becomes the Y interval of its
        /// area.
        /// </summary>
        private float _maxCarbsValue;
        private float _maxExerciseValue;
        /// <summary>
        /// Largest raw reading, found by calculateChartY_Max_Rank before unit conversion.
        /// </summary>
        private float _maxBGValue;

        /// <summary>
        /// Flag set for the tag selection. createFilterTagList turns it into _FilterTag, and
        /// processTargetRange reads the flags directly.
        /// </summary>
        private BGFilterTagClass _BGFilterTag;
        /// <summary>
        /// Tags a reading must carry to be plotted; when the list is empty, showPoint plots no
        /// readings.
        /// </summary>
        private List<BGTagEnum> _FilterTag;
        /// <summary>
        /// Target ranges passed to SetTarget; when this is null, processTargetRange reports no
        /// band.
        /// </summary>
        private List<TargetRangeStructure> _TGList;
        private UnitEnum _BGUnit;
        private string _sBGUnit;
        private string _sMedicine;
        private string _sInjection;

        private Chart _Chart;

        private Title _title_Carbs;
        private Title _title_Exercise;
        private Title _title_BG;
        private Title _title_Injection;

        /// <summary>
        /// Appearance settings: sizes, fonts, colours, date formats and the ShowChartsType flags
        /// that record which extra series are currently drawn.
        /// </summary>
        private BGTrendApperance _chartAppr;
        /// <summary>
        /// Show flags most recently requested through changeShowDaily; the layout methods read them
        /// to decide heights, titles and areas.
        /// </summary>
        private TrendCharsStructure _newShowDaily;

        /// <summary>
        /// Glucose records given to setBGData. processMPData overwrites each mPvalue with the
        /// converted value and fills mShowValue, so the caller's record objects are changed.
        /// </summary>
        private List<BGRecords> _DataList;

        /// <summary>
        /// One entry per date bucket, rebuilt by createDateIntervalList. Each entry holds the
        /// bucket start string, the readings, injections and medicines that fall in it, and the
        /// carb and exercise totals.
        /// </summary>
        private List<BGDateInterval> _DateIntervalList;

        private List<DailyRecords> _CarbsList;
        private List<DailyRecords> _ExerciseList;
        private List<DailyRecords> _InjectionList;
        private List<DailyRecords> _MedicineList;

        /// <summary>
        /// Slots per bucket on the X axis, set to 6, 7 or 8 by decideAxisXInterval. It is also the
        /// X2 interval, so there is one grid line per bucket.
        /// </summary>
        private int MaxIntervalCount = 6;
        private MPTrendAxisXEnum _AxisXInterval;
        /// <summary>
        /// Days per bucket, taken from the numeric value of _AxisXInterval.
        /// </summary>
        private int _iDayInterval;
        /// <summary>
        /// Hours per slot, computed as 24 * _iDayInterval / MaxIntervalCount with integer division.
        /// </summary>
        private int _iIntervalHour;
        /// <summary>
        /// Bounds used by SetInjectionChart for the secondary injection axis; the maximum can be
        /// lowered further by the BG grid.
        /// </summary>
        private int _injectionMax = 50;
        private int _injectionMin = 0;

        /// <summary>
        /// Added to every X position and used as the X2 IntervalOffset, so grid lines and slot
        /// positions shift together.
        /// </summary>
        private int _AxisOffsetValue = 2;
        /// <summary>
        /// Right end of all X axes, set by processMPData to bucket count * MaxIntervalCount + 1.
        /// </summary>
        private int AxisX_Maximum = 0;
        /// <summary>
        /// Top of the BG scale and its step, both chosen by calculateChartY_Max_Rank; for example,
        /// mgdL readings up to 300 give 300 and 30.
        /// </summary>
        private int AxisY_Maximum = 0;
        private float AxisY_Rank = 0f;
        /// <summary>
        /// Top margin in percent. The BG area starts here, and the daily areas stack directly under
        /// it.
        /// </summary>
        private int _ChartStartY = 5;

        private DatePeriedEnum _datePeriod;

        private DateTime _FromDate;
        private DateTime _EndDate;

        private Series _BGSeries;
        private Series _CarbSeries;
        private Series _ExerciseSeries;
        private Series _InjectionSeries;
        private Series _MedicineSeries;

        private ChartArea _caMP;
        private ChartArea _caCarbs;
        private ChartArea _caExercise;

        /// <summary>
        /// Unit labels for the daily record types. The show methods loop over this list, so
        /// setDailyUnit must be called before any daily series is drawn.
        /// </summary>
        private List<DailyUnit> _DailyUnitList;

        /// <summary>
        /// Bounds of the target strip, written by processTargetRange and drawn by ShowTargetRange.
        /// </summary>
        private float _MinTG;
        private float _MaxTG;


        /// <summary>
        /// Marker image for medicine points. chartInit registers it as the chart's first image, and
        /// MedicineSeries refers to it by name.
        /// </summary>
        private NamedImage _medIcon;
        /// <summary>
        /// Text for the first line of every medicine tooltip. It is read only when showMedicine
        /// builds points, so it must be set before medicine is shown.
        /// </summary>
        public string MedicineContent
        {
            set
            {
                _sMedicine = value;
            }
        }
        /// <summary>
        /// Text for the first line of every injection tooltip, read by showInjection when the bars
        /// are built.
        /// </summary>
        public string InjectionContent
        {
            set
            {
                _sInjection = value;
            }
        }
        /// <summary>
        /// Stores the unit without redrawing. The enum selects the conversion and the axis tiers,
        /// and the string is appended to BG tooltips, so the change takes effect on the next
        /// setBGData.
        /// </summary>
        public void setBGUnit(UnitEnum mBGUnit, string sUnit)
        {
            _BGUnit = mBGUnit;
            _sBGUnit = sUnit;
        }
        /// <summary>
        /// Upper bound for the injection axis, applied the next time SetInjectionChart runs; the BG
        /// grid can lower it further.
        /// </summary>
        public int InjectMaxValue
        {
            set
            {
                _injectionMax = value;
            }
        }
        /// <summary>
        /// Lower bound for the injection axis. It is used only when the BG top is not a whole
        /// number of BG steps; otherwise the axis starts at 0.
        /// </summary>
        public int InjectMinValue
        {
            set
            {
                _injectionMin = value;
            }
        }
        /// <summary>
        /// Keeps the list reference only; the band is worked out from it on the next setBGData or
        /// changeFilterTag.
        /// </summary>
        public void SetTarget(List<TargetRangeStructure> mTGList)
        {
            _TGList = mTGList;
        }

        /// <summary>
        /// Builds the chart, its icon and its series. Area layout and scales wait for setDatePeriod
        /// and the data calls.
        /// </summary>
        public BGTrendChart(BGTrendApperance mChartAppr, UnitEnum mUnit, string sUnit)
        {
            InitializeComponent();

            _chartAppr = mChartAppr;

            _BGUnit = mUnit;
            _sBGUnit = sUnit;

            //Chart Icon Container
            _medIcon = new NamedImage("MedIcon", NewMSChart.Properties.Resources.S_MedIcon);

            _Chart = new Chart();

            // chartInit adds _medIcon to the chart's images and setSeries points the medicine
            // series at it, so the icon must exist before this call.
            chartInit();

            // Works out the first area heights from the show flags, so that setTitle_Dynamic has
            // sizes when setDatePeriod calls it.
            CalculateChartAreaHeight();
        }
        /// <summary>
        /// Sets up the X axis for a date period and must come before any data call. The bucket
        /// size, the bucket list and the BG area all come from here, and the previous buckets are
        /// discarded together with the records sorted into them.
        /// </summary>
        public void setDatePeriod(DatePeriedEnum mDatePeried, DateTime mFromDate, DateTime mEndDate)
        {
            // Totals are rebuilt for each period, so the maxima behind the daily axis intervals
            // start over.
            _maxCarbsValue = 0;
            _maxExerciseValue = 0;

            _datePeriod = mDatePeried;
            _FromDate = mFromDate;
            _EndDate = mEndDate;

            // Must run before createDateIntervalList, which steps through the dates by
            // _iDayInterval.
            decideAxisXInterval();

            createDateIntervalList();
            //內容Chart本身
            setChartAreaMP_Fix();
            //內容Chart底下的Daily訊息
            setChartAreaDaily_Fix();

            // Dereferences _title_BG, so setAxisY_Title must already have been called.
            setTitle_Dynamic();
        }
        /// <summary>
        /// The icon side is 21 pixels times the ratio, rounded half away from zero; for example,
        /// 1.5 gives 31.5 and then 32. The size comes from the fixed base rather than the current
        /// image, so repeated calls do not compound, though each call resamples the previous
        /// bitmap.
        /// </summary>
        public void changeIconSize(decimal mRation)
        {
            Image mOriImage = _medIcon.Image;
            Int16 size = Convert.ToInt16(Math.Round(21 * mRation, 0, MidpointRounding.AwayFromZero));
            Size newSize = new Size(size, size);
            _medIcon.Image = new Bitmap(mOriImage, newSize);
            mOriImage.Dispose();
        }
        /// <summary>
        /// Replots readings for a new tag selection from the records already bucketed; the data is
        /// not reread or reconverted.
        /// </summary>
        public void changeFilterTag(BGFilterTagClass mTag)
        {
            _BGFilterTag = mTag;

            createFilterTagList();

            // Old points are removed before showPoint adds the newly filtered set.
            _BGSeries.Points.Clear();


            // When none of the selected tags has a target, the existing band is cleared so no
            // range is left showing.
            if (processTargetRange())
                ShowTargetRange();
            else
                _Chart.ChartAreas[0].AxisY.StripLines.Clear();

            showPoint();
        }

        /// <summary>
        /// Applies a new set of show flags. Each extra series is rebuilt only when its flag differs
        /// from the stored ShowChartsType, so unchanged series keep their points.
        /// </summary>
        public void changeShowDaily(TrendCharsStructure mDaily)
        {
            _newShowDaily = mDaily;

            // Switches the secondary injection axis on or off and refreshes the BG scale, which
            // SetInjectionChart later derives its range from.
            setChartAreaMP_Dynamic();

            //CheckChanged Injection
            if (_newShowDaily.bInjection != _chartAppr.ShowChartsType.bInjection)
            {
                // Turning injection on redraws its bars from the buckets; turning it off only
                // empties the series.
                if (_newShowDaily.bInjection)
                    showInjection();
                else
                    _InjectionSeries.Points.Clear();
            }

            //CheckChanged Medicine 
            if (_newShowDaily.bMedicine != _chartAppr.ShowChartsType.bMedicine)
            {
                // Turning medicine on redraws the icons from the buckets; turning it off only
                // empties the series.
                if (_newShowDaily.bMedicine)
                    showMedicine();
                else
                    _MedicineSeries.Points.Clear();
            }

            //CheckChanged Daily
            if (_newShowDaily.bCarbs != _chartAppr.ShowChartsType.bCarbs ||
                _newShowDaily.bExercise != _chartAppr.ShowChartsType.bExercise)
            {
                // Heights change only when a daily area is added or removed. Recomputing them here
                // feeds setChartArea_Dynamic, which reapplies the BG height and attaches or
                // detaches the daily areas.
                CalculateChartAreaHeight();
                setChartArea_Dynamic();

                if (_newShowDaily.bCarbs)
                {
                    // The carbs series is not attached during setup. It is added on first use and
                    // bound to the carbs area by name.
                    if (!_Chart.Series.Contains(_CarbSeries))
                        _Chart.Series.Add(_CarbSeries);


                    _CarbSeries.ChartArea = _sCarbsName;
                    _CarbSeries.Points.Clear();
                    showColumn(DailyTypeEnum.Carb);
                }
                if (_newShowDaily.bExercise)
                {
                    // The exercise series is attached and bound the same way as carbs.
                    if (!_Chart.Series.Contains(_ExerciseSeries))
                        _Chart.Series.Add(_ExerciseSeries);
                    
                    _ExerciseSeries.ChartArea = _sExerciseName;
                    _ExerciseSeries.Points.Clear();
                    showColumn(DailyTypeEnum.Exercise);
                }
            }

            // Runs after setChartAreaMP_Dynamic because the injection range is derived from the BG
            // axis maximum and interval set there.
            if (_newShowDaily.bInjection)
                SetInjectionChart();

            // Saved as the current state so the next call compares against it.
            _chartAppr.ShowChartsType = _newShowDaily;
            setTitle_Dynamic();
        }

        /// <summary>
        /// Renders the chart to PNG, reloads it as an image and resamples it to a fixed width of
        /// 800 pixels.
        /// </summary>
        public System.IO.MemoryStream getImage()
        {
            System.IO.MemoryStream mImageStrem = new System.IO.MemoryStream();

            _Chart.SaveImage(mImageStrem, ChartImageFormat.Png);
            mImageStrem.Position = 0;

            // Loaded back so its pixel size is known for the rescale.
            Image mImage = Image.FromStream(mImageStrem);
            System.Drawing.Imaging.ImageFormat Fmt = mImage.RawFormat;

            float mWidth = 800;
            // Height keeps the aspect ratio; for example, a 568 by 262 chart gives 800 / 568 *
            // 262, about 369.
            float mRate = mWidth / mImage.Width * mImage.Height;
            Bitmap bmp = new Bitmap(mImage, Convert.ToInt32(mWidth), Convert.ToInt32(mRate));

            System.IO.MemoryStream mImageStreamSized = new System.IO.MemoryStream();
            bmp.Save(mImageStreamSized, System.Drawing.Imaging.ImageFormat.Png);
            bmp.Dispose();
            mImage.Dispose();

            // The stream's position is left after the written bytes, so a reader has to seek back
            // to the start first.
            return mImageStreamSized;
        }

        /// <summary>
        /// Exports the chart as an EMF vector image. ToArray copies the whole buffer whatever the
        /// stream position is.
        /// </summary>
        public byte[] getChartByteArray()
        {
            System.IO.MemoryStream mImageStrem = new System.IO.MemoryStream();
            _Chart.SaveImage(mImageStrem, ChartImageFormat.Emf);

            return mImageStrem.ToArray();
        }

        /// <summary>
        /// Rebuilds the tag list from the flags in a fixed order; showPoint plots a reading only if
        /// its tag appears here.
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
        /// Prepares an empty chart. It clears any areas, series and titles, creates the three named
        /// areas without adding them, builds the series, and sizes the control and the chart from
        /// the appearance.
        /// </summary>
        private void chartInit()
        {
            _Chart.ChartAreas.Clear();
            _Chart.Series.Clear();
            _Chart.Titles.Clear();

            // Must be added before setSeries, which reads the marker name from Images[0].
            _Chart.Images.Add(_medIcon);

            // Areas are created here but added to the chart later: the BG area by
            // setChartAreaMP_Fix and the daily areas by setChartArea_Dynamic.
            _caMP = new ChartArea(_sBGName);
            _caCarbs = new ChartArea(_sCarbsName);
            _caExercise = new ChartArea(_sExerciseName);

            setSeries();
            // The control and the chart get the same size, and the chart sits at 0,0, filling the
            // control.
            this.Width = _chartAppr.chartWidth;
            this.Height = _chartAppr.chartHeight;
            //Chart size
            _Chart.Width = _chartAppr.chartWidth;
            _Chart.Height = _chartAppr.chartHeight;
            //Chart Border
            _Chart.BorderSkin.PageColor = _chartAppr.ChartBorderSkinPageColor;
            _Chart.BorderlineColor = _chartAppr.ChartBorderlineColor;

            _Chart.Location = new Point(0, 0);

            Controls.Add(_Chart);
        }
        /// <summary>
        /// Picks the BG axis top and step from the largest reading. The maximum is taken over the
        /// raw values and then converted to the display unit; no data or a failed conversion falls
        /// to the lowest tier.
        /// </summary>
        private void calculateChartY_Max_Rank()
        {
            float floatTemp;
            this._maxBGValue = 0;

            if (_DataList != null)
            {
                for (int i = 0; i < _DataList.Count; i++)
                {
                    if (_DataList[i].mPvalue > _maxBGValue)
                        this._maxBGValue = _DataList[i].mPvalue;
                }

                if (!UnitConversion.MP_MeterValueToOthers(MPParaTypeEnum.Glucose, _BGUnit, this._maxBGValue, out floatTemp))
                    floatTemp = 0;
            }
            else
                floatTemp = 0;


            // Tiers per unit. For example, a largest converted reading of 320 in mgdL is above 300
            // but not above 450, so the top becomes 450 with a step of 45; any unit other than
            // mmol uses the mgdL tiers.
            switch (_BGUnit)
            {
                case UnitEnum.mmol:
                    if (floatTemp == 0)
                    {
                        AxisY_Maximum = 16;
                        AxisY_Rank = 2;
                    }
                    else
                    {
                        if (floatTemp <= 16)
                        {
                            AxisY_Maximum = 16;
                            AxisY_Rank = 2;
                        }
                        else if (floatTemp <= 25)
                        {
                            AxisY_Maximum = 25;
                            AxisY_Rank = 3;
                        }
                        else if (floatTemp <= 33)
                        {
                            AxisY_Maximum = 33;
                            AxisY_Rank = 4;
                        }
                        else
                        {
                            AxisY_Maximum = 45;
                            AxisY_Rank = 5;
                        }
                    }
                    break;
                case UnitEnum.mgdL:
                default:
                    if (floatTemp == 0)
                    {
                        AxisY_Maximum = 300;
                        AxisY_Rank = 30;
                    }
                    else
                    {
                        if (floatTemp <= 300)
                        {
                            AxisY_Maximum = 300;
                            AxisY_Rank = 30;
                        }
                        else if (floatTemp <= 450)
                        {
                            AxisY_Maximum = 450;
                            AxisY_Rank = 45;
                        }
                        else if (floatTemp <= 600)
                        {
                            AxisY_Maximum = 600;
                            AxisY_Rank = 60;
                        }
                        else
                        {
                            AxisY_Maximum = 800;
                            AxisY_Rank = 80;
                        }
                    }
                    break;
            }
        }


        /// <summary>
        /// Splits the 95 percent below the top margin. With both daily areas, BG gets 57 and each
        /// daily area 19, with carbs at 62 and exercise at 81, ending at 100. With one, BG gets 76
        /// and that area starts at 81. With none, BG takes all 95.
        /// </summary>
        private void CalculateChartAreaHeight()
        {
            double temp;
            temp = 100 - _ChartStartY;
            _AxisY_Carb = 0;
            _AxisY_Exercise = 0;

            if (_newShowDaily.bCarbs && _newShowDaily.bExercise)
            {
                _MPTrendHeight = Convert.ToInt32(Math.Ceiling((double)temp * 0.6));
                _DailyColumnHeight = Convert.ToInt32(Math.Ceiling((double)temp * 0.2));
                _AxisY_Carb = _ChartStartY + _MPTrendHeight;
                _AxisY_Exercise = _AxisY_Carb + _DailyColumnHeight;
            }
            else if (_newShowDaily.bCarbs || _newShowDaily.bExercise)
            {
                // Only the shown area gets a top edge; the hidden one stays at 0.
                _MPTrendHeight = Convert.ToInt32(Math.Ceiling((double)temp * 0.8));
                _DailyColumnHeight = Convert.ToInt32(Math.Ceiling((double)temp * 0.2));
                if (_newShowDaily.bCarbs)
                    _AxisY_Carb = _ChartStartY + _MPTrendHeight;

                if (_newShowDaily.bExercise)
                    _AxisY_Exercise = _ChartStartY + _MPTrendHeight;
            }
            else
            {
                _MPTrendHeight = Convert.ToInt16(temp);
                _DailyColumnHeight = 0;
            }
        }

        /// <summary>
        /// Adds a title at a fixed spot. Positions are percentages of the chart, so X 85 and Y 85
        /// with a 20 by 10 box place it near the lower right. Each call adds a new title without
        /// removing earlier ones.
        /// </summary>
        public void setAxisX_Title(string mAxisXTitle)
        {
            Title axizXTitle = new Title(mAxisXTitle);
            axizXTitle.Alignment = ContentAlignment.MiddleRight;
            axizXTitle.Docking = Docking.Left;
            axizXTitle.TextOrientation = TextOrientation.Horizontal;
            axizXTitle.Font = _chartAppr.AxisFont;
            axizXTitle.ForeColor = _chartAppr.AxisColor;

            axizXTitle.Position.Auto = false;
            axizXTitle.Position.Height = 10;
            axizXTitle.Position.Width = 20;
            axizXTitle.Position.X = 85;
            axizXTitle.Position.Y = 85;

            _Chart.Titles.Add(axizXTitle);
        }
        /// <summary>
        /// Creates the BG and injection axis titles. The BG title is added at once, while the
        /// injection title is added only by setTitle_Dynamic when injection is shown. Both have
        /// automatic positioning turned off and get their places from setTitle_Dynamic, so this
        /// must run before setDatePeriod.
        /// </summary>
        public void setAxisY_Title(string mBGTitle, string mInjectionTitle)
        {
            if (_title_BG != null)
                _title_BG = null;

            _title_BG = new Title(mBGTitle);
            _title_BG.Alignment = ContentAlignment.MiddleCenter;
            _title_BG.Docking = Docking.Left;
            _title_BG.TextOrientation = TextOrientation.Rotated270;
            _title_BG.Font = _chartAppr.AxisFont;
            _title_BG.ForeColor = _chartAppr.AxisColor;

            _title_BG.Position.Auto = false;

            _Chart.Titles.Add(_title_BG);

            if (_title_Injection != null)
                _title_Injection = null;

            _title_Injection = new Title(mInjectionTitle);
            _title_Injection.Alignment = ContentAlignment.MiddleCenter;
            _title_Injection.Docking = Docking.Left;
            _title_Injection.TextOrientation = TextOrientation.Rotated270;
            _title_Injection.Font = _chartAppr.AxisFont;
            _title_Injection.ForeColor = _chartAppr.AxisColor;

            _title_Injection.Position.Auto = false;
        }
        /// <summary>
        /// Creates the carbs and exercise titles without adding them; setTitle_Dynamic adds,
        /// removes and moves them.
        /// </summary>
        public void setDaily_Title(string sCarbs, string sExercise)
        {
            if (_title_Carbs != null)
                _title_Carbs = null;

            _title_Carbs = new Title(sCarbs);
            _title_Carbs.Alignment = ContentAlignment.MiddleCenter;
            _title_Carbs.Docking = Docking.Left;
            _title_Carbs.Font = _chartAppr.AxisFont;
            _title_Carbs.ForeColor = _chartAppr.AxisColor;

            _title_Carbs.Position.Auto = false;

            // setTitle_Dynamic later sets each title's height to the current _DailyColumnHeight
            // along with X and Y.
            _title_Carbs.Position.Height = _DailyColumnHeight;
            _title_Carbs.Position.Width = 10;
            _title_Carbs.Position.X = 0;
            _title_Carbs.Position.Y = _AxisY_Carb;

            if (_title_Exercise != null)
                _title_Exercise = null;
            _title_Exercise = new Title(sExercise);
            _title_Exercise.Alignment = ContentAlignment.MiddleCenter;
            _title_Exercise.Docking = Docking.Left;
            _title_Exercise.Font = _chartAppr.AxisFont;
            _title_Exercise.ForeColor = _chartAppr.AxisColor;

            _title_Exercise.Position.Auto = false;

            _title_Exercise.Position.Height = _DailyColumnHeight;
            _title_Exercise.Position.Width = 10;
            _title_Exercise.Position.X = 0;
            _title_Exercise.Position.Y = _AxisY_Exercise;
        }

        /// <summary>
        /// Keeps the reference only. The show methods take the first entry whose dailyType matches,
        /// or an empty unit when none does.
        /// </summary>
        public void setDailyUnit(List<DailyUnit> DailyUnitList)
        {
            _DailyUnitList = DailyUnitList;
        }
        private void setMPChart()
        {
            _Chart.ChartAreas.Add(_caMP);

            _caMP.BorderColor = _chartAppr.ChartBorderlineColor;
            _caMP.BackColor = _chartAppr.ChartBackGroundColor;
            _caMP.BorderDashStyle = ChartDashStyle.Solid;
            _caMP.Position.Auto = false;
            _caMP.Position.X = 5;
            _caMP.Position.Y = 5;
            _caMP.Position.Width = 90;
            _caMP.Position.Height = _MPTrendHeight;

            _caMP.AxisY.Minimum = 0;
            _caMP.AxisY.Maximum = _chartAppr.AxisY_maxValue + _chartAppr.AxisY_Interval / 2;
            _caMP.AxisY.Interval = 50;
            _caMP.AxisY.ScrollBar.Enabled = false;
            _caMP.AxisY.ScaleView.Zoomable = true;
            _caMP.AxisY.ArrowStyle = AxisArrowStyle.None;
            _caMP.AxisY.LabelStyle.Font = _chartAppr.AxisFont;
            _caMP.AxisY.LabelStyle.ForeColor = _chartAppr.AxisColor;
            _caMP.AxisY.LineColor = _chartAppr.ChartBorderlineColor;
            _caMP.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            _caMP.AxisY.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _caMP.AxisY.MajorTickMark.TickMarkStyle = TickMarkStyle.None;

            _caMP.AxisX.Enabled = AxisEnabled.False;
            _caMP.AxisX2.Enabled = AxisEnabled.True;

            _caMP.AxisX.Minimum = 0;
            _caMP.AxisX.Maximum = AxisX_Maximum;

            _caMP.AxisX2.ScrollBar.Enabled = false;
            _caMP.AxisX2.IsStartedFromZero = false;
            _caMP.AxisX2.IntervalOffset = _AxisOffsetValue;
            _caMP.AxisX2.Minimum = 0;
            _caMP.AxisX2.Maximum = AxisX_Maximum;
            _caMP.AxisX2.Interval = MaxIntervalCount;
            _caMP.AxisX2.ArrowStyle = AxisArrowStyle.None;

            _caMP.AxisX2.LabelStyle.Font = _chartAppr.AxisFont;
            _caMP.AxisX2.LabelStyle.ForeColor = _chartAppr.AxisColor;
            _caMP.AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Dash;

            _caMP.AxisX2.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _caMP.AxisX2.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
            _caMP.AxisX2.LineColor = _chartAppr.ChartBorderlineColor;
        }

        /// <summary>
        /// Builds the injection scale so its steps of 5 line up with the BG grid lines. Each BG
        /// interval maps to 5 injection units, and the top is capped at _injectionMax. AxisY2 is
        /// reversed in setChartAreaMP_Fix, so injection values grow down from the top.
        /// </summary>
        private void SetInjectionChart()
        {
            // 數值需依Injection的上下限重設
            _caMP.AxisY2.Interval = 5;
            // When the BG top is not a whole number of intervals, as after the half-step case in
            // setChartAreaMP_Dynamic, the injection axis starts half its step lower to match. For
            // example, a BG top of 315 with interval 30 leaves 15, so the minimum becomes
            // _injectionMin - 2.5.
            if (_caMP.AxisY.Maximum % _caMP.AxisY.Interval != 0)
            {
                _caMP.AxisY2.Minimum = _injectionMin - _caMP.AxisY2.Interval / 2;
            }
            else
            {
                _caMP.AxisY2.Minimum = 0;
            }
            // Number of whole BG intervals times 5. For example, floor(315 / 30) = 10 gives 50,
            // which is not below the default cap, so 50 is used; for mmol, 27 / 3 = 9 gives 45,
            // which is below it and is used.
            double iMaxValue = Math.Floor(_caMP.AxisY.Maximum / _caMP.AxisY.Interval) * _caMP.AxisY2.Interval;
            if (iMaxValue < _injectionMax)
            {
                _caMP.AxisY2.Maximum = iMaxValue;
            }
            else
            {
                _caMP.AxisY2.Maximum = _injectionMax;
            }
            // Offsets the labels by the size of a negative start, so they still fall on multiples
            // of 5; for example, a minimum of -2.5 gives an offset of 2.5 and a first label at 0.
            _caMP.AxisY2.IntervalOffset = Math.Abs(_caMP.AxisY2.Minimum);
        }


        /// <summary>
        /// Adds the BG area and sets its fixed styling. Its height and scales come later from
        /// setChartAreaMP_Dynamic. The area spans X 8 to 94 percent, leaving side margins for the
        /// titles.
        /// </summary>
        private void setChartAreaMP_Fix()
        {
            if (!_Chart.ChartAreas.Contains(_caMP))
                _Chart.ChartAreas.Add(_caMP);

            _caMP.BorderColor = _chartAppr.ChartBorderlineColor;
            _caMP.BackColor = _chartAppr.ChartBackGroundColor;
            _caMP.BorderDashStyle = ChartDashStyle.Solid;
            _caMP.Position.Auto = false;
            _caMP.Position.X = 8;
            _caMP.Position.Y = 5;
            _caMP.Position.Width = 86;

            _caMP.AxisY.Minimum = 0;
            _caMP.AxisY.ScrollBar.Enabled = false;
            _caMP.AxisY.ScaleView.Zoomable = true;
            _caMP.AxisY.ArrowStyle = AxisArrowStyle.None;
            // Shows at most one decimal and drops a zero fraction, so a value of 16 reads "16" and
            // 2.5 reads "2.5".
            _caMP.AxisY.LabelStyle.Format = "####0.#";
            _caMP.AxisY.LabelStyle.Font = _chartAppr.AxisFont;
            _caMP.AxisY.LabelStyle.ForeColor = _chartAppr.AxisColor;
            _caMP.AxisY.LineColor = _chartAppr.ChartBorderlineColor;
            _caMP.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            _caMP.AxisY.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _caMP.AxisY.MajorTickMark.TickMarkStyle = TickMarkStyle.None;

            // Reversed, so injection values grow downward from the top of the BG area.
            _caMP.AxisY2.IsReversed = true;
            _caMP.AxisY2.ScrollBar.Enabled = false;
            _caMP.AxisY2.ScaleView.Zoomable = true;
            _caMP.AxisY2.ArrowStyle = AxisArrowStyle.None;
            _caMP.AxisY2.LabelStyle.Font = _chartAppr.AxisFont;
            _caMP.AxisY2.LabelStyle.ForeColor = _chartAppr.AxisColor;
            _caMP.AxisY2.LineColor = _chartAppr.ChartBorderlineColor;
            _caMP.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.NotSet;
            _caMP.AxisY2.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _caMP.AxisY2.MajorTickMark.TickMarkStyle = TickMarkStyle.None;

            _caMP.AxisX.Minimum = 0;
            // Series use the hidden primary X axis for placement, while AxisX2 shows the bucket
            // labels. Both later get the same 0 to AxisX_Maximum range, so labels line up with
            // points.
            _caMP.AxisX.Enabled = AxisEnabled.False;
            _caMP.AxisX2.Enabled = AxisEnabled.True;

            _caMP.AxisX2.ScrollBar.Enabled = false;
            _caMP.AxisX2.IsStartedFromZero = false;
            // Grid lines start two units in, matching the offset added to every X position, so
            // each line marks a bucket start.
            _caMP.AxisX2.IntervalOffset = _AxisOffsetValue;
            _caMP.AxisX2.Minimum = 0;
            _caMP.AxisX2.ArrowStyle = AxisArrowStyle.None;
            _caMP.AxisX2.LabelStyle.Font = _chartAppr.AxisFont;
            _caMP.AxisX2.LabelStyle.ForeColor = _chartAppr.AxisColor;
            _caMP.AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            _caMP.AxisX2.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _caMP.AxisX2.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
            _caMP.AxisX2.LineColor = _chartAppr.ChartBorderlineColor;
        }
        /// <summary>
        /// Styles the carbs and exercise areas. They are attached only by setChartArea_Dynamic,
        /// which also sets their vertical place, height and X range.
        /// </summary>
        private void setChartAreaDaily_Fix()
        {
            // Aligned with the BG area, so the library lines up their plot regions and X axes with
            // it even though their own X and width differ.
            _caCarbs.AlignWithChartArea = _sBGName;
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
            _caExercise.AlignWithChartArea = _sBGName;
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
        }

        /// <summary>
        /// Applies the current show flags and scale to the BG area. changeShowDaily calls it first,
        /// and setChartArea_Dynamic calls it again after the heights change.
        /// </summary>
        private void setChartAreaMP_Dynamic()
        {
            if (_newShowDaily.bInjection)
                _caMP.AxisY2.Enabled = AxisEnabled.True;
            else
                _caMP.AxisY2.Enabled = AxisEnabled.False;

            _caMP.Position.Height = _MPTrendHeight;

            // BG axis top: half a step above the tier when the tier is a whole number of steps,
            // otherwise rounded up to the next step. So 300 with 30 gives 315, 16 with 2 gives 17,
            // 25 with 3 gives floor(8.33) + 1 = 9 steps or 27, and 45 with 5 gives 47.5.
            if (AxisY_Maximum % AxisY_Rank == 0)
                _caMP.AxisY.Maximum = AxisY_Maximum + AxisY_Rank / 2;
            else
                _caMP.AxisY.Maximum = (Math.Floor((double)(AxisY_Maximum / AxisY_Rank)) + 1) * AxisY_Rank;

            _caMP.AxisY.Interval = AxisY_Rank;

            _caMP.AxisX.Maximum = AxisX_Maximum;

            _caMP.AxisX2.Maximum = AxisX_Maximum;
            _caMP.AxisX2.Interval = MaxIntervalCount;
        }

        /// <summary>
        /// Places the side titles to match the current layout and adds or removes the optional
        /// ones. The BG title spans the BG area height at the left edge.
        /// </summary>
        private void setTitle_Dynamic()
        {
            _title_BG.Position.Height = _MPTrendHeight;
            _title_BG.Position.Width = 10;
            _title_BG.Position.X = 0;
            _title_BG.Position.Y = 0;

            try
            {
                if (_newShowDaily.bInjection)
                {

                    _title_Injection.Position.Height = _MPTrendHeight;
                    _title_Injection.Position.Width = 10;
                    // X = 100 - 2 * 5 = 90, which puts the injection title in the right-hand 10
                    // percent beside the secondary axis.
                    _title_Injection.Position.X = 100 - 2 * _ChartStartY;
                    _title_Injection.Position.Y = 0;

                    // The Contains check stops the same title being added twice across repeated
                    // calls.
                    if (!_Chart.Titles.Contains(_title_Injection))
                        _Chart.Titles.Add(_title_Injection);
                }
                else
                    _Chart.Titles.Remove(_title_Injection);

                if (_newShowDaily.bCarbs)
                {

                    _title_Carbs.Position.Height = _DailyColumnHeight;
                    _title_Carbs.Position.X = 0;
                    // Placed two percent below the area's top edge.
                    _title_Carbs.Position.Y = _AxisY_Carb + 2;

                    if (!_Chart.Titles.Contains(_title_Carbs))
                        _Chart.Titles.Add(_title_Carbs);
                }
                else
                    _Chart.Titles.Remove(_title_Carbs);

                if (_newShowDaily.bExercise)
                {
                    _title_Exercise.Position.Height = _DailyColumnHeight;
                    _title_Exercise.Position.X = 0;
                    _title_Exercise.Position.Y = _AxisY_Exercise + 2;

                    if (!_Chart.Titles.Contains(_title_Exercise))
                        _Chart.Titles.Add(_title_Exercise);
                }
                else
                    _Chart.Titles.Remove(_title_Exercise);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Refreshes the BG scale, then sizes, scales and attaches or detaches each daily area
        /// using the heights from CalculateChartAreaHeight.
        /// </summary>
        private void setChartArea_Dynamic()
        {
            setChartAreaMP_Dynamic();

            if (_newShowDaily.bCarbs)
            {
                _caCarbs.Position.Y = _AxisY_Carb;
                _caCarbs.Position.Width = 90;
                _caCarbs.Position.Height = _DailyColumnHeight;

                // Half the largest bucket total, rounded up; for example, a largest total of 130
                // gives an interval of 65.
                _caCarbs.AxisY.Interval = Math.Ceiling((double)(_maxCarbsValue / 2));
                _caCarbs.AxisX2.Minimum = 0;
                _caCarbs.AxisX2.Maximum = AxisX_Maximum;
                _caCarbs.AxisX2.Interval = MaxIntervalCount;

                // The Contains check means that showing the area again reuses the same object.
                if (!_Chart.ChartAreas.Contains(_caCarbs))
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

                _caExercise.AxisY.Interval = Math.Ceiling((double)(_maxExerciseValue / 2));
                _caExercise.AxisX2.Minimum = 0;
                _caExercise.AxisX2.Maximum = AxisX_Maximum;
                _caExercise.AxisX2.Interval = MaxIntervalCount;

                if (!_Chart.ChartAreas.Contains(_caExercise))
                    _Chart.ChartAreas.Add(_caExercise);

            }
            else
            {
                _Chart.ChartAreas.Remove(_caExercise);
            }
        }

        private void setDailyChart(string mChartArea)
        {
            _Chart.ChartAreas.Add(mChartArea);

            _Chart.ChartAreas[mChartArea].AlignWithChartArea = _sBGName;
            _Chart.ChartAreas[mChartArea].BorderColor = _chartAppr.ChartBorderlineColor;
            _Chart.ChartAreas[mChartArea].BackColor = _chartAppr.ChartBackGroundColor;
            _Chart.ChartAreas[mChartArea].BorderDashStyle = ChartDashStyle.Solid;

            _Chart.ChartAreas[mChartArea].Position.Auto = false;
            _Chart.ChartAreas[mChartArea].Position.X = 5;

            if (mChartArea == _sCarbsName)
                _Chart.ChartAreas[mChartArea].Position.Y = _AxisY_Carb;
            else if (mChartArea == _sExerciseName)
                _Chart.ChartAreas[mChartArea].Position.Y = _AxisY_Exercise;

            _Chart.ChartAreas[mChartArea].Position.Width = 90;
            _Chart.ChartAreas[mChartArea].Position.Height = _DailyColumnHeight;

            _Chart.ChartAreas[mChartArea].AxisY.ScrollBar.Enabled = false;
            _Chart.ChartAreas[mChartArea].AxisY.ScaleView.Zoomable = false;
            _Chart.ChartAreas[mChartArea].AxisY.ArrowStyle = AxisArrowStyle.None;
            _Chart.ChartAreas[mChartArea].AxisY.LabelStyle.Font = _chartAppr.AxisFont;
            _Chart.ChartAreas[mChartArea].AxisY.LabelStyle.ForeColor = _chartAppr.AxisColor;
            _Chart.ChartAreas[mChartArea].AxisY.LineColor = _chartAppr.ChartBorderlineColor;
            _Chart.ChartAreas[mChartArea].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.NotSet;
            _Chart.ChartAreas[mChartArea].AxisY.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _Chart.ChartAreas[mChartArea].AxisY.MajorTickMark.TickMarkStyle = TickMarkStyle.None;

            if (mChartArea == _sCarbsName)
                _Chart.ChartAreas[mChartArea].AxisY.Interval = Math.Ceiling((double)(_maxCarbsValue / 2));
            else if (mChartArea == _sExerciseName)
                _Chart.ChartAreas[mChartArea].AxisY.Interval = Math.Ceiling((double)(_maxExerciseValue / 2));

            _Chart.ChartAreas[mChartArea].AxisX.Enabled = AxisEnabled.False;
            _Chart.ChartAreas[mChartArea].AxisX2.Enabled = AxisEnabled.True;

            _Chart.ChartAreas[mChartArea].AxisX2.ScrollBar.Enabled = false;
            _Chart.ChartAreas[mChartArea].AxisX2.IsStartedFromZero = false;
            _Chart.ChartAreas[mChartArea].AxisX2.IntervalOffset = _AxisOffsetValue;
            _Chart.ChartAreas[mChartArea].AxisX2.Minimum = 0;
            _Chart.ChartAreas[mChartArea].AxisX2.Maximum = AxisX_Maximum;

            _Chart.ChartAreas[mChartArea].AxisX2.Interval = MaxIntervalCount;
            _Chart.ChartAreas[mChartArea].AxisX2.ArrowStyle = AxisArrowStyle.None;
            _Chart.ChartAreas[mChartArea].AxisX2.LabelStyle.Enabled = true;
            _Chart.ChartAreas[mChartArea].AxisX2.LabelStyle.Font = _chartAppr.AxisFont;
            _Chart.ChartAreas[mChartArea].AxisX2.LabelStyle.ForeColor = _chartAppr.AxisColor;
            _Chart.ChartAreas[mChartArea].AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Solid;

            _Chart.ChartAreas[mChartArea].AxisX2.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _Chart.ChartAreas[mChartArea].AxisX2.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
            _Chart.ChartAreas[mChartArea].AxisX2.LineColor = _chartAppr.ChartBorderlineColor;
        }

        /// <summary>
        /// Draws the target band as a single strip on the first chart area, from _MinTG up by
        /// _MaxTG - _MinTG. That area is the BG area, since it is added before any daily area.
        /// </summary>
        private void ShowTargetRange()
        {
            StripLine sTargetRange = new StripLine();
            sTargetRange.IntervalOffset = _MinTG;
            sTargetRange.StripWidth = _MaxTG - _MinTG;
            sTargetRange.BackColor = _chartAppr.TargetRangeColor;

            // Cleared first so only one band is ever shown.
            _Chart.ChartAreas[0].AxisY.StripLines.Clear();
            _Chart.ChartAreas[0].AxisY.StripLines.Add(sTargetRange);
        }

        /// <summary>
        /// Takes the union of the target ranges of every selected tag, using the lowest Lo and the
        /// highest Hi; for example, ranges 70 to 140 and 80 to 180 give a band from 70 to 180.
        /// Returns false when no selected tag has a target.
        /// </summary>
        private bool processTargetRange()
        {
            decimal maxTargetRange;
            maxTargetRange = 0;

            // Starting values that any matching target replaces. If both are still at these values
            // after the scan, nothing matched.
            decimal minTargetRange = 65535;
            bool bResult;

            if (_TGList != null)
            {
                if (_BGFilterTag.bGen)
                    getMaxMin(BGTagEnum.Gen, ref minTargetRange, ref maxTargetRange);

                if (_BGFilterTag.bAC)
                    getMaxMin(BGTagEnum.AC, ref minTargetRange, ref maxTargetRange);

                if (_BGFilterTag.bPC)
                    getMaxMin(BGTagEnum.PC, ref minTargetRange, ref maxTargetRange);

                if (_BGFilterTag.bFasting)
                    getMaxMin(BGTagEnum.Fasting, ref minTargetRange, ref maxTargetRange);

                if (_BGFilterTag.bExercise)
                    getMaxMin(BGTagEnum.Exercise, ref minTargetRange, ref maxTargetRange);

                if (_BGFilterTag.bBedTime)
                    getMaxMin(BGTagEnum.BedTime, ref minTargetRange, ref maxTargetRange);

                if (_BGFilterTag.bCarbs)
                    getMaxMin(BGTagEnum.Carbs, ref minTargetRange, ref maxTargetRange);

                if (_BGFilterTag.bInsulin)
                    getMaxMin(BGTagEnum.Insulin, ref minTargetRange, ref maxTargetRange);

                _MinTG = Convert.ToSingle(minTargetRange);
                _MaxTG = Convert.ToSingle(maxTargetRange);

                if (minTargetRange == 65535 && maxTargetRange == 0)
                    bResult = false;
                else
                    bResult = true;
            }
            else
                bResult = false;

            return bResult;
        }

        /// <summary>
        /// Widens oMin and oMax with the first entry for the tag whose Paras casts to 0; the break
        /// ignores any later entries for the same tag.
        /// </summary>
        private void getMaxMin(BGTagEnum mTag, ref decimal oMin, ref decimal oMax)
        {
            if (_TGList != null)
            {
                for (int i = 0; i < _TGList.Count; i++)
                {
                    if ((byte)_TGList[i].Paras == 0 && _TGList[i].Tag == mTag)
                    {
                        if (_TGList[i].Lo < oMin)
                            oMin = _TGList[i].Lo;
                        if (_TGList[i].Hi > oMax)
                            oMax = _TGList[i].Hi;

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Converts each reading to the display unit, sets its plotted height, sorts the readings
        /// into date buckets and sets the X range. It needs the buckets from setDatePeriod and the
        /// scale from calculateChartY_Max_Rank first.
        /// </summary>
        private void processMPData()
        {
            if (_DataList != null)
            {
                float temp;

                for (int i = 0; i < _DataList.Count; i++)
                {
                    // On a failed conversion mPvalue becomes 0, and the record stays in the list.
                    if (UnitConversion.MP_MeterValueToOthers(MPParaTypeEnum.Glucose, _BGUnit, _DataList[i].mPvalue, out temp))
                        _DataList[i].mPvalue = temp;
                    else
                        _DataList[i].mPvalue = 0;

                    // Readings above the scale are drawn a quarter step above the top. For
                    // example, 900 with a top of 800 and a step of 80 is drawn at 820, while the
                    // tooltip still shows mPvalue.
                    if (temp <= AxisY_Maximum)
                        _DataList[i].mShowValue = temp;
                    else
                        _DataList[i].mShowValue = AxisY_Maximum  + AxisY_Rank / 4;
                }

                // A record goes into bucket j when its date is on or after bucket j's start and
                // before bucket j+1's start. Records that match no earlier bucket all go into the
                // last one.
                for (int i = 0; i < _DataList.Count; i ++)
                {
                    for (int j = 0; j < _DateIntervalList.Count; j ++)
                    {
                        // Tested first, so the last bucket needs no upper bound.
                        if (j == _DateIntervalList.Count - 1)
                        {
                            _DateIntervalList[j].recList.Add(_DataList[i]);
                            break;
                        }
                        else
                        {
                            if (CommonFunction.convertDBDataStringToDate(_DataList[i].mDate) >= CommonFunction.convertStringToDate(_DateIntervalList[j].mDate, _chartAppr.DateTimeFormat) &&
                                CommonFunction.convertDBDataStringToDate(_DataList[i].mDate) < CommonFunction.convertStringToDate(_DateIntervalList[j + 1].mDate, _chartAppr.DateTimeFormat))
                            {
                                _DateIntervalList[j].recList.Add(_DataList[i]);
                                break;
                            }
                        }
                    }

                }
            }

            // For example, 8 buckets of 6 slots give an X maximum of 49. This runs even with no
            // data, so the axis range always follows the bucket list.
            AxisX_Maximum = _DateIntervalList.Count * MaxIntervalCount + 1;
        }
        /// <summary>
        /// Sorts injection and medicine records into per-bucket lists. For carbs and exercise it
        /// sums values per bucket, records the dates of the first and last positive entry, and
        /// raises the running maximum. Records are appended each time, and the buckets are only
        /// reset by setDatePeriod.
        /// </summary>
        private void processDailyData(DailyTypeEnum mType)
        {
            switch (mType)
            {
                case DailyTypeEnum.Injection:
                    if (_InjectionList != null)
                    {
                        for (int i = 0; i < _InjectionList.Count; i++)
                        {
                            for (int j = 0; j < _DateIntervalList.Count; j++)
                            {
                                if (j == _DateIntervalList.Count - 1)
                                {
                                    _DateIntervalList[j].injectList.Add(_InjectionList[i]);
                                    break;
                                }
                                else
                                {
                                    if (CommonFunction.convertDBDataStringToDate(_InjectionList[i].mDate) >= CommonFunction.convertStringToDate(_DateIntervalList[j].mDate, _chartAppr.DateTimeFormat) &&
                                        CommonFunction.convertDBDataStringToDate(_InjectionList[i].mDate) < CommonFunction.convertStringToDate(_DateIntervalList[j + 1].mDate, _chartAppr.DateTimeFormat))
                                    {
                                        _DateIntervalList[j].injectList.Add(_InjectionList[i]);
                                        break;
                                    }

                                }
                            }
                        }
                    }

                    break;
                case DailyTypeEnum.Medicine:
                    if (_MedicineList != null)
                    {
                        for (int i = 0; i < _MedicineList.Count; i++)
                        {
                            for (int j = 0; j < _DateIntervalList.Count; j++)
                            {
                                if (j == _DateIntervalList.Count - 1)
                                {
                                    _DateIntervalList[j].medicineList.Add(_MedicineList[i]);
                                    break;
                                }
                                else
                                {
                                    if (CommonFunction.convertDBDataStringToDate(_MedicineList[i].mDate) >= CommonFunction.convertStringToDate(_DateIntervalList[j].mDate, _chartAppr.DateTimeFormat) &&
                                      CommonFunction.convertDBDataStringToDate(_MedicineList[i].mDate) < CommonFunction.convertStringToDate(_DateIntervalList[j + 1].mDate, _chartAppr.DateTimeFormat))
                                    {
                                        _DateIntervalList[j].medicineList.Add(_MedicineList[i]);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    break;
                case DailyTypeEnum.Carb:
                    if (_CarbsList != null)
                    {
                        for (int i = 0; i < _CarbsList.Count; i++)
                        {
                            for (int j = 0; j < _DateIntervalList.Count; j++)
                            {
                                if (j == _DateIntervalList.Count - 1)
                                {
                                    // Only positive values move the date range: the first one sets
                                    // both ends and later ones move the end. Zero values are still
                                    // added to the total.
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
                                else
                                {
                                    if (CommonFunction.convertDBDataStringToDate(_CarbsList[i].mDate) >= CommonFunction.convertStringToDate(_DateIntervalList[j].mDate, _chartAppr.DateTimeFormat) &&
                                        CommonFunction.convertDBDataStringToDate(_CarbsList[i].mDate) < CommonFunction.convertStringToDate(_DateIntervalList[j + 1].mDate, _chartAppr.DateTimeFormat))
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
                        }

                        // Only raises the maximum; setDatePeriod resets it, this method does not.
                        for (int j = 0; j < _DateIntervalList.Count; j++)
                        {
                            if (_maxCarbsValue < _DateIntervalList[j].carbs)
                                _maxCarbsValue = _DateIntervalList[j].carbs;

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
                                else
                                {
                                    if (CommonFunction.convertDBDataStringToDate(_ExerciseList[i].mDate) >= CommonFunction.convertStringToDate(_DateIntervalList[j].mDate, _chartAppr.DateTimeFormat) &&
                                        CommonFunction.convertDBDataStringToDate(_ExerciseList[i].mDate) < CommonFunction.convertStringToDate(_DateIntervalList[j + 1].mDate, _chartAppr.DateTimeFormat))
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
                        }

                        for (int j = 0; j < _DateIntervalList.Count; j++)
                        {
                            if (_maxExerciseValue < _DateIntervalList[j].exercise)
                                _maxExerciseValue = _DateIntervalList[j].exercise;

                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Creates the five series. BG, injection and medicine go into the BG area now, while carbs
        /// and exercise stay detached until changeShowDaily shows them.
        /// </summary>
        private void setSeries()
        {
            _BGSeries = new Series("BGSeries");
            _BGSeries.ChartArea = _sBGName;
            _BGSeries.ChartType = SeriesChartType.Point;
            _BGSeries.MarkerStyle = MarkerStyle.Circle;
            _BGSeries.MarkerSize = 8;
            _Chart.Series.Add(_BGSeries);

            _InjectionSeries = new Series("InjectionSeries");
            _InjectionSeries.ChartArea = _sBGName;
            // Range columns on the secondary Y axis; PointWidth 0.1 keeps each bar narrow within
            // its slot.
            _InjectionSeries.ChartType = SeriesChartType.RangeColumn;
            _InjectionSeries.YAxisType = AxisType.Secondary;
            _InjectionSeries["PointWidth"] = "0.1";
            _InjectionSeries.Color = _chartAppr.InjectionColor;
            _Chart.Series.Add(_InjectionSeries);

            _MedicineSeries = new Series("MedicineSeries");
            _MedicineSeries.ChartArea = _sBGName;
            _MedicineSeries.ChartType = SeriesChartType.Point;
            _MedicineSeries.MarkerStyle = MarkerStyle.None;
            // No marker shape is drawn; the image registered in chartInit is used instead.
            _MedicineSeries.MarkerImage = _Chart.Images[0].Name;

            _Chart.Series.Add(_MedicineSeries);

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
        /// Loads glucose readings and draws them. Order matters: the scale is chosen from the raw
        /// values before processMPData converts them in place and clips to it, and the band and
        /// points come after the records are bucketed.
        /// </summary>
        public void setBGData(List<BGRecords> myData, BGFilterTagClass mTag)
        {
            _DataList = myData;
            _BGFilterTag = mTag;
            calculateChartY_Max_Rank();
           
            createFilterTagList();

            processMPData();
            if (processTargetRange())
                ShowTargetRange();

            showPoint();
        }
        /// <summary>
        /// Stores a daily list and sorts it into buckets; only the injection case also rescales its
        /// axis. Nothing is drawn here, since the series are drawn when changeShowDaily turns them
        /// on.
        /// </summary>
        public void setDailyData(DailyTypeEnum mType, List<DailyRecords> myData)
        {
            switch (mType)
            {
                case DailyTypeEnum.Injection:
                    _InjectionList = myData;
                    processDailyData(mType);
                    // Uses the current BG axis range; changeShowDaily calls this again after
                    // refreshing that range.
                    SetInjectionChart();
                    break;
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
        /// Plots readings whose tag is selected, coloured by target status, and adds one date label
        /// per bucket on the top axis. It needs the buckets and _iIntervalHour from setDatePeriod.
        /// </summary>
        private void showPoint()
        {
            int filterCount;
            bool bMatch;
            
            DataPoint dataPoint;

            int iPointX = 0;
            int iPointXInterval = 0;

            _Chart.ChartAreas[0].AxisX2.CustomLabels.Clear();

            if (_DataList != null && _DataList.Count > 0)
            {
                DateTime dtData;
                DateTime dtFromDate;
                string sDateShow;
                string sTimeShow;

                float sec;

                TimeSpan dPoint;
                for (int i = 0; i < _DateIntervalList.Count; i++)
                {
                    // Bucket i starts at X = i * MaxIntervalCount, as in the daily series.
                    iPointXInterval = i * MaxIntervalCount;
                    for (int j = 0; j < _DateIntervalList[i].recList.Count; j ++)
                    {
                        bMatch = false;

                        // A linear search over the selected tags; the first match is enough.
                        for (filterCount = 0; filterCount < _FilterTag.Count; filterCount++)
                        {
                            if (_DateIntervalList[i].recList[j].mTag == _FilterTag[filterCount])
                            {
                                bMatch = true;
                                break;
                            }
                        }

                        if (bMatch)
                        {
                            //================Date-Time to Hour
                            dtFromDate = CommonFunction.convertStringToDate(_DateIntervalList[i].mDate, _chartAppr.DateTimeFormat);
                            dtData = CommonFunction.convertDBStringToDateTime(_DateIntervalList[i].recList[j].mDate, _DateIntervalList[i].recList[j].mTime);

                            // Counts whole hours from the bucket start; minutes and seconds are
                            // dropped.
                            dPoint = dtData - dtFromDate;
                            sec = dPoint.Days * 24 + dPoint.Hours;
                            // The slot index is the whole hours divided by hours per slot,
                            // floored. For example, with 6 slots of 4 hours, a reading 9 hours
                            // into bucket 0 lands at 0 + 2 + 2 = 4.
                            iPointX = iPointXInterval + Convert.ToInt16(Math.Floor((double)(sec / _iIntervalHour))) + _AxisOffsetValue;

                            // Y is the clipped mShowValue; the real value goes into the tooltip.
                            dataPoint = new DataPoint(iPointX, _DateIntervalList[i].recList[j].mShowValue);

                            sDateShow = CommonFunction.convertDBDateToShowingString(_DateIntervalList[i].recList[j].mDate, _chartAppr.DateTimeFormat);
                            sTimeShow = CommonFunction.convertDBTimeToShowingString(_DateIntervalList[i].recList[j].mTime, _chartAppr.HourType);
                            dataPoint.ToolTip = sDateShow + " " + sTimeShow + Environment.NewLine +
                                       _DateIntervalList[i].recList[j].mPvalue.ToString() + " " + _sBGUnit;



                            // Statuses other than these three keep the series default colour.
                            switch (_DateIntervalList[i].recList[j].mTGStatus)
                            {
                                case RangeEnum.InRange:
                                    dataPoint.Color = _chartAppr.PointInRange;
                                    break;
                                case RangeEnum.High:
                                    dataPoint.Color = _chartAppr.PointHighRange;
                                    break;
                                case RangeEnum.Low:
                                    dataPoint.Color = _chartAppr.PointLowRange;
                                    break;
                            }

                            _BGSeries.Points.Add(dataPoint);
                        }
                    }

                    // The label spans the bucket's X range on AxisX2 of ChartAreas[0].
                    _Chart.ChartAreas[0].AxisX2.CustomLabels.Add(iPointXInterval, (iPointXInterval + MaxIntervalCount),
                        _DateIntervalList[i].mDate, 0, LabelMarkStyle.SideMark);
                }
            }
            else
            {
                // With no readings, the bucket labels are still added so the date axis is drawn.
                for (int i = 0; i < _DateIntervalList.Count; i++)
                {
                    iPointXInterval = i * MaxIntervalCount - 1;

                    _Chart.ChartAreas[0].AxisX2.CustomLabels.Add(iPointXInterval, (iPointXInterval + MaxIntervalCount),
                        _DateIntervalList[i].mDate, 0, LabelMarkStyle.SideMark);
                }

                // One point with a marker size of zero, so the series is not empty but nothing is
                // visible.
                dataPoint = new DataPoint(1, AxisY_Maximum);
                dataPoint.MarkerSize = 0;
    
                _BGSeries.Points.Add(dataPoint);
            }
        }

        /// <summary>
        /// Redraws the injection bars from the bucketed records. Each bar sits at its hour slot
        /// with height mValue on the secondary axis, and its tooltip shows InjectionContent, the
        /// date, the time and the amount.
        /// </summary>
        private void showInjection()
        {
            DataPoint dataPoint;

            int iPointX, iPointXInterval;

            DateTime dtData;
            DateTime dtFromDate;
            

            string dateShow;
            string timeShow;

            float sec;

            TimeSpan dPoint;
            string sInjectUnit = string.Empty;
            // 改成動態抓取單位
            iPointX = 0;
            iPointXInterval = 0;

            _InjectionSeries.Points.Clear();

            // The unit comes from the first matching DailyUnit and stays empty if none matches;
            // _DailyUnitList must already be set.
            for (int i = 0; i < _DailyUnitList.Count; i++)
            {
                if (_DailyUnitList[i].dailyType == DailyTypeEnum.Injection)
                {
                    sInjectUnit = _DailyUnitList[i].sUnit;
                    break;
                }
            }
            for (int i = 0; i < _DateIntervalList.Count; i++)
            {
                // The bucket start on X is i * MaxIntervalCount; the slot and the offset are added
                // per record below.
                iPointXInterval = i * MaxIntervalCount;
                for (int j = 0; j < _DateIntervalList[i].injectList.Count; j++)
                {

                    //================Date-Time to Hour
                    dtFromDate = CommonFunction.convertStringToDate(_DateIntervalList[i].mDate, _chartAppr.DateTimeFormat);
                    dtData = CommonFunction.convertDBStringToDateTime(_DateIntervalList[i].injectList[j].mDate,
                                                                  _DateIntervalList[i].injectList[j].mTime);

                    dPoint = dtData - dtFromDate;
                    sec = dPoint.Days * 24 + dPoint.Hours;
                    // Hours to slot as in showPoint; for example, 9 hours into bucket 1 with 6
                    // slots of 4 hours gives 6 + 2 + 2 = 10.
                    iPointX = iPointXInterval + Convert.ToInt16(Math.Floor((double)(sec / _iIntervalHour))) + _AxisOffsetValue;
                    dateShow = CommonFunction.convertDBDateToShowingString(_DateIntervalList[i].injectList[j].mDate, _chartAppr.DateTimeFormat);
                    timeShow = CommonFunction.convertDBTimeToShowingString(_DateIntervalList[i].injectList[j].mTime, _chartAppr.HourType);
                    dataPoint = new DataPoint(iPointX, _DateIntervalList[i].injectList[j].mValue);

                    dataPoint.ToolTip = _sInjection + Environment.NewLine +
                        dateShow + " " + timeShow + Environment.NewLine +
                        _DateIntervalList[i].injectList[j].mValue.ToString() + " " + sInjectUnit;

                    _InjectionSeries.Points.Add(dataPoint);
                }
            }
        }
        /// <summary>
        /// Places medicine icons at their hour slot, all at one fixed height near the top of the BG
        /// scale; the dose appears only in the tooltip.
        /// </summary>
        private void showMedicine()
        {
            DataPoint dataPoint;

            int iPointX, iPointXInterval;

            DateTime dtData;
            DateTime dtFromDate;


            string dateShow;
            string timeShow;

            float sec;

            TimeSpan dPoint;
            string sMedicineUnit = string.Empty;

            iPointX = 0;
            iPointXInterval = 0;
            _MedicineSeries.Points.Clear();

            for (int i = 0; i < _DailyUnitList.Count; i++)
            {
                if (_DailyUnitList[i].dailyType == DailyTypeEnum.Medicine)
                {
                    sMedicineUnit = _DailyUnitList[i].sUnit;
                    break;
                }
            }
            for (int i = 0; i < _DateIntervalList.Count; i++)
            {
                iPointXInterval = i * MaxIntervalCount;
                for (int j = 0; j < _DateIntervalList[i].medicineList.Count; j++)
                {

                    //================Date-Time to Hour
                    dtFromDate = CommonFunction.convertStringToDate(_DateIntervalList[i].mDate, _chartAppr.DateTimeFormat);
                    dtData = CommonFunction.convertDBStringToDateTime(_DateIntervalList[i].medicineList[j].mDate,
                                                                  _DateIntervalList[i].medicineList[j].mTime);

                    dPoint = dtData - dtFromDate;
                    sec = dPoint.Days * 24 + dPoint.Hours;
                    iPointX = iPointXInterval + Convert.ToInt16(Math.Floor((double)(sec / _iIntervalHour))) + _AxisOffsetValue;
                    dateShow = CommonFunction.convertDBDateToShowingString(_DateIntervalList[i].medicineList[j].mDate, _chartAppr.DateTimeFormat);
                    timeShow = CommonFunction.convertDBTimeToShowingString(_DateIntervalList[i].medicineList[j].mTime, _chartAppr.HourType);

                    // The fixed height is two thirds of a step below the top; for example, 300 -
                    // 30 / 3 * 2 = 280.
                    dataPoint = new DataPoint(iPointX, AxisY_Maximum  - AxisY_Rank / 3 * 2);

                    dataPoint.ToolTip = _sMedicine + Environment.NewLine +
                        dateShow + " " + timeShow + Environment.NewLine +
                        _DateIntervalList[i].medicineList[j].mValue.ToString() + " " + sMedicineUnit;

                    _MedicineSeries.Points.Add(dataPoint);
                }
            }
        }

        /// <summary>
        /// Draws one column per bucket for carbs or exercise from the totals computed in
        /// processDailyData. The other slots of the bucket get zero-height points, and the tooltip
        /// shows the first and last dates of positive entries.
        /// </summary>
        private void showColumn(DailyTypeEnum mType)
        {
            DataPoint dataPoint;
            
            int iPointX, iPointXInterval;
            string sUnit = string.Empty;
            iPointXInterval = 0;
            // 改成動態抓取單位
            for (int i = 0; i < _DailyUnitList.Count; i++)
            {
                if (_DailyUnitList[i].dailyType == mType)
                {
                    sUnit = _DailyUnitList[i].sUnit;
                    break;
                }
            }
            for (int i = 0; i < _DateIntervalList.Count; i++)
            {
                iPointXInterval = i * MaxIntervalCount;
                for (int j = 0; j < 6; j ++)
                {
                    iPointX = iPointXInterval + j + _AxisOffsetValue;

                    switch (mType)
                    {
                        case DailyTypeEnum.Carb:
                            // Only slot 3 carries the total, so each bar sits at i *
                            // MaxIntervalCount + 5 on X.
                            if (j == 3)
                            {
                                dataPoint = new DataPoint(iPointX, _DateIntervalList[i].carbs);
                                if (_DateIntervalList[i].carbs > 0)
                                {
                                    dataPoint.ToolTip = CommonFunction.convertDBDateToShowingString(_DateIntervalList[i].strFromDate, _chartAppr.DateTimeFormat) + "~" +
                                        CommonFunction.convertDBDateToShowingString(_DateIntervalList[i].strEndDate, _chartAppr.DateTimeFormat) + Environment.NewLine +
                                        _DateIntervalList[i].carbs.ToString() + " " + sUnit;
                                }
                            }
                            else
                                dataPoint = new DataPoint(iPointX, 0);
                            _CarbSeries.Points.Add(dataPoint);
                            break;
                        case DailyTypeEnum.Exercise:
                            if (j == 3)
                            {
                                dataPoint = new DataPoint(iPointX, _DateIntervalList[i].exercise);
                                if (_DateIntervalList[i].exercise > 0)
                                {
                                    dataPoint.ToolTip = CommonFunction.convertDBDateToShowingString(_DateIntervalList[i].strExerciseFromDate, _chartAppr.DateTimeFormat) + "~" +
                                    CommonFunction.convertDBDateToShowingString(_DateIntervalList[i].strExerciseEndDate, _chartAppr.DateTimeFormat) + Environment.NewLine +
                                    _DateIntervalList[i].exercise.ToString() + " " + sUnit;
                                }
                            }
                            else
                                dataPoint = new DataPoint(iPointX, 0);

                            _ExerciseSeries.Points.Add(dataPoint);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the bucket size and the slots per bucket from the period. For Custom and All it
        /// counts the days, rounded up, and takes the first size whose day limit covers them.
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
                    // One minute is taken off the start before counting, so a span of whole days
                    // rounds up. For example, a From and End six whole days apart give 6 days and
                    // one minute, ceiled to 7, which is still the first case.
                    TimeSpan t1 = new TimeSpan(_EndDate.Ticks - _FromDate.AddMinutes(-1).Ticks);
                    Int32 iAllDate = Convert.ToInt32(Math.Ceiling(t1.TotalDays));

                    if (iAllDate <= 7)
                    {
                        _AxisXInterval = MPTrendAxisXEnum.Day1;
                        MaxIntervalCount = 6;
                    }
                    else if (iAllDate <= 14)
                    {
                        _AxisXInterval = MPTrendAxisXEnum.Day2;
                        MaxIntervalCount = 6;
                    }
                    else if (iAllDate <= 31)
                    {
                        _AxisXInterval = MPTrendAxisXEnum.Week1;
                        MaxIntervalCount = 7;
                    }
                    else if (iAllDate <= 31 * 3)
                    {
                        _AxisXInterval = MPTrendAxisXEnum.Week2;
                        MaxIntervalCount = 7;
                    }
                    else if (iAllDate <= 365)
                    {
                        _AxisXInterval = MPTrendAxisXEnum.Month2;
                        MaxIntervalCount = 8;
                    }
                    else if (iAllDate <= 365 * 2)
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

            // The enum's numeric value is used as the number of days per bucket.
            _iDayInterval = (short)_AxisXInterval;

            // Integer arithmetic; for example, a 2-day bucket with 6 slots gives 24 * 2 / 6 = 8
            // hours per slot.
            _iIntervalHour = Convert.ToInt16(24 * _iDayInterval / MaxIntervalCount);
        }

        /// <summary>
        /// Creates empty buckets starting at _FromDate and stepping _iDayInterval days, each
        /// labelled with its start date.
        /// </summary>
        private void createDateIntervalList()
        {
            BGDateInterval dDate;

            DateTime dtFromDate = _FromDate;

            if (_DateIntervalList != null)
                _DateIntervalList = null;

            _DateIntervalList = new List<BGDateInterval>();

            // The end is pushed one bucket further and kept in the field, so the list covers one
            // bucket past the requested end. For example, with 1-day buckets and an end six days
            // after the start, buckets start on days 0 through 7, eight in all.
            _EndDate = _EndDate.AddDays(_iDayInterval);
            while (dtFromDate <= _EndDate)
            {
                dDate = new BGDateInterval();
                // mDate serves as the axis label and, parsed back, as the bucket boundary when
                // records are sorted.
                dDate.mDate = CommonFunction.convertDateToString(dtFromDate, _chartAppr.ShowDateTimeFormat);
                dDate.recList = new List<BGRecords>();
                dDate.injectList = new List<DailyRecords>();
                dDate.medicineList = new List<DailyRecords>();

                dDate.carbs = 0;
                dDate.exercise = 0;

                _DateIntervalList.Add(dDate);

                dtFromDate = dtFromDate.AddDays(_iDayInterval);
            }
        }



        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The chart was added to Controls in chartInit, so base.Dispose releases it along with
            // the other child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BGTrendChart
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Name = "BGTrendChart";
            this.Size = new System.Drawing.Size(568, 262);
            this.ResumeLayout(false);

        }

        #endregion
    }

}
