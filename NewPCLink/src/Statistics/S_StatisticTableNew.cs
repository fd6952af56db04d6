/*
 * Shows a fixed-size, read-only summary grid of stored readings for one chosen measure, with the
 * measure's icon and unit line above it. The constructor creates one table calculator per measure
 * and counts the enabled blood-value measures once. set() then picks the measure from the tab,
 * shows exactly one of three grids and sizes its columns and rows for the scaled screen and the
 * current language. Query() must come after set(): it rebuilds the unit line, asks the chosen
 * calculator for a string matrix and copies it row by row into the grid. While doing so it uses
 * the header style, row style and last-row height that set() prepared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Text;
using System.Windows.Forms;

namespace NewPCLink.Statistics
{
    /// <summary>
    /// User control that owns three grids (glucose, blood values, everything else) and keeps only
    /// the active one in the panel and visible.
    /// </summary>
    public class S_StatisticTableNew : UserControl
    {
        /// <summary>
        /// Height in unscaled design units of one table row and of the icon strip; the grid is
        /// placed this far from the top, and the grid height is this value times the glucose row
        /// count.
        /// </summary>
        private const int _RowHeight = 50;
        private const int _LeftPos = 2;

        /// <summary>
        /// Text colours for the blood-value measures, one per measure; set() copies one into
        /// MPFontColor, and Query() paints that measure's column with it.
        /// </summary>
        private Color c_KT = Color.FromArgb(37, 202, 210);
        private Color c_CHOL = Color.FromArgb(241, 90, 36);
        private Color c_HB = Color.FromArgb(170, 24, 44);
        private Color c_LAC = Color.FromArgb(133, 123, 210);
        private Color c_TG = Color.FromArgb(107, 38, 89);
        private Color c_UA = Color.FromArgb(127, 188, 3);

        /// <summary>
        /// MPFontColor and MPIndex are only assigned for the blood-value tabs, so they keep their
        /// previous values when another tab is chosen.
        /// </summary>
        private Color MPFontColor;
        private int MPIndex;

        /// <summary>
        /// Number of blood-value measures enabled in the settings, counted once at construction; it
        /// sets the MP column widths and how many cells each MP row copies.
        /// </summary>
        private int _MPParasCount = 0;
        /// <summary>
        /// The statistics table's columns that the grid shows: the label column 0, then the column
        /// of each enabled measure.
        /// </summary>
        private List<int> _MPColumns;
        /// <summary>
        /// Height given to the bottom row so that the whole rows exactly fill the grid height; it
        /// is computed in initmdgvUI and read by Query().
        /// </summary>
        private int _lastRowHeight = 0;
        private int _H_dataGridViewWidth;
        private int _H_dataGridViewHeight;
        private string _sMPUnit = string.Empty;
        private string _sBGUnit = string.Empty;
        private string _sOtherUnit = string.Empty;
        /// <summary>
        /// Selects which calculator, grid and unit text are used; it starts as BG until set()
        /// changes it.
        /// </summary>
        private QueryTableEnum _NowQuery = QueryTableEnum.BG;

        /// <summary>
        /// One calculator per measure; BW and O2 share the Para2 table type but are separate
        /// instances, each called with its own type argument in Query().
        /// </summary>
        private S_BG_Table _BGTable;
        private General.S_MP_Table _MPTable;
        private General.S_BP_Table _BPTable;
        private General.S_Para2_Table _BWTable;
        private General.S_Para2_Table _O2Table;
        private General.S_Para1_Table _IrtTable;

        /// <summary>
        /// Shared styles: initmdgvUI fills in header and row, and Query() gives header to row 0 and
        /// row to every other row.
        /// </summary>
        private DataGridViewCellStyle row = new DataGridViewCellStyle();
        private DataGridViewCellStyle header = new DataGridViewCellStyle();
        private DataGridViewCellStyle _columnCell = new DataGridViewCellStyle();

        private global::System.ComponentModel.IContainer components = null;
        private HOME.H_dataGridView dgv_BG;
        private PictureBox pb_BackGround_BG;
        private Label l_Unit;
        private HOME.H_dataGridView dgv_MP;
        private Panel p_Container;
        private PictureBox pb_BackGround_MP;
        private HOME.H_dataGridView dgv_Other;
        private PictureBox pb_BackGround_BP;
        private PictureBox pb_Item;

        /// <summary>
        /// Init runs before initControls, so the calculators and the enabled-measure count exist
        /// before any layout, and the designer background boxes are detached from the panel before
        /// set() adds a grid.
        /// </summary>
        public S_StatisticTableNew()
        {
            InitializeComponent();
            Init();
            initControls();
        }

        /// <summary>
        /// Sets white backgrounds, turns off panel scrolling and empties the panel, so that set()
        /// decides alone what the panel holds.
        /// </summary>
        private void initControls()
        {
            BackColor = General.SoftwareDefined.color_white;
            p_Container.BackColor = General.SoftwareDefined.color_white;
            p_Container.AutoScroll = false;
            p_Container.Controls.Clear();
        }

        /// <summary>
        /// Lays out the screen for one measure tab; mWidth and mHeight are in unscaled design units
        /// and are scaled by getReSize/getReLocation as they are applied.
        /// </summary>
        internal void set(int mWidth, int mHeight, General.SoftwareDefined.LeftTapEnum mActivePara)
        {
            // setUnit runs here before _NowQuery is updated from the tab, so the unit line that
            // counts is the one Query() builds later.
            setUnit();
            // Removes the grid added by an earlier call, so that only one grid is ever in the
            // panel.
            p_Container.Controls.Clear();

            Size = General.Public_Function.getReSize(new Size(mWidth, mHeight));

            //左上圖示
            p_Container.Location = General.Public_Function.getReLocation(new Point(0, _RowHeight));
            pb_Item.Location = General.Public_Function.getReLocation(new Point(0, 0));
            pb_Item.Size = General.Public_Function.getReSize(new Size(101, 51));
            pb_Item.SizeMode = PictureBoxSizeMode.StretchImage;
            pb_Item.BackgroundImageLayout = ImageLayout.Stretch;
            // Grid width leaves 35 units of the control width free; for example mWidth 900 gives a
            // 865-unit grid before scaling.
            _H_dataGridViewWidth = mWidth - 35;
            // Every grid type uses the glucose row count for its height; for example 9 rows would
            // give 450 units.
            _H_dataGridViewHeight = (_RowHeight * _BGTable.BGRowCount);
            // Maps the tab to a query kind and icon; blood-value tabs also pick the column to
            // colour (MPIndex) and its colour.
            switch (mActivePara)
            {
                case General.SoftwareDefined.LeftTapEnum.BG:
                    _NowQuery = QueryTableEnum.BG;
                    pb_Item.Image = Properties.Resources.S_BG_Active;
                    break;
                case General.SoftwareDefined.LeftTapEnum.CHOL:
                    _NowQuery = QueryTableEnum.MP;
                    pb_Item.Image = Properties.Resources.S_CHOL_Active;
                    MPFontColor = c_CHOL;
                    MPIndex = 2;
                    break;
                case General.SoftwareDefined.LeftTapEnum.Hb:
                    _NowQuery = QueryTableEnum.MP;
                    pb_Item.Image = Properties.Resources.S_HB_Active;
                    MPFontColor = c_HB;
                    MPIndex = 6;
                    break;
                case General.SoftwareDefined.LeftTapEnum.KET:
                    _NowQuery = QueryTableEnum.MP;
                    pb_Item.Image = Properties.Resources.S_KET_Active;
                    MPFontColor = c_KT;
                    MPIndex = 1;
                    break;
                case General.SoftwareDefined.LeftTapEnum.LAC:
                    _NowQuery = QueryTableEnum.MP;
                    pb_Item.Image = Properties.Resources.S_LAC_Active;
                    MPFontColor = c_LAC;
                    MPIndex = 5;
                    break;
                case General.SoftwareDefined.LeftTapEnum.TG:
                    _NowQuery = QueryTableEnum.MP;
                    pb_Item.Image = Properties.Resources.S_TG__Active;
                    MPFontColor = c_TG;
                    MPIndex = 3;
                    break;
                case General.SoftwareDefined.LeftTapEnum.UA:
                    _NowQuery = QueryTableEnum.MP;
                    pb_Item.Image = Properties.Resources.S_UA_Active;
                    // The later assignment of 4 is the value that stays in effect for this tab.
                    MPIndex = 2;
                    MPFontColor = c_UA;
                    MPIndex = 4;
                    break;
                case General.SoftwareDefined.LeftTapEnum.BP:
                    _NowQuery = QueryTableEnum.BP;
                    pb_Item.Image = Properties.Resources.S_BP_Active;
                    break;
                case General.SoftwareDefined.LeftTapEnum.BW:
                    _NowQuery = QueryTableEnum.BW;
                    pb_Item.Image = Properties.Resources.S_BW_Active;
                    break;
                case General.SoftwareDefined.LeftTapEnum.O2:
                    _NowQuery = QueryTableEnum.O2;
                    pb_Item.Image = Properties.Resources.S_O2_Active;
                    break;
                case General.SoftwareDefined.LeftTapEnum.IRT:
                    _NowQuery = QueryTableEnum.Irt;
                    pb_Item.Image = Properties.Resources.S_IRT_Active;
                    break;
            }

            // Positions must be set before the grid is sized and styled below, because decidePos
            // also sets the container size from the same width and height.
            decidePos();

            switch (_NowQuery)
            {
                case QueryTableEnum.BG:
                    // The grid is sized before initmdgvUI because initmdgvUI derives column widths
                    // and row heights from mdgv.Size.
                    dgv_BG.Size = General.Public_Function.getReSize(new Size(_H_dataGridViewWidth, _H_dataGridViewHeight));
                    initmdgvUI(dgv_BG);
                    p_Container.Controls.Add(dgv_BG);
                    break;
                case QueryTableEnum.MP:
                    dgv_MP.Size = General.Public_Function.getReSize(new Size(_H_dataGridViewWidth, _H_dataGridViewHeight));
                    // Tells the grid which of its columns holds the active measure before it is
                    // styled and filled.
                    MPIndex = _MPColumns.IndexOf(MPIndex);
                    dgv_MP.dataGridView1.setMPIndex(MPIndex);
                    initmdgvUI(dgv_MP);
                    p_Container.Controls.Add(dgv_MP);
                    break;
                case QueryTableEnum.BP:
                case QueryTableEnum.O2:
                case QueryTableEnum.BW:
                case QueryTableEnum.Irt:
                    dgv_Other.Size = General.Public_Function.getReSize(new Size(_H_dataGridViewWidth, _H_dataGridViewHeight));
                    initmdgvUI(dgv_Other);
                    p_Container.Controls.Add(dgv_Other);
                    break;
            }
        }

        /// <summary>
        /// Creates the per-measure calculators and counts enabled blood-value measures; the count
        /// is read from the settings only here, while setUnit rereads the flags on every call.
        /// </summary>
        private void Init()
        {
            _BGTable = new S_BG_Table();
            _MPTable = new General.S_MP_Table();
            _BPTable = new General.S_BP_Table();
            _O2Table = new General.S_Para2_Table();
            _BWTable = new General.S_Para2_Table();
            _IrtTable = new General.S_Para1_Table();
            decideShowParas();
        }

        /// <summary>
        /// Counts the true flags among the six blood-value settings, in the order KET, CHOL, TG,
        /// UA, LAC, Hb; for example, KET, CHOL and TG on gives 3.
        /// </summary>
        private void decideShowParas()
        {
            List<bool> newCountList = new List<bool>();
            _MPParasCount = 0;
            _MPColumns = new List<int> { 0 };
            newCountList.Add(MainForm._sysDefine.ShowParas.IsShowKET);
            newCountList.Add(MainForm._sysDefine.ShowParas.IsShowCHOL);
            newCountList.Add(MainForm._sysDefine.ShowParas.IsShowTG);
            newCountList.Add(MainForm._sysDefine.ShowParas.IsShowUA);
            newCountList.Add(MainForm._sysDefine.ShowParas.IsShowLAC);
            newCountList.Add(MainForm._sysDefine.ShowParas.IsShowHb);

            for (int i = 0; i < newCountList.Count; i++)
            {
                if (newCountList[i]) { _MPParasCount++; _MPColumns.Add(i + 1); }
            }
        }

        /// <summary>
        /// Places the unit label to the right of the 101-wide icon, sizes the container, and shows
        /// and places only the grid for _NowQuery together with its background box.
        /// </summary>
        private void decidePos()
        {
            int Margin = 10;
            l_Unit.Location = General.Public_Function.getReLocation(new Point(_LeftPos + 100, 15));
            l_Unit.BringToFront();

            // The container is one margin taller than the grid because the grid sits Margin units
            // from its top.
            p_Container.Size = General.Public_Function.getReSize(new Size(_H_dataGridViewWidth, _H_dataGridViewHeight + Margin));

            // bakWidth and bakRowHeight are computed here but are not read later in this method.
            int bakWidth = (Convert.ToInt16((p_Container.Size.Width / 2) - (Margin * 1.0)));

            int bakRowHeight = p_Container.Location.Y + p_Container.Height + Margin;

            switch (_NowQuery)
            {
                case QueryTableEnum.BG:
                    dgv_BG.Visible = true;
                    dgv_MP.Visible = false;
                    dgv_Other.Visible = false;
                    // Each grid sits Margin units down inside the container; its background box
                    // starts 2 units up and to the left and takes the grid's size.
                    dgv_BG.Location = General.Public_Function.getReLocation(new Point(_LeftPos, Margin));
                    dgv_BG.Size = General.Public_Function.getReSize(new Size(_H_dataGridViewWidth, _H_dataGridViewHeight));
                    pb_BackGround_BG.Location = new Point(dgv_BG.Location.X - General.Public_Function.getReSizeLength(2), dgv_BG.Location.Y - General.Public_Function.getReSizeLength(2));
                    pb_BackGround_BG.Size = new Size(dgv_BG.Size.Width, dgv_BG.Size.Height);
                    break;
                case QueryTableEnum.MP:
                    dgv_BG.Visible = false;
                    dgv_MP.Visible = true;
                    dgv_Other.Visible = false;
                    dgv_MP.Location = General.Public_Function.getReLocation(new Point(_LeftPos, Margin));
                    dgv_MP.Size = General.Public_Function.getReSize(new Size(_H_dataGridViewWidth, _H_dataGridViewHeight));
                    pb_BackGround_MP.Location = new Point(dgv_MP.Location.X - General.Public_Function.getReSizeLength(2), dgv_MP.Location.Y - General.Public_Function.getReSizeLength(2));
                    pb_BackGround_MP.Size = new Size(dgv_MP.Size.Width, dgv_MP.Size.Height);
                    break;
                case QueryTableEnum.BP:
                case QueryTableEnum.O2:
                case QueryTableEnum.BW:
                case QueryTableEnum.Irt:
                    dgv_BG.Visible = false;
                    dgv_MP.Visible = false;
                    dgv_Other.Visible = true;
                    dgv_Other.Location = General.Public_Function.getReLocation(new Point(_LeftPos, Margin));
                    dgv_Other.Size = General.Public_Function.getReSize(new Size(_H_dataGridViewWidth, _H_dataGridViewHeight));
                    pb_BackGround_BP.Location = General.Public_Function.getReLocation(new Point(dgv_Other.Location.X - 2, dgv_Other.Location.Y - 2));
                    pb_BackGround_BP.Size = new Size(dgv_Other.Size.Width, dgv_Other.Size.Height);
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the unit line from the current _NowQuery, reading the global settings and the
        /// localized strings from MainForm.rm; the three unit strings are reset first, so nothing
        /// is left over from an earlier measure.
        /// </summary>
        private void setUnit()
        {
            _sMPUnit = string.Empty;
            _sBGUnit = string.Empty;
            _sOtherUnit = string.Empty;
            l_Unit.Font = General.Public_Function.getReFont(General.SoftwareDefined.font_R_12);
            switch (_NowQuery)
            {
                case QueryTableEnum.BG:
                    _sBGUnit = MainForm.rm.GetString("S_BG") + ":" + General.Public_Function.getMPUnit(NewMSChart.DataDefine.MPParaTypeEnum.Glucose);
                    l_Unit.Text = _sBGUnit;
                    break;
                case QueryTableEnum.MP:
                    // Appends "name:unit" plus two spaces for each enabled measure, in the same
                    // order decideShowParas counts them, so the label follows the grid's column
                    // order.
                    if (MainForm._sysDefine.ShowParas.IsShowKET) _sMPUnit += MainForm.rm.GetString("S_KET_C") + ":" + General.Public_Function.getMPUnit(NewMSChart.DataDefine.MPParaTypeEnum.Ketone) + "  ";
                    if (MainForm._sysDefine.ShowParas.IsShowCHOL) _sMPUnit += MainForm.rm.GetString("S_CHOL_C") + ":" + General.Public_Function.getMPUnit(NewMSChart.DataDefine.MPParaTypeEnum.CHOL) + "  ";
                    if (MainForm._sysDefine.ShowParas.IsShowTG) _sMPUnit += MainForm.rm.GetString("G_TG") + ":" + General.Public_Function.getMPUnit(NewMSChart.DataDefine.MPParaTypeEnum.TG) + "  ";
                    if (MainForm._sysDefine.ShowParas.IsShowUA) _sMPUnit += MainForm.rm.GetString("G_UA") + ":" + General.Public_Function.getMPUnit(NewMSChart.DataDefine.MPParaTypeEnum.UA) + "  ";
                    if (MainForm._sysDefine.ShowParas.IsShowLAC) _sMPUnit += MainForm.rm.GetString("S_LAC_C") + ":" + General.Public_Function.getMPUnit(NewMSChart.DataDefine.MPParaTypeEnum.Lactate) + "  ";
                    if (MainForm._sysDefine.ShowParas.IsShowHb) _sMPUnit += MainForm.rm.GetString("G_Hb") + ":" + General.Public_Function.getMPUnit(NewMSChart.DataDefine.MPParaTypeEnum.Hb) + "  ";
                    l_Unit.Text = _sMPUnit;
                    break;
                // Only _sOtherUnit is built for IRT; Query() later copies it into the label.
                case QueryTableEnum.Irt:
                    _sOtherUnit = MainForm.rm.GetString("S_IRT") + ":" + General.Public_Function.getIrtUnit();
                    l_Unit.Text = _sBGUnit;
                    break;
                default:
                    // BP, BW and O2 have no unit line, so the label is cleared.
                    l_Unit.Text = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// Builds the columns, widths, row heights and shared styles for one grid according to
        /// _NowQuery and the language; mdgv.Size must already be set.
        /// </summary>
        private void initmdgvUI(HOME.H_dataGridView mdgv)
        {
            int bakColumnWidth = 100;
            int columnDate = 200;
            int tempWidth = 0;
            int bakdgvWidth = mdgv.Size.Width;
            int bakdgvHeight = mdgv.Size.Height;
            // Row height is the grid height divided by the glucose row count, rounded down by
            // integer division; for example 452 / 9 gives 50.
            int bakRowHeight = Convert.ToInt16(Math.Floor((Convert.ToDecimal(mdgv.Size.Height / _BGTable.BGRowCount))));
            l_Unit.Text = _sBGUnit;
            Setting.ST_Display.LanguageEnum language = (Setting.ST_Display.LanguageEnum)Properties.Settings.Default.LangNo;

            mdgv.dataGridView1.Columns.Clear();

            // Sets the width of column 0 (columnDate) and a base width for the others; column 0 is
            // two base widths for BG and IRT and one base width otherwise.
            switch (_NowQuery)
            {
                case QueryTableEnum.BG:
                    // BG example: a width of 900 gives a base of 100 and a date column of 200.
                    bakColumnWidth = Convert.ToInt16(bakdgvWidth / 9);
                    columnDate = bakColumnWidth * 2;
                    mdgv.dataGridView1.ColumnCount = _BGTable.BGColumnCount;
                    break;
                case QueryTableEnum.MP:
                    // MP splits the width left after a 200 date allowance among the enabled
                    // measures, then also gives the date column that base width; for example (900
                    // - 200) / 4 = 175. _MPParasCount must not be zero here.
                    bakColumnWidth = Convert.ToInt16((bakdgvWidth - columnDate) / _MPParasCount);
                    columnDate = bakColumnWidth;
                    mdgv.dataGridView1.ColumnCount = _MPColumns.Count;
                    break;
                case QueryTableEnum.BP:
                    bakColumnWidth = Convert.ToInt16(bakdgvWidth / 4);
                    columnDate = bakColumnWidth;
                    mdgv.dataGridView1.ColumnCount = _BPTable.BPColumnCount;
                    break;
                case QueryTableEnum.BW:
                    bakColumnWidth = Convert.ToInt16(bakdgvWidth / 3);
                    columnDate = bakColumnWidth;
                    mdgv.dataGridView1.ColumnCount = _BWTable.Para2ColumnCount;
                    break;
                case QueryTableEnum.O2:
                    bakColumnWidth = Convert.ToInt16(bakdgvWidth / 3);
                    columnDate = bakColumnWidth;
                    mdgv.dataGridView1.ColumnCount = _O2Table.Para2ColumnCount;
                    break;
                case QueryTableEnum.Irt:
                    bakColumnWidth = Convert.ToInt16(bakdgvWidth / 8);
                    columnDate = bakColumnWidth * 2;
                    mdgv.dataGridView1.ColumnCount = _IrtTable.Para1ColumnCount;
                    break;
            }

            mdgv.dataGridView1.BackgroundColor = NewPCLink.General.SoftwareDefined.color_white;
            mdgv.dataGridView1.setBackgroundImage(NewPCLink.Properties.Resources.dgv_StatisticTable);
            mdgv.dataGridView1.Size = mdgv.Size;
            mdgv.dataGridView1.ScrollBars = ScrollBars.None;
            // The grid is disabled and has no scroll bars, so it works only as a fixed display and
            // all rows must fit its height.
            mdgv.dataGridView1.Enabled = false;
            mdgv.dataGridView1.RowTemplate.Height = bakRowHeight;
            // The last row takes the remainder: for example 452 - 50 * 8 = 52, so nine rows fill
            // 452 exactly.
            _lastRowHeight = bakdgvHeight - (bakRowHeight * (_BGTable.BGRowCount - 1));
            mdgv.dataGridView1.AutoSize = false;
            mdgv.dataGridView1.AllowUserToAddRows = false;
            mdgv.dataGridView1.AllowUserToDeleteRows = false;
            mdgv.dataGridView1.AllowUserToResizeColumns = false;
            mdgv.dataGridView1.AllowUserToResizeRows = false;
            mdgv.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            mdgv.dataGridView1.ColumnHeadersVisible = false;
            mdgv.dataGridView1.RowHeadersVisible = false;
            mdgv.dataGridView1.BorderStyle = BorderStyle.None;
            mdgv.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            mdgv.dataGridView1.Columns[0].Width = columnDate;

            // Column 0 gets a wider left padding (15) than the later padding (3); both are scaled
            // to the screen.
            Padding mPadding = new Padding(NewPCLink.General.Public_Function.getReSizeLength(15), NewPCLink.General.Public_Function.getReSizeLength(3), NewPCLink.General.Public_Function.getReSizeLength(5), NewPCLink.General.Public_Function.getReSizeLength(3));
            Padding mPadding2 = new Padding(NewPCLink.General.Public_Function.getReSizeLength(3), NewPCLink.General.Public_Function.getReSizeLength(3), NewPCLink.General.Public_Function.getReSizeLength(5), NewPCLink.General.Public_Function.getReSizeLength(3));
            mdgv.dataGridView1.Columns[0].CellTemplate.Style.Padding = mPadding;

            // tempWidth adds up the widths given so far, starting with the date column; each
            // middle column adds the base width, and the last column takes whatever width is left,
            // so the columns always sum to the grid width.
            tempWidth = columnDate;
            switch (language)
            {
                case Setting.ST_Display.LanguageEnum.Italian:
                    // Italian narrows the BG base to width / 10, which widens the last column; for
                    // example 900 with 8 columns gives 200 + 6 * 90 = 740, leaving 160 for the
                    // last column.
                    if (_NowQuery == QueryTableEnum.BG) bakColumnWidth = Convert.ToInt16(bakdgvWidth / 10);
                    for (int i = 1; i < mdgv.dataGridView1.ColumnCount; i++)
                    {
                        if (i < mdgv.dataGridView1.ColumnCount - 1) tempWidth += bakColumnWidth;
                        else bakColumnWidth = bakdgvWidth - tempWidth;
                        mdgv.dataGridView1.Columns[i].Width = bakColumnWidth;
                        mdgv.dataGridView1.Columns[i].CellTemplate.Style.Padding = mPadding2;
                    }
                    break;
                default:
                    for (int i = 1; i < mdgv.dataGridView1.ColumnCount; i++)
                    {
                        if (i < mdgv.dataGridView1.ColumnCount - 1) tempWidth += bakColumnWidth;
                        else bakColumnWidth = bakdgvWidth - tempWidth;
                        mdgv.dataGridView1.Columns[i].Width = bakColumnWidth;
                        mdgv.dataGridView1.Columns[i].CellTemplate.Style.Padding = mPadding2;
                    }
                    break;
            }


            // Header text is white on a transparent back, so it shows over the grid background
            // image; the selection colours match the normal ones, so a selected cell looks the
            // same.
            header.BackColor = Color.Transparent;
            header.ForeColor = General.SoftwareDefined.color_white;
            switch (language)
            {
                // German and French headers use the 14 font instead of 16; the setting reads the
                // enum value as it is spelled.
                case Setting.ST_Display.LanguageEnum.German:
                case Setting.ST_Display.LanguageEnum.Franch:
                    header.Font = General.Public_Function.getReFont(General.SoftwareDefined.font_R_14);
                    break;
                default:
                    header.Font = General.Public_Function.getReFont(General.SoftwareDefined.font_R_16);
                    break;
            }

            header.SelectionBackColor = Color.Transparent;
            header.SelectionForeColor = General.SoftwareDefined.color_white;
            header.Alignment = DataGridViewContentAlignment.MiddleLeft;
            header.WrapMode = DataGridViewTriState.False;

            row.BackColor = Color.Transparent;
            row.ForeColor = General.SoftwareDefined.color_black;
            row.Font = General.Public_Function.getReFont(General.SoftwareDefined.font_R_16);
            row.SelectionBackColor = Color.Transparent;
            row.SelectionForeColor = General.SoftwareDefined.color_black;
            row.Alignment = DataGridViewContentAlignment.MiddleLeft;
            row.WrapMode = DataGridViewTriState.False;

            // Only vertical white lines separate the columns, which replaces the Single border
            // style set above.
            mdgv.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
            mdgv.dataGridView1.GridColor = General.SoftwareDefined.color_white;
        }



        /// <summary>
        /// Fills the active grid with fresh results; set() must have run first so that the columns,
        /// the _lastRowHeight value and the header and row styles exist. If a calculator returns
        /// false, the grid is left empty, but Reload still runs.
        /// </summary>
        public void Query()
        {
            setUnit();
            string[,] result;
            string[] temp;

            switch (_NowQuery)
            {
                case QueryTableEnum.BG:
                    l_Unit.Text = _sBGUnit;
                    dgv_BG.dataGridView1.Rows.Clear();
                    if (_BGTable.CalculateTableData())
                    {
                        result = _BGTable.GetResult();
                        // Copies row i of the result matrix into a string array as wide as the
                        // table's column count; row 0 becomes the header and the last row gets the
                        // remainder height.
                        for (int i = 0; i < _BGTable.BGRowCount; i++)
                        {
                            temp = new string[_BGTable.BGColumnCount];
                            for (int j = 0; j < temp.Length; j++)
                            {
                                temp[j] = result[i, j];
                            }
                            dgv_BG.dataGridView1.Rows.Add(temp);
                            if (i == 0) dgv_BG.dataGridView1.Rows[i].DefaultCellStyle = header;
                            else dgv_BG.dataGridView1.Rows[i].DefaultCellStyle = row;
                            if (i == _BGTable.BGRowCount - 1) dgv_BG.dataGridView1.Rows[i].Height = _lastRowHeight;
                        }
                    }
                    dgv_BG.Reload();
                    break;
                case QueryTableEnum.MP:
                    dgv_MP.dataGridView1.Rows.Clear();
                    if (_MPTable.CalculateTableData())
                    {
                        result = _MPTable.GetResult();
                        for (int i = 0; i < _MPTable.MPRowCount; i++)
                        {
                            // Copies the date column plus the column of each enabled measure
                            // (_MPParasCount + 1 cells), so disabled measures are not shown.
                            temp = new string[_MPParasCount + 1];
                            for (int j = 0; j < temp.Length; j++) temp[j] = result[i, _MPColumns[j]];
                            dgv_MP.dataGridView1.Rows.Add(temp);
                            if (i == 0) dgv_MP.dataGridView1.Rows[i].DefaultCellStyle = header;
                            else dgv_MP.dataGridView1.Rows[i].DefaultCellStyle = row;
                            if (i == _MPTable.MPRowCount - 1) dgv_MP.dataGridView1.Rows[i].Height = _lastRowHeight;
                        }
                        // Colours rows 1 to 8 of the active measure's column; the grid needs at
                        // least 9 rows and a column at MPIndex, which holds only when
                        // CalculateTableData succeeded.
                        for (int i = 1; i <= 8; i++)
                        {
                            dgv_MP.dataGridView1[MPIndex, i].Style.ForeColor = MPFontColor;
                        }
                    }
                    dgv_MP.Reload();
                    break;
                case QueryTableEnum.BP:
                    dgv_Other.dataGridView1.Rows.Clear();
                    if (_BPTable.CalculateTableData())
                    {
                        result = _BPTable.GetResult();
                        for (int i = 0; i < _BPTable.BPRowCount; i++)
                        {
                            // BP rows copy four cells; BW, O2 and IRT copy three cells or their
                            // table's column count.
                            temp = new string[4];
                            for (int j = 0; j < temp.Length; j++)
                            {
                                temp[j] = result[i, j];
                            }
                            dgv_Other.dataGridView1.Rows.Add(temp);
                            if (i == 0) dgv_Other.dataGridView1.Rows[i].DefaultCellStyle = header;
                            else dgv_Other.dataGridView1.Rows[i].DefaultCellStyle = row;
                            if (i == _BPTable.BPRowCount - 1) dgv_Other.dataGridView1.Rows[i].Height = _lastRowHeight;
                        }
                    }
                    dgv_Other.Reload();
                    break;
                case QueryTableEnum.BW:
                    dgv_Other.dataGridView1.Rows.Clear();
                    // Weight data is requested with the Height type argument, and O2 with O2SAT;
                    // each result has Para2RowCount rows.
                    if (_BWTable.CalculateTableData(NewMSChart.DataDefine.Para2TypeEnum.Weight))
                    {
                        result = _BWTable.GetResult();
                        for (int i = 0; i < _BWTable.Para2RowCount; i++)
                        {
                            temp = new string[3];
                            for (int j = 0; j < temp.Length; j++)
                            {
                                temp[j] = result[i, j];
                            }
                            dgv_Other.dataGridView1.Rows.Add(temp);
                            if (i == 0) dgv_Other.dataGridView1.Rows[i].DefaultCellStyle = header;
                            else dgv_Other.dataGridView1.Rows[i].DefaultCellStyle = row;
                            if (i == _BWTable.Para2RowCount - 1) dgv_Other.dataGridView1.Rows[i].Height = _lastRowHeight;
                        }
                    }
                    dgv_Other.Reload();
                    break;
                case QueryTableEnum.O2:
                    dgv_Other.dataGridView1.Rows.Clear();
                    if (_O2Table.CalculateTableData(NewMSChart.DataDefine.Para2TypeEnum.SPO2))
                    {
                        result = _O2Table.GetResult();
                        for (int i = 0; i < _O2Table.Para2RowCount; i++)
                        {
                            temp = new string[3];
                            for (int j = 0; j < temp.Length; j++)
                            {
                                temp[j] = result[i, j];
                            }
                            dgv_Other.dataGridView1.Rows.Add(temp);
                            if (i == 0) dgv_Other.dataGridView1.Rows[i].DefaultCellStyle = header;
                            else dgv_Other.dataGridView1.Rows[i].DefaultCellStyle = row;
                            if (i == _O2Table.Para2RowCount - 1) dgv_Other.dataGridView1.Rows[i].Height = _lastRowHeight;
                        }
                    }
                    dgv_Other.Reload();
                    break;
                case QueryTableEnum.Irt:
                    // Unlike the other cases, IRT sets the label from _sOtherUnit, which setUnit
                    // has just built.
                    l_Unit.Text = _sOtherUnit;
                    dgv_Other.dataGridView1.Rows.Clear();
                    if (_IrtTable.CalculateTableData(NewMSChart.DataDefine.Para1TypeEnum.IRT))
                    {
                        result = _IrtTable.GetResult();
                        for (int i = 0; i < _IrtTable.Para1RowCount; i++)
                        {
                            temp = new string[_IrtTable.Para1ColumnCount];
                            for (int j = 0; j < temp.Length; j++)
                            {
                                temp[j] = result[i, j];
                            }
                            dgv_Other.dataGridView1.Rows.Add(temp);
                            if (i == 0) dgv_Other.dataGridView1.Rows[i].DefaultCellStyle = header;
                            else dgv_Other.dataGridView1.Rows[i].DefaultCellStyle = row;
                            if (i == _IrtTable.Para1RowCount - 1) dgv_Other.dataGridView1.Rows[i].Height = _lastRowHeight;
                        }
                    }
                    dgv_Other.Reload();
                    break;
            }

        }

        /// <summary>
        /// Paint handler of the glucose background box: it grows the box 4 scaled units past the
        /// grid, then fills a gray rounded rectangle over its client area.
        /// </summary>
        private void pb_BackGround_Paint(object sender, PaintEventArgs e)
        {
            pb_BackGround_BG.Size = new Size(dgv_BG.Size.Width + General.Public_Function.getReSizeLength(4), dgv_BG.Size.Height + General.Public_Function.getReSizeLength(4));
            GraphicsPath gp = new GraphicsPath();
            Rectangle r = pb_BackGround_BG.ClientRectangle;
            // The corner arcs use a scaled 45-unit square; the top edge starts TopLeftOffset
            // early, and locateOffset moves the top and left edges one pixel outward.
            int TopLeft = 45;
            int TopLeftOffset = 15;
            int locateOffset = 1;
            TopLeft = General.Public_Function.getReSizeLength(TopLeft);
            TopLeftOffset = General.Public_Function.getReSizeLength(TopLeftOffset);

            // The path goes clockwise: top edge, top-right arc (270 to 360 degrees), right edge,
            // bottom-right arc, bottom edge, bottom-left arc, left edge, top-left arc;
            // CloseAllFigures joins the end back to the start.
            gp.AddLine(r.Left + TopLeft - TopLeftOffset, r.Top - locateOffset, r.Right - TopLeft, r.Top - locateOffset);
            gp.AddArc(r.Right - TopLeft, r.Top - locateOffset, TopLeft, TopLeft, 270, 90);
            gp.AddLine(r.Right, r.Top + TopLeft, r.Right, r.Bottom - TopLeft);
            gp.AddArc(r.Right - TopLeft, r.Bottom - TopLeft, TopLeft, TopLeft, 0, 90);
            gp.AddLine(r.Right - TopLeft, r.Bottom, r.Left + TopLeft, r.Bottom);
            gp.AddArc(r.Left - locateOffset, r.Bottom - TopLeft, TopLeft, TopLeft, 90, 90);
            gp.AddLine(r.Left - locateOffset, r.Top + TopLeft, r.Left - locateOffset, r.Bottom - TopLeft);
            gp.AddArc(r.Left - locateOffset, r.Top - locateOffset, TopLeft, TopLeft, 180, 90);
            gp.CloseAllFigures();
            using (SolidBrush brush = new SolidBrush(General.SoftwareDefined.color_SFGray)) e.Graphics.FillPath(brush, gp);
            gp.Dispose();
        }


        #region UI

        /// <summary>
        /// Records each direct child's design-time placement in its Tag as UI_info, and sets
        /// picture boxes to stretch, so reloadSize can rescale them later.
        /// </summary>
        private void saveUISize()
        {
            Tag = new General.UI_info(this);
            foreach (Control r in Controls)
            {
                if (r is PictureBox)
                {
                    ((PictureBox)r).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)r).BackgroundImageLayout = ImageLayout.Stretch;
                }
                r.Tag = new General.UI_info(r);
            }
        }

        /// <summary>
        /// Reapplies the scaled location and size of each direct child that has a UI_info Tag, and
        /// the font for labels; the grids and the BG and MP background boxes are skipped because
        /// decidePos and set() size them.
        /// </summary>
        private void reloadSize()
        {
            foreach (Control r in Controls)
            {
                if (r == pb_BackGround_BG || r == pb_BackGround_MP || r == dgv_BG || r == dgv_MP || r == dgv_Other) continue;
                if (r.Tag == null) continue;
                General.UI_info ui = (General.UI_info)r.Tag;
                r.Location = General.Public_Function.getReLocation(ui.getLocalPoint());
                r.Size = General.Public_Function.getReSize(ui.getSize());
                if (r is Label) r.Font = General.Public_Function.getReFont(ui.getFont());
            }

        }

        /// <summary>
        /// Releases the designer container when disposing, then lets the base class dispose the
        /// child controls.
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
        /// Creates the designer controls, puts the three background boxes in p_Container, and adds
        /// the icon, panel and unit label to the control; layout is suspended while properties are
        /// set and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgv_BG = new NewPCLink.HOME.H_dataGridView();
            this.dgv_MP = new NewPCLink.HOME.H_dataGridView();
            this.dgv_Other = new NewPCLink.HOME.H_dataGridView();
            this.pb_BackGround_BG = new System.Windows.Forms.PictureBox();
            this.l_Unit = new System.Windows.Forms.Label();
            this.p_Container = new System.Windows.Forms.Panel();
            this.pb_BackGround_BP = new System.Windows.Forms.PictureBox();
            this.pb_BackGround_MP = new System.Windows.Forms.PictureBox();
            this.pb_Item = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pb_BackGround_BG)).BeginInit();
            this.p_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_BackGround_BP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_BackGround_MP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Item)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv_BG
            // 
            this.dgv_BG.BackColor = System.Drawing.Color.White;
            this.dgv_BG.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.dgv_BG.Location = new System.Drawing.Point(0, 0);
            this.dgv_BG.Margin = new System.Windows.Forms.Padding(0);
            this.dgv_BG.Name = "dgv_BG";
            this.dgv_BG.Size = new System.Drawing.Size(581, 504);
            this.dgv_BG.TabIndex = 0;
            // 
            // dgv_MP
            // 
            this.dgv_MP.BackColor = System.Drawing.Color.White;
            this.dgv_MP.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.dgv_MP.Location = new System.Drawing.Point(0, 0);
            this.dgv_MP.Margin = new System.Windows.Forms.Padding(0);
            this.dgv_MP.Name = "dgv_MP";
            this.dgv_MP.Size = new System.Drawing.Size(581, 504);
            this.dgv_MP.TabIndex = 0;
            // 
            // dgv_Other
            // 
            this.dgv_Other.BackColor = System.Drawing.Color.White;
            this.dgv_Other.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.dgv_Other.Location = new System.Drawing.Point(0, 0);
            this.dgv_Other.Margin = new System.Windows.Forms.Padding(0);
            this.dgv_Other.Name = "dgv_Other";
            this.dgv_Other.Size = new System.Drawing.Size(581, 504);
            this.dgv_Other.TabIndex = 0;
            // 
            // pb_BackGround_BG
            // 
            this.pb_BackGround_BG.BackgroundImage = global::NewPCLink.Properties.Resources.dgv_StatisticTable;
            this.pb_BackGround_BG.Location = new System.Drawing.Point(15, 236);
            this.pb_BackGround_BG.Name = "pb_BackGround_BG";
            this.pb_BackGround_BG.Size = new System.Drawing.Size(388, 163);
            this.pb_BackGround_BG.TabIndex = 6;
            this.pb_BackGround_BG.TabStop = false;
            this.pb_BackGround_BG.Paint += new System.Windows.Forms.PaintEventHandler(this.pb_BackGround_Paint);
            // 
            // l_Unit
            // 
            this.l_Unit.AutoSize = true;
            this.l_Unit.BackColor = System.Drawing.Color.Transparent;
            this.l_Unit.Location = new System.Drawing.Point(67, 39);
            this.l_Unit.Name = "l_Unit";
            this.l_Unit.Size = new System.Drawing.Size(33, 12);
            this.l_Unit.TabIndex = 8;
            this.l_Unit.Text = "label1";
            // 
            // p_Container
            // 
            this.p_Container.BackColor = System.Drawing.SystemColors.Control;
            this.p_Container.Controls.Add(this.pb_BackGround_BP);
            this.p_Container.Controls.Add(this.pb_BackGround_MP);
            this.p_Container.Controls.Add(this.pb_BackGround_BG);
            this.p_Container.Location = new System.Drawing.Point(57, 54);
            this.p_Container.Name = "p_Container";
            this.p_Container.Size = new System.Drawing.Size(843, 440);
            this.p_Container.TabIndex = 10;
            // 
            // pb_BackGround_BP
            // 
            this.pb_BackGround_BP.Location = new System.Drawing.Point(254, 124);
            this.pb_BackGround_BP.Name = "pb_BackGround_BP";
            this.pb_BackGround_BP.Size = new System.Drawing.Size(334, 192);
            this.pb_BackGround_BP.TabIndex = 13;
            this.pb_BackGround_BP.TabStop = false;
            // 
            // pb_BackGround_MP
            // 
            this.pb_BackGround_MP.Location = new System.Drawing.Point(467, 236);
            this.pb_BackGround_MP.Name = "pb_BackGround_MP";
            this.pb_BackGround_MP.Size = new System.Drawing.Size(334, 192);
            this.pb_BackGround_MP.TabIndex = 11;
            this.pb_BackGround_MP.TabStop = false;
            // 
            // pb_Item
            // 
            this.pb_Item.Location = new System.Drawing.Point(784, 3);
            this.pb_Item.Name = "pb_Item";
            this.pb_Item.Size = new System.Drawing.Size(101, 51);
            this.pb_Item.TabIndex = 11;
            this.pb_Item.TabStop = false;
            // 
            // S_StatisticTableNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pb_Item);
            this.Controls.Add(this.p_Container);
            this.Controls.Add(this.l_Unit);
            this.Name = "S_StatisticTableNew";
            this.Size = new System.Drawing.Size(941, 561);
            ((System.ComponentModel.ISupportInitialize)(this.pb_BackGround_BG)).EndInit();
            this.p_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_BackGround_BP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_BackGround_MP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Item)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
