/*
 * Paints a radio-style control by hand: a white circle, an outline ring, a black dot when checked,
 * and a title string, all scaled through the Public_Function resize helpers. setTitle measures the
 * text, sizes the control to fit it, recreates the black brush and stores the resulting size in
 * Tag. reloadSize later rescales from that stored info, so setTitle must run before it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NewPCLink.General
{
    public partial class UC_RadioButton : UserControl
    {
        string sTitle;//顯示的標題 
        Font font;//字形
        /// <summary>
        /// Draws both the checked dot and the title; setTitle replaces it and the Disposed handler
        /// releases it.
        /// </summary>
        Brush _Blackbrush;

        bool bChecked = false;
        public UC_RadioButton(string _sTitle, Font _font)
        {
            InitializeComponent(); //初始化

            font = _font; //字型
            setTitle(_sTitle);// 設定 sTitle
            this.Disposed += (s, e) => { if (_Blackbrush != null) _Blackbrush.Dispose(); };
        }

        private void label1_Paint(object sender, PaintEventArgs e)//Paint畫上標題字串 外線
        {
            Graphics g = e.Graphics;

            // If getReSizeLength(10) returns 10, a height of 27 gives a circle side iW of 17 and a
            // top offset TX of (27-17)/2 = 5.
            int iW = this.Size.Height - Public_Function.getReSizeLength(10);

            int TX = (this.Size.Height - iW) / 2;
            Rectangle rec = new Rectangle(0, TX, iW, iW);

            g.SmoothingMode = SmoothingMode.AntiAlias;//繪圖時，不允許鋸邊效果

            using (SolidBrush br = new SolidBrush(Color.White))
            {
                g.FillEllipse(br, rec);
            }

            if (bChecked)
            {
                // The dot and the outline use fixed scaled centres and radii rather than rec, so
                // they do not follow the control height.
                g.FillCircle(_Blackbrush,
                                Public_Function.getReSizeLength(15),
                                Public_Function.getReSizeLength(17),
                                Public_Function.getReSizeLength(8));
            }

            using (Pen pen = new Pen(SoftwareDefined.U_Add_new_User_radioButton_1_Color))
            {
                g.DrawCircle(pen, Public_Function.getReSizeLength(15), Public_Function.getReSizeLength(17), Public_Function.getReSizeLength(10));//畫圓
            }
            Size szFont = TextRenderer.MeasureText(sTitle, Public_Function.getReFont(font));//量測輸入字串的寬高

            e.Graphics.DrawString(sTitle, Public_Function.getReFont(font), _Blackbrush,
                Public_Function.getReSizeLength(30),
                ((this.Size.Height - szFont.Height) / 2) + Public_Function.getReSizeLength(4));//秀出文字
        }

        internal void setTitle(string v)
        {
            sTitle = v;//顯示標題
            Size szFont = TextRenderer.MeasureText(sTitle, Public_Function.getReFont(font));//重新量測輸入字串的寬高
            // The extra scaled 35 of width leaves room for the circle to the left of the text,
            // which is drawn at x = 30.
            this.Size = new System.Drawing.Size(szFont.Width + Public_Function.getReSizeLength(35), szFont.Height + Public_Function.getReSizeLength(10));//依照輸入字串的寬高給予放置區的寬高

            if (_Blackbrush != null) _Blackbrush.Dispose();
            _Blackbrush = new SolidBrush(Color.Black);

            saveUISize();//把本身大小存起來
        }

        private void saveUISize()//存UI
        {
            this.Tag = new UI_info(this);//存整體設計稿資訊

            foreach (Control item in this.Controls)//存子Controller UI 設計稿資訊
            {
                UI_info info = new UI_info(item);//紀錄字型和尺寸
                item.Tag = info;
            }
        }
        internal void reloadSize()//調整UI
        {
            // Tag must already hold the UI_info written by saveUISize, or this cast throws.
            this.Size = Public_Function.getReSize(((UI_info)this.Tag).getSize());

            foreach (Control item in this.Controls)
            {
                UI_info info = (UI_info)item.Tag;
                item.Location = Public_Function.getReLocation(info.getLocalPoint());
                item.Size = Public_Function.getReSize(info.getSize());
                item.Font = Public_Function.getReFont(info.getFont());
            }
        }

        internal void setCheck(bool _bChecked)
        {
            // Only stores the flag; the new state appears on the next paint.
            bChecked = _bChecked;
        }
    }
}
