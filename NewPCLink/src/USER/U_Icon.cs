/*
 * Runs a dialog for picking and framing a round avatar: it loads an image file, or an image passed
 * in, into a picture box inside a panel, and lays a semi-transparent overlay form with a
 * see-through circle over that panel. Mouse wheel and drag events from the overlay and its circle
 * resize and move the picture box underneath, so the user positions the image behind the circle.
 * On OK the panel's on-screen pixels are copied, clipped to the circle, cropped to its square and
 * sent through Reply with the file extension; cancel and delete send only a status. IsShow reports
 * whether the dialog went ahead after the optional file prompt, and a gray backdrop form covers
 * the main window while it is open. The pink cTransparencyKey ties the parts together: CirclePanel
 * paints it, the overlay form treats it as transparent, and the crop removes it.
 */
using NewPCLink.General;
using NewPCLink.Properties;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows.Forms;



namespace NewPCLink.USER
{
    public class U_Icon : G_OverrideForm
    {
        /// <summary>
        /// sFormat is the extension from Path.GetExtension, dot included; it stays empty for cancel
        /// and delete, and when the image came from the constructor argument rather than a file.
        /// </summary>
        internal delegate void Reply_Event(U_Icon_status _status, Image img, string sFormat);
        internal delegate void isShow_Event(bool bShow);
        /// <summary>
        /// Both events are raised without a null check, so a caller must subscribe to Reply and
        /// IsShow before showing the form.
        /// </summary>
        internal event Reply_Event Reply;
        internal event isShow_Event IsShow;

        /// <summary>
        /// Shared with CirclePanel: the circle is filled with this colour, the overlay form's
        /// TransparencyKey turns it see-through, and the cropped result has it made transparent.
        /// </summary>
        internal static Color cTransparencyKey = Color.Pink;

        internal enum U_Icon_status
        {
            No_change,
            Change,
            Del,
        }

        /// <summary>
        /// Bitmap currently shown in pb_User; LoadImage disposes the previous one once a new one
        /// replaces it.
        /// </summary>
        private Bitmap myBmp;
        PictureBox pb_User;
        PictureBox pb_ok;
        PictureBox pb_cancel;
        PictureBox pb_delete;
        Panel panel1;
        PictureBox pb_Picture;

        [DllImport("gdi32.dll ")]
        private static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);
        /// <summary>
        /// Overlay form placed over panel1; it is owned by this form so OnMove carries it along,
        /// and it and its circle receive the mouse input that moves pb_User.
        /// </summary>
        private Form _CreateForm = new Form(); //創建頭貼窗體
        private CirclePanel _Circle = new CirclePanel(); //創建頭貼窗體中心圓
        
        private bool isClip = false;
        private Point mouseDownPoint = new Point();
        private bool isMove = false; // 是否移動圖片
        /// <summary>
        /// Pixels added to or removed from both the width and the height of pb_User per wheel
        /// event.
        /// </summary>
        private int zoomStep = 60; // 圖片縮放的增量
        /// <summary>
        /// Circle diameter after scaling; also the side of the output square and the size the
        /// constructor image is stretched to.
        /// </summary>
        private int CircleSize = Public_Function.getReSizeLength(320);

        private string sFileFormat = "";
        /// <summary>
        /// The constructor overwrites this default with its img argument.
        /// </summary>
        private Image nowImage = Resources.U_Avatar;
        private string sImageFilePath = "";
        private bool bFileOpen = false;
        private bool bReSize = false;
        /// <summary>
        /// Form position at the previous OnMove, used to work out how far owned forms must follow.
        /// </summary>
        private Point lastLocation;
        /// <summary>
        /// Gray backdrop laid over the main window; closed when this dialog closes.
        /// </summary>
        Form f = new Form();
        private IContainer components = null;
        /// <summary>
        /// bOpen true prompts for a file when shown and hides the delete button; false shows img
        /// with delete available. Buttons are placed in design coordinates first, and only then
        /// does saveUISize snapshot them and reloadSize scale them, so the placements scale along
        /// with everything else.
        /// </summary>
        public U_Icon(string _sImageFilePath, bool bOpen,Image img)
        {
            InitializeComponent();

            StartPosition = FormStartPosition.Manual;

            pb_User.Location = new Point(0, 0);
            pb_User.Size = panel1.Size;
            pb_User.SizeMode = PictureBoxSizeMode.Zoom;

            int space = 20;

            // If the form is 902 wide, Length1 = 221 * 3 + 40 = 703, so the three-button row
            // starts at x = (902 - 703) / 2 = 99.
            int Length1 = pb_ok.Size.Width + pb_Picture.Width + pb_delete.Width + space * 2;
            int Length2 = pb_ok.Size.Width + pb_delete.Width + space;

            if (!bOpen)
            {
                pb_delete.Visible = true;
                pb_delete.Location = new Point((this.Size.Width - Length1) / 2, 604);
                pb_Picture.Location = new Point(pb_delete.Location.X + pb_delete.Size.Width + space, 604);
                pb_ok.Location = new Point(pb_Picture.Location.X + pb_Picture.Size.Width + space, 604);
            }
            else
            {
                pb_delete.Visible = false;
                pb_Picture.Location = new Point((this.Size.Width - Length2) / 2, 604);
                pb_ok.Location = new Point(pb_Picture.Location.X + pb_Picture.Size.Width + space, 604);
            }

            

            bFileOpen = bOpen;
            nowImage = img;

            // Drag handlers go on the overlay form and its circle rather than on pb_User, because
            // the overlay sits on top of the panel and receives the mouse.
            pb_User.MouseWheel += new MouseEventHandler(pb_User_MouseWheel);
            _Circle.MouseWheel += new MouseEventHandler(pb_User_MouseWheel);
            _Circle.MouseDown += new MouseEventHandler(pb_User_MouseDown);
            _Circle.MouseUp += new MouseEventHandler(pb_User_MouseUp);
            _Circle.MouseMove += new MouseEventHandler(pb_User_MouseMove);

            _CreateForm.MouseWheel += new MouseEventHandler(pb_User_MouseWheel);
            _CreateForm.MouseDown += new MouseEventHandler(pb_User_MouseDown);
            _CreateForm.MouseUp += new MouseEventHandler(pb_User_MouseUp);
            _CreateForm.MouseMove += new MouseEventHandler(pb_User_MouseMove);

            saveUISize();
            reloadSize();

            sImageFilePath = _sImageFilePath;
        }

        /// <summary>
        /// Shown, not the constructor, opens the file prompt, so the dialog is already on screen
        /// when the prompt appears.
        /// </summary>
        private void U_Icon_Shown(object sender, EventArgs e)
        {
            TopMost = true;
            string filename = "";
            if (bFileOpen)
            {
                if(!Selefile_Click(out filename))
                {                    
                    // Cancelling the prompt reports false through IsShow and creates neither the
                    // backdrop nor the overlay.
                    IsShow(false);
                }
                else
                {
                    if (filename == "") return;
                    LoadImage(filename);
                    IsShow(true);
                    // Backdrop covers the main window at half opacity, matching its position and
                    // size.
                    CreateForm(0.5, new Point(MainForm.Default.Location.X, MainForm.Default.Location.Y), new Size(MainForm.Default.Width, MainForm.Default.Height));
                }
            }
            else {
                if (filename == "") LoadImage(filename);
                else LoadImage(sImageFilePath);
                IsShow(true);
                CreateForm(0.5, new Point(MainForm.Default.Location.X, MainForm.Default.Location.Y), new Size(MainForm.Default.Width, MainForm.Default.Height));
            }

           
        }

        /// <summary>
        /// Builds the bitmap for pb_User from a file when the path exists, otherwise from nowImage,
        /// then repositions the overlay over the panel.
        /// </summary>
        private void LoadImage(string sImageFilePath)
        {
            // Held so the previous bitmap can be disposed only after pb_User has switched to the
            // new one.
            Bitmap oldBmp = myBmp;
            if (File.Exists(sImageFilePath))
            {
                System.IO.FileStream fs = null;
                fs = new System.IO.FileStream(sImageFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                Bitmap bmp;
                // Copying into a new Bitmap detaches it from the stream; a GDI+ image built from a
                // stream needs that stream kept open.
                using (fs)
                using (Image src = Image.FromStream(fs))
                    bmp = new Bitmap(src);
                // Public_Function.ConvertColor is given these two colours before anything is drawn
                // from the bitmap.
                bmp = Public_Function.ConvertColor(bmp, Color.FromArgb(255, 255, 253), Color.FromArgb(255, 255, 255));

                // Panel-sized canvas with the image drawn centred, used when the image fits inside
                // the panel.
                Bitmap bmp2 = new Bitmap(panel1.Size.Width, panel1.Size.Height);
                using (Graphics g = Graphics.FromImage(bmp2))
                    g.DrawImage(bmp, Convert.ToSingle((panel1.Size.Width - bmp.Size.Width) / (decimal)2), Convert.ToSingle((panel1.Size.Height - bmp.Size.Height) / (decimal)2));

                sFileFormat = Path.GetExtension(sImageFilePath);

                fs.Close();

                

                // Oversized images are shown as they are and centred, possibly at a negative
                // offset: with a 386x527 panel, a 500x400 image is placed at ((386 - 500) / 2,
                // (527 - 400) / 2) = (-57, 63).
                if (bmp.Height > bmp2.Height || bmp.Width > bmp2.Width)
                {
                    myBmp = bmp;
                    bmp2.Dispose();
                    pb_User.Location = new Point((panel1.Size.Width - bmp.Size.Width) / 2, (panel1.Size.Height - bmp.Size.Height) / 2);
                }
                else
                {
                    myBmp = bmp2;
                    bmp.Dispose();
                    pb_User.Location = new Point(0, 0);
                }
                
            }
            else
            {
                if (nowImage != null)
                {
                    // The supplied image is stretched to a CircleSize square without keeping its
                    // aspect ratio, so it fills the circle.
                    Bitmap bmp = Bitmap_Resize(new Bitmap(nowImage), 1);

                    Bitmap bmp2 = new Bitmap(panel1.Size.Width, panel1.Size.Height);
                    using (Graphics g = Graphics.FromImage(bmp2))
                        g.DrawImage(bmp, Convert.ToSingle((panel1.Size.Width - bmp.Size.Width) / (decimal)2), Convert.ToSingle((panel1.Size.Height - bmp.Size.Height) / (decimal)2));
                    bmp.Dispose();
                    
                    bmp2 = Public_Function.ConvertColor(bmp2,Color.FromArgb(255, 255, 253), Color.FromArgb(255, 255, 255));

                    myBmp = bmp2;
                    pb_User.Location = new Point(0, 0);
                }
            }

            // myBmp is left null only when no image has been loaded so far; a failed later load
            // keeps the earlier bitmap.
            if (myBmp == null)
            {
                
                MessageBox.Show(MainForm.rm.GetString("U_LoadImage_fail"));
            }
            else
            {
                pb_User.Image = myBmp;
                if (oldBmp != null && oldBmp != myBmp) oldBmp.Dispose();
                pb_User.Size = myBmp.Size;
                pb_User.SizeMode = PictureBoxSizeMode.Zoom;

                // The overlay is re-placed over the panel on every load, converting the panel
                // position to screen coordinates through the form location.
                CreateForm_2(0.5, new Point(Location.X + panel1.Location.X, Location.Y + panel1.Location.Y), panel1.Size);
            }
        }

        public Bitmap Bitmap_Resize(Bitmap originImage, Double times)
        {
            return Process(originImage, originImage.Width, originImage.Height, CircleSize, CircleSize);
        }

        /// <summary>
        /// Draws the whole source rectangle into a width-by-height bitmap, scaling it with
        /// high-quality interpolation on a transparent background.
        /// </summary>
        private Bitmap Process(Bitmap originImage, int oriwidth, int oriheight, int width, int height)
        {
            Bitmap resizedbitmap = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(resizedbitmap);
            g.InterpolationMode = InterpolationMode.High;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.Clear(Color.Transparent); //Clear為整張圖片
            g.DrawImage(originImage, new Rectangle(0, 0, width, height),
                new Rectangle(0, 0, oriwidth, oriheight), GraphicsUnit.Pixel);
            return resizedbitmap;
        }

        /// <summary>
        /// Records each top-level control's design layout in its Tag; pb_User sits inside panel1
        /// and is not included.
        /// </summary>
        private void saveUISize()
        {
            Tag = new UI_info(this);
            foreach (Control _c in Controls)
            {
                UI_info _ui = new UI_info(_c);
                _c.Tag = _ui;
            }
        }

        /// <summary>
        /// Requires saveUISize to have run first, since every Tag is cast to UI_info; each stored
        /// location, size and font is scaled through Public_Function.
        /// </summary>
        private void reloadSize()
        {
            Size = Public_Function.getReSize(((UI_info)Tag).getSize());

            BackgroundImageLayout = ImageLayout.Stretch;
            foreach (Control _c in Controls)
            {
                if (_c is PictureBox)
                {
                    ((PictureBox)_c).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)_c).BackgroundImageLayout = ImageLayout.Stretch;
                }

                UI_info _ui = (UI_info)_c.Tag;

                _c.Location = Public_Function.getReLocation(_ui.getLocalPoint());
                _c.Size = Public_Function.getReSize(_ui.getSize());
                _c.Font = Public_Function.getReFont(_ui.getFont());
            }

            bReSize = true;
        }

        /// <summary>
        /// Moves owned forms by the same offset so the overlay stays over the panel, e.g. a move
        /// from (100, 100) to (130, 90) shifts each owned form by (+30, -10).
        /// </summary>
        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            if (OwnedForms.Length != 0)
            {
                // 主窗體本次移動的坐標偏差
                int X = Location.X - lastLocation.X;
                int Y = Location.Y - lastLocation.Y;
                foreach (Form f in OwnedForms)
                    f.Location = new Point(f.Location.X + X, f.Location.Y + Y);
            }
            lastLocation = Location;
        }

        /// <summary>
        /// Reuses the single field f, so repeated calls restyle and re-show the same backdrop.
        /// </summary>
        private void CreateForm(double opacity, Point location, Size size)    //创建遮罩窗体并设置参数
        {
            f.FormBorderStyle = FormBorderStyle.None;
            f.BackColor = Color.Gray;                  //设置背景色
            f.Opacity = opacity;                       //设置不透明度
            f.StartPosition = FormStartPosition.Manual; //设置出现的位置为手动设置位置
            f.ClientSize = size;
            f.Owner = MainForm.Default;
            f.ShowInTaskbar = false;                    //不在任务栏显示
            f.Location = location;
            f.Show();                                   //显示窗体
            BringToFront();// without a window manager the backdrop shown last would cover the dialog and its circle overlay
            _CreateForm.BringToFront();
        }

        private void U_Icon_FormClosing(object sender, FormClosingEventArgs e)
        {
            f.Close();
        }

        #region 縮放、拖曳圖片
        //打開文件
        private bool Selefile_Click(out string filename)
        {
            // Returns true with the chosen path only when the user presses OK; otherwise filename
            // is empty and the result false.
            OpenFileDialog Mypicture = new OpenFileDialog();
            Mypicture.Filter = "All Image Files|*.bmp;*.jpg;*.jpeg;*.gif;*.png|Bmp|*.bmp|Jpg|*.jpg|Jpeg|*.jpeg|Gif|*.gif|Png|*.png";
            Mypicture.FilterIndex = 1;
            Mypicture.Title = "Select image";

            if (Mypicture.ShowDialog() == DialogResult.OK)
            {
                filename = Mypicture.FileName;
                return true;
            }
            else
            {
                filename = "";
                return false;
            }
        }


        //聚焦縮小放大
        private void pb_User_MouseWheel(object sender, MouseEventArgs e)
        {
            // Before any image is loaded, wheel input is ignored.
            if (myBmp == null) return;
        
            // e.Location is in the coordinates of whichever control raised the event: pb_User, the
            // overlay form or the circle.
            int xfocus = e.Location.X, yfocus = e.Location.Y;	//圖片上的聚焦點
            int OldW = pb_User.Width, OldH = pb_User.Height;	//放縮之前的圖片w和h

            if (e.Delta > 0)	//鼠標滾輪向上，圖片放大
            {
                pb_User.Width += zoomStep;
                pb_User.Height += zoomStep;      //這裡只實現控制圖片放大，實際圖片放大後自身大小還保留，縮小時會按原始大小的比例縮小	
            }
            if (e.Delta < 0)	//鼠標滾輪向下
            {
                // Shrinking stops once either side is below a tenth of the bitmap, e.g. below 50
                // pixels wide for a 500-wide bitmap.
                if (pb_User.Width < myBmp.Width / 10 || pb_User.Height < myBmp.Height / 10) return;   //控制圖片縮小範圍
                pb_User.Width -= zoomStep;
                pb_User.Height -= zoomStep;
            }

            int xbias, ybias;		//圖片是否拖動offset

            // Shifts pb_User so the focus point stays put: focus x = 100, width 400 growing to 460
            // gives 100 * (400 - 460) / 400 = -15, moving it 15 pixels left.
            xbias = (int)((double)xfocus * (OldW - pb_User.Width) / OldW);
            ybias = (int)((double)yfocus * (OldH - pb_User.Height) / OldH);
            pb_User.Location = new Point(pb_User.Location.X + xbias, pb_User.Location.Y + ybias);
        }

        //控件拖曳
        private void pb_User_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Screen coordinates are used so the drag behaves the same whether the circle or
                // the overlay form raised the event.
                mouseDownPoint.X = Cursor.Position.X;
                mouseDownPoint.Y = Cursor.Position.Y;
                isMove = true;
                pb_User.Focus();
            }
        }

        private void pb_User_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isMove = false;
            }
        }

        private void pb_User_MouseMove(object sender, MouseEventArgs e)
        {
            pb_User.Focus();
            if (isMove)
            {
                int left, top;
                // Each move applies only the distance since the last recorded cursor position,
                // which is then reset, so the deltas add up to the full drag.
                int deviationX = Cursor.Position.X - mouseDownPoint.X;
                int deviationY = Cursor.Position.Y - mouseDownPoint.Y;

                left = pb_User.Location.X + deviationX;
                top = pb_User.Location.Y + deviationY;

                pb_User.Location = new Point(left, top);

                mouseDownPoint.X = Cursor.Position.X;
                mouseDownPoint.Y = Cursor.Position.Y;

            }
        }
        #endregion

        /// <summary>
        /// Called again on each load; the circle is centred in the overlay, whose black background
        /// at the given opacity dims everything outside it.
        /// </summary>
        private void CreateForm_2(double opacity, Point _location, Size _size)    //创建遮罩窗体并设置参数
        {
            _CreateForm.Size = _size;
            _CreateForm.Location = _location;
            

            _CreateForm.Controls.Add(_Circle);
            
            _Circle.BackgroundImage = Properties.Resources.U_PinClipart;
            _Circle.BackgroundImageLayout = ImageLayout.Stretch;
            _Circle.BackColor = Color.Black;
            _Circle.Size = new Size(CircleSize, CircleSize);
            _Circle.Location = new Point(( _CreateForm.Size.Width - _Circle.Size.Width)/2, (_CreateForm.Size.Height - _Circle.Size.Height)/2);

            _CreateForm.FormBorderStyle = FormBorderStyle.None;
            _CreateForm.BackColor = Color.Black;                  //设置背景色
            _CreateForm.Opacity = opacity;                       //设置不透明度
            _CreateForm.StartPosition = FormStartPosition.Manual; //设置出现的位置为手动设置位置
            // The circle's pink fill matches this key, so that area of the overlay is see-through
            // and shows the image beneath.
            _CreateForm.TransparencyKey = cTransparencyKey;
            _CreateForm.Owner = this;
            _CreateForm.ShowInTaskbar = false;                    //不在任务栏显示
            _CreateForm.Show();                                   //显示窗体
            _CreateForm.TopMost = true;
        }

        private void pb_ok_Click(object sender, EventArgs e)
        {
            // Copies the panel's on-screen pixels, which show pb_User as the user zoomed and
            // dragged it, into a bitmap of the panel's size.
            Graphics dcscreen = panel1.CreateGraphics(); //Bitmap暫存器
            Image bmp = new Bitmap(panel1.Width, panel1.Height, dcscreen);
            Graphics g = Graphics.FromImage(bmp);

            IntPtr dc1 = dcscreen.GetHdc();
            IntPtr dc2 = g.GetHdc();
            BitBlt(dc2, 0, 0, panel1.Width, panel1.Height, dc1, 0, 0, 13369376);

            dcscreen.ReleaseHdc(dc1);
            g.ReleaseHdc(dc2);
            g.Dispose();
            dcscreen.Dispose();
            
            // The circle is centred on the panel, where the overlay circle was placed, with radius
            // CircleSize / 2.
            Image img =ClipToCircle(bmp, new PointF(Convert.ToSingle(panel1.Size.Width / (decimal)2), Convert.ToSingle(panel1.Size.Height / (decimal)2)), Convert.ToSingle(CircleSize / (decimal)2), cTransparencyKey);
            // Crops the square around that circle, e.g. a 386-wide panel and CircleSize 320 start
            // the crop at x = (386 - 320) / 2 = 33.
            Image img2 = ClipToSquare(img, new RectangleF(Convert.ToSingle((img.Size.Width - CircleSize) / (decimal)2), Convert.ToSingle((img.Size.Height - CircleSize) / (decimal)2), CircleSize, CircleSize));
            bmp.Dispose();
            img.Dispose();
            // img2 is not disposed here; it goes to the Reply subscribers.
            Reply(U_Icon_status.Change, img2, sFileFormat);

            Close();
        }

        /// <summary>
        /// Copies the image, cuts out cropArea at the same pixel format and makes pixels of the key
        /// colour transparent.
        /// </summary>
        private Image ClipToSquare(Image img, RectangleF cropArea)
        {
          
            Bitmap bmpImage = new Bitmap(img);

            Bitmap bmpCrop = bmpImage.Clone(cropArea, bmpImage.PixelFormat);
            bmpCrop.MakeTransparent(cTransparencyKey);
            return (Image)(bmpCrop);
        }

        //圓形裁剪
        //要處理圓型裁剪的Image.
        //提供圓形裁刪中心POINT.
        //提供圓形裁剪半徑.
        //提供輸出顯示物件.

        public Image ClipToCircle(System.Drawing.Image srcImage, System.Drawing.PointF center, float radius, Color backGround)
        {
            // Drawing through an ellipse clip leaves pixels outside the circle untouched in the
            // new bitmap, and MakeTransparent then clears pixels of the backGround colour.
            System.Drawing.Image myImage = new System.Drawing.Bitmap(srcImage.Size.Width, srcImage.Size.Height, srcImage.PixelFormat);
            using (Graphics g = Graphics.FromImage(myImage))
            {
                RectangleF r = new RectangleF(center.X - radius, center.Y - radius, radius * 2, radius * 2);   //圖像剪切區域
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.CompositingQuality = CompositingQuality.HighQuality;
                System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
                path.AddEllipse(r);
                g.SetClip(path);
                g.DrawImage(srcImage, 0, 0);    //繪出裁剪后的圖像
                ((Bitmap)myImage).MakeTransparent(backGround);
                return myImage; //返回圓形裁剪的Image對象
            }
        }

        private void pb_cancel_Click(object sender, EventArgs e)
        {
            // Cancel reports no change, with no image and no format.
            Reply(U_Icon_status.No_change, null, "");
            Close();
        }

        private void pb_delete_Click(object sender, EventArgs e)
        {
            // Delete is only reachable when the button is visible, which happens when the
            // constructor got bOpen false.
            Reply(U_Icon_status.Del, null, "");
            Close();
        }

        private void U_Icon_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closes the backdrop, which is owned by the main window rather than by this dialog.
            f.Close();
        }

        private void pb_Picture_Click(object sender, EventArgs e)
        {
            string filename = "";
            // Picking another file reloads it and resets pb_User; cancelling keeps the current
            // image.
            if (Selefile_Click(out filename))
            {
                LoadImage(filename);
            }
            else
            {
            }
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// These design-time positions and sizes are the baseline that saveUISize records and
        /// reloadSize scales.
        /// </summary>
        private void InitializeComponent()
        {
            this.pb_User = new System.Windows.Forms.PictureBox();
            this.pb_ok = new System.Windows.Forms.PictureBox();
            this.pb_cancel = new System.Windows.Forms.PictureBox();
            this.pb_delete = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pb_Picture = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pb_User)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_cancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_delete)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Picture)).BeginInit();
            this.SuspendLayout();
            // 
            // pb_User
            // 
            this.pb_User.Location = new System.Drawing.Point(3, 3);
            this.pb_User.Name = "pb_User";
            this.pb_User.Size = new System.Drawing.Size(281, 317);
            this.pb_User.TabIndex = 2;
            this.pb_User.TabStop = false;
            // 
            // pb_ok
            // 
            this.pb_ok.BackColor = System.Drawing.Color.White;
            this.pb_ok.BackgroundImage = global::NewPCLink.Properties.Resources.H_ok_click;
            this.pb_ok.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_ok.Location = new System.Drawing.Point(620, 604);
            this.pb_ok.Name = "pb_ok";
            this.pb_ok.Size = new System.Drawing.Size(221, 91);
            this.pb_ok.TabIndex = 4;
            this.pb_ok.TabStop = false;
            this.pb_ok.Click += new System.EventHandler(this.pb_ok_Click);
            // 
            // pb_cancel
            // 
            this.pb_cancel.BackColor = System.Drawing.Color.White;
            this.pb_cancel.BackgroundImage = global::NewPCLink.Properties.Resources.L_Omit;
            this.pb_cancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_cancel.Location = new System.Drawing.Point(41, 21);
            this.pb_cancel.Name = "pb_cancel";
            this.pb_cancel.Size = new System.Drawing.Size(25, 25);
            this.pb_cancel.TabIndex = 5;
            this.pb_cancel.TabStop = false;
            this.pb_cancel.Click += new System.EventHandler(this.pb_cancel_Click);
            // 
            // pb_delete
            // 
            this.pb_delete.BackColor = System.Drawing.Color.White;
            this.pb_delete.BackgroundImage = global::NewPCLink.Properties.Resources.U_delete;
            this.pb_delete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_delete.Location = new System.Drawing.Point(94, 604);
            this.pb_delete.Name = "pb_delete";
            this.pb_delete.Size = new System.Drawing.Size(221, 91);
            this.pb_delete.TabIndex = 5;
            this.pb_delete.TabStop = false;
            this.pb_delete.Click += new System.EventHandler(this.pb_delete_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.pb_User);
            this.panel1.Location = new System.Drawing.Point(258, 42);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(386, 527);
            this.panel1.TabIndex = 6;
            // 
            // pb_Picture
            // 
            this.pb_Picture.BackColor = System.Drawing.Color.White;
            this.pb_Picture.BackgroundImage = global::NewPCLink.Properties.Resources.U_picture_click;
            this.pb_Picture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_Picture.Location = new System.Drawing.Point(351, 604);
            this.pb_Picture.Name = "pb_Picture";
            this.pb_Picture.Size = new System.Drawing.Size(221, 91);
            this.pb_Picture.TabIndex = 7;
            this.pb_Picture.TabStop = false;
            this.pb_Picture.Click += new System.EventHandler(this.pb_Picture_Click);
            // 
            // U_Icon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(902, 737);
            this.Controls.Add(this.pb_Picture);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pb_ok);
            this.Controls.Add(this.pb_delete);
            this.Controls.Add(this.pb_cancel);
            this.Name = "U_Icon";
            this.Text = "U_Icon";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.U_Icon_FormClosed);
            this.Shown += new System.EventHandler(this.U_Icon_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pb_User)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_cancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_delete)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_Picture)).EndInit();
            this.ResumeLayout(false);

        }
    }

    /// <summary>
    /// Square panel that paints the see-through circle of the overlay.
    /// </summary>
    class CirclePanel : Panel
    {
        public CirclePanel()
        {
           
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            e.Graphics.SmoothingMode = SmoothingMode.None;
            e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            e.Graphics.InterpolationMode = InterpolationMode.High;
            e.Graphics.CompositingMode = CompositingMode.SourceOver;
            var b = new SolidBrush(U_Icon.cTransparencyKey);
          
            // Both centre coordinates use the width, which OnResize keeps equal to the height; the
            // radius is reduced by a scaled 10 pixels, leaving a ring of the panel's background.
            g.FillCircle(b, ClientRectangle.Width / 2, ClientRectangle.Width / 2, ClientRectangle.Size.Width / 2- Public_Function.getReSizeLength(10));
        }

        protected override void OnResize(EventArgs e)
        {
            // Forces the panel to stay square by copying the height into the width.
            Width = Height;
            base.OnResize(e);
        }
    }
}
