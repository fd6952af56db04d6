/*
 * Holds one bool for each BGTagEnum member except QC; a new instance has all of them false.
 */
namespace NewMSChart.DataDefine
{
    public class BGFilterTagClass
    {
        public bool bGen;
        public bool bAC;
        public bool bPC;
        public bool bExercise;
        public bool bBedTime;
        public bool bFasting;
        public bool bCarbs;
        public bool bInsulin;
    }
}
