/*
 * A clickable camera icon that saves a PNG screenshot of its parent form's client area into the
 * folder returned by Public_Function.GetDownloadsPath(). OnPaint scales the drawing to the
 * control's current size. The click handler copies the screen pixels, names the file by timestamp
 * and reports success or failure in a G_Tick_MessageBox.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace NewPCLink.General
{
    /// <summary>
    /// 擷取畫面的按鈕：把整個程式視窗存成 PNG 到使用者的「下載」資料夾
    /// </summary>
    public partial class G_Capture : UserControl
    {
        public G_Capture()
        {
            InitializeComponent();
            // ResizeRedraw repaints on every size change, because all drawing coordinates are
            // fractions of ClientSize.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        internal void reloadSize()
        {
            // Forces a repaint so the icon is redrawn at the current size.
            Invalidate();
        }

        /// <summary>
        /// 畫一個相機：圓角機身、頂部凸起與鏡頭
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int w = ClientSize.Width, h = ClientSize.Height;
            // At the designer size of 81 by 81, integer division puts the body at (10, 24), 60
            // wide and 40 tall.
            Rectangle body = new Rectangle(w / 8, h * 3 / 10, w * 3 / 4, h / 2);
            using (SolidBrush brush = new SolidBrush(SoftwareDefined.color_SysBlack))
            using (GraphicsPath gp = HOME.H_dataGridView.Create(body.X, body.Y, body.Width, body.Height, w / 6))
            {
                g.FillPath(brush, gp);
                // At 81 by 81 the bump sits at (30, 16), 20 wide and 9 tall. The added 1 makes it
                // end at 25, one pixel inside the body that starts at 24, so no gap shows between
                // them.
                g.FillRectangle(brush, w * 3 / 8, h / 5, w / 4, h / 10 + 1);
            }
            // At 81 by 81 the lens radius is 12, drawn with a pen width of max(2, 4) = 4 and
            // centred at (40.5, 44).
            int r = Math.Min(body.Width, body.Height) * 3 / 10;
            using (Pen pen = new Pen(Color.White, Math.Max(2, w / 20)))
                g.DrawCircle(pen, w / 2f, body.Y + body.Height / 2f, r);
        }

        private void G_Capture_Click(object sender, EventArgs e)
        {
            Form form = FindForm();
            // Without a parent form, nothing is captured and no message is shown.
            if (form == null) return;
            bool bSuccess;
            try
            {
                // Uses the client area in screen coordinates, so the title bar and border are left
                // out. Whatever is on screen there, including overlapping windows, is what gets
                // copied.
                Rectangle bounds = form.RectangleToScreen(form.ClientRectangle);
                // The timestamp runs to the second, giving MyLinkPlus_Capture_ followed by 14
                // digits.
                string sFile = Path.Combine(Public_Function.GetDownloadsPath(),
                    "MyLinkPlus_Capture_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".png");
                using (Bitmap bmp = new Bitmap(bounds.Width, bounds.Height))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                        g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
                    bmp.Save(sFile, ImageFormat.Png);
                }
                bSuccess = true;
            }
            catch (Exception)
            {
                // Any failure, from the path lookup to the save, ends in the fail message instead
                // of an exception.
                bSuccess = false;
            }
            G_Tick_MessageBox msg = new G_Tick_MessageBox(MainForm.rm.GetString(bSuccess ? "ST_Success" : "ST_Fail"), bSuccess, 1, false);
            msg.ShowDialog();
        }
    }
}
