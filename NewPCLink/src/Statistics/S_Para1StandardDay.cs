/*
 * Builds a panel that charts the saved user's IRT readings for the saved date range by time of
 * day. Beneath the chart, a three-row grid shows the count, average and standard deviation for
 * each of twelve two-hour slots. Readings are loaded once into two lists. One holds chart records
 * handed to Para1StandardDay; the other holds value, time and tag entries that processSTable
 * buckets by hour and calcuteStatistic summarises. Five toggles store their state in application
 * settings, and getIrtFilterTag turns those settings into the filter shared by chart and table.
 */
using NewMSChart;
using NewMSChart.Define;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using NewMSChart.DataDefine;
using System.Drawing;

namespace NewPCLink.Statistics
{
    /// <summary>
    /// Laid out at a design size of 1500 by 510; saveUISize records positions at that size and
    /// reloadSize scales them through General.Public_Function.
    /// </summary>
    public class S_Para1StandardDay : UserControl
    {
        /// <summary>
        /// One loaded reading kept for the table: the value already divided by ten, the time text
        /// whose first two characters give the hour, and the tag that the filter checks.
        /// </summary>
        public struct S_SDTable
        {
            public float mValue;
            public string mTime;
            public Para1TagEnum mTag;
        }

        /// <summary>
        /// Design height of each of the three grid rows, scaled by getReSizeLength before use.
        /// </summary>
        private const int _TableRowHight = 50;
        private const int _Interval = 10;

        private MPSDDayApperence _MPChartAppr;
        private Para1StandardDay _SD;
        /// <summary>
        /// Chart records handed to showChart, rebuilt on every load.
        /// </summary>
        private List<SD_Records> _DataList;
        /// <summary>
        /// After resetTableList this always holds exactly twelve slot entries, index 0 to 11.
        /// </summary>
        private List<S_MPSDTableShow> _TableList;
        /// <summary>
        /// Same readings as _DataList, in the form processSTable reads.
        /// </summary>
        private List<S_SDTable> _SDataList;
        private DataGridView _dgv;

        private S_TagItem _Ear;
        private S_TagItem _GEN;
        private S_TagItem _Child;
        private S_TagItem _Surface;
        private S_TagItem _Room;

        /// <summary>
        /// Filter read by processSTable; replaced whenever getIrtFilterTag runs, so the table
        /// follows the same settings as the chart.
        /// </summary>
        private Para1FilterTagClass mFilter;

        private PictureBox pb_Item;

        private IContainer components = null;
        public S_Para1StandardDay()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            BackColor = Color.White;

            // init must run before setUI because it creates the toggles that setUI places.
            // saveUISize runs last so it records the 1500 by 510 layout as the design size. Chart
            // and grid are added later, get no recorded info, and reloadSize skips them.
            init();
            setUI();
            saveUISize();
        }
        private void init()
        {
            mFilter = new Para1FilterTagClass();
            _TableList = new List<S_MPSDTableShow>();
            _SDataList = new List<S_SDTable>();
            // Runs after _TableList is created so the twelve slots exist before any table is
            // built.
            resetTableList();

            DoubleBuffered = true;
            _dgv = new DataGridView();

            initControls();
        }
        /// <summary>
        /// Copies the saved filter choices back onto the five toggles.
        /// </summary>
        public void setIrtTag()
        {
            _Ear.Active = Properties.Settings.Default.IRTFilter_Ear;
            _GEN.Active = Properties.Settings.Default.IRTFilter_GEN;
            _Child.Active = Properties.Settings.Default.IRTFilter_Children;
            _Surface.Active = Properties.Settings.Default.IRTFilter_Surface;
            _Room.Active = Properties.Settings.Default.IRTFilter_Room;
        }
        private void initControls()
        {
            _Ear = new S_TagItem(General.SoftwareDefined.TagItemEnum.IrtEar, true);
            _GEN = new S_TagItem(General.SoftwareDefined.TagItemEnum.IrtGEN, true);
            _Child = new S_TagItem(General.SoftwareDefined.TagItemEnum.IrtChildren, true);
            _Surface = new S_TagItem(General.SoftwareDefined.TagItemEnum.IrtSurface, true);
            _Room = new S_TagItem(General.SoftwareDefined.TagItemEnum.IrtRoom, true);

            // All five toggles share one handler, which tells them apart by the tag type it
            // receives.
            _Ear.TagChange += _Irt_TagChange;
            _GEN.TagChange += _Irt_TagChange;
            _Child.TagChange += _Irt_TagChange;
            _Surface.TagChange += _Irt_TagChange;
            _Room.TagChange += _Irt_TagChange;
        }
        /// <summary>
        /// Stores the changed toggle and refreshes chart filter and table. It calls _SD, so
        /// createSDDayChart must have run first. A tag type outside the five cases changes no
        /// setting but still refreshes both.
        /// </summary>
        private void _Irt_TagChange(General.SoftwareDefined.TagItemEnum TagType, bool isActive)
        {
            switch (TagType)
            {
                case General.SoftwareDefined.TagItemEnum.IrtEar:
                    Properties.Settings.Default.IRTFilter_Ear = isActive;
                    break;
                case General.SoftwareDefined.TagItemEnum.IrtGEN:
                    Properties.Settings.Default.IRTFilter_GEN = isActive;
                    break;
                case General.SoftwareDefined.TagItemEnum.IrtChildren:
                    Properties.Settings.Default.IRTFilter_Children = isActive;
                    break;
                case General.SoftwareDefined.TagItemEnum.IrtSurface:
                    Properties.Settings.Default.IRTFilter_Surface = isActive;
                    break;
                case General.SoftwareDefined.TagItemEnum.IrtRoom:
                    Properties.Settings.Default.IRTFilter_Room = isActive;
                    break;
            }

            // Save persists the choice between sessions; getIrtFilterTag then reads the in-memory
            // values just set.
            Properties.Settings.Default.Save();
            _SD.changeFilterTag(getIrtFilterTag());
            createSTable();
        }
        /// <summary>
        /// Rebuilds mFilter from settings and returns it, so every caller also refreshes the filter
        /// that processSTable uses.
        /// </summary>
        private Para1FilterTagClass getIrtFilterTag()
        {
            mFilter = new Para1FilterTagClass();
            mFilter.bEar = Properties.Settings.Default.IRTFilter_Ear;
            mFilter.bGEN = Properties.Settings.Default.IRTFilter_GEN;
            mFilter.bChildren = Properties.Settings.Default.IRTFilter_Children;
            mFilter.bSurface = Properties.Settings.Default.IRTFilter_Surface;
            mFilter.bRoom = Properties.Settings.Default.IRTFilter_Room;

            return mFilter;
        }
        /// <summary>
        /// Each slot gets a fresh empty list, so no values carry over from an earlier build.
        /// </summary>
        private void resetTableList()
        {
            _TableList.Clear();
            S_MPSDTableShow table;
            for (int i = 0; i < 12; i++)
            {
                table = new S_MPSDTableShow();
                table.Amount = 0;
                table.Avg = 0;
                table.SD = 0;
                table.rawData = new List<double>();
                _TableList.Add(table);
            }
        }
        private void setUI()
        {
            bool bShowSurface = Properties.Settings.Default.IsShowSurface;
            bool bShowRoom = Properties.Settings.Default.IsShowRoom;

            // Ear, GEN and Children toggles always show; Surface and Room are counted only when
            // their display settings are on.
            int iTagCount = 3;
            if (bShowSurface) iTagCount++;
            if (bShowRoom) iTagCount++;

            int iLeftSpace = 0;
            int iTop = 2;
            int iTagWidth = 105;
            int iTagInterval = 0;
            int iTotalLength = (iTagCount * iTagWidth) + (Math.Max(0, (iTagCount - 1)) * iTagInterval);
            // Centres the toggles in the 1500 design width. With five shown the row is 525 wide
            // and starts at (1500 - 525) / 2 = 487; with three it is 315 wide and starts at 592.
            int iLeft = (1500 - iTotalLength) / 2;

            DoubleBuffered = true;
            Size = new Size(1500, 510);

            int _iLeft = iLeft;

            _Ear.Location = new Point(_iLeft, iTop);
            _Ear.Visible = true;
            _iLeft += iTagWidth + iTagInterval;

            _GEN.Location = new Point(_iLeft, iTop);
            _GEN.Visible = true;
            _iLeft += iTagWidth + iTagInterval;

            _Child.Location = new Point(_iLeft, iTop);
            _Child.Visible = true;
            _iLeft += iTagWidth + iTagInterval;

            // A hidden toggle does not advance the x position, so visible ones stay side by side.
            if (bShowSurface)
            {
                _Surface.Visible = true;
                _Surface.Location = new Point(_iLeft, iTop);
                _iLeft += iTagWidth + iTagInterval;
            }
            else
            {
                _Surface.Visible = false;
            }
            if (bShowRoom)
            {
                _Room.Visible = true;
                _Room.Location = new Point(_iLeft, iTop);
            }
            else
            {
                _Room.Visible = false;
            }

            // item
            pb_Item.Location = new Point(0, 0);

            // Removing before adding leaves each toggle in Controls exactly once, however often
            // setUI runs.
            Controls.Remove(_Ear);
            Controls.Remove(_GEN);
            Controls.Remove(_Child);
            Controls.Remove(_Surface);
            Controls.Remove(_Room);
            Controls.Add(_Ear);
            Controls.Add(_GEN);
            Controls.Add(_Child);
            Controls.Add(_Surface);
            Controls.Add(_Room);

            // item
            pb_Item.Image = Properties.Resources.S_IRT_Active;
        }
        /// <summary>
        /// Renders the whole panel, chart and grid included, to a JPEG in memory. The bitmap is
        /// disposed here. The stream is returned as written, with its position after the image, so
        /// readers must seek to the start.
        /// </summary>
        public MemoryStream getAllImg()
        {
            MemoryStream ms;
            Bitmap pic = new Bitmap(Width, Height);
            DrawToBitmap(pic, new Rectangle(0, 0, pic.Width, pic.Height));
            ms = new MemoryStream();

            pic.Save(ms, ImageFormat.Jpeg);
            pic.Dispose();

            return ms;
        }
        /// <summary>
        /// Delegates to the current chart, so createSDDayChart must have run first.
        /// </summary>
        public byte[] getChartByteArray()
        {
            return _SD.getChartByteArray();
        }
        /// <summary>
        /// Rebuilds the panel from current settings: toggles are laid out, the old chart is
        /// replaced, readings are loaded and drawn, the table is filled, and everything is
        /// rescaled.
        /// </summary>
        public void createSDDayChart()
        {
            setUI();

            // The old chart is removed before the new one is created, so only one chart stays in
            // Controls.
            if (Controls.Contains(_SD))
            {
                Controls.Remove(_SD);
                _SD.Dispose();
            }
            _MPChartAppr = new MPSDDayApperence();
            _MPChartAppr.AxisFont = General.Public_Function.getReFont(new Font("Arial", 12));
            _MPChartAppr.chartWidth = General.Public_Function.getReSizeLength(1500);
            _MPChartAppr.chartHeight = General.Public_Function.getReSizeLength(Convert.ToInt16(290));
            _MPChartAppr.ChartBorderlineColor = General.SoftwareDefined.S_lineColor;
            // The TimeFormat setting is cast through a byte to HoursEnum.
            _SD = new Para1StandardDay(_MPChartAppr, getIrtFilterTag(), (HoursEnum)Convert.ToByte(Properties.Settings.Default.TimeFormat));
            _SD.setLegend(MainForm.rm.GetString("S_AboveRange"), MainForm.rm.GetString("S_InTarget"), MainForm.rm.GetString("S_BelowRange"));
            // Records must be loaded before showChart reads _DataList and createSTable reads
            // _SDataList.
            GetRecord_SD();
            _SD.showChart(_DataList);
            _SD.Location = General.Public_Function.getReLocation(new Point(0, 60));
            Controls.Add(_SD);
            // The table comes after the chart is placed because setDataGridviewUI puts the grid
            // just below the chart's location and height.
            createSTable();

            reloadSize();
        }
        /// <summary>
        /// Lays out the grid, then fills its three rows only when both bucketing and statistics
        /// succeed. On failure the previous rows stay.
        /// </summary>
        private void createSTable()
        {
            // Thirteen cells per row: a label in cell 0, then one for each two-hour slot.
            string[] dataBuffer1 = new string[13];
            string[] dataBuffer2 = new string[13];
            string[] dataBuffer3 = new string[13];
            string _unit = General.Public_Function.getIrtUnit();
            setDataGridviewUI();

            // The && skips calcuteStatistic when processSTable fails.
            if (processSTable() && calcuteStatistic())
            {
                dataBuffer1[0] = MainForm.rm.GetString("S_Readings");
                // The line break puts the unit on a second line, shown because column 0 wraps.
                dataBuffer2[0] = MainForm.rm.GetString("S_Average") + Environment.NewLine + "(" + _unit + ")";
                dataBuffer3[0] = MainForm.rm.GetString("S_SD") + Environment.NewLine + "(" + _unit + ")";
                for (int i = 0; i < _TableList.Count; i++)
                {
                    // Counts show no decimals; averages and deviations show one, so an average of
                    // 36.54 appears as 36.5.
                    dataBuffer1[i + 1] = _TableList[i].Amount.ToString("F0");
                    dataBuffer2[i + 1] = _TableList[i].Avg.ToString("F1");
                    dataBuffer3[i + 1] = _TableList[i].SD.ToString("F1");
                }
                _dgv.Rows.Clear();
                _dgv.Rows.Add(dataBuffer1);
                _dgv.Rows.Add(dataBuffer2);
                _dgv.Rows.Add(dataBuffer3);
            }
        }
        private void setDataGridviewUI()
        {
            //轉換後長度
            int _TDW = General.Public_Function.getReSizeLength(75);
            // 1410 / 14 is integer division, giving a design width of 100 per slot column. The
            // design grid width is then 12 * 100 + 102 = 1302 before scaling.
            int _CW = General.Public_Function.getReSizeLength(1410 / 14);
            int _THW = General.Public_Function.getReSizeLength(102);
            int _THH = General.Public_Function.getReSizeLength(_TableRowHight);

            DataGridViewCellStyle _Style = new DataGridViewCellStyle();
            _Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            _Style.Font = General.Public_Function.getReFont(General.SoftwareDefined.font_R_12);
            _Style.WrapMode = DataGridViewTriState.True;

            _dgv.ScrollBars = ScrollBars.None;
            _dgv.Size = new Size(_CW * 12 + _THW, _THH * 3);
            // The grid starts 75 scaled units right of the chart's left edge, directly below the
            // chart.
            _dgv.Location = new Point(_SD.Location.X + _TDW, _SD.Location.Y + _SD.Size.Height);
            _dgv.ColumnCount = 13;
            // Disabling the grid and clearing each selection keep it display-only with no
            // highlighted cell.
            _dgv.Enabled = false;
            _dgv.SelectionChanged -= _dgv_SelectionChanged;
            _dgv.SelectionChanged += _dgv_SelectionChanged;
            _dgv.RowTemplate.Height = _THH;

            for (int m = 0; m < _dgv.ColumnCount; m++)
            {
                if (m == 0)
                {
                    _dgv.Columns[m].DefaultCellStyle = _Style;
                    _dgv.Columns[m].Width = _THW;
                }
                else
                {
                    _dgv.Columns[m].Width = _CW;
                    _dgv.Columns[m].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }
                // Even columns, the label column included, are white and odd ones gray, striping
                // the slots.
                if (m % 2 == 0)
                    _dgv.Columns[m].DefaultCellStyle.BackColor = General.SoftwareDefined.color_white;
                else
                    _dgv.Columns[m].DefaultCellStyle.BackColor = General.SoftwareDefined.color_SFGray;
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
            _dgv.Font = General.Public_Function.getReFont(General.SoftwareDefined.font_R_14);
            this.Controls.Add(_dgv);
        }

        private void _dgv_SelectionChanged(object sender, EventArgs e)
        {
            _dgv.ClearSelection();
        }
        /// <summary>
        /// Loads the saved user's IRT rows between the saved query days into both lists. A null or
        /// empty result gives two empty lists and true. Any exception returns false, leaving the
        /// lists with the rows read so far.
        /// </summary>
        private bool GetRecord_SD()
        {
            bool result = false;
            _DataList = new List<SD_Records>();
            try
            {
                _DataList.Clear();
                _SDataList.Clear();

                float mValue;
                DataTable dt = MainForm._DBObj.Query_Para1Records(Properties.Settings.Default.UserNo, Para1TypeEnum.IRT, Properties.Settings.Default.QueryFromDay, Properties.Settings.Default.QueryEndDay);
                if (dt != null && dt.Rows.Count > 0)
                {
                    SD_Records mSD;
                    S_SDTable s_SD;

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        mSD = new SD_Records();
                        s_SD = new S_SDTable();
                        // The stored value is a whole number of tenths, so 365 becomes 36.5.
                        mValue = Convert.ToSingle(Convert.ToInt16(dt.Rows[i]["Para1Value"]) / 10f);
                        mSD.Time = dt.Rows[i]["mTime"].ToString();
                        // The row's type code is mapped to a tag, and the chart status comes from
                        // that tag and the value.
                        mSD.mTag = (Para1TagEnum)(byte)General.Public_Function.iConvertIrtTag(Convert.ToInt32(dt.Rows[i]["Para1Type"]));
                        mSD.Status = General.Public_Function.GetPara1TGStatus(Para1TypeEnum.IRT, mSD.mTag, mValue);

                        _DataList.Add(mSD);

                        s_SD.mValue = mValue;
                        s_SD.mTime = mSD.Time;
                        s_SD.mTag = mSD.mTag;
                        _SDataList.Add(s_SD);
                    }
                }
                result = true;
            }
            catch { return false; }
            return result;
        }
        /// <summary>
        /// Resets the slots, then adds each reading that passes the filter, converted to the unit
        /// in settings, to the slot for its hour.
        /// </summary>
        private bool processSTable()
        {
            bool bFilter, bSuccess, brlt;
            short _Hour; UnitEnum _Unit = UnitEnum.celsius; float _DataValue;
            brlt = true;

            resetTableList();
            S_MPSDTableShow table;

            for (int i = 0; i < _SDataList.Count; i++)
            {
                bFilter = false;
                // The slot is the hour halved and rounded down, taken from the first two
                // characters of the time text. A time starting 13 gives 6.5, floored to slot 6;
                // hours 0 to 23 map to slots 0 to 11.
                _Hour = Convert.ToInt16(Math.Floor(Convert.ToDecimal(_SDataList[i].mTime.Substring(0, 2)) / 2M));

                // A reading counts when the toggle for its tag is on.
                if (mFilter.bEar && _SDataList[i].mTag == Para1TagEnum.Ear) bFilter = true;
                if (mFilter.bGEN && _SDataList[i].mTag == Para1TagEnum.GEN) bFilter = true;
                if (mFilter.bChildren && _SDataList[i].mTag == Para1TagEnum.Children) bFilter = true;
                if (mFilter.bRoom && _SDataList[i].mTag == Para1TagEnum.Room) bFilter = true;
                if (mFilter.bSurface && _SDataList[i].mTag == Para1TagEnum.Surface) bFilter = true;

                if (bFilter)
                {
                    _Unit = (UnitEnum)Properties.Settings.Default.Irt_Unit;
                    // A failed conversion stops the loop and returns false, leaving slots filled
                    // only up to that reading.
                    bSuccess = NewMSChart.General.UnitConversion.Irt_MeterValueToOthers(_Unit, Convert.ToSingle(_SDataList[i].mValue), out _DataValue);
                    if (bSuccess)
                    {
                        // The entry is read, changed and stored back, so the list holds the update
                        // even if entries are copied on read.
                        table = _TableList[_Hour];
                        table.Amount++;
                        table.rawData.Add(_DataValue);
                        _TableList[_Hour] = table;
                    }
                    else
                    {
                        brlt = false;
                        break;
                    }
                }
            }

            return brlt;
        }
        /// <summary>
        /// For each slot, the average is the sum over Amount, which equals the value count because
        /// both grow together. Empty slots get 0 for average and deviation. Any exception returns
        /// false.
        /// </summary>
        private bool calcuteStatistic()
        {
            bool brlt = true;
            try
            {
                double _DataSum; S_MPSDTableShow availiableTable;
                for (int i = 0; i < _TableList.Count; i++)
                {
                    availiableTable = _TableList[i];
                    _DataSum = 0;
                    for (int j = 0; j < _TableList[i].rawData.Count; j++)
                    {
                        _DataSum += _TableList[i].rawData[j];
                    }
                    if (_TableList[i].rawData.Count == 0)
                    {
                        availiableTable.Avg = 0;
                        availiableTable.SD = 0;
                    }
                    else
                    {
                        availiableTable.Avg = Convert.ToDouble(_DataSum / availiableTable.Amount);
                        availiableTable.SD = getStandardDeviation_New(_TableList[i].rawData);
                    }
                    _TableList[i] = availiableTable;
                }
            }
            catch (Exception)
            {
                brlt = false;
            }
            return brlt;
        }
        /// <summary>
        /// Population deviation computed as the square root of the mean of squares minus the
        /// squared mean. One value gives 0; Average throws on an empty list.
        /// </summary>
        private double getStandardDeviation(List<double> doubleList)
        {
            double average = doubleList.Average();

            double sumOfDerivation = 0;

            double meanD2 = 0;

            double stdDev = 0;

            if (doubleList.Count > 1)
            {
                foreach (double value in doubleList)
                {
                    sumOfDerivation += (value) * (value);
                }
                meanD2 = sumOfDerivation / doubleList.Count;
                stdDev = Math.Sqrt(meanD2 - average * average);
            }
            return stdDev;
        }
        /// <summary>
        /// Population deviation: squared distances to the mean are summed and divided by the count,
        /// not count minus one. For 36.0 and 37.0, the mean is 36.5, each square is 0.25, and 0.5 /
        /// 2 = 0.25 gives 0.5. One value gives 0; the list must not be empty, since Average throws.
        /// </summary>
        private double getStandardDeviation_New(List<double> doubleList)
        {
            double average = doubleList.Average();
            double d2Sum = 0;          
            double stdDev = 0;
            if (doubleList.Count > 1)
            {
                foreach (double value in doubleList)
                {
                  
                    double E2 = 0;
                    E2 = value - average;
                    d2Sum += Math.Pow(E2, 2);
                }
             
                stdDev = Math.Sqrt(d2Sum / doubleList.Count);
            }
            return stdDev;
        }

        /// <summary>
        /// Stores the design location and size of the panel and each current child in its Tag for
        /// reloadSize. Picture boxes are set to stretch so their images follow scaled sizes.
        /// </summary>
        private void saveUISize()
        {
            Tag = new General.UI_info(this);
            foreach (Control mControl in Controls)
            {
                if (mControl is PictureBox)
                {
                    ((PictureBox)mControl).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)mControl).BackgroundImageLayout = ImageLayout.Stretch;
                }
                mControl.Tag = new General.UI_info(mControl);
            }
        }
        /// <summary>
        /// Scales the panel and every child with recorded info from its design values; children
        /// whose Tag is null keep their current bounds. Toggles also rescale their own contents.
        /// </summary>
        private void reloadSize()
        {
            Size = General.Public_Function.getReSize(((General.UI_info)Tag).getSize());
            foreach (Control mControl in Controls)
            {
                General.UI_info info = (General.UI_info)mControl.Tag;
                if (info == null)
                    continue;
                mControl.Location = General.Public_Function.getReLocation(info.getLocalPoint());
                mControl.Size = General.Public_Function.getReSize(info.getSize());

                if (mControl is S_TagItem)
                {
                    ((S_TagItem)mControl).reloadSize();
                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code 
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pb_Item = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Item)).BeginInit();
            this.SuspendLayout();
            // 
            // pb_Item
            // 
            this.pb_Item.Location = new System.Drawing.Point(25, 50);
            this.pb_Item.Name = "pb_Item";
            this.pb_Item.Size = new System.Drawing.Size(101, 51);
            this.pb_Item.TabIndex = 6;
            this.pb_Item.TabStop = false;
            // 
            // S_Para1StandardDay
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pb_Item);
            this.Name = "S_Para1StandardDay";
            ((System.ComponentModel.ISupportInitialize)(this.pb_Item)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
