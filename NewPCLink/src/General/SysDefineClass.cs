/*
 * Builds a fixed settings snapshot from the first row of a DataTable. The constructor first sets
 * defaults, then reads that row if there is one. Flag columns become true only when their text is
 * "1". Numeric columns are converted to ints, decimals, floats or enum codes. Target bands are
 * read, and a second copy of most bands is derived from them with fixed factors. Spec bands are
 * copied as stored. With a null or empty table, only the show-parameter defaults are applied and
 * the other structs stay zero. Values are exposed through get-only properties, so nothing changes
 * after construction.
 */
using System;

namespace NewPCLink.General
{
    class SysDefineClass
    {
        /// <summary>
        /// Starts at 0 and is replaced by the DefaultLangNo column when the table has a row.
        /// Convert.ToInt32 throws on DBNull or on non-numeric text, so a blank cell stops
        /// construction instead of falling back to 0.
        /// </summary>
        public int DefaultLangNo { get { return _defaultLangNo; } }
        /// <summary>
        /// Read from the IsSupportBolus column, not a column named after the property. Any text
        /// other than exactly "1" (including "0", "true" or an empty DBNull cell) gives false.
        /// </summary>
        public bool ActiveBolus { get { return _ActiveBolus; } }
        public bool IsShowRoom { get { return _IsShowRoom; } }
        /// <summary>
        /// This is the only flag whose default is true. When the table has a row, the IsShowSurface
        /// column replaces that default, and anything but "1" makes it false.
        /// </summary>
        public bool IsShowSurface { get { return _IsShowSurface; } }
        public bool ActiveManualImport { get { return _ActiveManualImport; } }
        /// <summary>
        /// Defaults to 1 when no row is available; otherwise it holds whatever integer the
        /// DBVersion column contains, with no range check.
        /// </summary>
        public int DBVersion { get { return _DBVersion; } }
        public bool IsOnlineUpdate { get { return _IsOnlineUpdate; } }
        public bool IsUploadCloud { get { return _IsUploadCloud; } }
        public bool S_ClearRecord { get { return _S_ClearRecord; } }
        public bool IsShowRefValue { get { return _IsShowRefValue; } }
        /// <summary>
        /// These four strings are copied verbatim from their columns. DBNull.ToString() returns an
        /// empty string, so a null cell yields the same empty value as the default.
        /// </summary>
        public string ConnectOrder { get { return _ConnectOrder; } }
        public string BLEPrefix { get { return _BLEPrefix; } }
        public string ParasOrder { get { return _ParasOrder; } }
        public string DailyOrder { get { return _DailyOrder; } }


        /// <summary>
        /// Defaults to 5 and is overwritten by the MaxUser column when a row exists. Nothing here
        /// checks that the value is positive.
        /// </summary>
        public int MaxUser { get { return _MaxUser; } }
        /// <summary>
        /// ShowParasStruct is a value type, so this getter hands out a copy. Callers cannot alter
        /// the stored flags through it.
        /// </summary>
        public ShowParasStruct ShowParas { get { return _ShowParas; } }
        /// <summary>
        /// Always non-null, because the object is created before the table is examined. The eight
        /// ShowTag flags are set true on every path at the end of the constructor.
        /// </summary>
        public UserQueryClass UserDefaultQuery { get { return _UserQuery; } }
        /// <summary>
        /// Returned by value. With a null or empty table every field keeps its zero default, so
        /// each unit enum holds the member whose underlying value is 0, if any.
        /// </summary>
        public UnitDV SysDefineUnit { get { return _Unit; } }
        /// <summary>
        /// Returned by value as a copy. With no row, every band, including the derived _1 and _2
        /// fields, stays 0.
        /// </summary>
        public TargetRangeDV SysDefineTargetRange { get { return _TargetRange; } }

        /// <summary>
        /// Returned by value as a copy. Its fields stay 0 unless the table had a row to read from.
        /// </summary>
        public SpecRangeDV SysDefineSpecRange { get { return _SpectRange; } }

        private int _defaultLangNo;
        private int _MaxUser;
        private bool _IsOnlineUpdate;
        private bool _IsUploadCloud;
        private bool _S_ClearRecord;
        private bool _IsShowRefValue;

        private bool _ActiveBolus;
        private bool _ActiveManualImport;

        private bool _IsShowRoom;
        private bool _IsShowSurface;
        private int _DBVersion;

        private UserQueryClass _UserQuery;


        private string _ConnectOrder;
        private string _BLEPrefix;
        private string _ParasOrder;
        private string _DailyOrder;
        /// <summary>
        /// One visibility flag per measurement or record kind. On the data path each flag comes
        /// from its own "IsShow…" or "Is…" column. On the fallback path createDefaultShowParas
        /// enables only IsSHowBG.
        /// </summary>
        public struct ShowParasStruct
        {
            /// <summary>
            /// Spelled IsSHowBG, with a capital H, unlike the other flags. Code that refers to it
            /// must use this exact spelling.
            /// </summary>
            public bool IsSHowBG;
            public bool IsShowKET;
            public bool IsShowCHOL;
            public bool IsShowTG;
            public bool IsShowUA;
            public bool IsShowLAC;

            public bool IsShowHDL;
            public bool IsShowLDL;
            public bool IsShowBP;
            public bool IsShowIRT;
            public bool IsCarbs;
            public bool IsExercise;
            public bool IsMedication;
            public bool IsInjection;
            public bool IsHbA1c;
            public bool IsShowHb;
            public bool IsShowBW;
            public bool IsShowSPO2;
        }

        private ShowParasStruct _ShowParas;

        /// <summary>
        /// Holds one unit code per measurement, each parsed from a numeric column and cast straight
        /// to an enum. A code with no matching enum member is stored as is, without error.
        /// </summary>
        public struct UnitDV
        {
            public NewMSChart.Define.UnitEnum S_BG_Unit;
            public NewMSChart.Define.UnitEnum S_KT_Unit;
            public NewMSChart.Define.UnitEnum S_Lac_Unit;
            public NewMSChart.Define.UnitEnum S_UA_Unit;
            public NewMSChart.Define.UnitEnum S_CHOL_Unit;
            public NewMSChart.Define.UnitEnum S_HCT_Unit;
            public NewMSChart.Define.UnitEnum S_TG_Unit;
            public NewMSChart.Define.UnitEnum S_HDL_Unit;
            public NewMSChart.Define.UnitEnum S_LDL_Unit;
            public NewMSChart.Define.UnitEnum S_Hb_Unit;
            public NewMSChart.Define.UnitEnum S_BP_Unit;
            public NewMSChart.Define.UnitEnum S_IRT_Unit;
            public NewMSChart.Define.UnitEnum S_WS_Unit;
            /// <summary>
            /// Height and weight use their own enum types rather than NewMSChart.Define.UnitEnum.
            /// They are parsed with Convert.ToInt32 followed by a byte cast instead of
            /// Convert.ToByte.
            /// </summary>
            public HeightUnitEnum S_Height_Unit;
            public WeightUnitEnum S_Weight_Unit;
        }


        private UnitDV _Unit;

        /// <summary>
        /// The base fields hold bands read from the table. Fields suffixed _1 or _2 are computed in
        /// the constructor from those values, or, for uric acid, from the raw cell, so they are
        /// only meaningful once the row has been read. The internal fields can be reached only from
        /// within this assembly.
        /// </summary>
        public struct TargetRangeDV
        {
            /// <summary>
            /// BG bands are stored as whole numbers. Each one is also the source for the matching
            /// _1 decimal field further down.
            /// </summary>
            public int TG_BGGen_Lo;
            public int TG_BGGen_Hi;
            public int TG_BGAC_Lo;
            public int TG_BGAC_Hi;
            public int TG_BGPC_Lo;
            public int TG_BGPC_Hi;
            public int TG_BGExercise_Lo;
            public int TG_BGExercise_Hi;
            public int TG_BGFasting_Lo;
            public int TG_BGFasting_Hi;
            public int TG_BGBedTime_Lo;
            public int TG_BGBedTime_Hi;
            /// <summary>
            /// Ketone, uric acid, lactate and Hb bounds are stored after passing through
            /// UnitConversion.MP_MeterValueToOthers, not as the raw cell values.
            /// </summary>
            public decimal TG_KT_Lo;
            public decimal TG_KT_Hi;
            public int TG_CHOL_Lo;
            public int TG_CHOL_Hi;
            public decimal TG_UA_Lo;
            public decimal TG_UA_Hi;
            public decimal TG_Lac_Lo;
            public decimal TG_Lac_Hi;
            public decimal TG_TG_Lo;
            public decimal TG_TG_Hi;
            public decimal TG_Hb_Lo;
            public decimal TG_Hb_Hi;
            /// <summary>
            /// The _F pair is read from the TG_Hb_Lo_F and TG_Hb_Hi_F columns and goes through the
            /// same conversion as the plain Hb pair.
            /// </summary>
            public decimal TG_Hb_Lo_F;
            public decimal TG_Hb_Hi_F;
            /// <summary>
            /// The column names differ from these field names: TG_SYS_* fills SBP, TG_DIA_* fills
            /// DBP, and TG_PR_* fills HR.
            /// </summary>
            internal int TG_SBP_Hi;
            internal int TG_SBP_Lo;
            internal int TG_DBP_Hi;
            internal int TG_DBP_Lo;
            internal int TG_HR_Hi;
            internal int TG_HR_Lo;
            internal decimal TG_BW_Hi;
            internal decimal TG_BW_Lo;
            internal int TG_BMI_Hi;
            internal int TG_BMI_Lo;
            /// <summary>
            /// GEN is read from TG_IRT_Hi and TG_IRT_Lo, and Child from TG_IRT_Children_Hi and
            /// TG_IRT_Children_Lo.
            /// </summary>
            internal decimal TG_IRT_GEN_Hi;
            internal decimal TG_IRT_GEN_Lo;
            internal decimal TG_IRT_Ear_Hi;
            internal decimal TG_IRT_Ear_Lo;
            internal decimal TG_IRT_Child_Hi;
            internal decimal TG_IRT_Child_Lo;
            /// <summary>
            /// Only a lower bound exists for this measurement; no matching high field is declared
            /// or read.
            /// </summary>
            internal int TG_O2_Lo;

            
            /// <summary>
            /// Each BG _1 field is its int counterpart divided by 18 and rounded to one decimal.
            /// For example, 70 becomes 3.9.
            /// </summary>
            public decimal TG_BGGen_Lo_1;
            public decimal TG_BGGen_Hi_1;
            public decimal TG_BGAC_Lo_1;
            public decimal TG_BGAC_Hi_1;
            public decimal TG_BGPC_Lo_1;
            public decimal TG_BGPC_Hi_1;
            public decimal TG_BGExercise_Lo_1;
            public decimal TG_BGExercise_Hi_1;
            public decimal TG_BGFasting_Lo_1;
            public decimal TG_BGFasting_Hi_1;
            public decimal TG_BGBedTime_Lo_1;
            public decimal TG_BGBedTime_Hi_1;

            public decimal TG_CHOL_Lo_1;
            public decimal TG_CHOL_Hi_1;
            /// <summary>
            /// An int, unlike the other derived fields. It is computed from the raw TG_UA_* cell
            /// rather than from the converted TG_UA_Lo and TG_UA_Hi values.
            /// </summary>
            public int TG_UA_Lo_2;
            public int TG_UA_Hi_2;
            public decimal TG_TG_Lo_1;
            public decimal TG_TG_Hi_1;
            public decimal TG_Hb_Lo_1;
            public decimal TG_Hb_Hi_1;
            public decimal TG_Hb_Lo_1_F;
            public decimal TG_Hb_Hi_1_F;
            /// <summary>
            /// Blood-pressure and weight _1 values are scaled copies of the int or decimal bands
            /// above, each rounded to one decimal.
            /// </summary>
            internal decimal TG_SBP_Hi_1;
            internal decimal TG_SBP_Lo_1;
            internal decimal TG_DBP_Hi_1;
            internal decimal TG_DBP_Lo_1;
            internal decimal TG_BW_Hi_1;
            internal decimal TG_BW_Lo_1;
            /// <summary>
            /// IRT _1 values are computed as value × 9 / 5 + 320 with no rounding, so any fraction
            /// in the source carries through.
            /// </summary>
            internal decimal TG_IRT_GEN_Hi_1;
            internal decimal TG_IRT_GEN_Lo_1;
            internal decimal TG_IRT_Ear_Hi_1;
            internal decimal TG_IRT_Ear_Lo_1;
            internal decimal TG_IRT_Child_Hi_1;
            internal decimal TG_IRT_Child_Lo_1;
        }

        private TargetRangeDV _TargetRange;

        /// <summary>
        /// Spec bounds are copied as stored, with no conversion. Fields suffixed 0 and 2 are partly
        /// ints, while those suffixed 1 are floats, so each column must hold a value that fits its
        /// field's type.
        /// </summary>
        public struct SpecRangeDV
        {
            public int SpecGlucoseLow0;
            public int SpecGlucoseHigh0;
            public float SpecKetoneLow0;
            public float SpecKetoneHigh0;
            public int SpecCHOLLow0;
            public int SpecCHOLHigh0;
            public float SpecUALow0;
            public float SpecUAHigh0;
            public float SpecTGLow0;
            public float SpecTGHigh0;
            public float SpecGlucoseLow1;
            public float SpecGlucoseHigh1;
            public float SpecCHOLLow1;
            public float SpecCHOLHigh1;
            public int SpecUALow2;
            public int SpecUAHigh2;
            public float SpecTGLow1;
            public float SpecTGHigh1;
            public float SpecLACLow1;
            public float SpecLACHigh1;
            public float SpecKetoneLow1;
            public float SpecKetoneHigh1;
            public float SpecHbLow0;
            public float SpecHbHigh0;
            public float SpecHbLow1;
            public float SpecHbHigh1;
        }

        private SpecRangeDV _SpectRange;

        /// <summary>
        /// A null table or one with zero rows is not an error: the defaults stay in place. With a
        /// row present, any missing column makes the indexer throw ArgumentException, and any blank
        /// or malformed numeric cell makes Convert throw. No partially built instance is returned
        /// in either case.
        /// </summary>
        public SysDefineClass(System.Data.DataTable mDT)
        {

            // These defaults apply on every path. The data path then overwrites each of them from
            // the row, so they last only when the table is null or empty.
            _defaultLangNo = 0;
            _MaxUser = 5;
            _IsOnlineUpdate = false;
            _IsUploadCloud = false;
            _S_ClearRecord = false;
            _IsShowRefValue = false; 

            _ActiveBolus = false;
            _ActiveManualImport = false;

            _IsShowRoom = false;
            _IsShowSurface = true;
            _DBVersion = 1;

            _ConnectOrder = string.Empty;
            _BLEPrefix = string.Empty; 
            _ParasOrder = string.Empty;
            _DailyOrder = string.Empty;
            // Created before the row is read so that both the data path and the fallback path can
            // set properties on it, and so the final ShowTag assignments never see a null.
            _UserQuery = new UserQueryClass();
            if (mDT != null)
            {
                // Only Rows[0] is read. Any further rows are ignored.
                if (mDT.Rows.Count > 0)
                {
                    _defaultLangNo = Convert.ToInt32(mDT.Rows[0]["DefaultLangNo"]);
                    _MaxUser = Convert.ToInt32(mDT.Rows[0]["MaxUser"]);
                    _DBVersion = Convert.ToInt32(mDT.Rows[0]["DBVersion"]);
                    // The comparison uses the cell's text, so a cell holding the number 1 converts
                    // to "1" and counts as true.
                    this._ActiveBolus = (mDT.Rows[0]["IsSupportBolus"].ToString() == "1" ? true : false);
                    this._ActiveManualImport = (mDT.Rows[0]["IsManualImport"].ToString() == "1" ? true : false);

                    // On this path _ShowParas starts as the struct's all-false default and is
                    // never passed through createDefaultShowParas. Every flag therefore comes from
                    // its column, including BG.
                    this._ShowParas.IsSHowBG = (mDT.Rows[0]["IsShowBG"].ToString() == "1") ? true : false;
                    this._ShowParas.IsShowKET = (mDT.Rows[0]["IsShowKT"].ToString() == "1") ? true : false;
                    this._ShowParas.IsShowCHOL = (mDT.Rows[0]["IsShowCHOL"].ToString() == "1") ? true : false;
                    this._ShowParas.IsShowTG = (mDT.Rows[0]["IsShowTG"].ToString() == "1") ? true : false;
                    this._ShowParas.IsShowUA = (mDT.Rows[0]["IsShowUA"].ToString() == "1") ? true : false;
                    this._ShowParas.IsShowLAC = (mDT.Rows[0]["IsShowLac"].ToString() == "1") ? true : false;
                    this._ShowParas.IsShowHb = (mDT.Rows[0]["IsShowHb"].ToString() == "1") ? true : false;
                    this._ShowParas.IsShowHDL = (mDT.Rows[0]["IsShowHDL"].ToString() == "1") ? true : false;
                    this._ShowParas.IsShowLDL = (mDT.Rows[0]["IsShowLDL"].ToString() == "1") ? true : false;
                    this._ShowParas.IsShowBP = (mDT.Rows[0]["IsShowBP"].ToString() == "1") ? true : false;
                    this._ShowParas.IsShowIRT = (mDT.Rows[0]["IsShowIRT"].ToString() == "1") ? true : false;
                    this._ShowParas.IsCarbs = (mDT.Rows[0]["IsCarbs"].ToString() == "1") ? true : false;
                    this._ShowParas.IsExercise = (mDT.Rows[0]["IsExercise"].ToString() == "1") ? true : false;
                    this._ShowParas.IsMedication = (mDT.Rows[0]["IsMedication"].ToString() == "1") ? true : false;
                    this._ShowParas.IsInjection = (mDT.Rows[0]["IsInjection"].ToString() == "1") ? true : false;
                    this._ShowParas.IsHbA1c = (mDT.Rows[0]["IsHbA1c"].ToString() == "1") ? true : false;

                    this._ShowParas.IsShowBW = (mDT.Rows[0]["IsShowBW"].ToString() == "1") ? true : false;
                    this._ShowParas.IsShowSPO2 = (mDT.Rows[0]["IsShowSPO2"].ToString() == "1") ? true : false;
                 
                    this._IsShowRoom = (mDT.Rows[0]["IsShowRoom"].ToString() == "1") ? true : false;
                    this._IsShowSurface = (mDT.Rows[0]["IsShowSurface"].ToString() == "1") ? true : false;
                    this._IsOnlineUpdate = (mDT.Rows[0]["IsOnlineUpdate"].ToString() == "1") ? true : false;
                    this._IsUploadCloud = (mDT.Rows[0]["IsUploadCloud"].ToString() == "1") ? true : false;
                    this._S_ClearRecord = (mDT.Rows[0]["S_ClearRecord"].ToString() == "1") ? true : false;
                    this._IsShowRefValue = (mDT.Rows[0]["IsShowRefValue"].ToString() == "1") ? true : false;
                    
                    // Read after the flags, with no parsing. They keep whatever ordering or prefix
                    // text the table stores.
                    this._ConnectOrder = mDT.Rows[0]["ConnectOrder"].ToString();
                    this._BLEPrefix = mDT.Rows[0]["BLEPrefix"].ToString();
                    this._ParasOrder = mDT.Rows[0]["ParasOrder"].ToString();
                    this._DailyOrder = mDT.Rows[0]["DailyOrder"].ToString();

                    #region  ShowUser Query 
                    // The query defaults come from the QD_ columns, using the same "1" test as the
                    // other flags.
                    this._UserQuery.ShowBG = (mDT.Rows[0]["QD_ShowBG"].ToString() == "1") ? true : false;
                    this._UserQuery.ShowKET = (mDT.Rows[0]["QD_ShowKT"].ToString() == "1") ? true : false;
                    this._UserQuery.ShowCHOL = (mDT.Rows[0]["QD_ShowCHOL"].ToString() == "1") ? true : false;
                    this._UserQuery.ShowTG = (mDT.Rows[0]["QD_ShowTG"].ToString() == "1") ? true : false;
                    this._UserQuery.ShowUA = (mDT.Rows[0]["QD_ShowUA"].ToString() == "1") ? true : false;
                    this._UserQuery.ShowLAC = (mDT.Rows[0]["QD_ShowLAC"].ToString() == "1") ? true : false;
                    this._UserQuery.ShowHb = (mDT.Rows[0]["QD_ShowHb"].ToString() == "1") ? true : false;
                    this._UserQuery.ShowA1C = (mDT.Rows[0]["QD_ShowA1C"].ToString() == "1") ? true : false;
                    this._UserQuery.ShowCarbs = (mDT.Rows[0]["QD_ShowCarbs"].ToString() == "1") ? true : false;
                    this._UserQuery.ShowExercise = (mDT.Rows[0]["QD_ShowExercise"].ToString() == "1") ? true : false;
                    this._UserQuery.ShowMedication = (mDT.Rows[0]["QD_ShowMedication"].ToString() == "1") ? true : false;
                    this._UserQuery.ShowInjection = (mDT.Rows[0]["QD_ShowInjection"].ToString() == "1") ? true : false;
                    // Convert.ToByte throws OverflowException for values above 255 or below 0, and
                    // throws on DBNull.
                    this._UserQuery.DatePeriod = Convert.ToByte(mDT.Rows[0]["QD_DatePeriod"]);

                    #endregion
                    #region 設定單位
                    
                    // Each cell is turned into text and parsed by Convert.ToByte(string), which
                    // throws on empty or non-numeric text. A numeric code outside 0–255 also fails
                    // here.
                    this._Unit.S_BG_Unit = (NewMSChart.Define.UnitEnum)Convert.ToByte(mDT.Rows[0]["S_BG_Unit"].ToString());
                    this._Unit.S_KT_Unit =(NewMSChart.Define.UnitEnum)Convert.ToByte(mDT.Rows[0]["S_KT_Unit"].ToString());
                    this._Unit.S_Lac_Unit = (NewMSChart.Define.UnitEnum)Convert.ToByte(mDT.Rows[0]["S_Lac_Unit"].ToString());
                    this._Unit.S_UA_Unit = (NewMSChart.Define.UnitEnum)Convert.ToByte(mDT.Rows[0]["S_UA_Unit"].ToString());
                    this._Unit.S_CHOL_Unit = (NewMSChart.Define.UnitEnum)Convert.ToByte(mDT.Rows[0]["S_CHOL_Unit"].ToString());
                    this._Unit.S_HCT_Unit = (NewMSChart.Define.UnitEnum)Convert.ToByte(mDT.Rows[0]["S_HCT_Unit"].ToString());
                    this._Unit.S_TG_Unit = (NewMSChart.Define.UnitEnum)Convert.ToByte(mDT.Rows[0]["S_TG_Unit"].ToString());
                    this._Unit.S_Hb_Unit = (NewMSChart.Define.UnitEnum)Convert.ToByte(mDT.Rows[0]["S_Hb_Unit"].ToString());
                    this._Unit.S_HDL_Unit = (NewMSChart.Define.UnitEnum)Convert.ToByte(mDT.Rows[0]["S_HDL_Unit"].ToString());
                    this._Unit.S_LDL_Unit = (NewMSChart.Define.UnitEnum)Convert.ToByte(mDT.Rows[0]["S_LDL_Unit"].ToString());
                    // The value is parsed as an int and then narrowed to a byte. In C#'s default
                    // unchecked context, a value above 255 wraps instead of throwing (256 becomes
                    // 0), which differs from the Convert.ToByte calls above.
                    this._Unit.S_Height_Unit = (HeightUnitEnum)(byte)Convert.ToInt32(mDT.Rows[0]["S_Height_Unit"].ToString());
                    this._Unit.S_Weight_Unit = (WeightUnitEnum)(byte)Convert.ToInt32(mDT.Rows[0]["S_Weight_Unit"].ToString());
                    this._Unit.S_BP_Unit = (NewMSChart.Define.UnitEnum)Convert.ToByte(mDT.Rows[0]["S_BP_Unit"].ToString());
                    // The cell is not parsed. Text of exactly "9" gives code 9, and anything else,
                    // including blank, gives 10.
                    this._Unit.S_IRT_Unit = (NewMSChart.Define.UnitEnum)Convert.ToByte(mDT.Rows[0]["S_IRT_Unit"].ToString()=="9"? 9:10);
                    // The comparison ignores case, so "b" and "B" both give code 11. Any other
                    // text gives 12.
                    this._Unit.S_WS_Unit = (NewMSChart.Define.UnitEnum)Convert.ToByte(mDT.Rows[0]["S_WS_Unit"].ToString().ToUpper()=="B"? 11:12);
                    #endregion

                    #region Target Band
                    // The BG bands must be read before the _1 block below. That block divides
                    // these fields, and moving it earlier would make every BG _1 value 0.
                    this._TargetRange.TG_BGGen_Lo =Convert.ToInt32( mDT.Rows[0]["TG_BGGen_Lo"]);
                    this._TargetRange.TG_BGGen_Hi = Convert.ToInt32(mDT.Rows[0]["TG_BGGen_Hi"]);
                    this._TargetRange.TG_BGAC_Lo = Convert.ToInt32(mDT.Rows[0]["TG_BGAC_Lo"]);
                    this._TargetRange.TG_BGAC_Hi = Convert.ToInt32(mDT.Rows[0]["TG_BGAC_Hi"]);
                    this._TargetRange.TG_BGPC_Lo = Convert.ToInt32(mDT.Rows[0]["TG_BGPC_Lo"]);
                    this._TargetRange.TG_BGPC_Hi = Convert.ToInt32(mDT.Rows[0]["TG_BGPC_Hi"]);
                    this._TargetRange.TG_BGExercise_Lo = Convert.ToInt32(mDT.Rows[0]["TG_BGExercise_Lo"]);
                    this._TargetRange.TG_BGExercise_Hi = Convert.ToInt32(mDT.Rows[0]["TG_BGExercise_Hi"]);
                    this._TargetRange.TG_BGFasting_Lo = Convert.ToInt32(mDT.Rows[0]["TG_BGFasting_Lo"]);
                    this._TargetRange.TG_BGFasting_Hi = Convert.ToInt32(mDT.Rows[0]["TG_BGFasting_Hi"]);
                    this._TargetRange.TG_BGBedTime_Lo = Convert.ToInt32(mDT.Rows[0]["TG_BGBedTime_Lo"]);
                    this._TargetRange.TG_BGBedTime_Hi = Convert.ToInt32(mDT.Rows[0]["TG_BGBedTime_Hi"]);

                    // A shared scratch variable for the out parameter of each
                    // MP_MeterValueToOthers call. Its result is converted to decimal immediately
                    // after each call.
                    float targetvalue = 0;
                    // The cell is converted to text and then to float, so a blank or non-numeric
                    // cell throws FormatException before the conversion routine runs.
                    NewMSChart.General.UnitConversion.MP_MeterValueToOthers(NewMSChart.DataDefine.MPParaTypeEnum.Ketone, NewMSChart.Define.UnitEnum.mmol, Convert.ToSingle(mDT.Rows[0]["TG_KT_Lo"].ToString()), out targetvalue);
                    this._TargetRange.TG_KT_Lo = Convert.ToDecimal(targetvalue);

                    NewMSChart.General.UnitConversion.MP_MeterValueToOthers(NewMSChart.DataDefine.MPParaTypeEnum.Ketone, NewMSChart.Define.UnitEnum.mmol, Convert.ToSingle(mDT.Rows[0]["TG_KT_Hi"].ToString()), out targetvalue);
                    this._TargetRange.TG_KT_Hi = Convert.ToDecimal(targetvalue);
                    targetvalue = 0;
                    this._TargetRange.TG_CHOL_Lo = Convert.ToInt32(mDT.Rows[0]["TG_CHOL_Lo"]);
                    this._TargetRange.TG_CHOL_Hi = Convert.ToInt32(mDT.Rows[0]["TG_CHOL_Hi"]);
                    // Uric acid goes through decimal to float, unlike the ketone lines, which
                    // parse the cell's text. The mgdL unit argument here differs from the mmol
                    // used for ketone and lactate.
                    NewMSChart.General.UnitConversion.MP_MeterValueToOthers(NewMSChart.DataDefine.MPParaTypeEnum.UA, NewMSChart.Define.UnitEnum.mgdL, ((float)Convert.ToDecimal(mDT.Rows[0]["TG_UA_Lo"])), out targetvalue);
                    this._TargetRange.TG_UA_Lo = Convert.ToDecimal(targetvalue);
                    NewMSChart.General.UnitConversion.MP_MeterValueToOthers(NewMSChart.DataDefine.MPParaTypeEnum.UA, NewMSChart.Define.UnitEnum.mgdL, ((float)Convert.ToDecimal(mDT.Rows[0]["TG_UA_Hi"])), out targetvalue);
                    this._TargetRange.TG_UA_Hi = Convert.ToDecimal(targetvalue);

                    NewMSChart.General.UnitConversion.MP_MeterValueToOthers(NewMSChart.DataDefine.MPParaTypeEnum.Lactate, NewMSChart.Define.UnitEnum.mmol, Convert.ToSingle(mDT.Rows[0]["TG_Lac_Lo"].ToString()), out targetvalue);
                    this._TargetRange.TG_Lac_Lo = Convert.ToDecimal(targetvalue);

                    NewMSChart.General.UnitConversion.MP_MeterValueToOthers(NewMSChart.DataDefine.MPParaTypeEnum.Lactate, NewMSChart.Define.UnitEnum.mmol, Convert.ToSingle(mDT.Rows[0]["TG_Lac_Hi"].ToString()), out targetvalue);
                    this._TargetRange.TG_Lac_Hi = Convert.ToDecimal(targetvalue);

                    // Triglyceride bands skip the conversion routine and are stored as raw
                    // decimals. They later feed TG_TG_Lo_1 and TG_TG_Hi_1.
                    this._TargetRange.TG_TG_Lo = Convert.ToDecimal(mDT.Rows[0]["TG_TG_Lo"]);
                    this._TargetRange.TG_TG_Hi = Convert.ToDecimal(mDT.Rows[0]["TG_TG_Hi"]);

                    // All four Hb bounds pass through the same conversion with the gdL unit. The
                    // converted values, not the raw cells, feed the Hb _1 fields below.
                    NewMSChart.General.UnitConversion.MP_MeterValueToOthers(NewMSChart.DataDefine.MPParaTypeEnum.Hb, NewMSChart.Define.UnitEnum.gdL, Convert.ToSingle(mDT.Rows[0]["TG_Hb_Lo"].ToString()), out targetvalue);
                    this._TargetRange.TG_Hb_Lo = Convert.ToDecimal(targetvalue);

                    NewMSChart.General.UnitConversion.MP_MeterValueToOthers(NewMSChart.DataDefine.MPParaTypeEnum.Hb, NewMSChart.Define.UnitEnum.gdL, Convert.ToSingle(mDT.Rows[0]["TG_Hb_Hi"].ToString()), out targetvalue);
                    this._TargetRange.TG_Hb_Hi = Convert.ToDecimal(targetvalue);

                    NewMSChart.General.UnitConversion.MP_MeterValueToOthers(NewMSChart.DataDefine.MPParaTypeEnum.Hb, NewMSChart.Define.UnitEnum.gdL, Convert.ToSingle(mDT.Rows[0]["TG_Hb_Lo_F"].ToString()), out targetvalue);
                    this._TargetRange.TG_Hb_Lo_F = Convert.ToDecimal(targetvalue);

                    NewMSChart.General.UnitConversion.MP_MeterValueToOthers(NewMSChart.DataDefine.MPParaTypeEnum.Hb, NewMSChart.Define.UnitEnum.gdL, Convert.ToSingle(mDT.Rows[0]["TG_Hb_Hi_F"].ToString()), out targetvalue);
                    this._TargetRange.TG_Hb_Hi_F = Convert.ToDecimal(targetvalue);


                    //BG
                    this._TargetRange.TG_BGGen_Lo_1 = Math.Round(((decimal)this._TargetRange.TG_BGGen_Lo / 18), 1);
                    // Example: 180 becomes 180 / 18 = 10.0, and 70 becomes 3.888…, rounded to 3.9.
                    // The division is done in decimal because the int is cast first, so no integer
                    // truncation occurs.
                    this._TargetRange.TG_BGGen_Hi_1 = Math.Round(((decimal)this._TargetRange.TG_BGGen_Hi / 18), 1);
                    this._TargetRange.TG_BGAC_Lo_1 = Math.Round(((decimal)this._TargetRange.TG_BGAC_Lo / 18), 1);
                    this._TargetRange.TG_BGAC_Hi_1 = Math.Round(((decimal)this._TargetRange.TG_BGAC_Hi / 18), 1);
                    this._TargetRange.TG_BGPC_Lo_1 = Math.Round(((decimal)this._TargetRange.TG_BGPC_Lo / 18), 1);
                    this._TargetRange.TG_BGPC_Hi_1 = Math.Round(((decimal)this._TargetRange.TG_BGPC_Hi / 18), 1);
                    this._TargetRange.TG_BGExercise_Lo_1 = Math.Round(((decimal)this._TargetRange.TG_BGExercise_Lo / 18), 1);
                    this._TargetRange.TG_BGExercise_Hi_1 = Math.Round(((decimal)this._TargetRange.TG_BGExercise_Hi / 18), 1);
                    this._TargetRange.TG_BGFasting_Lo_1 = Math.Round(((decimal)this._TargetRange.TG_BGFasting_Lo / 18), 1);
                    this._TargetRange.TG_BGFasting_Hi_1 = Math.Round(((decimal)this._TargetRange.TG_BGFasting_Hi / 18), 1);
                    this._TargetRange.TG_BGBedTime_Lo_1 = Math.Round(((decimal)this._TargetRange.TG_BGBedTime_Lo / 18), 1);
                    this._TargetRange.TG_BGBedTime_Hi_1 = Math.Round(((decimal)this._TargetRange.TG_BGBedTime_Hi / 18), 1);
                    //Cholesterol
                    this._TargetRange.TG_CHOL_Lo_1 = Math.Round((decimal)this._TargetRange.TG_CHOL_Lo / (decimal)38.665, 1);
                    // Example: 200 / 38.665 = 5.1726…, rounded to 5.2. Math.Round on a decimal
                    // rounds an exact half to the even digit.
                    this._TargetRange.TG_CHOL_Hi_1 = Math.Round((decimal)this._TargetRange.TG_CHOL_Hi / (decimal)38.665, 1);
                    //Uric acid
                    this._TargetRange.TG_UA_Lo_2 = (int)Math.Round(Convert.ToDecimal(mDT.Rows[0]["TG_UA_Lo"]) * (decimal)59.48 / (decimal)10, 0);
                    // Example: a raw cell of 3.5 gives 3.5 × 59.48 = 208.18, then 208.18 / 10 =
                    // 20.818, rounded to 0 decimals, which is 21. The result is then cast to int.
                    this._TargetRange.TG_UA_Hi_2 = (int)Math.Round(Convert.ToDecimal(mDT.Rows[0]["TG_UA_Hi"]) * (decimal)59.48 / (decimal)10, 0);

                    //TG
                    this._TargetRange.TG_TG_Lo_1 = Math.Round((decimal)this._TargetRange.TG_TG_Lo / (decimal)88.574, 2);
                    // Uses the raw triglyceride decimal read above and keeps two decimals. For
                    // example, 150 / 88.574 = 1.6935…, rounded to 1.69.
                    this._TargetRange.TG_TG_Hi_1 = Math.Round((decimal)this._TargetRange.TG_TG_Hi / (decimal)88.574, 2);
                    //Hb
                    this._TargetRange.TG_Hb_Lo_1 = Math.Round((decimal)this._TargetRange.TG_Hb_Lo / 10 * (decimal)0.6206, 2);
                    // Starts from the converted Hb value. For example, 120 / 10 = 12, and 12 ×
                    // 0.6206 = 7.4472, rounded to 7.45. The _F pair is derived the same way from
                    // the _F fields.
                    this._TargetRange.TG_Hb_Hi_1 = Math.Round((decimal)this._TargetRange.TG_Hb_Hi / 10 * (decimal)0.6206, 2);
                    this._TargetRange.TG_Hb_Lo_1_F = Math.Round((decimal)this._TargetRange.TG_Hb_Lo_F / 10 * (decimal)0.6206, 2);
                    this._TargetRange.TG_Hb_Hi_1_F = Math.Round((decimal)this._TargetRange.TG_Hb_Hi_F / 10 * (decimal)0.6206, 2);


                    // These reads come after the _1 lines for the other measurements but before
                    // their own derived lines at the end of this region. The derived
                    // blood-pressure, weight and IRT values depend on these fields being set
                    // first.
                    this._TargetRange.TG_SBP_Hi = Convert.ToInt32(mDT.Rows[0]["TG_SYS_Hi"]);
                    this._TargetRange.TG_SBP_Lo = Convert.ToInt32(mDT.Rows[0]["TG_SYS_Lo"]);
                    this._TargetRange.TG_DBP_Hi = Convert.ToInt32(mDT.Rows[0]["TG_DIA_Hi"]);
                    this._TargetRange.TG_DBP_Lo = Convert.ToInt32(mDT.Rows[0]["TG_DIA_Lo"]);
                    this._TargetRange.TG_HR_Hi = Convert.ToInt32(mDT.Rows[0]["TG_PR_Hi"]);
                    this._TargetRange.TG_HR_Lo = Convert.ToInt32(mDT.Rows[0]["TG_PR_Lo"]);
                    // Weight and IRT bands are read as decimals, so fractional cells survive. The
                    // pulse and BMI bands are ints, so a cell holding a fraction is rounded by
                    // Convert.ToInt32.
                    this._TargetRange.TG_BW_Hi = Convert.ToDecimal(mDT.Rows[0]["TG_BW_Hi"]);
                    this._TargetRange.TG_BW_Lo = Convert.ToDecimal(mDT.Rows[0]["TG_BW_Lo"]);
                    this._TargetRange.TG_BMI_Hi = Convert.ToInt32(mDT.Rows[0]["TG_BMI_Hi"]);
                    this._TargetRange.TG_BMI_Lo = Convert.ToInt32(mDT.Rows[0]["TG_BMI_Lo"]);
                    this._TargetRange.TG_IRT_GEN_Hi = Convert.ToDecimal(mDT.Rows[0]["TG_IRT_Hi"]);
                    this._TargetRange.TG_IRT_GEN_Lo = Convert.ToDecimal(mDT.Rows[0]["TG_IRT_Lo"]);

                    this._TargetRange.TG_IRT_Ear_Hi = Convert.ToDecimal(mDT.Rows[0]["TG_IRT_Ear_Hi"]);
                    this._TargetRange.TG_IRT_Ear_Lo = Convert.ToDecimal(mDT.Rows[0]["TG_IRT_Ear_Lo"]);
                    this._TargetRange.TG_IRT_Child_Hi = Convert.ToDecimal(mDT.Rows[0]["TG_IRT_Children_Hi"]);
                    this._TargetRange.TG_IRT_Child_Lo = Convert.ToDecimal(mDT.Rows[0]["TG_IRT_Children_Lo"]);

                    // Read with Convert.ToInt32, so the column must hold a whole number or a value
                    // that rounds to one.
                    this._TargetRange.TG_O2_Lo = Convert.ToInt32(mDT.Rows[0]["TG_O2_Lo"]);


                    // Example: 120 × 133.32239 = 15998.6868, and dividing by 1000 gives 15.9987,
                    // rounded to 16.0. A value of 80 gives 10.665…, rounded to 10.7.
                    this._TargetRange.TG_SBP_Hi_1 = Math.Round((decimal)this._TargetRange.TG_SBP_Hi * (decimal)133.32239 / 1000, 1);
                    this._TargetRange.TG_SBP_Lo_1 = Math.Round((decimal)this._TargetRange.TG_SBP_Lo * (decimal)133.32239 / 1000, 1);
                    this._TargetRange.TG_DBP_Hi_1 = Math.Round((decimal)this._TargetRange.TG_DBP_Hi * (decimal)133.32239 / 1000, 1);
                    this._TargetRange.TG_DBP_Lo_1 = Math.Round((decimal)this._TargetRange.TG_DBP_Lo * (decimal)133.32239 / 1000, 1);
                    // Example: 70 × 2.20462 = 154.3234, rounded to 154.3.
                    this._TargetRange.TG_BW_Hi_1 = Math.Round((decimal)this._TargetRange.TG_BW_Hi * (decimal)2.20462, 1);
                    this._TargetRange.TG_BW_Lo_1 = Math.Round((decimal)this._TargetRange.TG_BW_Lo * (decimal)2.20462, 1);
                    // Example: 370 × 9 / 5 = 666, and 666 + 320 = 986. The Ear and Child pairs
                    // below use the same formula, and none of them is rounded.
                    this._TargetRange.TG_IRT_GEN_Hi_1 = ((decimal)this._TargetRange.TG_IRT_GEN_Hi * 9 / 5) + (decimal)320;
                    this._TargetRange.TG_IRT_GEN_Lo_1 = ((decimal)this._TargetRange.TG_IRT_GEN_Lo * 9 / 5) + (decimal)320;

                    this._TargetRange.TG_IRT_Ear_Hi_1 = ((decimal)this._TargetRange.TG_IRT_Ear_Hi * 9 / 5) + (decimal)320;
                    this._TargetRange.TG_IRT_Ear_Lo_1 = ((decimal)this._TargetRange.TG_IRT_Ear_Lo * 9 / 5) + (decimal)320;
                    this._TargetRange.TG_IRT_Child_Hi_1 = ((decimal)this._TargetRange.TG_IRT_Child_Hi * 9 / 5) + (decimal)320;
                    this._TargetRange.TG_IRT_Child_Lo_1 = ((decimal)this._TargetRange.TG_IRT_Child_Lo * 9 / 5) + (decimal)320;
                    #endregion
            
                    #region SpecRange
                    // Spec bounds are copied after the target bands. They do not depend on any
                    // earlier assignment, so this region can be moved within the data path without
                    // changing results.
                    this._SpectRange.SpecGlucoseLow0 = Convert.ToInt32(mDT.Rows[0]["SpecGlucoseLow0"]);
                    this._SpectRange.SpecGlucoseHigh0 = Convert.ToInt32(mDT.Rows[0]["SpecGlucoseHigh0"]);
                    this._SpectRange.SpecKetoneLow0 = Convert.ToSingle(mDT.Rows[0]["SpecKetoneLow0"]);
                    this._SpectRange.SpecKetoneHigh0 = Convert.ToSingle(mDT.Rows[0]["SpecKetoneHigh0"]);
                    this._SpectRange.SpecCHOLLow0 = Convert.ToInt32(mDT.Rows[0]["SpecCHOLLow0"]);
                    this._SpectRange.SpecCHOLHigh0 = Convert.ToInt32(mDT.Rows[0]["SpecCHOLHigh0"]);
                    this._SpectRange.SpecUALow0 = Convert.ToSingle(mDT.Rows[0]["SpecUALow0"]);
                    this._SpectRange.SpecUAHigh0 = Convert.ToSingle(mDT.Rows[0]["SpecUAHigh0"]);
                    this._SpectRange.SpecTGLow0 = Convert.ToSingle(mDT.Rows[0]["SpecTGLow0"]);
                    this._SpectRange.SpecTGHigh0 = Convert.ToSingle(mDT.Rows[0]["SpecTGHigh0"]);

                    this._SpectRange.SpecHbLow0 = Convert.ToSingle(mDT.Rows[0]["SpecHbLow0"]);
                    this._SpectRange.SpecHbHigh0 = Convert.ToSingle(mDT.Rows[0]["SpecHbHigh0"]); 
                    // Convert.ToSingle on a decimal or numeric cell may lose precision beyond
                    // float range. Each low/high pair is stored independently, with no check that
                    // low ≤ high.
                    this._SpectRange.SpecGlucoseLow1 = Convert.ToSingle(mDT.Rows[0]["SpecGlucoseLow1"]);
                    this._SpectRange.SpecGlucoseHigh1 = Convert.ToSingle(mDT.Rows[0]["SpecGlucoseHigh1"]);
                    this._SpectRange.SpecCHOLLow1 = Convert.ToSingle(mDT.Rows[0]["SpecCHOLLow1"]);
                    this._SpectRange.SpecCHOLHigh1 = Convert.ToSingle(mDT.Rows[0]["SpecCHOLHigh1"]);
                    // The uric acid spec with suffix 2 is an int. A column holding a fraction is
                    // rounded by Convert.ToInt32.
                    this._SpectRange.SpecUALow2 = Convert.ToInt32(mDT.Rows[0]["SpecUALow2"]);
                    this._SpectRange.SpecUAHigh2 = Convert.ToInt32(mDT.Rows[0]["SpecUAHigh2"]);
                    this._SpectRange.SpecTGLow1 = Convert.ToSingle(mDT.Rows[0]["SpecTGLow1"]);
                    this._SpectRange.SpecTGHigh1 = Convert.ToSingle(mDT.Rows[0]["SpecTGHigh1"]);
                    this._SpectRange.SpecLACLow1 = Convert.ToSingle(mDT.Rows[0]["SpecLACLow1"]);
                    this._SpectRange.SpecLACHigh1 = Convert.ToSingle(mDT.Rows[0]["SpecLACHigh1"]);
                    this._SpectRange.SpecKetoneLow1 = Convert.ToSingle(mDT.Rows[0]["SpecKetoneLow1"]);
                    this._SpectRange.SpecKetoneHigh1 = Convert.ToSingle(mDT.Rows[0]["SpecKetoneHigh1"]);  
                    this._SpectRange.SpecHbLow1 = Convert.ToSingle(mDT.Rows[0]["SpecHbLow1"]);
                    this._SpectRange.SpecHbHigh1 = Convert.ToSingle(mDT.Rows[0]["SpecHbHigh1"]);   

                    #endregion
                }
                else 
                {
                    // An empty table reaches here. Only the show flags are reset, so the unit,
                    // target and spec structs stay zero.
                    createDefaultShowParas();

                }
            }
            else
            {
                // A null table takes the same fallback as an empty one, leaving every other
                // setting at the defaults set above.
                createDefaultShowParas();
            }

            // These assignments run after both branches, so every ShowTag flag ends up true
            // regardless of the table's content. No column is read for them.
            this._UserQuery.ShowTagGen = true;
            this._UserQuery.ShowTagAC = true;
            this._UserQuery.ShowTagPC = true;
            this._UserQuery.ShowTagFasting = true;
            this._UserQuery.ShowTagBedTime = true;
            this._UserQuery.ShowTagExercise = true;
            this._UserQuery.ShowTagCarbs = true;
            this._UserQuery.ShowTagInsulin = true;

        }

        /// <summary>
        /// Used only when no row is available. It replaces the whole ShowParasStruct, leaving only
        /// BG visible.
        /// </summary>
        private void createDefaultShowParas()
        {
            // Assigning a new struct clears any earlier flag value before BG is switched on, so
            // the explicit false assignments below only restate that default.
            this._ShowParas = new ShowParasStruct();
            this._ShowParas.IsSHowBG = true;
            this._ShowParas.IsShowKET = false;
            this._ShowParas.IsShowCHOL = false;
            this._ShowParas.IsShowTG = false;
            this._ShowParas.IsShowUA = false;
            this._ShowParas.IsShowLAC = false;
            this._ShowParas.IsShowHDL = false;
            this._ShowParas.IsShowLDL = false;
            this._ShowParas.IsShowBP = false;
            this._ShowParas.IsShowIRT = false;
            this._ShowParas.IsCarbs = false;
            this._ShowParas.IsExercise = false;
            this._ShowParas.IsMedication = false;
            this._ShowParas.IsInjection = false;
            this._ShowParas.IsHbA1c = false;
            this._ShowParas.IsShowHb = false;

            this._ShowParas.IsShowBW = false;
            this._ShowParas.IsShowSPO2 = false;
        }
    }
}
