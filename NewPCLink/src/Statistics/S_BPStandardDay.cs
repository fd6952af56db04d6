/*
 * Builds a one-day blood pressure report panel: a chart of readings marked against target, with a
 * statistics grid under it. createSDDayChart is the entry point and runs in a fixed order.
 * GetRecord_SD reads the configured user and date range into two parallel lists. The chart draws
 * _DataList. processSTable sorts _SDataList into six four-hour buckets in _TableList,
 * calcuteStatistic turns the buckets into averages and standard deviations, and createSTable
 * writes them to the grid. The constructor records the designed geometry in control Tags so that
 * reloadSize can rescale it later, and getAllImg renders the finished panel as a JPEG.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using NewMSChart.DataDefine;
using NewMSChart.Define;
using NewPCLink.General;

namespace NewPCLink.Statistics
{
    public class S_BPStandardDay : UserControl
    {
        /// <summary>
        /// Unscaled height of one grid row; the grid is exactly three rows high, so it has no
        /// scroll bars.
        /// </summary>
        private const int _TableRowHight = 65;

        private MPSDDayApperence _MPChartAppr;
        private NewMSChart.BPStandardDay _BPSD;
        private List<NewMSChart.DataDefine.BP_SD_Records> _DataList;

        /// <summary>
        /// Always six entries after resetTableList; index is hour / 4, so index 0 covers
        /// 00:00–03:59 and index 5 covers 20:00–23:59.
        /// </summary>
        private List<S_BPSDTableShow> _TableList;
        /// <summary>
        /// Raw readings from the last query, in query order; processSTable reads them by hour.
        /// </summary>
        private List<S_BPSDTable> _SDataList;
        private DataGridView _dgv;

        private PictureBox pb_Item;
        private IContainer components = null;

        public struct S_BPSDTable
        {
            public int SBP;
            public int DBP;
            public int HR;
            public string Time;
        }

        /// <summary>
        /// A value type holding reference-type lists, so a copy shares the same lists; changes to
        /// Amount or the statistics only stick once the copy is stored back into _TableList.
        /// </summary>
        public struct S_BPSDTableShow
        {
            public int Amount;
            public float SBP_Avg;
            public float SBP_SD;
            public List<float> SBP_rawData;
            public float DBP_Avg;
            public float DBP_SD;
            public List<float> DBP_rawData;
            public float HR_Avg;
            public float HR_SD;
            public List<float> HR_rawData;
        }


        /// <summary>
        /// InitializeComponent must run first because setUI uses pb_Item. saveUISize runs last so
        /// the recorded sizes are the 1500x510 set by setUI. The chart and grid do not exist yet,
        /// so they get no recorded size.
        /// </summary>
        public S_BPStandardDay()
        {
            InitializeComponent();
            this.BackColor = Color.White;
            init();
            setUI();
            saveUISize();
        }

        private void init()
        {
            _TableList = new List<S_BPSDTableShow>();
            _SDataList = new List<S_BPSDTable>();
            // Fills the six buckets so later code can index _TableList by period without a bounds
            // check.
            resetTableList();
            this.DoubleBuffered = true;
            // One grid instance is reused; each chart build restyles it and places it again.
            _dgv = new DataGridView();
        }

        /// <summary>
        /// Gives every bucket new empty lists, so each rebuild starts without readings from an
        /// earlier run.
        /// </summary>
        private void resetTableList()
        {
            _TableList.Clear();
            S_BPSDTableShow oneData;
            for (int i = 0; i < 6; i++)
            {
                oneData = new S_BPSDTableShow();
                oneData.Amount = 0;
                oneData.SBP_Avg = 0;
                oneData.SBP_SD = 0;
                oneData.SBP_rawData = new List<float>();

                oneData.DBP_Avg = 0;
                oneData.DBP_SD = 0;
                oneData.DBP_rawData = new List<float>();

                oneData.HR_Avg = 0;
                oneData.HR_SD = 0;
                oneData.HR_rawData = new List<float>();
                _TableList.Add(oneData);
            }
        }

        /// <summary>
        /// Also runs on every rebuild, putting the panel back to its design size before reloadSize
        /// scales it.
        /// </summary>
        private void setUI()
        {
            this.DoubleBuffered = true;

            this.Size = new Size(1500, 510);

            pb_Item.Location = new Point(0, 0);
            pb_Item.Image = NewPCLink.Properties.Resources.S_BP_Active;
        }

        /// <summary>
        /// Captures the panel at its current size. The caller owns the returned stream, and its
        /// position is left at the end after Save.
        /// </summary>
        public System.IO.MemoryStream getAllImg()
        {
            Bitmap objBitmap = new Bitmap(this.Width, this.Height);
            this.DrawToBitmap(objBitmap, new Rectangle(0, 0, objBitmap.Width, objBitmap.Height));

            System.IO.MemoryStream jpgOut = new System.IO.MemoryStream();
            objBitmap.Save(jpgOut, ImageFormat.Jpeg);
            objBitmap.Dispose();
            return jpgOut;
        }

        public byte[] getChartByteArray()
        {
            // Works only after createSDDayChart has created _BPSD.
            return _BPSD.getChartByteArray();
        }

        public void createSDDayChart()
        {
            setUI();

            // Removing the old chart first keeps repeated builds from stacking charts on the
            // panel.
            if (this.Controls.Contains(_BPSD))
            {
                this.Controls.Remove(_BPSD);
                _BPSD.Dispose();
            }

            _MPChartAppr = new MPSDDayApperence();
            _MPChartAppr.AxisFont = Public_Function.getReFont(new Font("Arial", 12));
            _MPChartAppr.chartWidth = Public_Function.getReSizeLength(1500);
            _MPChartAppr.chartHeight = Public_Function.getReSizeLength(Convert.ToInt16(SoftwareDefined.MSChartHeight));
            _MPChartAppr.ChartBorderlineColor = SoftwareDefined.S_lineColor;

            // The stored time-format setting is cast through a byte into the chart's hour-format
            // enum.
            _BPSD = new NewMSChart.BPStandardDay(_MPChartAppr,(NewMSChart.Define.HoursEnum)Convert.ToByte( Properties.Settings.Default.TimeFormat));
            _BPSD.setLegend(MainForm.rm.GetString("S_AboveRange"), MainForm.rm.GetString("S_InTarget"), MainForm.rm.GetString("S_BelowRange"),
                        MainForm.rm.GetString("S_SBP_C"), MainForm.rm.GetString("S_DBP_C"), MainForm.rm.GetString("S_HR"));

            // Fills _DataList for the chart and _SDataList for the grid from one query.
            GetRecord_SD();
            _BPSD.showChart(_DataList);
            // The 60-pixel offset places the chart below the header image at the top.
            _BPSD.Location = Public_Function.getReLocation(new Point(0, 60));
            this.Controls.Add(_BPSD);

            // Must follow placing the chart, because the grid is positioned from the chart's
            // location and height.
            createSTable();

            reloadSize();
        }

        /// <summary>
        /// Three rows by seven columns: a label column, then one column per four-hour period.
        /// </summary>
        private void createSTable()
        {
            string[] row0 = new string[7];
            string[] row1 = new string[7];
            string[] row2 = new string[7];

            string phaseUnit = Public_Function.getBPUnit();
            string unitHR = MainForm.rm.GetString("S_Unit_HR");

            setDataGridviewUI();

            // Short-circuit: statistics run only if bucketing succeeded. If either step fails, the
            // grid keeps the rows from the previous build.
            if (processSTable() == true && calcuteStatistic() == true)
            {
                row0[0] = MainForm.rm.GetString("S_Readings");
                row1[0] = MainForm.rm.GetString("S_Average") + Environment.NewLine + MainForm.rm.GetString("S_SBP_C") + "/" + MainForm.rm.GetString("S_DBP_C") + "/" + MainForm.rm.GetString("H_PR") + Environment.NewLine + "(" + phaseUnit + "/" + phaseUnit + "/" + unitHR + ")";
                row2[0] = MainForm.rm.GetString("S_SD") + Environment.NewLine + MainForm.rm.GetString("S_SBP_C") + "/" + MainForm.rm.GetString("S_DBP_C") + "/" + MainForm.rm.GetString("H_PR") + Environment.NewLine + "(" + phaseUnit + "/" + phaseUnit + "/" + unitHR + ")";

                for (int i = 0; i < _TableList.Count; i++)
                {
                    // Counts print with no decimals; averages and deviations print with one
                    // decimal, joined as systolic / diastolic / pulse.
                    row0[1 + i] = _TableList[i].Amount.ToString("F0");
                    row1[1 + i] = _TableList[i].SBP_Avg.ToString("F1") + " / " + _TableList[i].DBP_Avg.ToString("F1") + " / " + _TableList[i].HR_Avg.ToString("F1");
                    row2[1 + i] = _TableList[i].SBP_SD.ToString("F1") + " / " + _TableList[i].DBP_SD.ToString("F1") + " / " + _TableList[i].HR_SD.ToString("F1");
                }

                // Clearing first keeps a rebuild from adding rows under the old ones.
                _dgv.Rows.Clear();
                _dgv.Rows.Add(row0);
                _dgv.Rows.Add(row1);
                _dgv.Rows.Add(row2);
            }
        }

        private void setDataGridviewUI()
        {
            // Unscaled, the 110 offset lines the grid up under the chart's plot area.
            int locationX = Public_Function.getReSizeLength(110);
            // 1410 / 8 uses integer division and gives 176. So the unscaled grid is 6 × 176 + 180
            // = 1236 wide and 3 × 65 = 195 high.
            int rt_width = Public_Function.getReSizeLength(Convert.ToInt32(1410) / 8);
            int lt_width = Public_Function.getReSizeLength(180);
            int t_height = Public_Function.getReSizeLength(_TableRowHight);

            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.Font = Public_Function.getReFont(SoftwareDefined.font_R_12);
            headerCellStyle.WrapMode = DataGridViewTriState.True;

            _dgv.ScrollBars = ScrollBars.None;
            _dgv.Size = new Size(rt_width * 6 + lt_width, t_height * 3);
            // Placed 110 pixels right of the chart's left edge and directly below its bottom edge.
            _dgv.Location = new Point(_BPSD.Location.X + locationX, _BPSD.Location.Y + _BPSD.Size.Height);
            _dgv.ColumnCount = 7;
            // Disabled so the table is display-only and cannot be edited or scrolled.
            _dgv.Enabled = false;
            _dgv.SelectionChanged -= new EventHandler(_dgv_SelectionChanged);
            _dgv.SelectionChanged += new EventHandler(_dgv_SelectionChanged); 
            _dgv.RowTemplate.Height = t_height;

            for (int i = 0; i < _dgv.ColumnCount; i++)
            {
                if (i == 0)
                {
                    _dgv.Columns[i].DefaultCellStyle = headerCellStyle;
                    _dgv.Columns[i].Width = lt_width;
                }
                else
                {
                    _dgv.Columns[i].Width = rt_width;
                    _dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }

                // Colours alternate by column: the label column and periods 2, 4 and 6 are white,
                // the other periods gray.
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
        /// Clears any selection at once, so no highlighted cell shows in the report or in its saved
        /// image.
        /// </summary>
        private void _dgv_SelectionChanged(object sender, EventArgs e)
        {
            _dgv.ClearSelection();           
        }

        /// <summary>
        /// Returns true even when the query gives no rows; the lists are then empty and the chart
        /// and table show nothing.
        /// </summary>
        private bool GetRecord_SD()
        {
            bool returnFlag = false;
            _DataList = new List<BP_SD_Records>();
            try
            {
                _DataList.Clear();
                _SDataList.Clear();

                int SBP, DBP, HR;
                // Para1Value, Para2Value and Para3Value are read as systolic, diastolic and pulse,
                // and mTime as the reading time.
                DataTable QueryResult = MainForm._DBObj.Query_BPRecords(Properties.Settings.Default.UserNo, Properties.Settings.Default.QueryFromDay, Properties.Settings.Default.QueryEndDay);
                if (QueryResult != null && QueryResult.Rows.Count > 0)
                {
                    BP_SD_Records oneRecord;
                    S_BPSDTable oneSData;
                    for (int i = 0; i < QueryResult.Rows.Count; i++)
                    {
                        oneRecord = new BP_SD_Records();
                        oneSData = new S_BPSDTable();

                        SBP = Convert.ToInt32(QueryResult.Rows[i]["Para1Value"]);
                        DBP = Convert.ToInt32(QueryResult.Rows[i]["Para2Value"]);
                        HR = Convert.ToInt32(QueryResult.Rows[i]["Para3Value"]);

                        oneRecord.Time = QueryResult.Rows[i]["mTime"].ToString();
                        // Each value is judged against its own target, which gives the chart's
                        // above, in or below marking.
                        oneRecord.SBPStatus = Public_Function.GetBPTGStatus(BPParaTypeEnum.SBP, SBP);
                        oneRecord.DBPStatus = Public_Function.GetBPTGStatus(BPParaTypeEnum.DBP, DBP);
                        oneRecord.HRStatus = Public_Function.GetBPTGStatus(BPParaTypeEnum.HR, HR);
                        _DataList.Add(oneRecord);

                        oneSData.SBP = SBP;
                        oneSData.DBP = DBP;
                        oneSData.HR = HR;
                        // The same time string is kept for the table so processSTable can bucket
                        // it by hour.
                        oneSData.Time = oneRecord.Time;
                        _SDataList.Add(oneSData);
                    }
                }
                returnFlag = true;
            }
            catch
            {
                // Any conversion or query error, such as a non-numeric value, ends the read with
                // false; lists may then hold only the rows read so far.
                return false;
            }

            return returnFlag;
        }

        /// <summary>
        /// Returns false if any reading fails unit conversion. Example: time "13:45" gives 13 / 4 =
        /// 3.25, floored to bucket 3 (12:00–15:59).
        /// </summary>
        private bool processSTable()
        {
            bool returnFlag, tempFlag;
            List<bool> tempF = new List<bool>();
            short sampleType;

            UnitEnum b;
            returnFlag = true;
            resetTableList();
            S_BPSDTableShow oneData;

            float tempSBP, tempDBP, tempHR;
            for (int i = 0; i < _SDataList.Count; i++)
            {
                // Requires Time to start with a two-digit hour from 00 to 23; any other prefix
                // throws or gives an index outside the six buckets.
                sampleType = Convert.ToInt16(Math.Floor(Convert.ToDecimal(_SDataList[i].Time.Substring(0, 2)) / 4));
                // Systolic and diastolic are converted to the user's chosen pressure unit, while
                // pulse always uses the pulse-rate unit.
                b = (UnitEnum)Properties.Settings.Default.BP_Unit;

                tempFlag = true;
                tempF.Clear();
                tempF.Add(NewMSChart.General.UnitConversion.BP_MeterValueToOthers(BPParaTypeEnum.SBP, b, Convert.ToSingle(_SDataList[i].SBP), out tempSBP));
                tempF.Add(NewMSChart.General.UnitConversion.BP_MeterValueToOthers(BPParaTypeEnum.DBP, b, Convert.ToSingle(_SDataList[i].DBP), out tempDBP));
                tempF.Add(NewMSChart.General.UnitConversion.BP_MeterValueToOthers(BPParaTypeEnum.HR, UnitEnum.bpm, Convert.ToSingle(_SDataList[i].HR), out tempHR));

                // A reading counts only if all three of its conversions succeeded.
                for (int j = 0; j < tempF.Count; j++)
                    tempFlag = tempFlag && tempF[j];

                if (tempFlag)
                {
                    oneData = new S_BPSDTableShow();
                    // Works on a copy of the bucket; the lists are shared, but the new Amount must
                    // be written back below.
                    oneData = _TableList[sampleType];
                    oneData.Amount += 1;
                    oneData.SBP_rawData.Add(tempSBP);
                    oneData.DBP_rawData.Add(tempDBP);
                    oneData.HR_rawData.Add(tempHR);
                    _TableList[sampleType] = oneData;
                }
                else
                {
                    // Stops at the first failed conversion, so buckets hold only the readings
                    // before it.
                    returnFlag = false;
                    break;
                }
            }

            return returnFlag;
        }

        /// <summary>
        /// Sums are kept as double. Example: systolic 120, 130 and 140 give average 130 and
        /// deviation sqrt(200 / 3) ≈ 8.165, shown as "8.2".
        /// </summary>
        private bool calcuteStatistic()
        {
            bool returnFlag = true;
            try
            {
                double tempSBP, tempDBP, tempHR;

                S_BPSDTableShow oneData;
                for (int i = 0; i < _TableList.Count; i++)
                {
                    oneData = _TableList[i];
                    tempSBP = 0;
                    tempDBP = 0;
                    tempHR = 0;
                    for (int j = 0; j < _TableList[i].SBP_rawData.Count; j++)
                    {
                        tempSBP += _TableList[i].SBP_rawData[j];
                        tempDBP += _TableList[i].DBP_rawData[j];
                        tempHR += _TableList[i].HR_rawData[j];
                    }

                    // An empty period shows zeros. This also keeps getStandardDeviation_New from
                    // calling Average on an empty list, which throws.
                    if (_TableList[i].SBP_rawData.Count == 0)
                    {
                        oneData.SBP_Avg = 0;
                        oneData.SBP_SD = 0;
                        oneData.DBP_Avg = 0;
                        oneData.DBP_SD = 0;
                        oneData.HR_Avg = 0;
                        oneData.HR_SD = 0;
                    }
                    else
                    {
                        // Amount equals the raw list length, because processSTable adds to both
                        // together.
                        oneData.SBP_Avg = Convert.ToSingle(tempSBP / oneData.Amount);
                        oneData.SBP_SD = getStandardDeviation_New(_TableList[i].SBP_rawData);
                        oneData.DBP_Avg = Convert.ToSingle(tempDBP / oneData.Amount);
                        oneData.DBP_SD = getStandardDeviation_New(_TableList[i].DBP_rawData);
                        oneData.HR_Avg = Convert.ToSingle(tempHR / oneData.Amount);
                        oneData.HR_SD = getStandardDeviation_New(_TableList[i].HR_rawData);
                    }
                    _TableList[i] = oneData;
                }
            }
            catch (Exception)
            {
                returnFlag = false;
            }

            return returnFlag;
        }

        /// <summary>
        /// Population standard deviation: squared differences are divided by the count, not count
        /// minus one. A single reading gives 0.
        /// </summary>
        private float getStandardDeviation_New(List<float> doubleList)
        {
            float Avg = doubleList.Average();
            float d = 0.0f;
            float r = 0.0f;
            if (doubleList.Count > 1)
            {
                foreach (float item in doubleList)
                {
                    d += Convert.ToSingle(Math.Pow((item - Avg), 2.0));
                }

                r = Convert.ToSingle(Math.Sqrt(Convert.ToDouble(d / doubleList.Count)));
            }
            return r;
        }

        /// <summary>
        /// Stores the unscaled bounds of the panel and of each child present now, which is only
        /// pb_Item at construction.
        /// </summary>
        private void saveUISize()
        {
            this.Tag = new UI_info(this);
            foreach (Control c in this.Controls)
            {
                // Stretching lets the header image follow the size set by reloadSize.
                if (c is PictureBox)
                {
                    ((PictureBox)(c)).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)(c)).BackgroundImageLayout = ImageLayout.Stretch;
                }

                c.Tag = new UI_info(c);
            }
        }

        /// <summary>
        /// Controls with no stored bounds, which means the chart and grid added after construction,
        /// are skipped and keep their own placement.
        /// </summary>
        private void reloadSize()
        {
            this.Size = Public_Function.getReSize(((UI_info)this.Tag).getSize());
            foreach (Control c in this.Controls)
            {
                UI_info tempUI = (UI_info)c.Tag;
                if (tempUI == null)
                {
                }
                else
                {
                    c.Location = Public_Function.getReLocation(tempUI.getLocalPoint());

                    c.Size = Public_Function.getReSize(tempUI.getSize());

                    // An S_TagItem also rescales its own children.
                    if (c is S_TagItem)
                    {
                        ((S_TagItem)(c)).reloadSize();
                    }
                }
            }
        }

        /// <summary>
        /// Disposes designer components along with the control.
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
        /// Designer layout; setUI later moves pb_Item to the top-left corner and gives it its
        /// image.
        /// </summary>
        private void InitializeComponent()
        {
            this.pb_Item = new PictureBox();
            ((ISupportInitialize)(this.pb_Item)).BeginInit();
            this.SuspendLayout();
            // 
            // pb_Item
            // 
            this.pb_Item.Location = new Point(25, 50);
            this.pb_Item.Name = "pb_Item";
            this.pb_Item.Size = new Size(101, 51);
            this.pb_Item.TabIndex = 7;
            this.pb_Item.TabStop = false;
            // 
            // S_BPStandardDay
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.pb_Item);
            this.Name = "S_BPStandardDay";
            ((ISupportInitialize)(this.pb_Item)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
