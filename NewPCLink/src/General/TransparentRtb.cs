/*
 * A single-line RichTextBox that paints its own background and a rounded border by handling window
 * messages itself. Erase-background messages never reach the base class. Instead, the area is
 * cleared to white, and then either the background image is drawn at its scaled size (with the
 * control resized to match) or a rounded shape is filled with the cached back colour. On every
 * message a rounded border is then stroked directly onto the window: red while ErrorEnable is set,
 * Color.Empty when an image is set, and otherwise the back colour. The BackColor and ForeColor
 * setters cache their values, so switching read-only (exposed as Enabled) can swap to the disable
 * colours and back again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;

namespace NewPCLink.General
{
    public class TransparentRtb : RichTextBox
    {
        public TransparentRtb()
        {
            // Opaque stops WinForms from painting the background, which leaves all erasing to
            // OnEraseBkgnd; double buffering is turned off so drawing goes straight to the window,
            // like the Graphics.FromHwnd border drawing in WndProc.
            SetStyle(ControlStyles.Opaque, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, false);
            this.WordWrap = false;
            this.ScrollBars = RichTextBoxScrollBars.None;
            this.Multiline = false;
            this.ImeMode = ImeMode.Disable;
            this.DetectUrls = false;
        }

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);
        private const int WM_ERASEBKGND = 0x14;
        private const int WM_SETREDRAW = 11;
        private const int EM_SETRECT = 0xB3;

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left, Top, Right, Bottom;
        }

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, ref RECT lp);

        /// <summary>
        /// 設定文字區與外框之間的距離(EM_SETRECT)
        /// </summary>
        public void SetInnerMargins(int left, int top, int right, int bottom)
        {
            // The right and bottom margins become coordinates measured from the current
            // ClientSize. For example, a 200x30 client with margins 4,2,4,2 gives the rectangle
            // (4,2)-(196,28). Nothing here recomputes it when the size changes.
            RECT rc = new RECT { Left = left, Top = top, Right = ClientSize.Width - right, Bottom = ClientSize.Height - bottom };
            SendMessage(Handle, EM_SETRECT, IntPtr.Zero, ref rc);
        }

        /// <summary>
        /// Show all the content
        /// Allows repainting the the control only when it is fully loaded
        /// </summary>
        public void EndUpdate()
        {
            // A wParam of 1 turns redrawing back on; Invalidate then queues a repaint so that text
            // changed while redraw was off becomes visible.
            SendMessage(Handle, WM_SETREDRAW, (IntPtr)1, (IntPtr)0);
            this.Invalidate();
        }
        /// <summary>
        /// backColor and foreColor hold the last colours set through the overridden properties, and
        /// they stay Color.Empty until those are set; OnReadOnlyChanged restores them when the
        /// control becomes editable again.
        /// </summary>
        private Color backColor;
        private Image backImage;
        private Color foreColor;
        private bool bEnable = false;

        [DisplayName("BackGroundImage")]
        public Image BackImage
        {
            get { return this.backImage; }
            set { this.backImage = value; }
        }

        [DisplayName("ErrorBorder")]
        public bool ErrorEnable
        {
            get { return this.bEnable; }
            set { this.bEnable = value; }
        }
        protected void OnEraseBkgnd(Graphics gs)
        {
            Brush td;
            // Clears the whole control to white first, so any corners left outside the rounded
            // fill or the image stay white.
            td = new SolidBrush(SoftwareDefined.color_white);
            gs.FillRectangle(td, 0, 0, Width, Height);
            td.Dispose();
            if (backImage != null)
            {
                gs.DrawImage(backImage, 0, 0, Public_Function.getReSizeLength(backImage.Size.Width), Public_Function.getReSizeLength(backImage.Size.Height - 1));
                // Resizes the control to the scaled image size, so with an image set the control's
                // size follows the image rather than the layout.
                Size = new Size(Public_Function.getReSizeLength(backImage.Size.Width), Public_Function.getReSizeLength(backImage.Size.Height));
                // The Graphics passed in is disposed here, so callers must not use it after this
                // returns.
                gs.Dispose();
            }
            else
            {
                paintRoundFill(ClientRectangle, gs);
                gs.Dispose();
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void WndProc(ref Message m)
        {
            // The device context for the erase arrives in WParam; returning 1 reports the
            // background as erased.
            if (m.Msg == WM_ERASEBKGND)
            {
                OnEraseBkgnd(Graphics.FromHdc(m.WParam));
                m.Result = (IntPtr)1; // 消息已被处理。
            }
            // This border drawing runs for every message, before the base handles it, so the
            // border is redrawn continually. Red wins whenever ErrorEnable is true, regardless of
            // the image.
            if (this.bEnable == true && this.backImage == null)
            {
                using (Graphics gx = Graphics.FromHwnd(Handle))
                {
                    paintBorder(this.ClientRectangle, gx, SoftwareDefined.color_red);
                    gx.Dispose();
                }

            }
            else if (this.bEnable == true && this.backImage != null)
            {
                using (Graphics gx = Graphics.FromHwnd(Handle))
                {
                    paintBorder(this.ClientRectangle, gx, SoftwareDefined.color_red);
                    gx.Dispose();
                }
            }
            else if (this.bEnable == false && this.backImage != null)
            {
                using (Graphics gx = Graphics.FromHwnd(Handle))
                {
                    paintBorder(this.ClientRectangle, gx, Color.Empty);
                    gx.Dispose();
                }
            }
            else
            {
                using (Graphics gx = Graphics.FromHwnd(Handle))
                {
                    paintBorder(this.ClientRectangle, gx, this.backColor);
                    gx.Dispose();
                }
            }
            // Erase messages are kept from the base so its own background fill does not overwrite
            // the custom one.
            if (m.Msg != WM_ERASEBKGND)
                base.WndProc(ref m);
        }
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds extended window style bit 0x20 to the styles the base creates the window
                // with.
                cp.ExStyle |= 0x00000020;
                return cp;
            }
        }
        #region 绘画方法

        private void paintRoundFill(Rectangle rect, Graphics g)
        {
            GraphicsPath gp = new GraphicsPath();
            // The radius is getReSizeLength of 20, the numeric value of WM_ERASEBKGND.
            int radius = Public_Function.getReSizeLength(WM_ERASEBKGND);
            //顶部水平线 letf+radius，top
            gp.AddLine(rect.Left + radius - Public_Function.getReSizeLength(15), rect.Top - Public_Function.getReSizeLength(1), rect.Right - radius, rect.Top - Public_Function.getReSizeLength(1));
            //右上角
            gp.AddArc(rect.Right - radius, rect.Top - Public_Function.getReSizeLength(1), radius, radius, 270, 90);

            //右侧vertical line
            gp.AddLine(rect.Right, rect.Top + radius, rect.Right, rect.Bottom - radius);
            //右下角
            gp.AddArc(rect.Right - radius, rect.Bottom - radius, radius, radius, 0, 90);
            //底部horizontal line
            gp.AddLine(rect.Right - radius, rect.Bottom, rect.Left + radius, rect.Bottom);
            //左下角
            gp.AddArc(rect.Left - Public_Function.getReSizeLength(1), rect.Bottom - radius, radius, radius, 90, 90);
            //左侧 vertical line
            gp.AddLine(rect.Left - Public_Function.getReSizeLength(1), rect.Top + radius, rect.Left - Public_Function.getReSizeLength(1), rect.Bottom - radius);
            //左上角
            gp.AddArc(rect.Left - Public_Function.getReSizeLength(1), rect.Top - Public_Function.getReSizeLength(1), radius, radius, 180, 90);
            // CloseAllFigures joins the last arc back to the first line; the top and left edges
            // sit one scaled unit outside rect, and the top line starts 15 scaled units left of
            // the corner.
            gp.CloseAllFigures();
            using (SolidBrush sb = new SolidBrush(this.backColor))
                g.FillPath(sb, gp);
            gp.Dispose();

        }

        private void paintBorder(Rectangle rect, Graphics g, Color c)
        {
            // The pen width and the corner size both pass through getReSizeLength, so the border
            // scales together with the rest of the drawing.
            Pen pen = new Pen(c, Public_Function.getReSizeLength(6));
            GraphicsPath gp = new GraphicsPath();
            int radius = Public_Function.getReSizeLength(18);
            // Width and height are reduced by 1 so the stroke's right and bottom edges land on the
            // last pixel inside the client area.
            using (GraphicsPath rr = DrawRoundRect(rect.X, rect.Y, rect.Width - 1, rect.Height - 1, radius))
                g.DrawPath(pen, rr);
            pen.Dispose();
            gp.Dispose();

        }

        /// <summary>
        /// Width and height are used directly as right and bottom coordinates, so the corners line
        /// up only when x and y are 0, as they are for ClientRectangle. For a 100x30 call with
        /// radius 18, the arcs start at (1,1), (81,1), (81,11) and (1,11), and closing the figure
        /// adds the straight edges between them.
        /// </summary>
        public static GraphicsPath DrawRoundRect(int x, int y, int width, int height, int radius)
        {
            GraphicsPath gp = new GraphicsPath();

            gp.AddArc(x + 1, y + 1, radius, radius, 180, 90);
            gp.AddArc(width - radius - 1, y + 1, radius, radius, 270, 90);
            gp.AddArc(width - radius - 1, height - radius - 1, radius, radius, 0, 90);
            gp.AddArc(x + 1, height - radius - 1, radius, radius, 90, 90);

            gp.CloseAllFigures();
            return gp;

        }

        #endregion

        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                // The value is cached before it is passed on, so OnReadOnlyChanged can return to
                // it after showing the disable colour.
                backColor = value;
                base.BackColor = value;
            }
        }

        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                foreColor = value;
                base.ForeColor = value;
            }
        }

        private Color disableBackColor;
        /// <summary>
        /// disableBackColor has no initialiser, so it is Color.Empty until DisableBackColor is set.
        /// </summary>
        private Color disableForeColor = Color.FromKnownColor(KnownColor.WindowText);

        public Color DisableBackColor { get { return this.disableBackColor; } set { this.disableBackColor = value; } }
        public Color DisableForeColor { get { return this.disableForeColor; } set { this.disableForeColor = value; } }

        /// <summary>
        /// Declared without override, so this only applies through a TransparentRtb reference:
        /// false makes the text read-only instead of disabling the control, and code holding it as
        /// a Control still reaches the inherited Enabled.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return !this.ReadOnly;
            }
            set
            {
                this.ReadOnly = !value;
            }
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();// Mono does not focus a RichTextBox clicked inside nested user controls
            base.OnMouseDown(e);
        }
        protected override void OnReadOnlyChanged(EventArgs e)
        {
            base.OnReadOnlyChanged(e);
            if (this.ReadOnly)
            {
                // Writes to base directly, which keeps the cached enabled colours from being
                // replaced by the disable colours.
                base.BackColor = this.disableBackColor;
                base.ForeColor = this.disableForeColor;
            }
            else
            {
                base.BackColor = this.backColor;
                base.ForeColor = this.foreColor;
            }
        }
        /// <summary>
        /// Control Initialization.
        /// </summary>
        private void InitializeComponent()
        {
        }


    }
}
