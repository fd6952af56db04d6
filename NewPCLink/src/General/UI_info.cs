/*
 * Holds a control's location, size and font as captured at construction, so later rescaling starts
 * from fixed values rather than already scaled ones. Only the font can be replaced afterward.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NewPCLink.General
{
    /// <summary>
    /// 控制項的設計稿資訊(位置、尺寸、字型)，存在 Control.Tag 中，
    /// 各頁面的 reloadSize 依 MainForm.dRatioBase 等比例放大縮小
    /// </summary>
    public class UI_info
    {
        private Point _LocalPoint;
        private Size _Size;
        private Font _Font;

        public UI_info(Control control)
        {
            _LocalPoint = control.Location;
            _Size = control.Size;
            _Font = control.Font;
        }

        internal Point getLocalPoint()
        {
            return _LocalPoint;
        }

        internal Size getSize()
        {
            return _Size;
        }

        internal Font getFont()
        {
            return _Font;
        }

        /// <summary>
        /// 字型在設計稿之後被改掉時，同步更新，reloadSize 才會用新的字型縮放
        /// </summary>
        internal void setFont(Font font)
        {
            // Location and size have no setter and keep their construction values.
            _Font = font;
        }
    }
}
