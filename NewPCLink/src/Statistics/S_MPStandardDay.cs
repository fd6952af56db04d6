/*
 * Shows a one-day pattern for a single measurement parameter: a chart of readings placed by time
 * of day, and under it a table with the reading count, average and standard deviation for each of
 * twelve two-hour slots. The constructor builds the tag filter buttons (only for Glucose), places
 * them and the parameter icon, then records every control's design-size bounds. createSDDayChart
 * does the real work: it queries records into _DataList and _SDataList, hands _DataList to the
 * MPStandardDay chart, and builds the table from _SDataList through processSTable and
 * calcuteStatistic. Toggling a tag saves the filter to settings, refilters the chart and rebuilds
 * the table from the records already loaded. _MPSD stays null until createSDDayChart runs, so the
 * methods that use it need that call first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NewMSChart;
using NewMSChart.Define;
using NewMSChart.DataDefine;
using NewMSChart.General;
using NewPCLink.General;
using static NewPCLink.General.SoftwareDefined;

namespace NewPCLink.Statistics
{
    public partial class S_MPStandardDay : UserControl
    {
        /// <summary>
        /// Fixed at construction; decides whether tag buttons exist, which icon is shown and which
        /// unit setting converts values.
        /// </summary>
        MPParaTypeEnum _MPParameter;
        #region  Table 變數 -- Name
        /// <summary>
        /// Statistics table with three rows (count, average, SD) and 13 columns: one label column
        /// plus one per two-hour slot. It is created once and restyled on every rebuild.
        /// </summary>
        DataGridView _dgv;
        /// <summary>
        /// The tag items are created only for Glucose and stay null for other parameters.
        /// </summary>
        S_TagItem _Gen;
        S_TagItem _AC;
        S_TagItem _PC;
        S_TagItem _Exercise;
        S_TagItem _BedTime;
        S_TagItem _Fasting;
        S_TagItem _Carbs;
        S_TagItem _Insulin;
        /// <summary>
        /// Row height in design units; it is scaled through getReSizeLength before use.
        /// </summary>
        private const int _TableRowHight = 50;
        private const int _Interval = 10;
        #endregion

        /// <summary>
        /// Chart appearance, rebuilt on every createSDDayChart call.
        /// </summary>
        MPSDDayApperence _MPChartAppr;
        /// <summary>
        /// Chart control, null until createSDDayChart. Each rebuild removes and disposes the
        /// previous one.
        /// </summary>
        MPStandardDay _MPSD;
        /// <summary>
        /// One shared instance. getBGFilterTag overwrites its flags from settings and returns this
        /// same object, so the chart and processSTable read identical filter flags.
        /// </summary>
        BGFilterTagClass _Filter;

        /// <summary>
        /// Per-reading records handed to the chart, each carrying its tag and the status from
        /// GetTGStatus.
        /// </summary>
        List<MP_SD_Records> _DataList;
        /// <summary>
        /// Twelve two-hour slots, index = hour / 2, each holding a count, average, SD and the
        /// converted values.
        /// </summary>
        List<S_MPSDTableShow> _TableList;
        /// <summary>
        /// Raw values with time and tag; processSTable reads them, so they are refiltered without a
        /// new query.
        /// </summary>
        List<S_MPSDTable> _SDataList;

        
        /// <summary>
        /// Call order matters: init creates the lists, initControls creates the tags, setUI places
        /// them, and saveUISize must run last because it snapshots only the controls present at
        /// that moment.
        /// </summary>
        public S_MPStandardDay(MPParaTypeEnum mPara)
        {
            InitializeComponent();

            #region  UI屬性設定
            
            _MPParameter = mPara;
            this.BackColor = Color.White;

            init();
            initControls();
            setUI();
            setParasTitle();
            saveUISize();

            #endregion
        }
        #region  UI 相關

        void init()
        {
            _Filter = new BGFilterTagClass();
            initTableList();
        }

        void initTableList()
        {
            _TableList = new List<S_MPSDTableShow>();
            _SDataList = new List<S_MPSDTable>();
            resetTableList();
        }
         
        /// <summary>
        /// Clears and recreates all 12 slots with zero counts and empty value lists, so repeated
        /// processing never adds onto earlier totals.
        /// </summary>
        void resetTableList()
        {
            _TableList.Clear();
            for (int i = 0; i < 12; i++)
            {
                S_MPSDTableShow mSDDayData = new S_MPSDTableShow();
                mSDDayData.Amount = 0;
                mSDDayData.Avg = 0;
                mSDDayData.SD = 0;
                mSDDayData.rawData = new List<double>();
                _TableList.Add(mSDDayData);
            }
        }

        /// <summary>
        /// _dgv is created here only once; setDataGridviewUI restyles it on each rebuild. All eight
        /// tags share one handler that tells them apart by TagType.
        /// </summary>
        void initControls()
        {
            this.DoubleBuffered = true;
            _dgv = new DataGridView();
            if (_MPParameter == MPParaTypeEnum.Glucose)
            {
                #region  標籤的各個選項

                _Gen = new S_TagItem(TagItemEnum.Gen, false);
                _AC = new S_TagItem(TagItemEnum.AC, false);
                _PC = new S_TagItem(TagItemEnum.PC, false);
                _Exercise = new S_TagItem(TagItemEnum.Exercise, false);
                _Fasting = new S_TagItem(TagItemEnum.Fasting, false);
                _BedTime = new S_TagItem(TagItemEnum.BedTime, false);
                _Carbs = new S_TagItem(TagItemEnum.Carbs, false);
                _Insulin = new S_TagItem(TagItemEnum.Insulin, false);

                _Gen.TagChange += new S_TagItem.DelegateTagChange(_Gen_TagChange);
                _AC.TagChange += new S_TagItem.DelegateTagChange(_Gen_TagChange);
                _PC.TagChange += new S_TagItem.DelegateTagChange(_Gen_TagChange);
                _Exercise.TagChange += new S_TagItem.DelegateTagChange(_Gen_TagChange);
                _Fasting.TagChange += new S_TagItem.DelegateTagChange(_Gen_TagChange);
                _BedTime.TagChange += new S_TagItem.DelegateTagChange(_Gen_TagChange);
                _Carbs.TagChange += new S_TagItem.DelegateTagChange(_Gen_TagChange);
                _Insulin.TagChange += new S_TagItem.DelegateTagChange(_Gen_TagChange);
                #endregion
            }
        }

        /// <summary>
        /// Puts the tag buttons back at their design coordinates. createSDDayChart calls this again
        /// before reloadSize, which then scales from these positions.
        /// </summary>
        void setUI()
        {
            const int sameDistain = 0;	
            const int sY = 2;
            const int length = 105;
            // Worked value: 750 - 105 * 3 - 0 = 435, so Gen sits at x 435, AC at 540, PC at 645,
            // Exercise at 750, Fasting at 855 and BedTime at 960.
            int sX = 750 - length * 3 - sameDistain * 2; 

            this.DoubleBuffered = true;
            this.Size = new Size(1500, 510);

            //標籤位置
            if (_MPParameter == MPParaTypeEnum.Glucose)
            {
                _Gen.Location = new Point(sX, sY);
                _AC.Location = new Point(_Gen.Location.X + length + sameDistain, sY);
                _PC.Location = new Point(_AC.Location.X + length + sameDistain, sY);
                _Exercise.Location = new Point(_PC.Location.X + length + sameDistain, sY);
                _Fasting.Location = new Point(_Exercise.Location.X + length + sameDistain, sY);
                _BedTime.Location = new Point(_Fasting.Location.X + length + sameDistain, sY);
                // Carbs is placed after Exercise, not after BedTime, so it shares Fasting's x
                // (855) and Insulin shares BedTime's (960). reloadSize shows only one of these
                // pairs, depending on the language setting.
                _Carbs.Location = new Point(_Exercise.Location.X + length + sameDistain, sY);
                _Insulin.Location = new Point(_Carbs.Location.X + length + sameDistain, sY);

                // Removing the tags before adding them lets repeated calls from createSDDayChart
                // put them back into Controls.
                this.Controls.Remove(_Gen);
                this.Controls.Remove(_AC);
                this.Controls.Remove(_PC);
                this.Controls.Add(_Gen);
                this.Controls.Add(_AC);
                this.Controls.Add(_PC);

                this.Controls.Remove(_Exercise);
                this.Controls.Remove(_Fasting);
                this.Controls.Remove(_BedTime);
                this.Controls.Remove(_Carbs);
                this.Controls.Remove(_Insulin);

                this.Controls.Add(_Gen);
                this.Controls.Add(_AC);
                this.Controls.Add(_PC);
                this.Controls.Add(_Exercise);
                this.Controls.Add(_Fasting);
                this.Controls.Add(_BedTime);
                this.Controls.Add(_Carbs);
                this.Controls.Add(_Insulin);
            }

            //項目位置
            pb_Item.Location = new Point(0, 0);

        }

        /// <summary>
        /// Picks the icon for the parameter. Any other value, such as NaN, leaves pb_Item without
        /// an image.
        /// </summary>
        void setParasTitle()
        {
            switch (_MPParameter)
            {
                case MPParaTypeEnum.Glucose:
                    pb_Item.Image = Properties.Resources.S_BG_Active;
                    break;
                case MPParaTypeEnum.CHOL:
                    pb_Item.Image = Properties.Resources.S_CHOL_Active;
                    break;
                case MPParaTypeEnum.TG:
                    pb_Item.Image = Properties.Resources.S_TG__Active;
                    break;
                case MPParaTypeEnum.Ketone:
                    pb_Item.Image = Properties.Resources.S_KET_Active;
                    break;
                case MPParaTypeEnum.UA:
                    pb_Item.Image = Properties.Resources.S_UA_Active;
                    break;
                case MPParaTypeEnum.Lactate:
                    pb_Item.Image = Properties.Resources.S_LAC_Active;
                    break;
                case MPParaTypeEnum.Hb:
                    pb_Item.Image = Properties.Resources.S_HB_Active;
                    break;
                default:
                    break;
            }
        }

        //傳回值為圖檔
        public System.IO.MemoryStream getAllImg()
        {
            // Renders the whole control at its current size into a JPEG. After Save, the stream's
            // position is at the end of the data, so a caller that reads from it must rewind it
            // first.
            System.IO.MemoryStream ms;

            //將 UC 轉成 Bitmap 存入 ms
            Bitmap btm = new Bitmap(this.Width, this.Height);
            this.DrawToBitmap(btm, new Rectangle(0, 0, btm.Width, btm.Height));
            ms = new System.IO.MemoryStream();
            btm.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
            btm.Dispose();

            return ms;
        }

        /// <summary>
        /// Delegates to the chart, so createSDDayChart must have run before this is called.
        /// </summary>
        public byte[] getChartByteArray()
        {
            return _MPSD.getChartByteArray();
        }

        /// <summary>
        /// Sets each tag's Active state from the saved filter settings. It uses the tag fields,
        /// which exist only for Glucose.
        /// </summary>
        public void setBGTag()
        {
            _Gen.Active = Properties.Settings.Default.BGFilter_Gen;
            _AC.Active = Properties.Settings.Default.BGFilter_AC;
            _PC.Active = Properties.Settings.Default.BGFilter_PC;
            _Fasting.Active = Properties.Settings.Default.BGFilter_Fasting;
            _Exercise.Active = Properties.Settings.Default.BGFilter_Exercise;
            _BedTime.Active = Properties.Settings.Default.BGFilter_Bedtime;
            _Carbs.Active = Properties.Settings.Default.BGFilter_Carbs;
            _Insulin.Active = Properties.Settings.Default.BGFilter_Insulin;
        }

        /// <summary>
        /// Rebuilds everything in order: reset the tag positions, discard the old chart, build a
        /// new one, load the records, draw them, then build the table under the chart and rescale
        /// all controls.
        /// </summary>
        public void createSDDayChart()
        {
            setUI();


            if (this.Controls.Contains(_MPSD))
            {
                this.Controls.Remove(_MPSD);
                _MPSD.Dispose();
            }
                
            _MPChartAppr = new MPSDDayApperence();
            _MPChartAppr.AxisFont = Public_Function.getReFont(new Font("Arial", 12));                   //圖表InitializeComponent
            _MPChartAppr.chartWidth = Public_Function.getReSizeLength(1500);
            // The chart is 1500 x 290 design units. It is placed at y 60, so the table below
            // starts at 350 before scaling.
            _MPChartAppr.chartHeight = Public_Function.getReSizeLength((int)Convert.ToInt16(290));
            _MPChartAppr.ChartBorderlineColor = SoftwareDefined.S_lineColor;

            if (_MPParameter == MPParaTypeEnum.Glucose)
            {
                // For Glucose, getBGFilterTag refreshes _Filter from settings here, before
                // GetRecord_SD and processSTable read it.
                _MPSD = new MPStandardDay(_MPParameter, string.Empty, _MPChartAppr, getBGFilterTag(),
                (HoursEnum)Convert.ToByte(Properties.Settings.Default.TimeFormat));
            
            }
            else
            {
                _MPSD = new MPStandardDay(_MPParameter, _MPChartAppr,
                (HoursEnum)Convert.ToByte(Properties.Settings.Default.TimeFormat));
            }

            _MPSD.setLegend(MainForm.rm.GetString("S_AboveRange"), MainForm.rm.GetString("S_InTarget"), MainForm.rm.GetString("S_BelowRange"));
            // _DataList is given a new list before the query's try block, so showChart always gets
            // a list, even an empty or partial one when the query fails.
            GetRecord_SD();

            _MPSD.showChart(_DataList);                                                                 //繪出圖表
            // The table is placed from this location and from the chart's height, so the chart
            // must be positioned before createSTable runs.
            _MPSD.Location = Public_Function.getReLocation(new Point(0, 60));         //圖表位置  
            this.Controls.Add(_MPSD);      //圖表加入GUI

            createSTable();
            reloadSize();
        }
        /// <summary>
        /// Fills a 13-column, three-row table: column 0 holds the labels and columns 1 to 12 hold
        /// the slots.
        /// </summary>
        void createSTable()
        {
            string[] Column_0 = new string[13];
            string[] Column_1 = new string[13];
            string[] Column_2 = new string[13];
            string _myUnit = Public_Function.getMPUnit(_MPParameter);

            setDataGridviewUI();
            // The && means calcuteStatistic runs only if processSTable succeeded. If either fails,
            // the rows are left as they were.
            if (processSTable() && calcuteStatistic())
            {
                Column_0[0] = MainForm.rm.GetString("S_Readings");
                // NaN has no unit, so its labels omit the bracketed unit line.
                if (_MPParameter == MPParaTypeEnum.NaN)  //沒有數值
                {
                    Column_1[0] = MainForm.rm.GetString("S_Average");
                    Column_2[0] = MainForm.rm.GetString("S_SD");
                }
                else
                {
                    Column_1[0] = MainForm.rm.GetString("S_Average") + Environment.NewLine + "(" + _myUnit + ")";
                    Column_2[0] = MainForm.rm.GetString("S_SD") + Environment.NewLine + "(" + _myUnit + ")";
                }



                for (int i = 0; i < _TableList.Count; i++)
                {
                    // Counts are shown as integers and averages and SD with one decimal: an
                    // average of 123.46 is shown as "123.5".
                    Column_0[i + 1] = _TableList[i].Amount.ToString("F0");
                    Column_1[i + 1] = _TableList[i].Avg.ToString("F1");
                    Column_2[i + 1] = _TableList[i].SD.ToString("F1");
                }

                _dgv.Rows.Clear();
                _dgv.Rows.Add(Column_0);
                _dgv.Rows.Add(Column_1);
                _dgv.Rows.Add(Column_2);
            }

        }
        /// <summary>
        /// Sizes and places the table in scaled units.
        /// </summary>
        void setDataGridviewUI()
        {
            int sXBlank = Public_Function.getReSizeLength(75);
            // Worked value: 1410 / 14 is 100 in integer division (100.7 truncated), so each slot
            // column is 100 design units. The table is then 12 * 100 + 102 = 1302 wide and 3 * 50
            // = 150 tall.
            int sYBlank = Public_Function.getReSizeLength((int)(Convert.ToInt32(1410) / 14));
            int TitleWidth = Public_Function.getReSizeLength(102);
            int TitleHeight = Public_Function.getReSizeLength(_TableRowHight);

            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.Font = Public_Function.getReFont(SoftwareDefined.font_R_12);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;

            #region 資料表定義
            _dgv.ScrollBars = System.Windows.Forms.ScrollBars.None;
            _dgv.Size = new System.Drawing.Size(sYBlank * 12 + TitleWidth, TitleHeight * 3);
            // Positioned 75 units right of the chart's left edge, directly under the chart.
            _dgv.Location = new Point(_MPSD.Location.X + sXBlank, _MPSD.Location.Y + _MPSD.Size.Height);
            _dgv.ColumnCount = 13;
            _dgv.Enabled = false;
            // Unsubscribing first keeps a single handler attached, because this method runs on
            // every table rebuild.
            _dgv.SelectionChanged -= new EventHandler(_dgv_SelectionChanged);
            _dgv.SelectionChanged += new EventHandler(_dgv_SelectionChanged);
            _dgv.RowTemplate.Height = TitleHeight;
            #endregion
            for (int i = 0; i < _dgv.ColumnCount; i++)
            {
                if (i == 0)
                {
                    _dgv.Columns[i].DefaultCellStyle = dataGridViewCellStyle3;
                    _dgv.Columns[i].Width = TitleWidth;
                }
                else
                {
                    _dgv.Columns[i].Width = sYBlank;
                    _dgv.Columns[i].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                }
                // Column 0 and the even slot columns are white and the odd ones gray, giving the
                // slots alternating bands that start with gray at slot 1.
                if (i % 2 == 0)
                    _dgv.Columns[i].DefaultCellStyle.BackColor = SoftwareDefined.color_white;
                else
                    _dgv.Columns[i].DefaultCellStyle.BackColor = SoftwareDefined.color_SFGray;
            }

            _dgv.AutoSize = false;
            _dgv.AllowUserToAddRows = false;
            _dgv.AllowUserToDeleteRows = false;
            _dgv.AllowUserToResizeColumns = false;
            _dgv.AllowUserToResizeRows = false;
            _dgv.CellBorderStyle = DataGridViewCellBorderStyle.None;
            _dgv.ColumnHeadersVisible = false;
            _dgv.RowHeadersVisible = false;
            _dgv.BorderStyle = BorderStyle.None;
            _dgv.CellBorderStyle = DataGridViewCellBorderStyle.None;

            _dgv.Font = Public_Function.getReFont(SoftwareDefined.font_R_14);
            this.Controls.Add(_dgv);
        }
        /// <summary>
        /// Clears any selection as soon as it appears, so no cell is ever shown highlighted.
        /// </summary>
        void _dgv_SelectionChanged(object sender, EventArgs e)
        {
            _dgv.ClearSelection();
        }
        #endregion

        #region 資料取得&處理
        /// <summary>
        /// Queries the current user's records for this parameter between the saved start and end
        /// days. Each row yields one chart record and one table record that share the time and tag.
        /// Returns false on any exception, and the lists may then be only partly filled.
        /// </summary>
        bool GetRecord_SD()
        {
            bool status = false;

            _DataList = new List<MP_SD_Records>();
            try
            {
                _DataList.Clear();
                // _SDataList keeps its object and is only cleared, unlike _DataList, which gets a
                // new list.
                _SDataList.Clear();

                int para1Value;
                DataTable dt = MainForm._DBObj.Query_MPRecords(Properties.Settings.Default.UserNo,
                    (MPParaTypeEnum)_MPParameter, Properties.Settings.Default.QueryFromDay, Properties.Settings.Default.QueryEndDay);
                if (dt != null && dt.Rows.Count > 0)
                {
                    MP_SD_Records myData;
                    S_MPSDTable myData1;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        myData = new MP_SD_Records();
                        myData1 = new S_MPSDTable();
                        // The value is read as an integer. Unit conversion happens later, in
                        // processSTable.
                        para1Value = Convert.ToInt32(dt.Rows[i]["Para1Value"]);

                        myData.mTime = dt.Rows[i]["mTime"].ToString();
                        if (_MPParameter == MPParaTypeEnum.Glucose)
                        {
                            // For glucose, the PC-side tag takes precedence over the meter's tag
                            // when one is present.
                            if (dt.Rows[i]["PCTag"] is System.DBNull)
                                myData.bgTag = (BGTagEnum)Convert.ToByte(dt.Rows[i]["MeterTag"]);
                            else
                            {
                                myData.bgTag = (BGTagEnum)Convert.ToByte(dt.Rows[i]["PCTag"]);

                                // With LangNo 5, PC tags Exercise and BedTime fall back to the
                                // meter tag. Otherwise Carbs and Insulin do. This matches the tag
                                // pair that reloadSize hides for each language.
                                if (Properties.Settings.Default.LangNo == 5)
                                {
                                    if (myData.bgTag == BGTagEnum.Exercise || myData.bgTag == BGTagEnum.BedTime)
                                        myData.bgTag = (BGTagEnum)Convert.ToByte(dt.Rows[i]["MeterTag"]);
                                }
                                else
                                {
                                    if (myData.bgTag == BGTagEnum.Carbs || myData.bgTag == BGTagEnum.Insulin)
                                        myData.bgTag = (BGTagEnum)Convert.ToByte(dt.Rows[i]["MeterTag"]);

                                }
                            }
                        }
                        else
                            myData.bgTag = BGTagEnum.Gen;

                        myData.mTGStatus = Public_Function.GetTGStatus(_MPParameter, para1Value, myData.bgTag);

                        _DataList.Add(myData);

                        myData1.mValue = para1Value;
                        myData1.mTime = myData.mTime;
                        myData1.bgTag = myData.bgTag;
                        _SDataList.Add(myData1);

                    }
                }

                status = true;
            }
            catch
            {
                return false;
            }
            return (status);
        }
        /// <summary>
        /// Bins each reading into its two-hour slot, applies the glucose tag filter and converts
        /// values to the unit chosen in settings. It returns false at the first conversion that
        /// fails, leaving the slots partly filled.
        /// </summary>
        bool processSTable()
        {
            Boolean myBool1, myBool2, myBool3;
            Int16 sIndex;
            UnitEnum _unit = 0;

            myBool3 = true;
            resetTableList();

            for (int i = 0; i < _SDataList.Count; i++)
            {
                myBool1 = false;
                // mTime must start with a two-digit hour from 00 to 23. For example, "13:45" gives
                // 13 / 2 = 6.5, floored to slot 6, which covers 12:00 to 13:59.
                sIndex = Convert.ToInt16(Math.Floor(Convert.ToDecimal(_SDataList[i].mTime.Substring(0, 2)) / 2)); 
                if (_MPParameter == MPParaTypeEnum.Glucose)
                {
                    // A glucose reading is counted only if the filter flag for its own tag is on.
                    // Readings for other parameters are always counted.
                    if ((_Filter.bGen && _SDataList[i].bgTag == BGTagEnum.Gen) ||
                          (_Filter.bAC && _SDataList[i].bgTag == BGTagEnum.AC) ||
                          (_Filter.bPC && _SDataList[i].bgTag == BGTagEnum.PC) ||
                          (_Filter.bExercise && _SDataList[i].bgTag == BGTagEnum.Exercise) ||
                          (_Filter.bFasting && _SDataList[i].bgTag == BGTagEnum.Fasting) ||
                          (_Filter.bBedTime && _SDataList[i].bgTag == BGTagEnum.BedTime) ||
                          (_Filter.bCarbs && _SDataList[i].bgTag == BGTagEnum.Carbs) ||
                          (_Filter.bInsulin && _SDataList[i].bgTag == BGTagEnum.Insulin))
                        myBool1 = true;
                }
                else
                    myBool1 = true;

                if (myBool1)
                {
                    switch (_MPParameter)
                    {
                        case MPParaTypeEnum.Glucose:
                            // The same unit is chosen for every reading. For NaN, _unit stays 0.
                            _unit = (UnitEnum)Properties.Settings.Default.BG_Unit;
                            break;
                        case MPParaTypeEnum.CHOL:
                            _unit = (UnitEnum)Properties.Settings.Default.CHOL_Unit;
                            break;
                        case MPParaTypeEnum.TG:
                            _unit = (UnitEnum)Properties.Settings.Default.TG_Unit;
                            break;
                        case MPParaTypeEnum.Ketone:
                            _unit = (UnitEnum)Properties.Settings.Default.KET_Unit;
                            break;
                        case MPParaTypeEnum.UA:
                            _unit = (UnitEnum)Properties.Settings.Default.UA_Unit;
                            break;
                        case MPParaTypeEnum.Lactate:
                            _unit = (UnitEnum)Properties.Settings.Default.LAC_Unit;
                            break;
                        case MPParaTypeEnum.Hb:
                            _unit = (UnitEnum)Properties.Settings.Default.Hb_Unit;
                            break;
                        default:
                            break;
                    }

                    float f = 999.9F;
                    myBool2 = UnitConversion.MP_MeterValueToOthers(_MPParameter, _unit,
                        Convert.ToSingle(_SDataList[i].mValue), out f);
                    if (myBool2)
                    {
                        // The slot is read, updated and written back into the list. Amount and
                        // rawData grow together, so Amount always equals rawData.Count.
                        S_MPSDTableShow myStandardDayData = _TableList[(int)sIndex];
                        myStandardDayData.Amount++;
                        myStandardDayData.rawData.Add(f);
                        _TableList[(int)sIndex] = myStandardDayData;
                    }
                    else
                    {
                        myBool3 = false;
                        // A single failed conversion stops processing, and createSTable then
                        // leaves the table unchanged.
                        break; ;
                    }
                }
            }

            return (myBool3);
        }
        /// <summary>
        /// Computes each slot's average and SD from its converted values. Empty slots get zeros,
        /// and any exception makes the method return false.
        /// </summary>
        bool calcuteStatistic()
        {
            bool _results = true;
            try
            {
                Double _sum;

                for (int i = 0; i < _TableList.Count; i++)
                {
                    S_MPSDTableShow myStandardDayData = _TableList[i];
                    _sum = 0;

                    for (int j = 0; j < _TableList[i].rawData.Count; j++)
                    {
                        _sum += _TableList[i].rawData[j];
                    }

                    if (_TableList[i].rawData.Count == 0)
                    {
                        myStandardDayData.Avg = 0;
                        myStandardDayData.SD = 0;
                    }
                    else
                    {
                        // Worked example: values 5 and 7 give a sum of 12 and Amount 2, so Avg is
                        // 6.
                        myStandardDayData.Avg = Convert.ToDouble(_sum / myStandardDayData.Amount);
                        myStandardDayData.SD = getStandardDeviation_New(_TableList[i].rawData);
                    }
                    _TableList[i] = myStandardDayData; 
                }
            }
            catch (Exception)
            {
                _results = false;
            }
            return _results;
        }

        /// <summary>
        /// Population standard deviation, dividing by N rather than N - 1. A single value gives 0.
        /// For [5, 7]: average 6, squared differences 1 + 1 = 2, 2 / 2 = 1, square root 1.
        /// Average() on an empty list would throw, which calcuteStatistic avoids by checking the
        /// count first.
        /// </summary>
        double getStandardDeviation_New(List<double> doubleList)
        {
            double average = doubleList.Average();
            double sumOfSquaresOfDifferences = 0;
            double result = 0;

            if (doubleList.Count > 1)
            {
                foreach (double value in doubleList)
                {
                    sumOfSquaresOfDifferences += Math.Pow(value - average, 2);
                }

                result = Math.Sqrt(sumOfSquaresOfDifferences / doubleList.Count);
            }

            return result;
        }

        /// <summary>
        /// Saves the toggled tag to settings, then refilters. getBGFilterTag runs before
        /// createSTable, so processSTable sees the new flag. The table is rebuilt from _SDataList
        /// without a new database query.
        /// </summary>
        void _Gen_TagChange(TagItemEnum TagType, bool isActive)
        {
            switch (TagType)
            { 
                case TagItemEnum.Gen:
                    Properties.Settings.Default.BGFilter_Gen = isActive;
                    break;
                case TagItemEnum.AC:
                    Properties.Settings.Default.BGFilter_AC = isActive;
                    break;
                case TagItemEnum.PC:
                    Properties.Settings.Default.BGFilter_PC = isActive; 
                    break;
                case TagItemEnum.Fasting:
                    Properties.Settings.Default.BGFilter_Fasting = isActive;
                    break;
                case TagItemEnum.Exercise:
                    Properties.Settings.Default.BGFilter_Exercise = isActive;
                    break;
                case TagItemEnum.BedTime:
                    Properties.Settings.Default.BGFilter_Bedtime = isActive;
                    break;
                case TagItemEnum.Carbs:                    
                    Properties.Settings.Default.BGFilter_Carbs = isActive;
                    break;
                case TagItemEnum.Insulin:
                    Properties.Settings.Default.BGFilter_Insulin = isActive;
                    break;
                default:
                    break;
            }
            Properties.Settings.Default.Save();

            _MPSD.changeFilterTag(getBGFilterTag());
            createSTable();
        }

        /// <summary>
        /// Copies all eight saved flags into the shared _Filter and returns that same instance.
        /// </summary>
        BGFilterTagClass getBGFilterTag()
        {
            _Filter.bGen = Properties.Settings.Default.BGFilter_Gen;
            _Filter.bAC = Properties.Settings.Default.BGFilter_AC;
            _Filter.bPC = Properties.Settings.Default.BGFilter_PC;
            _Filter.bExercise = Properties.Settings.Default.BGFilter_Exercise;
            _Filter.bBedTime = Properties.Settings.Default.BGFilter_Bedtime;
            _Filter.bFasting = Properties.Settings.Default.BGFilter_Fasting;

            _Filter.bCarbs = Properties.Settings.Default.BGFilter_Carbs;
            _Filter.bInsulin = Properties.Settings.Default.BGFilter_Insulin;

            return _Filter;
        }

        #endregion
        #region UI自動調整相關

        /// <summary>
        /// Stores each control's design location and size in its Tag so reloadSize can scale from
        /// these fixed values. Picture boxes are set to stretch so their images fill the scaled
        /// bounds.
        /// </summary>
        private void saveUISize()
        {
            this.Tag = new UI_info(this);
            foreach (Control item in Controls)
            {
                if (item is PictureBox)
                {
                    ((PictureBox)item).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)item).BackgroundImageLayout = ImageLayout.Stretch;
                }
                item.Tag = new UI_info(item);
            }
        }
        /// <summary>
        /// Scaling always starts from the stored design values, so repeated calls do not compound.
        /// Controls without a UI_info tag, such as _dgv, which is added after saveUISize, are
        /// skipped.
        /// </summary>
        private void reloadSize()
        {
            this.Size = Public_Function.getReSize(((UI_info)this.Tag).getSize());
            foreach (Control item in Controls)
            {
                UI_info ui_tag = (UI_info)item.Tag;
                if (ui_tag == null)
                    continue;
                item.Location = Public_Function.getReLocation(ui_tag.getLocalPoint());
                item.Size = Public_Function.getReSize(ui_tag.getSize());
                
                if (item is S_TagItem)
                {
                    ((S_TagItem)item).reloadSize();
                }
            }

            // This runs only for Glucose, since the tags are null otherwise.
            if (_Carbs != null && _Insulin != null && _Exercise != null && _BedTime != null && _Fasting != null)
            {
                if (Properties.Settings.Default.LangNo != 5)
                {
                    //標籤位置
                    _Carbs.Visible = false;
                    _Insulin.Visible = false;
                    _Exercise.Visible = true;
                    _BedTime.Visible = true;
                }
                else
                {
                    //標籤位置
                    _Carbs.Visible = true;
                    _Insulin.Visible = true;
                    _Exercise.Visible = false;
                    _BedTime.Visible = false;
                    // Fasting moves into Exercise's slot, which closes the gap. The row then reads
                    // Gen, AC, PC, Fasting, Carbs and Insulin, because Carbs and Insulin sit at
                    // the two positions that follow.
                    _Fasting.Location = _Exercise.Location;
                }
            }


        }
        #endregion


    }
}
