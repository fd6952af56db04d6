/*
 * Holds the control's working state: the bolus values parsed before saving, flags set by failed
 * range checks, the two text snapshots compared before leaving, and the event raised after a
 * bolus-button save.
 */
using NewPCLink.Properties;
using System.Windows.Forms;

namespace NewPCLink.Setting
{
    public partial class ST_Bolus : UserControl
    {
        stUserProfile _User_Profile;
        float _B_MaxDose;
        float _B_DIA;
        float _B_ISF;
        float _B_ICR;
        int _B_BGTarget;
        

        bool _Blank = false;
        bool _mmolvalue = false;
        bool _mgdlvalue = false;

        #region 比較判斷是否需要離開controle
        string[] InitArr;
        string[] LoadArr;
        #endregion


        internal delegate void changePage_Event();
        internal event changePage_Event ToLogBolus;
    }
}
