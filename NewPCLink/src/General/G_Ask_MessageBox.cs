namespace NewPCLink.General
{
    /// <summary>
    /// 詢問框：OK 回 DialogResult.OK，Cancel 回 DialogResult.Cancel；bOnlyOk 時只有 OK
    /// </summary>
    public class G_Ask_MessageBox : G_Tick_MessageBox
    {
        public G_Ask_MessageBox(string sMessage)
            : this(sMessage, false)
        {
        }

        public G_Ask_MessageBox(string sMessage, bool bOnlyOk)
            : base(sMessage, false, 1, !bOnlyOk)
        {
        }
    }
}
