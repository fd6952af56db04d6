/*
 * Five layer flags, which BGTrendApperance stores as ShowChartsType; a default value has all of
 * them false.
 */
namespace NewMSChart.Define
{
    public struct TrendCharsStructure
    {
        public bool bMP;
        public bool bInjection;    //注射
        public bool bMedicine;     //用药
        public bool bCarbs;        //碳水
        public bool bExercise;     //运动
    }
}
