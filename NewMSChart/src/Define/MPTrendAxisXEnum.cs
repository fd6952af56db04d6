/*
 * Short-backed span choices whose numbers grow with the span: Day1 is 1, Week2 is 14, Year is 365.
 */
namespace NewMSChart.Define
{
    public enum MPTrendAxisXEnum : short
    {
        Day1=1,
        Day2=2,
        Week1=7,
        Week2=14,
        Month2=60,
        Month3=90,
        Year=365,
    }
}
