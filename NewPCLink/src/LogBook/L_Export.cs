/*
 * Builds the logbook export screen, a WinForms control where the user picks an output format
 * (spreadsheet or PDF), which content to include and a date period, then saves or mails the
 * result. Tab toggles update the shared Format, From and End fields and the application settings,
 * and Range turns those into a concrete date window shown in l_DateRange. When the save or mail
 * button is clicked, SaveCheck reads the chosen tabs and fills one of two sets of inputs: d_CSV,
 * sName and SDataList for the workbook writer, or the tables inside ds for the PDF builder. The
 * click handler then hands those inputs off. load must run before any export so that the field s
 * exists. saveUISize records each child's designed geometry, which reloadSize later scales.
 */
using NewMSChart.DataDefine;
using NewMSChart.Define;
using NewMSChart.General;
using NewPCLink.General;
using NewPCLink.HOME;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TeldaLor.BLE_PcLink.Meter.Record;
using Log_Records = NewPCLink.LogBook.L_Logbook.Log_Records;

namespace NewPCLink.LogBook
{
    /// <summary>
    /// All export state is kept in instance fields, so one instance serves repeated exports.
    /// Logbook rows are re-queried from the database on every export rather than reused from the
    /// previous one.
    /// </summary>
    public class L_Export : UserControl // LogBook export
    {
        #region filed.

        /// <summary>
        /// The selected date period as a number. Range writes it into DatePeriod and compares it
        /// with DatePeriedEnum values. The period handlers set 0, 1, 2, 3, 4 or 5 on activation and
        /// -1 on deactivation, so these numbers must stay in step with that enum.
        /// </summary>
        private int Format = 0;
        /// <summary>
        /// Working list that get_Records refills on each logbook export: measurement rows first,
        /// then daily-entry rows, each in query order. getvalue filters and sorts its own copy.
        /// </summary>
        private List<Log_Records> MRecords = new List<Log_Records>();
        private L_DataSet ds = new L_DataSet();
        /// <summary>
        /// Statistics tables for the spreadsheet export. StatisticsTables rebuilds them, SaveCheck
        /// clears them when the statistics tab is off, and they are passed to the writer alongside
        /// d_CSV.
        /// </summary>
        private List<DataTable> SDataList = new List<DataTable>();

        #region "Private UI Control"

        private L_ExportTab _CSV;
        private L_ExportTab _PDF;

        private L_ExportTab _Logbook;
        private L_ExportTab _Trend;
        private L_ExportTab _Standard;
        private L_ExportTab _Statistics;
        private L_ExportTab _User;

        private L_ExportTab _OneWeek;
        private L_ExportTab _TwoWeek;
        private L_ExportTab _OneMonth;
        private L_ExportTab _ThreeMonth;
        private L_ExportTab _All;
        private L_ExportTab _Custom;
        /// <summary>
        /// Set true whenever any tab activates. Each tab constructor receives the value this field
        /// holds during InitControls, which is false; a bool is copied when passed, so later
        /// assignments do not reach the tabs.
        /// </summary>
        private bool b_Click;
        private G_MonthCalendar _L_MonthCalendar = null;
        private Statistics.StatisticsMain s = null;

        private Panel p_Export;
        private PictureBox pb_Left;
        private PictureBox pb_Right;
        private PictureBox pb_Back;
        private Label l_Date;
        private Label l_Item;
        private Label l_Format;
        private Label l_Title;
        private Label l_DateRange;

        private System.ComponentModel.IContainer components = null;

        #endregion "Private UI Control"

        //Statistics
        private DataTable dt_UserProfile = null;

        private DataTable dt_Logbook = null;
        private DataTable dt_TrendChart = null;
        private DataTable dt_Standard = null;

        /// <summary>
        /// These six tables are replaced with fresh instances at the start of each StatisticsTables
        /// call. Only the spreadsheet path adds them to SDataList.
        /// </summary>
        private DataTable S_BGDT = new DataTable();
        private DataTable S_MPDT = new DataTable();
        private DataTable S_BPDT = new DataTable();
        private DataTable S_O2DT = new DataTable();
        private DataTable S_BWDT = new DataTable();
        private DataTable S_IrtDT = new DataTable();

        /// <summary>
        /// These calculators are reused across exports, and StatisticsTables calls
        /// CalculateTableData before each GetResult. The S_Para2_Table type serves both the SPO2
        /// and the weight tables, each given a different parameter type.
        /// </summary>
        private S_BG_Table _BGTable = new S_BG_Table();
        private S_MP_Table _MPTable = new S_MP_Table();
        private S_BP_Table _BPTable = new S_BP_Table();
        private S_Para2_Table _O2Table = new S_Para2_Table();
        private S_Para2_Table _BWTable = new S_Para2_Table();
        private S_Para1_Table _IrtTable = new S_Para1_Table();



        /// <summary>
        /// sName and d_CSV are parallel arrays reassigned at the end of SaveCheck: d_CSV[i] is
        /// written under the name sName[i]. On the PDF path both end up as empty arrays.
        /// </summary>
        private string[] sName = null;
        private DataTable[] d_CSV = null;

        /// <summary>
        /// From and End are the start and end of the export window. They are seeded from the saved
        /// query days and recomputed by Range, which for the fixed periods sets End to the current
        /// date with no time part.
        /// </summary>
        private DateTime From = Properties.Settings.Default.QueryFromDay;
        private DateTime End = Properties.Settings.Default.QueryEndDay;
        // Export ready File path
        private string _CSVFileName = null;

        /// <summary>
        /// Raised by the back button. pb_Back_Click invokes it without a null check, so a handler
        /// must be attached before that button can be clicked.
        /// </summary>
        internal event changePage_Event change2DataDisplay;

        internal delegate void changePage_Event();

        #endregion filed.
        /// <summary>
        /// The order of these steps matters. InitializeComponent creates p_Export and the labels
        /// that InitControls positions against, and the tabs must be in p_Export before saveUISize
        /// tags every child. The two Location overrides then move Statistics and User into the
        /// second and third item slots, the layout used while Trend and Standard are hidden. For
        /// example, with Logbook at x 35 and tab width w, Statistics lands at 35 + w + 25.
        /// </summary>
        public L_Export()
        {
            InitializeComponent();
            InitControls();
            p_Export.Controls.Add(_CSV);
            p_Export.Controls.Add(_PDF);
            p_Export.Controls.Add(_Logbook);
            p_Export.Controls.Add(_Trend);
            p_Export.Controls.Add(_Standard);
            p_Export.Controls.Add(_Statistics);
            p_Export.Controls.Add(_User);
            p_Export.Controls.Add(_OneWeek);
            p_Export.Controls.Add(_TwoWeek);
            p_Export.Controls.Add(_OneMonth);
            p_Export.Controls.Add(_ThreeMonth);
            p_Export.Controls.Add(_All);
            p_Export.Controls.Add(_Custom);

            _Statistics.Location = new Point(_Logbook.Location.X + _CSV.Size.Width + 25, l_Item.Location.Y + 40);
            _User.Location = new Point(_Trend.Location.X + _CSV.Size.Width + 25, l_Item.Location.Y + 40);
            saveUISize();
        }


        /// <summary>
        /// Called by other code each time the screen is used; it resets the selections from the
        /// saved settings through Init. It must run before any export, because Init is the only
        /// place the field s is created, and TrendChart and StandardDay call into s.
        /// </summary>
        internal void load()
        {
            Init();
        }

        /// <summary>
        /// Returns every tab to the default state: spreadsheet format and Logbook active, the
        /// period tab named by DatePeriod active and the rest inactive, and Trend, Standard and
        /// User hidden. Format, From and End are reread from settings, so a choice from an earlier
        /// visit survives only if it was written there. A DatePeriod outside the six cases leaves
        /// all period tabs as they were.
        /// </summary>
        private void Init()
        {
            if (s == null)
                s = new Statistics.StatisticsMain();

            From = Properties.Settings.Default.QueryFromDay;
            End = Properties.Settings.Default.QueryEndDay;
            Format = Properties.Settings.Default.DatePeriod;



            _CSV.SetActivate();
            _PDF.SetUnActivate();

            _Logbook.SetActivate();
            _Standard.SetUnActivate();
            _Statistics.SetUnActivate();
            _Trend.SetUnActivate();
            _User.SetUnActivate();
            switch ((DatePeriedEnum)Properties.Settings.Default.DatePeriod)
            {
                case DatePeriedEnum.week1:
                    _OneWeek.SetActivate();
                    _TwoWeek.SetUnActivate();
                    _OneMonth.SetUnActivate();
                    _ThreeMonth.SetUnActivate();
                    _Custom.SetUnActivate();
                    _All.SetUnActivate();
                    break;
                case DatePeriedEnum.week2:
                    _TwoWeek.SetActivate();
                    _OneWeek.SetUnActivate();
                    _OneMonth.SetUnActivate();
                    _ThreeMonth.SetUnActivate();
                    _Custom.SetUnActivate();
                    _All.SetUnActivate();
                    break;
                case DatePeriedEnum.month1:
                    _OneMonth.SetActivate();
                    _OneWeek.SetUnActivate();
                    _TwoWeek.SetUnActivate();
                    _ThreeMonth.SetUnActivate();
                    _Custom.SetUnActivate();
                    _All.SetUnActivate();
                    break;
                case DatePeriedEnum.month3:
                    _ThreeMonth.SetActivate();
                    _OneWeek.SetUnActivate();
                    _TwoWeek.SetUnActivate();
                    _OneMonth.SetUnActivate();
                    _Custom.SetUnActivate();
                    _All.SetUnActivate();
                    break;
                case DatePeriedEnum.Custom:
                    _Custom.SetActivate();
                    _OneWeek.SetUnActivate();
                    _TwoWeek.SetUnActivate();
                    _OneMonth.SetUnActivate();
                    _ThreeMonth.SetUnActivate();
                    _All.SetUnActivate();
                    break;
                case DatePeriedEnum.All:
                    _All.SetActivate();
                    _OneWeek.SetUnActivate();
                    _TwoWeek.SetUnActivate();
                    _OneMonth.SetUnActivate();
                    _ThreeMonth.SetUnActivate();
                    _Custom.SetUnActivate();
                    break;
            }
            _Trend.SetnVisable();
            _Standard.SetnVisable();
            _User.SetnVisable();
            _Statistics.BringToFront();
            if (Properties.Settings.Default.DateFormat == "0")
                l_DateRange.Text = "(" + Public_Function.getDateTrans(From) + " ~ " + Public_Function.getDateTrans(End) + ")";
            else
                l_DateRange.Text = "(" + Public_Function.getDateTrans(From) + " ~ " + Public_Function.getDateTrans(End) + ")";
        }


        /// <summary>
        /// Lays out three rows inside p_Export based on its designed height of 502. The format row
        /// sits at y 10, the item row at (502 - 20) / 3 + 10 = 170, and the date row at 160 * 2 +
        /// 10 + 30 = 360; each tab row is 40 below its label. Every tab sits one _CSV width plus 25
        /// to the right of the previous one, so _CSV must be created before the other rows. The
        /// tabs are added to p_Export later, by the constructor.
        /// </summary>
        private void InitControls()
        {
            l_Type(l_Title, MainForm.rm.GetString("ST_Export"), SoftwareDefined.font_B_36, 266, 20);
            l_Type(l_Format, MainForm.rm.GetString("ST_ExtFormat"), SoftwareDefined.font_B_20, 35, 10);
            l_Type(l_Item, MainForm.rm.GetString("ST_ExItem"), SoftwareDefined.font_B_20, 35, ((p_Export.Size.Height - 20) / 3) + 10);
            l_Type(l_Date, MainForm.rm.GetString("ST_ExDate"), SoftwareDefined.font_B_20, 35, ((p_Export.Size.Height - 20) / 3) * 2 + 10 + 30);
            l_DateRange.Location = new Point(l_Date.Location.X + l_Date.Size.Width, l_Date.Location.Y + 5);
            l_DateRange.Font = SoftwareDefined.font_L_14;

            pb_Left.Image = Properties.Resources.l_nShare;
            pb_Left.Size = new System.Drawing.Size(pb_Left.Image.Size.Width, pb_Left.Image.Size.Height);
            pb_Right.Image = Properties.Resources.l_Export;
            pb_Right.Size = new System.Drawing.Size(pb_Right.Image.Size.Width, pb_Right.Image.Size.Height);
            pb_Back.Image = Properties.Resources.L_Previous;
            pb_Back.Size = new System.Drawing.Size(pb_Back.Image.Size.Width, pb_Back.Image.Size.Height);
            pb_Back.Location = new Point(33, 33);

            _CSV = new L_ExportTab(L_ExportTab.TabEnum.CSV, b_Click);
            _PDF = new L_ExportTab(L_ExportTab.TabEnum.PDF, b_Click);
            // Each tab reports its own toggles through TabChange. The format and period handlers
            // deactivate their siblings so only one stays on, but the item handlers do not, so
            // several items can be selected together.
            _CSV.TabChange += _CSV_TabChange;
            _PDF.TabChange += _PDF_TabChange;
            _CSV.Location = new Point(l_Format.Location.X, l_Format.Location.Y + 40);
            _PDF.Location = new Point(_CSV.Location.X + _CSV.Size.Width + 25, l_Format.Location.Y + 40);
            _CSV.BringToFront();
            _PDF.BringToFront();

            _Logbook = new L_ExportTab(L_ExportTab.TabEnum.Logbook, b_Click);
            _Trend = new L_ExportTab(L_ExportTab.TabEnum.Trend, b_Click);
            _Standard = new L_ExportTab(L_ExportTab.TabEnum.Standard, b_Click);
            _Statistics = new L_ExportTab(L_ExportTab.TabEnum.Statistics, b_Click);
            _User = new L_ExportTab(L_ExportTab.TabEnum.User, b_Click);
            _Logbook.TabChange += _LogBook_TabChange;
            _Trend.TabChange += _Trend_TabChange;
            _Standard.TabChange += _Standard_TabChange;
            _Statistics.TabChange += _Statistics_TabChange;
            _User.TabChange += _User_TabChange;
            _Logbook.Location = new Point(l_Item.Location.X, l_Item.Location.Y + 40);
            _Trend.Location = new Point(_Logbook.Location.X + _CSV.Size.Width + 25, l_Item.Location.Y + 40);
            _Standard.Location = new Point(_Trend.Location.X + _CSV.Size.Width + 25, l_Item.Location.Y + 40);
            _Statistics.Location = new Point(_Standard.Location.X + _CSV.Size.Width + 25, l_Item.Location.Y + 40);
            _User.Location = new Point(_Statistics.Location.X + _CSV.Size.Width + 25, l_Item.Location.Y + 40);

            _OneWeek = new L_ExportTab(L_ExportTab.TabEnum.OneWeek, b_Click);
            _TwoWeek = new L_ExportTab(L_ExportTab.TabEnum.TwoWeek, b_Click);
            _OneMonth = new L_ExportTab(L_ExportTab.TabEnum.OneMonth, b_Click);
            _ThreeMonth = new L_ExportTab(L_ExportTab.TabEnum.ThreeMonth, b_Click);
            _All = new L_ExportTab(L_ExportTab.TabEnum.All, b_Click);
            _Custom = new L_ExportTab(L_ExportTab.TabEnum.Custom, b_Click);
            _OneWeek.TabChange += _OneWeek_TabChange;
            _TwoWeek.TabChange += _TwoWeek_TabChange;
            _OneMonth.TabChange += _OneMonth_TabChange;
            _ThreeMonth.TabChange += _ThreeMonth_TabChange;
            _All.TabChange += _All_TabChange;
            _Custom.TabChange += _Custom_TabChange;
            _OneWeek.Location = new Point(l_Date.Location.X, l_Date.Location.Y + 40);
            _TwoWeek.Location = new Point(_OneWeek.Location.X + _CSV.Size.Width + 25, l_Date.Location.Y + 40);
            _OneMonth.Location = new Point(_TwoWeek.Location.X + _CSV.Size.Width + 25, l_Date.Location.Y + 40);
            _ThreeMonth.Location = new Point(_OneMonth.Location.X + _CSV.Size.Width + 25, l_Date.Location.Y + 40);
            _All.Location = new Point(_ThreeMonth.Location.X + _CSV.Size.Width + 25, l_Date.Location.Y + 40);
            _Custom.Location = new Point(_All.Location.X + _CSV.Size.Width + 25, l_Date.Location.Y + 40);
            _Statistics.BringToFront();
            _User.BringToFront();
        }

        /// <summary>
        /// Reapplies the localized label texts during reloadSize, so a change of resource language
        /// shows up without rebuilding the control.
        /// </summary>
        private void setLabel()
        {
            l_Title.Text = MainForm.rm.GetString("ST_Export");
            l_Format.Text = MainForm.rm.GetString("ST_ExtFormat");
            l_Item.Text = MainForm.rm.GetString("ST_ExItem");
            l_Date.Text = MainForm.rm.GetString("ST_ExDate");
        }

        /// <summary>
        /// Runs on every TabChange from _CSV, whether the tab turned on or off. The PDF tab is
        /// always deactivated, and Trend and Standard are hidden because only the PDF path uses
        /// them. Statistics and User then shift left into slots two and three. Offsets go through
        /// getReSizeLength, unlike the constructor's fixed 25 and 40, so the positions follow the
        /// current scale.
        /// </summary>
        private void _CSV_TabChange(bool isActive)
        {
            if (isActive)
                b_Click = true;
            _PDF.SetUnActivate();
            _Trend.SetnVisable();
            _Standard.SetnVisable();
            _User.SetnVisable();
            _User.SetActivate();
            _Statistics.Location = new Point(_Logbook.Location.X + _CSV.Size.Width + Public_Function.getReSizeLength(25), l_Item.Location.Y + Public_Function.getReSizeLength(40));
            _User.Location = new Point(_Trend.Location.X + _CSV.Size.Width + Public_Function.getReSizeLength(25), l_Item.Location.Y + Public_Function.getReSizeLength(40));
        }

        /// <summary>
        /// Mirrors the spreadsheet handler, but here Trend and Standard are shown. Statistics and
        /// User therefore move to slots four and five, after Standard, again with scaled offsets.
        /// </summary>
        private void _PDF_TabChange(bool isActive)
        {
            if (isActive)
                b_Click = true;
            _CSV.SetUnActivate();
            _Trend.SetVisable();
            _Standard.SetVisable();
            _User.SetnVisable();
            _User.SetActivate();
            _Statistics.Location = new Point(_Standard.Location.X + _CSV.Size.Width + Public_Function.getReSizeLength(25), l_Item.Location.Y + Public_Function.getReSizeLength(40));
            _User.Location = new Point(_Statistics.Location.X + _CSV.Size.Width + Public_Function.getReSizeLength(25), l_Item.Location.Y + Public_Function.getReSizeLength(40));
        }

        //LOGBOOK
        private void _LogBook_TabChange(bool isActive)
        {
            // The item tabs only flag a click here. Which items get exported is read later from
            // each tab's checkItem in SaveCheck.
            if (isActive)
                b_Click = true;
        }

        private void _Trend_TabChange(bool isActive)
        {
            if (isActive)
                b_Click = true;
        }

        private void _Standard_TabChange(bool isActive)
        {
            if (isActive)
                b_Click = true;
        }

        private void _Statistics_TabChange(bool isActive)
        {
            if (isActive)
                b_Click = true;
        }

        private void _User_TabChange(bool isActive)
        {
            if (isActive)
                b_Click = true;
        }

        /// <summary>
        /// All period handlers follow one pattern. On activation they set Format to the period's
        /// number, store the period in settings and call Range to recompute and display From and
        /// End; on deactivation Format becomes -1. In both cases the other five period tabs are
        /// deactivated.
        /// </summary>
        private void _OneWeek_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                this.Format = 0;
                Properties.Settings.Default.DatePeriod = (int)DatePeriedEnum.week1;

                Range();
            }
            else
            {
                Format = -1;
            }
            _TwoWeek.SetUnActivate();
            _OneMonth.SetUnActivate();
            _ThreeMonth.SetUnActivate();
            _All.SetUnActivate();
            _Custom.SetUnActivate();
        }

        private void _TwoWeek_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                this.Format = 1;
                Properties.Settings.Default.DatePeriod = (int)DatePeriedEnum.week2;
                Range();
            }
            else
            {
                Format = -1;
            }
            _OneWeek.SetUnActivate();
            _OneMonth.SetUnActivate();
            _ThreeMonth.SetUnActivate();
            _All.SetUnActivate();
            _Custom.SetUnActivate();
        }

        private void _OneMonth_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                this.Format = 2;
                Properties.Settings.Default.DatePeriod = (int)DatePeriedEnum.month1;
                Range();
            }
            else
            {
                Format = -1;
            }
            _OneWeek.SetUnActivate();
            _TwoWeek.SetUnActivate();
            _ThreeMonth.SetUnActivate();
            _All.SetUnActivate();
            _Custom.SetUnActivate();
        }

        private void _ThreeMonth_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                this.Format = 3;
                Properties.Settings.Default.DatePeriod = (int)DatePeriedEnum.month3;
                Range();
            }
            else
            {
                Format = -1;
            }
            _OneWeek.SetUnActivate();
            _TwoWeek.SetUnActivate();
            _OneMonth.SetUnActivate();
            _All.SetUnActivate();
            _Custom.SetUnActivate();
        }

        private void _All_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                this.Format = 5;
                Properties.Settings.Default.DatePeriod = (int)DatePeriedEnum.All;

                Range();
            }
            else
            {
                Format = -1;
            }
            _OneWeek.SetUnActivate();
            _TwoWeek.SetUnActivate();
            _OneMonth.SetUnActivate();
            _ThreeMonth.SetUnActivate();
            _Custom.SetUnActivate();
        }

        /// <summary>
        /// Opens the calendar modally with the saved range preselected. If its selectRange callback
        /// fires, it writes the chosen days into settings before ShowDialog returns, and Range then
        /// reads them back. If the callback never fires, Range reuses the previously saved days.
        /// The dialog is disposed as soon as it closes.
        /// </summary>
        private void _Custom_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                this.Format = 4;
                _L_MonthCalendar = new G_MonthCalendar(Properties.Settings.Default.QueryFromDay, Properties.Settings.Default.QueryEndDay, true);
                _L_MonthCalendar.selectRange += _Canlendar_selectRange;
                _L_MonthCalendar.ShowDialog();
                _L_MonthCalendar.Dispose();
                Properties.Settings.Default.DatePeriod = (int)DatePeriedEnum.Custom;

                Range();
            }
            else
            {
                Format = -1;
            }
            _OneWeek.SetUnActivate();
            _TwoWeek.SetUnActivate();
            _OneMonth.SetUnActivate();
            _ThreeMonth.SetUnActivate();
            _All.SetUnActivate();
        }

        /// <summary>
        /// Drops the time of day from both ends before saving, so later queries and captions work
        /// with whole dates.
        /// </summary>
        private void _Canlendar_selectRange(SelectionRange mRange)
        {
            Properties.Settings.Default.QueryFromDay = mRange.Start.Date;
            Properties.Settings.Default.QueryEndDay = mRange.End.Date;
        }

        /// <summary>
        /// Reads the selected format and items and fills the inputs for exportToCSV or the PDF
        /// builder. On the spreadsheet path, chosen item tables are added in a fixed order, profile
        /// then logbook, and statistics go into SDataList. On the PDF path the data goes into ds
        /// tables, and sections that are not selected are cleared so content from an earlier export
        /// does not reappear. d_CSV and sName are always reassigned.
        /// </summary>
        private void SaveCheck()
        {
            List<DataTable> dt = new List<DataTable>();
            List<string> sname = new List<string>();
            if (_CSV.Typecheck())
            {
                //UserProfile
                if (_User.checkItem())
                {
                    dt_UserProfile = ProfileDataTable(ReportEnum.CSV);
                    dt.Add(dt_UserProfile);
                    sname.Add(dt_UserProfile.TableName);
                }

                //ExportType Logbook
                if (_Logbook.checkItem())// Logbook
                {
                    dt_Logbook = getvalue(ReportEnum.CSV);
                    dt.Add(dt_Logbook);
                    sname.Add(dt_Logbook.TableName);
                }
                //Statistical Analysis
                if (_Statistics.checkItem())
                {
                    StatisticsTables(ReportEnum.CSV);
                }
                else
                {
                    SDataList.Clear();
                }

            }
            //ExportType_Report_PDF
            if (_PDF.Typecheck())
            {
                //Logbook
                if (_Logbook.checkItem())
                {
                    dt_Logbook = getvalue(ReportEnum.PDF);
                    // The date caption row is written only together with the PDF logbook section,
                    // and it is cleared along with that section.
                    DateRange();
                }
                else
                {
                    ds.ds_LogBook.Clear();
                    ds.ds_CustomRange.Clear();
                }
                //UserProfile
                if (_User.checkItem())
                {
                    dt_UserProfile = ProfileDataTable(ReportEnum.PDF);
                }
                else
                {
                    ds.ds_UserProfile.Clear();
                }
                //Statistical Analysis
                if (_Statistics.checkItem())
                {
                    StatisticsTables(ReportEnum.PDF);
                }
                else
                {
                    ds.ds_Statistics_BG.Clear();
                    ds.ds_Statistics_MP.Clear();
                    ds.ds_Statistics_BP.Clear();
                    ds.ds_Statistics_O2.Clear();
                    ds.ds_Statistics_BW.Clear();
                    ds.ds_Statistics_Irt.Clear();
                }

                //Trend Chart
                if (_Trend.checkItem())
                {
                    dt_TrendChart = TrendChart();
                }
                else
                {
                    ds.ds_Trend.Rows.Clear();
                }
                //Standard Day
                if (_Standard.checkItem())
                {
                    dt_Standard = StandardDay();
                }
                else
                {
                    ds.ds_StandardDay.Rows.Clear();
                }
            }

            d_CSV = dt.ToArray();
            sName = sname.ToArray();

            // Any table with no rows gets one row holding a single space in its first column, so
            // every table the writer receives has a data row. For example, a logbook with no
            // matching records still yields one blank row under its headers.
            for (int i = 0; i < d_CSV.Count(); i++)
            {
                if (d_CSV.Count() != 0 && d_CSV[i].Rows.Count == 0)
                {
                    d_CSV[i].Rows.Add(" ");
                }
            }
        }

        /// <summary>
        /// Writes d_CSV, sName and SDataList to an .xlsx workbook along with the From to End range,
        /// so SaveCheck must have filled them first. SaveFile writes into the downloads folder with
        /// a minute-stamped name and maps a false result from the writer to FileIsOpen. SendMail
        /// and Print write into the temp folder under the user ID and report Success whatever the
        /// writer returns. Any exception gives Fail.
        /// </summary>
        private ExportStatus exportToCSV(ExportType export)
        {
            _CSVFileName = string.Empty;
            ExportStatus eStatus = ExportStatus.Fail;

            try
            {
                string path;
                Excelutlity ex;
                switch (export)
                {
                    case ExportType.SaveFile:
                        path = Public_Function.GetDownloadsPath();
                        // The stamp stops at minutes, so two saves within the same minute target
                        // the same path.
                        _CSVFileName = Path.Combine(path, "MyLinkPlus_Export_" + DateTime.Now.ToString("yyyyMMddHHmm") + ".xlsx");
                        if (_CSVFileName.Trim() != string.Empty && (_CSVFileName.Substring(_CSVFileName.Length - 5, 5).ToLower() == ".xlsx"))
                        {
                            Excelutlity mExcelutlity = new Excelutlity();
                            if (mExcelutlity.WriteToExcel(d_CSV, sName, SDataList, "Statistics", _CSVFileName, From, End) == true)
                                eStatus = ExportStatus.Success;
                            else
                                eStatus = ExportStatus.FileIsOpen;
                        }
                        break;

                    case ExportType.SendMail:
                    case ExportType.Print:
                        // Only the bare file name is stored here. The mail handler prepends the
                        // temp folder itself when attaching the file.
                        _CSVFileName = MainForm._User_Profile.UserID + "_Report_" + DateTime.Now.ToString("yyyyMMddHHmm") + ".xlsx";
                        ex = new Excelutlity();
                        ex.WriteToExcel(d_CSV, sName, SDataList, "Statistics", Path.GetTempPath() + _CSVFileName, From, End);
                        eStatus = ExportStatus.Success;
                        break;
                }
            }
            catch
            {
                eStatus = ExportStatus.Fail;
            }

            return eStatus;
        }

        /// <summary>
        /// Save button. SaveCheck runs first so the tables match the current tabs. For the
        /// spreadsheet, Success shows a message and opens the downloads folder when
        /// check_Excel_exist returns false, and opens the workbook otherwise; Fail shows an error
        /// box, and Cancel and FileIsOpen do nothing. For PDF, building MyLink from ds leaves a PDF
        /// in the temp folder named after its fileName; that file is copied over any same-named
        /// file in downloads and then opened.
        /// </summary>
        private void pb_Right_Click(object sender, EventArgs e)
        {
            SaveCheck();
            //ExportType_Report_CSV
            if (_CSV.Typecheck())
            {
                switch (exportToCSV(ExportType.SaveFile))
                {
                    case ExportStatus.Success:
                        if (!Public_Function.check_Excel_exist())
                        {
                            string sShowHEXmsg = MainForm.rm.GetString("ST_ExportSuccess") + "\n" + _CSVFileName;
                            H_MessageBox mH_MessageBox = new H_MessageBox(sShowHEXmsg, Properties.Resources.H_schedule_Success);
                            mH_MessageBox.StartPosition = FormStartPosition.Manual;
                            mH_MessageBox.Location = new Point(MainForm.Default.Location.X + ((MainForm.Default.Size.Width - mH_MessageBox.Size.Width) / 2), MainForm.Default.Location.Y + ((MainForm.Default.Size.Height - mH_MessageBox.Size.Height) / 2));
                            mH_MessageBox.ShowDialog();
                            try { Process.Start("explorer.exe", Public_Function.GetDownloadsPath()); } catch (System.ComponentModel.Win32Exception) { } // no Explorer: the file is written all the same
                        }
                        else
                        {
                            Process.Start(_CSVFileName);
                        }
                        break;

                    case ExportStatus.Fail:
                        G_Tick_MessageBox tick = new G_Tick_MessageBox(MainForm.rm.GetString("ST_Fail"), false, 1, false);
                        tick.ShowDialog();
                        break;

                    case ExportStatus.Cancel:
                        break;

                    case ExportStatus.FileIsOpen:
                        break;
                }
            }
            else if (_PDF.Typecheck())//ExportType_Report_PDF
            {
                try
                {
                    string path = Public_Function.GetDownloadsPath();
                    string fileName = Path.Combine(path, "MyLinkPlus_Export_" + DateTime.Now.ToString("yyyyMMddHHmm") + ".pdf");

                    ds.ds_UserProfile.NameColumn.Caption = MainForm.rm.GetString("U_basic_name");
                    // The caption is set before MyLink reads ds, so the name column picks up the
                    // localized heading.
                    MyLink mMyLink = new MyLink(ds, true);
                    string pdfDestination = System.IO.Path.GetTempPath() + mMyLink.fileName + ".pdf";
                    //Overwrite
                    File.Copy(pdfDestination, fileName, true);
                    try { Process.Start(fileName); } catch (System.ComponentModel.Win32Exception) { } // no PDF viewer: the report is written all the same
                }
                catch (Exception mexcp)
                {
                    Console.WriteLine(mexcp.ToString());
                    G_Tick_MessageBox tick = new G_Tick_MessageBox(MainForm.rm.GetString("ST_Fail"), false, 1, false);
                    tick.ShowDialog();
                }
            }
        }


        /// <summary>
        /// Sets text, font and position together. InitControls uses it so each label is in place
        /// before the tabs are positioned relative to it.
        /// </summary>
        private void l_Type(Label l, string s, Font f, int x, int y)
        {
            l.Text = s;
            l.Font = f;
            l.Location = new Point(x, y);
        }
        /// <summary>
        /// Mail button. It creates an Outlook mail item first and only then builds and attaches the
        /// export. Any exception in the outer block, including Outlook being unavailable, falls
        /// back to opening an empty mailto: link with no attachment, and in that case SaveCheck may
        /// never have run. For the spreadsheet only Success and Fail are handled, because the
        /// SendMail branch of exportToCSV returns nothing else.
        /// </summary>
        private void pb_Left_Click(object sender, EventArgs e)
        {
            try
            {
                Microsoft.Office.Interop.Outlook.Application mApp = new Microsoft.Office.Interop.Outlook.Application();

                Microsoft.Office.Interop.Outlook.MailItem mMailItem = (Microsoft.Office.Interop.Outlook.MailItem)mApp.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);

                mMailItem.To = "";

                SaveCheck();
                //ExportType_Report_CSV 
                if (_CSV.Typecheck())
                {
                    switch (exportToCSV(ExportType.SendMail))
                    {
                        case ExportStatus.Success:
                            // Path.GetTempPath ends with a directory separator, so plain
                            // concatenation with the bare name gives the same path exportToCSV
                            // wrote to.
                            mMailItem.Attachments.Add(Path.GetTempPath() + _CSVFileName, Type.Missing, Type.Missing, Type.Missing);
                            try
                            {
                                // If only Display fails, the mailto: fallback opens without the
                                // attachment, and the workbook already written stays in the temp
                                // folder.
                                mMailItem.Display(Type.Missing);// Outlook Display
                            }
                            catch
                            {
                                Process mProcess = new Process();
                                string sEmailAddressTo = "mailto:?";
                                mProcess.StartInfo.FileName = sEmailAddressTo;
                                mProcess.Start();
                            }
                            break;

                        case ExportStatus.Fail:
                            G_Tick_MessageBox tick = new G_Tick_MessageBox(MainForm.rm.GetString("ST_Fail"), false, 1, false);
                            tick.ShowDialog();
                            break;
                    }
                }
                else if (_PDF.Typecheck()) //ExportType_Report_PDF
                {
                    // Builds the PDF again from ds and attaches it straight from the temp folder.
                    // Unlike saving, nothing is copied to downloads.
                    MyLink mMyLink = new MyLink(ds, true);
                    mMailItem.Attachments.Add(Path.GetTempPath() + mMyLink.fileName + ".pdf", Type.Missing, Type.Missing, Type.Missing);
                    mMailItem.Display(Type.Missing); // Outlook Display

                }

            }
            catch (Exception)
            {

                Process mProcess = new Process();
                string sEmailAddressTo = "mailto:?";
                mProcess.StartInfo.FileName = sEmailAddressTo;
                mProcess.Start();
            }

        }

        private void pb_Back_Click(object sender, EventArgs e)
        {
            change2DataDisplay();
        }


        /// <summary>
        /// Builds the logbook rows for both outputs. It re-queries through get_Records, which also
        /// reruns Range, keeps only the records whose kind is switched on in settings, and sorts
        /// them newest first. It then formats date, time, values and units for each record. For CSV
        /// it returns a 13-column table with up to three value and unit pairs. For PDF it fills
        /// ds_LogBook with multi-line value and unit text and returns the CSV-shaped table with no
        /// rows.
        /// </summary>
        private DataTable getvalue(ReportEnum reportType)
        {
            get_Records();

            ds.ds_LogBook.Rows.Clear();
            List<Log_Records> viewMRecords = new List<Log_Records>();

            foreach (Log_Records mRecord in MRecords)
            {
                bool bAdd = false;
                if (mRecord.bIs_MRecord)
                {
                    // MP records are screened twice: first by isShow on their parameter type, then
                    // by the setting for that parameter. An HbA1c parameter never passes, and
                    // neither does any parameter missing from the switch.
                    if (mRecord.MeterType == eMeterType.MP)
                    {
                        if (!Public_Function.isShow(mRecord.iParameterType))
                            continue;

                        switch ((BloodParameter2)Enum.ToObject(typeof(BloodParameter2), mRecord.iParameterType))
                        {
                            case BloodParameter2.CHOL:
                                if (Properties.Settings.Default.ActiveCHOL)
                                    bAdd = true;
                                break;
                            case BloodParameter2.Glucose:
                                if (Properties.Settings.Default.ActiveBG)
                                    bAdd = true;
                                break;
                            case BloodParameter2.Ketone:
                                if (Properties.Settings.Default.ActiveKET)
                                    bAdd = true;
                                break;
                            case BloodParameter2.Lactate:
                                if (Properties.Settings.Default.ActiveLAC)
                                    bAdd = true;
                                break;
                            case BloodParameter2.TG:
                                if (Properties.Settings.Default.ActiveTG)
                                    bAdd = true;
                                break;
                            case BloodParameter2.UA:
                                if (Properties.Settings.Default.ActiveUA)
                                    bAdd = true;
                                break;
                            case BloodParameter2.Hb:
                                if (Properties.Settings.Default.ActiveHb)
                                    bAdd = true;
                                break;
                            case BloodParameter2.HbA1c:
                                break;
                        }
                    }
                    else
                    {
                        // Meter types other than BP, SPO2, BW and IRT keep bAdd false and are
                        // dropped.
                        switch (mRecord.MeterType)
                        {
                            case eMeterType.BP:
                                if (Properties.Settings.Default.ActiveBP)
                                    bAdd = true;
                                break;

                            case eMeterType.SPO2:
                                if (Properties.Settings.Default.ActiveSPO2)
                                    bAdd = true;
                                break;

                            case eMeterType.BW:
                                if (Properties.Settings.Default.ActiveBW)
                                    bAdd = true;
                                break;

                            case eMeterType.IRT:
                                if (Properties.Settings.Default.ActiveIrt)
                                    bAdd = true;
                                break;
                        }
                    }
                }
                else
                {
                    // Daily entries are kept according to their own settings. dailyType is cast
                    // through byte, and any kind not listed here is dropped.
                    switch ((DailyTypeEnum)Enum.ToObject(typeof(DailyTypeEnum), (byte)mRecord.dailyType))
                    {
                        case DailyTypeEnum.HbA1c:
                            if (Properties.Settings.Default.ActiveA1C)
                                bAdd = true;
                            break;

                        case DailyTypeEnum.Carb:
                            if (Properties.Settings.Default.ActiveD_Carbs)
                                bAdd = true;
                            break;

                        case DailyTypeEnum.Exercise:
                            if (Properties.Settings.Default.ActiveD_Exercise)
                                bAdd = true;
                            break;

                        case DailyTypeEnum.Injection:
                            if (Properties.Settings.Default.ActiveD_Injection)
                                bAdd = true;
                            break;

                        case DailyTypeEnum.Medicine:
                            if (Properties.Settings.Default.ActiveD_Medicine)
                                bAdd = true;
                            break;
                    }
                }
                if (bAdd)
                    viewMRecords.Add(mRecord);
            }

            DataTable dt = new DataTable();
            if (!ds.Tables.Contains("Test"))
                ds.Tables.Add("Test");
            dt.TableName = MainForm.rm.GetString("F_LogBook");
            dt.Columns.Add(MainForm.rm.GetString("H_Date"), typeof(string));
            dt.Columns.Add(MainForm.rm.GetString("H_Time"), typeof(string));
            dt.Columns.Add(MainForm.rm.GetString("H_Category"), typeof(string));
            dt.Columns.Add(MainForm.rm.GetString("H_Value") + "1");
            dt.Columns.Add(MainForm.rm.GetString("ST_Unit") + "1", typeof(string));
            dt.Columns.Add(MainForm.rm.GetString("H_Value") + "2");
            dt.Columns.Add(MainForm.rm.GetString("ST_Unit") + "2", typeof(string));
            dt.Columns.Add(MainForm.rm.GetString("H_Value") + "3");
            dt.Columns.Add(MainForm.rm.GetString("ST_Unit") + "3", typeof(string));
            dt.Columns.Add(MainForm.rm.GetString("L_Marker"), typeof(string));
            dt.Columns.Add(MainForm.rm.GetString("L_Detail"), typeof(string));
            dt.Columns.Add(MainForm.rm.GetString("L_Medicine"), typeof(string));
            dt.Columns.Add(MainForm.rm.GetString("L_Comments"), typeof(string));

            // Negating CompareTo reverses the ascending comparison, so the most recent record
            // comes first. List.Sort is not stable, so records with equal timestamps may come out
            // in any order.
            viewMRecords.Sort(
                delegate (Log_Records x, Log_Records y)       //sort desc
                {
                    return -(x.dateTime).CompareTo(y.dateTime);
                });
            foreach (Log_Records id in viewMRecords)
            {
                string s = id.sParameterType;
                string sD = id.sParameterUnit;
                string vN1 = id.sParameterUnit;
                string vN2 = string.Empty;
                string vN3 = string.Empty;
                string time = Public_Function.getTimeTrans(id.dateTime);
                string date = null;
                // Month and day are zero-padded (7 becomes 07) and the year is written in full. A
                // DateFormat of "0" puts the month first; any other value puts the day first.
                if (Properties.Settings.Default.DateFormat == "0")
                    date = id.dateTime.Month.ToString("00") + "/" + id.dateTime.Day.ToString("00") + "/" + id.dateTime.Year.ToString("");
                else
                    date = id.dateTime.Day.ToString("00") + "/" + id.dateTime.Month.ToString("00") + "/" + id.dateTime.Year.ToString("");

                // MP records whose parameter type byte is 6 get no row, even though they passed
                // the filter above.
                if (id.MeterType == eMeterType.MP && 6 == (byte)id.iParameterType)
                {
                    continue;
                }
                string type = FindType(id.MeterTag, id.PCTag, id.OmitTag, id.MeterType);

                string value = string.Empty;
                string value1 = string.Empty;
                string value2 = string.Empty;
                string value3 = string.Empty;
                if (id.bIs_MRecord)
                {
                    switch (id.MeterType)
                    {
                        case eMeterType.MP:
                            // Any ValueRange other than "0" prints text instead of a number: the
                            // H_lo text for "1" and the H_hi text for every other value.
                            if (!id.ValueRange.Equals("0"))
                            {
                                value = value1 = MainForm.rm.GetString("H_hi");
                                if (id.ValueRange.Equals("1"))
                                    value = value1 = MainForm.rm.GetString("H_lo");
                            }
                            else
                            {
                                float iRealValue = 0;

                                // The raw integer is converted with the unit chosen for its
                                // parameter. UA with UA_Unit 0 is shown with one decimal, so 5.04
                                // prints as 5.0; all other parameters use float's default text.
                                UnitConversion.MP_MeterValueToOthers((MPParaTypeEnum)(byte)id.iParameterType, Public_Function.ParameterUnit2UnitEnum(id.iParameterType), Convert.ToInt32(id.RowValue), out iRealValue);
                                if ((byte)id.iParameterType == (byte)BloodParameter2.UA && Properties.Settings.Default.UA_Unit == 0)
                                    value = value1 = iRealValue.ToString("0.0");
                                else
                                    value = value1 = iRealValue.ToString();
                            }
                            break;
                        case eMeterType.BP:

                            // Three conversions fill the first, second and pulse values. value
                            // joins them as first/second, then a line break, then pulse for the
                            // PDF cell, while value1 to value3 hold them separately for CSV. vN1
                            // and vN2 both take sParameterUnit, and vN3 takes sParameterUnit2.
                            float fD_P = 0;
                            float fS_P = 0;
                            float vPulse = 0;

                            UnitConversion.BP_MeterValueToOthers(BPParaTypeEnum.SBP, Public_Function.ParameterUnit2UnitEnum_NonMP(id.iParameterType), (float)float.Parse(id.RowValue.ToString()), out fD_P);
                            UnitConversion.BP_MeterValueToOthers(BPParaTypeEnum.DBP, Public_Function.ParameterUnit2UnitEnum_NonMP(id.iParameterType2), (float)float.Parse(id.RowValue2.ToString()), out fS_P);
                            UnitConversion.BP_MeterValueToOthers(BPParaTypeEnum.HR, Public_Function.ParameterUnit2UnitEnum_NonMP(id.iParameterType3), (float)float.Parse(id.RowValue3.ToString()), out vPulse);
                            value = fD_P.ToString() + "/" + fS_P.ToString() + "\r\n" + vPulse.ToString() + "";
                            value1 = fD_P.ToString();
                            value2 = fS_P.ToString();
                            value3 = vPulse.ToString();
                            sD += "\r\n" + id.sParameterUnit2;
                            vN1 = id.sParameterUnit;
                            vN2 = id.sParameterUnit;
                            vN3 = id.sParameterUnit2;
                            break;

                        case eMeterType.IRT:
                            float fTemperature = 0;
                            // The raw value is divided by 10 before conversion and printed with
                            // one decimal, so 365 becomes 36.5 before any unit change.
                            UnitConversion.Irt_MeterValueToOthers(Public_Function.ParameterUnit2UnitEnum_Irt(id.iParameterType), (float)float.Parse(id.RowValue.ToString()) / 10, out fTemperature);
                            value = value1 = fTemperature.ToString("0.0");
                            break;

                        case eMeterType.SPO2:
                            // The second line of the value and its unit come from the S_Unit_BP2
                            // resource text, which is used both in sD and as vN2.
                            float fSPO2 = float.Parse(id.RowValue.ToString());
                            float vPR = float.Parse(id.RowValue2.ToString());
                            value = fSPO2.ToString() + "\r\n" + vPR.ToString();
                            sD += "\r\n" + MainForm.rm.GetString("S_Unit_BP2");
                            value1 = fSPO2.ToString();
                            value2 = vPR.ToString();
                            vN2 = MainForm.rm.GetString("S_Unit_BP2");
                            break;

                        case eMeterType.BW:
                            float fMeterWeightValue = 0;
                            float fBMIValue = 0;

                            // Both raw values are divided by 10 before conversion and shown with
                            // one decimal, so 705 gives 70.5 before any unit change. The second
                            // unit comes from sParameterUnit2, which get_Records sets for BW
                            // records.
                            UnitConversion.BW_MeterValueToOthers((BWParaTypeEnum)(byte)id.iParameterType, Public_Function.ParameterUnit2UnitEnum_NonMP(id.iParameterType), (float)float.Parse(id.RowValue.ToString()) / 10, out fMeterWeightValue);
                            UnitConversion.BW_MeterValueToOthers((BWParaTypeEnum)(byte)id.iParameterType2, Public_Function.ParameterUnit2UnitEnum_NonMP(id.iParameterType2), (float)float.Parse(id.RowValue2.ToString()) / 10, out fBMIValue);

                            value = fMeterWeightValue.ToString("0.0") + "\r\n" + fBMIValue.ToString("0.0");
                            value1 = fMeterWeightValue.ToString("0.0");
                            value2 = fBMIValue.ToString("0.0");

                            sD += "\r\n" + id.sParameterUnit2;
                            vN2 = id.sParameterUnit2;
                            break;
                    }
                }
                else
                    value = value1 = id.DailyValue.ToString();

                string strCategory = string.Empty;
                string strMedicationName = string.Empty;

                // Category and medication text depend on the daily type. Exercise uses the mode's
                // name; Injection looks up L_Injection_ followed by the type's byte value and also
                // takes the medication name; Medicine takes only the medication name.
                switch (id.dailyType)
                {
                    case DailyTypeEnum.Exercise:
                        strCategory = id.exerciseTyp.ToString();
                        break;

                    case DailyTypeEnum.Injection:
                        strCategory = MainForm.rm.GetString("L_Injection_" + Convert.ToByte(id.injectType).ToString());
                        strMedicationName = id.medicationName;
                        break;

                    case DailyTypeEnum.Medicine:
                        strMedicationName = id.medicationName;
                        break;
                }

                // Every CSV branch adds the same 13 values in column order, so the row shape does
                // not depend on the daily type.
                if (reportType == ReportEnum.CSV)
                {
                    if (strCategory != string.Empty || strMedicationName != string.Empty)
                    {
                        if (id.dailyType == DailyTypeEnum.Injection)
                            dt.Rows.Add(date, time, s, value1, vN1, value2, vN2, value3, vN3, type, strCategory, strMedicationName, id.sNote);
                        else if (id.dailyType == DailyTypeEnum.Medicine)
                            dt.Rows.Add(date, time, s, value1, vN1, value2, vN2, value3, vN3, type, strCategory, strMedicationName, id.sNote);
                        else
                            dt.Rows.Add(date, time, s, value1, vN1, value2, vN2, value3, vN3, type, strCategory, strMedicationName, id.sNote);
                    }
                    else
                        dt.Rows.Add(date, time, s, value1, vN1, value2, vN2, value3, vN3, type, strCategory, strMedicationName, id.sNote);
                }
                else
                {
                    // For PDF, the category is appended on a new line under the parameter name,
                    // except for medicine entries, where only the medication column carries extra
                    // text. ds_LogBook receives 8 values, so its columns must be in this order.
                    if (strCategory != string.Empty || strMedicationName != string.Empty)
                    {
                        if (id.dailyType == DailyTypeEnum.Injection)
                            ds.ds_LogBook.Rows.Add(date, time, s + "\n" + strCategory, value, sD, type, strMedicationName, id.sNote);
                        else if (id.dailyType == DailyTypeEnum.Medicine)
                            ds.ds_LogBook.Rows.Add(date, time, s, value, sD, type, strMedicationName, id.sNote);
                        else
                            ds.ds_LogBook.Rows.Add(date, time, s + "\n" + strCategory, value, sD, type, strMedicationName, id.sNote);
                    }
                    else
                        ds.ds_LogBook.Rows.Add(date, time, s, value, sD, type, strMedicationName, id.sNote);
                }
            }
            return dt;
        }

        /// <summary>
        /// Returns the localized tag label for a record, or null when there is none. For MP records
        /// the PC tag is used when it is non-zero, but some PC tags are first replaced by the meter
        /// tag: Exercise and BedTime when LangNo is 5, Insulin and Carbs otherwise. For example,
        /// with LangNo 5, PC tag Exercise and meter tag AC, the result is the L_AC text. IRT
        /// records map their meter tag to a site label. Other meter types, and Gen, give null.
        /// OmitTag overrides everything.
        /// </summary>
        private string FindType(int meterTag, int pCTag, bool OmitTag, eMeterType eType)
        {
            string type = null;


            switch (eType)
            {
                case eMeterType.MP:
                    BGTagEnum mTmpTag = (BGTagEnum)meterTag;
                    BGTagEnum mPCtag = (BGTagEnum)pCTag;
                    if (Properties.Settings.Default.LangNo == 5)
                    {
                        if (mPCtag == BGTagEnum.Exercise || mPCtag == BGTagEnum.BedTime)
                            mPCtag = (BGTagEnum)meterTag;
                    }
                    else
                    {
                        if (mPCtag == BGTagEnum.Insulin || mPCtag == BGTagEnum.Carbs)
                            mPCtag = (BGTagEnum)meterTag;
                    }

                    if (pCTag != 0)
                    {
                        switch (mPCtag)
                        {
                            case BGTagEnum.Gen:
                                break;

                            case BGTagEnum.AC:
                                type = MainForm.rm.GetString("L_AC");
                                break;

                            case BGTagEnum.PC:
                                type = MainForm.rm.GetString("L_PC");
                                break;

                            case BGTagEnum.QC:
                                type = MainForm.rm.GetString("L_QC");
                                break;

                            case BGTagEnum.Exercise:
                                type = MainForm.rm.GetString("S_Exercise");
                                break;

                            case BGTagEnum.BedTime:
                                type = MainForm.rm.GetString("L_BedTime");
                                break;

                            case BGTagEnum.Fasting:
                                type = MainForm.rm.GetString("L_Fasting");
                                break;

                            case BGTagEnum.Carbs:
                                type = MainForm.rm.GetString("S_Carbs");
                                break;

                            case BGTagEnum.Insulin:
                                type = MainForm.rm.GetString("ST_Insulin");
                                break;
                        }
                    }
                    else
                    {
                        switch (mTmpTag)
                        {
                            case BGTagEnum.Gen:
                                break;

                            case BGTagEnum.AC:
                                type = MainForm.rm.GetString("L_AC");
                                break;

                            case BGTagEnum.PC:
                                type = MainForm.rm.GetString("L_PC");
                                break;

                            case BGTagEnum.QC:
                                type = MainForm.rm.GetString("L_QC");
                                break;

                            case BGTagEnum.Exercise:
                                type = MainForm.rm.GetString("S_Exercise");
                                break;

                            case BGTagEnum.BedTime:
                                type = MainForm.rm.GetString("L_BedTime");
                                break;

                            case BGTagEnum.Fasting:
                                type = MainForm.rm.GetString("L_Fasting");
                                break;

                            case BGTagEnum.Carbs:
                                type = MainForm.rm.GetString("S_Carbs");
                                break;

                            case BGTagEnum.Insulin:
                                type = MainForm.rm.GetString("ST_Insulin");
                                break;
                        }
                    }
                    break;

                case eMeterType.IRT:
                    switch ((Meter_Connect.eIrtMeterTag)meterTag)
                    {
                        case Meter_Connect.eIrtMeterTag.Ear:
                            type = MainForm.rm.GetString("S_IRT_Ear");
                            break;

                        case Meter_Connect.eIrtMeterTag.General:
                            type = MainForm.rm.GetString("S_IRT_GEN");
                            break;

                        case Meter_Connect.eIrtMeterTag.Child:
                            type = MainForm.rm.GetString("S_IRT_Children");
                            break;

                        case Meter_Connect.eIrtMeterTag.Room:
                            type = MainForm.rm.GetString("S_Room");
                            break;

                        case Meter_Connect.eIrtMeterTag.Surface:
                            type = MainForm.rm.GetString("S_Surface");
                            break;
                    }
                    break;
            }

            if (OmitTag)
            {
                type = MainForm.rm.GetString("L_Omit");
            }

            return type;
        }

        /// <summary>
        /// Turns Format into From and End and shows them in l_DateRange. For All, the earliest and
        /// latest record times for the saved user come from the database; as out arguments they
        /// overwrite From and End even when the call returns false, but only a true result saves
        /// them to settings. Custom rereads the saved days, and every other period ends today with
        /// From taken from getFromDate.
        /// </summary>
        private void Range()
        {
            // DatePeriod is rewritten from Format here, so Format must already hold the period's
            // number. The byte cast would store a Format of -1 as 255.
            Properties.Settings.Default.DatePeriod = (byte)Format;
            if ((byte)Format == (byte)DatePeriedEnum.All)
            {
                if (MainForm._DBObj.Find_MPRecords_DailyRecords_Max_Min_Time_forLogBook(Properties.Settings.Default.UserNo, out From, out End))
                {
                    Properties.Settings.Default.QueryFromDay = From;
                    Properties.Settings.Default.QueryEndDay = End;
                }
            }
            else if ((byte)Format == (byte)DatePeriedEnum.Custom)
            {
                From = Properties.Settings.Default.QueryFromDay;
                End = Properties.Settings.Default.QueryEndDay;
            }
            else
            {
                End = DateTime.Now.Date;//不考慮時分秒，資料區間包含最後一天
                From = Public_Function.getFromDate((DatePeriedEnum)Properties.Settings.Default.DatePeriod);
            }
            if (Properties.Settings.Default.DateFormat == "0")
                l_DateRange.Text = "(" + Public_Function.getDateTrans(From) + " ~ " + Public_Function.getDateTrans(End) + ")";
            else
                l_DateRange.Text = "(" + Public_Function.getDateTrans(From) + " ~ " + Public_Function.getDateTrans(End) + ")";
        }

        /// <summary>
        /// Refills MRecords from two queries over From to End for the saved user: measurement rows
        /// first, then daily entries. Range runs first so the window matches the current period,
        /// which for fixed periods moves End to the current date.
        /// </summary>
        private void get_Records()
        {
            MRecords.Clear();
            Range();
            Log_Records Record;
            DataTable MPRecordsReader = MainForm._DBObj.Query_MPRecords_forLogBook(Properties.Settings.Default.UserNo, From, End);

            if (MPRecordsReader != null && MPRecordsReader.Rows.Count > 0)
            {
                for (int i = 0; i < MPRecordsReader.Rows.Count; i++)
                {
                    Record = new Log_Records();
                    //Log_Records
                    Record.bIs_MRecord = true;
                    Record.RecNo = Convert.ToInt32(MPRecordsReader.Rows[i]["RecNo"].ToString());
                    Record.MeterType = (eMeterType)(Convert.ToInt32(MPRecordsReader.Rows[i]["MeterType"].ToString()));
                    // Parameter type codes are parsed as hexadecimal: "1A" gives 26 and "10" gives
                    // 16, while an empty, null or non-hex cell gives -1. The value cells further
                    // down are parsed as decimal and also fall back to -1.
                    Record.iParameterType = (int.TryParse(MPRecordsReader.Rows[i]["Para1Type"]?.ToString() ?? "", System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out int _p1) ? _p1 : -1);
                    Record.sParameterType = Public_Function.ParameterType2String(Record.MeterType, Convert.ToInt32(Record.iParameterType.ToString()));


                    Record.iParameterType2 = (int.TryParse(MPRecordsReader.Rows[i]["Para2Type"]?.ToString() ?? "", System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out int _p2) ? _p2 : -1);
                    Record.sParameterType2 = Public_Function.ParameterType2String(Record.MeterType, Convert.ToInt32(Record.iParameterType2.ToString()));


                    Record.iParameterType3 = (int.TryParse(MPRecordsReader.Rows[i]["Para3Type"]?.ToString() ?? "", System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out int _p3) ? _p3 : -1);
                    Record.sParameterType3 = Public_Function.ParameterType2String(Record.MeterType, Convert.ToInt32(Record.iParameterType3.ToString()));
                    
                    // An empty tag cell becomes 0. Any other non-numeric text makes
                    // Convert.ToInt32 throw, and this method does not catch that.
                    string sTmp = MPRecordsReader.Rows[i]["MeterTag"].ToString();
                    if (sTmp == "")
                        Record.MeterTag = 0;
                    else
                        Record.MeterTag = Convert.ToInt32(sTmp);
                    sTmp = MPRecordsReader.Rows[i]["PCTag"].ToString();
                    if (sTmp == "")
                        Record.PCTag = 0;
                    else
                        Record.PCTag = Convert.ToInt32(sTmp);

                    Record.RowValue = (int.TryParse(MPRecordsReader.Rows[i]["Para1Value"]?.ToString() ?? "", out _p1) ? _p1 : -1);
                    Record.RowValue2 = (int.TryParse(MPRecordsReader.Rows[i]["Para2Value"]?.ToString() ?? "", out _p2) ? _p2 : -1);
                    Record.RowValue3 = (int.TryParse(MPRecordsReader.Rows[i]["Para3Value"]?.ToString() ?? "", out _p3) ? _p3 : -1);
                    // OmitTag is true only when the cell converts to 1; every other number gives
                    // false.
                    Record.OmitTag = (Convert.ToInt32(MPRecordsReader.Rows[i]["OmitTag"]) == 1) ? true : false;

                    // Because of the byte cast, a type code of -1 becomes 255 here.
                    MPParaTypeEnum iTmp = (MPParaTypeEnum)(byte)Record.iParameterType;

                    // Only BP and BW set a second unit. getvalue uses it for the second value
                    // line.
                    switch (Record.MeterType)
                    {
                        case eMeterType.MP:
                            Record.sParameterUnit = Public_Function.getMPUnit(iTmp);
                            break;
                        case eMeterType.BP:
                            Record.sParameterUnit = Public_Function.getBPUnit();
                            Record.sParameterUnit2 = MainForm.rm.GetString("S_Unit_BP2");
                            break;
                        case eMeterType.SPO2:
                            Record.sParameterUnit = Public_Function.getSPO2Unit();
                            break;
                        case eMeterType.BW:
                            Record.sParameterUnit = Public_Function.getBWUnit();
                            Record.sParameterUnit2 = MainForm.rm.GetString("S_Unit_BMI");
                            break;
                        case eMeterType.IRT:
                            Record.sParameterUnit = Public_Function.getIrtUnit();
                            break;
                    }
                    // A cell that is missing or unparsable becomes -1, reached by way of the
                    // nullable fallback.
                    Record.iMeterUserNo = ((int.TryParse(MPRecordsReader.Rows[i]["MeterUserNo"]?.ToString() ?? "", out int _val) ? (int?)_val : null) ?? -1);
                    Record.sNote = MPRecordsReader.Rows[i]["Notes"].ToString();

                    Record.dateTime = Public_Function.Convert2DT(MPRecordsReader.Rows[i]["mDate"].ToString(), MPRecordsReader.Rows[i]["mTime"].ToString());

                    // Kept as text, because getvalue compares it with the strings "0" and "1".
                    Record.ValueRange = MPRecordsReader.Rows[i]["ValueRange"].ToString();

                    //Log_Records
                    MRecords.Add(Record);
                }
            }
            // For daily entries, MeterTag and PCTag are zeroed and each optional column is checked
            // for DBNull. An entry without injection, medication or exercise data keeps the
            // default values of those fields.
            DataTable dt1 = MainForm._DBObj.Query_DailyRecords_forLogBook(Properties.Settings.Default.UserNo, From, End);
            if (dt1 != null && dt1.Rows.Count > 0)
            {
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    Record = new Log_Records();
                    //Log_Records
                    Record.bIs_MRecord = false;
                    Record.RecNo = Convert.ToInt32(dt1.Rows[i]["DRecNo"].ToString());
                    Record.dailyType = (DailyTypeEnum)Convert.ToByte(dt1.Rows[i]["DailyType"]);
                    Record.sParameterType = Public_Function.DailyType2String(Record.dailyType);
                    Record.sParameterUnit = Public_Function.Daily_Unit2String(Record.dailyType);
                    Record.MeterTag = 0;
                    Record.PCTag = 0;
                    Record.DailyValue = Convert.ToSingle(dt1.Rows[i]["mValue"]);
                    if (!(dt1.Rows[i]["InjectType"] is DBNull))
                        Record.injectType = (InjectionTypeEnum)Convert.ToByte(dt1.Rows[i]["InjectType"]);
                    if (!(dt1.Rows[i]["MedicationName"] is DBNull))
                        Record.medicationName = dt1.Rows[i]["MedicationName"].ToString();
                    if (!(dt1.Rows[i]["ExerciseMode"] is DBNull))
                        Record.exerciseTyp = (ExerciseTypeEnum)Convert.ToByte(dt1.Rows[i]["ExerciseMode"]);
                    Record.sNote = dt1.Rows[i]["Notes"].ToString();

                    Record.dateTime = Public_Function.Convert2DT(dt1.Rows[i]["mDate"].ToString(), dt1.Rows[i]["mTime"].ToString());

                    //Log_Records
                    MRecords.Add(Record);
                }
            }
        }

        /// <summary>
        /// Loads the saved user's profile and formats it. Height and weight become text only when
        /// present; a missing one leaves just a space followed by the unit text. For CSV it returns
        /// a one-row table named after U_UserProfile. For PDF the row goes into ds_UserProfile
        /// instead, and the returned table has columns but no rows.
        /// </summary>
        public DataTable ProfileDataTable(ReportEnum reportType)
        {
            string strBirthday = string.Empty;
            string strUserHeight = string.Empty;
            string strUserWeight = string.Empty;
            string strUserGender = string.Empty;
            DataTable tDatatable = new DataTable();


            stUserProfile profile = MainForm._DBObj.getUserProfile(Properties.Settings.Default.UserNo.ToString());

            tDatatable.TableName = MainForm.rm.GetString("U_UserProfile");
            ds.ds_UserProfile.Rows.Clear();


            tDatatable.Columns.Add(MainForm.rm.GetString("U_basic_name"), typeof(string));
            tDatatable.Columns.Add(MainForm.rm.GetString("U_basic_Birthday"), typeof(string));
            tDatatable.Columns.Add(MainForm.rm.GetString("U_basic_Height"), typeof(string));
            tDatatable.Columns.Add(MainForm.rm.GetString("U_basic_Weight"), typeof(string));
            tDatatable.Columns.Add(MainForm.rm.GetString("U_basic_Gender"), typeof(string));
            tDatatable.Columns.Add(MainForm.rm.GetString("L_Comments"), typeof(string));

            if (profile.Height.HasValue)
                strUserHeight = ((float)profile.Height.Value).ToString();
            if (profile.Weight.HasValue)
                strUserWeight = ((float)profile.Weight.Value).ToString();

            strBirthday = Public_Function.getDateTrans(profile.Birthday);
            strUserGender = profile.Gender.ToString();
            switch (reportType)
            {
                case ReportEnum.CSV:
                    tDatatable.Rows.Add(profile.UserID, strBirthday, strUserHeight + " " + profile.HeightUnit, strUserWeight + " " + profile.WeightUnit, strUserGender, profile.Notes);
                    break;

                case ReportEnum.PDF:
                    ds.ds_UserProfile.Rows.Add(profile.UserID, strBirthday, strUserHeight + " " + profile.HeightUnit, strUserWeight + " " + profile.WeightUnit, strUserGender, profile.Notes);
                    break;
            }
            return tDatatable;
        }

        /// <summary>
        /// Writes one caption row into ds_CustomRange from the saved query days, not from From and
        /// End, and returns a new empty table. For All it therefore shows the range that Range last
        /// saved to settings.
        /// </summary>
        public DataTable DateRange()
        {
            ds.ds_CustomRange.Rows.Clear();
            DataTable dt = new DataTable();
            ds.ds_CustomRange.Rows.Add(Public_Function.getDateTrans(Properties.Settings.Default.QueryFromDay) + " ~ " + Public_Function.getDateTrans(Properties.Settings.Default.QueryEndDay));
            return dt;
        }

        /// <summary>
        /// Decodes each chart image stream from getChartImage and re-encodes it as BMP bytes, one
        /// row per image in ds_StandardDay; an empty list leaves the table empty. The returned
        /// table is always new and empty. The field s must exist, which requires load to have run.
        /// </summary>
        public DataTable StandardDay()
        {
            ds.ds_StandardDay.Rows.Clear();
            DataTable dt = new DataTable();
            List<MemoryStream> _MemoryStream = s.getChartImage(Statistics.ChartTypeEnum.StandardDay);
            if (_MemoryStream.Count != 0)
            {
                foreach (var item in _MemoryStream)
                {
                    ds.ds_StandardDay.Rows.Add(imageToByteArray(Image.FromStream(item)));
                }
            }
            return dt;
        }

        /// <summary>
        /// Same steps as StandardDay but for the trend chart images, which go into ds_Trend. It
        /// also depends on load having created s.
        /// </summary>
        public DataTable TrendChart()
        {
            ds.ds_Trend.Rows.Clear();
            DataTable dt = new DataTable();

            List<MemoryStream> _MemoryStream = s.getChartImage(Statistics.ChartTypeEnum.Trend);
            if (_MemoryStream.Count != 0)
            {
                foreach (var item in _MemoryStream)
                {
                    ds.ds_Trend.Rows.Add(imageToByteArray(Image.FromStream(item)));
                }
            }
            return dt;
        }

        public Image ConvertByteArrayToImage(byte[] byteArrayIn)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(byteArrayIn))
            {
                return Image.FromStream(ms);
            }
        }

        /// <summary>
        /// ToArray copies the bytes written so far into a new array of exactly that length. BMP
        /// output is uncompressed, so each chart row carries the full bitmap.
        /// </summary>
        public byte[] imageToByteArray(System.Drawing.Image imageIn)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
            return ms.ToArray();
        }

        /// <summary>
        /// Rebuilds the statistics for both outputs. BG and MP are always calculated and written
        /// both to SDataList and to their ds tables, whatever the report type. BP, SPO2, BW and Irt
        /// are calculated only when their setting is on, then go to SDataList for CSV or to ds for
        /// PDF. An exception stops at that point and returns false, leaving SDataList with the
        /// tables added so far.
        /// </summary>
        private bool StatisticsTables(ReportEnum reportType)
        {
            SDataList.Clear();
            S_BGDT = new DataTable();
            S_MPDT = new DataTable();
            S_BPDT = new DataTable();
            S_O2DT = new DataTable();
            S_BWDT = new DataTable();
            S_IrtDT = new DataTable();

            try
            {
                //CHOL,GLU,KET,LAC,TG,UA,HB
                _BGTable.CalculateTableData();
                _MPTable.CalculateTableData();
                S_BGDT = ArrayToDataTable.Convert(_BGTable.GetResult());
                S_MPDT = ArrayToDataTable.Convert(_MPTable.GetResult());
                ArrayToDataTable.ConverttoDataSet(_BGTable.GetResult(), ds.ds_Statistics_BG);
                ArrayToDataTable.ConverttoDataSet(_MPTable.GetResult(), ds.ds_Statistics_MP);
                SDataList.Add(S_BGDT);
                SDataList.Add(S_MPDT);

                //BP
                if (Properties.Settings.Default.ActiveBP)
                {
                    _BPTable.CalculateTableData();
                    switch (reportType)
                    {
                        case ReportEnum.CSV:
                            S_BPDT = ArrayToDataTable.Convert(_BPTable.GetResult());
                            SDataList.Add(S_BPDT);
                            break;

                        case ReportEnum.PDF:
                            ArrayToDataTable.ConverttoDataSet(_BPTable.GetResult(), ds.ds_Statistics_BP);
                            break;
                    }
                }

                //SPO2
                if (Properties.Settings.Default.ActiveSPO2)
                {
                    _O2Table.CalculateTableData(Para2TypeEnum.SPO2);
                    switch (reportType)
                    {
                        case ReportEnum.CSV:
                            S_O2DT = ArrayToDataTable.Convert(_O2Table.GetResult());
                            SDataList.Add(S_O2DT);
                            break;

                        case ReportEnum.PDF:
                            ArrayToDataTable.ConverttoDataSet(_O2Table.GetResult(), ds.ds_Statistics_O2);
                            break;
                    }
                }
                //BW
                if (Properties.Settings.Default.ActiveBW)
                {
                    _BWTable.CalculateTableData(Para2TypeEnum.Weight);
                    switch (reportType)
                    {
                        case ReportEnum.CSV:
                            S_BWDT = ArrayToDataTable.Convert(_BWTable.GetResult());
                            SDataList.Add(S_BWDT);
                            break;

                        case ReportEnum.PDF:
                            ArrayToDataTable.ConverttoDataSet(_BWTable.GetResult(), ds.ds_Statistics_BW);
                            break;
                    }
                }
                //Irt
                if (Properties.Settings.Default.ActiveIrt)
                {
                    _IrtTable.CalculateTableData(Para1TypeEnum.IRT);
                    switch (reportType)
                    {
                        case ReportEnum.CSV:
                            S_IrtDT = ArrayToDataTable.Convert(_IrtTable.GetResult());
                            SDataList.Add(S_IrtDT);
                            break;

                        case ReportEnum.PDF:
                            ArrayToDataTable.ConverttoDataSet(_IrtTable.GetResult(), ds.ds_Statistics_Irt);
                            break;
                    }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Chooses where the builder methods put their rows: CSV into the tables they return, PDF
        /// into ds.
        /// </summary>
        public enum ReportEnum : byte
        {
            CSV,
            PDF
        }

        /// <summary>
        /// In each input array, row 0 holds the headers and the rows after it hold cells. A null
        /// cell becomes a single space.
        /// </summary>
        private class ArrayToDataTable
        {
            /// <summary>
            /// Makes one string column per header, plus a trailing column named with a single space
            /// that stays empty. For example, a 3 by 2 array with headers h1 and h2 gives columns
            /// h1, h2 and " " with two data rows. Repeated header texts would make Columns.Add
            /// throw DuplicateNameException.
            /// </summary>
            public static DataTable Convert(string[,] Arrays)
            {
                DataTable Returns = new DataTable();
                Returns.Rows.Clear();

                //Columns
                for (int i = 0; i < Arrays.GetLength(1); i++)
                {
                    Returns.Columns.Add(Arrays[0, i], typeof(string));
                }
                Returns.Columns.Add(" ");
                //Value
                for (int i = 1; i < Arrays.GetLength(0); i++)
                {
                    DataRow Row = Returns.NewRow();
                    for (int j = 0; j < Arrays.GetLength(1); j++)
                    {
                        if (Arrays[i, j] == null)
                        {
                            Row[j] = " ";
                        }
                        else
                        {
                            Row[j] = Arrays[i, j].ToString();
                        }
                    }
                    Returns.Rows.Add(Row);
                }
                return Returns;
            }

            /// <summary>
            /// Skips the header row and fills dt by column position after clearing its rows. dt
            /// must therefore already have at least as many columns as the array, in the same
            /// order.
            /// </summary>
            public static DataTable ConverttoDataSet(string[,] Arrays, DataTable dt)
            {
                dt.Rows.Clear();
                for (int i = 1; i < Arrays.GetLength(0); i++)
                {
                    DataRow Row = dt.NewRow();
                    for (int j = 0; j < Arrays.GetLength(1); j++)
                    {
                        if (Arrays[i, j] == null)
                        {
                            Row[j] = " ";
                        }
                        else
                        {
                            Row[j] = Arrays[i, j].ToString();
                        }
                    }
                    dt.Rows.Add(Row);
                }
                return dt;
            }
        }

        /// <summary>
        /// Only SaveFile writes to the downloads folder; SendMail and Print write to the temp
        /// folder.
        /// </summary>
        public enum ExportType
        {
            SendMail,
            Print,
            SaveFile
        }

        /// <summary>
        /// exportToCSV never returns Cancel. FileIsOpen comes only from SaveFile, when the writer
        /// returns false.
        /// </summary>
        public enum ExportStatus
        {
            Success,
            Fail,
            Cancel,
            FileIsOpen
        }

        #region ReSize

        /// <summary>
        /// Stores the designed geometry and font of this control, of p_Export and of their direct
        /// children as UI_info in each Tag; this is the baseline that reloadSize scales from. It
        /// must run after every child exists, because reloadSize casts each child's Tag. Picture
        /// boxes are switched to stretch so their images fill the scaled size.
        /// </summary>
        private void saveUISize()
        {
            this.Tag = new UI_info(this);
            p_Export.Tag = new UI_info(p_Export);

            foreach (Control c in this.Controls)
            {
                if (c is PictureBox)
                {
                    ((PictureBox)c).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)c).BackgroundImageLayout = ImageLayout.Stretch;
                }
                UI_info mUI_info = new UI_info(c);
                c.Tag = mUI_info;
            }

            foreach (Control c in p_Export.Controls)
            {
                if (c is PictureBox)
                {
                    ((PictureBox)c).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)c).BackgroundImageLayout = ImageLayout.Stretch;
                }
                UI_info mUI_info = new UI_info(c);
                c.Tag = mUI_info;
            }
        }

        /// <summary>
        /// Rescales from the saved baselines rather than the current sizes, so repeated calls do
        /// not compound. Each tab gets its own reloadSize before its location, size and font are
        /// set. Afterwards the title's minimum width follows the scaled panel, and the date range
        /// label is placed after the scaled date label, since its stored baseline would not track
        /// that label's new width.
        /// </summary>
        internal void reloadSize()
        {
            setLabel();
            p_Export.Size = Public_Function.getReSize(((UI_info)p_Export.Tag).getSize());
            p_Export.Location = Public_Function.getReLocation(((UI_info)p_Export.Tag).getLocalPoint());
            foreach (Control c in p_Export.Controls)
            {
                UI_info mUI_info = (UI_info)c.Tag;
                if (c is L_ExportTab)
                {
                    ((L_ExportTab)c).reloadSize();
                }
                c.Location = Public_Function.getReLocation(mUI_info.getLocalPoint());
                c.Size = Public_Function.getReSize(mUI_info.getSize());
                c.Font = Public_Function.getReFont(mUI_info.getFont());
            }

            foreach (Control c in this.Controls)
            {
                UI_info mUI_info = (UI_info)c.Tag;
                c.Location = Public_Function.getReLocation(mUI_info.getLocalPoint());
                c.Size = Public_Function.getReSize(mUI_info.getSize());
                c.Font = Public_Function.getReFont(mUI_info.getFont());
            }
            l_Title.MinimumSize = new Size(p_Export.Width, 0);
            l_DateRange.Location = new Point(l_Date.Location.X + l_Date.Size.Width, l_Date.Location.Y + 5);
        }

        #endregion ReSize

        /// <summary>
        /// Clears one style bit from the base window style each time the window handle is created.
        /// All other base parameters pass through unchanged.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.Style &= ~0x02000000;
                return cp;
            }
        }

        /// <summary>
        /// Disposes the designer container if one was created. The base call disposes the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout at 96 DPI. It creates the title, the three picture buttons and the panel
        /// with its four labels, and wires the three Click handlers. The 1462 by 502 panel size set
        /// here is what InitControls divides into rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.l_Title = new Label();
            this.pb_Back = new PictureBox();
            this.pb_Right = new PictureBox();
            this.pb_Left = new PictureBox();
            this.p_Export = new Panel();
            this.l_DateRange = new Label();
            this.l_Date = new Label();
            this.l_Item = new Label();
            this.l_Format = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Back)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Right)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Left)).BeginInit();
            this.p_Export.SuspendLayout();
            this.SuspendLayout();
            // 
            // l_Title
            // 
            this.l_Title.AutoSize = true;
            this.l_Title.Location = new Point(266, 40);
            this.l_Title.MinimumSize = new Size(1462, 0);
            this.l_Title.Name = "l_Title";
            this.l_Title.Size = new Size(1462, 12);
            this.l_Title.TabIndex = 4;
            this.l_Title.Text = "label1";
            this.l_Title.TextAlign = ContentAlignment.TopCenter;
            // 
            // pb_Back
            // 
            this.pb_Back.Location = new Point(53, 40);
            this.pb_Back.Name = "pb_Back";
            this.pb_Back.Size = new Size(57, 43);
            this.pb_Back.TabIndex = 3;
            this.pb_Back.TabStop = false;
            this.pb_Back.Click += new EventHandler(this.pb_Back_Click);
            // 
            // pb_Right
            // 
            this.pb_Right.Location = new Point(1011, 628);
            this.pb_Right.Name = "pb_Right";
            this.pb_Right.Size = new Size(221, 90);
            this.pb_Right.TabIndex = 2;
            this.pb_Right.TabStop = false;
            this.pb_Right.Click += new EventHandler(this.pb_Right_Click);
            // 
            // pb_Left
            // 
            this.pb_Left.Location = new Point(765, 628);
            this.pb_Left.Name = "pb_Left";
            this.pb_Left.Size = new Size(221, 90);
            this.pb_Left.TabIndex = 1;
            this.pb_Left.TabStop = false;
            this.pb_Left.Click += new EventHandler(this.pb_Left_Click);
            // 
            // p_Export
            // 
            this.p_Export.BackgroundImage = Properties.Resources.L_ExportPanel;
            this.p_Export.BackgroundImageLayout = ImageLayout.Stretch;
            this.p_Export.Controls.Add(this.l_DateRange);
            this.p_Export.Controls.Add(this.l_Date);
            this.p_Export.Controls.Add(this.l_Item);
            this.p_Export.Controls.Add(this.l_Format);
            this.p_Export.Location = new Point(268, 88);
            this.p_Export.Margin = new Padding(0);
            this.p_Export.Name = "p_Export";
            this.p_Export.Size = new Size(1462, 502);
            this.p_Export.TabIndex = 0;
            // 
            // l_DateRange
            // 
            this.l_DateRange.AutoSize = true;
            this.l_DateRange.BackColor = Color.White;
            this.l_DateRange.Location = new Point(445, 299);
            this.l_DateRange.Name = "l_DateRange";
            this.l_DateRange.Size = new Size(33, 12);
            this.l_DateRange.TabIndex = 9;
            this.l_DateRange.Text = "label1";
            // 
            // l_Date
            // 
            this.l_Date.AutoSize = true;
            this.l_Date.BackColor = Color.White;
            this.l_Date.Location = new Point(40, 257);
            this.l_Date.Name = "l_Date";
            this.l_Date.Size = new Size(33, 12);
            this.l_Date.TabIndex = 7;
            this.l_Date.Text = "label4";
            // 
            // l_Item
            // 
            this.l_Item.AutoSize = true;
            this.l_Item.BackColor = Color.White;
            this.l_Item.Location = new Point(40, 152);
            this.l_Item.Name = "l_Item";
            this.l_Item.Size = new Size(33, 12);
            this.l_Item.TabIndex = 6;
            this.l_Item.Text = "label3";
            // 
            // l_Format
            // 
            this.l_Format.AutoSize = true;
            this.l_Format.BackColor = Color.White;
            this.l_Format.Location = new Point(40, 54);
            this.l_Format.Name = "l_Format";
            this.l_Format.Size = new Size(33, 12);
            this.l_Format.TabIndex = 5;
            this.l_Format.Text = "label2";
            // 
            // L_Export
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.l_Title);
            this.Controls.Add(this.pb_Back);
            this.Controls.Add(this.pb_Right);
            this.Controls.Add(this.pb_Left);
            this.Controls.Add(this.p_Export);
            this.Name = "L_Export";
            this.Size = new Size(1795, 728);
            ((System.ComponentModel.ISupportInitialize)(this.pb_Back)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Right)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Left)).EndInit();
            this.p_Export.ResumeLayout(false);
            this.p_Export.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
