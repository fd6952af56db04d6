using System.Drawing;
using System.Windows.Forms;

namespace NewPCLink.General
{
    /// <summary>
    /// 不顯示頁籤的 TabControl，頁面由外部的上一頁/下一頁切換 SelectedIndex
    /// </summary>
    public class G_TabControl : TabControl
    {
        public G_TabControl()
        {
            Appearance = TabAppearance.FlatButtons;
            ItemSize = new Size(0, 1);
            SizeMode = TabSizeMode.Fixed;
        }
    }
}
