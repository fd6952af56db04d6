/*
 * Draws a scatter chart of temperature readings, with optional medicine markers, on a fixed chart
 * area whose X axis is split into equal date intervals. The data follows one path: readings are
 * converted to the display unit, sorted into the interval where they fall, filtered by
 * measuring-site tag, and plotted at an X that counts hours since that interval's start. The
 * fields are shared state, so calls must come in this order: the constructor, then SetTarget and
 * setUnit, then setDatePeriod, which builds the intervals and adds the chart area. After that come
 * setData, which plots, and setMedicineDailyData, and then MedicineShow or changeShowDaily to draw
 * the markers. Calling setData before setDatePeriod fails, because the interval list does not
 * exist yet.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Drawing.Imaging;


namespace NewMSChart
{
    public partial class Para1TrendChart : UserControl
    {
        #region variables
        /// <summary>
        /// The chart area name; both series bind to it, so it must match the area that
        /// setChartArea_Fix adds.
        /// </summary>
        private const string _sPara1Name = "Para1";
        private const string _sMedicineName = "Medicine";

        private bool _bShowMedicine = false;
        /// <summary>
        /// The setter acts only on a real change and then adds or removes the medicine markers
        /// through changeShowDaily, so setting the same value again does no work.
        /// </summary>
        public bool MedicineShow
        {
            get { return _bShowMedicine; }
            set
            {
                if (value != _bShowMedicine)
                {
                    _bShowMedicine = value;
                    changeShowDaily();
                }
            }
        }

        /// <summary>
        /// The chart area height as a percent of the chart, set once by CalculateChartAreaHeight.
        /// </summary>
        private int _Para1TrendHeight;
        /// <summary>
        /// The number of X units in one date interval; decideAxisXInterval sets it to 6, 7 or 8.
        /// </summary>
        private int MaxIntervalCount = 6;
        /// <summary>
        /// Every plotted X is shifted right by this many units, and AxisX2 starts its grid at this
        /// offset.
        /// </summary>
        private int _AxisOffsetValue = 2;
        private int AxisX_Maximum = 0;
        private float AxisY_Para1_Maximum = 0;
        private float AxisY_Para1_Rank = 0;
        private int _ChartStartY = 5;
        /// <summary>
        /// The highest raw reading seen since the last setDatePeriod; calculateChartY_Max_Rank only
        /// ever raises it.
        /// </summary>
        float _maxPara1 = 0;
        private Define.UnitEnum _Para1Unit;
        private string _sPara1Unit;
        private string _sMedicineUnit;
        private string _sMedicine;

        private DataDefine.Para1TypeEnum _Para1;
        private Chart _Chart;
        private Define.ChartApperance _chartAppr;

        private List<DataDefine.Paras1Records> _DataList;
        private List<DataDefine.Paras1DateInterval> _DateIntervalList;
        private List<DataDefine.DailyRecords> _MedicineList;

        private Define.MPTrendAxisXEnum _AxisXInterval;
        private int _iDayInterval;
        private int _iIntervalHour;
        private DateTime _FromDate;
        private DateTime _EndDate;
        private Define.DatePeriedEnum _datePeriod;

        private Series _Para1Series;
        private Series _MedicineSeries;
        private ChartArea _caPara1;

        private List<DataDefine.Para1TargetRangeStructure> _TG;

        private DataDefine.Para1FilterTagClass _Para1FilterTag;
        private List<DataDefine.Para1TagEnum> _FilterTag;

        private float _MinTG;
        private float _MaxTG;
        private NamedImage _medIcon;
        #endregion

        public Para1TrendChart(Define.ChartApperance mChartAppr, DataDefine.Para1TypeEnum mPara1, Define.UnitEnum Para1Unit, string sPara1Unit, bool bShowMedicine)
        {
            InitializeComponent();

            _bShowMedicine = bShowMedicine;

            _chartAppr = mChartAppr;
            _Para1 = mPara1;
            _Para1Unit = Para1Unit;
            _sPara1Unit = sPara1Unit;

            _Chart = new Chart();

            _medIcon = new NamedImage("MedIcon", NewMSChart.Properties.Resources.S_MedIcon);

            chartInit();
            CalculateChartAreaHeight();


        }

        /// <summary>
        /// Only stores the unit; nothing is redrawn, so it takes effect at the next setData
        /// conversion and in new tooltips.
        /// </summary>
        public void setUnit(Define.UnitEnum Para1Unit, string sPara1Unit)
        {
            _Para1Unit = Para1Unit;
            _sPara1Unit = sPara1Unit;
        }

        public void MedicineInfo(string sContent, string sUnit)
        {
            _sMedicine = sContent;
            _sMedicineUnit = sUnit;
        }
        //設定 Medicine Icon 圖片大小 mRation : 比例
        public void changeIconSize(decimal mRation)
        {
            // The new bitmap is built from the current image, so each call rescales the result of
            // the one before. A ratio of 1.5 gives 21 × 1.5 = 31.5, which rounds away from zero to
            // 32 px square. The same NamedImage object sits in the chart's image list, so the
            // marker picks up the new image.
            Image img = _medIcon.Image;
            Int16 fSize = Convert.ToInt16(Math.Round(21 * mRation, 0, MidpointRounding.AwayFromZero));
            System.Drawing.Size imgSize = new Size(fSize, fSize);
            _medIcon.Image = new Bitmap(img, imgSize);
        }

        public void SetTarget(List<DataDefine.Para1TargetRangeStructure> mTGList)
        {
            _TG = mTGList;
        }

        public void setDatePeriod(Define.DatePeriedEnum mDatePeried, DateTime mFromDate, DateTime mEndDate)
        {
            // Resets the running maximum so that the Y scale for the new period comes only from
            // the data passed after this call.
            _maxPara1 = 0;

            _datePeriod = mDatePeried;
            _FromDate = mFromDate;
            _EndDate = mEndDate;

            // The step order matters: the interval width decides the interval list, and the fixed
            // area setup reads the list length through AxisX_Maximum.
            decideAxisXInterval();
            createDateIntervalList();
            setChartArea_Fix();
        }

        /// <summary>
        /// Needs setDatePeriod first, and mTag must be non-null. A null myData keeps the previous
        /// list, so its records are processed again.
        /// </summary>
        public void setData(List<DataDefine.Paras1Records> myData, DataDefine.Para1FilterTagClass mTag)
        {
            if (myData != null)
                _DataList = myData;

            _Para1FilterTag = mTag;

            // The scale is computed from the raw values before processPara1Data converts them in
            // place; the order matters because both read Para1Value.
            calculateChartY_Max_Rank();
            createFilterTagList();
            processPara1Data();
            if (processTargetRange())//有目標值 
                ShowTargetRange();
            _Para1Series.Points.Clear();
            showPoint();
            
            setChartArea_Dynamic();
        }

        /// <summary>
        /// Re-plots with a new site filter without rebinning. The target band is rebuilt from the
        /// new flags and removed when no target matches.
        /// </summary>
        public void changeFilterTag(DataDefine.Para1FilterTagClass mTag)
        {
            _Para1FilterTag = mTag;

            createFilterTagList();

            _Para1Series.Points.Clear();

            if (processTargetRange())//有目標值 
                ShowTargetRange();
            else
                _Chart.ChartAreas[0].AxisY.StripLines.Clear();

            showPoint();
        }

        /// <summary>
        /// Turns the filter flags into the tag list that showPoint matches against; bSurface maps
        /// to the Surface tag.
        /// </summary>
        private void createFilterTagList()
        {
            if (_FilterTag != null)
                _FilterTag = null;

            _FilterTag = new List<DataDefine.Para1TagEnum>();

            if (_Para1FilterTag.bEar)
                _FilterTag.Add(DataDefine.Para1TagEnum.Ear);

            if (_Para1FilterTag.bGEN)
                _FilterTag.Add(DataDefine.Para1TagEnum.GEN);

            if (_Para1FilterTag.bChildren)
                _FilterTag.Add(DataDefine.Para1TagEnum.Children);

            if (_Para1FilterTag.bSurface)
                _FilterTag.Add(DataDefine.Para1TagEnum.Surface);

            if (_Para1FilterTag.bRoom)
                _FilterTag.Add(DataDefine.Para1TagEnum.Room);
        }

        /// <summary>
        /// Only bins the records into the current intervals; nothing is drawn until changeShowDaily
        /// runs with markers enabled. mType is not used.
        /// </summary>
        public void setMedicineDailyData(DataDefine.DailyTypeEnum mType, List<DataDefine.DailyRecords> myData)
        {
            _MedicineList = myData;
            processDailyData();
        }

        public void setAxisYTitle(List<DataDefine.Para1TitleStructure> YAxisTitle)
        {
            // All earlier titles are removed, so the list passed in replaces them entirely.
            _Chart.Titles.Clear();

            for (int i = 0; i < YAxisTitle.Count; i++)
                setTitle(YAxisTitle[i]);
        }

        private void setTitle(DataDefine.Para1TitleStructure mTitle)
        {
            Title T = new Title(mTitle.Title);

            T.Alignment = ContentAlignment.MiddleCenter;
            T.Docking = Docking.Right;
            T.TextOrientation = TextOrientation.Horizontal;
            T.Font = _chartAppr.AxisFont;
            T.ForeColor = _chartAppr.AxisColor;

            // With automatic positioning off, X = 5 and Y = 45 are percentages of the chart, which
            // puts the text near the left edge at mid-height, whatever the docking says.
            T.Position.Auto = false;
            T.Position.X = 5;
            T.Position.Y = 45;

            _Chart.Titles.Add(T);
        }

        public MemoryStream getImage()
        {
            // The chart is rendered to PNG and then resampled to a fixed 800 px width with the
            // aspect ratio kept. A 568×262 chart gives 800 × 262 / 568 ≈ 369 px high.
            MemoryStream MStream = new MemoryStream();

            _Chart.SaveImage(MStream, ChartImageFormat.Png);
            MStream.Position = 0;

            Image imgc = Image.FromStream(MStream);
            ImageFormat currentFormat = imgc.RawFormat;


            float Width = 800;
            float Height = (Width / imgc.Width) * imgc.Height;


            Image img = new Bitmap(imgc, Convert.ToInt32(Width), Convert.ToInt32(Height));

            MemoryStream MStreamReturn = new MemoryStream();
            // After Save, the returned stream's position is at the end of the data, so a reader
            // must seek back to zero first.
            img.Save(MStreamReturn, ImageFormat.Png);

            img.Dispose();
            imgc.Dispose();
            MStream.Dispose();

            return MStreamReturn;
        }

        public byte[] getChartByteArray()
        {
            byte[] result;
            MemoryStream MStream = new MemoryStream();
            _Chart.SaveImage(MStream, ChartImageFormat.Emf);
            // ToArray copies the whole buffer whatever the stream position is, so the EMF bytes
            // need no seek.
            result = MStream.ToArray();
            return result;
        }

        private void chartInit()
        {
            _Chart.ChartAreas.Clear();
            _Chart.Series.Clear();
            _Chart.Titles.Clear();
            // The icon must be in the image list before setSeries, which reads its name through
            // Images[0].
            _Chart.Images.Add(_medIcon);

            // The area is only created here; it is added to the chart later, in setChartArea_Fix.
            _caPara1 = new ChartArea(_sPara1Name);
            setSeries();

            this.Width = _chartAppr.chartWidth;
            this.Height = _chartAppr.chartHeight;

            _Chart.Width = _chartAppr.chartWidth;
            _Chart.Height = _chartAppr.chartHeight;
            _Chart.BorderSkin.PageColor = _chartAppr.ChartBorderSkinPageColor;
            _Chart.BorderlineColor = _chartAppr.ChartBorderlineColor;
            _Chart.Location = new Point(0, 0);
            this.Controls.Add(_Chart);
        }

        private void setSeries()
        {
            _Para1Series = new Series("Para1Series");

            _Para1Series.ChartArea = _sPara1Name;
            _Para1Series.ChartType = SeriesChartType.Point;
            _Para1Series.MarkerStyle = MarkerStyle.Circle;
            _Para1Series.MarkerSize = 8;
            _Chart.Series.Add(_Para1Series);

            _MedicineSeries = new Series("MedicineSeries");
            _MedicineSeries.ChartArea = _sPara1Name;
            _MedicineSeries.ChartType = SeriesChartType.Point;
            _MedicineSeries.MarkerStyle = MarkerStyle.None;
            // With MarkerStyle None and a marker image set, each medicine point is drawn as the
            // icon rather than a shape.
            _MedicineSeries.MarkerImage = _Chart.Images[0].Name;
            _Chart.Series.Add(_MedicineSeries);
        }

        private void ShowTargetRange()
        {
            StripLine tgLine = new StripLine();
            // The band runs from _MinTG up to _MaxTG on the Y axis. With Lo 36 and Hi 37.5 it
            // starts at 36 and is 1.5 wide.
            tgLine.IntervalOffset = _MinTG;
            tgLine.StripWidth = _MaxTG - _MinTG;
            tgLine.BackColor = _chartAppr.TargetRangeColor;
            _Chart.ChartAreas[0].AxisY.StripLines.Clear();
            _Chart.ChartAreas[0].AxisY.StripLines.Add(tgLine);
        }

        /// <summary>
        /// Returns true when at least one target matched. Only the Ear, GEN and Children flags
        /// count. The widest band over them is taken: the lowest Lo goes into _MinTG and the
        /// highest Hi into _MaxTG.
        /// </summary>
        private bool processTargetRange()
        {
            decimal offDegreeL;
            decimal offDegreeH;
            offDegreeL = 0;
            // Sentinels: the first variable starts high and the second starts low, so any matched
            // target overwrites both. If both are still unchanged, nothing matched.
            offDegreeH = 65535;
            if (_TG != null)
            {
                if (_Para1FilterTag.bEar)
                    getMaxMin(DataDefine.Para1TagEnum.Ear, ref offDegreeH, ref offDegreeL);

                if (_Para1FilterTag.bGEN)
                    getMaxMin(DataDefine.Para1TagEnum.GEN, ref offDegreeH, ref offDegreeL);

                if (_Para1FilterTag.bChildren)
                    getMaxMin(DataDefine.Para1TagEnum.Children, ref offDegreeH, ref offDegreeL);

                _MinTG = Convert.ToSingle(offDegreeH);
                _MaxTG = Convert.ToSingle(offDegreeL);

                if (offDegreeH == 65535 && offDegreeL == 0)
                    return false;
                else
                    return true;
            }
            else
                return false;


        }

        /// <summary>
        /// Looks only at IRT entries with the given tag and stops at the first one, so a later
        /// duplicate for the same tag is ignored. oMin can only fall and oMax can only rise.
        /// </summary>
        private void getMaxMin(DataDefine.Para1TagEnum mTag, ref decimal oMin, ref decimal oMax)
        {
            if (_TG != null)
            {
                for (int i = 0; i < _TG.Count; i++)
                {
                    if (_TG[i].Para == DataDefine.Para1TypeEnum.IRT && _TG[i].Tag == mTag)
                    {
                        if (_TG[i].Lo < oMin)
                            oMin = _TG[i].Lo;

                        if (_TG[i].Hi > oMax)
                            oMax = _TG[i].Hi;

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Converts each reading into the display unit, overwriting Para1Value on the record
        /// objects in the list passed to setData. It then puts each record into a date interval and
        /// sizes the X axis from the interval count.
        /// </summary>
        private void processPara1Data()
        {
            if (_DataList != null)
            {
                float fTransValue;

                for (int a = 0; a < _DataList.Count; a++)
                {
                    fTransValue = 0;
                    if (_Para1 == DataDefine.Para1TypeEnum.IRT)
                    {
                        if (General.UnitConversion.Irt_MeterValueToOthers(_Para1Unit, _DataList[a].Para1Value, out fTransValue))
                            _DataList[a].Para1Value = fTransValue;
                        else
                            _DataList[a].Para1Value = 0;
                    }

                    // Readings above the scale are drawn just over the top instead of off the
                    // chart. With a maximum of 44 and a rank of 3.5, a reading of 45 is drawn at
                    // 44 + 3.5 / 4 = 44.875, under the axis top of 45.75. The tooltip still shows
                    // the real value.
                    if (fTransValue <= AxisY_Para1_Maximum)
                        _DataList[a].Para1ShowValue = fTransValue;
                    else
                        _DataList[a].Para1ShowValue = (AxisY_Para1_Maximum + (AxisY_Para1_Rank / 4));
                }

                for (int k = 0; k < _DateIntervalList.Count; k++)
                    _DateIntervalList[k].recList.Clear();

                for (int i = 0; i < _DataList.Count; i++)
                {
                    for (int j = 0; j < _DateIntervalList.Count; j++)
                    {
                        // The last interval takes every record that no earlier interval matched,
                        // including any dated before the first interval's start.
                        if (j == _DateIntervalList.Count - 1)
                        {
                            _DateIntervalList[j].recList.Add(_DataList[i]);
                            break;
                        }
                        else
                        {
                            // An interval covers from its own start up to, but not including, the
                            // next interval's start, so a record exactly on a boundary goes to the
                            // later interval.
                            if (CommonFunction.convertDBDataStringToDate(_DataList[i].Date)>= CommonFunction.convertStringToDate(_DateIntervalList[j].Date, _chartAppr.DateTimeFormat) && CommonFunction.convertDBDataStringToDate(_DataList[i].Date) < CommonFunction.convertStringToDate(_DateIntervalList[j + 1].Date, _chartAppr.DateTimeFormat))
                            {
                                _DateIntervalList[j].recList.Add(_DataList[i]);
                                break;
                            }
                        }
                    }
                }
            }

            // Each interval spans MaxIntervalCount units, and one more unit is added at the end.
            // Eight intervals of 6 units give 8 × 6 + 1 = 49.
            AxisX_Maximum = (_DateIntervalList.Count * MaxIntervalCount) + 1;
        }

        /// <summary>
        /// Uses the same interval rule as the readings: start inclusive, next start exclusive, with
        /// leftovers in the last interval. Records are appended, so the interval list from
        /// setDatePeriod must already exist.
        /// </summary>
        private void processDailyData()
        {
            if (_MedicineList != null)
            {
                for (int x = 0; x < _MedicineList.Count; x++)
                {
                    for (int y = 0; y < _DateIntervalList.Count; y++)
                    {
                        if (y == _DateIntervalList.Count - 1)
                        {
                            _DateIntervalList[y].medicineList.Add(_MedicineList[x]);
                            break;
                        }
                        else
                        {
                            if (CommonFunction.convertDBDataStringToDate(_MedicineList[x].mDate)>= CommonFunction.convertStringToDate(_DateIntervalList[y].Date, _chartAppr.DateTimeFormat) && CommonFunction.convertDBDataStringToDate(_MedicineList[x].mDate) < CommonFunction.convertStringToDate(_DateIntervalList[y + 1].Date, _chartAppr.DateTimeFormat))
                            {
                                _DateIntervalList[y].medicineList.Add(_MedicineList[x]);
                                break;
                            }
                        }
                    }
                }
            }
        }

        private void showPoint()
        {
            DataPoint point;
            int X = 0;
            int I = 0;
            _Chart.ChartAreas[0].AxisX2.CustomLabels.Clear();
            // With no data, only the interval labels and an invisible point are added, so the axes
            // still show their full range.
            if (_DataList != null && _DataList.Count > 0)
            {
                DateTime Rec;
                DateTime Date;
                string sDate;
                string sTime;
                float floatX;
                TimeSpan Span;

                bool IsExist;

                for (int i = 0; i < _DateIntervalList.Count; i++)
                {
                    // The first X unit of interval i; interval 3 with 6 units starts at 18.
                    I = i * MaxIntervalCount;
                    for (int j = 0; j < _DateIntervalList[i].recList.Count; j++)
                    {
                        IsExist = false;

                        // A record is drawn only when its tag is in the current filter list, so an
                        // empty filter draws no readings at all.
                        for (int e = 0; e < _FilterTag.Count; e++)
                        {
                            if (_DateIntervalList[i].recList[j].IrtTag == _FilterTag[e])
                            {
                                IsExist = true;
                                break;
                            }
                        }

                        if (IsExist)
                        {

                            Date = CommonFunction.convertStringToDate(_DateIntervalList[i].Date, _chartAppr.DateTimeFormat);
                            Rec = CommonFunction.convertDBStringToDateTime(_DateIntervalList[i].recList[j].Date, _DateIntervalList[i].recList[j].Time);
                            Span = Rec - Date;

                            // Whole hours since the interval start; minutes are dropped because
                            // only Days and Hours are used.
                            floatX = (Span.Days * 24) + Span.Hours;
                            // Example: 4 hours per unit and a reading 10 hours into interval 3
                            // give 18 + floor(10 / 4) + 2 = 22.
                            X = I + Convert.ToInt16(Math.Floor(floatX / _iIntervalHour)) + _AxisOffsetValue;

                            sDate = CommonFunction.convertDBDateToShowingString(_DateIntervalList[i].recList[j].Date, _chartAppr.DateTimeFormat);
                            sTime = CommonFunction.convertDBTimeToShowingString(_DateIntervalList[i].recList[j].Time, _chartAppr.HourType);

                            point = new DataPoint(X, _DateIntervalList[i].recList[j].Para1ShowValue);
                            point.ToolTip = sDate + " " + sTime + Environment.NewLine + _DateIntervalList[i].recList[j].Para1Value.ToString() + " " + _sPara1Unit;

                            // Points with any range value other than the three handled keep the
                            // series' default colour.
                            setPointColor(ref point, _DateIntervalList[i].recList[j].Para1Status);

                            _Para1Series.Points.Add(point);
                        }
                    }

                    // The label spans this interval's units on the top axis and shows its start
                    // date.
                    _Chart.ChartAreas[0].AxisX2.CustomLabels.Add(I, I + MaxIntervalCount, _DateIntervalList[i].Date, 0, LabelMarkStyle.SideMark);
                }
            }
            else
            {
                for (int i = 0; i < _DateIntervalList.Count; i++)
                {
                    // In the empty case the labels are shifted one unit to the left of the
                    // positions used when data exists.
                    I = i * MaxIntervalCount - 1;
                    _Chart.ChartAreas[0].AxisX2.CustomLabels.Add(I, I + MaxIntervalCount, _DateIntervalList[i].Date, 0, LabelMarkStyle.SideMark);
                }

                // Marker size 0 hides the point, but it still holds the Y axis up to the scale
                // maximum.
                point = new DataPoint(1, AxisY_Para1_Maximum);
                point.MarkerSize = 0;
                _Para1Series.Points.Add(point);
            }
        }

        private void setPointColor(ref DataPoint mPoint, DataDefine.RangeEnum mRange)
        {
            switch (mRange)
            {
                case DataDefine.RangeEnum.InRange:
                    mPoint.Color = _chartAppr.PointInRange;
                    break;

                case DataDefine.RangeEnum.High:
                    mPoint.Color = _chartAppr.PointHighRange;
                    break;

                case DataDefine.RangeEnum.Low:
                    mPoint.Color = _chartAppr.PointLowRange;
                    break;
            }
        }

        /// <summary>
        /// Reapplies the dynamic axis limits first, so the markers are placed against the current
        /// scale.
        /// </summary>
        public void changeShowDaily()
        {
            setChartArea_Dynamic();

            if (_bShowMedicine)
                showMedicine();
            else
                _MedicineSeries.Points.Clear();
        }

        private void showMedicine()
        {
            DataPoint point;

            int X = 0;
            int I = 0;
            // Clearing first lets this run again without doubling the markers.
            _MedicineSeries.Points.Clear();

            DateTime Rec;
            DateTime Date;
            string sDate;
            string sTime;
            float floatX;
            TimeSpan Span;
            for (int i = 0; i < _DateIntervalList.Count; i++)
            {
                I = i * MaxIntervalCount;
                for (int j = 0; j < _DateIntervalList[i].medicineList.Count; j++)
                {
                    Date = CommonFunction.convertStringToDate(_DateIntervalList[i].Date, _chartAppr.DateTimeFormat);
                    Rec = CommonFunction.convertDBStringToDateTime(_DateIntervalList[i].medicineList[j].mDate, _DateIntervalList[i].medicineList[j].mTime);
                    Span = Rec - Date;

                    floatX = (Span.Days * 24) + Span.Hours;

                    // The same X formula as for readings, so a medicine dose lines up in time with
                    // the readings near it.
                    X = I + Convert.ToInt16(Math.Floor(floatX / _iIntervalHour)) + _AxisOffsetValue;
                    sDate = CommonFunction.convertDBDateToShowingString(_DateIntervalList[i].medicineList[j].mDate, _chartAppr.DateTimeFormat);
                    sTime = CommonFunction.convertDBTimeToShowingString(_DateIntervalList[i].medicineList[j].mTime, _chartAppr.HourType);

                    // All markers sit on one row two-thirds of a rank below the scale maximum.
                    // With 38 and 2 that is 38 − 4/3 ≈ 36.67.
                    point = new DataPoint(X, AxisY_Para1_Maximum - (AxisY_Para1_Rank / 3 * 2));
                    point.ToolTip = _sMedicine + Environment.NewLine + sDate + " " + sTime + Environment.NewLine + _DateIntervalList[i].medicineList[j].mValue.ToString() + " " + _sMedicineUnit;


                    _MedicineSeries.Points.Add(point);
                }
            }
        }

        /// <summary>
        /// Runs on every setDatePeriod and adds the area to the chart if it is not there yet. The X maximum it sets comes
        /// before processPara1Data has computed it, so setChartArea_Dynamic sets it again.
        /// </summary>
        private void setChartArea_Fix()
        {
            if (!_Chart.ChartAreas.Contains(_caPara1))
                _Chart.ChartAreas.Add(_caPara1);

            _caPara1.BorderColor = _chartAppr.ChartBorderlineColor;
            _caPara1.BackColor = _chartAppr.ChartBackGroundColor;
            _caPara1.BorderDashStyle = ChartDashStyle.Solid;

            // The fixed layout is in percent of the chart: the area starts at 8 % from the left
            // and 5 % from the top and is 87 % wide. The height is set later.
            _caPara1.Position.Auto = false;
            _caPara1.Position.X = 8;
            _caPara1.Position.Y = 5;
            _caPara1.Position.Width = 87;

            _caPara1.AxisY.Minimum = 0;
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

            // The bottom X axis is hidden; only the top axis shows the interval date labels.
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
        }

        /// <summary>
        /// Called after data is set and whenever the markers are toggled. The Y axis reaches half a
        /// rank above the scale maximum: 38 + 2 / 2 = 39, with gridlines every 2.
        /// </summary>
        private void setChartArea_Dynamic()
        {
            _caPara1.Position.Height = _Para1TrendHeight;

            _caPara1.AxisY.Maximum = AxisY_Para1_Maximum + (AxisY_Para1_Rank / 2);
            _caPara1.AxisY.Interval = AxisY_Para1_Rank;
            _caPara1.AxisX.Minimum = 0;
            _caPara1.AxisX.Maximum = AxisX_Maximum;

            _caPara1.AxisX2.Minimum = 0;
            _caPara1.AxisX2.Maximum = AxisX_Maximum;
            // One major gridline per date interval.
            _caPara1.AxisX2.Interval = MaxIntervalCount;
        }

        /// <summary>
        /// Finds the largest raw reading, converts it to the display unit, and picks a fixed scale
        /// maximum and gridline step from unit-specific bands. A celsius maximum of 39.2 gives a
        /// top of 40 and a step of 2.5. A fahrenheit maximum of 102.5 gives 104 and 5.5. If
        /// conversion fails or there is no data, the lowest band is used. Other parameter types
        /// leave the previous scale in place.
        /// </summary>
        private void calculateChartY_Max_Rank()
        {
            float fTransValue = 0;

            if (_DataList != null)
            {
                for (int i = 0; i < _DataList.Count; i++)
                {
                    if (_DataList[i].Para1Value > _maxPara1)
                        _maxPara1 = _DataList[i].Para1Value;
                    fTransValue = _maxPara1;
                }

                // Only the maximum is converted, not every value, so the band is chosen in the
                // display unit.
                if (General.UnitConversion.Irt_MeterValueToOthers(_Para1Unit, _maxPara1, out fTransValue) == false)
                    fTransValue = 0;
            }
            else
                fTransValue = 0;

            switch (_Para1)
            {
                case DataDefine.Para1TypeEnum.IRT:
                    switch (_Para1Unit)
                    {
                        case Define.UnitEnum.celsius:
                            if (fTransValue == 0)
                            {
                                AxisY_Para1_Maximum = 38;
                                AxisY_Para1_Rank = 2;
                            }
                            else if (fTransValue <= 38)
                            {
                                AxisY_Para1_Maximum = 38;
                                AxisY_Para1_Rank = 2;
                            }
                            else if (fTransValue <= 40)
                            {
                                AxisY_Para1_Maximum = 40;
                                AxisY_Para1_Rank = 2.5f;
                            }
                            else if (fTransValue <= 42)
                            {
                                AxisY_Para1_Maximum = 42;
                                AxisY_Para1_Rank = 3;
                            }
                            else
                            {
                                AxisY_Para1_Maximum = 44;
                                AxisY_Para1_Rank = 3.5f;
                            }
                            break;

                        case Define.UnitEnum.fahrenheit:
                            if (fTransValue == 0)
                            {
                                AxisY_Para1_Maximum = 101;
                                AxisY_Para1_Rank = 5;
                            }
                            else if (fTransValue <= 101)
                            {
                                AxisY_Para1_Maximum = 101;
                                AxisY_Para1_Rank = 5;
                            }
                            else if (fTransValue <= 104)
                            {
                                AxisY_Para1_Maximum = 104;
                                AxisY_Para1_Rank = 5.5f;
                            }
                            else if (fTransValue <= 108)
                            {
                                AxisY_Para1_Maximum = 108;
                                AxisY_Para1_Rank = 6f;
                            }
                            else
                            {
                                AxisY_Para1_Maximum = 112;
                                AxisY_Para1_Rank = 6.5f;
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// The height is (100 − 5) × 0.95 = 90.25, rounded up to 91 % of the chart.
        /// </summary>
        private void CalculateChartAreaHeight()
        {
            double fPara1Height;
            fPara1Height = 100 - _ChartStartY;
            _Para1TrendHeight = Convert.ToInt32(Math.Ceiling(fPara1Height * 0.95));
        }

        #region DateInterval

        /// <summary>
        /// Chooses how many days one interval covers and how many X units it is split into. Fixed
        /// periods map straight to a width; custom and all periods choose one from the span in
        /// days.
        /// </summary>
        private void decideAxisXInterval()
        {
            switch (_datePeriod)
            {
                case Define.DatePeriedEnum.week1:
                    _AxisXInterval = Define.MPTrendAxisXEnum.Day1;
                    MaxIntervalCount = 6;
                    break;
                case Define.DatePeriedEnum.week2:
                    _AxisXInterval = Define.MPTrendAxisXEnum.Day2;
                    MaxIntervalCount = 6;
                    break;
                case Define.DatePeriedEnum.month1:
                    _AxisXInterval = Define.MPTrendAxisXEnum.Week1;
                    MaxIntervalCount = 7;
                    break;
                case Define.DatePeriedEnum.month3:
                    _AxisXInterval = Define.MPTrendAxisXEnum.Week2;
                    MaxIntervalCount = 7;
                    break;
                case Define.DatePeriedEnum.Custom:
                case Define.DatePeriedEnum.All:
                    // Moving the start back one minute makes an exact span count one day more.
                    // From the 1st at 00:00 to the 7th at 00:00 is 6 days and 1 minute, which
                    // rounds up to 7, so it still falls in the one-week band.
                    TimeSpan ts = new TimeSpan(_EndDate.Ticks - _FromDate.AddMinutes(-1).Ticks);
                    int days = Convert.ToInt32(Math.Ceiling(ts.TotalDays));

                    if (days <= 7)
                    {
                        _AxisXInterval = Define.MPTrendAxisXEnum.Day1;
                        MaxIntervalCount = 6;
                    }
                    else if (days <= 14)
                    {
                        _AxisXInterval = Define.MPTrendAxisXEnum.Day2;
                        MaxIntervalCount = 6;
                    }
                    else if (days <= 31)
                    {
                        _AxisXInterval = Define.MPTrendAxisXEnum.Week1;
                        MaxIntervalCount = 7;
                    }
                    else if (days <= 93)
                    {
                        _AxisXInterval = Define.MPTrendAxisXEnum.Week2;
                        MaxIntervalCount = 7;
                    }
                    else if (days <= 365)
                    {
                        _AxisXInterval = Define.MPTrendAxisXEnum.Month2;
                        MaxIntervalCount = 8;
                    }
                    else if (days <= 730)
                    {
                        _AxisXInterval = Define.MPTrendAxisXEnum.Month3;
                        MaxIntervalCount = 8;
                    }
                    else
                    {
                        _AxisXInterval = Define.MPTrendAxisXEnum.Year;
                        MaxIntervalCount = 8;
                    }
                    break;
            }

            // The enum's numeric value is used as the interval length in days, and
            // createDateIntervalList steps by it.
            _iDayInterval = (short)_AxisXInterval;
            // This is integer division. For example, a 7-day interval with 7 units gives 168 / 7 =
            // 24 hours per unit. If the division is not exact, the fraction is dropped.
            _iIntervalHour = Convert.ToInt16((_iDayInterval * 24) / MaxIntervalCount);//X軸每一單位所代表的小時
        }

        /// <summary>
        /// Builds the interval list from _FromDate, one entry every _iDayInterval days. Each
        /// interval's date string is both its label and its boundary when records are placed.
        /// </summary>
        private void createDateIntervalList()
        {
            DataDefine.Paras1DateInterval mInterval;
            DateTime EDCWDate = _FromDate;

            if (_DateIntervalList != null)
                _DateIntervalList = null;
            _DateIntervalList = new List<DataDefine.Paras1DateInterval>();
            // The end date is extended by one interval so that the last days get an interval of
            // their own. This also changes _EndDate itself. A 1-day step from the 1st to the 7th
            // yields intervals from the 1st to the 8th, eight in all.
            _EndDate = _EndDate.AddDays(_iDayInterval);

            while (EDCWDate <= _EndDate)
            {
                mInterval = new DataDefine.Paras1DateInterval();
                // The boundary is kept only as text in ShowDateTimeFormat. processPara1Data parses
                // it back with DateTimeFormat, so both formats must describe the same text.
                mInterval.Date = CommonFunction.convertDateToString(EDCWDate, _chartAppr.ShowDateTimeFormat);
                mInterval.recList = new List<DataDefine.Paras1Records>();
                mInterval.medicineList = new List<DataDefine.DailyRecords>();

                _DateIntervalList.Add(mInterval);

                EDCWDate = EDCWDate.AddDays(_iDayInterval);
            }
        }
        #endregion
    }
}
