using System.Drawing;

namespace NewPCLink.General
{
    /// <summary>
    /// 結果訊息框：bTick = true 顯示成功的勾勾，false 顯示警告；iLines 為訊息至少佔的行數，
    /// bCancel 時另有 Cancel 按鈕(DialogResult.Cancel)
    /// </summary>
    public class G_Tick_MessageBox : G_MessageBox
    {
        public G_Tick_MessageBox(string sMessage, bool bTick)
            : this(sMessage, bTick, 1, false)
        {
        }

        public G_Tick_MessageBox(string sMessage, bool bTick, int iLines, bool bCancel)
            : this(sMessage, bTick, iLines, bCancel, ContentAlignment.MiddleCenter)
        {
        }

        public G_Tick_MessageBox(string sMessage, bool bTick, int iLines, bool bCancel, ContentAlignment align)
            : base(bTick ? Properties.Resources.ST__188 : Properties.Resources.H_warning, sMessage, iLines, true, bCancel, align)
        {
        }
    }
}
