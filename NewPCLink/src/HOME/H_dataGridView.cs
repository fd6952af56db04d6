/*
 * Rounded-corner container around a G_DataGView_background grid. Reload stretches the grid over
 * the control, reapplies the stored background image and clips the control to a Region built by
 * Create. setBackgroundImage stores the image and calls Reload, and Create is also used by
 * H_ScrollBar to draw its slider.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NewPCLink.General;

namespace NewPCLink.HOME
{
    /// <summary>
    /// 圓角的表格：內含一個鋪滿的 G_DataGView_background，底圖依目前尺寸縮放
    /// </summary>
    public partial class H_dataGridView : UserControl
    {
        /// <summary>
        /// A design value that Reload scales with getReSizeLength before it is used as the corner
        /// diameter.
        /// </summary>
        private const int Radius = 20;//圓角(設計稿)
        private Bitmap _BackgroundImage;

        public H_dataGridView()
        {
            InitializeComponent();
        }

        internal void setBackgroundImage(Bitmap image)
        {
            _BackgroundImage = image;
            Reload();
        }

        /// <summary>
        /// 尺寸改變後：表格鋪滿、底圖重新縮放、外框切成圓角
        /// </summary>
        internal void Reload()
        {
            dataGridView1.Location = new Point(0, 0);
            dataGridView1.Size = this.Size;
            if (_BackgroundImage != null)
                dataGridView1.setBackgroundImage(_BackgroundImage);
            // The path is disposed after the Region is built, because the Region holds its own
            // copy of the shape.
            using (GraphicsPath gp = Create(0, 0, Width, Height, Public_Function.getReSizeLength(Radius)))
                this.Region = new Region(gp);
        }

        /// <summary>
        /// 圓角矩形的路徑，r 為圓角的直徑
        /// </summary>
        internal static GraphicsPath Create(int x, int y, int width, int height, int r)
        {
            GraphicsPath gp = new GraphicsPath();
            // A zero or negative diameter gives a plain rectangle.
            if (r <= 0)
            {
                gp.AddRectangle(new Rectangle(x, y, width, height));
                return gp;
            }
            // The diameter is capped at the shorter side, so a 20x600 rectangle with r 40 uses 20
            // and gets semicircular ends.
            r = System.Math.Min(r, System.Math.Min(width, height));
            gp.AddArc(x, y, r, r, 180, 90);
            gp.AddArc(x + width - r, y, r, r, 270, 90);
            gp.AddArc(x + width - r, y + height - r, r, r, 0, 90);
            gp.AddArc(x, y + height - r, r, r, 90, 90);
            gp.CloseAllFigures();
            return gp;
        }
    }
}
