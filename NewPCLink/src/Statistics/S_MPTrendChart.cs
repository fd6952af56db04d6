/*
 * A WinForms user control that draws a trend chart for one physiological parameter, or for
 * glucose, over the report period held in application settings, with optional daily carbs,
 * exercise and medicine overlays. The constructor reads the period, builds the axis titles and the
 * parameter icon, and records the base sizes of its children. createMPChart then rebuilds the
 * chart from scratch each time it is called: it disposes the old chart, rereads the dates, picks
 * the target range, sets up the appearance, loads the records, feeds the data, adds the chart and
 * rescales it. changeDailyShow and getChartByteArray act on that chart, so createMPChart must have
 * run before either is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using NewMSChart;
using NewMSChart.Define;
using NewMSChart.DataDefine;
using NewPCLink.General;
namespace NewPCLink.Statistics
{
    /// <summary>
    /// Sizes are laid out in design units (1500 wide) and converted through Public_Function resize
    /// helpers, since AutoScaleMode is None.
    /// </summary>
    public class S_MPTrendChart : UserControl
    {
        #region Local Variables
        /// <summary>
        /// Icon for the parameter, placed at the top-left corner; setContent hides it for glucose.
        /// </summary>
        private PictureBox pb_Item;
        /// <summary>
        /// Cast from the integer DatePeriod setting each time getNowDateRange runs.
        /// </summary>
        private DatePeriedEnum _DatePeriod = default(DatePeriedEnum);//報告區間
        private IContainer components = null;
        #endregion
        #region Private Variables

        /// <summary>
        /// 生理參數圖表的種類
        /// </summary>
        private MPParaTypeEnum _MPParameter;
        /// <summary>
        /// 生理參數圖表的外觀設定。
        /// </summary>
        private BGTrendApperance _BGChartAppr;
        /// <summary>
        /// 所顯示的圖表
        /// </summary>
        private MPTrendChart _MPChart;
        /// <summary>
        /// 現在顯示的原始資料種類。
        /// </summary>
        private TrendCharsStructure _NowDailyShow;
        /// <summary>
        /// 報表的起始時間
        /// </summary>
        private DateTime _FromDate;
        /// <summary>
        /// 報表的截止時間
        /// </summary>
        private DateTime _EndDate;
        /// <summary>
        /// 生理參數的標題
        /// </summary>
        private String _MPTitle;
        /// <summary>
        /// Both titles are two lines, the localized name and then its unit in parentheses, and both
        /// are passed to the chart's daily panel.
        /// </summary>
        private String _CarbsTitle;
        private String _ExerciseTitle;
        /// <summary>
        /// 生理參數數值的單位，
        /// </summary>
        private UnitEnum _MPUnit;
        /// <summary>
        /// 生理參數的數值陣列
        /// </summary>
        private List<MPRecords> _MPList;
        /// <summary>
        /// 碳水化合物陣列
        /// </summary>
        public List<DailyRecords> _CarbsList;
        /// <summary>
        /// 運動陣列
        /// </summary>
        public List<DailyRecords> _ExerciseList;
        /// <summary>
        /// 藥物陣列
        /// </summary>
        public List<DailyRecords> _MedicineList;
        /// <summary>
        /// 生理參數目標範圍
        /// </summary>
        private TargetRangeStructure _TGRange;
        #endregion

        #region Constructure
        /// <summary>
        /// 建構式
        /// </summary>
        public S_MPTrendChart(MPParaTypeEnum mPara, UnitEnum mUnit)
        {
            InitializeComponent();
            _MPParameter = mPara;
            _MPUnit = mUnit;
            getNowDateRange();
            initControls();
            setUI();
            setContent();
            //圖片的可改變大小處理
            saveUISize();
        }


        #endregion

        #region Public Functions
        /// <summary>
        /// Write-only; the new unit reaches the display only on the next createMPChart, because the
        /// unit is passed to the MPTrendChart constructor there.
        /// </summary>
        public UnitEnum MPUnit
        {
            set { _MPUnit = value; }
        }

        /// <summary>
        /// Rereads the overlay flags from settings and applies them to the current chart without
        /// rebuilding it; _MPChart is null until createMPChart has run.
        /// </summary>
        public void changeDailyShow()
        {
            setDailyFilters();
            _MPChart.changeShowDaily(_NowDailyShow);
        }

        /// <summary>
        /// Renders the whole control, icon included, at its current pixel size into a JPEG stream
        /// that the caller owns; Image.Save leaves the stream position at its end, so the caller
        /// must rewind before reading.
        /// </summary>
        public System.IO.MemoryStream getAllImg()
        {
            System.IO.MemoryStream MyMS;
            Bitmap s = new Bitmap(this.Width, this.Height);
            this.DrawToBitmap(s, new Rectangle(0, 0, s.Width, s.Height));
            MyMS = new System.IO.MemoryStream();
            s.Save(MyMS, System.Drawing.Imaging.ImageFormat.Jpeg);
            s.Dispose();
            return MyMS;
        }

        /// <summary>
        /// Delegates to the chart built by the last createMPChart.
        /// </summary>
        public byte[] getChartByteArray()
        {
            return _MPChart.getChartByteArray();
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// 取得現在的datetime
        /// </summary>
        private void getNowDateRange()
        {
            // Settings are reread rather than cached, so a period changed elsewhere applies on the
            // next rebuild.
            _DatePeriod = (DatePeriedEnum)Properties.Settings.Default.DatePeriod;
            _FromDate = Properties.Settings.Default.QueryFromDay;
            _EndDate = Properties.Settings.Default.QueryEndDay;
        }
        /// <summary>
        /// 當快速選項改變時，重新設定欲顯示之日報表內容
        /// </summary>
        private void setDailyFilters()
        {
            // These flags reach _NowDailyShow only here, so createMPChart shows whatever flags
            // were last loaded by changeDailyShow, or the defaults from initControls.
            _NowDailyShow.bCarbs = Properties.Settings.Default.ActiveD_Carbs;
            _NowDailyShow.bExercise = Properties.Settings.Default.ActiveD_Exercise;
            _NowDailyShow.bMedicine = Properties.Settings.Default.ActiveD_Medicine;
            _NowDailyShow.bInjection = Properties.Settings.Default.ActiveD_Injection;
        }
        private void initControls()
        {
            // Double buffering cuts flicker while the chart is removed and added again.
            this.DoubleBuffered = true;
            _MPList = new List<MPRecords>();
            _CarbsList = new List<DailyRecords>();
            _ExerciseList = new List<DailyRecords>();
            _MedicineList = new List<DailyRecords>();
            // Created once and reused across rebuilds; setDailyFilters changes it in place.
            _NowDailyShow = new TrendCharsStructure();
        }

        private void setUI()
        {
            // Design size before scaling; createMPChart later applies getReSize to the same
            // 1500x510.
            this.Size = new Size(1500, 510);
            pb_Item.Location = new Point(0, 0);
        }

        /// <summary>
        /// 設定文字內容
        /// </summary>
        private void setContent()
        {
            // Each title reads, for example, "Carbs" on one line and "(g)" on the next, built from
            // resource strings.
            _CarbsTitle = MainForm.rm.GetString("S_Carbs") + Environment.NewLine + "(" + MainForm.rm.GetString("S_CarbsUnit") + ")";
            _ExerciseTitle = MainForm.rm.GetString("S_Exercise") + Environment.NewLine + "(" + MainForm.rm.GetString("S_ExerciseUnit") + ")";
            // Glucose gets an empty Y-axis title and a hidden icon; any other value not listed
            // leaves the title and image from the previous call unchanged.
            switch (_MPParameter)
            {
                case MPParaTypeEnum.CHOL:
                    _MPTitle = MainForm.rm.GetString("S_CHOL_C") + " (" + Public_Function.getMPUnit(MPParaTypeEnum.CHOL) + ")";
                    pb_Item.Image = NewPCLink.Properties.Resources.S_CHOL_Active;
                    break;
                case MPParaTypeEnum.TG:
                    _MPTitle = MainForm.rm.GetString("G_TG") + " (" + Public_Function.getMPUnit(MPParaTypeEnum.TG) + ")";
                    pb_Item.Image = NewPCLink.Properties.Resources.S_TG__Active;
                    break;
                case MPParaTypeEnum.Ketone:
                    _MPTitle = MainForm.rm.GetString("S_KET_C") + " (" + Public_Function.getMPUnit(MPParaTypeEnum.Ketone) + ")";
                    pb_Item.Image = NewPCLink.Properties.Resources.S_KET_Active;
                    break;
                case MPParaTypeEnum.UA:
                    _MPTitle = MainForm.rm.GetString("G_UA") + " (" + Public_Function.getMPUnit(MPParaTypeEnum.UA) + ")";
                    pb_Item.Image = NewPCLink.Properties.Resources.S_UA_Active;
                    break;
                case MPParaTypeEnum.Lactate:
                    _MPTitle = MainForm.rm.GetString("S_LAC_C") + "(" + Public_Function.getMPUnit(MPParaTypeEnum.Lactate) + ")";
                    pb_Item.Image = NewPCLink.Properties.Resources.S_LAC_Active;
                    break;
                case MPParaTypeEnum.Hb:
                    _MPTitle = MainForm.rm.GetString("G_Hb") + "(" + Public_Function.getMPUnit(MPParaTypeEnum.Hb) + ")";
                    pb_Item.Image = NewPCLink.Properties.Resources.S_HB_Active;
                    break;
                case MPParaTypeEnum.Glucose:
                    _MPTitle = string.Empty;
                    pb_Item.Image = NewPCLink.Properties.Resources.S_BG_Active;
                    pb_Item.Visible = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 依據生理參數種類，建立圖表。
        /// </summary>
        public void createMPChart()
        {
            // Each call replaces the chart completely; nothing from the previous chart is reused
            // apart from the lists and flags held in fields.
            Size newSize;
            bool rtnFetchData = true;
            // The old chart is taken out of Controls before it is disposed, so the control never
            // holds a disposed child.
            if (this.Controls.Contains(_MPChart))
                this.Controls.Remove(_MPChart);
            if (_MPChart != null)
                _MPChart.Dispose();
            // Dates and the target range are refreshed first, because the chart setup and the
            // query below both read them.
            getNowDateRange();
            setMPTargetRange();
            //設定目前所要顯示的藍圖類型
            TrendCharsStructure mNowMPShow = new TrendCharsStructure();
            mNowMPShow.bMP = true;
            mNowMPShow.bInjection = false;
            mNowMPShow.bMedicine = false;
            mNowMPShow.bCarbs = false;
            mNowMPShow.bExercise = false;

            #region Apperance
            setTitle();
            //先建立圖表的呈現格式
            _BGChartAppr = new BGTrendApperance();
            // The chart is 450 units tall inside a 510-unit control and is placed at y = 60,
            // leaving a band at the top for the 51-unit-high icon.
            _BGChartAppr.chartWidth = Public_Function.getReSizeLength(1500);
            _BGChartAppr.chartHeight = Public_Function.getReSizeLength(450);
            newSize = new Size(1500, 510);
            this.Size = Public_Function.getReSize(newSize);
            _BGChartAppr.AxisFont = Public_Function.getReFont(new Font("Arial", 12));
            _BGChartAppr.ChartBorderlineColor = SoftwareDefined.S_lineColor;
            _BGChartAppr.ShowChartsType = mNowMPShow;
            _BGChartAppr.DateTimeFormat = Public_Function.getDateFormat();
            // The TimeFormat setting is converted to a byte and then cast, so the numeric values
            // of that setting and of HoursEnum must match.
            _BGChartAppr.HourType = (HoursEnum)Convert.ToByte(Properties.Settings.Default.TimeFormat);
            #endregion
            #region Chart
            //建立生理參數趨勢圖呈現物件.
            _MPChart = new MPTrendChart(_BGChartAppr, _MPParameter, _MPUnit, Public_Function.getMPUnit(_MPParameter));
            _MPChart.MedicineContent = MainForm.rm.GetString("L_NewLog_Medication");
            // Icons are scaled by the same base ratio that the form uses for the rest of its
            // layout.
            _MPChart.changeIconSize(MainForm.dRatioBase);
            // Given in design units; getReLocation converts it after the chart is added.
            _MPChart.Location = new Point(0, 60);
            //設定日報表相關元件
            _MPChart.setDaily_Title(_CarbsTitle, _ExerciseTitle, TextOrientation.Horizontal);
            _MPChart.setDailyUnit(Public_Function.getDailyUnitList());
            //設定圖表標題
            _MPChart.setMPAxisY_Title(_MPTitle);
            getNowDateRange();
            //設定日期區間
            _MPChart.setDatePeriod(_DatePeriod, _FromDate, _EndDate);
            #endregion
            // Glucose skips the query, so rtnFetchData stays true and the chart shows only the
            // daily overlays, with null parameter data.
            if (_MPParameter != MPParaTypeEnum.Glucose)
                rtnFetchData = GetMPRecords(); 
            // When loading fails, the new chart is built but never added to Controls; it is still
            // held in _MPChart, and the next call disposes it.
            if (rtnFetchData)
            {
                #region Data
                if (_MPParameter == MPParaTypeEnum.Glucose)
                    _MPChart.setMPData(null);
                else
                {
                    //設定目標範圍
                    _MPChart.SetTarget(_TGRange);
                    //設定生理參數數值
                    _MPChart.setMPData(_MPList);
                }
                //設定日報表數值
                _MPChart.setDailyData(DailyTypeEnum.Carb, _CarbsList);
                // The daily lists are only created empty in this class, so the chart draws
                // whatever they hold at this moment.
                _MPChart.setDailyData(DailyTypeEnum.Exercise, _ExerciseList);
                _MPChart.setDailyData(DailyTypeEnum.Medicine, _MedicineList);
                //資料圖設定是否要秀出
                _MPChart.changeShowDaily(_NowDailyShow);
                this.Controls.Add(_MPChart);
                _MPChart.Location = Public_Function.getReLocation(_MPChart.Location);
                #endregion
            }
            else
            {
                #region NoData
                //no data
                #endregion
            }
            // Resets each child that saveUISize tagged in the constructor; the chart did not exist
            // then, so it gets no UI_info from there.
            reloadSize();
        }
        /// <summary>
        /// Rebuilds the titles and icon from the current resource strings on every rebuild.
        /// </summary>
        private void setTitle()
        {
            setContent();
        }
        /// <summary>
        /// 取得並設定目前生理參數的目標範圍
        /// </summary>
        private void setMPTargetRange()
        {
            // A fresh structure on every call; a unit setting that matches no case below leaves Lo
            // and Hi at their initial values.
            _TGRange = new TargetRangeStructure();
            _TGRange.Paras = _MPParameter;
            switch (_MPParameter)
            {
                case MPParaTypeEnum.CHOL:
                    // The unit setting decides which pair of profile limits is used, so the range
                    // stays in the same unit as the plotted values.
                    switch ((UnitEnum)Properties.Settings.Default.CHOL_Unit)
                    {
                        case UnitEnum.mgdL:
                            _TGRange.Lo = MainForm._User_Profile.TG_CHOL_Lo;
                            _TGRange.Hi = MainForm._User_Profile.TG_CHOL_Hi;
                            break;
                        case UnitEnum.mmol:
                            _TGRange.Lo = MainForm._User_Profile.TG_CHOL_Lo_1;
                            _TGRange.Hi = MainForm._User_Profile.TG_CHOL_Hi_1;
                            break;
                    }
                    break;
                case MPParaTypeEnum.TG:
                    switch ((UnitEnum)Properties.Settings.Default.TG_Unit)
                    {
                        case UnitEnum.mgdL:
                            _TGRange.Lo = MainForm._User_Profile.TG_TG_Lo;
                            _TGRange.Hi = MainForm._User_Profile.TG_TG_Hi;
                            break;
                        case UnitEnum.mmol:
                            _TGRange.Lo = MainForm._User_Profile.TG_TG_Lo_1;
                            _TGRange.Hi = MainForm._User_Profile.TG_TG_Hi_1;
                            break;
                    }
                    break;
                // Ketone and Lactate have a single pair of limits, whatever the unit setting.
                case MPParaTypeEnum.Ketone:
                    _TGRange.Lo = MainForm._User_Profile.TG_KT_Lo;
                    _TGRange.Hi = MainForm._User_Profile.TG_KT_Hi;
                    break;
                case MPParaTypeEnum.UA:
                    switch ((UnitEnum)Properties.Settings.Default.UA_Unit)
                    {
                        case UnitEnum.mgdL:
                            _TGRange.Lo = MainForm._User_Profile.TG_UA_Lo;
                            _TGRange.Hi = MainForm._User_Profile.TG_UA_Hi;
                            break;
                        case UnitEnum.uM:
                            _TGRange.Lo = MainForm._User_Profile.TG_UA_Lo_2;
                            _TGRange.Hi = MainForm._User_Profile.TG_UA_Hi_2;
                            break;
                    }
                    break;
                case MPParaTypeEnum.Lactate:
                    _TGRange.Lo = MainForm._User_Profile.TG_Lac_Lo;
                    _TGRange.Hi = MainForm._User_Profile.TG_Lac_Hi;
                    break;
                case MPParaTypeEnum.Hb:
                    switch ((UnitEnum)Properties.Settings.Default.Hb_Unit)
                    {
                        case UnitEnum.gdL:
                            // Male uses the plain limits; every other Gender value uses the _F
                            // pair.
                            if (MainForm._User_Profile.Gender == eGender.Male)
                            {
                                _TGRange.Lo = MainForm._User_Profile.TG_Hb_Lo;
                                _TGRange.Hi = MainForm._User_Profile.TG_Hb_Hi;
                            }
                            else
                            {
                                _TGRange.Lo = MainForm._User_Profile.TG_Hb_Lo_F;
                                _TGRange.Hi = MainForm._User_Profile.TG_Hb_Hi_F;
                            }
                            break;
                        case UnitEnum.mmol:
                            if (MainForm._User_Profile.Gender == eGender.Male)
                            {
                                _TGRange.Lo = MainForm._User_Profile.TG_Hb_Lo_1;
                                _TGRange.Hi = MainForm._User_Profile.TG_Hb_Hi_1;
                            }
                            else
                            {
                                _TGRange.Lo = MainForm._User_Profile.TG_Hb_Lo_1_F;
                                _TGRange.Hi = MainForm._User_Profile.TG_Hb_Hi_1_F;
                            }
                            break;
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 取得生理參數紀錄
        /// </summary>
        private bool GetMPRecords()
        {
            // The list is cleared before querying, so an empty result or a failure never leaves
            // the records from an earlier period in it.
            bool IsSuccess = false;
            _MPList.Clear();
            try
            {
                // The query is bounded by the user number from settings and by the dates that
                // getNowDateRange loaded last.
                DataTable dtMPData = MainForm._DBObj.Query_MPRecords(Properties.Settings.Default.UserNo, _MPParameter, _FromDate, _EndDate);
                if (dtMPData != null && dtMPData.Rows.Count > 0)
                {
                    MPRecords mRecord;
                    for (int i = 0; i < dtMPData.Rows.Count; i++)
                    {
                        mRecord = new MPRecords();
                        mRecord.mDate = dtMPData.Rows[i]["mDate"].ToString();
                        mRecord.mTime = dtMPData.Rows[i]["mTime"].ToString();
                        // The value is converted to an int; a DBNull or a non-numeric value throws
                        // here, which ends the whole load with false.
                        mRecord.mPvalue = Convert.ToInt32(dtMPData.Rows[i]["Para1Value"]);
                        // A tag set on the PC takes precedence; the meter's own tag is used only
                        // when PCTag is null.
                        if (dtMPData.Rows[i]["PCTag"] is DBNull)
                        {
                            mRecord.mTag = (MPTagEnum)Convert.ToByte(dtMPData.Rows[i]["MeterTag"]);
                        }
                        else
                        {
                            mRecord.mTag = (MPTagEnum)Convert.ToByte(dtMPData.Rows[i]["PCTag"]);
                        }
                        // The status is worked out against the parameter type with BGTagEnum value
                        // 0, not with the record's own tag.
                        mRecord.mTGStatus = Public_Function.GetTGStatus(_MPParameter,
                            mRecord.mPvalue, (BGTagEnum)0);
                        _MPList.Add(mRecord);
                    }
                }
                // An empty result still counts as success, so the chart is shown with an empty
                // series rather than skipped.
                IsSuccess = true;
            }
            catch
            {
                // Any exception, from the query or from a row conversion, gives false without a
                // message; the list may then be partly filled.
                return false;
            }
            return IsSuccess;
        }
        /// <summary>
        /// Stores each control's design location and size in its Tag so that reloadSize can rescale
        /// from the originals rather than compound earlier scaling.
        /// </summary>
        private void saveUISize()
        {
            this.Tag = new UI_info(this);
            foreach (Control ctrl in this.Controls)
            {
                // Picture boxes stretch their images, so a rescaled box shows its whole icon
                // instead of cropping it.
                if (ctrl is PictureBox)
                {
                    ((PictureBox)ctrl).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)ctrl).BackgroundImageLayout = ImageLayout.Stretch;
                }
                ctrl.Tag = new UI_info(ctrl);
            }
        }
        /// <summary>
        /// Controls whose Tag is null are skipped; S_TagItem children also rescale their own
        /// content. This control's own size is set in createMPChart, not here.
        /// </summary>
        private void reloadSize()
        {
            foreach (Control ctrl in this.Controls)
            {
                // The cast assumes that any non-null Tag on a child is a UI_info.
                UI_info ui = (UI_info)ctrl.Tag;
                if (ui == null)
                    continue;
                ctrl.Location = Public_Function.getReLocation(ui.getLocalPoint());
                ctrl.Size = Public_Function.getReSize(ui.getSize());
                if (ctrl is S_TagItem)
                {
                    ((S_TagItem)ctrl).reloadSize();
                }
            }
        }
        #endregion

        #region Component Designer
        /// <summary>
        /// components is never assigned here, so only base.Dispose acts, which disposes the child
        /// controls still in Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer places pb_Item at (15, 15), but setUI moves it to (0, 0) before saveUISize
        /// records its base position.
        /// </summary>
        private void InitializeComponent()
        {
            this.pb_Item = new PictureBox();
            ((ISupportInitialize)(this.pb_Item)).BeginInit();
            this.SuspendLayout();
            // 
            // pb_Item
            // 
            this.pb_Item.Location = new Point(15, 15);
            this.pb_Item.Name = "pb_Item";
            this.pb_Item.Size = new Size(101, 51);
            this.pb_Item.TabIndex = 2;
            this.pb_Item.TabStop = false;
            // 
            // S_MPTrendChart
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.pb_Item);
            this.Name = "S_MPTrendChart";
            ((ISupportInitialize)(this.pb_Item)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
