/*
 * Enums shared by the statistics page, its table and the export. QueryTableEnum follows the item
 * values of the parameter combo in S_StatisticTable (0 BG ... 5 IRT). The values of BGTableShowEnum
 * and IrtTableShowEnum are compared as bytes with the record tags (BGTagEnum, Para1TagEnum), so each
 * member carries the value of its tag; All gathers every reading and matches no tag.
 */
namespace NewPCLink.Statistics
{
    public enum StatisticsTypeEnum : byte
    {
        Chart = 0,
        Statistics = 1,
        Export = 2,
    }

    public enum ChartTypeEnum : byte
    {
        Trend = 0,
        StandardDay = 1,
    }

    public enum QueryTableEnum : byte
    {
        BG = 0,
        MP = 1,
        BP = 2,
        O2 = 3,
        BW = 4,
        Irt = 5,
    }
}

namespace NewPCLink
{
    public enum BGTableShowEnum : byte
    {
        Gen = 0,
        AC = 1,
        PC = 2,
        Exercise = 4,
        BedTime = 5,
        Fasting = 6,
        Carbs = 8,
        Insulin = 9,
        All = 255,
    }

    public enum IrtTableShowEnum : byte
    {
        Ear = 0,
        GEN = 1,
        Children = 2,
        Room = 3,
        Surface = 4,
        All = 255,
    }
}
