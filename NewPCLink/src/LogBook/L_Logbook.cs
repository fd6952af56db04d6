/*
 * Shows the current user's measurement and daily records for a chosen date period, filtered by the
 * Active* switches in Settings.Default. The constructor reads the saved period, creates the log
 * list and two date-range pickers, lays them out, and then records every child's layout for later
 * rescaling. loadControls reapplies the period, reloads the records and rescales. Settings.Default
 * carries the state between the steps: the period choice writes QueryFromDay and QueryEndDay,
 * get_Records queries both record tables with those dates into MRecords, and FilterDataAndShow
 * passes the filtered subset to the list. Add, print and edit actions are raised as events for the
 * host to switch pages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewMSChart.DataDefine;
using NewMSChart.Define;
using NewPCLink.General;
using NewPCLink.Properties;
using TeldaLor.BLE_PcLink.Meter.Record;

namespace NewPCLink.LogBook
{
    public partial class L_Logbook : UserControl
    {
        public L_Logbook()
        {
            InitializeComponent();
            // The saved period must be loaded before setUI, because setUI ends in
            // setDatePeriodItems and changeDateRange, which branch on _nowDateType.
            _nowDateType = (DatePeriedEnum)Settings.Default.DatePeriod;
            // The order matters: initControls creates the pickers and the list that setUI
            // positions and adds. saveUISize runs last so that its layout snapshot includes those
            // added controls.
            initControls();
            setContent();
            setUI();
            saveUISize();
        }

        private int iUserNo = -1;

        /// <summary>
        /// Holds the period last applied. uC_Combobox1_select compares against it to skip redundant
        /// reloads.
        /// </summary>
        private DatePeriedEnum _nowDateType = 0;

        /// <summary>
        /// Origin of the toolbar strip (pictureBox1). Every other position in setUI is derived from
        /// the strip's location and size.
        /// </summary>
        private const int iStartX = 195;
        private const int iStartY = 81;

        /// <summary>
        /// Horizontal gap between toolbar items, and the vertical gap between the strip and the log
        /// list.
        /// </summary>
        private int xPadding = 13;

        private General.uc_QueryDate _ucDateRange;
        private General.uc_QueryDateCustom _ucDateRangeCustom;
        /// <summary>
        /// Holds the unfiltered result of the last get_Records. The filter dialog re-filters this
        /// cache without querying the database again.
        /// </summary>
        private List<Log_Records> MRecords = new List<Log_Records>();
        private L_LogList _L_LogList;

        /// <summary>
        /// The custom picker raises both Reply and changeRange, and each one reloads records. Only
        /// changeRange also stores Custom as the saved period.
        /// </summary>
        private void initControls()
        {
            _L_LogList = new L_LogList();
            _L_LogList.editLog += _L_LogList_editLog;
            _ucDateRange = new General.uc_QueryDate();
            _ucDateRange.changeRange += _ucDateRange_changeRange;
            _ucDateRangeCustom = new General.uc_QueryDateCustom();
            _ucDateRangeCustom.Reply += Reply;
            _ucDateRangeCustom.changeRange += _ucDateRangeCustom_changeRange;
        }

        private void Reply()
        {
            getAllRecordbyDate();
        }

        private void _L_LogList_editLog(Log_Records data)
        {
            change2EditLog(data);
        }

        private void _ucDateRange_changeRange()
        {
            getAllRecordbyDate();
        }

        private void _ucDateRangeCustom_changeRange()
        {
            // Storing Custom makes the next loadControls reopen the custom picker, because
            // loadControls selects whatever period is saved.
            Settings.Default.DatePeriod = Convert.ToByte(DatePeriedEnum.Custom);
            getAllRecordbyDate();
        }

        private void setContent()
        {
            label1.Text = MainForm.rm.GetString("L_Datadisplay");
            label1.Font = SoftwareDefined.font_B_36;
        }


        /// <summary>
        /// With the designer sizes, the strip is 1477x67 at (195,81). pb_Filter goes to
        /// x=195+13=208 and y=81+(67-49)/2=90. Print goes to x=195+(1477-13-145)=1514, AddData to
        /// 1514-13-145=1356, and the list to y=81+67+13=161.
        /// </summary>
        private void setUI()
        {
            pictureBox1.Location = new Point(iStartX, iStartY);

            pb_Filter.Visible = false;

            pb_Filter.Size = new Size(49, 49);
            pb_Filter.Location = new Point(pictureBox1.Location.X + xPadding, pictureBox1.Location.Y + (pictureBox1.Size.Height - pb_Filter.Size.Height) / 2);
            // The filter button stays hidden, so this handler is reached mainly through the list's
            // Filter event, which _Filter forwards here.
            pb_Filter.Click += pb_Filter_Click;
            // The combobox takes the hidden filter button's slot. Bringing it to front keeps it
            // above the overlapping picture boxes.
            uC_Combobox1.Location = new Point(pb_Filter.Location.X, pb_Filter.Location.Y);


            uC_Combobox1.BringToFront();
            uC_Combobox1.select += uC_Combobox1_select;

            uC_Combobox1.setFont(SoftwareDefined.font_L_18);
            uC_Combobox1.setBackgroundImage(Resources.S_CustomRange);
            uC_Combobox1.setBackground_Color(SoftwareDefined.color_SysBlack);

            // Both pickers share one position right of the combobox, which with its designer width
            // of 213 is x=208+213+13=434. changeDateRange toggles their Visible flags so only one
            // shows.
            _ucDateRange.Location = new Point(uC_Combobox1.Location.X + uC_Combobox1.Size.Width + xPadding, uC_Combobox1.Location.Y);
            Controls.Add(_ucDateRange);
            _ucDateRange.BringToFront();

            _ucDateRangeCustom.Location = new Point(uC_Combobox1.Location.X + uC_Combobox1.Size.Width + xPadding, uC_Combobox1.Location.Y);
            Controls.Add(_ucDateRangeCustom);
            _ucDateRangeCustom.BringToFront();

            pb_Print.Size = new Size(145, 49);
            pb_Print.Location = new Point(pictureBox1.Location.X + (pictureBox1.Size.Width - xPadding - pb_Print.Size.Width),
                                          pb_Filter.Location.Y);

            pb_AddData.Size = new Size(145, 49);
            pb_AddData.Location = new Point(pb_Print.Location.X - xPadding - pb_AddData.Size.Width,
                                                          pb_Filter.Location.Y);

            _L_LogList.Location = new Point(iStartX, pictureBox1.Location.Y + pictureBox1.Size.Height + xPadding);
            _L_LogList.Filter += _Filter;
            _L_LogList.Size = new Size(1500, 532);
            Controls.Add(_L_LogList);

            setDatePeriodItems();
        }

        private void _Filter()
        {
            pb_Filter_Click(null, null);
        }

        /// <summary>
        /// The six item keys "0" to "5" are the byte values of DatePeriedEnum, because
        /// uC_Combobox1_select casts the key straight back to the enum. The saved period is
        /// reselected after each rebuild.
        /// </summary>
        private void setDatePeriodItems()
        {
            uC_Combobox1.Clear_All_Item();
            for (int i = 0; i <= 5; i++)
                uC_Combobox1.addItem(MainForm.rm.GetString("S_DatePeriod_" + i), i.ToString());
            uC_Combobox1.setSelect(Convert.ToByte(Settings.Default.DatePeriod).ToString());
            changeDateRange();
        }

        /// <summary>
        /// Converts the selected key to a period, stores it, and reloads records for the new range.
        /// </summary>
        private void uC_Combobox1_select(string select)
        {
            DatePeriedEnum nDate = (DatePeriedEnum)Convert.ToByte(select);
            // Re-picking the same period does nothing, except Custom, which always recomputes and
            // reloads. loadControls does not rely on this branch, since it calls changeDateRange
            // and getAllRecordbyDate itself afterwards.
            if (_nowDateType != nDate || nDate == DatePeriedEnum.Custom)
            {
                _nowDateType = nDate;
                Settings.Default.DatePeriod = (byte)_nowDateType;
                uC_Combobox1.setSelect(Convert.ToByte(Settings.Default.DatePeriod).ToString());
                changeDateRange();
                getAllRecordbyDate();

                Console.WriteLine("X:" + pictureBox1.Location.X + " Y:" + pictureBox1.Location.Y + " X:" + uC_Combobox1.Location.X + " Y:" + uC_Combobox1.Location.Y);
            }
        }


        /// <summary>
        /// get_Records must run first, because FilterDataAndShow reads only MRecords.
        /// </summary>
        private void getAllRecordbyDate()
        {
            get_Records();
            FilterDataAndShow();
        }

        /// <summary>
        /// Keeps a record only when a matching switch sets _bAdd. Any meter type, blood parameter
        /// or daily type without a case is dropped, because _bAdd starts false. Input order is
        /// preserved, so measurement rows come before daily rows, as get_Records appends them.
        /// </summary>
        private void FilterDataAndShow()
        {
            List<Log_Records> datas = new List<Log_Records>();
            foreach (var data in MRecords)
            {
                bool _bAdd = false;
                if (data.bIs_MRecord)
                {
                    if (data.MeterType == eMeterType.MP)
                    {
                        // Public_Function.isShow is checked first. If it rejects the parameter
                        // code, the Active* switches below are not consulted at all.
                        if (!Public_Function.isShow(data.iParameterType))
                            continue;

                        // iParameterType is -1 when its hex parse failed. No case matches -1, so
                        // such a record is dropped.
                        switch ((BloodParameter2)Enum.ToObject(typeof(BloodParameter2), data.iParameterType))
                        {
                            case BloodParameter2.CHOL:
                                if (Settings.Default.ActiveCHOL)
                                    _bAdd = true;
                                break;
                            case BloodParameter2.Glucose:
                                if (Settings.Default.ActiveBG)
                                    _bAdd = true;
                                break;
                            case BloodParameter2.Ketone:
                                if (Settings.Default.ActiveKET)
                                    _bAdd = true;
                                break;
                            case BloodParameter2.Lactate:
                                if (Settings.Default.ActiveLAC)
                                    _bAdd = true;
                                break;
                            case BloodParameter2.TG:
                                if (Settings.Default.ActiveTG)
                                    _bAdd = true;
                                break;
                            case BloodParameter2.UA:
                                if (Settings.Default.ActiveUA)
                                    _bAdd = true;
                                break;
                            case BloodParameter2.Hb:
                                if (Settings.Default.ActiveHb)
                                    _bAdd = true;
                                break;
                            // A meter-side HbA1c reading is never shown. A1C entries appear only
                            // as daily records, gated by ActiveA1C.
                            case BloodParameter2.HbA1c:// A1C
                                break;
                        }
                    }
                    else
                    {
                        switch (data.MeterType)
                        {
                            case eMeterType.BP:
                                if (Settings.Default.ActiveBP)
                                    _bAdd = true;
                                break;
                            case eMeterType.SPO2:
                                if (Settings.Default.ActiveSPO2)
                                    _bAdd = true;
                                break;
                            case eMeterType.BW:
                                if (Settings.Default.ActiveBW)
                                    _bAdd = true;
                                break;
                            case eMeterType.IRT:
                                if (Settings.Default.ActiveIrt)
                                    _bAdd = true;
                                break;
                        }
                    }
                }
                else
                {
                    // Daily records are kept or dropped by their dailyType alone, whatever
                    // MeterType holds.
                    switch ((DailyTypeEnum)Enum.ToObject(typeof(DailyTypeEnum), data.dailyType))
                    {
                        case DailyTypeEnum.HbA1c:
                            if (Settings.Default.ActiveA1C)
                                _bAdd = true;
                            break;
                        case DailyTypeEnum.Carb:
                            if (Settings.Default.ActiveD_Carbs)
                                _bAdd = true;
                            break;
                        case DailyTypeEnum.Exercise:
                            if (Settings.Default.ActiveD_Exercise)
                                _bAdd = true;
                            break;
                        case DailyTypeEnum.Injection:
                            if (Settings.Default.ActiveD_Injection)
                                _bAdd = true;
                            break;
                        case DailyTypeEnum.Medicine:
                            if (Settings.Default.ActiveD_Medicine)
                                _bAdd = true;
                            break;
                    }
                }
                if (_bAdd)
                    datas.Add(data);
            }
            _L_LogList.ShowData(datas);
        }


        /// <summary>
        /// Sets the query window that get_Records reads from QueryFromDay and QueryEndDay, and
        /// shows the matching picker. For All, the window is the min and max record time from the
        /// database. If that lookup returns false, the settings and picker visibility stay as they
        /// were. Custom leaves the stored dates to the custom picker. Other periods end at today's
        /// date with midnight time.
        /// </summary>
        private void changeDateRange()
        {
            DateTime _fromtime, _endtime;
            if (_nowDateType == DatePeriedEnum.All)
            {
                if (MainForm._DBObj.Find_MPRecords_DailyRecords_Max_Min_Time_forLogBook(Settings.Default.UserNo, out _fromtime, out _endtime) == true)
                {
                    Settings.Default.QueryFromDay = _fromtime;
                    Settings.Default.QueryEndDay = _endtime;
                    _ucDateRangeCustom.Visible = false;
                    _ucDateRange.Visible = true;
                    _ucDateRange.changeDateRange();
                }
            }
            else if (_nowDateType == DatePeriedEnum.Custom)
            {
                _ucDateRangeCustom.Visible = true;
                _ucDateRange.Visible = false;
                // No dates are written to Settings here. The custom picker's own changeDateRange
                // is left to handle the range.
                _ucDateRangeCustom.changeDateRange();
            }
            else
            {
                _endtime = DateTime.Now.Date;
                // Reads the stored period rather than _nowDateType. uC_Combobox1_select keeps the
                // two equal. This is the only branch that persists the settings with Save.
                _fromtime = Public_Function.getFromDate((DatePeriedEnum)Settings.Default.DatePeriod);
                Settings.Default.QueryEndDay = _endtime;
                Settings.Default.QueryFromDay = _fromtime;
                Settings.Default.Save();
                _ucDateRangeCustom.Visible = false;
                _ucDateRange.Visible = true;
                _ucDateRange.changeDateRange();
            }
        }
        

        /// <summary>
        /// The host subscribes to these events to switch pages. AddData raises change2NewLog_P,
        /// Print raises change2Export, and the list's editLog is forwarded to change2EditLog with
        /// the chosen record.
        /// </summary>
        internal delegate void changePage_Event();
        internal event changePage_Event change2NewLog;
        internal event changePage_Event change2NewLog_P;

        internal delegate void changePage2Edit_Event(Log_Records data);
        internal event changePage2Edit_Event change2EditLog;

        internal delegate void changePage2Export_Event();
        internal event changePage2Export_Event change2Export;
        /// <summary>
        /// One row from either record table. When bIs_MRecord is true, the three parameter slots,
        /// tags and meter fields are filled. When it is false, DailyValue, dailyType and the
        /// optional injection, exercise and medication fields are filled instead. Parsed integer
        /// fields use -1 when parsing fails.
        /// </summary>
        internal class Log_Records
        {
            internal int RecNo;
            internal bool bIs_MRecord;
            internal int RowValue;
            internal string sParameterType;
            internal int iParameterType;
            internal string sParameterUnit;

            internal int RowValue2;
            internal string sParameterType2;
            internal int iParameterType2;
            internal string sParameterUnit2;
            internal int RowValue3;
            internal string sParameterType3;
            internal int iParameterType3;
            internal string sParameterUnit3;
            internal int MeterTag;
            internal int PCTag;
            internal bool OmitTag;
            internal string ValueRange;

            internal float DailyValue;
            internal DailyTypeEnum dailyType;

            internal ExerciseTypeEnum exerciseTyp;
            internal InjectionTypeEnum injectType;
            internal string medicationName;

            internal string sNote;
            internal DateTime dateTime;

            internal eMeterType MeterType;
            internal int iMeterUserNo;

            bool _bChangePage = false;
        }

        /// <summary>
        /// Entry point each time the page is shown. It applies the saved period, recomputes the
        /// date window, queries and filters the records, then rescales from the stored snapshot.
        /// </summary>
        internal void loadControls()
        {
            iUserNo = Settings.Default.UserNo;
            uC_Combobox1_select(Settings.Default.DatePeriod.ToString());
            _L_LogList.ScrollBar2Fast();
            changeDateRange();
            getAllRecordbyDate();
            reloadSize();
        }

        /// <summary>
        /// Rebuilds MRecords from scratch. It first appends measurement rows, then daily rows, for
        /// Settings.Default.UserNo within QueryFromDay to QueryEndDay. An empty or null table adds
        /// nothing.
        /// </summary>
        private void get_Records()
        {
            MRecords.Clear();
            Log_Records record;

            DataTable Datas = MainForm._DBObj.Query_MPRecords_forLogBook(Settings.Default.UserNo,
                                                                         Settings.Default.QueryFromDay,
                                                                         Settings.Default.QueryEndDay);
            if (Datas != null && Datas.Rows.Count > 0)
            {
                for (int i = 0; i < Datas.Rows.Count; i++)
                {
                    record = new Log_Records();
                    record.bIs_MRecord = true;
                    record.RecNo = Convert.ToInt32(Datas.Rows[i]["RecNo"].ToString());
                    record.MeterType = (eMeterType)Convert.ToInt32(Datas.Rows[i]["MeterType"].ToString());
                    int _para;
                    // The parameter type columns are parsed as hexadecimal, so "1A" gives 26 and
                    // "10" gives 16, not 10. Null or unparsable text gives -1.
                    record.iParameterType = Int32.TryParse(Datas.Rows[i]["Para1Type"]?.ToString(), System.Globalization.NumberStyles.HexNumber,
                         System.Globalization.CultureInfo.InvariantCulture, out _para) ? _para : -1;
                    record.sParameterType = Public_Function.ParameterType2String(record.MeterType, Convert.ToInt32(record.iParameterType.ToString()));
                    record.iParameterType2 = Int32.TryParse(Datas.Rows[i]["Para2Type"]?.ToString(), System.Globalization.NumberStyles.HexNumber,
                          System.Globalization.CultureInfo.InvariantCulture, out _para) ? _para : -1;
                    record.sParameterType2 = Public_Function.ParameterType2String(record.MeterType, Convert.ToInt32(record.iParameterType2.ToString()));
                    record.iParameterType3 = Int32.TryParse(Datas.Rows[i]["Para3Type"]?.ToString(), System.Globalization.NumberStyles.HexNumber,
                           System.Globalization.CultureInfo.InvariantCulture, out _para) ? _para : -1;
                    record.sParameterType3 = Public_Function.ParameterType2String(record.MeterType, Convert.ToInt32(record.iParameterType3.ToString()));

                    string MeterTag = Datas.Rows[i]["MeterTag"].ToString();
                    // An empty tag column means tag 0. Any other text must convert as a decimal
                    // integer.
                    if (MeterTag == "")
                        record.MeterTag = 0;
                    else
                        record.MeterTag = Convert.ToInt32(MeterTag);

                    MeterTag = Datas.Rows[i]["PCTag"].ToString();
                    if (MeterTag == "")
                        record.PCTag = 0;
                    else
                        record.PCTag = Convert.ToInt32(MeterTag);

                    int iValue;
                    // Values are parsed as decimal integers. Null or unparsable text gives -1.
                    record.RowValue = Int32.TryParse(Datas.Rows[i]["Para1Value"]?.ToString(), out iValue) ? iValue : -1;
                    record.RowValue2 = Int32.TryParse(Datas.Rows[i]["Para2Value"]?.ToString(), out iValue) ? iValue : -1;
                    record.RowValue3 = Int32.TryParse(Datas.Rows[i]["Para3Value"]?.ToString(), out iValue) ? iValue : -1;
                    record.OmitTag = (Convert.ToInt32(Datas.Rows[i]["OmitTag"]) == 1) ? true : false;


                    // The cast keeps only the low eight bits of the parsed code. The result is
                    // used only to pick the unit for MP meters.
                    MPParaTypeEnum eMPparaType = (MPParaTypeEnum)((byte)record.iParameterType);
                    switch (record.MeterType)
                    {
                        case eMeterType.MP:
                            record.sParameterUnit = Public_Function.getMPUnit(eMPparaType);
                            break;
                        // BP and BW readings also get a unit for their second parameter. No meter
                        // type gets a third unit here.
                        case eMeterType.BP:
                            record.sParameterUnit = Public_Function.getBPUnit();
                            record.sParameterUnit2 = MainForm.rm.GetString("S_Unit_BP2");
                            break;
                        case eMeterType.SPO2:
                            record.sParameterUnit = Public_Function.getSPO2Unit();
                            break;
                        case eMeterType.BW:
                            record.sParameterUnit = Public_Function.getBWUnit();
                            record.sParameterUnit2 = MainForm.rm.GetString("S_Unit_BMI");
                            break;
                        case eMeterType.IRT:
                            record.sParameterUnit = Public_Function.getIrtUnit();
                            break;
                    }

                    int MeterUserNo;
                    record.iMeterUserNo = Int32.TryParse(Datas.Rows[i]["MeterUserNo"]?.ToString(), out MeterUserNo) ? MeterUserNo : -1;
                    record.sNote = Datas.Rows[i]["Notes"].ToString();
                    record.dateTime = Public_Function.Convert2DT(Datas.Rows[i]["mDate"].ToString(), Datas.Rows[i]["mTime"].ToString());
                    record.ValueRange = Datas.Rows[i]["ValueRange"].ToString();

                    MRecords.Add(record);
                }
            }

            // Daily rows never set RowValue fields, which keep their default 0. Both tags are
            // fixed at 0.
            Datas = MainForm._DBObj.Query_DailyRecords_forLogBook(Settings.Default.UserNo,
                                                                 Settings.Default.QueryFromDay,
                                                                 Settings.Default.QueryEndDay);
            if (Datas != null && Datas.Rows.Count > 0)
            {
                for (int i = 0; i < Datas.Rows.Count; i++)
                {
                    record = new Log_Records();
                    record.bIs_MRecord = false;
                    record.RecNo = Convert.ToInt32(Datas.Rows[i]["DRecNo"].ToString());
                    record.dailyType = (DailyTypeEnum)Convert.ToByte(Datas.Rows[i]["DailyType"]);
                    record.sParameterType = Public_Function.DailyType2String(record.dailyType);
                    record.sParameterUnit = Public_Function.Daily_Unit2String(record.dailyType);
                    record.MeterTag = 0;
                    record.PCTag = 0;
                    record.DailyValue = Convert.ToSingle(Datas.Rows[i]["mValue"]);
                    // DBNull columns leave the field at its default value. When present,
                    // MedicationType is stored in MeterType.
                    if (!(Datas.Rows[i]["InjectType"] is DBNull))
                        record.injectType = (InjectionTypeEnum)Convert.ToByte(Datas.Rows[i]["InjectType"]);
                    if (!(Datas.Rows[i]["MedicationName"] is DBNull))
                        record.medicationName = Datas.Rows[i]["MedicationName"].ToString();
                    if (!(Datas.Rows[i]["ExerciseMode"] is DBNull))
                        record.exerciseTyp = (ExerciseTypeEnum)Convert.ToByte(Datas.Rows[i]["ExerciseMode"]);
                    if (!(Datas.Rows[i]["MedicationType"] is DBNull))
                        record.MeterType = (eMeterType)Convert.ToByte(Datas.Rows[i]["MedicationType"]);

                    record.sNote = Datas.Rows[i]["Notes"].ToString();
                    record.dateTime = Public_Function.Convert2DT(Datas.Rows[i]["mDate"].ToString(), Datas.Rows[i]["mTime"].ToString());

                    MRecords.Add(record);
                }
            }
        }

        /// <summary>
        /// Opens the filter dialog modally. On OK, only the cached MRecords is re-filtered, with no
        /// new query. The form shown with ShowDialog is not disposed when it closes, so it is
        /// disposed explicitly.
        /// </summary>
        private void pb_Filter_Click(object sender, EventArgs e)
        {
            L_Filter _L_Filter = new L_Filter(true);
            _L_Filter.TopLevel = true;
            _L_Filter.StartPosition = FormStartPosition.CenterParent;
            _L_Filter.setValue();
            _L_Filter.ShowDialog();
            if (_L_Filter.DialogResult == DialogResult.OK)
            {
                FilterDataAndShow();
            }
            _L_Filter.Dispose();
        }

        private void pb_AddData_Click(object sender, EventArgs e)
        {
            change2NewLog_P();
        }

        private void pb_Print_Click(object sender, EventArgs e)
        {
            change2Export();
        }

        #region RWD

        /// <summary>
        /// Stores a UI_info snapshot in Tag for this control and for each child present at this
        /// moment. reloadSize casts every child's Tag to UI_info, so any child added to Controls
        /// later would have no snapshot.
        /// </summary>
        private void saveUISize()
        {
            Tag = new UI_info(this);
            foreach (Control c in Controls)
            {
                UI_info _c0 = new UI_info(c);
                c.Tag = _c0;
            }
        }

        /// <summary>
        /// Refreshes the localized title and period items, then rescales from the saved snapshots.
        /// Because it starts from the originals rather than the current values, repeated calls do
        /// not compound the scaling.
        /// </summary>
        internal void reloadSize()
        {
            label1.Text = MainForm.rm.GetString("L_Datadisplay");
            setDatePeriodItems();
            Size = Public_Function.getReSize(((UI_info)Tag).getSize());
            BackgroundImageLayout = ImageLayout.Stretch;


            // Nested user controls rescale their own contents first. Each child's location, size
            // and font are then recomputed from its snapshot.
            foreach (Control c in Controls)
            {
                if (c is PictureBox)
                {
                    ((PictureBox)c).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)c).BackgroundImageLayout = ImageLayout.Stretch;
                }
                else if (c is General.UC_Combobox2)
                {
                    ((General.UC_Combobox2)c).reloadSize();
                }
                else if (c is General.uc_QueryDate)
                {
                    ((General.uc_QueryDate)c).reloadSize();
                }
                else if (c is General.uc_QueryDateCustom)
                {
                    ((General.uc_QueryDateCustom)c).reloadSize();
                }
                else if (c is L_LogList)
                {
                    ((L_LogList)c).reloadSize();
                }
                UI_info _c0 = (UI_info)c.Tag;
                c.Location = Public_Function.getReLocation(_c0.getLocalPoint());
                c.Size = Public_Function.getReSize(_c0.getSize());
                c.Font = Public_Function.getReFont(_c0.getFont());
            }
        }
        #endregion
    }
}
