/*
 * Builds the two-part trend chart of a meter that gives two values per reading: SpO2 over pulse
 * for the oximeter, weight over BMI for the scale. The type given to the constructor is the meter
 * type the readings are stored under and the parameter drawn in the upper area. createChart reads
 * the date period, range and units from application settings, turns the profile's targets into
 * target entries, loads the readings and hands them to a Para2TrendChart placed under the title
 * icon, replacing any chart built before.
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
using NewMSChart.General;
using NewPCLink.General;
using NewPCLink.Properties;

namespace NewPCLink.Statistics
{
    /// <summary>
    /// Keeps design geometry in each child's Tag as a UI_info, as the IRT view does, but has no
    /// filter toggles. At construction the icon is its only child, and the chart added later gets
    /// no UI_info, so createChart scales its location itself.
    /// </summary>
    public class S_Para2TrendChart : UserControl
    {
        /// <summary>
        /// Meter type: selects the query, the upper-area parameter, the units, titles, icon and
        /// target fields.
        /// </summary>
        private Para2TypeEnum _Para1;
        /// <summary>
        /// Lower-area parameter, derived in the constructor: BMI for Weight, HR for any other type.
        /// </summary>
        private Para2TypeEnum _Para2;
        private DatePeriedEnum _DatePeriod;
        private DateTime _FromDate;
        private DateTime _EndDate;
        private BGTrendApperance _ChartAppr;
        private Para2TrendChart _Para2Chart;
        private List<Paras2Records> _Para2List;
        private List<Para2TargetRangeStructure> _TGList;
        private List<Para2TitleStructure> _TitleList = new List<Para2TitleStructure>();
        private PictureBox pb_Item;
        private IContainer components = null;

        /// <summary>
        /// Sets the design size and icon position directly, then saveUISize records them; no chart
        /// exists until createChart.
        /// </summary>
        public S_Para2TrendChart(Para2TypeEnum mPara)
        {
            InitializeComponent();
            _Para1 = mPara;
            _Para2 = mPara == Para2TypeEnum.Weight ? Para2TypeEnum.BMI : Para2TypeEnum.HR;
            DoubleBuffered = true;
            _Para2List = new List<Paras2Records>();
            getNowDateRange();
            Size = new Size(1500, 510);
            pb_Item.Location = new Point(0, 0);
            setContent();
            saveUISize();
        }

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
        /// The previous chart is removed, and range, targets and titles are reloaded. A new chart
        /// sized for the current scale is added only if the readings load without an exception.
        /// Unlike the IRT view, the control size is not reset to the design size first.
        /// </summary>
        public void createChart()
        {
            if (Controls.Contains(_Para2Chart)) Controls.Remove(_Para2Chart);
            getNowDateRange();
            setTargetRange();
            setContent();

            _ChartAppr = new BGTrendApperance();
            // A 1500 by 450 design chart placed at y 60 inside a 1500 by 510 control leaves 60
            // units above it.
            _ChartAppr.chartWidth = Public_Function.getReSizeLength(1500);
            _ChartAppr.chartHeight = Public_Function.getReSizeLength(450);
            Size = Public_Function.getReSize(new Size(1500, 510));
            _ChartAppr.AxisFont = Public_Function.getReFont(new Font("Arial", 12));
            _ChartAppr.ChartBorderlineColor = SoftwareDefined.S_lineColor;
            _ChartAppr.DateTimeFormat = Public_Function.getDateFormat();
            _ChartAppr.HourType = (HoursEnum)Convert.ToByte(Settings.Default.TimeFormat);

            // Weight takes its unit from the BW_Unit setting and BMI has a fixed unit; any other
            // type is drawn as percent over beats per minute.
            if (_Para1 == Para2TypeEnum.Weight)
                _Para2Chart = new Para2TrendChart(_ChartAppr, _Para1, (UnitEnum)Settings.Default.BW_Unit, Public_Function.getBWUnit(),
                    _Para2, UnitEnum.bmi, MainForm.rm.GetString("S_Unit_BMI"));
            else
                _Para2Chart = new Para2TrendChart(_ChartAppr, _Para1, UnitEnum.percent, Public_Function.getSPO2Unit(),
                    _Para2, UnitEnum.bpm, MainForm.rm.GetString("S_Unit_HR"));
            _Para2Chart.Location = new Point(0, 60);
            _Para2Chart.setAxisYTitle(_TitleList);
            _Para2Chart.SetTarget(_TGList);
            _Para2Chart.setDatePeriod(_DatePeriod, _FromDate, _EndDate);
            if (GetPara2Records())
            {
                _Para2Chart.setData(_Para2List);
                Controls.Add(_Para2Chart);
                // Scaled here because reloadSize skips children without a UI_info.
                _Para2Chart.Location = Public_Function.getReLocation(_Para2Chart.Location);
            }
            reloadSize();
        }

        private void getNowDateRange()
        {
            _DatePeriod = (DatePeriedEnum)Settings.Default.DatePeriod;
            _FromDate = Settings.Default.QueryFromDay;
            _EndDate = Settings.Default.QueryEndDay;
        }

        /// <summary>
        /// Two titles, upper parameter first, plus the icon for the meter; clearing first keeps
        /// exactly two entries over repeated calls.
        /// </summary>
        private void setContent()
        {
            _TitleList.Clear();
            if (_Para1 == Para2TypeEnum.Weight)
            {
                addTitle(_Para1, MainForm.rm.GetString("S_BW") + Environment.NewLine + "(" + Public_Function.getBWUnit() + ")");
                addTitle(_Para2, MainForm.rm.GetString("S_BMI") + Environment.NewLine + "(" + MainForm.rm.GetString("S_Unit_BMI") + ")");
                pb_Item.Image = Resources.S_BW_Active;
            }
            else
            {
                addTitle(_Para1, MainForm.rm.GetString("S_SPO2") + Environment.NewLine + "(" + Public_Function.getSPO2Unit() + ")");
                addTitle(_Para2, MainForm.rm.GetString("S_HR") + Environment.NewLine + "(" + MainForm.rm.GetString("S_Unit_HR") + ")");
                pb_Item.Image = Resources.S_O2_Active;
            }
        }

        private void addTitle(Para2TypeEnum mPara, string sTitle)
        {
            Para2TitleStructure mTitle = new Para2TitleStructure();
            mTitle.Para = mPara;
            mTitle.Title = sTitle;
            _TitleList.Add(mTitle);
        }

        /// <summary>
        /// Targets in the display unit: weight in pounds comes from the _1 fields; SpO2 has only a
        /// lower bound and runs up to 100.
        /// </summary>
        private void setTargetRange()
        {
            stUserProfile p = MainForm._User_Profile;
            _TGList = new List<Para2TargetRangeStructure>();
            if (_Para1 == Para2TypeEnum.Weight)
            {
                bool bLb = (UnitEnum)Settings.Default.BW_Unit == UnitEnum.pound;
                addTarget(_Para1, bLb ? p.TG_BW_Lo_1 : p.TG_BW_Lo, bLb ? p.TG_BW_Hi_1 : p.TG_BW_Hi);
                // BMI has one set of target fields whatever the weight unit.
                addTarget(_Para2, p.TG_BMI_Lo, p.TG_BMI_Hi);
            }
            else
            {
                addTarget(_Para1, p.TG_O2_Lo, 100);
                addTarget(_Para2, p.TG_HR_Lo, p.TG_HR_Hi);
            }
        }

        /// <summary>
        /// Bounds pass through Convert.ToDecimal, so a numeric field of any type works and a null
        /// field becomes 0.
        /// </summary>
        private void addTarget(Para2TypeEnum mPara, object lo, object hi)
        {
            Para2TargetRangeStructure tg = new Para2TargetRangeStructure();
            tg.Para = mPara;
            tg.Lo = Convert.ToDecimal(lo);
            tg.Hi = Convert.ToDecimal(hi);
            _TGList.Add(tg);
        }

        /// <summary>
        /// A null or empty result counts as success; only an exception returns false.
        /// </summary>
        private bool GetPara2Records()
        {
            _Para2List.Clear();
            try
            {
                // Reads the current user's rows for the meter type in the query range. An
                // exception in any row's conversion aborts the whole load and may leave earlier
                // rows in _Para2List.
                DataTable dt = MainForm._DBObj.Query_Para2Records(Settings.Default.UserNo, _Para1, _FromDate, _EndDate);
                if (dt != null)
                    foreach (DataRow row in dt.Rows)
                        _Para2List.Add(toRecord(_Para1, _Para2, (UnitEnum)Settings.Default.BW_Unit, row));
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A scale stores weight (kg) and BMI in tenths, so 725 becomes 72.5; the weight is then
        /// converted to the display unit and the status is judged on the value as the meter gave
        /// it. An oximeter stores SpO2 and pulse as they are.
        /// </summary>
        public static Paras2Records toRecord(Para2TypeEnum mPara1, Para2TypeEnum mPara2, UnitEnum bwUnit, DataRow row)
        {
            Paras2Records rec = new Paras2Records();
            float value1 = Convert.ToSingle(row["Para1Value"]);
            float value2 = Convert.ToSingle(row["Para2Value"]);
            rec.Date = row["mDate"].ToString();
            rec.Time = row["mTime"].ToString();
            if (mPara1 == Para2TypeEnum.Weight)
            {
                value1 = value1 / 10;
                value2 = value2 / 10;
                // The converted weight goes straight into rec.Para1Value through the out argument,
                // while value1 keeps the kilogram figure for the status below.
                UnitConversion.BW_MeterValueToOthers(BWParaTypeEnum.Weight, bwUnit, value1, out rec.Para1Value);
            }
            else
                rec.Para1Value = value1;
            // The lower value is never unit-converted: BMI after the division, pulse as stored.
            rec.Para2Value = value2;
            // Each status uses its own parameter type, so the HR or BMI status does not depend on
            // the upper value.
            rec.Para1Status = Public_Function.GetPara2TGStatus(mPara1, value1);
            rec.Para2Status = Public_Function.GetPara2TGStatus(mPara2, value2);
            return rec;
        }

        /// <summary>
        /// Stretch mode lets the icon scale with its box; the geometry of the control and the icon
        /// is recorded once, at design size.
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
        /// Rescales from recorded design geometry, so repeated calls do not compound; children with
        /// a null Tag are skipped.
        /// </summary>
        private void reloadSize()
        {
            foreach (Control c in Controls)
            {
                UI_info ui = (UI_info)c.Tag;
                if (ui == null) continue;
                c.Location = Public_Function.getReLocation(ui.getLocalPoint());
                c.Size = Public_Function.getReSize(ui.getSize());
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
        /// AutoScaleMode None leaves all scaling to the Public_Function helpers.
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
            // S_Para2TrendChart
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pb_Item);
            this.Name = "S_Para2TrendChart";
            ((System.ComponentModel.ISupportInitialize)(this.pb_Item)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
