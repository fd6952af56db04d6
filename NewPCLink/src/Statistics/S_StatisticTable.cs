/*
 * Shows statistic tables for up to six groups inside a user control. Each table is drawn as a
 * borderless, read-only grid over a background image. The constructor builds the child controls,
 * reads which groups are enabled from the settings and the system definition into _showParaList,
 * and fills the selector with those groups. A caller must then call set, which sizes the control
 * and lays out and configures each enabled grid. Query comes after set and relies on the columns,
 * styles and last-row height that set prepares; it computes each table through its table object
 * and copies the resulting strings into the grids. The BP, BW, O2 and Irt groups share one grid,
 * dgv_Other, and one background box, so the last of them enabled in that order decides that grid's
 * layout and rows.
 */
using NewPCLink.General;
using NewPCLink.Properties;
using NewPCLink.Setting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NewPCLink.HOME;
using NewPCLink.Statistics;

namespace NewPCLink.Statistics
{
    /// <summary>
    /// Windows Forms user control that, besides its child controls, owns one table object per
    /// group; those objects compute the rows that Query shows.
    /// </summary>
    public class S_StatisticTable : UserControl
    {
        #region "字段"

        /// <summary>
        /// Unscaled height per row. set multiplies it by the BG table's row count to get the height
        /// of every grid; for example, a row count of 6 gives 300 before scaling.
        /// </summary>
        private const int _RowHeight = 50;

        /// <summary>
        /// 第一欄左方距離
        /// </summary>
        private const int _LeftPos = 2;

        /// <summary>
        /// 表格寬度
        /// </summary>
        private int _H_dataGridViewWidth = 0;

        /// <summary>
        /// 表格高度
        /// </summary>
        private int _H_dataGridViewHeight = 0;

        /// <summary>
        /// One flag per group, indexed by the number behind each selector item: 0 BG, 1 MP, 2 BP, 3
        /// SPO2 (O2 table), 4 BW, 5 Irt. decideShowParas fills it in the constructor, and every
        /// method that reads indexes 0 to 5 relies on that having run.
        /// </summary>
        private List<bool> _showParaList = new List<bool>();
        /// <summary>
        /// Number of MP sub-parameters switched on in the system definition. It divides the MP
        /// grid's width, and the MP grid is only laid out when flag 1 is true, which requires this
        /// count to be above zero.
        /// </summary>
        private int _MPParasCount = 0;
        /// <summary>
        /// Maps each MP grid column to a result column. For example, with only the second and third
        /// sub-parameters shown it holds 0, 2, 3, so grid column 1 takes result column 2.
        /// </summary>
        private List<int> _MPColumns;//顯示的統計表欄位: 第 0 欄與各啟用項目的欄
        /// <summary>
        /// Shared between tables. initmdgvUI sets it for every kind except MP, which reuses
        /// whatever the previous call left; with BG enabled, the MP grid's first column therefore
        /// matches the BG grid's.
        /// </summary>
        private int _FirstColumnWidth = 0;//第一欄寬度
        /// <summary>
        /// Height given to each grid's final row in Query. It takes up the pixels left over after
        /// the other rows are rounded down, and every initmdgvUI call recomputes it.
        /// </summary>
        private int _lastRowHeight = 0;//最後一列高度

        /// <summary>
        /// Computes the BG rows. Its BGRowCount also sets the row count used to size every grid,
        /// not only the BG one.
        /// </summary>
        private S_BG_Table _BGTable = null;
        private NewPCLink.General.S_MP_Table _MPTable = null;
        private NewPCLink.General.S_BP_Table _BPTable = null;
        /// <summary>
        /// BW and O2 share the Para2 table type; only the type argument that Query passes to
        /// CalculateTableData tells them apart.
        /// </summary>
        private NewPCLink.General.S_Para2_Table _BWTable = null;
        private NewPCLink.General.S_Para2_Table _O2Table = null;
        /// <summary>
        /// Irt uses the Para1 table type and is given a two-column grid.
        /// </summary>
        private NewPCLink.General.S_Para1_Table _IrtTable = null;


        /// <summary>
        /// Label text listing a name and unit for each shown MP sub-parameter; setUnit rebuilds it.
        /// </summary>
        private string _sMPUnit = string.Empty;
        /// <summary>
        /// Label text for BG. setUnit rebuilds it, and initmdgvUI, Query and the first page button
        /// put it back on l_Unit.
        /// </summary>
        private string _sBGUnit = string.Empty;

        /// <summary>
        /// 現在查詢項目
        /// </summary>
        private QueryTableEnum _nowQuery = QueryTableEnum.BG;

        /// <summary>
        /// Style shared by every data row (each row after the first) of all grids. Its fields are
        /// only set in initmdgvUI, so Query applies the intended look only after set has run.
        /// </summary>
        private DataGridViewCellStyle row = new DataGridViewCellStyle();
        /// <summary>
        /// Style shared by row 0 of every grid, which acts as the visible header because column
        /// headers are hidden.
        /// </summary>
        private DataGridViewCellStyle header = new DataGridViewCellStyle();

        /// <summary>
        /// Container that Dispose releases when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region "方法-Public"

        /// <summary>
        /// Order matters here. InitializeComponent must create uC_QueryPara and the other children
        /// first, and Init must fill _showParaList before initControls reads its six entries.
        /// </summary>
        public S_StatisticTable()
        {
            InitializeComponent();
            Init();
            initControls();
        }

        /// <summary>
        /// Styles the control and the selector. It then adds one selector item per enabled group,
        /// keyed by the group's index as a string, and selects the first enabled one. With no group
        /// enabled, the selector stays empty and nothing is selected.
        /// </summary>
        private void initControls()
        {
            this.BackColor = SoftwareDefined.color_white;

            p_Container.BackColor = SoftwareDefined.color_white;
            p_Container.AutoScroll = false;

            // Empties the container, which removes the background boxes placed there by
            // InitializeComponent; set adds the grids back later.
            p_Container.Controls.Clear();

            uC_QueryPara.select += UC_Para_select;
            uC_QueryPara.setFont(SoftwareDefined.font_L_10);
            uC_QueryPara.setBackgroundImage(Resources.S_CustomRange);
            uC_QueryPara.setBackground_Color(SoftwareDefined.color_SysBlack);
            
            uC_QueryPara.Clear_All_Item();
            if (_showParaList[0])
            {
                uC_QueryPara.addItem(MainForm.rm.GetString("S_BG_C"), ((byte)0).ToString());
            }
            if (_showParaList[1])
            {
                uC_QueryPara.addItem(MainForm.rm.GetString("L_BloodParameters"), ((byte)1).ToString());
            }
            if (_showParaList[2])
            {
                uC_QueryPara.addItem(MainForm.rm.GetString("S_BP"), ((byte)2).ToString());
            }
            if (_showParaList[3])
            {
                uC_QueryPara.addItem(MainForm.rm.GetString("S_SPO2"), ((byte)3).ToString());
            }
            if (_showParaList[4])
            {
                uC_QueryPara.addItem(MainForm.rm.GetString("S_BWBMI"), ((byte)4).ToString());
            }
            if (_showParaList[5])
            {
                uC_QueryPara.addItem(MainForm.rm.GetString("S_IRT"), ((byte)5).ToString());
            }

            // Index i matches the item keys added above, so the first true flag selects its own
            // item and the method returns.
            for (int i = 0; i < _showParaList.Count; i++)
            {
                if (_showParaList[i])
                {
                    uC_QueryPara.setSelect(i.ToString());
                    return;
                }
            }
        }

        /// <summary>
        /// Converts the selected item key back into a QueryTableEnum through its byte value. It
        /// only records the choice in _nowQuery and refreshes no grid. A key that is not a whole
        /// number from 0 to 255 makes Convert.ToByte throw.
        /// </summary>
        private void UC_Para_select(string select)
        {
            QueryTableEnum newPara = (QueryTableEnum)Convert.ToByte(select);

            if (_nowQuery != newPara)
            {
                _nowQuery = newPara;
            }
        }

        /// <summary>
        /// Lays out the control for a target size and prepares each enabled grid; Query must follow
        /// to fill the rows. Grid width is the given width minus 35 (935 gives 900), and grid
        /// height is _RowHeight times the BG row count, both before scaling.
        /// </summary>
        internal void set(int mWidth, int mHeight)
        {
            // Runs first so the unit strings exist before initmdgvUI copies the BG one onto the
            // label.
            setUnit();
            // Clearing first means a repeated call keeps no grid for a group that is now disabled.
            p_Container.Controls.Clear();
            this.Size = Public_Function.getReSize(new Size(mWidth, mHeight));
            p_Container.Location = Public_Function.getReLocation(new Point(0, 20));

            _H_dataGridViewWidth = mWidth - 35;
            _H_dataGridViewHeight = _RowHeight * _BGTable.BGRowCount;

            // decidePos needs the two sizes computed just above, because it sizes the container
            // and places the page buttons from them.
            decidePos();

            if (_showParaList[0])
            {
                dgv_BG.Size = Public_Function.getReSize(new Size(_H_dataGridViewWidth, _H_dataGridViewHeight));
                initmdgvUI(dgv_BG, QueryTableEnum.BG);
                p_Container.Controls.Add(dgv_BG);
            }
            // Keep BG before MP: the MP case in initmdgvUI reuses the _FirstColumnWidth that the
            // BG call leaves behind.
            if (_showParaList[1])
            {
                dgv_MP.Size = Public_Function.getReSize(new Size(_H_dataGridViewWidth, _H_dataGridViewHeight));
                initmdgvUI(dgv_MP, QueryTableEnum.MP);
                p_Container.Controls.Add(dgv_MP);
            }
            // BP, BW, O2 and Irt all reconfigure dgv_Other, and each call clears its columns. The
            // last enabled group in this order (BP, BW, O2, Irt, the same order Query uses)
            // therefore sets the final layout.
            if (_showParaList[2])
            {
                dgv_Other.Size = Public_Function.getReSize(new Size(_H_dataGridViewWidth, _H_dataGridViewHeight));
                initmdgvUI(dgv_Other, QueryTableEnum.BP);
                p_Container.Controls.Add(dgv_Other);
            }
            if (_showParaList[4])
            {
                dgv_Other.Size = Public_Function.getReSize(new Size(_H_dataGridViewWidth, _H_dataGridViewHeight));
                initmdgvUI(dgv_Other, QueryTableEnum.BW);
                p_Container.Controls.Add(dgv_Other);
            }
            if (_showParaList[3])
            {
                dgv_Other.Size = Public_Function.getReSize(new Size(_H_dataGridViewWidth, _H_dataGridViewHeight));
                initmdgvUI(dgv_Other, QueryTableEnum.O2);
                p_Container.Controls.Add(dgv_Other);
            }
            if (_showParaList[5])
            {
                dgv_Other.Size = Public_Function.getReSize(new Size(_H_dataGridViewWidth, _H_dataGridViewHeight));
                initmdgvUI(dgv_Other, QueryTableEnum.Irt);
                p_Container.Controls.Add(dgv_Other);
            }
        }

        #endregion

        #region "方法-Private"

        /// <summary>
        /// Creates one table object per group and then works out which groups are shown. The table
        /// objects must exist before set, which reads _BGTable.BGRowCount.
        /// </summary>
        void Init()
        {
            _BGTable = new S_BG_Table();
            _MPTable = new NewPCLink.General.S_MP_Table();
            _BPTable = new NewPCLink.General.S_BP_Table();
            _O2Table = new NewPCLink.General.S_Para2_Table();
            _BWTable = new NewPCLink.General.S_Para2_Table();
            _IrtTable = new NewPCLink.General.S_Para1_Table();

            decideShowParas();
        }

        /// <summary>
        /// Builds _showParaList from the settings. The MP entry is true when at least one of the
        /// six MP sub-parameters is shown. The loop walks the flags in a fixed order, so _MPColumns
        /// lists result columns 1 to 6 in that order after the leading 0; for example, with KET and
        /// UA shown the count is 2 and the columns are 0, 1, 4.
        /// </summary>
        void decideShowParas()
        {
            List<bool> showMpParasList = new List<bool>();
            showMpParasList.Add(MainForm._sysDefine.ShowParas.IsShowKET);
            showMpParasList.Add(MainForm._sysDefine.ShowParas.IsShowCHOL);
            showMpParasList.Add(MainForm._sysDefine.ShowParas.IsShowTG);
            showMpParasList.Add(MainForm._sysDefine.ShowParas.IsShowUA);
            showMpParasList.Add(MainForm._sysDefine.ShowParas.IsShowLAC);
            showMpParasList.Add(MainForm._sysDefine.ShowParas.IsShowHb);

            _MPParasCount = 0;
            _MPColumns = new List<int> { 0 };

            for (int i = 0; i < showMpParasList.Count; i++)
            {
                if (showMpParasList[i]) { _MPParasCount++; _MPColumns.Add(i + 1); }
            }

            // Clearing first keeps the list at exactly six entries if this method runs again.
            _showParaList.Clear();
            _showParaList.Add(Settings.Default.ActiveBG);
            _showParaList.Add(_MPParasCount > 0 ? true : false);
            _showParaList.Add(Settings.Default.ActiveBP);
            _showParaList.Add(Settings.Default.ActiveSPO2);
            _showParaList.Add(Settings.Default.ActiveBW);
            _showParaList.Add(Settings.Default.ActiveIrt);
        }

        /// <summary>
        /// 決定座標位置
        /// </summary>
        private void decidePos()
        {
            // Vertical offset of the grids inside the container; the container is made this much
            // taller than the grids.
            int statisticsY = 10;

            l_Unit.Location = Public_Function.getReLocation(new Point(_LeftPos, 0));
            l_Unit.BringToFront();
            p_Container.Size = Public_Function.getReSize(new Size(_H_dataGridViewWidth, _H_dataGridViewHeight + statisticsY));
            // The selector gets raw coordinates, without the getReLocation scaling used for the
            // other controls.
            uC_QueryPara.Location = new Point(500, 0);

            // Places the page buttons side by side, 10 pixels below the container, with the first
            // starting 10 pixels left of the container's horizontal middle.
            int Page_x = Convert.ToInt16(p_Container.Size.Width / 2 - 10);
            int Page_y = p_Container.Location.Y + p_Container.Height + 10;
            pb_Page1.Location = new Point(Page_x, Page_y);
            pb_Page2.Location = new Point(Page_x + pb_Page1.Size.Width, Page_y);


            // Only BG and MP visibility is set here; pb_Page_Click decides whether dgv_Other is
            // visible.
            dgv_BG.Visible = _showParaList[0];
            dgv_MP.Visible = _showParaList[1];

            if (_showParaList[0])
            {
                dgv_BG.Location = Public_Function.getReLocation(new Point(_LeftPos, statisticsY));
                dgv_BG.Size = Public_Function.getReSize(new Size(_H_dataGridViewWidth, _H_dataGridViewHeight));

                // The background box sits two scaled pixels up and left of its grid.
                // pb_BackGround_Paint later grows the BG box by four scaled pixels so that it
                // frames the grid on every side.
                pb_BackGround_BG.Location = new Point(dgv_BG.Location.X - Public_Function.getReSizeLength(2), dgv_BG.Location.Y - Public_Function.getReSizeLength(2));
                pb_BackGround_BG.Size = new Size(dgv_BG.Size.Width, dgv_BG.Size.Height);
            }

            if (_showParaList[1])
            {
                dgv_MP.Location = Public_Function.getReLocation(new Point(_LeftPos, statisticsY));
                dgv_MP.Size = Public_Function.getReSize(new Size(_H_dataGridViewWidth, _H_dataGridViewHeight));

                pb_BackGround_MP.Location = new Point(dgv_MP.Location.X - Public_Function.getReSizeLength(2), dgv_MP.Location.Y - Public_Function.getReSizeLength(2));
                pb_BackGround_MP.Size = new Size(dgv_MP.Size.Width, dgv_MP.Size.Height);
            }
            // The four groups that share dgv_Other also share pb_BackGround_BP, so these blocks
            // repeat the same placement.
            if (_showParaList[2])
            {
                dgv_Other.Location = Public_Function.getReLocation(new Point(_LeftPos, statisticsY));
                dgv_Other.Size = Public_Function.getReSize(new Size(_H_dataGridViewWidth, _H_dataGridViewHeight));

                pb_BackGround_BP.Location = Public_Function.getReLocation(new Point(dgv_Other.Location.X - 2, dgv_Other.Location.Y - 2));
                pb_BackGround_BP.Size = new Size(dgv_Other.Size.Width, dgv_Other.Size.Height);
            }

            if (_showParaList[4])
            {
                dgv_Other.Location = Public_Function.getReLocation(new Point(_LeftPos, statisticsY));
                dgv_Other.Size = Public_Function.getReSize(new Size(_H_dataGridViewWidth, _H_dataGridViewHeight));

                pb_BackGround_BP.Location = Public_Function.getReLocation(new Point(dgv_Other.Location.X - 2, dgv_Other.Location.Y - 2));
                pb_BackGround_BP.Size = new Size(dgv_Other.Size.Width, dgv_Other.Size.Height);
            }
            if (_showParaList[3])
            {
                dgv_Other.Location = Public_Function.getReLocation(new Point(_LeftPos, statisticsY));
                dgv_Other.Size = Public_Function.getReSize(new Size(_H_dataGridViewWidth, _H_dataGridViewHeight));

                pb_BackGround_BP.Location = Public_Function.getReLocation(new Point(dgv_Other.Location.X - 2, dgv_Other.Location.Y - 2));
                pb_BackGround_BP.Size = new Size(dgv_Other.Size.Width, dgv_Other.Size.Height);
            }

            if (_showParaList[5])
            {
                dgv_Other.Location = Public_Function.getReLocation(new Point(_LeftPos, statisticsY));
                dgv_Other.Size = Public_Function.getReSize(new Size(_H_dataGridViewWidth, _H_dataGridViewHeight));

                pb_BackGround_BP.Location = Public_Function.getReLocation(new Point(dgv_Other.Location.X - 2, dgv_Other.Location.Y - 2));
                pb_BackGround_BP.Size = new Size(dgv_Other.Size.Width, dgv_Other.Size.Height);
            }

        }

        /// <summary>
        /// 根據顯示內容設定單位
        /// </summary>
        private void setUnit()
        {
            // Rebuilds both unit strings. When MP is shown, the label ends up with the MP text,
            // because that branch runs after the BG one.
            l_Unit.Font = Public_Function.getReFont(SoftwareDefined.font_R_12);

            if (_showParaList[0])
            {
                _sBGUnit = MainForm.rm.GetString("S_BG") + ":" + Public_Function.getMPUnit(NewMSChart.DataDefine.MPParaTypeEnum.Glucose);

                l_Unit.Text = _sBGUnit;
            }
            if (_showParaList[1])
            {
                _sMPUnit = string.Empty;

                // Each shown sub-parameter adds its name, a colon, its unit and two spaces, in the
                // same order as _MPColumns.
                if (MainForm._sysDefine.ShowParas.IsShowKET) _sMPUnit += MainForm.rm.GetString("S_KET_C") + ":" + Public_Function.getMPUnit(NewMSChart.DataDefine.MPParaTypeEnum.Ketone) + "  ";
                if (MainForm._sysDefine.ShowParas.IsShowCHOL) _sMPUnit += MainForm.rm.GetString("S_CHOL_C") + ":" + Public_Function.getMPUnit(NewMSChart.DataDefine.MPParaTypeEnum.CHOL) + "  ";
                if (MainForm._sysDefine.ShowParas.IsShowTG) _sMPUnit += MainForm.rm.GetString("G_TG") + ":" + Public_Function.getMPUnit(NewMSChart.DataDefine.MPParaTypeEnum.TG) + "  ";
                if (MainForm._sysDefine.ShowParas.IsShowUA) _sMPUnit += MainForm.rm.GetString("G_UA") + ":" + Public_Function.getMPUnit(NewMSChart.DataDefine.MPParaTypeEnum.UA) + "  ";
                if (MainForm._sysDefine.ShowParas.IsShowLAC) _sMPUnit += MainForm.rm.GetString("S_LAC_C") + ":" + Public_Function.getMPUnit(NewMSChart.DataDefine.MPParaTypeEnum.Lactate) + "  ";
                if (MainForm._sysDefine.ShowParas.IsShowHb) _sMPUnit += MainForm.rm.GetString("G_Hb") + ":" + Public_Function.getMPUnit(NewMSChart.DataDefine.MPParaTypeEnum.Hb) + "  ";

                l_Unit.Text = _sMPUnit;
            }
            else _sMPUnit = string.Empty;
        }

        /// <summary>
        /// 處理表格高放大小
        /// </summary>
        private void initmdgvUI(H_dataGridView mdgv, QueryTableEnum tableType)
        {
            // Prepares one grid: column count and widths from the table kind, a fixed row height,
            // no user editing and no headers. It also fills the shared header and row styles.
            // columnWidth starts at 100, but every case below replaces it.
            int columnWidth = 100;
            int columnWidth_index = 0;
            int width = mdgv.Size.Width;
            int height = mdgv.Size.Height;
            // Splits the grid height evenly over the BG row count. Integer division already rounds
            // down, so Math.Floor and the conversions keep that value unchanged.
            int rowHeight = Convert.ToInt16(Math.Floor(Convert.ToDecimal(mdgv.Size.Height / _BGTable.BGRowCount)));


            // Resets the label to the BG unit text on every call, replacing what setUnit left.
            l_Unit.Text = _sBGUnit;

            ST_Display.LanguageEnum language = (ST_Display.LanguageEnum)Settings.Default.LangNo;
            mdgv.dataGridView1.Columns.Clear();
            switch (tableType)
            {
                case QueryTableEnum.BG:
                    // BG: the first column takes two ninths of the width. For example, a width of
                    // 900 gives 100 per column and 200 for the first.
                    columnWidth = Convert.ToInt16(width / 9);
                    _FirstColumnWidth = columnWidth * 2;
                    mdgv.dataGridView1.ColumnCount = _BGTable.BGColumnCount;
                    break;
                case QueryTableEnum.MP:
                    // MP: the width left after the first column is split over the shown
                    // sub-parameters. _FirstColumnWidth is not set here, so it keeps the previous
                    // call's value; for example, 900 wide after BG (200) with 2 sub-parameters
                    // gives 350 each.
                    columnWidth = Convert.ToInt16((width - _FirstColumnWidth) / _MPParasCount);
                    mdgv.dataGridView1.ColumnCount = _MPColumns.Count;
                    break;
                case QueryTableEnum.BP:
                    // BP: four equal quarters, the first column included.
                    columnWidth = Convert.ToInt16(width / 4);
                    _FirstColumnWidth = columnWidth;
                    mdgv.dataGridView1.ColumnCount = _BPTable.BPColumnCount;
                    break;
                case QueryTableEnum.BW:
                    // BW and O2 use thirds, and Irt below uses halves, each with the first column
                    // being one share.
                    columnWidth = Convert.ToInt16(width / 3);
                    _FirstColumnWidth = columnWidth;
                    mdgv.dataGridView1.ColumnCount = _BWTable.Para2ColumnCount;
                    break;
                case QueryTableEnum.O2:
                    columnWidth = Convert.ToInt16(width / 3);
                    _FirstColumnWidth = columnWidth;
                    mdgv.dataGridView1.ColumnCount = _O2Table.Para2ColumnCount;
                    break;
                case QueryTableEnum.Irt:
                    columnWidth = Convert.ToInt16(width / 2);
                    _FirstColumnWidth = columnWidth;
                    mdgv.dataGridView1.ColumnCount = _IrtTable.Para1ColumnCount;
                    break;
            }

            mdgv.dataGridView1.BackgroundColor = SoftwareDefined.color_white;
            mdgv.dataGridView1.setBackgroundImage(Resources.dgv_StatisticTable);
            mdgv.dataGridView1.Size = mdgv.Size;
            mdgv.dataGridView1.ScrollBars = ScrollBars.None;
            mdgv.dataGridView1.Enabled = false;
            mdgv.dataGridView1.RowTemplate.Height = rowHeight;

            // The last row gets whatever rounding down left over. For example, a height of 303
            // with 6 rows gives rows of 50 and a last row of 53.
            _lastRowHeight = height - rowHeight * (_BGTable.BGRowCount - 1);
            mdgv.dataGridView1.AutoSize = false;  //禁用自動調整表格大小                 
            mdgv.dataGridView1.AllowUserToAddRows = false;  //禁止用戶新增列
            mdgv.dataGridView1.AllowUserToDeleteRows = false; //禁止用戶刪除列
            mdgv.dataGridView1.AllowUserToResizeColumns = false; //禁止用戶調整列寬度
            mdgv.dataGridView1.AllowUserToResizeRows = false; //禁止用戶調整行高度
            mdgv.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;

            mdgv.dataGridView1.ColumnHeadersVisible = false;
            mdgv.dataGridView1.RowHeadersVisible = false;
            mdgv.dataGridView1.BorderStyle = BorderStyle.None;
            mdgv.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;
            mdgv.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            // The first column's width and its wider left padding are set before the loop, which
            // starts at column 1.
            mdgv.dataGridView1.Columns[0].Width = _FirstColumnWidth;
            Padding FirstColumnPadding = new Padding(Public_Function.getReSizeLength(15), Public_Function.getReSizeLength(3), Public_Function.getReSizeLength(5), Public_Function.getReSizeLength(3));
            Padding OtherColumnPadding = new Padding(Public_Function.getReSizeLength(3), Public_Function.getReSizeLength(3), Public_Function.getReSizeLength(5), Public_Function.getReSizeLength(3));
            mdgv.dataGridView1.Columns[0].CellTemplate.Style.Padding = FirstColumnPadding;
            // Running total of widths already assigned, starting just after the first column.
            columnWidth_index = _FirstColumnWidth;

            switch (language)
            {
                case ST_Display.LanguageEnum.Italian:
                    // Italian: BG data columns are narrowed to a tenth of the width, and the last
                    // column takes the rest. For example, 900 wide with 8 columns gives six
                    // columns of 90 and a last one of 160.
                    if (tableType == QueryTableEnum.BG) columnWidth = Convert.ToInt16(width / 10); //BG那列寬度

                    // Each column except the last takes columnWidth and adds it to the total; the
                    // last takes the width minus the total, so the columns fill the grid exactly.
                    // For example, 900 wide, first column 200, 8 columns: columns 1 to 6 take 100
                    // each, the total reaches 800, and column 7 takes 100.
                    for (int i = 1; i < mdgv.dataGridView1.ColumnCount; i++)
                    {
                        if (i < mdgv.dataGridView1.ColumnCount - 1) columnWidth_index += columnWidth;
                        else columnWidth = width - columnWidth_index;

                        mdgv.dataGridView1.Columns[i].Width = columnWidth;
                        mdgv.dataGridView1.Columns[i].CellTemplate.Style.Padding = OtherColumnPadding;

                    }
                    break;
                default:
                    // Same filling rule as the Italian branch, using the width chosen by the table
                    // kind.
                    for (int i = 1; i < mdgv.dataGridView1.ColumnCount; i++)
                    {
                        if (i < mdgv.dataGridView1.ColumnCount - 1) columnWidth_index += columnWidth;
                        else columnWidth = width - columnWidth_index;

                        mdgv.dataGridView1.Columns[i].Width = columnWidth;
                        mdgv.dataGridView1.Columns[i].CellTemplate.Style.Padding = OtherColumnPadding;
                    }
                    break;
            }

            // The shared header style is filled here and applied to row 0 of each grid in Query.
            header.BackColor = Color.Transparent;
            header.ForeColor = SoftwareDefined.color_white;
            // German and French headers use the 14 font instead of the 16 used elsewhere.
            if (language == ST_Display.LanguageEnum.German || language == ST_Display.LanguageEnum.Franch)
                header.Font = Public_Function.getReFont(SoftwareDefined.font_R_14);
            else header.Font = Public_Function.getReFont(SoftwareDefined.font_R_16);
            header.SelectionBackColor = Color.Transparent;
            header.SelectionForeColor = SoftwareDefined.color_white;
            header.Alignment = DataGridViewContentAlignment.MiddleLeft;
            header.WrapMode = DataGridViewTriState.False;

            row.BackColor = Color.Transparent;
            row.ForeColor = SoftwareDefined.color_black;
            row.Font = Public_Function.getReFont(SoftwareDefined.font_R_16);
            row.SelectionBackColor = Color.Transparent;
            row.SelectionForeColor = SoftwareDefined.color_black;
            row.Alignment = DataGridViewContentAlignment.MiddleLeft;
            row.WrapMode = DataGridViewTriState.False;

            // Cell borders were switched off above and are now set to single vertical white lines,
            // so only the column separators show.
            mdgv.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
            mdgv.dataGridView1.GridColor = SoftwareDefined.color_white;
        }

        /// <summary>
        /// 查詢結果
        /// </summary>
        public void Query()
        {
            // Recomputes each enabled table and copies its strings into its grid row by row. Row 0
            // gets the header style, the other rows the row style, and the final row gets
            // _lastRowHeight. Rows are cleared first, so a table whose CalculateTableData returns
            // false leaves its grid empty.
            setUnit();
            string[,] resultSet;
            string[] resultRow;
            if (_showParaList[0])
            {
                l_Unit.Text = _sBGUnit;

                // Switches to the first page before filling: BG grid visible, MP grid hidden, BG
                // unit on the label.
                pb_Page_Click(pb_Page1, null);
                dgv_BG.dataGridView1.Rows.Clear();
                if (_BGTable.CalculateTableData())
                {
                    resultSet = _BGTable.GetResult();

                    // Row and column counts come from the table's own properties, so GetResult's
                    // array must be at least that large.
                    for (int row_i = 0; row_i < _BGTable.BGRowCount; row_i++)
                    {
                        resultRow = new string[_BGTable.BGColumnCount];
                        for (int col_i = 0; col_i < resultRow.Length; col_i++)
                        {
                            resultRow[col_i] = resultSet[row_i, col_i];
                        }
                        dgv_BG.dataGridView1.Rows.Add(resultRow);

                        if (row_i == 0)
                            dgv_BG.dataGridView1.Rows[row_i].DefaultCellStyle = header;
                        else dgv_BG.dataGridView1.Rows[row_i].DefaultCellStyle = row;

                        if (row_i == _BGTable.BGRowCount - 1)
                        {
                            dgv_BG.dataGridView1.Rows[row_i].Height = _lastRowHeight;
                        }
                    }
                }
            }
            if (_showParaList[1])
            {
                dgv_MP.dataGridView1.Rows.Clear();
                if (_MPTable.CalculateTableData())
                {
                    resultSet = _MPTable.GetResult();

                    for (int row_i = 0; row_i < _MPTable.MPRowCount; row_i++)
                    {
                        // One cell for column 0 plus one per shown sub-parameter, each taken from
                        // the result column that _MPColumns names.
                        resultRow = new string[_MPParasCount + 1];
                        for (int col_i = 0; col_i < resultRow.Length; col_i++)
                        {
                            resultRow[col_i] = resultSet[row_i, _MPColumns[col_i]];
                        }
                        dgv_MP.dataGridView1.Rows.Add(resultRow);

                        if (row_i == 0)
                            dgv_MP.dataGridView1.Rows[row_i].DefaultCellStyle = header;
                        else dgv_MP.dataGridView1.Rows[row_i].DefaultCellStyle = row;

                        if (row_i == _MPTable.MPRowCount - 1)
                        {
                            dgv_MP.dataGridView1.Rows[row_i].Height = _lastRowHeight;
                        }
                    }
                }
            }

            // The four dgv_Other groups run in the same order as in set, and each clears the grid
            // first, so only the last enabled one keeps its rows. Their cell counts are fixed here
            // at 4, 3, 3 and 2 rather than read from the table.
            if (_showParaList[2])
            {
                dgv_Other.dataGridView1.Rows.Clear();
                if (_BPTable.CalculateTableData())
                {
                    resultSet = _BPTable.GetResult();

                    for (int row_i = 0; row_i < _BPTable.BPRowCount; row_i++)
                    {
                        resultRow = new string[4];
                        for (int col_i = 0; col_i < resultRow.Length; col_i++)
                        {
                            resultRow[col_i] = resultSet[row_i, col_i];
                        }
                        dgv_Other.dataGridView1.Rows.Add(resultRow);

                        if (row_i == 0)
                            dgv_Other.dataGridView1.Rows[row_i].DefaultCellStyle = header;
                        else dgv_Other.dataGridView1.Rows[row_i].DefaultCellStyle = row;

                        if (row_i == _BPTable.BPRowCount - 1)
                        {
                            dgv_Other.dataGridView1.Rows[row_i].Height = _lastRowHeight;
                        }
                    }
                }
            }

            if (_showParaList[4])
            {
                dgv_Other.dataGridView1.Rows.Clear();
                // BW and O2 differ only in the Para2TypeEnum value passed to CalculateTableData.
                if (_BWTable.CalculateTableData(NewMSChart.DataDefine.Para2TypeEnum.Weight))
                {
                    resultSet = _BWTable.GetResult();

                    for (int row_i = 0; row_i < _BWTable.Para2RowCount; row_i++)
                    {
                        resultRow = new string[3];
                        for (int col_i = 0; col_i < resultRow.Length; col_i++)
                        {
                            resultRow[col_i] = resultSet[row_i, col_i];
                        }
                        dgv_Other.dataGridView1.Rows.Add(resultRow);

                        if (row_i == 0)
                            dgv_Other.dataGridView1.Rows[row_i].DefaultCellStyle = header;
                        else dgv_Other.dataGridView1.Rows[row_i].DefaultCellStyle = row;

                        if (row_i == _BWTable.Para2RowCount - 1)
                        {
                            dgv_Other.dataGridView1.Rows[row_i].Height = _lastRowHeight;
                        }
                    }
                }
            }
            if (_showParaList[3])
            {
                dgv_Other.dataGridView1.Rows.Clear();
                if (_O2Table.CalculateTableData(NewMSChart.DataDefine.Para2TypeEnum.SPO2))
                {
                    resultSet = _O2Table.GetResult();

                    for (int row_i = 0; row_i < _O2Table.Para2RowCount; row_i++)
                    {
                        resultRow = new string[3];
                        for (int col_i = 0; col_i < resultRow.Length; col_i++)
                        {
                            resultRow[col_i] = resultSet[row_i, col_i];
                        }
                        dgv_Other.dataGridView1.Rows.Add(resultRow);

                        if (row_i == 0)
                            dgv_Other.dataGridView1.Rows[row_i].DefaultCellStyle = header;
                        else dgv_Other.dataGridView1.Rows[row_i].DefaultCellStyle = row;

                        if (row_i == _O2Table.Para2RowCount - 1)
                        {
                            dgv_Other.dataGridView1.Rows[row_i].Height = _lastRowHeight;
                        }
                    }
                }
            }
            if (_showParaList[5])
            {
                dgv_Other.dataGridView1.Rows.Clear();
                if (_IrtTable.CalculateTableData(NewMSChart.DataDefine.Para1TypeEnum.IRT))
                {
                    resultSet = _IrtTable.GetResult();

                    for (int row_i = 0; row_i < _IrtTable.Para1RowCount; row_i++)
                    {
                        resultRow = new string[2];
                        for (int col_i = 0; col_i < resultRow.Length; col_i++)
                        {
                            resultRow[col_i] = resultSet[row_i, col_i];
                        }
                        dgv_Other.dataGridView1.Rows.Add(resultRow);

                        if (row_i == 0)
                            dgv_Other.dataGridView1.Rows[row_i].DefaultCellStyle = header;
                        else dgv_Other.dataGridView1.Rows[row_i].DefaultCellStyle = row;

                        if (row_i == _IrtTable.Para1RowCount - 1)
                        {
                            dgv_Other.dataGridView1.Rows[row_i].Height = _lastRowHeight;
                        }
                    }
                }
            }
            // Reload is called on all three grids, whether or not their group is enabled.
            dgv_BG.Reload();
            dgv_MP.Reload();
            dgv_Other.Reload();
        }

        #endregion

        #region "事件"
        /// <summary>
        /// Paint handler attached only to pb_BackGround_BG. It first grows that box to the BG
        /// grid's size plus four scaled pixels, then fills a gray rounded outline of its client
        /// area. Each corner is a quarter arc inside a square of side offSet (45, scaled), going
        /// clockwise from the top edge: 270° top right, 0° bottom right, 90° bottom left, 180° top
        /// left. lineWidth moves the top and left edges out by one pixel, and the top edge starts
        /// offSet minus offset2 from the left.
        /// </summary>
        private void pb_BackGround_Paint(object sender, PaintEventArgs e)
        {
            pb_BackGround_BG.Size = new Size(dgv_BG.Size.Width + Public_Function.getReSizeLength(4), dgv_BG.Size.Height + NewPCLink.General.Public_Function.getReSizeLength(4));

            GraphicsPath graph = new GraphicsPath();
            Rectangle Rec = pb_BackGround_BG.ClientRectangle;
            int offSet = 45;
            int offset2 = 15;
            int lineWidth = 1;


            offSet = Public_Function.getReSizeLength(offSet);
            offset2 = Public_Function.getReSizeLength(offset2);
            graph.AddLine(Rec.Left + offSet - offset2, Rec.Top - lineWidth, Rec.Right - offSet, Rec.Top - lineWidth);
            graph.AddArc(Rec.Right - offSet, Rec.Top - lineWidth, offSet, offSet, 270, 90);
            graph.AddLine(Rec.Right, Rec.Top + offSet, Rec.Right, Rec.Bottom - offSet);
            graph.AddArc(Rec.Right - offSet, Rec.Bottom - offSet, offSet, offSet, 0, 90);
            graph.AddLine(Rec.Right - offSet, Rec.Bottom, Rec.Left + offSet, Rec.Bottom);
            graph.AddArc(Rec.Left - lineWidth, Rec.Bottom - offSet, offSet, offSet, 90, 90);
            graph.AddLine(Rec.Left - lineWidth, Rec.Top + offSet, Rec.Left - lineWidth, Rec.Bottom - offSet);
            graph.AddArc(Rec.Left - lineWidth, Rec.Top - lineWidth, offSet, offSet, 180, 90);
            graph.CloseAllFigures();
            using (SolidBrush brush = new SolidBrush(SoftwareDefined.color_SFGray)) e.Graphics.FillPath(brush, graph);
            graph.Dispose();
        }

        /// <summary>
        /// First page button: shows the BG grid and BG unit and sets _nowQuery to BG. Second
        /// button: hides the BG and MP grids, shows dgv_Other and sets _nowQuery to Irt, leaving
        /// the label unchanged. Any other sender, including one that is not a PictureBox and so
        /// becomes null, changes nothing. Query calls this directly with a null event argument,
        /// which is never read.
        /// </summary>
        private void pb_Page_Click(object sender, EventArgs e)
        {
            PictureBox pb = sender as PictureBox;
            if (pb == pb_Page1)
            {
                _nowQuery = QueryTableEnum.BG;
                pb_Page1.Image = Resources.S_PageActive;
                pb_Page2.Image = Resources.S_Page;


                dgv_BG.Visible = true;
                dgv_MP.Visible = false;
                l_Unit.Text = _sBGUnit;
            }
            else if (pb == pb_Page2)
            {
                _nowQuery = QueryTableEnum.Irt;
                pb_Page2.Image = Resources.S_PageActive;
                pb_Page1.Image = Resources.S_Page;


                dgv_BG.Visible = false;
                dgv_MP.Visible = false;
                dgv_Other.Visible = true;
            }
        }

        /// <summary>
        /// 處理元件位置與大小
        /// </summary>
        private void reloadSize()
        {
            // Rescales the direct children from the unscaled layout stored in their Tag. Controls
            // inside p_Container are not visited, and the controls listed below are skipped
            // because set and decidePos size them.
            foreach (Control item in this.Controls)
            {
                if (item == pb_BackGround_BG || item == pb_BackGround_MP || item == dgv_BG || item == dgv_MP || item == dgv_Other) continue;

                // A Tag of another type makes this cast throw; a null Tag is skipped.
                UI_info ui = (UI_info)item.Tag;
                if (ui == null)
                {
                    continue;
                }
                item.Location = Public_Function.getReLocation(ui.getLocalPoint());
                item.Size = Public_Function.getReSize(ui.getSize());
                // Only labels also get their font rescaled.
                if (item is Label) item.Font = Public_Function.getReFont(ui.getFont());
            }
        }
        #endregion

        #region "元件產生"
        /// <summary>
        /// Releases the container, when there is one, before the base class disposes the control.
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
        /// Creates and styles the child controls, wires both page buttons to one click handler and
        /// wires pb_BackGround_BG to the paint handler. The three grids are created here but added
        /// to no container; set adds them to p_Container.
        /// </summary>
        private void InitializeComponent()
        {
            pb_BackGround_BG = new System.Windows.Forms.PictureBox();
            l_Unit = new System.Windows.Forms.Label();
            p_Container = new System.Windows.Forms.Panel();
            pb_BackGround_BP = new System.Windows.Forms.PictureBox();
            pb_BackGround_MP = new System.Windows.Forms.PictureBox();
            pb_Page1 = new System.Windows.Forms.PictureBox();
            pb_Page2 = new System.Windows.Forms.PictureBox();
            uC_QueryPara = new NewPCLink.General.UC_Combobox2();
            dgv_BG = new H_dataGridView();
            dgv_MP = new H_dataGridView();
            dgv_Other = new H_dataGridView();
            ((System.ComponentModel.ISupportInitialize)(pb_BackGround_BG)).BeginInit();
            p_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pb_BackGround_BP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pb_BackGround_MP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pb_Page1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pb_Page2)).BeginInit();
            SuspendLayout();
            // 
            // pb_BackGround_BG
            // 
            pb_BackGround_BG.BackgroundImage = Resources.dgv_StatisticTable;
            pb_BackGround_BG.Location = new System.Drawing.Point(15, 236);
            pb_BackGround_BG.Name = "pb_BackGround_BG";
            pb_BackGround_BG.Size = new System.Drawing.Size(388, 163);
            pb_BackGround_BG.TabIndex = 6;
            pb_BackGround_BG.TabStop = false;
            pb_BackGround_BG.Paint += pb_BackGround_Paint;
            // 
            // l_Unit
            // 
            l_Unit.AutoSize = true;
            l_Unit.BackColor = Color.Transparent;
            l_Unit.Location = new Point(67, 39);
            l_Unit.Name = "l_Unit";
            l_Unit.Size = new Size(33, 12);
            l_Unit.TabIndex = 8;
            l_Unit.Text = "label1";
            // 
            // p_Container
            // 
            p_Container.BackColor = SystemColors.Control;
            p_Container.Controls.Add(pb_BackGround_BP);
            p_Container.Controls.Add(pb_BackGround_MP);
            p_Container.Controls.Add(pb_BackGround_BG);
            p_Container.Location = new Point(57, 54);
            p_Container.Name = "p_Container";
            p_Container.Size = new Size(843, 440);
            p_Container.TabIndex = 10;
            // 
            // pb_BackGround_BP
            // 
            pb_BackGround_BP.Location = new Point(254, 124);
            pb_BackGround_BP.Name = "pb_BackGround_BP";
            pb_BackGround_BP.Size = new Size(334, 192);
            pb_BackGround_BP.TabIndex = 13;
            pb_BackGround_BP.TabStop = false;
            // 
            // pb_BackGround_MP
            // 
            pb_BackGround_MP.Location = new Point(467, 236);
            pb_BackGround_MP.Name = "pb_BackGround_MP";
            pb_BackGround_MP.Size = new Size(334, 192);
            pb_BackGround_MP.TabIndex = 11;
            pb_BackGround_MP.TabStop = false;
            // 
            // pb_Page1
            // 
            pb_Page1.BackColor = Color.Transparent;
            pb_Page1.Location = new Point(382, 500);
            pb_Page1.Name = "pb_Page1";
            pb_Page1.Size = new Size(30, 30);
            pb_Page1.SizeMode = PictureBoxSizeMode.CenterImage;
            pb_Page1.TabIndex = 12;
            pb_Page1.TabStop = false;
            pb_Page1.Click += pb_Page_Click;
            // 
            // pb_Page2
            // 
            pb_Page2.BackColor = Color.Transparent;
            pb_Page2.Location = new Point(447, 508);
            pb_Page2.Name = "pb_Page2";
            pb_Page2.Size = new Size(30, 30);
            pb_Page2.SizeMode = PictureBoxSizeMode.CenterImage;
            pb_Page2.TabIndex = 13;
            pb_Page2.TabStop = false;
            pb_Page2.Click += pb_Page_Click;
            // 
            // uC_QueryPara
            // 
            uC_QueryPara.BackColor = Color.FromArgb(231, 231, 231);
            uC_QueryPara.Location = new Point(646, 0);
            uC_QueryPara.Name = "uC_QueryPara";
            uC_QueryPara.Size = new Size(179, 168);
            uC_QueryPara.TabIndex = 14;
            // 
            // S_StatisticTable
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = SystemColors.Control;
            Controls.Add(pb_Page2);
            Controls.Add(pb_Page1);
            Controls.Add(p_Container);
            Controls.Add(l_Unit);
            Name = "S_StatisticTable";
            Size = new Size(941, 561);
            ((System.ComponentModel.ISupportInitialize)(pb_BackGround_BG)).EndInit();
            p_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pb_BackGround_BP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pb_BackGround_MP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pb_Page1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pb_Page2)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private PictureBox pb_BackGround_BG;
        private System.Windows.Forms.Label l_Unit;
        /// <summary>
        /// Grid for the BG table, shown on page one.
        /// </summary>
        private H_dataGridView dgv_BG;
        /// <summary>
        /// Grid for the shown MP sub-parameters. decidePos makes it visible when MP is enabled, and
        /// both page buttons hide it.
        /// </summary>
        private H_dataGridView dgv_MP;
        private System.Windows.Forms.Panel p_Container;
        private PictureBox pb_BackGround_MP;
        private PictureBox pb_Page1;
        private PictureBox pb_Page2;
        /// <summary>
        /// One grid shared by BP, BW, O2 and Irt; the second page button shows it.
        /// </summary>
        private H_dataGridView dgv_Other;
        private PictureBox pb_BackGround_BP;
        /// <summary>
        /// Group selector whose item keys are the indexes into _showParaList.
        /// </summary>
        private NewPCLink.General.UC_Combobox2 uC_QueryPara;
    }
}
