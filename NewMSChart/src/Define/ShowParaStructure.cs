/*
 * Eight flags, one per parameter name plus bNan; a default value has all of them false.
 */
namespace NewMSChart.Define
{
    public struct showParaStructure
    {
        public bool bBG;
        public bool bCHOL;
        public bool bTG;
        public bool bKet;
        public bool bUA;
        public bool bLac;
        public bool bHb;
        public bool bNan;
        
    }
}
