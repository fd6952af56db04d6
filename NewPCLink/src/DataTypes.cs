// The record meter type is the BLE library's: 0 MP, 1 BP, 2 IRT, 3 SPO2, 4 BW, as stored in MRecords.MeterType.
global using eMeterType = TeldaLor.BLE_PcLink.Connection.BLEConnection.eMeterType;
using System;

namespace NewPCLink
{
    /// <summary> UserProfile.Gender </summary>
    public enum eGender : byte
    {
        /// <summary>
        /// The backing type is byte, so each value fits one stored byte; the numbers are set
        /// explicitly, so reordering the members keeps their stored meaning.
        /// </summary>
        Male = 0,
        Female = 1,
        Unspecified = 2,
    }

    /// <summary> UserProfile.HeightUnit </summary>
    public enum HeightUnitEnum : byte
    {
        cm = 0,
        inch = 1,
    }

    /// <summary> UserProfile.WeightUnit </summary>
    public enum WeightUnitEnum : byte
    {
        kg = 0,
        pound = 1,
    }

    /// <summary> MeterMapping.isSupport*: stored as a boolean (No_Support = false) </summary>
    public enum Support_Status
    {
        /// <summary>
        /// No_Support is 0, so the isSupport fields of a new stMeterMapping start as No_Support
        /// until something assigns them.
        /// </summary>
        No_Support = 0,
        Support = 1,
        Unread = 2,
    }

    public enum UploadStatus
    {
        /// <summary>
        /// No values are given, so Success is 0, Fail 1 and NetworkError 2; a member inserted above
        /// another shifts every number after it.
        /// </summary>
        Success,
        Fail,
        NetworkError,
    }

    /// <summary> UserConnect.ConWay, and the digits of SysDefine.ConnectOrder </summary>
    public enum ConWay_Status
    {
        /// <summary>
        /// Each value is a single decimal digit, which lets it stand as one digit of a connection
        /// order.
        /// </summary>
        BLE = 0,
        HID = 1,
        RS232 = 2,
    }

    /// <summary> MRecords.LastImport </summary>
    public enum eLastImport
    {
        /// <summary>
        /// The only member is 1, so the default value 0 has no name; a new stMRecords holds 0 in
        /// LastImport, not Last_Import.
        /// </summary>
        Last_Import = 1,
    }

    /// <summary> MRecords.MeterTag of a glucose record </summary>
    public enum eMeterTag : byte
    {
        /// <summary>
        /// QC takes 3 between PC and Exercise, so these numbers are not in the same order as the
        /// tag flags listed in UserQueryClass.
        /// </summary>
        Gen = 0,
        AC = 1,
        PC = 2,
        QC = 3,
        Exercise = 4,
        BedTime = 5,
        Fasting = 6,
    }

    /// <summary> One row of UserProfile </summary>
    public class stUserProfile
    {
        /// <summary>
        /// UserNo also appears in stMRecords, stMeterMapping, stUserConnect and UserQueryClass, so
        /// it is the field that ties rows of those tables to one profile.
        /// </summary>
        public int UserNo;
        public string UserID;
        public DateTime Birthday;
        public eGender Gender;
        /// <summary>
        /// Height and Weight are nullable, so a profile can carry no value; HeightUnit and
        /// WeightUnit still default to cm and kg because those members are 0.
        /// </summary>
        public float? Height;
        public float? Weight;
        public HeightUnitEnum HeightUnit;
        public WeightUnitEnum WeightUnit;
        public bool IsClearRecord;
        public bool IsPowerOff;
        public bool IsSyncTime;
        public string Notes;
        public int userIcon;
        public string sIconFormat;

        public NewMSChart.Define.UnitEnum BGUnit;
        public NewMSChart.Define.UnitEnum KTUnit;
        public NewMSChart.Define.UnitEnum CHOLUnit;
        public NewMSChart.Define.UnitEnum UAUnit;
        public NewMSChart.Define.UnitEnum LACUnit;
        public NewMSChart.Define.UnitEnum HbUnit;
        public NewMSChart.Define.UnitEnum HCTUnit;
        public NewMSChart.Define.UnitEnum TGUnit;
        public NewMSChart.Define.UnitEnum BP_Unit;
        public NewMSChart.Define.UnitEnum IRT_Unit;
        public NewMSChart.Define.UnitEnum WS_Unit;

        /// <summary>
        /// Each glucose tag has a Lo and Hi pair in a whole-number set and a decimal set with the
        /// _1 suffix, so changing one tag's range may need both sets updated.
        /// </summary>
        public int TG_BGGen_Lo, TG_BGGen_Hi, TG_BGAC_Lo, TG_BGAC_Hi, TG_BGPC_Lo, TG_BGPC_Hi;
        public int TG_BGExercise_Lo, TG_BGExercise_Hi, TG_BGFast_Lo, TG_BGFast_Hi, TG_BGBedTime_Lo, TG_BGBedTime_Hi;
        public int TG_BGCarbs_Lo, TG_BGCarbs_Hi, TG_BGInsulin_Lo, TG_BGInsulin_Hi;
        public decimal TG_BGGen_Lo_1, TG_BGGen_Hi_1, TG_BGAC_Lo_1, TG_BGAC_Hi_1, TG_BGPC_Lo_1, TG_BGPC_Hi_1;
        public decimal TG_BGExercise_Lo_1, TG_BGExercise_Hi_1, TG_BGFast_Lo_1, TG_BGFast_Hi_1, TG_BGBedTime_Lo_1, TG_BGBedTime_Hi_1;
        public decimal TG_BGCarbs_Lo_1, TG_BGCarbs_Hi_1, TG_BGInsulin_Lo_1, TG_BGInsulin_Hi_1;

        public decimal TG_KT_Lo, TG_KT_Hi;
        public int TG_CHOL_Lo, TG_CHOL_Hi;
        public decimal TG_CHOL_Lo_1, TG_CHOL_Hi_1;
        public decimal TG_UA_Lo, TG_UA_Hi;
        public int TG_UA_Lo_2, TG_UA_Hi_2;
        public decimal TG_Lac_Lo, TG_Lac_Hi;
        public decimal TG_TG_Lo, TG_TG_Hi, TG_TG_Lo_1, TG_TG_Hi_1;
        /// <summary>
        /// Hb has four bound pairs: the plain and _1 sets, each with a second pair ending in _F.
        /// </summary>
        public decimal TG_Hb_Lo, TG_Hb_Hi, TG_Hb_Lo_F, TG_Hb_Hi_F;
        public decimal TG_Hb_Lo_1, TG_Hb_Hi_1, TG_Hb_Lo_1_F, TG_Hb_Hi_1_F;

        public int TG_SBP_Hi, TG_SBP_Lo, TG_DBP_Hi, TG_DBP_Lo, TG_HR_Hi, TG_HR_Lo;
        public decimal TG_SBP_Hi_1, TG_SBP_Lo_1, TG_DBP_Hi_1, TG_DBP_Lo_1;
        public decimal TG_BW_Hi, TG_BW_Lo, TG_BW_Hi_1, TG_BW_Lo_1;
        public int TG_BMI_Hi, TG_BMI_Lo;
        public decimal TG_IRT_GEN_Hi, TG_IRT_GEN_Lo, TG_IRT_Ear_Hi, TG_IRT_Ear_Lo, TG_IRT_Child_Hi, TG_IRT_Child_Lo;
        public decimal TG_IRT_GEN_Hi_1, TG_IRT_GEN_Lo_1, TG_IRT_Ear_Hi_1, TG_IRT_Ear_Lo_1, TG_IRT_Child_Hi_1, TG_IRT_Child_Lo_1;
        public int TG_O2_Lo;

        public float B_MaxDose, B_DIA, B_ISF, B_ICR;
        public int B_BGTarget;
    }

    /// <summary> One row of MRecords </summary>
    public class stMRecords
    {
        public int RecNo;
        public int UserNo;
        public string mDate;
        public string mTime;
        public DateTime datetime;
        public eMeterType MeterType;
        public int iPara1Type;
        public string Para1Value;
        public int iPara2Type;
        public string Para2Value;
        public int iPara3Type;
        public string Para3Value;
        public string MeterTag;
        public string PCTag;
        public string OmitTag;
        public string InsulinAmount;
        public string DataFrom;
        public string ValueRange;
        public eLastImport LastImport;
        public string Notes;
        public string SN;
        public string IsUpload;
        public int MeterUserNo;
    }

    /// <summary> One row of MeterMapping </summary>
    public class stMeterMapping
    {
        public string meterSN;
        public int UserNo;
        public byte[] lastRawByte;
        public byte[] lastRawByte2;
        public byte[] lastRawByte3;
        public byte[] lastRawByte4;
        public byte[] lastRawByteLong;
        public string Users;
        public int oneRec;
        public Support_Status isSupportMPUnit;
        public Support_Status isSupportBPUnit;
        public Support_Status isSupportDTExpression;
        public Support_Status isSupportTargetRange;
        public string sDate;
        public string sTime;
    }

    /// <summary> One row of UserConnect </summary>
    public class stUserConnect
    {
        public int UserNo;
        public ConWay_Status ConWay;
        public string ConNote;
    }

    /// <summary> One row of UserQuery: what the logbook and statistics show </summary>
    public class UserQueryClass
    {
        public int UserNo;
        public bool ShowBG, ShowKET, ShowCHOL, ShowTG, ShowUA, ShowLAC, ShowHb, ShowA1C;
        public bool ShowCarbs, ShowExercise, ShowMedication, ShowInjection;
        public bool ShowTagGen, ShowTagAC, ShowTagPC, ShowTagFasting, ShowTagExercise, ShowTagBedTime, ShowTagCarbs, ShowTagInsulin;
        public bool ShowBP, ShowSPO2, ShowBW, ShowIrt;
        /// <summary>
        /// The FromDate getter casts this byte to DatePeriedEnum, so while FromDate is unset,
        /// changing DatePeriod changes the start date it returns.
        /// </summary>
        public byte DatePeriod;
        // dates never set (the default query a new user gets) stand for the DatePeriod's range up to today
        public DateTime FromDate { get { return _FromDate ?? General.Public_Function.getFromDate((NewMSChart.Define.DatePeriedEnum)DatePeriod); } set { _FromDate = value; } }
        /// <summary>
        /// Until set, each read returns DateTime.Today as of that read, so an unset query keeps
        /// ending on the current day; the setter takes a plain DateTime, so once set it cannot go
        /// back to unset through the property.
        /// </summary>
        public DateTime EndDate { get { return _EndDate ?? DateTime.Today; } set { _EndDate = value; } }
        /// <summary>
        /// Null here means the date was never assigned; a new instance starts with both null, which
        /// is what makes the getters fall back.
        /// </summary>
        DateTime? _FromDate, _EndDate;
    }
}
