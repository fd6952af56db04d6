/*
 * A custom drop-down list built from a picture box header, a label showing the current choice, and
 * a two-column DataGridView that serves as the list. Callers fill it through UC_Combobox_ with
 * name/value pairs. Clicking the header or label toggles the list and resizes the control to fit
 * it. Clicking a row puts the name in the label text and the value in the label Tag, hides the
 * list and raises select. The label Tag is the shared state that setSelect, getUnitValue and
 * setUnitValue read and write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NewPCLink.General;

namespace NewPCLink
{
    public partial class UC_Combobox : UserControl
    {
        public UC_Combobox()
        {
            InitializeComponent();
        }

        //设置ComboBox的UI
        public void setComboBoxUI(Font textFont, Color BackColor, Color TextColor)
        {
            this.lb_Show.Font = textFont;//设置字体
            this.pictureBox1.BackColor = BackColor;//设置背景色
            this.lb_Show.ForeColor = TextColor;//设置数据显示文字颜色
            // Row height follows the label font: the measured text height plus 10 pixels, so a
            // 16-pixel measure gives 26-pixel rows. Only rows added afterwards use the new
            // template height, and UC_Combobox_ sizes the list from it.
            using (Graphics g = this.lb_Show.CreateGraphics())
            {
                SizeF sf = g.MeasureString(lb_Show.Text, lb_Show.Font);
                dataGridView1.RowTemplate.Height = (int)sf.Height + 10;
            }
        }
        //设置Items的UI
        public void setItmesUI(System.Drawing.Font font, System.Drawing.Color unSelectTextColor,  System.Drawing.Color unSelectColor, System.Drawing.Color SelectTextColor, System.Drawing.Color SeletColor)
        {
            // One style object is assigned to every default style of the grid, so alternating
            // rows, headers and normal rows all look the same.
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            style.BackColor = unSelectColor;
            style.ForeColor = unSelectTextColor;
            style.Font = font;
            style.SelectionForeColor = SelectTextColor;
            style.SelectionBackColor = SeletColor;
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.AlternatingRowsDefaultCellStyle = style;
            this.dataGridView1.BackgroundColor= unSelectColor;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = style;
            this.dataGridView1.DefaultCellStyle = style;
            this.dataGridView1.RowHeadersDefaultCellStyle = style;
            this.dataGridView1.RowsDefaultCellStyle = style;
        }

        /// <summary>
        /// Runs when the control loads and sets the label font, header color, grid styles and row
        /// height from fixed values, so anything setComboBoxUI or setItmesUI applied before this
        /// point is replaced.
        /// </summary>
        private void UC_Combobox_Load(object sender, EventArgs e)
        {
            this.BackColor = Color.Transparent;
            pictureBox1.BackColor = Color.Black;
            lb_Show.TextAlign = ContentAlignment.MiddleLeft;
            
            lb_Show.BackColor = Color.Transparent;
            lb_Show.ForeColor = SoftwareDefined.color_black;
            lb_Show.Font = SoftwareDefined.font_R_12;
            lb_Show.Location = new Point(5, 2);
            // Reparenting the label onto the picture box lets its transparent background show the
            // header image, and its Location is then relative to the picture box.
            lb_Show.Parent = pictureBox1;

            //建立两列//
            DataGridViewTextBoxColumn column_1 = new DataGridViewTextBoxColumn();
            column_1.HeaderText = "H_1";
            column_1.ReadOnly = true;
            column_1.SortMode = DataGridViewColumnSortMode.NotSortable;
            
            DataGridViewTextBoxColumn column_2 = new DataGridViewTextBoxColumn();
            column_2.HeaderText = "V_1";
            column_2.ReadOnly = true;
            column_2.SortMode = DataGridViewColumnSortMode.NotSortable;
            // The second column holds the value and stays hidden, while the first column shows the
            // name.
            column_2.Visible = false;

            DataGridViewCellStyle style = new DataGridViewCellStyle();
            style.BackColor = SoftwareDefined.color_white;
            style.ForeColor =  SoftwareDefined.color_black;
            style.Font = SoftwareDefined.font_R_12;
            style.SelectionBackColor = SoftwareDefined.color_black;
            style.SelectionForeColor = SoftwareDefined.color_white;
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.WrapMode = DataGridViewTriState.False;
            //DataGridView基本布局设置 ————Start
            dataGridView1.AllowUserToAddRows = false;//禁止添加行
            dataGridView1.AllowUserToDeleteRows = false;//禁止删除行
            dataGridView1.AllowUserToResizeColumns = false;//禁止列大小改变
            dataGridView1.AllowUserToResizeRows = false;//禁止行大小改变
            dataGridView1.AlternatingRowsDefaultCellStyle = style;//用于实现交替背景色样式
            dataGridView1.BackgroundColor = Color.Red;//设置背景色
            dataGridView1.BorderStyle = BorderStyle.None;//边框样式
            dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;//单元格边框样式
            dataGridView1.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;//禁止复制
            dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;//列头没边框
            dataGridView1.ColumnHeadersDefaultCellStyle = style;//列头样式
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;//列头禁止改变大小
            dataGridView1.ColumnHeadersHeight = 25;//列头的大小
            dataGridView1.ColumnHeadersVisible = false;
            // The guard adds the columns only once, whether this handler or UC_Combobox_ runs
            // first.
            if (dataGridView1.Columns.Count == 0)
                dataGridView1.Columns.AddRange(new DataGridViewColumn[] { column_1, column_2 });//加入列
            dataGridView1.DefaultCellStyle = style;//普通单元格样式
            dataGridView1.EnableHeadersVisualStyles = false;//不需要主题样式设置
            dataGridView1.MultiSelect = false;//禁止多选
            dataGridView1.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;//行头没边框
            dataGridView1.RowHeadersDefaultCellStyle = style;//行头样式
            dataGridView1.RowHeadersVisible = false;//不显示行头
            dataGridView1.RowsDefaultCellStyle = style;//普通行样式
            // This replaces the Designer's 27 and any height that setComboBoxUI set earlier.
            dataGridView1.RowTemplate.Height = 30;//设置行高
            dataGridView1.ScrollBars = ScrollBars.None;//不显示滚动条
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;//整行选择
            dataGridView1.ShowCellErrors = false;//禁止显示单元格错误
            dataGridView1.ShowCellToolTips = false;//禁止提示框
            dataGridView1.ShowEditingIcon = false;//禁止显示编辑图标
            dataGridView1.ShowRowErrors = false;//禁止显示行头的错误符号
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Columns[0] is the visible name column, because column_1 comes first in the range
            // that was added.
            dataGridView1.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            dataGridView1.CellMouseEnter += new DataGridViewCellEventHandler(CellMouseEnter);
        }

        /// <summary>
        /// Hovering selects the row under the pointer, so it is drawn in the selection colors. A
        /// negative RowIndex is a header cell and is skipped.
        /// </summary>
        void CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            dataGridView1.Rows[e.RowIndex].Selected = true;
        }

        internal delegate void Select_Event(string select);//选择数据时触发该事件

        internal event Select_Event select;//选择数据时触发该事件

        /// <summary>
        /// Rebuilds the list from dt, adding one row per entry with the name and the value. An
        /// empty list clears the label text and Tag. The list ends hidden, and the control shrinks
        /// to the header size.
        /// </summary>
        public void UC_Combobox_(Image cobobox_Image,List<Combobox_Data> dt,System.Drawing.Size textSize, System.Drawing.Size comboboximageSize)
        {

            this.lb_Show.Size = textSize;
            // Centers the label vertically on the image height. For example, a 40-pixel image and
            // a 12-pixel label give y = 14.
            lb_Show.Location = new Point(0, (cobobox_Image.Size.Height - lb_Show.Size.Height) / 2);
            
            //建立两列//
            DataGridViewTextBoxColumn column_1 = new DataGridViewTextBoxColumn();
            column_1.HeaderText = "H_1";
            column_1.ReadOnly = true;
            column_1.SortMode = DataGridViewColumnSortMode.NotSortable;

            DataGridViewTextBoxColumn column_2 = new DataGridViewTextBoxColumn();
            column_2.HeaderText = "V_1";
            column_2.ReadOnly = true;
            column_2.SortMode = DataGridViewColumnSortMode.NotSortable;
            column_2.Visible = false;

            // The same guard as in Load, so the columns exist even if this runs before the control
            // loads.
            if (dataGridView1.Columns.Count == 0)
                dataGridView1.Columns.AddRange(new DataGridViewColumn[] { column_1, column_2 });//加入列

            //建立ComboBox
            this.BackColor = Color.Transparent;
            pictureBox1.Size = comboboximageSize;
            pictureBox1.BackgroundImage = cobobox_Image;
            pictureBox1.BackgroundImageLayout = ImageLayout.None;

            pictureBox1.Location = new Point(0, 0);
            dataGridView1.Location = new Point(1, this.pictureBox1.Size.Height);
            dataGridView1.Rows.Clear();
            if (dt.Count <= 0)
            {
                lb_Show.Text = string.Empty;
                lb_Show.Tag = string.Empty;
            }

            for (int i = 0; i < dt.Count; i++)
            {
                dataGridView1.Rows.Add(dt[i].name, dt[i].value);
                // Rows whose value is "+" are set to left alignment. On click, these rows do not
                // change the displayed choice.
                if (dt[i].value.ToString() == "+")
                    dataGridView1.Rows[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                
            }

            // List height is the row height times the number of rows, so 4 items at 30 pixels give
            // 120 pixels. The width is 2 pixels less than the header, and with x = 1 it sits
            // inside the header edges.
            dataGridView1.Size = new Size(pictureBox1.Size.Width - 2, dataGridView1.RowTemplate.Height * dt.Count);
            dataGridView1.Visible = false;
            dataGridView1.ClearSelection();
            this.Size = pictureBox1.Size;
        }

        /// <summary>
        /// Both the header and the label click land here. The control grows downward to show the
        /// list, which lies below the header and would otherwise be clipped by the control bounds.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            dataGridView1.ClearSelection();
            dataGridView1.Visible = !dataGridView1.Visible;
            if (dataGridView1.Visible)
            {
                this.Size = new Size(pictureBox1.Size.Width, pictureBox1.Size.Height + dataGridView1.Size.Height);
            }
            else
            {
                this.Size = pictureBox1.Size;
            }
        }

        /// <summary>
        /// The value is read from the hidden second column. A "+" row leaves the label unchanged
        /// but still raises select with "+". The event fires after the list is hidden and the
        /// control shrunk.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell GetCell = dataGridView1.Rows[e.RowIndex].Cells[1];
            if (GetCell.Value.ToString() != "+")
            {
                lb_Show.Text = dataGridView1.Rows[e.RowIndex].Cells[0].Value.ToString();
                lb_Show.Tag = GetCell.Value.ToString();
            }
            dataGridView1.Visible = false;
            this.Size = pictureBox1.Size;
            if (select != null)
                select(GetCell.Value.ToString());
        }

        /// <summary>
        /// Shows the first row whose value equals p. If no row matches, the label keeps its current
        /// text and Tag.
        /// </summary>
        internal void setSelect(string p)
        {
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
                if (dataGridView1.Rows[i].Cells[1].Value.ToString() == p)
                {
                    lb_Show.Text = dataGridView1.Rows[i].Cells[0].Value.ToString();
                    lb_Show.Tag = dataGridView1.Rows[i].Cells[1].Value.ToString();
                    dataGridView1.Visible = false;
                    break;
                }
        }

        internal int getUnitValue()
        {
            // Parses the selected value held in the label Tag, so a Tag of "3" returns 3.
            return Convert.ToInt32(lb_Show.Tag.ToString());
        }
        /// <summary>
        /// Selects by integer value, matched against the value column as text, so 3 matches a row
        /// whose value is "3".
        /// </summary>
        internal void setUnitValue(int eUnit)
        {
            setSelect(eUnit.ToString());
        }

        /// <summary>
        /// Moving the pointer off the list closes it and returns the control to header size.
        /// </summary>
        private void dataGridView1_MouseLeave(object sender, EventArgs e)
        {
            dataGridView1.Visible = false;
            this.Size = pictureBox1.Size;
        }

        /// <summary>
        /// A name/value pair: the name is displayed, and the value goes into the hidden column and
        /// later the label Tag.
        /// </summary>
        public class Combobox_Data
        {
            public Combobox_Data(string p1, string p2)
            {
                name = p1;
                value = p2;
            }

            public string name { get; set; }
            public string value { get; set; }
        }
    }
}
