using System;
using System.Drawing;
using System.Windows.Forms;

namespace NewPCLink.General
{
    /// <summary>
    /// 下拉選單：上方框(背景圖+顯示文字)，點擊後在下方展開 DataGridView 清單，
    /// 選擇後觸發 select 事件並帶出該項的值
    /// </summary>
    public partial class UC_Combobox2 : UserControl
    {
        public delegate void Select_Event(string select);//选择数据时触发该事件
        public event Select_Event select;//选择数据时触发该事件

        public class NowValue
        {
            public string sText = string.Empty;
            public string sValue = string.Empty;
        }

        /// <summary>目前選到的項目</summary>
        internal NowValue UC_NowValue = new NowValue();

        private Font _Font;
        private Size _DesignSize = Size.Empty;//設計稿上框的尺寸
        private int _ItemHeight = 0;//清單每列的高度，0 = 依字型

        public UC_Combobox2()
        {
            InitializeComponent();
            _Font = lb_Show.Font;
            lb_Show.Parent = pictureBox1;
            lb_Show.Location = new Point(0, 0);
            lb_Show.Text = string.Empty;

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
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { column_1, column_2 });//加入列
            dataGridView1.Visible = false;
        }

        public override string Text
        {
            get { return lb_Show == null ? base.Text : lb_Show.Text; }
            set { base.Text = value; }
        }

        #region 項目
        internal void addItem(string sText, string sValue)
        {
            dataGridView1.Rows.Add(sText, sValue);
            dataGridView1.ClearSelection();
            setDropDownSize();
        }

        internal void Clear_All_Item()
        {
            dataGridView1.Rows.Clear();
            lb_Show.Text = string.Empty;
            UC_NowValue = new NowValue();
            closeDropDown();
        }

        /// <summary>
        /// 依值選擇項目(不觸發 select)
        /// </summary>
        internal void setSelect(string sValue)
        {
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (row.Cells[1].Value.ToString() == sValue)
                {
                    showValue(row.Cells[0].Value.ToString(), sValue);
                    break;
                }
            }
            closeDropDown();
        }

        private void showValue(string sText, string sValue)
        {
            lb_Show.Text = sText;
            UC_NowValue = new NowValue { sText = sText, sValue = sValue };
        }
        #endregion

        #region 外觀
        internal void setFont(Font font)
        {
            _Font = font;
            reloadSize();
        }

        internal void setBackgroundImage(Image image)
        {
            saveDesignSize();
            pictureBox1.BackgroundImage = image;
            pictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
        }

        internal void setBackground_Color(Color color)
        {
            pictureBox1.BackColor = color;
        }

        internal void setDropdown_backgroundColor(Color color)
        {
            dataGridView1.BackgroundColor = color;
            dataGridView1.DefaultCellStyle.BackColor = color;
        }

        internal void setText_Color(Color color)
        {
            lb_Show.ForeColor = color;
        }

        internal void setLabel_Padding(Padding padding)
        {
            lb_Show.Padding = padding;
        }

        internal void setTextAlign(ContentAlignment align)
        {
            lb_Show.TextAlign = align;
            dataGridView1.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)align;
        }

        internal void Custom_Item_Height(int iHeight)
        {
            _ItemHeight = iHeight;
            reloadSize();
        }
        #endregion

        #region 下拉
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (dataGridView1.Visible)
            {
                closeDropDown();
                return;
            }
            dataGridView1.Visible = true;
            dataGridView1.ClearSelection();
            this.Size = new Size(pictureBox1.Width, pictureBox1.Height + dataGridView1.Height);
            BringToFront();
        }

        private void closeDropDown()
        {
            dataGridView1.Visible = false;
            this.Size = pictureBox1.Size;
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
            string sValue = row.Cells[1].Value.ToString();
            if (sValue != "+")//"+" 是新增的動作，不是選項
                showValue(row.Cells[0].Value.ToString(), sValue);
            closeDropDown();
            if (select != null)
                select(sValue);
        }

        private void dataGridView1_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            dataGridView1.Rows[e.RowIndex].Selected = true;
        }

        private void dataGridView1_MouseLeave(object sender, EventArgs e)
        {
            closeDropDown();
        }
        #endregion

        #region Window UI
        private void UC_Combobox2_Load(object sender, EventArgs e)
        {
            reloadSize();
        }

        /// <summary>
        /// 記下設計稿上的尺寸(第一次設定外觀時)
        /// </summary>
        private void saveDesignSize()
        {
            if (_DesignSize == Size.Empty)
                _DesignSize = this.Size;
        }

        private void setDropDownSize()
        {
            foreach (DataGridViewRow row in dataGridView1.Rows)
                row.Height = dataGridView1.RowTemplate.Height;
            dataGridView1.Location = new Point(0, pictureBox1.Height);
            dataGridView1.Size = new Size(pictureBox1.Width, dataGridView1.RowTemplate.Height * dataGridView1.Rows.Count);
            if (dataGridView1.Visible)
                this.Size = new Size(pictureBox1.Width, pictureBox1.Height + dataGridView1.Height);
        }

        /// <summary>
        /// 框：寬度照設計稿，高度最多為一行字加上邊界(設計稿的高度常含展開後的清單)；
        /// 清單每列為一行字加上邊界，或 Custom_Item_Height 的高度
        /// </summary>
        internal void reloadSize()
        {
            saveDesignSize();
            int iTextHeight = TextRenderer.MeasureText("Ag", _Font).Height;
            Size box = new Size(_DesignSize.Width, Math.Min(_DesignSize.Height, iTextHeight + 20));
            Font font = Public_Function.getReFont(_Font);
            lb_Show.Font = font;
            dataGridView1.DefaultCellStyle.Font = font;
            pictureBox1.Location = new Point(0, 0);
            pictureBox1.Size = Public_Function.getReSize(box);
            lb_Show.Size = pictureBox1.Size;
            dataGridView1.RowTemplate.Height = Public_Function.getReSizeLength(_ItemHeight > 0 ? _ItemHeight : iTextHeight + 10);
            setDropDownSize();
            closeDropDown();
        }
        #endregion
    }
}
