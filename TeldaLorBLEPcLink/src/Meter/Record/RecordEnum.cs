/*
 * Defines the enumerations used by meter records. Every member carries an explicit number, and
 * several of those numbers matter elsewhere: BloodGlucose2in1 maps a two-bit field onto
 * BloodParameter1 values 0–3 and grades readings into BloodMeasuredStatus. Some enums note that
 * their values mirror other types, so renumbering a member changes what stored values mean.
 */
namespace TeldaLor.BLE_PcLink.Meter.Record
{
    /// <summary>
    /// The values 0–3 fit in two bits, as the binary notes show.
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
        Children=6,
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

    /// <summary>
    /// Holds the same numbers as TimeExpEnum, but with a byte underlying type.
    /// </summary>
    public enum TimeExpressionEnum : byte
    {
        Exp24 = 0,
        Exp12 = 1
    }

    public enum MeterUserNo
    {
        CurrentUser = 0,
        User1 = 1,
        User2 = 2,
        User3 = 3,
        User4 = 4,
    }

    /// <summary>
    /// BloodGlucose2in1's raw parser produces only 0–3; Exercise, BedTime and HctAuto never come
    /// from it.
    /// </summary>
    public enum BloodParameter1 : byte
    {
        Gen = 0,
        AC = 1,
        PC = 2,
        QC = 3,
        Exercise = 4,
        BedTime = 5,
        /// <summary>
        /// HCT measured automatically with a glucose test (NewPCLink joins it to the glucose record of the same time)
        /// </summary>
        HctAuto = 6,
    }

    /// <summary>
    /// Glucose is 0 while the other tests start at 0x06, so HCT here has the same number as
    /// BloodParameter1.HctAuto; None uses 0xFF.
    /// </summary>
    public enum BloodParameter2
    {
        Glucose = 0,
        HCT = 0x06,
        Ketone = 0x07,
        UA = 0x08,
        CHOL = 0x09,
        HbA1c = 0x0a,
        Hb = 0x0b,
        Lactate = 0x0c,
        TG = 0x0d,
        None = 0xff,
    }

    /// <summary>
    /// Invalid is -1 so that the graded states keep 0–2. BloodGlucose2in1 never produces UnDefine.
    /// </summary>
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

    /// <summary>
    /// There is no member for 0, so a default-initialized value is not a named unit.
    /// </summary>
    public enum KetoneUnitEnum : byte
    {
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

    public enum HbCUnitEnum : byte
    {
        gdL = 0,
        mmolL = 1,
    }

    /// <summary>
    /// Like KetoneUnitEnum, this has no member for 0.
    /// </summary>
    public enum LACUnitEnum : byte
    {
        mmolL = 1,
    }

    public enum TGUnitEnum : byte
    {
        mgdL = 0,
        mmolL = 1,
    }

    /// <summary>
    /// 血壓計的壓力單位 (數值同 TD3400.TD3400Unit)
    /// </summary>
    public enum PressureUnitEnum : byte
    {
        mmHg = 0,
        kPa = 1,
    }

    /// <summary>
    /// 血壓紀錄的參數 (數值同 NewMSChart BPParaTypeEnum)
    /// </summary>
    public enum BloodPressureParameter
    {
        Systolic = 0,
        Diastolic = 1,
        Pulse = 2,
    }

    /// <summary>
    /// 血壓紀錄的範圍狀態 (數值同 BloodMeasuredStatus)
    /// </summary>
    public enum BloodPressureMeasuredStatus
    {
        Normal = 0,
        Low = 1,
        High = 2,
    }

    public enum Arrhythmia
    {
        No = 0,
        Yes = 1,
    }

    /// <summary>
    /// 體重計紀錄的參數 (數值同 NewMSChart BWParaTypeEnum)
    /// </summary>
    public enum WeightScaleParameter
    {
        Weight = 4,
        BMI = 5,
    }

    /// <summary>
    /// 血氧機紀錄的參數 (數值同 NewMSChart Para2TypeEnum)
    /// </summary>
    public enum SPO2Parameter
    {
        Pulse = 2,
        SPO2 = 3,
    }
}
