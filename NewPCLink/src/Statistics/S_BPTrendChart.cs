/*
 * Builds the blood-pressure and heart-rate trend chart for the current user. It reads the date
 * period, date range and units from application settings, turns the profile's target values into
 * three range entries, loads readings from the database and classifies each one against those
 * ranges. It then hands everything to a BPTrendChart control placed under the title icon. The
 * constructor records each child's unscaled geometry in its Tag so reloadSize can rescale it
 * later. createBPChart must be called to build or rebuild the chart and replaces any chart already
 * shown, so getChartByteArray needs it to have run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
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
    /// Description of S_BPTrendChart.
    /// </summary>
    public class S_BPTrendChart : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Period, range and unit are read from settings again on every createBPChart, so these
        /// hold the values of the last build.
        /// </summary>
        private DatePeriedEnum _DatePeriod = DatePeriedEnum.week1;
        private BGTrendApperance _ChartAppr;
        private BPTrendChart _BPChart;
        private DateTime _FromDate;
        private DateTime _EndDate;
        private UnitEnum _BPUnit;
        /// <summary>
        /// Axis titles for SBP, DBP and HR, rebuilt by setContent; the list is cleared first so
        /// repeated builds never add duplicate entries.
        /// </summary>
        private List<BPTitleStructure> TitleList = new List<BPTitleStructure>();
        private List<BPRecords> _BPList;
        /// <summary>
        /// Medication doses to draw when the medicine setting is on; this class only creates the
        /// list empty, so any doses shown come from whoever fills this public field before
        /// createBPChart.
        /// </summary>
        public List<DailyRecords> _MedicineList;
        /// <summary>
        /// Target ranges read by GetBPTGStatus; setTargetRange must fill this before any reading is
        /// classified.
        /// </summary>
        private List<BPTargetRangeStructure> _TGList;
        private PictureBox pb_Item;
        private IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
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
            // S_BPTrendChart
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pb_Item);
            this.Name = "S_BPTrendChart";
            ((System.ComponentModel.ISupportInitialize)(this.pb_Item)).EndInit();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Order matters: initControls creates the lists that later steps fill, and saveUISize runs
        /// last so that the fixed 1500 x 510 size and icon position from setUI are recorded as the
        /// unscaled baseline. No chart exists until createBPChart is called.
        /// </summary>
        public S_BPTrendChart()
        {
            InitializeComponent();
            _BPUnit = (UnitEnum)Settings.Default.BP_Unit;
            getNowDateRange();
            initControls();
            setUI();
            setContent();
            saveUISize();
        }

        /// <summary>
        /// Set the daily values shown or not in chart
        /// </summary>
        public void changeDailyShow() {
            _BPChart.changeShowDaily();
        }

        /// <summary>
        /// Get all the Image of this chart
        /// </summary>
        public MemoryStream getAllImg() {
            // Renders the whole control, icon and chart included, at its current scaled size. The
            // returned stream is left positioned after the JPEG data, so a reader must seek back
            // to zero first.
            Bitmap mBPM = new Bitmap(Width, Height);
            DrawToBitmap(mBPM, new Rectangle(0, 0, mBPM.Width, mBPM.Height));
            MemoryStream ms = new MemoryStream();
            mBPM.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
            mBPM.Dispose();
            return ms;
        }

        /// <summary>
        /// Get the byte array of the chart image
        /// </summary>
        public byte[] getChartByteArray() {
            return _BPChart.getChartByteArray();
        }
        private void getNowDateRange() {
            _DatePeriod = (DatePeriedEnum)Settings.Default.DatePeriod;
            _FromDate = Settings.Default.QueryFromDay;
            _EndDate = Settings.Default.QueryEndDay;
        }

        private void initControls() {
            DoubleBuffered = true;
            _BPList = new List<BPRecords>();
            _MedicineList = new List<DailyRecords>();
        }
        private void setUI() {
            Size = new Size(1500, 510);
            pb_Item.Location = new Point(0, 0);
        }

        private void setContent() {
            BPTitleStructure mTitle;
            string _bpUnit = Public_Function.getBPUnit();
            TitleList.Clear();
            mTitle = new BPTitleStructure();
            mTitle.Paras = BPParaTypeEnum.SBP;
            mTitle.Title = MainForm.rm.GetString("S_SBP_C") + "\r\n (" + _bpUnit + ")";
            TitleList.Add(mTitle);
            mTitle = new BPTitleStructure();
            mTitle.Paras = BPParaTypeEnum.DBP;
            mTitle.Title = MainForm.rm.GetString("S_DBP_C") + "\r\n (" + _bpUnit + ")";
            TitleList.Add(mTitle);
            mTitle = new BPTitleStructure();
            mTitle.Paras = BPParaTypeEnum.HR;
            mTitle.Title = MainForm.rm.GetString("S_HR") + "\r\n (" + MainForm.rm.GetString("S_Unit_HR") + ")";
            TitleList.Add(mTitle);
            pb_Item.Image = Resources.S_BP_Active;
        }
        /// <summary>
        /// Create a BP chart
        /// </summary>
        public void createBPChart() {
            bool mResult = true;
            string _bpUnit = Public_Function.getBPUnit();
            string _hrUnit = MainForm.rm.GetString("S_Unit_HR");
            _BPUnit = (UnitEnum)Settings.Default.BP_Unit;

            // Drops the chart from the previous build so only one chart control is ever shown.
            if (this.Controls.Contains(_BPChart)) this.Controls.Remove(_BPChart);
            if (_BPChart != null) _BPChart.Dispose();
            getNowDateRange();
            // Target ranges are built before the records are loaded because GetBPRecords
            // classifies every reading against _TGList.
            setTargetRange();
            setTitle();
            _ChartAppr = new BGTrendApperance();
            // The chart takes 450 of the 510 units of height; with its top at 60 it ends at 510,
            // the bottom of the control, before scaling.
            _ChartAppr.chartWidth = Public_Function.getReSizeLength(1500);
            _ChartAppr.chartHeight = Public_Function.getReSizeLength(450);
            Size mSize = new Size(1500, 510);
            Size = Public_Function.getReSize(mSize);

            _ChartAppr.AxisFont = Public_Function.getReFont(new Font("Arial", 12));
            _ChartAppr.ChartBorderlineColor = SoftwareDefined.S_lineColor;
            _ChartAppr.DateTimeFormat = Public_Function.getDateFormat();
            _ChartAppr.HourType = (HoursEnum)Convert.ToByte(Settings.Default.TimeFormat);

            _BPChart = new BPTrendChart(_ChartAppr, _BPUnit, _bpUnit, UnitEnum.bpm, _hrUnit, Settings.Default.ActiveD_Medicine);
            _BPChart.changeIconSize(Convert.ToDecimal(0.5));
            _BPChart.Location = new System.Drawing.Point(0, 60);
            _BPChart.setAxisYTitle(TitleList);
            _BPChart.setDatePeriod(_DatePeriod, _FromDate, _EndDate);
            // When the query throws, the chart is neither filled nor added, but reloadSize still
            // rescales the existing controls.
            mResult = GetBPRecords();
            if (mResult) {
                _BPChart.SetTarget(_TGList);
                _BPChart.setBPData(_BPList);
                if (Settings.Default.ActiveD_Medicine) {
                    _BPChart.MedicineInfo("Medication", "Unit");
                    _BPChart.setMedicineDailyData(DailyTypeEnum.Medicine, _MedicineList);
                    _BPChart.changeShowDaily();
                }
                this.Controls.Add(_BPChart);
                // The chart is created after saveUISize ran, so its location is converted to the
                // current scale here directly after it is added.
                _BPChart.Location = Public_Function.getReLocation(_BPChart.Location);
            }
            reloadSize();
        }
        private void setTitle() {
            setContent();
        }
        private void setTargetRange() {
            _TGList = new List<BPTargetRangeStructure>();
            BPTargetRangeStructure SBPTG = new BPTargetRangeStructure();
            BPTargetRangeStructure DBPTG = new BPTargetRangeStructure();
            BPTargetRangeStructure HRTG = new BPTargetRangeStructure();
            SBPTG.Paras = BPParaTypeEnum.SBP;
            DBPTG.Paras = BPParaTypeEnum.DBP;
            HRTG.Paras = BPParaTypeEnum.HR;
            // kPa targets come from the profile's _1 fields converted to Single; for any other
            // unit SBP and DBP keep the structure's default bounds. The heart-rate range is the
            // same whatever the pressure unit.
            switch ((UnitEnum)Settings.Default.BP_Unit) {
                case UnitEnum.mmHg:
                    SBPTG.Lo = MainForm._User_Profile.TG_SBP_Lo;
                    SBPTG.Hi = MainForm._User_Profile.TG_SBP_Hi;
                    DBPTG.Lo = MainForm._User_Profile.TG_DBP_Lo;
                    DBPTG.Hi = MainForm._User_Profile.TG_DBP_Hi;
                    break;
                case UnitEnum.kPa:
                    SBPTG.Lo = Convert.ToSingle(MainForm._User_Profile.TG_SBP_Lo_1);
                    SBPTG.Hi = Convert.ToSingle(MainForm._User_Profile.TG_SBP_Hi_1);
                    DBPTG.Lo = Convert.ToSingle(MainForm._User_Profile.TG_DBP_Lo_1);
                    DBPTG.Hi = Convert.ToSingle(MainForm._User_Profile.TG_DBP_Hi_1);
                    break;
            }
            HRTG.Lo = MainForm._User_Profile.TG_HR_Lo;
            HRTG.Hi = MainForm._User_Profile.TG_HR_Hi;
            _TGList.Add(SBPTG);
            _TGList.Add(DBPTG);
            _TGList.Add(HRTG);
        }
        /// <summary>
        /// Bounds are inclusive. Example with Lo 90 and Hi 140: 140 gives In, 89 gives Lower and
        /// 141 gives Higher.
        /// </summary>
        private RangeEnum GetBPTGStatus(BPParaTypeEnum paras, Single Pvalue) {
            RangeEnum _mTGStatus = RangeEnum.InRange;
            Single Hi = 0, Lo = 0;
            int idx = 0;
            // Get the paras target range --//
            idx = _TGList.FindIndex((BPTargetRangeStructure x) => x.Paras == paras);
            Hi = Convert.ToSingle(_TGList[idx].Hi);
            Lo = Convert.ToSingle(_TGList[idx].Lo);
            if ((Pvalue >= Lo) && (Pvalue <= Hi))
                _mTGStatus = RangeEnum.InRange;
            else if (Pvalue < Lo)
                _mTGStatus = RangeEnum.Low;
            else if (Pvalue > Hi) _mTGStatus = RangeEnum.High;
            return _mTGStatus;
        }
        private bool GetBPRecords() {
            bool mResult = false;
            _BPList.Clear();
            try {
                // Para1Value holds SBP, Para2Value DBP and Para3Value HR; each is converted to an
                // integer before it is classified.
                System.Data.DataTable _readDB = MainForm._DBObj.Query_BPRecords(Settings.Default.UserNo, _FromDate, _EndDate);
                if ((_readDB != null) && (_readDB.Rows.Count > 0)) {
                    BPRecords _bpRec;
                    for (int i = 0; i < _readDB.Rows.Count; i++) {
                        _bpRec = new BPRecords();
                        _bpRec.mDate = _readDB.Rows[i]["mDate"].ToString();
                        _bpRec.mTime = _readDB.Rows[i]["mTime"].ToString();
                        _bpRec.mSBPvalue = Convert.ToInt32(_readDB.Rows[i]["Para1Value"]);
                        _bpRec.mDBPvalue = Convert.ToInt32(_readDB.Rows[i]["Para2Value"]);
                        _bpRec.mHRvalue = Convert.ToInt32(_readDB.Rows[i]["Para3Value"]);
                        _bpRec.mSBPStatus = GetBPTGStatus(BPParaTypeEnum.SBP, _bpRec.mSBPvalue);
                        _bpRec.mDBPStatus = GetBPTGStatus(BPParaTypeEnum.DBP, _bpRec.mDBPvalue);
                        _bpRec.mHRStatus = GetBPTGStatus(BPParaTypeEnum.HR, _bpRec.mHRvalue);
                        _BPList.Add(_bpRec);
                    }
                }
                // A null or empty result still counts as success, so the chart is shown with no
                // readings. Only an exception returns false, and any readings added before it stay
                // in _BPList.
                mResult = true;
            } catch (Exception) {
                return false;
            }
            return mResult;
        }
        private void saveUISize() {
            // Stores this control's unscaled geometry; each child gets the same in its Tag, which
            // reloadSize reads back.
            Tag = new UI_info(this);
            // Get the UI orignal size for cal the anci scale rate //
            foreach (Control ctrls in Controls) {
                // Pictures are set to stretch so their images follow the rescaled size.
                if (ctrls is PictureBox) {
                    ((PictureBox)ctrls).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)ctrls).BackgroundImageLayout = ImageLayout.Stretch;
                }
                ctrls.Tag = new UI_info(ctrls);
            }
        }
        private void reloadSize() {
            foreach (Control ctrls in Controls) {
                // Controls with no recorded geometry are skipped. Location and size are always
                // recomputed from the stored originals, so repeated calls do not compound the
                // scaling.
                UI_info _UI_size = (UI_info)ctrls.Tag;
                if (_UI_size == null) continue;
                ctrls.Location = Public_Function.getReLocation(_UI_size.getLocalPoint());
                ctrls.Size = Public_Function.getReSize(_UI_size.getSize());
                if (ctrls is S_TagItem) {
                    ((S_TagItem)ctrls).reloadSize();
                }
            }
        }
    }
}
