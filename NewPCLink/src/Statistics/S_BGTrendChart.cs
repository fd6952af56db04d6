/*
 * A WinForms user control that shows a blood-glucose trend chart under a row of eight tag toggles
 * and keeps both in step with Settings.Default. The constructor builds the toggles, lays them out
 * at a 1500×510 design size and snapshots each child's bounds. createBGChart then rebuilds the
 * chart from stored settings, the user profile's target ranges and glucose rows queried from
 * MainForm._DBObj. Toggle clicks write the matching BGFilter_* setting and push a fresh filter to
 * the chart. reloadSize rescales every child from its snapshot and swaps which toggles are visible
 * depending on LangNo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using NewMSChart;
using NewMSChart.Define;
using NewMSChart.DataDefine;
using NewPCLink.General;
using static NewPCLink.General.SoftwareDefined;
using NewPCLink.Properties;

namespace NewPCLink.Statistics
{
    public partial class S_BGTrendChart : UserControl
    {
        /// <summary>
        /// The eight tag toggles all start inactive and share one TagChange handler,
        /// _Gen_TagChange. Carbs and Insulin take the same slots as Fasting and BedTime, and
        /// reloadSize shows only one of those pairs.
        /// </summary>
        private S_TagItem _Gen;
        private S_TagItem _AC;
        private S_TagItem _PC;
        private S_TagItem _Exercise;
        private S_TagItem _BedTime;
        private S_TagItem _Fasting;
        private S_TagItem _Carbs;
        private S_TagItem _Insulin;
        /// <summary>
        /// Holds the appearance settings for the current chart. It is rebuilt on every
        /// createBGChart call, together with the chart it configures.
        /// </summary>
        private BGTrendApperance _BGChartAppr;
        /// <summary>
        /// Stays null until createBGChart runs. Every member that forwards to it (changeDailyShow,
        /// getChartByteArray and the tag handler) therefore needs createBGChart to have run first.
        /// </summary>
        private BGTrendChart _BGChart;
        /// <summary>
        /// Carries the four daily-panel flags (carbs, exercise, medicine, injection), which
        /// setDailyFilters fills from the ActiveD_* settings before they reach the chart.
        /// </summary>
        private TrendCharsStructure _NowDailyShow;
        private DateTime _FromDate;
        private DateTime _EndDate;
        /// <summary>
        /// The month3 default is overwritten from Settings.Default.DatePeriod by getNowDateRange in
        /// the constructor.
        /// </summary>
        private DatePeriedEnum _DatePeriod = DatePeriedEnum.month3;
        /// <summary>
        /// Holds one target range per BG tag. setBGTargetRange refills it from scratch, and
        /// createBGChart hands it to the chart.
        /// </summary>
        private List<TargetRangeStructure> _TGRange = new List<TargetRangeStructure>();
        private string _BGTitle;
        private string _CarbsTitle;
        private string _ExerciseTitle;
        private string _InjectTitle;
        /// <summary>
        /// Holds the glucose readings from the last GetBGRecords call. It is cleared at the start
        /// of each query.
        /// </summary>
        private List<BGRecords> _BGList;
        /// <summary>
        /// These lists are created empty in initControls and are public, so other code can fill
        /// them. createBGChart passes whatever they hold at that moment to the chart's daily
        /// panels.
        /// </summary>
        public List<DailyRecords> _CarbsList;
        public List<DailyRecords> _ExerciseList;
        public List<DailyRecords> _InjectionList;
        public List<DailyRecords> _MedicineList;
        /// <summary>
        /// The call order matters. initControls must create the tag items before setUI positions
        /// them, and setUI must place them before saveUISize records their design bounds. No chart
        /// exists until createBGChart is called.
        /// </summary>
        public S_BGTrendChart()
        {
            InitializeComponent();
            getNowDateRange();
            initControls();
            setUI();
            setContent();
            saveUISize();
        }

        /// <summary>
        /// Copies the persisted filter flags into the toggles' Active state. It does not call the
        /// chart itself.
        /// </summary>
        public void setBGTag()
        {
            _Gen.Active = Settings.Default.BGFilter_Gen;
            _AC.Active = Settings.Default.BGFilter_AC;
            _PC.Active = Settings.Default.BGFilter_PC;
            _Fasting.Active = Settings.Default.BGFilter_Fasting;
            _Exercise.Active = Settings.Default.BGFilter_Exercise;
            _BedTime.Active = Settings.Default.BGFilter_Bedtime;
            _Carbs.Active = Settings.Default.BGFilter_Carbs;
            _Insulin.Active = Settings.Default.BGFilter_Insulin;
        }
        /// <summary>
        /// Re-reads the four ActiveD_* settings and applies them to the existing chart. It needs
        /// _BGChart to be non-null.
        /// </summary>
        public void changeDailyShow()
        {
            setDailyFilters();
            _BGChart.changeShowDaily(_NowDailyShow);
        }

        /// <summary>
        /// Renders the whole control, toggles included, at its current Width×Height into a JPEG.
        /// The Bitmap is disposed here, but the caller owns the returned stream. Because Save
        /// leaves the stream's position at the end of the data, the caller must seek back to 0
        /// before reading.
        /// </summary>
        public MemoryStream getAllImg()
        {
            Bitmap b = new Bitmap(Width, Height);
            DrawToBitmap(b, new Rectangle(0, 0, b.Width, b.Height));
            MemoryStream ms = new MemoryStream();
            b.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
            b.Dispose();
            return ms;
        }
        /// <summary>
        /// Delegates to the current chart, so createBGChart must have run first.
        /// </summary>
        public byte[] getChartByteArray()
        {
            return _BGChart.getChartByteArray();
        }

        #region Initialize Config and Realize Controls
        private void getNowDateRange()
        {
            // The stored integer is cast straight to DatePeriedEnum with no range check.
            _DatePeriod = (DatePeriedEnum)Settings.Default.DatePeriod;
            _FromDate = Settings.Default.QueryFromDay;
            _EndDate = Settings.Default.QueryEndDay;
        }
        private void setDailyFilters()
        {
            // _NowDailyShow is only updated here. The chart sees the new flags when
            // changeShowDaily is called with it.
            _NowDailyShow.bCarbs = Settings.Default.ActiveD_Carbs;
            _NowDailyShow.bExercise = Settings.Default.ActiveD_Exercise;
            _NowDailyShow.bMedicine = Settings.Default.ActiveD_Medicine;
            _NowDailyShow.bInjection = Settings.Default.ActiveD_Injection;
        }
        private void initControls()
        {
            _BGList = new List<BGRecords>();
            _CarbsList = new List<DailyRecords>();
            _ExerciseList = new List<DailyRecords>();
            _MedicineList = new List<DailyRecords>();
            _InjectionList = new List<DailyRecords>();
            // Creating _NowDailyShow here ensures setDailyFilters has an object to write into
            // before any chart exists.
            _NowDailyShow = new TrendCharsStructure();

            _Gen = new S_TagItem(TagItemEnum.Gen, false);
            _AC = new S_TagItem(TagItemEnum.AC, false);
            _PC = new S_TagItem(TagItemEnum.PC, false);
            _Exercise = new S_TagItem(TagItemEnum.Exercise, false);
            _Fasting = new S_TagItem(TagItemEnum.Fasting, false);
            _BedTime = new S_TagItem(TagItemEnum.BedTime, false);
            _Carbs = new S_TagItem(TagItemEnum.Carbs, false);
            _Insulin = new S_TagItem(TagItemEnum.Insulin, false);

            // One handler serves all eight toggles. It tells them apart by the TagItemEnum
            // argument the toggle passes, not by the sender.
            _Gen.TagChange += _Gen_TagChange;
            _AC.TagChange += _Gen_TagChange;
            _PC.TagChange += _Gen_TagChange;
            _Exercise.TagChange += _Gen_TagChange;
            _Fasting.TagChange += _Gen_TagChange;
            _BedTime.TagChange += _Gen_TagChange;
            _Carbs.TagChange += _Gen_TagChange;
            _Insulin.TagChange += _Gen_TagChange;

            // Sets the icon shown in the top-left picture box. saveUISize later switches it to
            // stretch mode.
            pb_Item.Image = Resources.S_BG_Active;
        }
        /// <summary>
        /// Stores the toggled flag in the matching BGFilter_* setting. It then rebuilds the full
        /// eight-flag filter from Settings rather than from the toggles, so Settings stays the
        /// single source the chart filter is read from. An unknown TagType changes no setting, but
        /// the chart is still refreshed.
        /// </summary>
        private void _Gen_TagChange(TagItemEnum TagType, bool isActive)
        {
            switch (TagType)
            {
                case TagItemEnum.Gen:
                    Settings.Default.BGFilter_Gen = isActive; break;
                case TagItemEnum.AC:
                    Settings.Default.BGFilter_AC = isActive; break;
                case TagItemEnum.PC:
                    Settings.Default.BGFilter_PC = isActive; break;
                case TagItemEnum.Fasting:
                    Settings.Default.BGFilter_Fasting = isActive; break;
                case TagItemEnum.Exercise:
                    Settings.Default.BGFilter_Exercise = isActive; break;
                case TagItemEnum.BedTime:
                    Settings.Default.BGFilter_Bedtime = isActive; break;
                case TagItemEnum.Carbs:
                    Settings.Default.BGFilter_Carbs = isActive; break;
                case TagItemEnum.Insulin:
                    Settings.Default.BGFilter_Insulin = isActive; break;
            }
            // This throws if a toggle fires before createBGChart has created _BGChart.
            _BGChart.changeFilterTag(getBGFilterTag());
        }
        private void setUI()
        {
            // Worked example with w=105 and dw=0: x = 750 − 315 = 435. Gen sits at 435, AC at 540,
            // PC at 645, Exercise at 750, Fasting at 855 and BedTime at 960, all at y=2 in design
            // pixels.
            int dw = 0, y = 2, w = 105, x = 750 - w * 3 - dw * 2;
            DoubleBuffered = true;
            // This resets the control to the 1500×510 design size. createBGChart calls setUI first
            // and only afterwards applies the scaled size.
            Size = new Size(1500, 510);
            _Gen.Location = new Point(x, y);
            _AC.Location = new Point(_Gen.Location.X + w + dw, y);
            _PC.Location = new Point(_AC.Location.X + w + dw, y);
            _Exercise.Location = new Point(_PC.Location.X + w + dw, y);
            _Fasting.Location = new Point(_Exercise.Location.X + w + dw, y);
            _BedTime.Location = new Point(_Fasting.Location.X + w + dw, y);
            // Carbs is placed after Exercise, not after BedTime, so it lands on Fasting's 855 and
            // Insulin on BedTime's 960. Only one pair is visible at a time, as chosen in
            // reloadSize.
            _Carbs.Location = new Point(_Exercise.Location.X + w + dw, y);
            _Insulin.Location = new Point(_Carbs.Location.X + w + dw, y);
            pb_Item.Location = new Point(0,0);
            // setUI runs both from the constructor and from createBGChart. Each pass removes the
            // same eight instances and adds them back rather than creating new ones.
            Controls.Remove(_Gen);
            Controls.Remove(_AC);
            Controls.Remove(_PC);
            Controls.Remove(_Exercise);
            Controls.Remove(_Fasting);
            Controls.Remove(_BedTime);
            Controls.Remove(_Carbs);
            Controls.Remove(_Insulin);
            Controls.Add(_Gen);
            Controls.Add(_AC);
            Controls.Add(_PC);
            Controls.Add(_Exercise);
            Controls.Add(_Fasting);
            Controls.Add(_BedTime);
            Controls.Add(_Carbs);
            Controls.Add(_Insulin);
        }
        /// <summary>
        /// Builds the localized axis titles from MainForm.rm. The carbs and exercise titles put the
        /// unit in parentheses on a second line, while the injection and glucose titles keep it on
        /// the same line.
        /// </summary>
        private void setContent()
        {
            _CarbsTitle = MainForm.rm.GetString("S_Carbs") + Environment.NewLine + "(" +
                MainForm.rm.GetString("S_CarbsUnit") + ")";
            _ExerciseTitle = MainForm.rm.GetString("S_Exercise") + Environment.NewLine + "(" +
                MainForm.rm.GetString("S_ExerciseUnit") + ")";
            _InjectTitle = MainForm.rm.GetString("S_Injection") + " (" +
                MainForm.rm.GetString("ST_Unit_s") + " )";
            _BGTitle = MainForm.rm.GetString("S_BG_C") + " (" +
                Public_Function.getMPUnit(MPParaTypeEnum.Glucose) + ")";
        }
        #endregion
        /// <summary>
        /// Fully rebuilds the chart. It refreshes the titles and layout, removes and disposes any
        /// previous chart, then re-reads the daily filters, date range and target ranges before
        /// building the new one.
        /// </summary>
        public void createBGChart()
        {
            setContent();
            setUI();
            if (_BGChart != null)
            {
                Controls.Remove(_BGChart);
                _BGChart.Dispose();
            }

            setDailyFilters();
            getNowDateRange();
            setBGTargetRange();

            Size ChartSize;
            // The appearance starts with only the glucose plot enabled. The saved daily-panel
            // visibility is applied later through changeShowDaily(_NowDailyShow).
            TrendCharsStructure ShowItem = new TrendCharsStructure();
            ShowItem.bMP = true;
            ShowItem.bInjection = false;
            ShowItem.bMedicine = false;
            ShowItem.bCarbs = false;
            ShowItem.bExercise = false;

            _BGChartAppr = new BGTrendApperance();
            // The chart area is 1500×450 while the control is 1500×510. Placing the chart at y=60
            // leaves a 60-pixel strip above it for the toggles, since 60 + 450 = 510; all three
            // values go through the same resize helpers.
            _BGChartAppr.chartWidth = Public_Function.getReSizeLength(1500);
            _BGChartAppr.chartHeight = Public_Function.getReSizeLength(450);
            ChartSize = new Size(1500, 510);
            Size = Public_Function.getReSize(ChartSize);
            _BGChartAppr.AxisFont = Public_Function.getReFont(new Font("Arial", 12f));
            _BGChartAppr.ChartBorderlineColor = SoftwareDefined.S_lineColor;
            _BGChartAppr.ShowChartsType = ShowItem;
            _BGChartAppr.DateTimeFormat = Public_Function.getDateFormat();
            // TimeFormat is converted to a byte before the cast, so its stored value must fit in
            // 0–255.
            _BGChartAppr.HourType = (HoursEnum)Convert.ToByte(Settings.Default.TimeFormat);

            _BGChart = new BGTrendChart(_BGChartAppr, (UnitEnum)Settings.Default.BG_Unit,
                Public_Function.getMPUnit(MPParaTypeEnum.Glucose));
            _BGChart.changeIconSize(MainForm.dRatioBase);
            _BGChart.Location = new Point(0, 60);
            _BGTitle = MainForm.rm.GetString("S_BG_C") + " (" + Public_Function.getMPUnit(
                MPParaTypeEnum.Glucose) + ")";
            _BGChart.setAxisY_Title(_BGTitle, _InjectTitle);
            _BGChart.setDaily_Title(_CarbsTitle, _ExerciseTitle);
            _BGChart.setDailyUnit(Public_Function.getDailyUnitList());
            _FromDate = Settings.Default.QueryFromDay;
            _EndDate = Settings.Default.QueryEndDay;
            _BGChart.setDatePeriod(_DatePeriod, _FromDate, _EndDate);
            // On failure the new chart is not added to Controls, but _BGChart still refers to it,
            // so the next createBGChart call removes and disposes it. A query that returns no rows
            // still counts as success and shows an empty chart.
            if (GetBGRecords(_FromDate, _EndDate))
            {
                _BGChart.MedicineContent = MainForm.rm.GetString("L_NewLog_Medication");
                _BGChart.InjectionContent = MainForm.rm.GetString("S_Injection");
                _BGChart.SetTarget(_TGRange);
                _BGChart.setBGData(_BGList, getBGFilterTag());
                _BGChart.setDailyData(DailyTypeEnum.Carb, _CarbsList);
                _BGChart.setDailyData(DailyTypeEnum.Exercise, _ExerciseList);
                _BGChart.setDailyData(DailyTypeEnum.Injection, _InjectionList);
                _BGChart.setDailyData(DailyTypeEnum.Medicine, _MedicineList);
                _BGChart.changeShowDaily(_NowDailyShow);
                Controls.Add(_BGChart);
                // The chart is added after saveUISize ran in the constructor, so its location is
                // scaled explicitly here instead of through a saved snapshot.
                _BGChart.Location = Public_Function.getReLocation(_BGChart.Location);
            }
            // reloadSize runs whether or not data loaded, so the toggles are always rescaled and
            // their visibility set.
            reloadSize();
        }
        /// <summary>
        /// Returns a new snapshot on every call. Later setting changes do not alter a filter
        /// already handed to the chart.
        /// </summary>
        private BGFilterTagClass getBGFilterTag()
        {
            BGFilterTagClass bGFilterTag = new BGFilterTagClass();
            bGFilterTag.bGen = Settings.Default.BGFilter_Gen;
            bGFilterTag.bAC = Settings.Default.BGFilter_AC;
            bGFilterTag.bPC = Settings.Default.BGFilter_PC;
            bGFilterTag.bExercise = Settings.Default.BGFilter_Exercise;
            bGFilterTag.bBedTime = Settings.Default.BGFilter_Bedtime;
            bGFilterTag.bFasting = Settings.Default.BGFilter_Fasting;
            bGFilterTag.bCarbs = Settings.Default.BGFilter_Carbs;
            bGFilterTag.bInsulin = Settings.Default.BGFilter_Insulin;
            return bGFilterTag;
        }
        /// <summary>
        /// Adds exactly eight ranges, one per tag, in the order Gen, AC, PC, Fasting, BedTime,
        /// Exercise, Carbs, Insulin. For each it picks the plain profile fields for mgdL or the
        /// "_1" fields for mmol. The list is cleared first because createBGChart calls this on
        /// every rebuild; without the clear it would grow by eight each time.
        /// </summary>
        private void setBGTargetRange()
        {
            _TGRange.Clear();
            TargetRangeStructure t;
            //Gen
            t = new TargetRangeStructure();
            t.Paras = MPParaTypeEnum.Glucose;
            t.Tag = BGTagEnum.Gen;
            // If BG_Unit matches neither case, Lo and Hi stay as the constructor of
            // TargetRangeStructure left them.
            switch ((UnitEnum)Settings.Default.BG_Unit)
            {
                case UnitEnum.mgdL:
                    t.Lo = MainForm._User_Profile.TG_BGGen_Lo;
                    t.Hi = MainForm._User_Profile.TG_BGGen_Hi;
                    break;
                case UnitEnum.mmol:
                    t.Lo = MainForm._User_Profile.TG_BGGen_Lo_1;
                    t.Hi = MainForm._User_Profile.TG_BGGen_Hi_1;
                    break;
            }
            _TGRange.Add(t);
            //Before Meals
            t = new TargetRangeStructure();
            t.Paras = MPParaTypeEnum.Glucose;
            t.Tag = BGTagEnum.AC;
            switch ((UnitEnum)Settings.Default.BG_Unit)
            {
                case UnitEnum.mgdL:
                    t.Lo = MainForm._User_Profile.TG_BGAC_Lo;
                    t.Hi = MainForm._User_Profile.TG_BGAC_Hi;
                    break;
                case UnitEnum.mmol:
                    t.Lo = MainForm._User_Profile.TG_BGAC_Lo_1;
                    t.Hi = MainForm._User_Profile.TG_BGAC_Hi_1;
                    break;
            }
            _TGRange.Add(t);
            //After Meals
            t = new TargetRangeStructure();
            t.Paras = MPParaTypeEnum.Glucose;
            t.Tag = BGTagEnum.PC;
            switch ((UnitEnum)Settings.Default.BG_Unit)
            {
                case UnitEnum.mgdL:
                    t.Lo = MainForm._User_Profile.TG_BGPC_Lo;
                    t.Hi = MainForm._User_Profile.TG_BGPC_Hi;
                    break;
                case UnitEnum.mmol:
                    t.Lo = MainForm._User_Profile.TG_BGPC_Lo_1;
                    t.Hi = MainForm._User_Profile.TG_BGPC_Hi_1;
                    break;
            }
            _TGRange.Add(t);
            //Fasting
            t = new TargetRangeStructure();
            t.Paras = MPParaTypeEnum.Glucose;
            t.Tag = BGTagEnum.Fasting;
            switch ((UnitEnum)Settings.Default.BG_Unit)
            {
                case UnitEnum.mgdL:
                    t.Lo = MainForm._User_Profile.TG_BGFast_Lo;
                    t.Hi = MainForm._User_Profile.TG_BGFast_Hi;
                    break;
                case UnitEnum.mmol:
                    t.Lo = MainForm._User_Profile.TG_BGFast_Lo_1;
                    t.Hi = MainForm._User_Profile.TG_BGFast_Hi_1;
                    break;
            }
            _TGRange.Add(t);
            //Bedtime
            t = new TargetRangeStructure();
            t.Paras = MPParaTypeEnum.Glucose;
            t.Tag = BGTagEnum.BedTime;
            switch ((UnitEnum)Settings.Default.BG_Unit)
            {
                case UnitEnum.mgdL:
                    t.Lo = MainForm._User_Profile.TG_BGBedTime_Lo;
                    t.Hi = MainForm._User_Profile.TG_BGBedTime_Hi;
                    break;
                case UnitEnum.mmol:
                    t.Lo = MainForm._User_Profile.TG_BGBedTime_Lo_1;
                    t.Hi = MainForm._User_Profile.TG_BGBedTime_Hi_1;
                    break;
            }
            _TGRange.Add(t);
            //Exercise
            t = new TargetRangeStructure();
            t.Paras = MPParaTypeEnum.Glucose;
            t.Tag = BGTagEnum.Exercise;
            switch ((UnitEnum)Settings.Default.BG_Unit)
            {
                case UnitEnum.mgdL:
                    t.Lo = MainForm._User_Profile.TG_BGExercise_Lo;
                    t.Hi = MainForm._User_Profile.TG_BGExercise_Hi;
                    break;
                case UnitEnum.mmol:
                    t.Lo = MainForm._User_Profile.TG_BGExercise_Lo_1;
                    t.Hi = MainForm._User_Profile.TG_BGExercise_Hi_1;
                    break;
            }
            _TGRange.Add(t);
            //Carbs
            t = new TargetRangeStructure();
            t.Paras = MPParaTypeEnum.Glucose;
            t.Tag = BGTagEnum.Carbs;
            switch ((UnitEnum)Settings.Default.BG_Unit)
            {
                case UnitEnum.mgdL:
                    t.Lo = MainForm._User_Profile.TG_BGCarbs_Lo;
                    t.Hi = MainForm._User_Profile.TG_BGCarbs_Hi;
                    break;
                case UnitEnum.mmol:
                    t.Lo = MainForm._User_Profile.TG_BGCarbs_Lo_1;
                    t.Hi = MainForm._User_Profile.TG_BGCarbs_Hi_1;
                    break;
            }
            _TGRange.Add(t);
            //Insulin
            t = new TargetRangeStructure();
            t.Paras = MPParaTypeEnum.Glucose;
            t.Tag = BGTagEnum.Insulin;
            switch ((UnitEnum)Settings.Default.BG_Unit)
            {
                case UnitEnum.mgdL:
                    t.Lo = MainForm._User_Profile.TG_BGInsulin_Lo;
                    t.Hi = MainForm._User_Profile.TG_BGInsulin_Hi;
                    break;
                case UnitEnum.mmol:
                    t.Lo = MainForm._User_Profile.TG_BGInsulin_Lo_1;
                    t.Hi = MainForm._User_Profile.TG_BGInsulin_Hi_1;
                    break;
            }
            _TGRange.Add(t);
        }
        /// <summary>
        /// Returns false only when an exception is thrown, and rows added before the failure stay
        /// in _BGList. A null or empty table returns true with an empty list.
        /// </summary>
        private bool GetBGRecords(DateTime fromDay, DateTime endDay)
        {
            bool isok = false;
            _BGList.Clear();
            try
            {
                DataTable _data = MainForm._DBObj.Query_MPRecords(
                    Settings.Default.UserNo, MPParaTypeEnum.Glucose, fromDay, endDay);
                if (_data != null && _data.Rows.Count > 0)
                {
                    BGRecords _bg;
                    for (int i = 0; i < _data.Rows.Count; i++)
                    {
                        _bg = new BGRecords();
                        _bg.mDate = _data.Rows[i]["mDate"].ToString();
                        _bg.mTime = _data.Rows[i]["mTime"].ToString();
                        // Para1Value is read as a whole number, so a fractional stored value is
                        // rounded by Convert.ToInt32.
                        _bg.mPvalue = Convert.ToInt32(_data.Rows[i]["Para1Value"]);
                        // The meter's tag is used when no PC-side tag exists. Otherwise the PC tag
                        // wins unless it is one of the two tags hidden for the current language,
                        // in which case the row falls back to MeterTag.
                        if (_data.Rows[i]["PCTag"] is DBNull)
                        {
                            _bg.mTag = (BGTagEnum)Convert.ToByte(_data.Rows[i]["MeterTag"]);
                        }
                        else
                        {
                            _bg.mTag = (BGTagEnum)Convert.ToByte(_data.Rows[i]["PCTag"]);
                            // Example: with LangNo 5, PCTag = Exercise and MeterTag = AC, mTag
                            // becomes AC. This matches reloadSize, which hides the Exercise and
                            // BedTime toggles for that language and hides Carbs and Insulin for
                            // all others.
                            if (Settings.Default.LangNo == 5)
                            {//JP
                                if (_bg.mTag == BGTagEnum.Exercise || _bg.mTag == BGTagEnum.BedTime)
                                    _bg.mTag = (BGTagEnum)Convert.ToByte(_data.Rows[i]["MeterTag"]);
                            }
                            else
                            {
                                if (_bg.mTag == BGTagEnum.Carbs || _bg.mTag == BGTagEnum.Insulin)
                                    _bg.mTag = (BGTagEnum)Convert.ToByte(_data.Rows[i]["MeterTag"]);
                            }
                        }
                        // The target status is computed once per reading from its value and final
                        // tag.
                        _bg.mTGStatus = Public_Function.GetTGStatus(MPParaTypeEnum.Glucose,
                            _bg.mPvalue, _bg.mTag);
                        _BGList.Add(_bg);
                    }
                }
                isok = true;
            }
            catch
            {
                return false;
            }
            return isok;
        }

        #region ReSize
        /// <summary>
        /// Records each child's design-size bounds, plus the control's own, in its Tag for
        /// reloadSize to scale from. It must run after setUI so the recorded positions are the
        /// design layout.
        /// </summary>
        private void saveUISize()
        {
            Tag = new UI_info(this);
            foreach (Control item in Controls)
            {
                // Stretch mode makes picture-box images follow the scaled sizes that reloadSize
                // sets.
                if (item is PictureBox)
                {
                    ((PictureBox)item).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)item).BackgroundImageLayout = ImageLayout.Stretch;
                }
                item.Tag = new UI_info(item);
            }
        }
        private void reloadSize()
        {
            foreach (Control item in Controls)
            {
                // Controls whose Tag is null are skipped.
                UI_info ui_info = (UI_info)item.Tag;
                if (ui_info == null) continue;
                item.Location = Public_Function.getReLocation(ui_info.getLocalPoint());
                item.Size = Public_Function.getReSize(ui_info.getSize());
                // The toggles also rescale their own inner content through their own reloadSize.
                if (item is S_TagItem)
                {
                    ((S_TagItem)item).reloadSize();
                }
            }

            // The null check covers the five toggles whose visibility changes below.
            if (_Carbs != null && _Insulin != null && _Exercise != null && _BedTime != null && _Fasting != null)
            {
                if (Settings.Default.LangNo != 5)
                {
                    _Carbs.Visible = false;
                    _Insulin.Visible = false;
                    _Exercise.Visible = true;
                    _BedTime.Visible = true;
                }
                else
                {//JP
                    _Carbs.Visible = true;
                    _Insulin.Visible = true;
                    _Exercise.Visible = false;
                    _BedTime.Visible = false;
                    // Fasting takes the hidden Exercise slot, so for LangNo 5 the visible row runs
                    // Gen, AC, PC, Fasting, Carbs, Insulin with no gap: 435, 540, 645, 750, 855
                    // and 960 in design pixels.
                    _Fasting.Location = _Exercise.Location;
                }
            }
        }
        #endregion
    }
}
