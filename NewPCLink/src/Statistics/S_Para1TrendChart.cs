/*
 * Builds the temperature (IRT) trend chart for the current user. It reads the date period, range
 * and unit from application settings, turns the profile's Ear, GEN and Children targets into
 * target entries, loads the readings (stored in tenths of a degree Celsius) and hands them to a
 * Para1TrendChart placed under the title icon. Five toggles above the chart filter the readings by
 * measuring site; their state is kept in the IRTFilter_* settings shared with the standard day.
 * createChart builds or rebuilds the chart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NewMSChart;
using NewMSChart.Define;
using NewMSChart.DataDefine;
using NewPCLink.General;
using NewPCLink.Properties;

namespace NewPCLink.Statistics
{
    /// <summary>
    /// Each child's design position and size are kept in its Tag as a UI_info. saveUISize records
    /// them once, at the 1500 by 510 design size, and reloadSize rescales from them after every
    /// createChart. The chart gets no UI_info here, so createChart scales its location itself.
    /// </summary>
    public class S_Para1TrendChart : UserControl
    {
        /// <summary>
        /// The parameter this view draws; it goes to the chart, the axis title, every target entry,
        /// the status judgement and the database query.
        /// </summary>
        private Para1TypeEnum _Para1;
        private DatePeriedEnum _DatePeriod;
        private DateTime _FromDate;
        private DateTime _EndDate;
        private BGTrendApperance _ChartAppr;
        /// <summary>
        /// Null until the first createChart; each later call drops the old chart from Controls and
        /// replaces it with a new one.
        /// </summary>
        private Para1TrendChart _Para1Chart;
        /// <summary>
        /// Reused between loads: GetPara1Records clears it first, and after a failed load it may
        /// still hold the rows read before the failure.
        /// </summary>
        private List<Paras1Records> _Para1List;
        private List<Para1TargetRangeStructure> _TGList;
        private List<Para1TitleStructure> _TitleList = new List<Para1TitleStructure>();

        /// <summary>
        /// Site toggles, created in initControls and placed by setUI; their Active state is set
        /// from the IRTFilter settings only by setIrtTag.
        /// </summary>
        private S_TagItem _Ear;
        private S_TagItem _GEN;
        private S_TagItem _Child;
        private S_TagItem _Surface;
        private S_TagItem _Room;

        private PictureBox pb_Item;
        private IContainer components = null;

        /// <summary>
        /// The order matters: InitializeComponent creates pb_Item and initControls creates the
        /// toggles before setUI positions and adds them. saveUISize runs last, so it records the
        /// icon and all five toggles at their design places. No chart exists until createChart is
        /// called.
        /// </summary>
        public S_Para1TrendChart(Para1TypeEnum mPara)
        {
            InitializeComponent();
            _Para1 = mPara;
            getNowDateRange();
            initControls();
            setUI();
            setContent();
            saveUISize();
        }

        /// <summary>
        /// Copies the saved filter choices back onto the five toggles.
        /// </summary>
        public void setIrtTag()
        {
            _Ear.Active = Settings.Default.IRTFilter_Ear;
            _GEN.Active = Settings.Default.IRTFilter_GEN;
            _Child.Active = Settings.Default.IRTFilter_Children;
            _Surface.Active = Settings.Default.IRTFilter_Surface;
            _Room.Active = Settings.Default.IRTFilter_Room;
        }

        /// <summary>
        /// Draws the whole control at its current size into a bitmap and returns it as JPEG data in
        /// a new MemoryStream that the caller owns; the stream's position is left after the written
        /// data, so the caller must seek back before reading.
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
        /// setUI first puts the toggles and the control size back to the design layout, then the
        /// old chart is dropped and range, targets and title are reloaded. The new chart is added
        /// only when the readings load without an exception; otherwise just the icon and toggles
        /// show. reloadSize last rescales every child that has a UI_info.
        /// </summary>
        public void createChart()
        {
            setUI();
            if (Controls.Contains(_Para1Chart)) Controls.Remove(_Para1Chart);
            getNowDateRange();
            setTargetRange();
            setContent();

            _ChartAppr = new BGTrendApperance();
            // The chart is 1500 by 450 design units inside a 1500 by 510 control; placed at y 60,
            // it leaves the 60-unit strip above for the toggles (60 + 450 = 510).
            _ChartAppr.chartWidth = Public_Function.getReSizeLength(1500);
            _ChartAppr.chartHeight = Public_Function.getReSizeLength(450);
            Size = Public_Function.getReSize(new Size(1500, 510));
            _ChartAppr.AxisFont = Public_Function.getReFont(new Font("Arial", 12));
            _ChartAppr.ChartBorderlineColor = SoftwareDefined.S_lineColor;
            _ChartAppr.DateTimeFormat = Public_Function.getDateFormat();
            _ChartAppr.HourType = (HoursEnum)Convert.ToByte(Settings.Default.TimeFormat);

            _Para1Chart = new Para1TrendChart(_ChartAppr, _Para1, (UnitEnum)Settings.Default.Irt_Unit, Public_Function.getIrtUnit(), false);
            _Para1Chart.Location = new Point(0, 60);
            _Para1Chart.SetTarget(_TGList);
            _Para1Chart.setAxisYTitle(_TitleList);
            _Para1Chart.setDatePeriod(_DatePeriod, _FromDate, _EndDate);
            // The filter handed over with the data is read from the settings, not from the
            // toggles.
            if (GetPara1Records())
            {
                _Para1Chart.setData(_Para1List, getIrtFilterTag());
                Controls.Add(_Para1Chart);
                // The chart was given the design location (0, 60) above; reloadSize skips children
                // without a UI_info, so it is scaled here instead.
                _Para1Chart.Location = Public_Function.getReLocation(_Para1Chart.Location);
            }
            reloadSize();
        }

        private void getNowDateRange()
        {
            _DatePeriod = (DatePeriedEnum)Settings.Default.DatePeriod;
            _FromDate = Settings.Default.QueryFromDay;
            _EndDate = Settings.Default.QueryEndDay;
        }

        private void initControls()
        {
            DoubleBuffered = true;
            _Para1List = new List<Paras1Records>();
            // All five TagChange events share one handler, which tells the toggles apart by the
            // tag type passed with the event.
            _Ear = new S_TagItem(SoftwareDefined.TagItemEnum.IrtEar, true);
            _GEN = new S_TagItem(SoftwareDefined.TagItemEnum.IrtGEN, true);
            _Child = new S_TagItem(SoftwareDefined.TagItemEnum.IrtChildren, true);
            _Surface = new S_TagItem(SoftwareDefined.TagItemEnum.IrtSurface, true);
            _Room = new S_TagItem(SoftwareDefined.TagItemEnum.IrtRoom, true);
            _Ear.TagChange += _Irt_TagChange;
            _GEN.TagChange += _Irt_TagChange;
            _Child.TagChange += _Irt_TagChange;
            _Surface.TagChange += _Irt_TagChange;
            _Room.TagChange += _Irt_TagChange;
        }

        /// <summary>
        /// Stores the new state in the matching IRTFilter setting and saves at once, then hands the
        /// chart the whole filter rebuilt from settings. The chart refilters without a new database
        /// query.
        /// </summary>
        private void _Irt_TagChange(SoftwareDefined.TagItemEnum TagType, bool isActive)
        {
            switch (TagType)
            {
                case SoftwareDefined.TagItemEnum.IrtEar:
                    Settings.Default.IRTFilter_Ear = isActive; break;
                case SoftwareDefined.TagItemEnum.IrtGEN:
                    Settings.Default.IRTFilter_GEN = isActive; break;
                case SoftwareDefined.TagItemEnum.IrtChildren:
                    Settings.Default.IRTFilter_Children = isActive; break;
                case SoftwareDefined.TagItemEnum.IrtSurface:
                    Settings.Default.IRTFilter_Surface = isActive; break;
                case SoftwareDefined.TagItemEnum.IrtRoom:
                    Settings.Default.IRTFilter_Room = isActive; break;
            }
            Settings.Default.Save();
            _Para1Chart.changeFilterTag(getIrtFilterTag());
        }

        /// <summary>
        /// Settings are the one source of the filter, so these five flags match what was last
        /// saved, whatever the toggles show.
        /// </summary>
        private Para1FilterTagClass getIrtFilterTag()
        {
            Para1FilterTagClass mFilter = new Para1FilterTagClass();
            mFilter.bEar = Settings.Default.IRTFilter_Ear;
            mFilter.bGEN = Settings.Default.IRTFilter_GEN;
            mFilter.bChildren = Settings.Default.IRTFilter_Children;
            mFilter.bSurface = Settings.Default.IRTFilter_Surface;
            mFilter.bRoom = Settings.Default.IRTFilter_Room;
            return mFilter;
        }

        /// <summary>
        /// Places the toggles centred in the 1500 design width; Surface and Room show only when
        /// their display settings are on, and a hidden toggle takes no place.
        /// </summary>
        private void setUI()
        {
            int w = 105, y = 2;
            List<S_TagItem> shown = new List<S_TagItem> { _Ear, _GEN, _Child };
            _Surface.Visible = Settings.Default.IsShowSurface;
            _Room.Visible = Settings.Default.IsShowRoom;
            if (_Surface.Visible) shown.Add(_Surface);
            if (_Room.Visible) shown.Add(_Room);
            // Centres the row: with all five shown, x starts at (1500 - 525) / 2 = 487 and the
            // toggles sit at 487, 592, 697, 802 and 907. With three shown, (1500 - 315) / 2 = 592
            // by integer division.
            int x = (1500 - shown.Count * w) / 2;
            DoubleBuffered = true;
            Size = new Size(1500, 510);
            foreach (S_TagItem tag in shown)
            {
                tag.Location = new Point(x, y);
                x += w;
            }
            // Moves the icon from its designer position (25, 50) to the top-left corner.
            pb_Item.Location = new Point(0, 0);
            // Each toggle is removed and added again, hidden ones included; on the constructor's
            // call this is what puts them on the control before saveUISize records them.
            foreach (S_TagItem tag in new S_TagItem[] { _Ear, _GEN, _Child, _Surface, _Room })
            {
                Controls.Remove(tag);
                Controls.Add(tag);
            }
        }

        /// <summary>
        /// Builds the single axis title from the localised label, with the unit in parentheses on a
        /// second line; the list is cleared first, so repeated calls leave one entry.
        /// </summary>
        private void setContent()
        {
            Para1TitleStructure mTitle = new Para1TitleStructure();
            mTitle.Para = _Para1;
            mTitle.Title = MainForm.rm.GetString("S_IRT") + Environment.NewLine + "(" + Public_Function.getIrtUnit() + ")";
            _TitleList.Clear();
            _TitleList.Add(mTitle);
            pb_Item.Image = Resources.S_IRT_Active;
        }

        /// <summary>
        /// One entry per site that has a target in the profile, in the display unit: the _1 fields
        /// hold the Fahrenheit targets.
        /// </summary>
        private void setTargetRange()
        {
            // Fahrenheit is the only unit that switches to the _1 fields; any other Irt_Unit value
            // uses the plain ones.
            bool bF = (UnitEnum)Settings.Default.Irt_Unit == UnitEnum.fahrenheit;
            stUserProfile p = MainForm._User_Profile;
            _TGList = new List<Para1TargetRangeStructure>();
            addTarget(Para1TagEnum.Ear, bF ? p.TG_IRT_Ear_Lo_1 : p.TG_IRT_Ear_Lo, bF ? p.TG_IRT_Ear_Hi_1 : p.TG_IRT_Ear_Hi);
            addTarget(Para1TagEnum.GEN, bF ? p.TG_IRT_GEN_Lo_1 : p.TG_IRT_GEN_Lo, bF ? p.TG_IRT_GEN_Hi_1 : p.TG_IRT_GEN_Hi);
            addTarget(Para1TagEnum.Children, bF ? p.TG_IRT_Child_Lo_1 : p.TG_IRT_Child_Lo, bF ? p.TG_IRT_Child_Hi_1 : p.TG_IRT_Child_Hi);
        }

        /// <summary>
        /// The bounds go through Convert.ToDecimal, which accepts any numeric field type and turns
        /// a null field into 0.
        /// </summary>
        private void addTarget(Para1TagEnum mTag, object lo, object hi)
        {
            Para1TargetRangeStructure tg = new Para1TargetRangeStructure();
            tg.Para = _Para1;
            tg.Tag = mTag;
            tg.Lo = Convert.ToDecimal(lo);
            tg.Hi = Convert.ToDecimal(hi);
            _TGList.Add(tg);
        }

        /// <summary>
        /// A null or empty result counts as success; only an exception returns false.
        /// </summary>
        private bool GetPara1Records()
        {
            _Para1List.Clear();
            try
            {
                // Reads the current user's rows for this parameter between the two query dates; a
                // row that fails in toRecord aborts the whole load.
                DataTable dt = MainForm._DBObj.Query_Para1Records(Settings.Default.UserNo, _Para1, _FromDate, _EndDate);
                if (dt != null)
                    foreach (DataRow row in dt.Rows)
                        _Para1List.Add(toRecord(_Para1, row));
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The value is stored in tenths of a degree Celsius, so 365 becomes 36.5; the chart converts
        /// it to the display unit. Para1Type is stored as hex and maps to the site tag.
        /// </summary>
        public static Paras1Records toRecord(Para1TypeEnum mPara, DataRow row)
        {
            Paras1Records rec = new Paras1Records();
            rec.Date = row["mDate"].ToString();
            rec.Time = row["mTime"].ToString();
            rec.Para1Value = Convert.ToSingle(row["Para1Value"]) / 10f;
            // Para1Type is parsed as a base-16 string, so "1A" gives 26, which iConvertIrtTag maps
            // before the result is narrowed to a byte; a string that is not hex throws
            // FormatException.
            rec.IrtTag = (Para1TagEnum)(byte)Public_Function.iConvertIrtTag(Convert.ToInt32(row["Para1Type"].ToString(), 16));
            // The status is judged on the Celsius value computed above, together with the site
            // tag.
            rec.Para1Status = Public_Function.GetPara1TGStatus(mPara, rec.IrtTag, rec.Para1Value);
            return rec;
        }

        /// <summary>
        /// Records the design geometry of the control and of each child present at the time: the
        /// icon and the five toggles. Picture boxes switch to stretch, so the icon scales with its
        /// box.
        /// </summary>
        private void saveUISize()
        {
            Tag = new UI_info(this);
            foreach (Control c in Controls)
            {
                if (c is PictureBox)
                {
                    ((PictureBox)c).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)c).BackgroundImageLayout = ImageLayout.Stretch;
                }
                c.Tag = new UI_info(c);
            }
        }

        /// <summary>
        /// Rescales each child from its recorded design geometry rather than its current size, so
        /// repeated calls do not compound. Children with a null Tag are skipped, and toggles also
        /// lay out their own contents.
        /// </summary>
        private void reloadSize()
        {
            foreach (Control c in Controls)
            {
                UI_info ui = (UI_info)c.Tag;
                if (ui == null) continue;
                c.Location = Public_Function.getReLocation(ui.getLocalPoint());
                c.Size = Public_Function.getReSize(ui.getSize());
                if (c is S_TagItem)
                    ((S_TagItem)c).reloadSize();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoScaleMode None keeps WinForms from scaling on its own; all scaling goes through the
        /// Public_Function helpers and the UI_info records.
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
            this.pb_Item.TabIndex = 3;
            this.pb_Item.TabStop = false;
            // 
            // S_Para1TrendChart
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pb_Item);
            this.Name = "S_Para1TrendChart";
            ((System.ComponentModel.ISupportInitialize)(this.pb_Item)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
