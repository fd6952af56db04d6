/*
 * Shows a list of measurement records in a grid that always has exactly 12 visible row slots,
 * driven by a separate custom scroll bar. ShowData can be called from any thread and is
 * re-dispatched to the UI thread. It filters each record by meter type and settings, converts raw
 * values into display text and units, adds a row with an icon and colors, then pads with blank
 * rows and works out the scroll ratio that the ValueChanged handler uses to pick the first visible
 * row. The last inputs are cached so reloadData can rebuild the grid. The constructor stores the
 * starting geometry in each control's Tag, and reloadSize rescales from it and restyles existing
 * rows. Every method relies on the column indices fixed in init.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewMSChart.DataDefine;
using NewPCLink.General;
using NewPCLink.HOME;
using NewPCLink.Properties;
using UnitConversion = NewMSChart.General.UnitConversion;

namespace NewPCLink
{

    public partial class H_DownloadList : UserControl
    {
        /// <summary>
        /// Number of data rows shown at once. Row heights, blank-row padding and the scroll range
        /// all come from it, and ShowData and reloadSize count the header as one extra row-sized
        /// slot (height divided by 13).
        /// </summary>
        private int iDG_show_max = 12;
        /// <summary>
        /// Factor that turns the scroll-bar value into the index of the first displayed row.
        /// ShowData sets it to (rows beyond 12) / 100 when the bar is shown and to 1 when the bar
        /// is hidden.
        /// </summary>
        private decimal proportion = 0;
        // 1.0.0.8 | Modify | Offset column values back to match Japanese
        string sNowParameterstring = MainForm.rm.GetString("H_Value");
        /// <summary>
        /// Header texts for the first and second value columns (5 and 7). ShowData sets them for
        /// each meter type and Load_rmString copies them onto the headers, so they must be assigned
        /// before that call.
        /// </summary>
        string sNowParameterstring2 = MainForm.rm.GetString("H_Value");

        // 1.0.0.9 | Modify | Save variable for reload data when LocalRecord restore
        stUserProfile Tmp_User_Profile;
        /// <summary>
        /// The last profile and record list passed to ShowData, kept so reloadData can repeat that
        /// call. Both stay null until ShowData has run once.
        /// </summary>
        List<stMRecords> Tmp_stMRecord;

        public H_DownloadList()
        {
            InitializeComponent();
            // Must run right after InitializeComponent and before init, so the geometry stored in
            // each Tag is the designer layout; reloadSize scales everything from those stored
            // values.
            saveUISize();
            
            init();
        }

        private void UC_DownloadList_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Builds the ten grid columns, the styles and the grid settings once. The column order set
        /// here is the order every other method uses when it addresses columns by index.
        /// </summary>
        private void init()
        {
            #region Data Source
            // Column 0 shows no text. ShowData stores each row's source record in this column's
            // cell Tag, and reloadSize reads it back from there.
            DataGridViewTextBoxColumn dgvtbc_0 = new DataGridViewTextBoxColumn();
            dgvtbc_0.HeaderText = "";
            dgvtbc_0.ReadOnly = true;
            dgvtbc_0.SortMode = DataGridViewColumnSortMode.NotSortable;
            
            DataGridViewTextBoxColumn dgvtbc_1 = new DataGridViewTextBoxColumn();
            dgvtbc_1.HeaderText = MainForm.rm.GetString("H_Date");
            dgvtbc_1.ReadOnly = true;
            dgvtbc_1.SortMode = DataGridViewColumnSortMode.NotSortable;
            
            DataGridViewTextBoxColumn dgvtbc_2 = new DataGridViewTextBoxColumn();
            dgvtbc_2.HeaderText = MainForm.rm.GetString("H_Time");
            dgvtbc_2.ReadOnly = true;
            dgvtbc_2.SortMode = DataGridViewColumnSortMode.NotSortable;

            DataGridViewTextBoxColumn dgvtbc_3 = new DataGridViewTextBoxColumn();
            dgvtbc_3.HeaderText = MainForm.rm.GetString("H_Category");
            dgvtbc_3.ReadOnly = true;
            dgvtbc_3.SortMode = DataGridViewColumnSortMode.NotSortable;
            
            // Image column (index 4). Each cell holds a blank 1x1 bitmap, the ketone warning image
            // or a per-user icon.
            DataGridViewImageColumn dgvic = new DataGridViewImageColumn();
            dgvic.HeaderText = string.Empty;
            dgvic.ReadOnly = true;
            dgvic.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvic.ImageLayout = DataGridViewImageCellLayout.Normal;

            DataGridViewTextBoxColumn dgvtbc_4 = new DataGridViewTextBoxColumn();
            dgvtbc_4.HeaderText = MainForm.rm.GetString("H_Value");
            dgvtbc_4.ReadOnly = true;
            dgvtbc_4.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Columns 5 and 6 hold the first value and its unit; the fixed "H_Value" header here
            // is replaced per meter type through Load_rmString.
            DataGridViewTextBoxColumn dgvtbc_5 = new DataGridViewTextBoxColumn();
            dgvtbc_5.HeaderText = MainForm.rm.GetString("ST_Unit"); 
            dgvtbc_5.ReadOnly = true;
            dgvtbc_5.SortMode = DataGridViewColumnSortMode.NotSortable;
            
            // Columns 7 and 8 hold the second value and its unit. SecondParameterVisible always
            // shows or hides them together.
            DataGridViewTextBoxColumn dgvtbc_6 = new DataGridViewTextBoxColumn();
            dgvtbc_6.HeaderText = MainForm.rm.GetString("H_Value"); 
            dgvtbc_6.ReadOnly = true;
            dgvtbc_6.SortMode = DataGridViewColumnSortMode.NotSortable;

            DataGridViewTextBoxColumn dgvtbc_7 = new DataGridViewTextBoxColumn();
            dgvtbc_7.HeaderText = MainForm.rm.GetString("ST_Unit"); 
            dgvtbc_7.ReadOnly = true;
            dgvtbc_7.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Hidden column 9, typed DateTime. BP, SPO2 and BW rows store the parsed measurement
            // time here; MP, IRT and padding rows leave it null.
            DataGridViewTextBoxColumn dgvtbc_8 = new DataGridViewTextBoxColumn();
            dgvtbc_8.HeaderText = "tmp";
            dgvtbc_8.ReadOnly = true;
            dgvtbc_8.ValueType = typeof(DateTime);
            dgvtbc_8.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvtbc_8.Visible = false;
            #endregion
            #region CellStyle
            // Styles 1 and 2 get identical settings, so alternating rows look the same. The
            // selection colors equal the normal colors, so selecting a row does not change its
            // look.
            DataGridViewCellStyle dgvcsStyle1 = new DataGridViewCellStyle();
            dgvcsStyle1.BackColor = Color.Transparent;
            dgvcsStyle1.ForeColor = SoftwareDefined.color_black;
            dgvcsStyle1.Font = Public_Function.getReFont(SoftwareDefined.font_L_18);
            dgvcsStyle1.SelectionBackColor = Color.Transparent;
            dgvcsStyle1.SelectionForeColor = SoftwareDefined.color_black;
            dgvcsStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvcsStyle1.WrapMode = DataGridViewTriState.False;

            DataGridViewCellStyle dgvcsStyle2 = new DataGridViewCellStyle();
            dgvcsStyle2.BackColor = Color.Transparent;
            dgvcsStyle2.ForeColor = SoftwareDefined.color_black;
            dgvcsStyle2.Font = Public_Function.getReFont(SoftwareDefined.font_L_18);
            dgvcsStyle2.SelectionBackColor = Color.Transparent;
            dgvcsStyle2.SelectionForeColor = SoftwareDefined.color_black;
            dgvcsStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvcsStyle2.WrapMode = DataGridViewTriState.False;

            // Differs from the row styles only in its bold font; it is used as the column header
            // style.
            DataGridViewCellStyle dgvcsStyle3 = new DataGridViewCellStyle();
            dgvcsStyle3.BackColor = Color.Transparent;
            dgvcsStyle3.ForeColor = SoftwareDefined.color_black;
            dgvcsStyle3.Font = Public_Function.getReFont(SoftwareDefined.font_B_18);
            dgvcsStyle3.SelectionBackColor = Color.Transparent;
            dgvcsStyle3.SelectionForeColor = SoftwareDefined.color_black;
            dgvcsStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvcsStyle3.WrapMode = DataGridViewTriState.False;
            #endregion

            // The grid's own scroll bars are switched off further down, so wheel events are handed
            // to the custom bar. The ValueChanged handler then maps the bar's value to a row.
            this.uC_dataGridView1.dataGridView1.MouseWheel += new MouseEventHandler(dataGridView1_MouseWheel);

            #region Add
            uC_dataGridView1.setBackgroundImage(Resources.dgv_bgi);
            uC_dataGridView1.dataGridView1.AllowUserToAddRows = false;
            uC_dataGridView1.dataGridView1.AllowUserToDeleteRows = false;
            uC_dataGridView1.dataGridView1.AllowUserToResizeColumns = false;
            uC_dataGridView1.dataGridView1.AllowUserToResizeRows = false;
            uC_dataGridView1.dataGridView1.AlternatingRowsDefaultCellStyle = dgvcsStyle2;
            uC_dataGridView1.dataGridView1.BorderStyle = BorderStyle.None;
            uC_dataGridView1.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;
            uC_dataGridView1.dataGridView1.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            uC_dataGridView1.dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            uC_dataGridView1.dataGridView1.ColumnHeadersDefaultCellStyle = dgvcsStyle3;
            uC_dataGridView1.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // The header height comes from getReSizeLength(42). It is subtracted from the grid
            // height before the rest is divided among the rows.
            int iColumHeight = Public_Function.getReSizeLength(42);
            uC_dataGridView1.dataGridView1.ColumnHeadersHeight = iColumHeight;
            uC_dataGridView1.dataGridView1.ColumnHeadersVisible = true;
            // The index order here is 0 blank/record tag, 1 date, 2 time, 3 category, 4 icon, 5
            // value, 6 unit, 7 second value, 8 second unit, 9 hidden time. SecondParameterVisible,
            // Load_rmString, DG_proportion and ShowData all depend on it.
            uC_dataGridView1.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { dgvtbc_0, dgvtbc_1, dgvtbc_2, dgvtbc_3, dgvic, dgvtbc_4, dgvtbc_5, dgvtbc_6, dgvtbc_7, dgvtbc_8 });
            uC_dataGridView1.dataGridView1.DefaultCellStyle = dgvcsStyle1;
            uC_dataGridView1.dataGridView1.EnableHeadersVisualStyles = false;
            uC_dataGridView1.dataGridView1.MultiSelect = false;
            uC_dataGridView1.dataGridView1.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            uC_dataGridView1.dataGridView1.RowHeadersDefaultCellStyle = dgvcsStyle1;
            uC_dataGridView1.dataGridView1.RowHeadersVisible = false;
            uC_dataGridView1.dataGridView1.RowsDefaultCellStyle = dgvcsStyle1;
            // Integer division leaves no partial row. For example, a grid 612 pixels high with a
            // 42-pixel header gives (612 - 42) / 12 = 47. The grid is then resized to 42 + 47 * 12
            // = 606 pixels.
            int iRowHeight = (uC_dataGridView1.dataGridView1.Size.Height - uC_dataGridView1.dataGridView1.ColumnHeadersHeight) / iDG_show_max;
            uC_dataGridView1.dataGridView1.RowTemplate.Height = iRowHeight;
            uC_dataGridView1.dataGridView1.ScrollBars = ScrollBars.None;
            uC_dataGridView1.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            uC_dataGridView1.dataGridView1.ShowCellErrors = false;
            uC_dataGridView1.dataGridView1.ShowCellToolTips = true;
            uC_dataGridView1.dataGridView1.ShowEditingIcon = false;
            uC_dataGridView1.dataGridView1.ShowRowErrors = false;
            uC_dataGridView1.dataGridView1.Size = new Size(uC_dataGridView1.dataGridView1.Size.Width, iColumHeight + iRowHeight * iDG_show_max);
            #endregion

            // Needs the columns added above, because it sets fill weights by column index.
            DG_proportion();//Change in resource change

            uC_ScrollBar1.BottomColor = SoftwareDefined.color_SFGray;
            uC_ScrollBar1.MouseDownSliderColor = SoftwareDefined.color_ScrollBar;
            uC_ScrollBar1.MouseOverSliderColor = SoftwareDefined.color_ScrollBar;
        }

        private void dataGridView1_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            uC_ScrollBar1.setMouseWheel(e);
        }

        /// <summary>
        /// Rebuilds the rows from the cached inputs. Before the first ShowData call both inputs are
        /// null, so the foreach in ShowData throws after the rows were cleared, and its catch only
        /// writes the exception to the console.
        /// </summary>
        internal void reloadData()
        {
            ShowData(Tmp_User_Profile, Tmp_stMRecord);
        }

        /// <summary>
        /// Has the same signature as ShowData, so a call from another thread can be sent back
        /// through Control.Invoke.
        /// </summary>
        private delegate void Invoke_1(stUserProfile _User_Profile, List<stMRecords> _stMRecord);
        internal void ShowData(stUserProfile _User_Profile, List<stMRecords> _stMRecord)
        {
            try
            {
                // Control.Invoke blocks until ShowData has finished on the UI thread. The return
                // stops this thread from filling the grid a second time.
                if (this.InvokeRequired)
                {
                    Invoke_1 Invoke = new Invoke_1(ShowData);
                    this.Invoke(Invoke, _User_Profile, _stMRecord);
                    return;
                }

                // Cached before any work, so reloadData repeats this exact call even if filling
                // fails part-way.
                Tmp_User_Profile = _User_Profile;
                Tmp_stMRecord = _stMRecord;

                // Row and header height is the grid height divided by 13. For example, 400 gives
                // 30, and the grid is later resized to 30 * 13 = 390 so that the header and 12
                // rows fill it exactly.
                int irh = (uC_dataGridView1.dataGridView1.Size.Height) / (iDG_show_max + 1);
                // Shared placeholder for empty icon cells. It is compared by reference further
                // down to tell whether a real icon was set.
                Bitmap image_empty = new Bitmap(1, 1);

                uC_dataGridView1.dataGridView1.Rows.Clear();

                #region data
                foreach (stMRecords m in _stMRecord)
                {
                    #region skip 
                    // MP records are dropped when their first-parameter type is NaN or when isShow
                    // returns false for that type. Non-MP records always pass this check.
                    if ((m.MeterType == eMeterType.MP) &&
                        ((byte)MPParaTypeEnum.NaN == (byte)m.iPara1Type))
                        continue;
                    else
                        if (m.MeterType == eMeterType.MP)
                            if (!Public_Function.isShow(m.iPara1Type))
                                continue;
                    #endregion

                    // The date and time text must parse; a malformed value throws here and ends
                    // the whole fill in the catch.
                    DateTime dt = Convert2DT(m.mDate.ToString(), m.mTime.ToString());

                    string sType = Public_Function.ParameterType2String(m.MeterType, m.iPara1Type);

                    string sUnit = string.Empty;
                    string sUnit2 = string.Empty;

                    //1.0.0.8 | Modify | Offset column values back to match Japanese
                    sNowParameterstring = MainForm.rm.GetString("H_Value");
                    // Chooses the unit texts and the second-column header for each type, and sets
                    // the visibility of columns 7 and 8 for the whole grid. After the loop, the
                    // headers and visibility therefore match the last record that reached this
                    // point. Other meter types leave sUnit empty and keep the previous header and
                    // visibility.
                    switch (m.MeterType)
                    {
                        case eMeterType.MP:
                            sUnit = Public_Function.getMPUnit((MPParaTypeEnum)(byte)m.iPara1Type);
                            sUnit2 = string.Empty;
                            sNowParameterstring2 = MainForm.rm.GetString("H_Value");
                            SecondParameterVisible(false);
                            break;
                        case eMeterType.BP:
                            sUnit = Public_Function.getBPUnit();
                            sUnit2 = MainForm.rm.GetString("S_Unit_BP2");
                            sNowParameterstring2 = MainForm.rm.GetString("L_Pulse");
                            SecondParameterVisible(true);
                            break;
                        case eMeterType.BW:
                            sUnit = Public_Function.getBWUnit();
                            sNowParameterstring2 = MainForm.rm.GetString("S_BMI");
                            sUnit2 = MainForm.rm.GetString("S_Unit_BMI");
                            SecondParameterVisible(true);
                            break;
                        case eMeterType.IRT:
                            sUnit = Public_Function.getIrtUnit();
                            sUnit2 = string.Empty;
                            sNowParameterstring2 = MainForm.rm.GetString("H_Value");
                            SecondParameterVisible(false);
                            break;
                        case eMeterType.SPO2:
                            sUnit = Public_Function.getSPO2Unit();
                            sUnit2 = MainForm.rm.GetString("S_Unit_BP2");
                            sNowParameterstring2 = MainForm.rm.GetString("L_Pulse");
                            SecondParameterVisible(true);
                            break;
                    }
                    // Runs before the quick-check and IRT filters below, so records that are
                    // skipped afterwards still change the headers.
                    Load_rmString();

                    //show Quick Check result or not
                    if (!Settings.Default.ActiveQC &&
                        ((m.MeterType == eMeterType.MP) && m.MeterTag == "3"))
                        continue;

                    //20141015 add: set is show active care icon-keton
                    Public_Function.openActive(m.MeterType, m.iPara1Type);
                    // Starts as the blank placeholder. The ketone warning can replace it, and a
                    // user number from 1 to 5 replaces either one.
                    Image icon = image_empty;

                    string sV1 = string.Empty;
                    string sV2 = string.Empty;
                    // Turns the raw value strings into display text. sV2 stays empty for MP, and
                    // float.Parse throws on non-numeric text, which ends the fill.
                    switch (m.MeterType)
                    {
                        case eMeterType.MP:
                            // Any ValueRange other than "0" shows a text instead of a number: "1"
                            // gives the H_lo string and every other value gives H_hi.
                            if (m.ValueRange != "0")
                            {
                                sV1 = MainForm.rm.GetString("H_hi");
                                if (m.ValueRange == "1")
                                    sV1 = MainForm.rm.GetString("H_lo");
                            }
                            else
                            {
                                // Para1Value must be integer text for Convert.ToInt32. It is
                                // converted into the unit that ParameterUnit2UnitEnum picks for
                                // the parameter type.
                                float t = 0;//value ref to unit
                                UnitConversion.MP_MeterValueToOthers((MPParaTypeEnum)(int)(byte)m.iPara1Type,
                                    Public_Function.ParameterUnit2UnitEnum(m.iPara1Type),
                                    Convert.ToInt32(m.Para1Value), out t);
                                // UA with UA_Unit 0 is shown with one decimal; all other cases use
                                // the default float format.
                                if ((byte)m.iPara1Type == (byte)MPParaTypeEnum.UA &&
                                    Settings.Default.UA_Unit == 0)
                                    sV1 = t.ToString("0.0");
                                else
                                    sV1 = t.ToString();
                            }
                            // The warning icon appears only for a non-quick-check ketone record
                            // that is numeric (ValueRange "0") with a raw value above 240. The raw
                            // value is tested before conversion, so 241 sets the icon and 240 does
                            // not.
                            if (m.MeterTag != "3")//not quick check
                                if ((byte)m.iPara1Type == (byte)MPParaTypeEnum.Ketone)
                                    if (Convert.ToInt32(m.Para1Value) > 240f && m.ValueRange == "0")
                                    {
                                        icon = Resources.H_ketone_warning;
                                        // Resized per dimension with getReSizeLength so it matches
                                        // the current UI scale; reloadSize recreates it the same
                                        // way.
                                        icon = H_MsgModified.Bitmap_Resize(icon, Public_Function.getReSizeLength(icon.Size.Width), Public_Function.getReSizeLength(icon.Size.Height));
                                    }
                            break;
                        case eMeterType.BP:
                            // The SBP and DBP results are joined with a slash in the first value
                            // column, and the HR result goes into the second value column.
                            float t1 = 0;//value ref to unit
                            float t2 = 0;//value ref to unit
                            float tPL = 0;//value ref to unit
                            UnitConversion.BP_MeterValueToOthers(BPParaTypeEnum.SBP,
                                Public_Function.ParameterUnit2UnitEnum_NonMP(m.iPara1Type),
                                float.Parse(m.Para1Value), out t1);
                            UnitConversion.BP_MeterValueToOthers(BPParaTypeEnum.DBP,
                                Public_Function.ParameterUnit2UnitEnum_NonMP(m.iPara2Type),
                                float.Parse(m.Para2Value), out t2);
                            UnitConversion.BP_MeterValueToOthers(BPParaTypeEnum.HR,
                                Public_Function.ParameterUnit2UnitEnum_NonMP(m.iPara3Type),
                                float.Parse(m.Para3Value), out tPL);
                            sV1 = t1.ToString() + "/" + t2.ToString();
                            sV2 = tPL.ToString();
                            break;
                        case eMeterType.IRT:
                            // Surface and room IRT readings are skipped before any row is added
                            // when their display settings are off.
                            if (m.iPara1Type == (byte)IrtParaTypeEnum.ObjectSurface)
                                if (!Settings.Default.IsShowSurface)
                                    continue;
                            if (m.iPara1Type == (byte)IrtParaTypeEnum.Room)
                                if (!Settings.Default.IsShowRoom)
                                    continue;

                            float irt = 0;
                            // The raw value is in tenths ("365" becomes 36.5) before unit
                            // conversion, and it is shown with one decimal.
                            UnitConversion.Irt_MeterValueToOthers(Public_Function.ParameterUnit2UnitEnum_Irt(m.iPara1Type),
                                float.Parse(m.Para1Value) / 10, out irt);
                            sV1 = irt.ToString("0.0");
                            sV2 = "";
                            break;
                        case eMeterType.SPO2:
                            // SPO2 values are shown as parsed, with no unit conversion.
                            float dspo2 = float.Parse(m.Para1Value);
                            float dPL = float.Parse(m.Para2Value);
                            sV1 = dspo2.ToString();
                            sV2 = dPL.ToString();
                            break;
                        case eMeterType.BW:
                            float tBW = 0;//value ref to unit
                            float tBM = 0;
                            // Both BW parameters are divided by 10 before conversion ("725"
                            // becomes 72.5) and shown with one decimal.
                            UnitConversion.BW_MeterValueToOthers((BWParaTypeEnum)(int)(byte)m.iPara1Type,
                                Public_Function.ParameterUnit2UnitEnum_NonMP(m.iPara1Type),
                                float.Parse(m.Para1Value)/10, out tBW);
                            UnitConversion.BW_MeterValueToOthers((BWParaTypeEnum)(int)(byte)m.iPara2Type,
                                Public_Function.ParameterUnit2UnitEnum_NonMP(m.iPara2Type),
                                float.Parse(m.Para2Value)/10, out tBM);
                            sV1 = tBW.ToString("0.0");
                            sV2 = tBM.ToString("0.0");
                            break;
                    }

                    // User numbers 1 to 5 pick an icon. Any other nonzero number keeps the current
                    // icon, which is still resized.
                    if (m.MeterUserNo != 0)
                    {
                        switch (m.MeterUserNo)
                        {
                            case 1:
                                icon = Resources.H_User1;
                                break;
                            case 2:
                                icon = Resources.H_User2;
                                break;
                            case 3:
                                icon = Resources.H_User3;
                                break;
                            case 4:
                                icon = Resources.H_User4;
                                break;
                            case 5:
                                icon = Resources.H_User5;
                                break;
                        }
                        icon = H_MsgModified.Bitmap_Resize(icon, Public_Function.getReSizeLength(icon.Size.Width), Public_Function.getReSizeLength(icon.Size.Height));
                    }

                    // MP and IRT rows supply only eight cells, so columns 8 and 9 stay null. BP,
                    // SPO2 and BW rows fill all ten, including the DateTime for the hidden column.
                    switch (m.MeterType)
                    {
                        case eMeterType.MP:
                        case eMeterType.IRT:
                            uC_dataGridView1.dataGridView1.Rows.Add
                            (
                                string.Empty,//No.
                                Public_Function.getDateTrans(dt),//Date
                                Public_Function.getTimeTrans(dt),//Time
                                sType,//Category
                                icon,//icon
                                sV1,//Measurement Value
                                sUnit,//Unit
                                ""
                            );
                            break;
                        case eMeterType.BP:
                        case eMeterType.SPO2:
                        case eMeterType.BW:
                            uC_dataGridView1.dataGridView1.Rows.Add
                            (
                                string.Empty,//No.
                                Public_Function.getDateTrans(dt),//Date
                                Public_Function.getTimeTrans(dt),//Time
                                sType,//Category
                                icon,//icon
                                sV1,//Measurement Value
                                sUnit,//Unit
                                sV2,//Measurement Value
                                sUnit2,//Unit
                                dt
                            );
                            break;
                    }
                    // AllowUserToAddRows is false, so Rows.Count - 1 is always the row just added.
                    // Its record is kept in the Tag so reloadSize can rebuild the icons.
                    uC_dataGridView1.dataGridView1.Rows[uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[0].Tag = m;
                    uC_dataGridView1.dataGridView1.Rows[uC_dataGridView1.dataGridView1.Rows.Count - 1].Height = irh;
                    uC_dataGridView1.dataGridView1.Rows[uC_dataGridView1.dataGridView1.Rows.Count - 1].Resizable = DataGridViewTriState.False; 
                    uC_dataGridView1.dataGridView1.Rows[uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[5].Style.Font = Public_Function.getReFont(SoftwareDefined.font_B_18);
                    //set color
                    if (m.ValueRange == "0" || m.MeterType != eMeterType.MP)
                    {
                        // Only numeric MP values and every non-MP value get a computed color; MP
                        // hi/lo rows keep the default color. TryParse turns non-integer text into
                        // 0, and MeterTag must be numeric or Convert.ToInt32 throws.
                        int d=0;
                        uC_dataGridView1.dataGridView1.Rows[uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[5].Style.ForeColor = 
                            Public_Function.getVlue_Color(_User_Profile,
                            m.MeterType, m.iPara1Type,
                            int.TryParse(m.Para1Value, out d) ? d : 0,
                            int.TryParse(m.Para2Value, out d) ? d : 0,
                            int.TryParse(m.Para3Value, out d) ? d : 0, 
                            Convert.ToInt32(m.MeterTag), false);
                        // Column 7 is colored only while it is visible, which for this record's
                        // type means BP, SPO2 or BW. The same inputs are passed with the final
                        // flag set to true.
                        if (uC_dataGridView1.dataGridView1.Columns[7].Visible && uC_dataGridView1.dataGridView1.Columns[8].Visible)
                        {
                            d = 0;
                            uC_dataGridView1.dataGridView1.Rows[uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[7].Style.ForeColor =
                            Public_Function.getVlue_Color(_User_Profile,
                            m.MeterType, m.iPara1Type,
                            int.TryParse(m.Para1Value, out d) ? d : 0,
                            int.TryParse(m.Para2Value, out d) ? d : 0,
                            int.TryParse(m.Para3Value, out d) ? d : 0, 
                            Convert.ToInt32(m.MeterTag), true);
                        }
                    }
                    // The selection color is copied from the value color so a selected row keeps
                    // it. If no color was set, the unset value is copied.
                    uC_dataGridView1.dataGridView1.Rows[uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[5].Style.SelectionForeColor =
                        uC_dataGridView1.dataGridView1.Rows[uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[5].Style.ForeColor;
                    uC_dataGridView1.dataGridView1.Rows[uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[7].Style.Font = Public_Function.getReFont(SoftwareDefined.font_B_18);
                    uC_dataGridView1.dataGridView1.Rows[uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[7].Style.SelectionForeColor =
                        uC_dataGridView1.dataGridView1.Rows[uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[7].Style.ForeColor;
                    // Any MP row whose icon is not the shared blank, including a user icon, gets
                    // the ketone-warning tooltip; all other rows get an empty tooltip.
                    if ((icon != image_empty) && m.MeterType == eMeterType.MP)
                    {
                        uC_dataGridView1.dataGridView1.Rows[uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[4].ToolTipText = MainForm.rm.GetString("L_Ketone_warning");
                    }
                    else
                        uC_dataGridView1.dataGridView1.Rows[uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[4].ToolTipText = string.Empty;
                }
                #endregion

                // Replaces the header height from init with irh, so the header and the rows share
                // one height.
                uC_dataGridView1.dataGridView1.ColumnHeadersHeight = irh;
                //Fill empty data into data
                int irc = uC_dataGridView1.dataGridView1.Rows.Count;
                // Pads to 12 rows; for example, 5 records give 7 blank rows. With 12 or more rows
                // the loop does not run. Blank rows keep a null Tag, which reloadSize skips.
                for (int i = 0; i < iDG_show_max - irc; i++)
                {
                    uC_dataGridView1.dataGridView1.Rows.Add(string.Empty, string.Empty, string.Empty, string.Empty, image_empty, string.Empty, string.Empty, string.Empty, string.Empty, null);
                    uC_dataGridView1.dataGridView1.Rows[uC_dataGridView1.dataGridView1.Rows.Count - 1].Resizable = DataGridViewTriState.False;
                    uC_dataGridView1.dataGridView1.Rows[uC_dataGridView1.dataGridView1.Rows.Count - 1].Height = irh;
                }
                uC_dataGridView1.dataGridView1.ClearSelection();
                //scrollbar
                if (uC_dataGridView1.dataGridView1.Rows.Count > iDG_show_max)
                {
                    // For example, 20 rows leave 8 extra. A 600-pixel bar gets a slider height of
                    // 75, SmallChange is 100 / 8 = 12, and proportion is 0.08, so a value of 100
                    // maps to first row 8 and shows rows 8 to 19. With more than 100 extra rows
                    // the integer division gives 0, which is raised to 1.
                    uC_ScrollBar1.Visible = true;
                    uC_ScrollBar1.SliderHeight = uC_ScrollBar1.Height / (uC_dataGridView1.dataGridView1.Rows.Count - iDG_show_max);
                    int ismallchange = 100 / (uC_dataGridView1.dataGridView1.Rows.Count - iDG_show_max);
                    if (ismallchange <= 0)
                        ismallchange = 1;
                    uC_ScrollBar1.SmallChange = ismallchange;
                    proportion = (decimal)(uC_dataGridView1.dataGridView1.Rows.Count - iDG_show_max) / 100;
                }
                else
                {
                    // With padding, this means exactly 12 rows, so nothing can scroll. A
                    // proportion of 1 keeps the mapping at row 0 for value 0.
                    uC_ScrollBar1.Visible = false;
                    proportion = 1;
                }
                // Each fill starts with the bar at its first position.
                uC_ScrollBar1.Value = 0;
                // Snaps the grid height to a whole multiple of irh so no partial row shows.
                uC_dataGridView1.dataGridView1.Size = new Size(uC_dataGridView1.dataGridView1.Size.Width, irh * (iDG_show_max + 1));
            }
            catch (Exception ex)
            {
                // A failure stops the fill where it happened. Rows already added stay, while
                // padding and scroll setup are skipped, and the exception only goes to the
                // console.
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Columns 7 and 8 are always toggled as a pair, so a second value never shows without its
        /// unit column.
        /// </summary>
        private void SecondParameterVisible(bool bVisible)
        {
            uC_dataGridView1.dataGridView1.Columns[7].Visible = uC_dataGridView1.dataGridView1.Columns[8].Visible = bVisible;
        }

        /// <summary>
        /// The date must be three dot-separated integers in year, month, day order, and the time
        /// three colon-separated integers for hour, minute, second. Fewer parts throw
        /// IndexOutOfRangeException, and values out of range make the DateTime constructor throw.
        /// </summary>
        private DateTime Convert2DT(string sDate, string sTime)
        {
            string[] str = sDate.Split('.');
            string[] strt = sTime.Split(':');
            DateTime dt = new DateTime(Convert.ToInt32(str[0]), Convert.ToInt32(str[1]), Convert.ToInt32(str[2]), Convert.ToInt32(strt[0]), Convert.ToInt32(strt[1]), Convert.ToInt32(strt[2]));
            return dt;
        }

        private void uC_ScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            if (uC_dataGridView1.dataGridView1.RowCount > 0)
            {
                // Scales the bar value by proportion. decimal.ToInt32 truncates, so with
                // proportion 0.08 a value of 60 gives 4.8 and then row 4. The check below keeps
                // the index inside the row count.
                int iFirstRowIndex = decimal.ToInt32(uC_ScrollBar1.Value * proportion);
                if (uC_dataGridView1.dataGridView1.RowCount > iFirstRowIndex)
                    uC_dataGridView1.dataGridView1.FirstDisplayedScrollingRowIndex = iFirstRowIndex;
            }
        }

        /// <summary>
        /// Stores a UI_info for this control and for each direct child, and sets picture boxes to
        /// stretch. reloadSize casts every child's Tag back to UI_info, so each direct child needs
        /// one from here.
        /// </summary>
        private void saveUISize()
        {
            this.Tag = new UI_info(this);
            this.BackgroundImageLayout = ImageLayout.Stretch;
            // Resize Winform
            foreach (Control c in this.Controls)
            {
                if (c is System.Windows.Forms.PictureBox)
                {
                    ((System.Windows.Forms.PictureBox)c).SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                    ((System.Windows.Forms.PictureBox)c).BackgroundImageLayout = ImageLayout.Stretch;
                }
                UI_info info = new UI_info(c);
                c.Tag = info;
            }
        }

        /// <summary>
        /// Reapplies all header texts from resources, plus the two per-type strings set by
        /// ShowData. ShowData calls it for each record, and reloadSize calls it as well.
        /// </summary>
        private void Load_rmString()
        {
            uC_dataGridView1.dataGridView1.Columns[1].HeaderText = MainForm.rm.GetString("H_Date");
            uC_dataGridView1.dataGridView1.Columns[2].HeaderText = MainForm.rm.GetString("H_Time");
            uC_dataGridView1.dataGridView1.Columns[3].HeaderText = MainForm.rm.GetString("H_Category");
            uC_dataGridView1.dataGridView1.Columns[5].HeaderText = sNowParameterstring;
            uC_dataGridView1.dataGridView1.Columns[6].HeaderText = MainForm.rm.GetString("ST_Unit");
            uC_dataGridView1.dataGridView1.Columns[7].HeaderText = sNowParameterstring2;
            uC_dataGridView1.dataGridView1.Columns[8].HeaderText = MainForm.rm.GetString("ST_Unit");
        }

        /// <summary>
        /// Rescales this control and its children from the UI_info stored by saveUISize. For the
        /// grid, it also recomputes fonts, row heights and icons at the new scale.
        /// </summary>
        internal void reloadSize()
        {
            Load_rmString();
            //Resize
            this.Location = Public_Function.getReLocation(((UI_info)this.Tag).getLocalPoint());
            this.Size = Public_Function.getReSize(((UI_info)this.Tag).getSize());
            foreach (Control c in this.Controls)
            {
                if (c is H_dataGridView)
                {
                    UI_info info = ((UI_info)c.Tag);
                    c.Location = Public_Function.getReLocation(info.getLocalPoint());
                    c.Size = Public_Function.getReSize(info.getSize());
                    c.Font = Public_Function.getReFont(info.getFont());
                    // The style fonts are set again after the wrapper's own font changes, so the
                    // cell text follows the new scale.
                    uC_dataGridView1.dataGridView1.ColumnHeadersDefaultCellStyle.Font = Public_Function.getReFont(SoftwareDefined.font_B_18);
                    uC_dataGridView1.dataGridView1.RowsDefaultCellStyle.Font = Public_Function.getReFont(SoftwareDefined.font_L_18);
                    uC_dataGridView1.dataGridView1.DefaultCellStyle.Font = Public_Function.getReFont(SoftwareDefined.font_L_18);
                    uC_dataGridView1.dataGridView1.AlternatingRowsDefaultCellStyle.Font = Public_Function.getReFont(SoftwareDefined.font_L_18);
                    // Uses the same height / 13 rule as ShowData, so the header and 12 rows fill
                    // the resized grid.
                    int irh = (c.Size.Height) / (iDG_show_max + 1);
                    uC_dataGridView1.dataGridView1.ColumnHeadersHeight = irh;
                    for (int i = 0; i < uC_dataGridView1.dataGridView1.Rows.Count; i++)
                    {
                        uC_dataGridView1.dataGridView1.Rows[i].Height = irh;
                        stMRecords m = (stMRecords)uC_dataGridView1.dataGridView1.Rows[i].Cells[0].Tag;
                        // Blank padding rows have a null Tag, so they only get the new height.
                        if (m == null) continue;
                        // Only non-quick-check MP ketone rows get their icons recreated here. As
                        // in ShowData, the warning goes in first and a user icon from 1 to 5
                        // replaces it.
                        if (m.MeterType == eMeterType.MP)
                            if (m.MeterTag != "3")//not quick check
                                if ((byte)m.iPara1Type == (byte)MPParaTypeEnum.Ketone)
                                {
                                    if (Convert.ToInt32(m.Para1Value) > 240f && m.ValueRange == "0")
                                    {
                                        uC_dataGridView1.dataGridView1.Rows[i].Cells[4].Value = H_MsgModified.Bitmap_Resize(Resources.H_ketone_warning, Public_Function.getReSizeLength(Resources.H_ketone_warning.Width), Public_Function.getReSizeLength(Resources.H_ketone_warning.Height));
                                    }
                                    if (m.MeterUserNo != 0)
                                    {
                                        switch (m.MeterUserNo)
                                        {
                                            case 1:
                                                uC_dataGridView1.dataGridView1.Rows[i].Cells[4].Value = H_MsgModified.Bitmap_Resize(Resources.H_User1, Public_Function.getReSizeLength(Resources.H_User1.Width), Public_Function.getReSizeLength(Resources.H_User1.Height));
                                                break;
                                            case 2:
                                                uC_dataGridView1.dataGridView1.Rows[i].Cells[4].Value = H_MsgModified.Bitmap_Resize(Resources.H_User2, Public_Function.getReSizeLength(Resources.H_User2.Width), Public_Function.getReSizeLength(Resources.H_User2.Height));
                                                break;
                                            case 3:
                                                uC_dataGridView1.dataGridView1.Rows[i].Cells[4].Value = H_MsgModified.Bitmap_Resize(Resources.H_User3, Public_Function.getReSizeLength(Resources.H_User3.Width), Public_Function.getReSizeLength(Resources.H_User3.Height));
                                                break;
                                            case 4:
                                                uC_dataGridView1.dataGridView1.Rows[i].Cells[4].Value = H_MsgModified.Bitmap_Resize(Resources.H_User4, Public_Function.getReSizeLength(Resources.H_User4.Width), Public_Function.getReSizeLength(Resources.H_User4.Height));
                                                break;
                                            case 5:
                                                uC_dataGridView1.dataGridView1.Rows[i].Cells[4].Value = H_MsgModified.Bitmap_Resize(Resources.H_User5, Public_Function.getReSizeLength(Resources.H_User5.Width), Public_Function.getReSizeLength(Resources.H_User5.Height));
                                                break;
                                        }
                                    }
                                }
                        uC_dataGridView1.dataGridView1.Rows[i].Cells[5].Style.Font = Public_Function.getReFont(SoftwareDefined.font_B_18);
                        uC_dataGridView1.dataGridView1.Rows[i].Cells[7].Style.Font = Public_Function.getReFont(SoftwareDefined.font_B_18);
                    }
                    // Snaps the grid height to a whole multiple of the new row height.
                    c.Size = new Size(c.Size.Width, irh * (iDG_show_max + 1));

                    // Fill weights are reapplied after the resize, then the wrapper's Reload is
                    // called.
                    DG_proportion();//Change in MainFrom resize
                    uC_dataGridView1.Reload();
                }
                else
                {
                    UI_info info = (UI_info)c.Tag;
                    c.Location = Public_Function.getReLocation(info.getLocalPoint());
                    c.Size = Public_Function.getReSize(info.getSize());
                    c.Font = Public_Function.getReFont(info.getFont());
                }
            }

            // Keeps the bar at least 15 pixels wide however far the scaled size shrinks.
            if (uC_ScrollBar1.Size.Width < 15)
                uC_ScrollBar1.Size = new Size(15, uC_ScrollBar1.Size.Height);

            // The slider height follows the new bar height. proportion and SmallChange depend only
            // on the row count, so they stay valid.
            if (uC_dataGridView1.dataGridView1.Rows.Count> iDG_show_max)
                uC_ScrollBar1.SliderHeight = uC_ScrollBar1.Height / (uC_dataGridView1.dataGridView1.Rows.Count - iDG_show_max);

            // Places the bar 5 scaled pixels to the right of the grid, keeping its vertical
            // position.
            uC_ScrollBar1.Location = new Point(uC_dataGridView1.Location.X + uC_dataGridView1.Size.Width + Public_Function.getReSizeLength(5), uC_ScrollBar1.Location.Y);
        }

        /// <summary>
        /// In Fill mode, the width is shared among visible columns in proportion to FillWeight.
        /// With the default weights, column 9 hidden and columns 7 and 8 shown, the total is 384
        /// and the date column gets 70 / 384, about 18%. With 7 and 8 also hidden, the total drops
        /// to 289 and the date column gets about 24%.
        /// </summary>
        private void DG_proportion()
        {
            uC_dataGridView1.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            uC_dataGridView1.dataGridView1.Columns[0].FillWeight = 2;
            uC_dataGridView1.dataGridView1.Columns[1].FillWeight = 70;
            uC_dataGridView1.dataGridView1.Columns[2].FillWeight = 45;
            uC_dataGridView1.dataGridView1.Columns[3].FillWeight = 60;
            uC_dataGridView1.dataGridView1.Columns[4].FillWeight = 17;
            // For "de" and "sl", both value columns are widened from weight 50 to 60.
            if (MainForm.APPLang == "de")//1.0.0.8 | Modify | Offset column values back to match Japanese
                uC_dataGridView1.dataGridView1.Columns[5].FillWeight = 60;
            else if (MainForm.APPLang == "sl")//1.0.0.8 | Modify | Offset column values back to match Japanese
                uC_dataGridView1.dataGridView1.Columns[5].FillWeight = 60;//1.0.0.9 | Modify | Offset column values problem
            else
                uC_dataGridView1.dataGridView1.Columns[5].FillWeight = 50;
            uC_dataGridView1.dataGridView1.Columns[6].FillWeight = 45;
            if (MainForm.APPLang == "de")//1.0.0.8 | Modify | Offset column values back to match Japanese
                uC_dataGridView1.dataGridView1.Columns[7].FillWeight = 60;
            else if (MainForm.APPLang == "sl")//1.0.0.8 | Modify | Offset column values back to match Japanese
                uC_dataGridView1.dataGridView1.Columns[7].FillWeight = 60;//1.0.0.9 | Modify | Offset column values problem
            else
                uC_dataGridView1.dataGridView1.Columns[7].FillWeight = 50;
            uC_dataGridView1.dataGridView1.Columns[8].FillWeight = 45;
            uC_dataGridView1.dataGridView1.Columns[9].FillWeight = 40;
        }
    }
}
