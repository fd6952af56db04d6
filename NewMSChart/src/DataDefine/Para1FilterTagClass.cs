/*
 * Holds one bool for each of the five Para1TagEnum members; all start false.
 */
namespace NewMSChart.DataDefine
{
    public class Para1FilterTagClass
    {
        public bool bEar;
        public bool bGEN;
        public bool bChildren;
        public bool bSurface;
        public bool bRoom;
    }
}
