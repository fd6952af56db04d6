/*
 * Byte-backed enums number parameters, tags and range results, and small structs pair a parameter
 * with a title or with a Lo/Hi target range. Several enums reuse the same numbers, so a cast
 * between two of them keeps or loses the meaning depending on which pair is chosen.
 */
namespace NewMSChart.DataDefine
{
    public enum BPParaTypeEnum : byte
    {
        SBP = 0,
        DBP = 1,
        HR = 2,
    }
    /// <summary>
    /// RangeEnum and MeasureRangeEnum list InRange, Low and High in the same order, so their
    /// numeric values match (0, 1, 2) even though MeasureRangeEnum is int-backed.
    /// </summary>
    public enum RangeEnum : byte
    {
        InRange = 0,
        Low = 1,
        High = 2,
    }

    public enum Para1TypeEnum : byte
    {
        IRT = 2,
        FOB = 5,
    }

    /// <summary>
    /// HR=2 matches BPParaTypeEnum.HR, and Weight=4 and BMI=5 match BWParaTypeEnum, so casting
    /// between these keeps the member.
    /// </summary>
    public enum Para2TypeEnum : byte
    {
        HR = 2,
        SPO2 = 3,
        Weight = 4,
        BMI = 5,
    }

    public enum IrtParaTypeEnum : byte
    {
        Ear = 0,
        Forehead = 1,
        Rectal = 2,
        Armpit = 3,
        ObjectSurface = 4,
        Room = 5,
        Children = 6,
    }

    public enum BWParaTypeEnum : byte
    {
        Weight = 4,
        BMI = 5,
    }


    /// <summary>
    /// Values are not contiguous; UnitConversion.MP_MeterValueToOthers has no branch for HCT and
    /// returns false for NaN.
    /// </summary>
    public enum MPParaTypeEnum : byte
    {
        Glucose = 0,
        HCT = 6,
        Ketone = 7,
        UA = 8,
        CHOL = 9,
        Hb=11,
        Lactate=12,
        TG = 13,
        NaN = 255,//空值不指定
    }
    public enum BGTagEnum:byte
    {
        Gen=0,
        AC=1,
        PC=2,
        QC=3,
        Exercise=4,
        BedTime=5,
        Fasting=6,
        Carbs=8,
        Insulin=9,
    }

    /// <summary>
    /// Shares values 0 to 3 with BGTagEnum; BGTagEnum adds further tags and skips 7.
    /// </summary>
    public enum MPTagEnum : byte
    {
        Gen = 0,
        AC = 1,
        PC = 2,
        QC = 3
    }




    public enum IrtTypeEnum : byte
    {
        Ear = 0,
        Forhead = 1,
        Rectal = 2,
        Armpit = 3,
        ObjectSurface = 4,
        Room = 5,
        Children = 6,
    }



    public enum MeasureRangeEnum
    {
        InRange,
        Low,
        High,
    }
    /// <summary>
    /// Numbers differ from IrtTypeEnum (Children is 2 here, 6 there), so a direct cast between them
    /// does not map by name.
    /// </summary>
    public enum Para1TagEnum : byte
    {
        Ear = 0,
        GEN = 1,
        Children = 2,
        Room = 3,
        Surface = 4,
    }

    public enum DailyTypeEnum : byte
    {
        HbA1c = 0,
        Carb = 1,
        Exercise = 2,
        Injection = 3,
        Medicine = 4,
    }

    public enum InjectionTypeEnum : byte
    {
        Basal = 0,
        Bolus = 1,
        Mixed = 2,
        GLP1 = 3,
        Other = 4,
    }

    public enum ExerciseTypeEnum : byte
    {
        Light = 0,
        Moderate = 1,
        Intense = 2,
    }

    public struct BPTitleStructure
    {
        public BPParaTypeEnum Paras;
        public string Title;
    }
    public struct Para1TitleStructure
    {
        public Para1TypeEnum Para;
        public string Title;
    }
    public struct Para2TitleStructure
    {
        public Para2TypeEnum Para;
        public string Title;
    }

    /// <summary>
    /// Lo and Hi are float here but decimal in the other target-range structs.
    /// </summary>
    public struct BPTargetRangeStructure
    {
        public BPParaTypeEnum Paras;
        public float Lo;
        public float Hi;
    }

    public struct Para1TargetRangeStructure
    {
        public Para1TypeEnum Para;
        public Para1TagEnum Tag;
        public decimal Lo;
        public decimal Hi;
    }
    public struct Para2TargetRangeStructure
    {
        public Para2TypeEnum Para;
        public decimal Lo;
        public decimal Hi;
    }

    public struct TargetRangeStructure
    {
        public MPParaTypeEnum Paras;
        public BGTagEnum Tag;
        public decimal Lo;
        public decimal Hi;
    }
}
