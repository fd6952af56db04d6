/*
 * Numeric codes for measurement record fields: heart-rhythm status, per-analyte units, scale
 * gender, temperature site, date and time formats, user slots, measurement kinds and range status.
 * Several enums repeat the same codes with different underlying types.
 */
namespace TeldaLor.PcLink.Meter.Record
{
    /// <summary>
    /// Codes 0 to 3 all fit in the two low bits shown in the binary comments; AtrailFibrillation
    /// sets both.
    /// </summary>
    public enum IHBStatusEnum
    {
        /// <summary>
        /// 0b00000000
        /// </summary>
    	Normal = 0,
        /// <summary>
        /// 0b00000001
        /// </summary>
    	TachycardiaOrBradycardia = 1,
        /// <summary>
        /// 0b00000010
        /// </summary>
    	VariedHeartRate = 2,
        /// <summary>
        /// 0b00000011
        /// </summary>
    	AtrailFibrillation = 3
    }

    public enum BGUnitEnum
    {
        mgDL = 0,
        mmolL = 1
    };

    public enum WeightScaleGenderType
    {
        Female = 0,
        Male = 1,
        NotDefined = 2,
    }

    public enum TemperatureType
    {
        Ear = 0,
        Forehead = 1,
        Rectal = 2,
        Armpit = 3,
        ObjectSurface=4,
        Room=5,
    }

    public enum TimeExpEnum
    {
        Exp24 = 0,
        Exp12 = 1
    }

    public enum DateExpressionEnum : byte
    {
        MMDD = 0,
        DDMM = 1
    }

    public enum TimeExpressionEnum : byte
    {
        Exp24 = 0,
        Exp12 = 1
    }

    /// <summary>
    /// Users count from 1 here, with 0 meaning the current user, unlike BW255XSeriealsUserNo where
    /// User1 is 0: User3 is 3 here but 2 there.
    /// </summary>
    public enum MeterUserNo
    {
        CurrentUser = 0,
        User1 = 1,
        User2 = 2,
        User3 = 3,
        User4 = 4,
    }

    /// <summary>
    /// User code of the BW255X series scales (rx71Cmd[9]): user1-4 = 0-3, guest = 15
    /// </summary>
    public enum BW255XSeriealsUserNo
    {
        User1 = 0,
        User2 = 1,
        User3 = 2,
        User4 = 3,
        Guest = 15,
    }

    public enum BloodParameter1 : byte
    {
        Gen = 0,
        AC = 1,
        PC = 2,
        QC = 3,
        Exercise = 4,
        BedTime = 5,
    }

    public enum BloodParameter2
    {
        /// <summary>
        /// Glucose is 0 while the other analytes start at 0x06, leaving 0x01 to 0x05 and 0x0a
        /// without a member.
        /// </summary>
        Glucose = 0,
        HCT = 0x06,
        Ketone = 0x07,
        UA = 0x08,
        CHOL = 0x09,
        Hb = 0x0b,
        Lactate = 0x0c,
        TG = 0x0d,
    }

    public enum MeasurementType
    {
        BG = 0x01,
        BP = 0x02,
        Ear = 0x3c,
        /// <summary>
        /// Forhead has no explicit value, so it takes the next value after Ear: 0x3c + 1 = 0x3d.
        /// </summary>
        Forhead,
        SPO2 = 0x07,
        BW = 0x08
    }

    public enum BloodMeasuredStatus
    {
        /*
         -1 -- 無
         1 -- MeasureStatus_Low
         2 -- MeasureStatus_High
         0 -- MeasureStatus_Normal
         */
        Normal = 0,
        Invalid = -1,
        Low = 1,
        High = 2,
        UnDefine = 3,
    }

    public enum GlucoseUnitEnum : byte
    {
        mgdL = 0,
        mmolL = 1,
    }

    public enum KetoneUnitEnum : byte
    {
        /// <summary>
        /// With no member at 0, a default KetoneUnitEnum value is 0 and matches no name;
        /// LACUnitEnum behaves the same way.
        /// </summary>
        mmolL = 1,
    }

    public enum UAUnitEnum : byte
    {
        mgdL = 0,
        umolL = 1,
    }

    public enum CHOLUnitEnum : byte
    {
        mgdL = 0,
        mmolL = 1,
    }

    public enum HCTUnitEnum : byte
    {
        percentage = 0,
    }

    public enum HbUnitEnum : byte
    {
        gdL = 0,
        mmolL = 1,
    }

    public enum LACUnitEnum : byte
    {
        mmolL = 1,
    }


    public enum TGUnitEnum : byte
    {
        mgdL = 0,
        mmolL = 1,
    }
}
