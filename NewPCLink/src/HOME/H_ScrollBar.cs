/*
 * Custom-drawn vertical scroll bar whose Value is clamped to 0 through 100. A press on the track
 * or slider, a drag, or a wheel delta forwarded through setMouseWheel all go through the Value
 * setter, which repaints and raises ValueChanged only when the clamped value changes. The slider's
 * pixel position is worked out from Value on each paint, so Value is the only position state.
 * bMouseDown and bMouseOver only pick the slider colour and decide whether mouse moves drag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NewPCLink.HOME
{
    /// <summary>
    /// 直向捲軸：Value 為 0~100，拖曳滑塊、點軌道或滾輪(每格 SmallChange)改變 Value 並觸發 ValueChanged
    /// </summary>
    public partial class H_ScrollBar : UserControl
    {
        private const int Maximum = 100;
        private int _Value = 0;
        private bool bMouseOver = false;
        private bool bMouseDown = false;
        private int iMouseOffset = 0;//按下時滑鼠與滑塊頂端的距離

        public event EventHandler ValueChanged;

        public H_ScrollBar()
        {
            InitializeComponent();
            // With UserPaint and double buffering, OnPaint draws the whole control, and
            // ResizeRedraw repaints it after a resize.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public Color BottomColor { get; set; } = Color.FromArgb(231, 231, 231);
        public Color SliderColor { get; set; } = Color.FromArgb(104, 104, 104);
        public Color MouseOverSliderColor { get; set; } = Color.FromArgb(158, 158, 158);
        public Color MouseDownSliderColor { get; set; } = Color.FromArgb(239, 235, 239);
        public int SliderHeight { get; set; } = 100;
        public double SliderWidthPercent { get; set; } = 0.5;
        public int SmallChange { get; set; } = 1;

        [DefaultValue(0)]
        public int Value
        {
            get { return _Value; }
            set
            {
                // Clamps before comparing, e.g. 130 becomes 100 and -5 becomes 0; if the result
                // equals the current value, nothing is repainted and no event fires.
                int v = Math.Max(0, Math.Min(Maximum, value));
                if (v == _Value) return;
                _Value = v;
                Invalidate();
                if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 表格收到滾輪時轉給捲軸：往上滾減少，往下滾增加
        /// </summary>
        internal void setMouseWheel(MouseEventArgs e)
        {
            // Only the sign of Delta counts, so a multi-notch delta still moves by one
            // SmallChange, and a zero delta does nothing.
            if (e.Delta > 0) Value -= SmallChange;
            else if (e.Delta < 0) Value += SmallChange;
        }

        #region 繪圖與滑鼠
        private int getSliderHeight()
        {
            // SliderHeight is limited to the control height but never falls below the width. With
            // width 20 it gives 100 for height 600, 50 for height 50, and 20 for height 10.
            return Math.Max(Width, Math.Min(Height, SliderHeight));
        }

        private Rectangle getSlider()
        {
            int iWidth = (int)(Width * SliderWidthPercent);
            int iHeight = getSliderHeight();
            // Maps Value linearly over the free travel with integer division: height 600, slider
            // 100 and Value 50 give y = 500*50/100 = 250.
            int y = (Height - iHeight) * _Value / Maximum;
            return new Rectangle((Width - iWidth) / 2, y, iWidth, iHeight);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using (SolidBrush brush = new SolidBrush(BottomColor))
                e.Graphics.FillRectangle(brush, ClientRectangle);
            Color c = bMouseDown ? MouseDownSliderColor : bMouseOver ? MouseOverSliderColor : SliderColor;
            Rectangle slider = getSlider();
            using (SolidBrush brush = new SolidBrush(c))
            using (System.Drawing.Drawing2D.GraphicsPath gp = H_dataGridView.Create(slider.X, slider.Y, slider.Width, slider.Height, slider.Width))
                e.Graphics.FillPath(brush, gp);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            Rectangle slider = getSlider();
            if (!slider.Contains(e.Location))//點在軌道上：滑塊中心移到該處
            {
                // Using half the slider height as the grab offset puts the slider's centre under
                // the pointer.
                iMouseOffset = slider.Height / 2;
                moveSlider(e.Y);
            }
            else
                iMouseOffset = e.Y - slider.Y;
            bMouseDown = true;
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Dragging uses the offset saved in OnMouseDown; the hover check still runs so the
            // colour updates.
            if (bMouseDown) moveSlider(e.Y);
            bool bOver = getSlider().Contains(e.Location);
            if (bOver != bMouseOver)
            {
                bMouseOver = bOver;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            bMouseDown = false;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            bMouseOver = false;
            Invalidate();
        }

        private void moveSlider(int iMouseY)
        {
            int iRange = Height - getSliderHeight();
            // When the slider fills the control there is no travel, and returning here avoids a
            // division by zero.
            if (iRange <= 0) return;
            // Pointer y minus the grab offset is scaled to 0 through 100 and rounded, and the
            // setter clamps any overshoot. With travel 500, pointer 300 and offset 50:
            // round(250*100/500) = 50.
            Value = (int)Math.Round((double)(iMouseY - iMouseOffset) * Maximum / iRange);
        }
        #endregion
    }
}
