/*
 * Drives a statistics screen: a top bar with chart, table and export buttons plus a date-period
 * picker, a left strip of parameter tabs, and a result panel that shows one chart or a statistic
 * table for the active parameter. The chosen date range is written into
 * Properties.Settings.Default (DatePeriod, QueryFromDay, QueryEndDay), and the daily-record
 * queries read it back from there, so the settings object is the shared state between picker,
 * queries and charts. A refresh runs changeDateRange, then changeQueryOneParaData (reload the
 * carb, exercise, injection and medicine lists, then build the chart or table), then showResult,
 * which places the built control in the panel. getChartImage builds every enabled parameter's
 * chart of one type and returns their images in left-tab order, restoring the view mode
 * afterwards. Layout is recorded once by saveUISize into each control's Tag and rescaled from that
 * record by reloadSize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NewMSChart.Define;
using NewMSChart.DataDefine;
using NewPCLink.General;
using static NewPCLink.General.DataBase;
using static NewPCLink.General.SoftwareDefined;
using static NewPCLink.Statistics.S_LeftTaps;

namespace NewPCLink.Statistics
{
    /// <summary>
    /// Every chart control is created once in init and kept in a field; each refresh feeds new data
    /// into the same instance and re-parents it into P_ChartResult instead of creating a new
    /// control.
    /// </summary>
    public class StatisticsMain : UserControl
    {

        /// <summary>
        /// Parameter tab strip; its getParaOrder list fixes the image order in getChartImage, and
        /// its FirstPara becomes the active parameter on each loadControls.
        /// </summary>
        S_LeftTaps _LeftTaps;
        /// <summary>
        /// _TapL selects the Trend view and _TapR the StandardDay view; _TapR is hidden while BW or
        /// O2 is active because those parameters have no standard-day chart.
        /// </summary>
        S_TapItem _TapL,_TapR;
        /// <summary>
        /// _ucDateRange and _ucDateRangeCustom share one screen position; changeDateRange makes
        /// exactly one of them visible, the custom one only for DatePeriedEnum.Custom.
        /// </summary>
        uc_QueryDate _ucDateRange;
        uc_QueryDateCustom _ucDateRangeCustom;

        /// <summary>
        /// Trend chart for LeftTapEnum.BG; unlike the other trend charts it also receives the
        /// injection list and a BG tag before each build.
        /// </summary>
        S_BGTrendChart _BGTrendChart;
        /// <summary>
        /// Trend chart shown for LeftTapEnum.Non and in DailyChange when _bNoParas is set.
        /// </summary>
        S_MPTrendChart _NaNTrendChart;
        S_MPTrendChart _KETTrendChart;
        S_MPTrendChart _CHOLTrendChart;
        S_MPTrendChart _TGTrendChart;
        S_MPTrendChart _UATrendChart;
        S_MPTrendChart _LACTrendChart;
        S_MPTrendChart _tmpTrendChart;
        S_MPTrendChart _HbTrendChart;
        /// <summary>
        /// Blood pressure trend chart; of the daily lists it receives only the medicine list.
        /// </summary>
        S_BPTrendChart _BPTrendChart;
        /// <summary>
        /// O2, BW and IRT trend charts are rebuilt with createChart alone and receive none of the
        /// daily record lists.
        /// </summary>
        S_Para2TrendChart _O2TrendChart;
        S_Para2TrendChart _BWTrendChart;
        S_Para1TrendChart _IrtTrendChart;

        /// <summary>
        /// Standard-day charts, one per parameter that has a StandardDay view; there is none for O2
        /// or BW, which is why _TapR is hidden for them.
        /// </summary>
        S_MPStandardDay _NaN_SDChart;
        S_MPStandardDay _BG_SDChart;
        S_MPStandardDay _CHOL_SDChart;
        S_MPStandardDay _TG_SDChart;
        S_MPStandardDay _KET_SDChart;
        S_MPStandardDay _UA_SDChart;
        S_MPStandardDay _LAC_SDChart;
        S_MPStandardDay _Hb_SDChart;
        S_Para1StandardDay _Irt_SDChart;
        S_BPStandardDay _BP_SDChart;

        /// <summary>
        /// Statistic table; it is only in Controls while the Statistics mode is shown and is
        /// resized with set(1512, 600, parameter) before each Query.
        /// </summary>
        S_StatisticTableNew _StatisticTable;
        /// <summary>
        /// Export view placed inside p_Export by pb_Print; its change2DataDisplay event brings the
        /// screen back from export.
        /// </summary>
        LogBook.L_Export _L_Export;
        /// <summary>
        /// Filter dialog, created anew for each Menu tab click and disposed right after it closes.
        /// </summary>
        LogBook.L_Filter form_L_Filter;
        UserQueryClass _userQuery;
        /// <summary>
        /// Filled by getDailyFilters with the four ActiveD_ daily overlay switches from settings.
        /// </summary>
        TrendCharsStructure _NowDailyShow;
        /// <summary>
        /// The four daily record lists are replaced by setDailyList before every chart build and
        /// handed to the trend charts as references, so a chart sees the list of the last query it
        /// was given.
        /// </summary>
        List<DailyRecords> _CarbsList;
        List<DailyRecords> _ExerciseList;
        List<DailyRecords> _InjectionList;
        List<DailyRecords> _MedicineList;
        /// <summary>
        /// Vertical slot offsets inside P_ChartResult, computed by decideChartPos when charts are
        /// stacked one above another.
        /// </summary>
        int _BG_PosY;
        int _CHOL_PosY;
        int _TG_PosY;
        int _KET_PosY;
        int _UA_PosY;
        int _LAC_PosY;
        int _Hb_PosY;
        int _NaN_PosY;
        int _BP_PosY;
        int _BW_PosY;
        int _O2_PosY;
        int _Irt_PosY;
        /// <summary>
        /// Total height of all stacked slots from decideChartPos, used as the vertical scroll
        /// maximum of P_ChartResult.
        /// </summary>
        int _maxHeight;
        /// <summary>
        /// Slot tops minus half the gap between slots, one entry per stacked chart in
        /// decideChartPos order.
        /// </summary>
        List<int> _posList;
        /// <summary>
        /// Unscaled location of _LeftTaps, kept apart because reloadSize repositions the tab strip
        /// from this point and not from its Tag.
        /// </summary>
        Point _leftTapsPos;
        /// <summary>
        /// Parameter order read once from _LeftTaps in initControls; getChartImage walks it to
        /// order the exported images.
        /// </summary>
        List<LeftTapEnum> _ParasOrderList;
        /// <summary>
        /// Set to QueryTableEnum.BG each time the Statistics mode is shown.
        /// </summary>
        QueryTableEnum _NowQueryTable;

        /// <summary>
        /// Order matters: InitializeComponent creates the designer controls, the saved period is
        /// restored before initControls runs changeDateRange with it, init must create
        /// _StatisticTable and the charts before initControls positions them, and saveUISize runs
        /// last so every child already added is recorded as a layout baseline.
        /// </summary>
        public StatisticsMain()
        {
            InitializeComponent();
            // The period is stored in settings as a byte and cast back to the enum here.
            _nowDateType =(DatePeriedEnum) Properties.Settings.Default.DatePeriod;            

            init();
            initControls();
            saveUISize();
        }

        /// <summary>
        /// Selects which chart family is built and shown: Trend or StandardDay.
        /// </summary>
        ChartTypeEnum _ChartType = ChartTypeEnum.Trend;
        /// <summary>
        /// Current screen mode: Chart, Statistics or Export; showResult reopens the export panel
        /// whenever this is Export.
        /// </summary>
        StatisticsTypeEnum _nowQueryType = StatisticsTypeEnum.Chart;
        /// <summary>
        /// Mode that was active when the export panel opened, so _L_Export_change2DataDisplay can
        /// return to it.
        /// </summary>
        StatisticsTypeEnum _BeforeExportQueryType = StatisticsTypeEnum.Chart;
        
        /// <summary>
        /// Overwritten from the saved DatePeriod setting in the constructor.
        /// </summary>
        DatePeriedEnum _nowDateType = DatePeriedEnum.week1;
        bool _bNoParas = false; //如果全部參數都不顯示 ,則用空白圖顯示



        /// <summary>
        /// 為了解決上一頁時。不去query日期。
        /// </summary>
        bool _bChangePage = false;

        /// <summary>
        /// Designer container; Dispose releases it together with the tooltip it owns.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Switches to chart mode with the requested chart type, rebuilds every enabled parameter
        /// through ExportChart, then collects getAllImg streams in _ParasOrderList order, skipping
        /// parameters whose Active setting is off. Example: order [BP, BG] with ActiveBG on and
        /// ActiveBP off yields one stream, the BG chart. The result is empty when the order list is
        /// empty or the type matches no case, and null when anything throws. The finally block
        /// restores both view fields, but the chart controls keep the data ExportChart gave them.
        /// </summary>
        public List<MemoryStream> getChartImage(ChartTypeEnum mReportChart)
        {
            List<MemoryStream> mSList = new List<MemoryStream>();

            var saveChartType = _ChartType;
            var nowType = _nowQueryType;
            try
            {
                // ExportChart only builds in Chart mode, so the mode is forced here even if the
                // screen is in Statistics or Export.
                _nowQueryType = StatisticsTypeEnum.Chart;
                switch (mReportChart)
                {
                    case ChartTypeEnum.Trend:
                        _ChartType = ChartTypeEnum.Trend;
                        // Rebuilds all enabled charts for the current date range, not only the
                        // active tab, so each getAllImg below renders fresh data.
                        ExportChart();
                        if (_ParasOrderList != null && _ParasOrderList.Count > 0)
                        {
                            for (int i = 0; i < _ParasOrderList.Count; i++)
                            {
                                switch (_ParasOrderList[i])
                                {
                                    case LeftTapEnum.BG:
                                        if (Properties.Settings.Default.ActiveBG)
                                            mSList.Add(_BGTrendChart.getAllImg());
                                        break;
                                    case LeftTapEnum.KET:
                                        if (Properties.Settings.Default.ActiveKET)
                                            mSList.Add(_KETTrendChart.getAllImg());
                                        break;
                                    case LeftTapEnum.CHOL:
                                        if (Properties.Settings.Default.ActiveCHOL)
                                            mSList.Add(_CHOLTrendChart.getAllImg());
                                        break;
                                    case LeftTapEnum.TG:
                                        if (Properties.Settings.Default.ActiveTG)
                                            mSList.Add(_TGTrendChart.getAllImg());
                                        break;
                                    case LeftTapEnum.UA:
                                        if (Properties.Settings.Default.ActiveUA)
                                            mSList.Add(_UATrendChart.getAllImg());
                                        break;
                                    case LeftTapEnum.LAC:
                                        if (Properties.Settings.Default.ActiveLAC)
                                            mSList.Add(_LACTrendChart.getAllImg());
                                        break;
                                    case LeftTapEnum.Hb:
                                        if (Properties.Settings.Default.ActiveHb)
                                            mSList.Add(_HbTrendChart.getAllImg());
                                        break;
                                    case LeftTapEnum.BP:
                                        if (Properties.Settings.Default.ActiveBP)
                                            mSList.Add(_BPTrendChart.getAllImg());
                                        break;
                                    case LeftTapEnum.O2:
                                        if (Properties.Settings.Default.ActiveSPO2)
                                            mSList.Add(_O2TrendChart.getAllImg());
                                        break;
                                    case LeftTapEnum.BW:
                                        if (Properties.Settings.Default.ActiveBW)
                                            mSList.Add(_BWTrendChart.getAllImg());
                                        break;
                                    case LeftTapEnum.IRT:
                                        if (Properties.Settings.Default.ActiveIrt)
                                            mSList.Add(_IrtTrendChart.getAllImg());
                                        break;
                                }
                            }
                        }
                        break;

                    // The standard-day list has no O2 or BW case because those parameters have no
                    // standard-day chart, so they are left out of this export.
                    case ChartTypeEnum.StandardDay:
                        _ChartType = ChartTypeEnum.StandardDay;
                        ExportChart();
                        if (_ParasOrderList != null && _ParasOrderList.Count > 0)
                        {
                            for (int i = 0; i < _ParasOrderList.Count; i++)
                            {
                                switch (_ParasOrderList[i])
                                {
                                    case LeftTapEnum.BG:
                                        if (Properties.Settings.Default.ActiveBG)
                                            mSList.Add(_BG_SDChart.getAllImg());
                                        break;
                                    case LeftTapEnum.KET:
                                        if (Properties.Settings.Default.ActiveKET)
                                            mSList.Add(_KET_SDChart.getAllImg());
                                        break;
                                    case LeftTapEnum.CHOL:
                                        if (Properties.Settings.Default.ActiveCHOL)
                                            mSList.Add(_CHOL_SDChart.getAllImg());
                                        break;
                                    case LeftTapEnum.TG:
                                        if (Properties.Settings.Default.ActiveTG)
                                            mSList.Add(_TG_SDChart.getAllImg());
                                        break;
                                    case LeftTapEnum.UA:
                                        if (Properties.Settings.Default.ActiveUA)
                                            mSList.Add(_UA_SDChart.getAllImg());
                                        break;
                                    case LeftTapEnum.LAC:
                                        if (Properties.Settings.Default.ActiveLAC)
                                            mSList.Add(_LAC_SDChart.getAllImg());
                                        break;
                                    case LeftTapEnum.Hb:
                                        if (Properties.Settings.Default.ActiveHb)
                                            mSList.Add(_Hb_SDChart.getAllImg());
                                        break;
                                    case LeftTapEnum.IRT:
                                        if (Properties.Settings.Default.ActiveIrt)
                                            mSList.Add(_Irt_SDChart.getAllImg());
                                        break;
                                    case LeftTapEnum.BP:
                                        if (Properties.Settings.Default.ActiveBP)
                                            mSList.Add(_BP_SDChart.getAllImg());
                                        break;

                                }
                            }
                        }
                        break;
                }
                return mSList;
            }
            catch (Exception ex)
            {
                // The failure is only written to the console; callers receive null and must check
                // for it before using the list.
                Console.WriteLine(ex.ToString());
                return null;
            }
            finally
            {
                // Runs on success and on exception, so an export never leaves the screen in a
                // different chart type or mode than before.
                _ChartType = saveChartType;
                _nowQueryType = nowType;
            }
        }

        /// <summary>
        /// Creates the reusable chart controls and the export panel content. Measurement trend
        /// charts get their unit from settings here, and setTrendChart reassigns MPUnit before each
        /// build, so a unit change in settings takes effect without recreating the chart.
        /// </summary>
        private void init()
        {
            _BGTrendChart = new S_BGTrendChart();
            _CHOLTrendChart = new S_MPTrendChart(MPParaTypeEnum.CHOL, (UnitEnum)Properties.Settings.Default.CHOL_Unit);
            _TGTrendChart = new S_MPTrendChart(MPParaTypeEnum.TG, (UnitEnum)Properties.Settings.Default.TG_Unit);
            _KETTrendChart = new S_MPTrendChart(MPParaTypeEnum.Ketone, (UnitEnum)Properties.Settings.Default.KET_Unit);
            _UATrendChart = new S_MPTrendChart(MPParaTypeEnum.UA, (UnitEnum)Properties.Settings.Default.UA_Unit);
            _LACTrendChart = new S_MPTrendChart(MPParaTypeEnum.Lactate, (UnitEnum)Properties.Settings.Default.LAC_Unit);
            _HbTrendChart = new S_MPTrendChart(MPParaTypeEnum.Hb, (UnitEnum)Properties.Settings.Default.Hb_Unit);
            _tmpTrendChart = new S_MPTrendChart(MPParaTypeEnum.Lactate, (UnitEnum)Properties.Settings.Default.LAC_Unit);
            // The chart for LeftTapEnum.Non is built with the ketone unit setting.
            _NaNTrendChart = new S_MPTrendChart(MPParaTypeEnum.NaN, (UnitEnum)Properties.Settings.Default.KET_Unit);
            _BPTrendChart = new S_BPTrendChart();
            _O2TrendChart = new S_Para2TrendChart(Para2TypeEnum.SPO2);
            _BWTrendChart = new S_Para2TrendChart(Para2TypeEnum.Weight);
            _IrtTrendChart = new S_Para1TrendChart(Para1TypeEnum.IRT);
            _userQuery = MainForm._DBObj.Query_UserQuery(Properties.Settings.Default.UserNo);

            _BG_SDChart = new S_MPStandardDay(MPParaTypeEnum.Glucose);
            _CHOL_SDChart = new S_MPStandardDay(MPParaTypeEnum.CHOL);
            _TG_SDChart = new S_MPStandardDay(MPParaTypeEnum.TG);
            _KET_SDChart = new S_MPStandardDay(MPParaTypeEnum.Ketone);
            _UA_SDChart = new S_MPStandardDay(MPParaTypeEnum.UA);
            _LAC_SDChart = new S_MPStandardDay(MPParaTypeEnum.Lactate);
            _Hb_SDChart = new S_MPStandardDay(MPParaTypeEnum.Hb);
            _NaN_SDChart = new S_MPStandardDay(MPParaTypeEnum.NaN);
            _Irt_SDChart = new S_Para1StandardDay();
            _BP_SDChart = new S_BPStandardDay();

            _StatisticTable = new S_StatisticTableNew();
            _posList = new List<int>();
            // p_Export is hidden and sized to this whole control so that, when pb_Print shows it,
            // it covers the chart area.
            P_ChartResult.Padding = new Padding(0, 0, 0, 0);
            p_Export.Location = new Point(0, 0);
            p_Export.Visible = false;
            p_Export.Size = Size;
            p_Export.BackColor = color_white;
            _L_Export = new LogBook.L_Export();
            // Subscribed once here; the same _L_Export instance is reused for every export.
            _L_Export.change2DataDisplay += _L_Export_change2DataDisplay;
        }

        /// <summary>
        /// Leaves export and returns to the mode that was active before it. When pb_Print was
        /// reached through showResult while already in Export, the remembered mode is Export
        /// itself; falling back to Chart keeps loadControls from reopening the export panel
        /// straight away.
        /// </summary>
        private void _L_Export_change2DataDisplay()
        {
            if (_BeforeExportQueryType == StatisticsTypeEnum.Export)
                _BeforeExportQueryType = StatisticsTypeEnum.Chart;
            _nowQueryType = _BeforeExportQueryType;
            p_Export.Visible = false;
            loadControls();
        }

        /// <summary>
        /// Creates the date controls and tab controls and lays them out in unscaled pixels. The
        /// date controls must exist before setDatePeriodItems, because it runs changeDateRange,
        /// which toggles their visibility.
        /// </summary>
        private void initControls()
        {
            this.DoubleBuffered = true;

            P_ChartResult.Size = new Size(1530, 540);
            _ucDateRangeCustom = new uc_QueryDateCustom();
            _ucDateRange = new uc_QueryDate();
            _ucDateRangeCustom.Reply += Reply;
            _ucDateRangeCustom.changeRange += _ucDateRangeCustom_changeRange;
            _ucDateRange.changeRange += _ucDateRange_changeRange;


            setDatePeriodItems();
            // Centres the top bar horizontally; with the designer sizes (1890 - 1477) / 2 gives
            // 206.
            int startX = Convert.ToInt16(( this.Size.Width - pb_Bar.Width)/2);
            int top = 20;
            setTopControlsPos(startX,top );
            // Chart area starts below the top bar: 20 * 2 + 67 = 107.
            int chartTop = top * 2 + 67;
            _LeftTaps = new S_LeftTaps();
            _LeftTaps.Location = new Point(0, chartTop);
            _LeftTaps.ClickTap += _LeftTaps_ClickTap;
            _leftTapsPos = _LeftTaps.Location;
            _ParasOrderList = _LeftTaps.getParaOrder();
            _TapL = new S_TapItem(S_TapItem.TapEnum.TapL, (_ChartType == ChartTypeEnum.Trend));
            _TapR = new S_TapItem(S_TapItem.TapEnum.TapR, (_ChartType == ChartTypeEnum.StandardDay));
            _TapL.TabChange += _TapL_TabChange;
            _TapR.TabChange += _TapR_TabChange;
            _TapL.Location = new Point(150, chartTop);
            // _TapR starts one pixel left of _TapL's right edge so the two tab borders overlap.
            _TapR.Location = new Point(_TapL.Location.X + _TapL.Width - 1, chartTop);
            // The result panel is moved up by one pixel so it overlaps the bottom edge of the
            // tabs.
            chartTop = chartTop + _TapL.Size.Height - 1;
            //
            P_ChartResult.Location = new Point(150, chartTop);
            P_ChartResult.AutoScroll = false;
            // The table is aligned with the left edge of the top bar instead of the chart panel.
            _StatisticTable.Location = new Point(pb_Bar.Location.X, chartTop);

            // These three are added before saveUISize runs, so they also get a layout Tag.
            this.Controls.Add(_LeftTaps);
            this.Controls.Add(_TapL);
            this.Controls.Add(_TapR);

        }

        /// <summary>
        /// Reloads localized texts from MainForm.rm; loadControls calls it on each entry so a
        /// language change shows up when the screen is reloaded.
        /// </summary>
        private void setControlsText()
        {
            setDatePeriodContent();

            toolTip1.SetToolTip(pb_Chart, MainForm.rm.GetString("S_Chart"));
            toolTip1.SetToolTip(pb_Statistics, MainForm.rm.GetString("S_Table"));

            _TapR.changeContent();
            _TapL.changeContent();
        }

        /// <summary>
        /// Reply from the custom range control triggers a full reload with the stored custom range.
        /// </summary>
        private void Reply()
        {
            loadControls();
        }

        /// <summary>
        /// Menu opens the filter dialog modally and reloads only when it closes with OK; UP and
        /// Down scroll the tab strip by passing 1 or 2 to setUI; any other tab becomes the active
        /// parameter and its view is rebuilt and shown.
        /// </summary>
        private void _LeftTaps_ClickTap(LeftTapEnum item)
        {

            switch (item)
            {
                case LeftTapEnum.Menu:
                    form_L_Filter = new LogBook.L_Filter(false);
                    form_L_Filter.TopLevel = true;
                    form_L_Filter.StartPosition = FormStartPosition.CenterParent;
                    form_L_Filter.setValue();
                    form_L_Filter.ShowDialog();
                    if (form_L_Filter.DialogResult == DialogResult.OK)
                    {
                        loadControls();
                    }
                    // Disposed whether or not the dialog returned OK; the next Menu click creates
                    // a new one.
                    form_L_Filter.Dispose();
                    break;
                case LeftTapEnum.UP:
                    _LeftTaps.setUI(1);
                    break;
                case LeftTapEnum.Down:
                    _LeftTaps.setUI(2);
                    break;
                default:
                    _ActiveParaType = item;
                    changeQueryOneParaData();
                    showResult();
                    break;

            }
        }

        /// <summary>
        /// Parameter whose chart or table is built and shown; starts as BG until loadControls takes
        /// _LeftTaps.FirstPara.
        /// </summary>
        LeftTapEnum _ActiveParaType = LeftTapEnum.BG;


        /// <summary>
        /// A predefined range change has already updated the stored range, so only the data is
        /// requeried for the active parameter and current mode.
        /// </summary>
        void _ucDateRange_changeRange()
        {
                changeQueryDataNew();
        }

        /// <summary>
        /// Marks the stored period as Custom before requerying so the next loadControls reselects
        /// Custom; _nowDateType itself is read from this setting on the next loadControls or
        /// loadControlsActive.
        /// </summary>
        private void _ucDateRangeCustom_changeRange()
        {
            Properties.Settings.Default.DatePeriod = Convert.ToByte(DatePeriedEnum.Custom);
                changeQueryDataNew();
        }

        /// <summary>
        /// Opens the export view over the screen; it is wired to pb_Export and also called by
        /// showResult in Export mode. The previous mode is remembered, _L_Export is removed and
        /// re-added so the panel holds one copy, and p_Export is moved from its designer parent
        /// into this control, since adding a control to another Controls collection takes it out of
        /// the old one.
        /// </summary>
        private void pb_Print(object sender, EventArgs e)
        {
            _BeforeExportQueryType = _nowQueryType;
            _nowQueryType = StatisticsTypeEnum.Export;
            _L_Export.load();
            _L_Export.reloadSize();
            if (p_Export.Controls.Contains(_L_Export)) p_Export.Controls.Remove(_L_Export);
            p_Export.Controls.Add(_L_Export);
            if (!Controls.Contains(p_Export))
            {
                Controls.Add(p_Export);
            }
            // Position is rescaled from the unscaled point (0, 15) like the other controls.
            p_Export.Location = Public_Function.getReLocation(new Point(0, 15));
            p_Export.Visible = true;
            p_Export.BringToFront();
        }

        /// <summary>
        /// Styles and fills the period combo, then computes the default range with _bChangePage
        /// cleared, so the first query on startup uses a range ending today.
        /// </summary>
        void setDatePeriodItems()
        {
            uC_DatePeriod.select += UC_DatePeriod_select;
            uC_DatePeriod.setFont(font_L_18);
            uC_DatePeriod.setBackgroundImage(Properties.Resources.S_CustomRange);
            uC_DatePeriod.setBackground_Color(color_SysBlack);

            setDatePeriodContent();

            _bChangePage = false;
            changeDateRange();
        }

        /// <summary>
        /// Adds one item for each enum value from week1 through All inclusive; the text comes from
        /// resource key "S_DatePeriod_" followed by the number and the item value is that number as
        /// a string, which UC_DatePeriod_select parses back. The saved period is reselected after
        /// the list is rebuilt.
        /// </summary>
        internal void setDatePeriodContent()
        {
            uC_DatePeriod.Clear_All_Item();
            for (int i = (int)DatePeriedEnum.week1; i <= (int)DatePeriedEnum.All; i++)
                uC_DatePeriod.addItem(MainForm.rm.GetString("S_DatePeriod_" + i.ToString()), i.ToString());

            uC_DatePeriod.setSelect(Convert.ToByte(Properties.Settings.Default.DatePeriod).ToString());
        }

        /// <summary>
        /// Reacts only when the selected period differs from the current one, except Custom, which
        /// is re-run even when already selected. The new period is saved, _bChangePage is cleared
        /// so the default range is recomputed, and the data is requeried.
        /// </summary>
        private void UC_DatePeriod_select(string select)
        {
            // Item values are the byte strings written by setDatePeriodContent, so Convert.ToByte
            // then the enum cast recovers the period.
            DatePeriedEnum nowselect = (DatePeriedEnum)Convert.ToByte(select);
            if (_nowDateType != nowselect || nowselect == DatePeriedEnum.Custom)
            {
                _nowDateType = nowselect;
                Properties.Settings.Default.DatePeriod = (byte)_nowDateType;
                _bChangePage = false;
                changeDateRange();
                    changeQueryDataNew();
            }
        }

        /// <summary>
        /// Sets the query range for _nowDateType and shows the matching date control. Custom leaves
        /// the range to the custom control. All spans the stored measurement and daily records. Any
        /// other period computes getFromDate(period) through today, unless _bChangePage is set, in
        /// which case the stored range is kept.
        /// </summary>
        void changeDateRange()
        {
            string fromMRecord;
            string fromDRecord;
            string toMRecord;
            string toDRecord;
            switch (_nowDateType)
            {
                case DatePeriedEnum.Custom:
                    _ucDateRangeCustom.Visible = true;
                    _ucDateRange.Visible = false;
                    _ucDateRangeCustom.changeDateRange();
                    break;
                case DatePeriedEnum.All:
                    // Each query returns success and the earliest and latest record date strings
                    // for the current user; an empty string means no records of that kind.
                    bool bM = MainForm._DBObj.Query_RecordsDate(RecordEnum.MRecords, Properties.Settings.Default.UserNo,
                                                    out fromMRecord, out toMRecord);
                    bool bD = MainForm._DBObj.Query_RecordsDate(RecordEnum.DailyRecords, Properties.Settings.Default.UserNo,
                        out fromDRecord, out toDRecord);

                    // Both queries have already run, so the non-short-circuit & only combines
                    // their results.
                    bool bAllRecord = bM & bD;
                    DateTime fromDateTime = DateTime.Now;
                    DateTime toDateTeim = DateTime.Now;
                    if (bAllRecord)
                    {
                        if (fromMRecord == String.Empty && toMRecord == String.Empty && fromDRecord == String.Empty && toDRecord == String.Empty)
                        {
                            bAllRecord = false;
                        }
                        else
                        {
                            // Only the start strings are checked; the matching end string of the
                            // same kind is expected to be filled whenever its start is, since
                            // Convert.ToDateTime is called on it.
                            if (fromMRecord != String.Empty && fromDRecord != String.Empty)
                            {
                                var mFrsomRecord = Convert.ToDateTime(fromMRecord);
                                var dFromRecord = Convert.ToDateTime(fromDRecord);
                                var MToRecord = Convert.ToDateTime(toMRecord);
                                var DToRecord = Convert.ToDateTime(toDRecord);
                                // With both kinds present the range runs from the earlier of the
                                // two starts to the later of the two ends.
                                fromDateTime = mFrsomRecord < dFromRecord ? mFrsomRecord : dFromRecord;
                                toDateTeim = MToRecord > DToRecord ? MToRecord : DToRecord;
                            }
                            else
                            {
                                // With only one kind present that kind's range is used; the
                                // daily-record branch runs second.
                                if (fromMRecord != String.Empty)
                                {
                                    fromDateTime = Convert.ToDateTime(fromMRecord);
                                    toDateTeim = Convert.ToDateTime(toMRecord);
                                }

                                if (fromDRecord != String.Empty)
                                {
                                    fromDateTime = Convert.ToDateTime(fromDRecord);
                                    toDateTeim = Convert.ToDateTime(toDRecord);
                                }
                            }


                            Properties.Settings.Default.QueryFromDay = fromDateTime;
                            Properties.Settings.Default.QueryEndDay = toDateTeim;
                        }
                    }
                    else
                    {
                        // When either date query fails, the range collapses to today for both
                        // ends.
                        Properties.Settings.Default.QueryFromDay = DateTime.Today;
                        Properties.Settings.Default.QueryEndDay = DateTime.Today;
                    }

                    _ucDateRangeCustom.Visible = false;
                    _ucDateRange.Visible = true;
                    _ucDateRange.changeDateRange();
                    break;
                default:
                    // loadControls sets _bChangePage so the stored range survives re-entering the
                    // screen; the selection handlers clear it so a new default range is computed.
                    if (!_bChangePage)
                    {
                        var toDate = DateTime.Now.Date;
                        // The period is read from settings here; the callers store _nowDateType
                        // there before calling.
                        var fromDate = Public_Function.getFromDate((DatePeriedEnum)Properties.Settings.Default.DatePeriod);
                        //設定回預設
                        Properties.Settings.Default.QueryEndDay = toDate;
                        Properties.Settings.Default.QueryFromDay = fromDate;
                        // The default range is persisted here; the All branch writes the settings
                        // without saving them.
                        Properties.Settings.Default.Save();
                    }

                    _ucDateRangeCustom.Visible = false;
                    _ucDateRange.Visible = true;
                    _ucDateRange.changeDateRange();
                    break;
            }
        }

        /// <summary>
        /// Positions the top bar controls in unscaled pixels, then converts each location and size
        /// with getReLocation and getReSize. All unscaled positions are computed first, because
        /// each control's X is derived from its neighbour's unscaled position and width.
        /// </summary>
        void setTopControlsPos(int startX, int startY)
        {

            int topY = startY + 9;
            int left = startX + 10;

            // Width left in the bar after 30 px of margins and the five controls' widths, split in
            // half; it is the gap between the statistics button and the period combo. For example,
            // 400 px left over gives a 200 px gap. _ucDateRange's width also stands for the custom
            // control, which sits in the same place.
            int widDis = Convert.ToInt32((pb_Bar.Width - 30 - pb_Chart.Width - pb_Statistics.Width - pb_Export.Width - _ucDateRange.Width - uC_DatePeriod.Width) / 2);

            pb_Bar.Location = new Point(startX, startY);
            pb_Chart.Location = new Point(left, topY);
            pb_Statistics.Location = new Point(pb_Chart.Location.X + pb_Chart.Size.Width, topY);
            pb_Export.Location = new Point(startX + pb_Bar.Width - pb_Export.Width - 10, topY);
            uC_DatePeriod.Location = new Point(pb_Statistics.Location.X + pb_Statistics.Width + widDis, topY);
            _ucDateRange.Location = new Point(uC_DatePeriod.Location.X + uC_DatePeriod.Size.Width + 10, topY);
            _ucDateRangeCustom.Location = new Point(uC_DatePeriod.Location.X + uC_DatePeriod.Size.Width + 10, topY);

            Controls.Add(_ucDateRangeCustom);
            Controls.Add(_ucDateRange);

            pb_Bar.Location = Public_Function.getReLocation(pb_Bar.Location);
            pb_Bar.Size = Public_Function.getReSize(pb_Bar.Size);

            pb_Chart.Location = Public_Function.getReLocation(pb_Chart.Location);
            pb_Chart.Size = Public_Function.getReSize(pb_Chart.Size);
            

            pb_Statistics.Location = Public_Function.getReLocation(pb_Statistics.Location);
            pb_Statistics.Size = Public_Function.getReSize(pb_Statistics.Size);
            

            pb_Export.Location = Public_Function.getReLocation(pb_Export.Location);
            pb_Export.Size = Public_Function.getReSize(pb_Export.Size);
            

            uC_DatePeriod.Location = Public_Function.getReLocation(uC_DatePeriod.Location);
            uC_DatePeriod.Size = Public_Function.getReSize(uC_DatePeriod.Size);
            _ucDateRange.Location = Public_Function.getReLocation(_ucDateRange.Location);
            _ucDateRange.Size = Public_Function.getReSize(_ucDateRange.Size);
            _ucDateRangeCustom.Location = Public_Function.getReLocation(_ucDateRangeCustom.Location);
            _ucDateRangeCustom.Size = Public_Function.getReSize(_ucDateRangeCustom.Size);
            // The combo is brought to front last so it ends up above the two date controls beside
            // it.
            _ucDateRange.BringToFront();
            _ucDateRangeCustom.BringToFront();
            uC_DatePeriod.BringToFront();
        }

        /// <summary>
        /// Chart and statistics buttons switch the mode; any other sender leaves it unchanged.
        /// loadControlsActive then rebuilds for the same active parameter, unlike loadControls,
        /// which resets it.
        /// </summary>
        private void pb_Click(object sender, EventArgs e)
        {
            PictureBox which = (PictureBox)sender;
            if (which == pb_Chart)
                _nowQueryType = StatisticsTypeEnum.Chart;
            else if (which == pb_Statistics)
                _nowQueryType = StatisticsTypeEnum.Statistics;
            changeTopBtnTypeUI();
            loadControlsActive();


        }

        /// <summary>
        /// Shows the controls of the current mode: Chart shows the tabs and the chart panel,
        /// Statistics hides the chart tabs and panel, resets _NowQueryTable and adds the table.
        /// Export has no case and leaves visibility as it is.
        /// </summary>
        void changeStatisticType()
        {
            if (Controls.Contains(_StatisticTable)) Controls.Add(_StatisticTable);
            switch (_nowQueryType)
            {
                case StatisticsTypeEnum.Chart:
                    _LeftTaps.Visible = true;
                    _TapL.Visible = true;
                    _TapR.Visible = true;
                    P_ChartResult.Visible = true;
                    break;
                case StatisticsTypeEnum.Statistics:
                    _LeftTaps.Visible = true;
                    _TapL.Visible = false;
                    _TapR.Visible = false;
                    P_ChartResult.Visible = false;
                    _NowQueryTable = QueryTableEnum.BG;
                    Controls.Add(_StatisticTable);
                    break;

            }
        }

        /// <summary>
        /// Both buttons are reset to their normal images and only the current mode's button is
        /// highlighted; in Export mode neither is.
        /// </summary>
        void changeTopBtnTypeUI()
        {
            pb_Chart.Image = Properties.Resources.S_Chart;
            pb_Statistics.Image = Properties.Resources.S_Statistics;
            switch (_nowQueryType)
            {
                case StatisticsTypeEnum.Chart:
                    pb_Chart.Image = Properties.Resources.S_Chart_Active;
                    break;
                case StatisticsTypeEnum.Statistics:
                    pb_Statistics.Image = Properties.Resources.S_Statistics_Active;
                    break;

            }
        }



        /// <summary>
        /// Only stores the mode; nothing is rebuilt until loadControls or loadControlsActive runs.
        /// </summary>
        public StatisticsTypeEnum NowStatisticType
        {
            get
            {
                return _nowQueryType;
            }
            set
            {
                _nowQueryType = value;
            }
        }

        /// <summary>
        /// Besides storing the value it highlights _TapL and clears _TapR; within this class it is
        /// assigned only Trend, when a BW or O2 parameter has no standard-day view.
        /// </summary>
        public ChartTypeEnum NowChartType
        {
            set
            {
                _ChartType = value;
                _TapL.SetActive();
                _TapR.SetUnActive();
            }
        }

        /// <summary>
        /// Full refresh used on entry and after the filter dialog, the export view or a custom
        /// range reply. It reloads texts, hides the export panel, keeps the stored range by setting
        /// _bChangePage, reselects and reapplies the stored period, resets the tab strip to its
        /// first page and first parameter, then builds, shows and rescales.
        /// </summary>
        public void loadControls()
        {
            setControlsText();
            p_Export.Visible = false;
            _bChangePage = true;
            _nowDateType = (DatePeriedEnum)Properties.Settings.Default.DatePeriod;
            uC_DatePeriod.setSelect(Convert.ToByte(Properties.Settings.Default.DatePeriod).ToString());
            changeDateRange();
            changeTopBtnTypeUI();
            _LeftTaps.initUI();
            _LeftTaps.setUI(1);
            _ActiveParaType = _LeftTaps.FirstPara;
            changeQueryOneParaData();
            showResult();
            reloadSize();
        }

        /// <summary>
        /// Lighter refresh after a mode button: the active parameter, tab strip position and texts
        /// stay as they are. _bChangePage is left as last set, so whether changeDateRange
        /// recomputes the default range depends on the previous call.
        /// </summary>
        public void loadControlsActive()
        {
            _nowDateType = (DatePeriedEnum)Properties.Settings.Default.DatePeriod;
            changeDateRange();           
            changeTopBtnTypeUI();
            changeQueryOneParaData();
            showResult();
            reloadSize();
        }

        /// <summary>
        /// Records each child's original layout in its Tag as UI_info for reloadSize.
        /// _StatisticTable is not a child yet, so it is recorded separately. Picture boxes are set
        /// to stretch so that rescaled sizes scale their images. A control added after this call
        /// gets no Tag, and reloadSize leaves its bounds alone.
        /// </summary>
        private void saveUISize()
        {
            _StatisticTable.Tag = new UI_info(_StatisticTable);
            foreach (Control c in Controls)
            {
                if (c is PictureBox)
                {
                    ((PictureBox)c).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)c).BackgroundImageLayout = ImageLayout.Stretch;
                }
                UI_info ui = new UI_info(c);
                c.Tag = ui;


            }

        }

        /// <summary>
        /// Rescales each direct child from its recorded layout: location, size and font, then lets
        /// composite controls rescale their inner parts. _StatisticTable and _BGTrendChart are
        /// skipped, and _LeftTaps is only moved from _leftTapsPos, keeping its size. Charts inside
        /// P_ChartResult are not visited because only direct children are iterated.
        /// </summary>
        internal void reloadSize()
        {
            foreach (Control c in Controls)
            {
                if (c == _StatisticTable || c == _BGTrendChart)
                {
                    continue;
                }
                else
                if (c == _LeftTaps)
                {
                    _LeftTaps.Location = Public_Function.getReLocation(_leftTapsPos);
                }
                else
                {
                    UI_info ui = (UI_info)c.Tag;
                    if (ui != null)
                    {
                        c.Location = Public_Function.getReLocation(ui.getLocalPoint());
                        c.Size = Public_Function.getReSize(ui.getSize());
                        c.Font = Public_Function.getReFont(ui.getFont());
                    }

                    if (c is UC_Combobox2)
                    {
                        ((UC_Combobox2)c).reloadSize();
                    }
                    else if (c is uc_QueryDate)
                    {
                        ((uc_QueryDate)c).reloadSize();
                    }
                    else if (c is uc_QueryDateCustom)
                    {
                        ((uc_QueryDateCustom)c).reloadSize();
                    }
                    else if (c is S_TapItem)
                    {
                        ((S_TapItem)c).reloadSize();
                    }
                    else if (c is G_Capture)
                    {
                        ((G_Capture)c).reloadSize();
                    }
                }

            }
            // The table is moved even when it is not in Controls, so it is already in place when
            // Statistics mode adds it.
            _StatisticTable.Location = Public_Function.getReLocation(((UI_info)_StatisticTable.Tag).getLocalPoint());

        }

        /// <summary>
        /// Builds the view for the active parameter in the current mode. The daily lists are
        /// reloaded first. In Chart mode a StandardDay request for BW or O2 falls back to the trend
        /// chart and resets the chart type to Trend. In Statistics mode the table is resized and
        /// queried. In Export mode nothing is built.
        /// </summary>
        void changeQueryOneParaData()
        {
            bool bStandardData = false;
            // Every parameter except BW and O2 has a standard-day chart; the flag decides whether
            // _TapR is offered.
            if (_ActiveParaType != LeftTapEnum.BW && _ActiveParaType != LeftTapEnum.O2)
                bStandardData = true;

            _TapR.SetVisiable = bStandardData;

            setDailyList();

            switch (_nowQueryType)
            {
                case StatisticsTypeEnum.Chart:
                    if (_ChartType == ChartTypeEnum.Trend)
                        setTrendChart();
                    else
                    {
                        //BW與O2沒有Tap R
                        if (bStandardData)
                            setStandardDayChart();
                        else
                        {
                            setTrendChart();
                            // Keeps _ChartType and the tab highlight in step with the trend chart
                            // that was just built.
                            NowChartType = ChartTypeEnum.Trend;
                        }
                    }
                    break;
                case StatisticsTypeEnum.Statistics:
                    _StatisticTable.@set(1512, 600, _ActiveParaType);
                    _StatisticTable.Query();
                    break;

            }
        }

        /// <summary>
        /// Rebuilds the active parameter's trend chart. Measurement charts get their unit from
        /// settings and the carb, exercise and medicine lists before createMPChart runs, then
        /// changeDailyShow. BG also gets the injection list and its tag, BP only the medicine list,
        /// and IRT, O2 and BW are built with createChart alone.
        /// </summary>
        void setTrendChart()
        {
            switch (_ActiveParaType)
            {
                case LeftTapEnum.BG:
                    _BGTrendChart.setBGTag();
                    _BGTrendChart._CarbsList = _CarbsList;
                    _BGTrendChart._ExerciseList = _ExerciseList;
                    _BGTrendChart._MedicineList = _MedicineList;
                    _BGTrendChart._InjectionList = _InjectionList;
                    _BGTrendChart.createBGChart();
                    _BGTrendChart.changeDailyShow();
                    break;
                case LeftTapEnum.KET:
                    _KETTrendChart.MPUnit = (UnitEnum)Properties.Settings.Default.KET_Unit;
                    //
                    _KETTrendChart._CarbsList = _CarbsList;
                    _KETTrendChart._ExerciseList = _ExerciseList;
                    _KETTrendChart._MedicineList = _MedicineList;
                    //
                    _KETTrendChart.createMPChart();
                    _KETTrendChart.changeDailyShow();
                    break;
                case LeftTapEnum.TG:
                    _TGTrendChart.MPUnit = (UnitEnum)Properties.Settings.Default.TG_Unit;
                    //
                    _TGTrendChart._CarbsList = _CarbsList;
                    _TGTrendChart._ExerciseList = _ExerciseList;
                    _TGTrendChart._MedicineList = _MedicineList;
                    //
                    _TGTrendChart.createMPChart();
                    _TGTrendChart.changeDailyShow();
                    break;
                case LeftTapEnum.CHOL:
                    _CHOLTrendChart.MPUnit = (UnitEnum)Properties.Settings.Default.CHOL_Unit;
                    //
                    _CHOLTrendChart._CarbsList = _CarbsList;
                    _CHOLTrendChart._ExerciseList = _ExerciseList;
                    _CHOLTrendChart._MedicineList = _MedicineList;
                    //
                    _CHOLTrendChart.createMPChart();
                    _CHOLTrendChart.changeDailyShow();
                    break;
                case LeftTapEnum.UA:
                    _UATrendChart.MPUnit = (UnitEnum)Properties.Settings.Default.UA_Unit;
                    //
                    _UATrendChart._CarbsList = _CarbsList;
                    _UATrendChart._ExerciseList = _ExerciseList;
                    _UATrendChart._MedicineList = _MedicineList;
                    //
                    _UATrendChart.createMPChart();
                    _UATrendChart.changeDailyShow(); 
                    break;
                case LeftTapEnum.LAC:
                    _LACTrendChart.MPUnit = (UnitEnum)Properties.Settings.Default.LAC_Unit;
                    //
                    _LACTrendChart._CarbsList = _CarbsList;
                    _LACTrendChart._ExerciseList = _ExerciseList;
                    _LACTrendChart._MedicineList = _MedicineList;
                    //
                    _LACTrendChart.createMPChart();
                    _LACTrendChart.changeDailyShow();
                    break;
                case LeftTapEnum.Hb:
                    _HbTrendChart.MPUnit = (UnitEnum)Properties.Settings.Default.Hb_Unit;
                    //
                    _HbTrendChart._CarbsList = _CarbsList;
                    _HbTrendChart._ExerciseList = _ExerciseList;
                    _HbTrendChart._MedicineList = _MedicineList;
                    //
                    _HbTrendChart.createMPChart();
                    _HbTrendChart.changeDailyShow();
                    break;
                case LeftTapEnum.Non:
                    _NaNTrendChart._CarbsList = _CarbsList;
                    _NaNTrendChart._ExerciseList = _ExerciseList;
                    _NaNTrendChart._MedicineList = _MedicineList;
                    //
                    _NaNTrendChart.createMPChart();
                    _NaNTrendChart.changeDailyShow();
                    break;
                case LeftTapEnum.BP:
                    _BPTrendChart._MedicineList = _MedicineList;
                    //
                    _BPTrendChart.createBPChart();
                    _BPTrendChart.changeDailyShow();
                    break;
                case LeftTapEnum.IRT:
                    _IrtTrendChart.setIrtTag();
                    _IrtTrendChart.createChart();
                    break;
                case LeftTapEnum.O2:
                    _O2TrendChart.createChart();
                    break;
                case LeftTapEnum.BW:
                    _BWTrendChart.createChart();
                    break;

            }
        }

        /// <summary>
        /// Rebuilds the active parameter's standard-day chart; only BG and IRT get a tag first, and
        /// no daily lists are passed. O2 and BW have no case, and changeQueryOneParaData never
        /// routes them here.
        /// </summary>
        void setStandardDayChart()
        {
            switch (_ActiveParaType)
            {
                case LeftTapEnum.BG:
                    _BG_SDChart.setBGTag();
                    _BG_SDChart.createSDDayChart();
                    break;
                case LeftTapEnum.KET:
                    _KET_SDChart.createSDDayChart();
                    break;
                case LeftTapEnum.TG:
                    _TG_SDChart.createSDDayChart();
                    break;
                case LeftTapEnum.CHOL:
                    _CHOL_SDChart.createSDDayChart();
                    break;
                case LeftTapEnum.UA:
                    _UA_SDChart.createSDDayChart();
                    break;
                case LeftTapEnum.LAC:
                    _LAC_SDChart.createSDDayChart();
                    break;
                case LeftTapEnum.Hb:
                    _Hb_SDChart.createSDDayChart();
                    break;
                case LeftTapEnum.Non:
                    _NaN_SDChart.createSDDayChart();
                    break;
                case LeftTapEnum.IRT:
                    {
                        _Irt_SDChart.setIrtTag();
                        _Irt_SDChart.createSDDayChart();
                    }
                    break;
                case LeftTapEnum.BP:
                    _BP_SDChart.createSDDayChart();
                    break;

            }
        }

        /// <summary>
        /// Requery after a date range change. It repeats the build steps of setTrendChart or the
        /// standard-day build for the active parameter but, unlike changeQueryOneParaData, it does
        /// not toggle _TapR or fall back to Trend, so O2 and BW in StandardDay build nothing.
        /// showResult is not called: the active chart instance is already in P_ChartResult, so
        /// rebuilding it updates what is shown.
        /// </summary>
        void changeQueryDataNew()
        {
            setDailyList();
            switch (_nowQueryType)
            {
                case StatisticsTypeEnum.Chart:
                    switch (_ActiveParaType)
                    {
                        case LeftTapEnum.BG:
                            if (_ChartType == ChartTypeEnum.Trend)
                            {
                                _BGTrendChart.setBGTag();
                                _BGTrendChart._CarbsList = _CarbsList;
                                _BGTrendChart._ExerciseList = _ExerciseList;
                                _BGTrendChart._MedicineList = _MedicineList;
                                _BGTrendChart._InjectionList = _InjectionList;
                                _BGTrendChart.createBGChart();
                                _BGTrendChart.changeDailyShow();
                            }
                            else
                            {
                                _BG_SDChart.setBGTag();
                                _BG_SDChart.createSDDayChart();
                            }
                            break;
                        case LeftTapEnum.CHOL:
                            if (_ChartType == ChartTypeEnum.Trend)
                            {
                                _CHOLTrendChart.MPUnit = (UnitEnum)Properties.Settings.Default.CHOL_Unit;
                                //
                                _CHOLTrendChart._CarbsList = _CarbsList;
                                _CHOLTrendChart._ExerciseList = _ExerciseList;
                                _CHOLTrendChart._MedicineList = _MedicineList;
                                //
                                _CHOLTrendChart.createMPChart();
                                _CHOLTrendChart.changeDailyShow();
                            }
                            else
                            {
                                _CHOL_SDChart.createSDDayChart();
                            }
                            break;

                        case LeftTapEnum.TG:
                            if (_ChartType == ChartTypeEnum.Trend)
                            {
                                _TGTrendChart.MPUnit = (UnitEnum)Properties.Settings.Default.TG_Unit;
                                //
                                _TGTrendChart._CarbsList = _CarbsList;
                                _TGTrendChart._ExerciseList = _ExerciseList;
                                _TGTrendChart._MedicineList = _MedicineList;
                                //
                                _TGTrendChart.createMPChart();
                                _TGTrendChart.changeDailyShow();
                            }
                            else
                            {
                                _TG_SDChart.createSDDayChart();
                            }
                            break;
                        case LeftTapEnum.KET:
                            if (_ChartType == ChartTypeEnum.Trend)
                            {
                                _KETTrendChart.MPUnit = (UnitEnum)Properties.Settings.Default.KET_Unit;
                                //
                                _KETTrendChart._CarbsList = _CarbsList;
                                _KETTrendChart._ExerciseList = _ExerciseList;
                                _KETTrendChart._MedicineList = _MedicineList;
                                //
                                _KETTrendChart.createMPChart();
                                _KETTrendChart.changeDailyShow();
                            }
                            else
                            {
                                _KET_SDChart.createSDDayChart();
                            }
                            break;
                        case LeftTapEnum.UA:
                            if (_ChartType == ChartTypeEnum.Trend)
                            {
                                _UATrendChart.MPUnit = (UnitEnum)Properties.Settings.Default.UA_Unit;
                                //
                                _UATrendChart._CarbsList = _CarbsList;
                                _UATrendChart._ExerciseList = _ExerciseList;
                                _UATrendChart._MedicineList = _MedicineList;
                                //
                                _UATrendChart.createMPChart();
                                _UATrendChart.changeDailyShow();
                            }
                            else
                            {
                                _UA_SDChart.createSDDayChart();
                            }
                            break;
                        case LeftTapEnum.LAC:
                            if (_ChartType == ChartTypeEnum.Trend)
                            {
                                _LACTrendChart.MPUnit = (UnitEnum)Properties.Settings.Default.LAC_Unit;
                                //
                                _LACTrendChart._CarbsList = _CarbsList;
                                _LACTrendChart._ExerciseList = _ExerciseList;
                                _LACTrendChart._MedicineList = _MedicineList;
                                //
                                _LACTrendChart.createMPChart();
                                _LACTrendChart.changeDailyShow();
                            }
                            else
                            {
                                _LAC_SDChart.createSDDayChart();
                            }
                            break;
                        case LeftTapEnum.Hb:
                            if (_ChartType == ChartTypeEnum.Trend)
                            {
                                _HbTrendChart.MPUnit = (UnitEnum)Properties.Settings.Default.Hb_Unit;
                                //
                                _HbTrendChart._CarbsList = _CarbsList;
                                _HbTrendChart._ExerciseList = _ExerciseList;
                                _HbTrendChart._MedicineList = _MedicineList;
                                //
                                _HbTrendChart.createMPChart();
                                _HbTrendChart.changeDailyShow();
                            }
                            else
                            {
                                _Hb_SDChart.createSDDayChart();
                            }
                            break;
                        case LeftTapEnum.Non:
                            if (_ChartType == ChartTypeEnum.Trend)
                            {
                                _NaNTrendChart._CarbsList = _CarbsList;
                                _NaNTrendChart._ExerciseList = _ExerciseList;
                                _NaNTrendChart._MedicineList = _MedicineList;
                                //
                                _NaNTrendChart.createMPChart();
                                _NaNTrendChart.changeDailyShow();
                            }
                            else
                            {
                                _NaN_SDChart.createSDDayChart();
                            }
                            break;
                        case LeftTapEnum.BP:
                            //
                            if (_ChartType == ChartTypeEnum.Trend)
                            {
                                _BPTrendChart._MedicineList = _MedicineList;
                                //
                                _BPTrendChart.createBPChart();
                                _BPTrendChart.changeDailyShow();
                            }
                            else
                                _BP_SDChart.createSDDayChart();
                            break;
                        case LeftTapEnum.O2:
                            if (_ChartType == ChartTypeEnum.Trend)
                                _O2TrendChart.createChart();
                            break;
                        case LeftTapEnum.BW:
                            if (_ChartType == ChartTypeEnum.Trend)
                                _BWTrendChart.createChart();
                            break;
                        case LeftTapEnum.IRT:
                            if (_ChartType == ChartTypeEnum.Trend)
                            {
                                _IrtTrendChart.setIrtTag();
                                _IrtTrendChart.createChart();
                            }
                            else
                                _Irt_SDChart.createSDDayChart();
                            break;


                    }
                    break;
                case StatisticsTypeEnum.Statistics:
                    _StatisticTable.@set(1512, 600, _ActiveParaType);
                    _StatisticTable.Query();
                    break;
            }
        }

        /// <summary>
        /// Builds every parameter whose Active setting is on, for the current chart type, whatever
        /// the active tab; getChartImage calls it before reading images. Only Chart mode builds
        /// anything; Statistics is an empty case and Export has no case. The build order here does
        /// not matter for export, because images are collected in tab order afterwards.
        /// </summary>
        void ExportChart()
        {
            setDailyList();
            switch (_nowQueryType)
            {
                case StatisticsTypeEnum.Chart:
                    if (Properties.Settings.Default.ActiveBG)
                    {
                        if (_ChartType == ChartTypeEnum.Trend)
                        {
                            _BGTrendChart.setBGTag();
                            _BGTrendChart._CarbsList = _CarbsList;
                            _BGTrendChart._ExerciseList = _ExerciseList;
                            _BGTrendChart._MedicineList = _MedicineList;
                            _BGTrendChart._InjectionList = _InjectionList;
                            _BGTrendChart.createBGChart();
                            _BGTrendChart.changeDailyShow();

                        }
                        else
                        {
                            _BG_SDChart.setBGTag();
                            _BG_SDChart.createSDDayChart();
                        }

                    }

                    if (Properties.Settings.Default.ActiveKET)
                    {
                        if (_ChartType == ChartTypeEnum.Trend)
                        {
                            _KETTrendChart.MPUnit = (UnitEnum)Properties.Settings.Default.KET_Unit;
                            //
                            _KETTrendChart._CarbsList = _CarbsList;
                            _KETTrendChart._ExerciseList = _ExerciseList;
                            _KETTrendChart._MedicineList = _MedicineList;
                            //
                            _KETTrendChart.createMPChart();
                            _KETTrendChart.changeDailyShow();

                        }
                        else
                        {
                            _KET_SDChart.createSDDayChart();
                        }

                    }
                    if (Properties.Settings.Default.ActiveCHOL)
                    {
                        if (_ChartType == ChartTypeEnum.Trend)
                        {
                            _CHOLTrendChart.MPUnit = (UnitEnum)Properties.Settings.Default.CHOL_Unit;

                            _CHOLTrendChart._CarbsList = _CarbsList;
                            _CHOLTrendChart._ExerciseList = _ExerciseList;
                            _CHOLTrendChart._MedicineList = _MedicineList;
                            _CHOLTrendChart.createMPChart();
                            _CHOLTrendChart.changeDailyShow();
                        }
                        else
                            _CHOL_SDChart.createSDDayChart();
                    }
                    if (Properties.Settings.Default.ActiveUA)
                    {
                        if (_ChartType == ChartTypeEnum.Trend)
                        {
                            _UATrendChart.MPUnit = (UnitEnum)Properties.Settings.Default.UA_Unit;

                            _UATrendChart._CarbsList = _CarbsList;
                            _UATrendChart._ExerciseList = _ExerciseList;
                            _UATrendChart._MedicineList = _MedicineList;
                            _UATrendChart.createMPChart();
                            _UATrendChart.changeDailyShow();
                        }
                        else
                            _UA_SDChart.createSDDayChart();
                    }
                    if (Properties.Settings.Default.ActiveTG)
                    {
                        if (_ChartType == ChartTypeEnum.Trend)
                        {
                            _TGTrendChart.MPUnit = (UnitEnum)Properties.Settings.Default.TG_Unit;

                            _TGTrendChart._CarbsList = _CarbsList;
                            _TGTrendChart._ExerciseList = _ExerciseList;
                            _TGTrendChart._MedicineList = _MedicineList;
                            _TGTrendChart.createMPChart();
                            _TGTrendChart.changeDailyShow();
                        }
                        else
                            _TG_SDChart.createSDDayChart();
                    }
                    if (Properties.Settings.Default.ActiveLAC)
                    {
                        if (_ChartType == ChartTypeEnum.Trend)
                        {
                            _LACTrendChart.MPUnit = (UnitEnum)Properties.Settings.Default.LAC_Unit;

                            _LACTrendChart._CarbsList = _CarbsList;
                            _LACTrendChart._ExerciseList = _ExerciseList;
                            _LACTrendChart._MedicineList = _MedicineList;
                            _LACTrendChart.createMPChart();
                            _LACTrendChart.changeDailyShow();
                        }
                        else
                            _LAC_SDChart.createSDDayChart();
                    }
                    if (Properties.Settings.Default.ActiveHb)
                    {
                        if (_ChartType == ChartTypeEnum.Trend)
                        {
                            _HbTrendChart.MPUnit = (UnitEnum)Properties.Settings.Default.Hb_Unit;

                            _HbTrendChart._CarbsList = _CarbsList;
                            _HbTrendChart._ExerciseList = _ExerciseList;
                            _HbTrendChart._MedicineList = _MedicineList;
                            _HbTrendChart.createMPChart();
                            _HbTrendChart.changeDailyShow();
                        }
                        else
                            _Hb_SDChart.createSDDayChart();
                    }

                    // This if has no braces, so it governs the whole if/else that follows.
                    if (Properties.Settings.Default.ActiveBP)
                        if (_ChartType == ChartTypeEnum.Trend)
                        {
                            _BPTrendChart._MedicineList = _MedicineList;
                            //
                            _BPTrendChart.createBPChart();
                            _BPTrendChart.changeDailyShow();
                        }
                        else
                            _BP_SDChart.createSDDayChart();
                    // O2 and BW have no standard-day chart, so in StandardDay they are skipped.
                    if (Properties.Settings.Default.ActiveSPO2)
                    {
                        if (_ChartType == ChartTypeEnum.Trend)
                            _O2TrendChart.createChart();
                    }
                    if (Properties.Settings.Default.ActiveBW)
                    {
                        if (_ChartType == ChartTypeEnum.Trend)
                            _BWTrendChart.createChart();
                    }
                    if (Properties.Settings.Default.ActiveIrt)
                    {
                        if (_ChartType == ChartTypeEnum.Trend)
                        {
                            _IrtTrendChart.setIrtTag();
                            _IrtTrendChart.createChart();
                        }
                        else
                            _Irt_SDChart.createSDDayChart();
                    }

                    break;
                case StatisticsTypeEnum.Statistics:
                    break;
            }
        }

        /// <summary>
        /// Computes stacked slot positions for all enabled parameters in a fixed order: each slot
        /// is 510 px tall with a 20 px gap, starting at 10. With BG and KET enabled, BG is at 10
        /// and KET at 10 + 1 * 530 = 540, _posList holds 0 and 530, and the height is 10 + 2 * 530
        /// = 1070. With no parameter enabled a single NaN slot is laid out and _bNoParas is set.
        /// </summary>
        private void decideChartPos()
        {

            int topY = 10;
            int nowParaCount = 0;
            int y = 20;
            int height = 510;
            _posList.Clear();
            if (Properties.Settings.Default.ActiveBG)
            {
                _BG_PosY = topY + nowParaCount * (height + y);
                _posList.Add(_BG_PosY - y / 2);
                nowParaCount++;
            }

            if (Properties.Settings.Default.ActiveKET)
            {
                _KET_PosY = topY + nowParaCount * (height + y);
                _posList.Add(_KET_PosY - y / 2);
                nowParaCount++;
            }

            if (Properties.Settings.Default.ActiveCHOL)
            {
                _CHOL_PosY = topY + nowParaCount * (height + y);
                _posList.Add(_CHOL_PosY - y / 2);
                nowParaCount++;
            }
            if (Properties.Settings.Default.ActiveTG)
            {
                _TG_PosY = topY + nowParaCount * (height + y);
                _posList.Add(_TG_PosY - y / 2);
                nowParaCount++;
            }

            if (Properties.Settings.Default.ActiveUA)
            {
                _UA_PosY = topY + nowParaCount * (height + y);
                _posList.Add(_UA_PosY - y / 2);
                nowParaCount++;
            }
            if (Properties.Settings.Default.ActiveLAC)
            {
                _LAC_PosY = topY + nowParaCount * (height + y);
                _posList.Add(_LAC_PosY- y / 2);
                nowParaCount++;
            }
            if (Properties.Settings.Default.ActiveHb)
            {
                _Hb_PosY = topY + nowParaCount * (height + y);
                _posList.Add(_Hb_PosY - y / 2);
                nowParaCount++;
            }
            if (Properties.Settings.Default.ActiveBP)
            {
                _BP_PosY = topY + nowParaCount * (height + y);
                _posList.Add(_BP_PosY - y / 2);
                nowParaCount++;
            }
            if (Properties.Settings.Default.ActiveBW)
            {
                _BW_PosY = topY + nowParaCount * (height + y);
                _posList.Add(_BW_PosY - y / 2);
                nowParaCount++;
            }
            if (Properties.Settings.Default.ActiveSPO2)
            {
                _O2_PosY = topY + nowParaCount * (height + y);
                _posList.Add(_O2_PosY - y / 2);
                nowParaCount++;
            }
            if (Properties.Settings.Default.ActiveIrt)
            {
                _Irt_PosY = topY + nowParaCount * (height + y);
                _posList.Add(_Irt_PosY - y / 2);
                nowParaCount++;
            }
            if (_posList.Count == 0)
            {
                _bNoParas = true;
                _NaN_PosY = topY + nowParaCount * (height + y);
                _posList.Add(_NaN_PosY - y / 2);
                nowParaCount++;
            }
            else
                _bNoParas = false;

            _maxHeight = topY + nowParaCount * (height + y);
            // The scroll range covers all stacked slots so the last chart can be scrolled into
            // view.
            P_ChartResult.VerticalScroll.Maximum = _maxHeight;
            P_ChartResult.VerticalScroll.Minimum = 0;

        }



        /// <summary>
        /// Trend tab handler: the chart type changes only when the tab reports active, is stored in
        /// settings without Save, the other tab is cleared, and the view is rebuilt and shown.
        /// </summary>
        public void _TapL_TabChange(bool isActive)
        {
            if (isActive)
                _ChartType = ChartTypeEnum.Trend;
            Properties.Settings.Default.ChartType = (byte)_ChartType;
            _TapR.SetUnActive();
            changeQueryOneParaData();
            showResult();
        }

        /// <summary>
        /// StandardDay tab handler, mirroring _TapL_TabChange with the roles of the two tabs
        /// swapped.
        /// </summary>
        private void _TapR_TabChange(bool isActive)
        {
            if (isActive)
                _ChartType = ChartTypeEnum.StandardDay;
            Properties.Settings.Default.ChartType = (byte)_ChartType;
            _TapL.SetUnActive();
            changeQueryOneParaData();
            showResult();
        }

        /// <summary>
        /// Draws a 3 px solid border in S_lineColor on all four sides of the chart panel.
        /// </summary>
        private void P_ChartResult_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, P_ChartResult.ClientRectangle, S_lineColor, 3, ButtonBorderStyle.Solid, S_lineColor, 3, ButtonBorderStyle.Solid,
            S_lineColor, 3, ButtonBorderStyle.Solid, S_lineColor, 3, ButtonBorderStyle.Solid);

        }



        /// <summary>
        /// Returns a BG filter tag with every category enabled.
        /// </summary>
        BGFilterTagClass getBGFilterTag()
        {
            BGFilterTagClass bgTag = new BGFilterTagClass();
            bgTag.bGen = true;
            bgTag.bAC = true;
            bgTag.bPC = true;
            bgTag.bExercise = true;
            bgTag.bBedTime = true;
            bgTag.bFasting = true;
            return bgTag;
        }

        /// <summary>
        /// Copies the four daily overlay switches from settings into _NowDailyShow.
        /// </summary>
        void getDailyFilters()
        {
            _NowDailyShow.bCarbs = Properties.Settings.Default.ActiveD_Carbs;
            _NowDailyShow.bExercise = Properties.Settings.Default.ActiveD_Exercise;
            _NowDailyShow.bMedicine = Properties.Settings.Default.ActiveD_Medicine;
            _NowDailyShow.bInjection = Properties.Settings.Default.ActiveD_Injection;
        }

        /// <summary>
        /// Reapplies the daily overlays on each enabled measurement trend chart, plus the NaN chart
        /// when no parameter is enabled; BP, O2, BW and IRT are not included.
        /// </summary>
        void DailyChange()
        {
            if (Properties.Settings.Default.ActiveBG)
                _BGTrendChart.changeDailyShow();
            if (Properties.Settings.Default.ActiveCHOL)
                _CHOLTrendChart.changeDailyShow();
            if (Properties.Settings.Default.ActiveTG)
                _TGTrendChart.changeDailyShow();
            if (Properties.Settings.Default.ActiveKET)
                _KETTrendChart.changeDailyShow();
            if (Properties.Settings.Default.ActiveUA)
                _UATrendChart.changeDailyShow();
            if (Properties.Settings.Default.ActiveLAC)
                _LACTrendChart.changeDailyShow();
            if (Properties.Settings.Default.ActiveHb)
                _HbTrendChart.changeDailyShow();
            if (_bNoParas)
                _NaNTrendChart.changeDailyShow();
        }

        /// <summary>
        /// Places the built view on screen. In Export mode the export panel is reopened instead.
        /// Otherwise the table is removed and the chart panel emptied; Controls.Clear only detaches
        /// the previous chart, which stays alive in its field for reuse. changeStatisticType then
        /// re-adds the table in Statistics mode, and the active parameter's chart is added to the
        /// panel, where it stays hidden in Statistics mode.
        /// </summary>
        void showResult()
        {
            if (_nowQueryType == StatisticsTypeEnum.Export)
            {
                pb_Print(this, null);
                return;
            }

            if (Controls.Contains(_StatisticTable))
                Controls.Remove(_StatisticTable);
            P_ChartResult.Controls.Clear();
            changeStatisticType();
            if (_ChartType == ChartTypeEnum.Trend)
                showTrendChart();
            else
                showStandardDayChart();
        }

        /// <summary>
        /// Adds only the active parameter's trend chart at 10, 10 inside the panel; xTop is the
        /// vertical offset.
        /// </summary>
        void showTrendChart()
        {
            int xTop = 10;
            switch (_ActiveParaType)
            {
                case LeftTapEnum.BG:
                    _BGTrendChart.Location = new Point(10, xTop);
                    P_ChartResult.Controls.Add(_BGTrendChart);
                    break;
                case LeftTapEnum.KET:
                    _KETTrendChart.Location = new Point(10, xTop);
                    P_ChartResult.Controls.Add(_KETTrendChart);
                    break;
                case LeftTapEnum.TG:
                    _TGTrendChart.Location = new Point(10, xTop);
                    P_ChartResult.Controls.Add(_TGTrendChart);
                    break;
                case LeftTapEnum.UA:
                    _UATrendChart.Location = new Point(10, xTop);
                    P_ChartResult.Controls.Add(_UATrendChart);
                    break;
                case LeftTapEnum.CHOL:
                    _CHOLTrendChart.Location = new Point(10, xTop);
                    P_ChartResult.Controls.Add(_CHOLTrendChart);
                    break;
                case LeftTapEnum.LAC:
                    _LACTrendChart.Location = new Point(10, xTop);
                    P_ChartResult.Controls.Add(_LACTrendChart);
                    break;
                case LeftTapEnum.Hb:
                    _HbTrendChart.Location = new Point(10, xTop);
                    P_ChartResult.Controls.Add(_HbTrendChart);
                    break;
                case LeftTapEnum.Non:
                    _NaNTrendChart.Location = new Point(10, xTop);
                    P_ChartResult.Controls.Add(_NaNTrendChart);
                    break;
                case LeftTapEnum.BP:
                    _BPTrendChart.Location = new Point(10, xTop);
                    P_ChartResult.Controls.Add(_BPTrendChart);
                    break;
                case LeftTapEnum.O2:
                    _O2TrendChart.Location = new Point(10, xTop);
                    P_ChartResult.Controls.Add(_O2TrendChart);
                    break;
                case LeftTapEnum.BW:
                    _BWTrendChart.Location = new Point(10, xTop);
                    P_ChartResult.Controls.Add(_BWTrendChart);
                    break;
                case LeftTapEnum.IRT:
                    _IrtTrendChart.Location = new Point(10, xTop);
                    P_ChartResult.Controls.Add(_IrtTrendChart);
                    break;
            }
        }

        /// <summary>
        /// Same as showTrendChart for standard-day charts; O2 and BW have no case, so the panel
        /// would stay empty for them.
        /// </summary>
        void showStandardDayChart()
        {
            int xTop = 10;
            switch (_ActiveParaType)
            {
                case LeftTapEnum.BG:
                    _BG_SDChart.Location = new Point(10, xTop);
                    P_ChartResult.Controls.Add(_BG_SDChart);
                    break;
                case LeftTapEnum.KET:
                    _KET_SDChart.Location = new Point(10, xTop);
                    P_ChartResult.Controls.Add(_KET_SDChart);
                    break;
                case LeftTapEnum.TG:
                    _TG_SDChart.Location = new Point(10, xTop);
                    P_ChartResult.Controls.Add(_TG_SDChart);
                    break;
                case LeftTapEnum.UA:
                    _UA_SDChart.Location = new Point(10, xTop);
                    P_ChartResult.Controls.Add(_UA_SDChart);
                    break;
                case LeftTapEnum.CHOL:
                    _CHOL_SDChart.Location = new Point(10, xTop);
                    P_ChartResult.Controls.Add(_CHOL_SDChart);
                    break;
                case LeftTapEnum.LAC:
                    _LAC_SDChart.Location = new Point(10, xTop);
                    P_ChartResult.Controls.Add(_LAC_SDChart);
                    break;
                case LeftTapEnum.Hb:
                    _Hb_SDChart.Location = new Point(10, xTop);
                    P_ChartResult.Controls.Add(_Hb_SDChart);
                    break;
                case LeftTapEnum.Non:
                    _NaN_SDChart.Location = new Point(10, xTop);
                    P_ChartResult.Controls.Add(_NaN_SDChart);
                    break;
                case LeftTapEnum.IRT:
                    _Irt_SDChart.Location = new Point(10, xTop);
                    P_ChartResult.Controls.Add(_Irt_SDChart);
                    break;
                case LeftTapEnum.BP:
                    _BP_SDChart.Location = new Point(10, xTop);
                    P_ChartResult.Controls.Add(_BP_SDChart);
                    break;
            }

        }

        /// <summary>
        /// Runs four database queries, one per daily record type, each over the range currently
        /// stored in settings.
        /// </summary>
        private void setDailyList()
        {
            _CarbsList = Query_DailyRecords(DailyTypeEnum.Carb);
            _ExerciseList = Query_DailyRecords(DailyTypeEnum.Exercise);
            _InjectionList = Query_DailyRecords(DailyTypeEnum.Injection);
            _MedicineList = Query_DailyRecords(DailyTypeEnum.Medicine);
        }

        /// <summary>
        /// Maps each row to a DailyRecords entry and returns an empty list, never null, when the
        /// query gives null or no rows. InjectType, MedicationName and ExerciseMode keep their
        /// defaults when the column is DBNull. Notes becomes an empty string for DBNull, while
        /// DailyType and mValue are converted unconditionally and throw on DBNull.
        /// </summary>
        List<DailyRecords> Query_DailyRecords(DailyTypeEnum mType)
        {
            DataTable dt;
            List<DailyRecords> list = new List<DailyRecords>();
            list.Clear();
            dt = MainForm._DBObj.Query_DailyRecords(Properties.Settings.Default.UserNo, mType, Properties.Settings.Default.QueryFromDay, Properties.Settings.Default.QueryEndDay);
            if (dt != null && dt.Rows.Count > 0)
            {
                DailyRecords record;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    record = new DailyRecords();
                    record.mDate = dt.Rows[i]["mDate"].ToString();
                    record.mTime = dt.Rows[i]["mTime"].ToString();
                    record.dailyType = (DailyTypeEnum)Convert.ToByte(dt.Rows[i]["DailyType"]);
                    record.mValue = Convert.ToSingle(dt.Rows[i]["mValue"]);
                    if (!(dt.Rows[i]["InjectType"] is DBNull)) record.injectType = (InjectionTypeEnum)Convert.ToByte(dt.Rows[i]["InjectType"]);
                    if (!(dt.Rows[i]["MedicationName"] is DBNull)) record.medicationType =
                            dt.Rows[i]["MedicationName"].ToString();
                    if (!(dt.Rows[i]["ExerciseMode"] is DBNull)) record.exerciseTyp =
                            (ExerciseTypeEnum)Convert.ToByte(dt.Rows[i]["ExerciseMode"]);
                    record.memo = dt.Rows[i]["Notes"].ToString();
                    list.Add(record);
                }
            }
            return list;
        }

        /// <summary>
        /// ORs an extra extended window style bit into the base parameters, so the window handle of
        /// this control is created with it.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; the chart controls held in fields are
            // not disposed by this override.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            P_ChartResult = new Panel();
            p_Export = new Panel();
            pb_Export = new PictureBox();
            pb_Statistics = new PictureBox();
            pb_Chart = new PictureBox();
            pb_Bar = new PictureBox();
            g_Capture1 = new G_Capture();
            uC_DatePeriod = new UC_Combobox2();
            toolTip1 = new ToolTip(components);
            P_ChartResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pb_Export).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pb_Statistics).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pb_Chart).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pb_Bar).BeginInit();
            SuspendLayout();
            // 
            // P_ChartResult
            // 
            P_ChartResult.BackColor = Color.Transparent;
            P_ChartResult.Controls.Add(p_Export);
            P_ChartResult.Location = new Point(218, 123);
            P_ChartResult.Name = "P_ChartResult";
            P_ChartResult.Size = new Size(1520, 589);
            P_ChartResult.TabIndex = 0;
            P_ChartResult.Paint += P_ChartResult_Paint;
            // 
            // p_Export
            // 
            p_Export.BackColor = Color.Transparent;
            p_Export.Location = new Point(62, 34);
            p_Export.Name = "p_Export";
            p_Export.Size = new Size(960, 489);
            p_Export.TabIndex = 14;
            // 
            // pb_Export
            // 
            pb_Export.BackColor = Color.Black;
            pb_Export.Image = Properties.Resources.S_Export_Active;
            pb_Export.Location = new Point(1095, 13);
            pb_Export.Margin = new Padding(0);
            pb_Export.Name = "pb_Export";
            pb_Export.Size = new Size(145, 49);
            pb_Export.TabIndex = 13;
            pb_Export.TabStop = false;
            pb_Export.Click += pb_Print;
            // 
            // pb_Statistics
            // 
            pb_Statistics.BackColor = Color.Black;
            pb_Statistics.Image = Properties.Resources.S_Statistics;
            pb_Statistics.Location = new Point(360, 13);
            pb_Statistics.Margin = new Padding(0);
            pb_Statistics.Name = "pb_Statistics";
            pb_Statistics.Size = new Size(107, 49);
            pb_Statistics.TabIndex = 11;
            pb_Statistics.TabStop = false;
            pb_Statistics.Click += pb_Click;
            // 
            // pb_Chart
            // 
            pb_Chart.BackColor = Color.Black;
            pb_Chart.Image = Properties.Resources.S_Chart;
            pb_Chart.Location = new Point(237, 13);
            pb_Chart.Margin = new Padding(0);
            pb_Chart.Name = "pb_Chart";
            pb_Chart.Size = new Size(107, 49);
            pb_Chart.TabIndex = 10;
            pb_Chart.TabStop = false;
            pb_Chart.Click += pb_Click;
            // 
            // pb_Bar
            // 
            pb_Bar.Image = Properties.Resources.S_bar;
            pb_Bar.Location = new Point(100, 3);
            pb_Bar.Name = "pb_Bar";
            pb_Bar.Size = new Size(1477, 67);
            pb_Bar.TabIndex = 2;
            pb_Bar.TabStop = false;
            // 
            // g_Capture1
            // 
            g_Capture1.Location = new Point(1776, 626);
            g_Capture1.Name = "g_Capture1";
            g_Capture1.Size = new Size(85, 88);
            g_Capture1.TabIndex = 14;
            // 
            // uC_DatePeriod
            // 
            uC_DatePeriod.BackColor = Color.Transparent;
            uC_DatePeriod.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            uC_DatePeriod.Location = new Point(482, 13);
            uC_DatePeriod.Margin = new Padding(2, 3, 2, 3);
            uC_DatePeriod.Name = "uC_DatePeriod";
            uC_DatePeriod.Size = new Size(209, 185);
            uC_DatePeriod.TabIndex = 1;
            // 
            // StatisticsMain
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Transparent;
            Controls.Add(g_Capture1);
            Controls.Add(pb_Export);
            Controls.Add(pb_Statistics);
            Controls.Add(pb_Chart);
            Controls.Add(uC_DatePeriod);
            Controls.Add(P_ChartResult);
            Controls.Add(pb_Bar);
            Margin = new Padding(0);
            Name = "StatisticsMain";
            Size = new Size(1890, 725);
            P_ChartResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pb_Export).EndInit();
            ((System.ComponentModel.ISupportInitialize)pb_Statistics).EndInit();
            ((System.ComponentModel.ISupportInitialize)pb_Chart).EndInit();
            ((System.ComponentModel.ISupportInitialize)pb_Bar).EndInit();
            ResumeLayout(false);

        }

        #endregion


        /// <summary>
        /// Holds exactly one chart at a time, the one showResult added last.
        /// </summary>
        private Panel P_ChartResult;
        UC_Combobox2 uC_DatePeriod;
        /// <summary>
        /// Background bar of the top controls; its width drives the centring and the gap
        /// calculation in initControls and setTopControlsPos.
        /// </summary>
        PictureBox pb_Bar;
        PictureBox pb_Export;
        PictureBox pb_Statistics;
        PictureBox pb_Chart;
        uc_QueryDate uc_QueryDateItem;
        /// <summary>
        /// Created inside P_ChartResult by the designer, then moved into this control by pb_Print.
        /// </summary>
        Panel p_Export;
        /// <summary>
        /// Rescaled through its own reloadSize in reloadSize.
        /// </summary>
        General.G_Capture g_Capture1;
        private ToolTip toolTip1;
    }
}
