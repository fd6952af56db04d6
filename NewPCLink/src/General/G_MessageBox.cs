using System;
using System.Drawing;
using System.Windows.Forms;

namespace NewPCLink.General
{
    /// <summary>
    /// 訊息框：上方圖示、中間訊息、下方 OK(及 Cancel) 圖片按鈕。
    /// 以 (Image, string) 建立時為等待中的訊息(沒有按鈕)，工作結束後由 Update 換上結果
    /// </summary>
    public partial class G_MessageBox : G_OverrideForm
    {
        private int _iLines;//訊息至少佔幾行
        private bool _bOk, _bCancel;//是否顯示 OK / Cancel

        public G_MessageBox(Image image, string sMessage)
            : this(image, sMessage, 1, false, false, ContentAlignment.MiddleCenter)
        {
        }

        protected G_MessageBox(Image image, string sMessage, int iLines, bool bOk, bool bCancel, ContentAlignment align)
        {
            InitializeComponent();
            _BoderColor = SoftwareDefined.color_SFGray;
            _iLines = iLines;
            pb_Icon.Image = image;
            lb_Message.Text = sMessage;
            lb_Message.TextAlign = align;
            pb_Ok.Image = Properties.Resources.ST_ok_click;
            pb_Cancel.Image = Properties.Resources.H_cancel;
            _bOk = bOk;
            _bCancel = bCancel;
            setLayout();
            TopMost = true;
        }

        /// <summary>
        /// 換上新的圖示與訊息；bWait = false 時顯示 OK 讓使用者關閉(可由其他執行緒呼叫)
        /// </summary>
        internal void Update(Image image, string sMessage, bool bWait)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<Image, string, bool>(Update), image, sMessage, bWait);
                return;
            }
            pb_Icon.Image = image;
            lb_Message.Text = sMessage;
            _bOk = !bWait;
            setLayout();
        }

        private void pb_Ok_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void pb_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #region Window UI
        /// <summary>
        /// 依設計稿(寬 520)排版再依 MainForm.dRatioBase 縮放：圖示置中、訊息依字數換行、按鈕置中
        /// </summary>
        private void setLayout()
        {
            int iWidth = Public_Function.getReSizeLength(520);
            int iMargin = Public_Function.getReSizeLength(30);

            pb_Icon.Size = Public_Function.getReSize(new Size(80, 80));
            pb_Icon.Location = new Point((iWidth - pb_Icon.Width) / 2, Public_Function.getReSizeLength(25));
            pb_Icon.Visible = pb_Icon.Image != null;
            int y = pb_Icon.Image != null ? pb_Icon.Bottom + Public_Function.getReSizeLength(15) : iMargin;

            lb_Message.Font = Public_Function.getReFont(SoftwareDefined.font_L_20);
            int iTextWidth = iWidth - 2 * iMargin;
            int iTextHeight = TextRenderer.MeasureText(lb_Message.Text, lb_Message.Font, new Size(iTextWidth, 0), TextFormatFlags.WordBreak).Height;
            lb_Message.Size = new Size(iTextWidth, Math.Max(iTextHeight, _iLines * lb_Message.Font.Height));
            lb_Message.Location = new Point(iMargin, y);
            y = lb_Message.Bottom + Public_Function.getReSizeLength(25);

            Size button = Public_Function.getReSize(new Size(180, 60));
            pb_Ok.Size = pb_Cancel.Size = button;
            int iGap = Public_Function.getReSizeLength(20);
            pb_Ok.Visible = _bOk;
            pb_Cancel.Visible = _bCancel;
            if (_bCancel)
            {
                pb_Cancel.Location = new Point(iWidth / 2 - iGap / 2 - button.Width, y);
                pb_Ok.Location = new Point(iWidth / 2 + iGap / 2, y);
            }
            else
                pb_Ok.Location = new Point((iWidth - button.Width) / 2, y);
            if (_bOk || _bCancel)
                y += button.Height + Public_Function.getReSizeLength(25);

            ClientSize = new Size(iWidth, y);
        }
        #endregion
    }
}
