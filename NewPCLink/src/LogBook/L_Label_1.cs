/*
 * Fills a colored strip with content and can clip its outline to rounded corners. Each setUI
 * overload first empties the control and sets its back color and size. It then places one
 * caller-supplied label across the strip, a row of labels overlapping by 8 pixels, or a new
 * centered PictureBox holding the image returned by H_MsgModified.Bitmap_Resize. The UI_Arc value
 * then decides which flags go to Draw, which builds the control's Region from a GraphicsPath. The
 * label overloads only remove earlier children, while the image overload also disposes earlier
 * PictureBoxes and their background images.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NewPCLink.General;
using NewPCLink.HOME;

namespace NewPCLink.LogBook
{
    public class L_Label_1 : UserControl
    {
        #region 建構/解構子...
        public L_Label_1()
        {
            InitializeComponent();
        }
        #endregion

        #region Enum...
        public enum UI_Arc
        {
            /// <summary>左右邊皆不畫</summary>
            no,
            /// <summary>只有畫左邊</summary>
            Left,
            /// <summary>
            /// Rounds only the right-hand corners, through Draw(false, true).
            /// </summary>
            Right,
            /// <summary>
            /// Passes both flags, which Draw turns into four straight sides with no arcs.
            /// </summary>
            All
        }
        #endregion

        #region 方法...
        #region 單一Label的呈現方式...
        public void setUI(Color backColor, Size UI_Size, Label tmp, UI_Arc arc)
        {
            // Earlier children are removed without being disposed; the label passed in belongs to
            // the caller and is moved under this control.
            Controls.Clear();

            BackColor = backColor;
            Size = UI_Size;
            tmp.Location = new Point(0, 0);
            // The label spans the strip, but MinimumSize keeps it at least as wide as its measured
            // text, so longer text runs past the control edge and is cut off there.
            tmp.Size = new Size(Size.Width, UI_Size.Height);
            tmp.MinimumSize = new Size(TextRenderer.MeasureText(tmp.Text, tmp.Font).Width, 0);

            Controls.Add(tmp);

            switch (arc)
            {
                // With no, Draw is not called, so a Region set by an earlier setUI call stays on
                // the control.
                case UI_Arc.no:
                    break;
                case UI_Arc.Left:
                    Draw(true, false);
                    break;
                case UI_Arc.Right:
                    Draw(false, true);
                    break;
                case UI_Arc.All:
                    Draw(true, true);
                    break;
            }
        }
        #endregion

        #region 多個Label的呈現方式...
        public void setUI(Color backColor, Size UI_Size, List<Label> tmp, UI_Arc arc)
        {
            Controls.Clear();

            BackColor = backColor;
            Size = UI_Size;
            // An empty list leaves the strip without labels and never reaches the division by
            // Count.
            for (int i = 0; i < tmp.Count; i++)
            {
                Label _tmp = tmp[i];
                // Example: a strip 300 wide with 3 labels whose text measures 60. Since 60 - 3 =
                // 57 is below 300 / 3 = 100, each width becomes 100. The labels then sit at x 0, 0
                // + 100 - 8 = 92 and 92 + 100 - 8 = 184.
                int width = TextRenderer.MeasureText(_tmp.Text, _tmp.Font).Width - 3;

                if (width < Size.Width / tmp.Count)
                    width = Size.Width / tmp.Count;

                if (i > 0)
                    _tmp.Location = new Point(tmp[i - 1].Location.X + tmp[i - 1].Size.Width - 8, 0);
                else
                    _tmp.Location = new Point(width * i, 0);
                _tmp.Size = new Size(width, UI_Size.Height);
                // This is set after Size, so a label whose text measures wider than the computed
                // width grows to the text width, and the next label's x uses that final width.
                _tmp.MinimumSize = new Size(TextRenderer.MeasureText(_tmp.Text, _tmp.Font).Width, 0);
                Controls.Add(_tmp);
                // Each new label goes to the top of the z-order, so where neighbors overlap the
                // later label covers the earlier one.
                _tmp.BringToFront();
            }

            switch (arc)
            {
                case UI_Arc.no:
                    break;
                case UI_Arc.Left:
                    Draw(true, false);
                    break;
                case UI_Arc.Right:
                    Draw(false, true);
                    break;
                case UI_Arc.All:
                    Draw(true, true);
                    break;
            }
        }
        #endregion

        #region 一個物件一個Image
        public void setUI(Color backColor, Size UI_Size, Image tmp, UI_Arc arc)
        {
            // Old PictureBoxes are gathered before Controls.Clear empties the collection; once
            // removed, they and their background images are disposed.
            List<PictureBox> _oldPics = new List<PictureBox>();
            foreach (Control c in Controls)
                if (c is PictureBox)
                    _oldPics.Add((PictureBox)c);

            Controls.Clear();

            foreach (PictureBox p in _oldPics)
            {
                if (p.BackgroundImage != null)
                    p.BackgroundImage.Dispose();
                p.Dispose();
            }

            BackColor = backColor;
            Size = UI_Size;

            PictureBox _pic = new PictureBox();

            // A 1x1 image keeps a 1x1 box; any other image has each side passed through
            // Public_Function.getReSizeLength, and the bitmap is resized to that box.
            if (tmp.Size.Width == 1 && tmp.Size.Height == 1)
                _pic.Size = new Size(1, 1);
            else
                _pic.Size = new Size(Public_Function.getReSizeLength(tmp.Size.Width), Public_Function.getReSizeLength(tmp.Size.Height));

            _pic.BackgroundImage = H_MsgModified.Bitmap_Resize(tmp, _pic.Size.Width, _pic.Size.Height);
            // Centering uses integer division: a 229x45 strip with a 20x20 box gives (229-20)/2 =
            // 104 and (45-20)/2 = 12. A box larger than the strip gets negative offsets.
            int _width = (Size.Width - _pic.Size.Width) / 2;
            int _height = (Size.Height - _pic.Size.Height) / 2;

            _pic.BackColor = Color.Transparent;
            _pic.Location = new Point(_width, _height);
            // The bitmap already matches the box size, so it is drawn unscaled from the box's
            // top-left corner.
            _pic.BackgroundImageLayout = ImageLayout.None;
            Controls.Add(_pic);

            switch (arc)
            {
                case UI_Arc.no:
                    break;
                case UI_Arc.Left:
                    Draw(true, false);
                    break;
                case UI_Arc.Right:
                    Draw(false, true);
                    break;
                case UI_Arc.All:
                    Draw(true, true);
                    break;
            }
        }
        #endregion

        #region private功能...
        private void Draw(bool bLeft, bool bRight)
        {
            Rectangle rect = new Rectangle(0, 0, Width, Height);

            GraphicsPath gp = new GraphicsPath();
            int width = Size.Width;
            int height = Size.Height;
            // _r is the side of the square that bounds each corner arc, so every rounded corner is
            // a quarter of a circle 8 pixels across.
            float _r = 8;

            //都不畫
            if (bRight & bLeft)
            {
                gp.AddLine(rect.X, rect.Y, rect.X, rect.Y + height); //left line
                gp.AddLine(rect.X, rect.Y, rect.X + width, rect.Y); //top line
                gp.AddLine(rect.X + width, rect.Y, rect.X + width, rect.Y + height); //right line
                gp.AddLine(rect.X, rect.Y + height, rect.X + width, rect.Y + height); //bottom line
            }
            //畫左邊
            if (!bRight & bLeft)
            {
                // Left-only path: quarter arcs at the top-left corner (180 to 270 degrees) and the
                // bottom-left corner (90 to 180 degrees), joined by straight top, right and bottom
                // edges.
                gp.AddArc(rect.X, rect.Y, _r, _r, 180, 90);
                gp.AddLine(rect.X - _r, rect.Y, width - (rect.X - _r), rect.Y);
                gp.AddLine(width - (rect.X - _r), rect.Y, (width - (rect.X - _r)), rect.Y + height);
                gp.AddLine(rect.X - _r, rect.Y + height, width - (rect.X - _r), rect.Y + height);
                gp.AddArc(rect.X, rect.Y + rect.Height - _r, _r, _r, 90, 90);
            }
            //畫右邊
            if (bRight && !bLeft)
            {
                // Right-only path runs clockwise: top edge, top-right arc starting at 270 degrees,
                // right edge, bottom-right arc starting at 0 degrees, then the bottom and left
                // edges.
                gp.AddLine(rect.X, rect.Y, rect.X + width - _r, rect.Y); //top line
                gp.AddArc(rect.X + width - _r, rect.Y, _r, _r, 270, 90);
                gp.AddLine(rect.X + width, rect.Y + _r, rect.X + width, rect.Y + height - (_r * 2)); //right line
                gp.AddArc(rect.X + width - _r, rect.Y + height - _r, _r, _r, 0, 90);
                gp.AddLine(rect.X + width - _r, rect.Y + height, rect.X, rect.Y + height); //bottom line
                gp.AddLine(rect.X, rect.Y + height, rect.X, rect.Y); //left line
            }

            // CloseAllFigures joins each figure's end back to its start so the Region is a filled
            // shape; the path is disposed only after the Region has been built from it.
            gp.CloseAllFigures();
            Region region = new Region(gp);
            this.Region = region;
            gp.Dispose();
        }
        #endregion
        #endregion

        #region 元件設計...
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // L_Label_1
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Font = new Font("Helvetica LT Std", 8.999999F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UC_Label_1";
            this.Size = new Size(229, 45);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
