/*
 * Chart scale constants for each measured parameter and unit. Apart from DBDateFormat, each
 * parameter has a no-data Max and Min, a rising series of Max_n values, and a Rank_n for each
 * Max_n with the same index; the Rank values also rise with n. Where a parameter has two units,
 * the second unit's tiers are mostly the first unit's tiers passed through the factors used in
 * UnitConversion and then rounded. Changing one unit's tier without the other therefore leaves
 * them out of step.
 */
namespace NewMSChart.Define
{
    public class GeneralDefine
    {
        public const string DBDateFormat = "YYYY.MM.DD";

        //BG
        public const int noDataBGMax_mgdl = 300;
        /// <summary>
        /// The BG no-data range is 0 to 300 mg/dL or 0 to 16 mmol; each upper end equals the first
        /// Max tier of its unit.
        /// </summary>
        public const int noDataBGMin_mgdl = 0;
        public const int noDataBGMax_mmol = 16;
        public const int noDataBGMin_mmol = 0;
        /// <summary>
        /// Each mg/dL tier is exactly ten times its Rank: 300/30, 450/45, 600/60 and 800/80.
        /// </summary>
        public const int BGMax_mgdl_1 = 300;
        public const int BGMax_mgdl_2 = 450;
        public const int BGMax_mgdl_3 = 600;
        public const int BGMax_mgdl_4 = 800;

        /// <summary>
        /// These lie near the mg/dL tiers divided by the glucose factor 18 used in UnitConversion:
        /// 450/18 = 25, 600/18 ≈ 33.3 becomes 33, 800/18 ≈ 44.4 becomes 45, and 300/18 ≈ 16.7
        /// becomes 16.
        /// </summary>
        public const int BGMax_mmol_1 = 16;
        public const int BGMax_mmol_2 = 25;
        public const int BGMax_mmol_3 = 33;
        public const int BGMax_mmol_4 = 45;

        public const float BGRank_mgdl_1 = 30;
        public const float BGRank_mgdl_2 = 45;
        public const float BGRank_mgdl_3 = 60;
        public const float BGRank_mgdl_4 = 80;

        public const float BGRank_mmol_1 = 2;
        public const float BGRank_mmol_2 = 3;
        public const float BGRank_mmol_3 = 4;
        public const float BGRank_mmol_4 = 5;

        //CHOL
        public const int noDataCHOLMax_mgdl = 260;
        public const int noDataCHOLMin_mgdl = 0;
        public const int noDataCHOLMax_mmol = 7;
        public const int noDataCHOLMin_mmol = 0;
        public const int CHOLMax_mgdl_1 = 250;
        public const int CHOLMax_mgdl_2 = 400;

        /// <summary>
        /// The mmol tiers are the mg/dL tiers divided by 38.665 and rounded up: 250 gives 6.47 → 7,
        /// and 400 gives 10.35 → 11.
        /// </summary>
        public const int CHOLMax_mmol_1 = 7;
        public const int CHOLMax_mmol_2 = 11;

        public const float CHOLRank_mgdl_1 = 20;
        public const float CHOLRank_mgdl_2 = 40;

        public const float CHOLRank_mmol_1 = 0.5f;
        public const float CHOLRank_mmol_2 = 1;

        //TG
        public const int noDataTGMax_mgdl = 200;
        public const int noDataTGMin_mgdl = 0;
        public const int noDataTGMax_mmol = 3;
        public const int noDataTGMin_mmol = 0;
        public const int TGMax_mgdl_1 = 200;
        public const int TGMax_mgdl_2 = 600;

        /// <summary>
        /// The mmol tiers follow the mg/dL tiers divided by 88.574 and rounded up: 200 → 2.26 → 3,
        /// and 600 → 6.77 → 7.
        /// </summary>
        public const int TGMax_mmol_1 = 3;
        public const int TGMax_mmol_2 = 7;

        public const float TGRank_mgdl_1 = 20;
        public const float TGRank_mgdl_2 = 50;

        public const float TGRank_mmol_1 = 0.5f;
        public const float TGRank_mmol_2 = 1;

        //KET
        public const int noDataKETMax_mmol = 3;
        public const int noDataKETMin_mmol = 0;
        public const int noDataKETMax_mgdl = 32;
        public const int noDataKETMin_mgdl = 0;

        public const int KETMax_mmol_1 = 3;
        public const int KETMax_mmol_2 = 8;


        /// <summary>
        /// The mg/dL tiers are the mmol tiers times 10.4, the factor in the ketone mg/dL branch of
        /// UnitConversion, rounded up: 3 → 31.2 → 32, and 8 → 83.2 → 84.
        /// </summary>
        public const int KETMax_mgdl_1 = 32;
        public const int KETMax_mgdl_2 = 84;

        public const float KETRank_mmol_1 = 0.5f;
        public const float KETRank_mmol_2 = 1;

        public const float KETRank_mgdl_1 = 2;
        public const float KETRank_mgdl_2 = 5;


        //UA
        public const int noDataUAMax_mgdl = 10;
        public const int noDataUAMin_mgdl = 0;
        public const int noDataUAMax_uM = 600;
        public const int noDataUAMin_uM = 0;
        public const int UAMax_mgdl_1 = 10;
        public const int UAMax_mgdl_2 = 20;


        /// <summary>
        /// The µM tiers are the mg/dL tiers times 59.48, rounded to the next hundred: 10 → 594.8 →
        /// 600, and 20 → 1189.6 → 1200. Each µM tier is twelve Ranks (600/50, 1200/100).
        /// </summary>
        public const int UAMax_uM_1 = 600;
        public const int UAMax_uM_2 = 1200;

        public const float UARank_mgdl_1 = 1;
        public const float UARank_mgdl_2 = 2;

        public const float UARank_uM_1 = 50;
        public const float UARank_uM_2 = 100;

        //LAC
        public const int noDataLACMax_mmol = 3;
        public const int noDataLACMin_mmol = 0;
        /// <summary>
        /// Only mmol exists here, and UnitConversion likewise converts lactate only to mmol.
        /// </summary>
        public const int LACMax_mmol_1 = 3;
        public const int LACMax_mmol_2 = 22;
        public const float LACRank_mmol_1 = 0.5f;
        public const float LACRank_mmol_2 = 2;

        //Hb
        public const int noDataHbMax_gdl = 16;
        public const int noDataHbMin_gdl = 0;
        public const int noDataHbMax_mmol = 10;
        public const int noDataHbMin_mmol = 0;
        public const int HbMax_gdl_1 = 16;
        public const int HbMax_gdl_2 = 24;
        /// <summary>
        /// The first mmol tier is 16 g/dL times 0.6206 (9.93), rounded up to 10; each mmol tier is
        /// ten Ranks (10/1, 20/2).
        /// </summary>
        public const int HbMax_mmol_1 = 10;
        public const int HbMax_mmol_2 = 20;
        public const float HbRank_gdl_1 = 2;
        public const float HbRank_gdl_2 = 3;
        public const float HbRank_mmol_1 = 1;
        public const float HbRank_mmol_2 = 2;



        //SBP
        public const int noDataSBPMax_mmHg = 150;
        public const int noDataSBPMin_mmHg = 50;
        public const int noDataSBPMax_kpa = 20;
        public const int noDataSBPMin_kpa = 6;
        public const int SBPMax_mmHg_1 = 150;
        public const int SBPMax_mmHg_2 = 200;
        public const int SBPMax_mmHg_3 = 250;
        public const int SBPMax_mmHg_4 = 300;

        /// <summary>
        /// The kPa tiers are the mmHg tiers times 0.13333334, as in BP_MeterValueToOthers, rounded
        /// up to a whole kPa: 150 → 20, 200 → 26.7 → 27, 250 → 33.3 → 34, and 300 → 40.
        /// </summary>
        public const int SBPMax_kpa_1 = 20;
        public const int SBPMax_kpa_2 = 27;
        public const int SBPMax_kpa_3 = 34;
        public const int SBPMax_kpa_4 = 40;

        public const float SBPRank_mmHg_1 = 20;
        public const float SBPRank_mmHg_2 = 30;
        public const float SBPRank_mmHg_3 = 40;
        public const float SBPRank_mmHg_4 = 50;

        public const float SBPRank_kpa_1 = 3;
        public const float SBPRank_kpa_2 = 4;
        public const float SBPRank_kpa_3 = 5;
        public const float SBPRank_kpa_4 = 6;

        //DBP
        public const int noDataDBPMax_mmHg = 100;
        public const int noDataDBPMin_mmHg = 0;
        public const int noDataDBPMax_kpa = 14;
        public const int noDataDBPMin_kpa = 0;
        /// <summary>
        /// Each mmHg tier is five Ranks (100/20, 150/30, 200/40). The no-data kPa top of 14 is 100
        /// mmHg × 0.1333 ≈ 13.3, rounded up.
        /// </summary>
        public const int DBPMax_mmHg_1 = 100;
        public const int DBPMax_mmHg_2 = 150;
        public const int DBPMax_mmHg_3 = 200;

        public const int DBPMax_kpa_1 = 7;
        public const int DBPMax_kpa_2 = 20;
        public const int DBPMax_kpa_3 = 27;

        public const float DBPRank_mmHg_1 = 20f;
        public const float DBPRank_mmHg_2 = 30f;
        public const float DBPRank_mmHg_3 = 40f;

        public const float DBPRank_kpa_1 = 2f;
        public const float DBPRank_kpa_2 = 3f;
        public const float DBPRank_kpa_3 = 4f;

        //HR
        public const int noDataHRMax = 100;
        public const int noDataHRMin = 0;
        /// <summary>
        /// Each tier is five Ranks: 100/20, 150/30, 200/40 and 250/50.
        /// </summary>
        public const int HRMax_1 = 100;
        public const int HRMax_2 = 150;
        public const int HRMax_3 = 200;
        public const int HRMax_4 = 250;

        public const float HRRank_1 = 20;
        public const float HRRank_2 = 30;
        public const float HRRank_3 = 40;
        public const float HRRank_4 = 50;

        //O2
        public const int noDataO2Max = 100;
        public const int noDataO2Min = 0;
        /// <summary>
        /// There is a single tier; 100 over a Rank of 20 gives five steps.
        /// </summary>
        public const int O2Max_1 = 100;


        public const float O2Rank_1 = 20;

        //WS
        public const int noDataWSMax_kg = 70;
        public const int noDataWSMin_kg = 0;
        public const int noDataWSMax_lb = 155;
        public const int noDataWSMin_lb = 0;
        public const int WSMax_kg_1 = 70;
        public const int WSMax_kg_2 = 120;
        public const int WSMax_kg_3 = 170;
        public const int WSMax_kg_4 = 250;

        /// <summary>
        /// The lb tiers are the kg tiers times 2.20462, the factor in KilogramsToPounds, rounded
        /// up: 70 → 154.3 → 155, 120 → 264.6 → 265, 170 → 374.8 → 375, and 250 → 551.2 → 552.
        /// </summary>
        public const int WSMax_lb_1 = 155;
        public const int WSMax_lb_2 = 265;
        public const int WSMax_lb_3 = 375;
        public const int WSMax_lb_4 = 552;

        public const float WSRank_kg_1 = 10;
        public const float WSRank_kg_2 = 20;
        public const float WSRank_kg_3 = 25;
        public const float WSRank_kg_4 = 40;

        public const float WSRank_lb_1 = 30;
        public const float WSRank_lb_2 = 40;
        public const float WSRank_lb_3 = 50;
        public const float WSRank_lb_4 = 80;

        //BMI
        public const int noDataBMIMax = 20;
        public const int noDataBMIMin = 0;
        /// <summary>
        /// BMI is unitless, so there is one series; the tiers rise by 10 while the Ranks rise by 1.
        /// </summary>
        public const int BMIMax_1 = 20;
        public const int BMIMax_2 = 30;
        public const int BMIMax_3 = 40;
        public const int BMIMax_4 = 50;

        public const float BMIRank_1 = 4.0f;
        public const float BMIRank_2 = 5.0f;
        public const float BMIRank_3 = 6.0f;
        public const float BMIRank_4 = 7.0f;

        public const float noDataIrtMax_C = 38.0f;
        public const float noDataIrtMin_C = 22.0f;
        public const int noDataIrtMax_F = 101;
        public const int noDataIrtMin_F = 71;
        public const float IrtMax_C_1 = 38.0f;
        public const float IrtMax_C_2 = 40.0f;
        public const float IrtMax_C_3 = 42.0f;
        public const float IrtMax_C_4 = 44.0f;

        /// <summary>
        /// The Fahrenheit tiers are the Celsius tiers passed through C × 9/5 + 32 and rounded up:
        /// 38 → 100.4 → 101, 40 → 104, 42 → 107.6 → 108, and 44 → 111.2 → 112.
        /// </summary>
        public const int IrtMax_F_1 = 101;
        public const int IrtMax_F_2 = 104;
        public const int IrtMax_F_3 = 108;
        public const int IrtMax_F_4 = 112;

        /// <summary>
        /// Both the Celsius and the Fahrenheit Ranks rise by 0.5 per tier, starting from 2 and from
        /// 5.
        /// </summary>
        public const float IrtRank_C_1 = 2;
        public const float IrtRank_C_2 = 2.5f;
        public const float IrtRank_C_3 = 3;
        public const float IrtRank_C_4 = 3.5f;

        public const float IrtRank_F_1 = 5;
        public const float IrtRank_F_2 = 5.5f;
        public const float IrtRank_F_3 = 6;
        public const float IrtRank_F_4 = 6.5f;
    }
}
