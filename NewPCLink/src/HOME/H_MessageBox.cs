/*
 * Passes the message and image to G_MessageBox in swapped order, with fixed arguments 1, true and
 * false and centred content.
 */
using System.Drawing;
using NewPCLink.General;

namespace NewPCLink.HOME
{
    /// <summary>
    /// 顯示圖示與訊息，按 OK 關閉
    /// </summary>
    public class H_MessageBox : G_MessageBox
    {
        public H_MessageBox(string sMessage, Image image)
            : base(image, sMessage, 1, true, false, ContentAlignment.MiddleCenter)
        {
        }
    }
}
