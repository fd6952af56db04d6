/*
 * Two byte enums: a choice of record date span, and 24- or 12-hour time display.
 */
namespace NewMSChart.Define
{
    public enum DatePeriedEnum : byte//記錄日期範圍
    {
        week1,
        week2,
        month1,
        month3,
        Custom,     //自訂
        All         //全部
    }

    public enum HoursEnum:byte//記錄24H換成12H
    {
        H24,
        H12,
    }
}
