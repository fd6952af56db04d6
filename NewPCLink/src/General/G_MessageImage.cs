using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace NewPCLink.General
{
    /// <summary>
    /// 主畫面上的訊息圖示：畫一個信封，有未讀訊息時右上角顯示紅色的未讀數
    /// </summary>
    public partial class G_MessageImage : UserControl
    {
        private int _iUnRead = 0;

        public G_MessageImage()
        {
            InitializeComponent();
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// 重新讀目前使用者的未讀訊息數再重畫
        /// </summary>
        public override void Refresh()
        {
            _iUnRead = MainForm._User_Profile == null ? 0 : MainForm._DBObj.getAllMsg(Properties.Settings.Default.UserNo).Count(m => !m.IsRead);
            base.Refresh();
        }

        internal void reloadSize()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int w = ClientSize.Width, h = ClientSize.Height;
            Rectangle env = new Rectangle(w / 8, h * 3 / 10, w * 5 / 8, h / 2);
            using (Pen pen = new Pen(Color.White, Math.Max(1, w / 20)))
            {
                g.DrawRectangle(pen, env);
                g.DrawLines(pen, new Point[] { env.Location, new Point(env.X + env.Width / 2, env.Y + env.Height / 2), new Point(env.Right, env.Y) });
            }
            if (_iUnRead <= 0) return;
            int d = w / 2;
            Rectangle badge = new Rectangle(w - d, 0, d, d);
            g.FillEllipse(Brushes.Red, badge);
            string s = _iUnRead > 99 ? "99" : _iUnRead.ToString();
            using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(1f, d * 0.45f), FontStyle.Bold, GraphicsUnit.Pixel))
            using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                g.DrawString(s, font, Brushes.White, badge, sf);
        }
    }
}
