/*
 * Lists devices with their last import date and time in a grid that always shows five rows,
 * scrolled by a separate custom scroll bar instead of the grid's own. The grid is built in code
 * and added to Controls before saveUISize, so it is rescaled along with the designer controls.
 * setDeviceList turns each string array into one text cell, pads with blank rows up to five and
 * sets the scroll ratio. The scroll bar and mouse wheel then move the first displayed row.
 * CellPainting redraws each filled cell by splitting that text back apart, using the same list
 * kept in _list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Text;
using NewPCLink.General;
using NewPCLink.HOME;

namespace NewPCLink.USER
{
    public partial class U_deviceList : UserControl
    {
        /// <summary>
        /// Number of rows visible at once; row height, blank padding and the scroll ratio all
        /// derive from it.
        /// </summary>
        int iDG_show_max = 5;
        int iHeight;
        /// <summary>
        /// Multiplier from scroll bar value to first displayed row index, set by setDeviceList.
        /// </summary>
        decimal proportion;
        DataGridView dataGridView1 = new DataGridView();
        /// <summary>
        /// Kept so CellPainting can find each row's device name length; grid row indexes must line
        /// up with this list.
        /// </summary>
        List<string[]> _list;
        /// <summary>
        /// Reused by CellPainting as the length of the current row's device name.
        /// </summary>
        int DeviceName = 0;
        public U_deviceList()
        {
            InitializeComponent();
            // At 340 pixels high with five visible rows, init gives each row a height of 68.
            dataGridView1.Size = new Size(480, 340);
            dataGridView1.Location = new Point(25, 76);
            
            this.BackgroundImage = NewPCLink.Properties.Resources.U_DeviceList_frame;
            this.Controls.Add(dataGridView1);
            dataGridView1.CellPainting += new DataGridViewCellPaintingEventHandler(dataGridView1_CellPainting);
            dataGridView1.MouseWheel+=new MouseEventHandler(dataGridView1_MouseWheel);
            if(!this.DesignMode)
            {
                init();
                // Runs after the grid is added to Controls so it also gets a UI_info in its Tag,
                // which reloadSize reads.
                saveUISize();
                dataGridView1.BringToFront();
                h_ScrollBar1.BringToFront();
            }
        }
        private void Load_rmString()
        {
            lb_title.Text = MainForm.rm.GetString("U_Device_List");
        }

        private void init()
        {
            if (this.DesignMode)
                return;
            lb_title.Text = MainForm.rm.GetString("U_Device_List");
            lb_title.Font = SoftwareDefined.font_B_28;
            lb_title.ForeColor = SoftwareDefined.color_black;
            dataGridView1.BackgroundColor = SoftwareDefined.color_white;
            DataGridViewTextBoxColumn column2 = new DataGridViewTextBoxColumn();
            column2.HeaderText = "H_0";
            column2.ReadOnly = true;
            column2.SortMode = DataGridViewColumnSortMode.NotSortable;
            DataGridViewCellStyle cellStyle2 = new DataGridViewCellStyle();
            cellStyle2.Font = Public_Function.getReFont(SoftwareDefined.font_B_18);
            cellStyle2.BackColor = Color.Transparent;
            cellStyle2.ForeColor = SoftwareDefined.color_black;
            cellStyle2.SelectionBackColor = Color.Transparent;
            cellStyle2.SelectionForeColor = SoftwareDefined.color_black;
            cellStyle2.Alignment = DataGridViewContentAlignment.TopLeft;
            cellStyle2.WrapMode = DataGridViewTriState.True;

            DataGridViewCellStyle cellStyle1 = new DataGridViewCellStyle();
            cellStyle1.Font = Public_Function.getReFont(SoftwareDefined.font_B_18);
            cellStyle1.BackColor = Color.Transparent;
            cellStyle1.ForeColor = SoftwareDefined.color_black;
            cellStyle1.SelectionBackColor = Color.Transparent;
            cellStyle1.SelectionForeColor = SoftwareDefined.color_black;
            cellStyle1.Alignment = DataGridViewContentAlignment.TopLeft;
            cellStyle1.WrapMode = DataGridViewTriState.True;

            
            
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AllowUserToResizeColumns = false;
            dataGridView1.AllowUserToResizeRows = false;
            dataGridView1.AlternatingRowsDefaultCellStyle = cellStyle1;
            dataGridView1.BackgroundColor = SoftwareDefined.color_white;
            dataGridView1.BorderStyle = BorderStyle.None;
            dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridView1.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridView1.ColumnHeadersDefaultCellStyle = cellStyle2;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView1.ColumnHeadersHeight = Public_Function.getReSizeLength(25);
            dataGridView1.ColumnHeadersVisible = false;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { column2 });
            dataGridView1.DefaultCellStyle = cellStyle2;
            dataGridView1.EnableHeadersVisualStyles = false; //是否使用windows style來呈現藍底白字
            dataGridView1.MultiSelect = false;
            dataGridView1.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridView1.RowHeadersDefaultCellStyle = cellStyle2;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.RowsDefaultCellStyle = cellStyle2;
            // Integer division: 340 / 5 = 68 pixels per row.
            iHeight = (dataGridView1.Size.Height / iDG_show_max);
            dataGridView1.RowTemplate.Height = iHeight;
            // The grid's own scroll bars are off; h_ScrollBar1 drives scrolling through
            // uC_ScrollBar1_ValueChanged.
            dataGridView1.ScrollBars = ScrollBars.None;//是否有scrollBar
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect; //點一下整個row都被選取
            dataGridView1.ShowCellErrors = false; //會發現可能有問題的那格flag打紅色驚嘆號
            dataGridView1.ShowCellToolTips = false;
            dataGridView1.ShowEditingIcon = false;
            dataGridView1.ShowRowErrors = false;

            dataGridView1.GridColor = SoftwareDefined.color_SFGray;

            DG_proportion();

            h_ScrollBar1.BottomColor = SoftwareDefined.color_SFGray;
            h_ScrollBar1.MouseDownSliderColor = SoftwareDefined.color_ScrollBar;
            h_ScrollBar1.MouseOverSliderColor = SoftwareDefined.color_ScrollBar;
            // Places the custom bar at an x equal to the grid width, level with the grid's top.
            h_ScrollBar1.Location = new Point(dataGridView1.Size.Width, dataGridView1.Location.Y);
        }

        private void dataGridView1_MouseWheel(object sender, MouseEventArgs e)
        {
            // Wheel input goes to the custom bar so its value, and through ValueChanged the grid
            // position, stay in step.
            h_ScrollBar1.setMouseWheel(e);
        }

        private void uC_ScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            if (dataGridView1.RowCount <= 0)//沒有row 表示？Columns count 不能為0 所以正常只要有訂欄位 一定有row
                return;
            // Truncates toward zero: with 8 rows the ratio is 0.03, so a value of 100 gives index
            // 3 (rows 3 to 7 shown) and 50 gives 1.5, which becomes 1.
            int ivalue = decimal.ToInt32(h_ScrollBar1.Value * proportion);
            dataGridView1.FirstDisplayedScrollingRowIndex = ivalue;
        }
        internal void setDeviceList(List<string[]> list)
        {
            dataGridView1.Rows.Clear();
            int i = 0; ;
            // Each row array is read at positions 0 to 3: 0 and 1 open the text, and 2 and 3 are
            // the date and time strings.
            _list = list;
            
            if (list != null)
            {
                for (int x = 0; x < list.Count; x++)
                {
                    string[] sRow = list[x];
                    string sTemp = "";
                    // When both date and time are empty the text ends at the last-import label;
                    // otherwise they are converted and appended as localized date and time.
                    if (sRow[2] == "" && sRow[3] == "")
                    {
                        sTemp = sRow[0] + sRow[1] + MainForm.rm.GetString("U_LastImport") + " " + MainForm.rm.GetString("U_colon");
                    }
                    else
                    {
                        DateTime day;
                        day = Public_Function.Convert2DT(sRow[2], sRow[3]);
                        sTemp = sRow[0] + sRow[1] + MainForm.rm.GetString("U_LastImport") + " " + MainForm.rm.GetString("U_colon") + " " + Public_Function.getDateTrans(day) + " " + Public_Function.getTimeTrans(day);
                    }
                    dataGridView1.Rows.Add(new object[] { sTemp });
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style.Font = Public_Function.getReFont(SoftwareDefined.font_B_18);

                }
                i = list.Count;
            }
            // Pads with blank rows so there are always at least five; a null or empty list yields
            // five blank rows.
            for (; i < iDG_show_max; i++)
            {
                dataGridView1.Rows.Add(new object[] { "" });
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].Resizable = DataGridViewTriState.False;
                
            }
            if (dataGridView1.Rows.Count > iDG_show_max)
            {
                h_ScrollBar1.Visible = true;
                // With 8 rows there are 3 extra, so 100 / 3 = 33; past 105 rows the integer
                // division gives 0, which is raised to 1.
                int smallchange = 100 / (dataGridView1.Rows.Count - iDG_show_max);
                if (smallchange <= 0)
                    smallchange = 1;
                h_ScrollBar1.SmallChange = smallchange;
                // The decimal cast keeps the fraction: 3 extra rows give 0.03.
                proportion = (decimal)(dataGridView1.Rows.Count - iDG_show_max) / 100;
            }
            else
            {
                h_ScrollBar1.Visible = false;
                // With five or fewer rows the bar is hidden, and the value reset below keeps the
                // grid at row 0.
                proportion = 1;
            }
            // Every new list starts scrolled to the top.
            h_ScrollBar1.Value = 0;
        }

        /// <summary>
        /// 設定此UserControl 上的UI 各自在原本640*480解析度的比例位置 存到tag上 
        /// </summary>
        private void saveUISize()
        {
            // Stores each child's layout as UI_info in its Tag for reloadSize, the code-built grid
            // included.
            foreach (Control control in this.Controls)
            {
                if (control is PictureBox)
                {
                    ((PictureBox)control).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)control).BackgroundImageLayout = ImageLayout.Stretch;
                }
                UI_info info = new UI_info(control);
                
                control.Tag = info;
                
            }
        }
        /// <summary>
        /// 讀取UI 寬高比例 字型大小 來依相對位置排放元件 給相容不同解析度
        /// </summary>
        internal void reloadSize()
        {
            this.BackgroundImageLayout = ImageLayout.Stretch;
            foreach (Control control in this.Controls)
            {
                UI_info info = (UI_info)control.Tag;
                control.Location = Public_Function.getReLocation(info.getLocalPoint());
                control.Size = Public_Function.getReSize(info.getSize());
                control.Font = Public_Function.getReFont(info.getFont());

                if (control is DataGridView)
                {
                    // Row height comes from the rescaled grid height, then the grid is cut to
                    // exactly five such rows so no partial row shows; a scaled height of 343 gives
                    // rows of 68 and a grid height of 340.
                    int iHeight = control.Size.Height / iDG_show_max;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1.Rows[i].Cells[0].Style.Font = Public_Function.getReFont(SoftwareDefined.font_B_18);
                        dataGridView1.Rows[i].Height = iHeight;
                    }
                    control.Size = new Size(control.Size.Width, iHeight * iDG_show_max);
                    // Fill mode is applied again so the single column spans the new width.
                    DG_proportion();
                }
            }
            // A bar narrower than 15 pixels after scaling is widened to 15 and made as tall as the
            // grid, with its slider height taken from half the bar's current height.
            if (h_ScrollBar1.Size.Width < 15)
            {
                h_ScrollBar1.SliderHeight = Public_Function.getReSizeLength(h_ScrollBar1.Height / 2);
                h_ScrollBar1.Size = new Size(15, dataGridView1.Size.Height);
            }
            // Reloads the localized title text after rescaling.
            Load_rmString();
        }

        void DG_proportion()
        {
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // With only one column, Fill mode gives it the whole grid width whatever its weight.
            dataGridView1.Columns[0].FillWeight = 30;
        }

        /// <summary>
        /// 拿掉閃屏
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.Style &= ~0x02000000; // Turn off WS_CLIPCHILDREN
                return cp;
            }
        }
        /// <summary>
        /// 畫 DataGridView上的文字
        /// </summary>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only cells with more than five characters are drawn by hand, so blank padding rows
            // fall through to default painting.
            if (e.RowIndex != -1 && e.Value != null && e.Value.ToString().Length > 5)
            {
                if (!e.Handled)
                {
                    e.Handled = true;
                    // The background is painted once, with the cell's selection state, before the
                    // text parts are drawn by hand.
                    e.PaintBackground(e.CellBounds, dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected);
                }

                if ((e.PaintParts & DataGridViewPaintParts.ContentForeground) != 0)
                {
                    string[] sRow = _list[e.RowIndex];
                    DeviceName = sRow[0].Length;
                    string sText = e.Value.ToString();
                    // Splits the text back into what setDeviceList joined: the first
                    // sRow[0].Length characters are the device name, then a fixed 21 characters,
                    // then, when date and time were given, the rest as sTime.
                    string sMissNo = sText.Substring(0, DeviceName);
                    string sDate = sText.Substring(sMissNo.Length, 21);
                    string sTime = string.Empty;

                    if (sRow[2] != ""  && sRow[3] != "")
                    {
                        if (Properties.Settings.Default.TimeFormat == "0")
                        {
                            sTime = sText.Substring(sMissNo.Length + sDate.Length, sText.Length - sMissNo.Length - sDate.Length);
                        }
                        else
                        {
                            sTime = sText.Substring(sMissNo.Length + sDate.Length, sText.Length - sMissNo.Length - sDate.Length);
                        }
                    }
                    
                    Size MissNoSize = TextRenderer.MeasureText(sText, e.CellStyle.Font);
                    Size Missheadersize = TextRenderer.MeasureText(sMissNo + sDate, e.CellStyle.Font);
                    Size DateSize = TextRenderer.MeasureText(sDate, e.CellStyle.Font);
                    Size TimeSize = TextRenderer.MeasureText(sTime, e.CellStyle.Font);
                    
                    // The name is drawn in the cell font 4 scaled pixels higher than the cell top;
                    // the 21-character part is drawn upper-cased in a smaller font at x = cell
                    // width minus its cell-font width minus 80 scaled pixels.
                    Rectangle missRec = new Rectangle(e.CellBounds.Location.X, e.CellBounds.Location.Y - Public_Function.getReSizeLength(4),
                            e.CellBounds.Size.Width, e.CellBounds.Size.Height);
                    // The time line starts below the top by the measured height of the name plus
                    // the 21-character part.
                    Rectangle TimeRec = new Rectangle(e.CellBounds.Location.X, e.CellBounds.Location.Y + Missheadersize.Height, e.CellBounds.Size.Width, e.CellBounds.Size.Height);

                    using (Brush gridBrush = new SolidBrush(e.CellStyle.ForeColor))
                    {
                        e.Graphics.DrawString(sMissNo, e.CellStyle.Font, gridBrush, missRec);
                        e.Graphics.DrawString(sDate.ToUpper(), Public_Function.getReFont(SoftwareDefined.font_L_12), Brushes.Black, missRec.Width - DateSize.Width - Public_Function.getReSizeLength(80), missRec.Top + Public_Function.getReSizeLength(4));

                    }
                    missRec.X = missRec.X + MissNoSize.Width - TimeSize.Width;
                    missRec.Width = e.CellBounds.Width;
                    // sTime is drawn in the smaller font on that lower line.
                    e.Graphics.DrawString(sTime, Public_Function.getReFont(SoftwareDefined.font_L_12), Brushes.Black, TimeRec);
                    
                }
            }
        }
    }
}
