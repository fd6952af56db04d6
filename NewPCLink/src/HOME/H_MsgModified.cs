/*
 * Draws an image onto a new transparent bitmap of the given width and height with high-quality
 * interpolation and smoothing. The image is stretched to fill that size without keeping its aspect
 * ratio, and the caller owns the returned bitmap.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NewPCLink.HOME
{
    /// <summary>
    /// 表格內的小圖示依畫面比例縮放
    /// </summary>
    public static class H_MsgModified
    {
        public static Bitmap Bitmap_Resize(Image originImage, int width, int height)
        {
            Bitmap resizedbitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(resizedbitmap))
            {
                g.InterpolationMode = InterpolationMode.High;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.Clear(Color.Transparent);
                g.DrawImage(originImage, new Rectangle(0, 0, width, height));
            }
            return resizedbitmap;
        }
    }
}
