using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NewMSChart.DataDefine;
using NewMSChart.Define;
using NewPCLink;
using NewPCLink.General;
using NewPCLink.Statistics;
using Xunit;
using MeterType = TeldaLor.BLE_PcLink.Connection.BLEConnection.eMeterType;
using Settings = NewPCLink.Properties.Settings;

namespace PcLink.Tests
{
    // Statistics jobs 30-34 on a week of glucose, ketone, BP, weight, SpO2 and temperature readings plus diary entries.
    // Mono's DataVisualization has no working Chart (Titles, Images, Legends, BorderSkin and every ChartArea axis are null,
    // ChartAreas.Add / Series.Add throw NotImplementedException), so each 003 chart throws in its constructor; the chart
    // tests check what the pages hand the chart, read by the pages' own private steps.
    public class StatisticsTests
    {
        static string Day(int back) { return DateTime.Today.AddDays(-back).ToString("yyyy.MM.dd"); }

        static stMRecords Rec(int user, int back, string time, MeterType type, int p1Type, string p1, string tag = "0", string p2 = "", string p3 = "")
        {
            return new stMRecords { UserNo = user, mDate = Day(back), mTime = time, MeterType = type, iPara1Type = p1Type, Para1Value = p1,
                iPara2Type = p2 == "" ? -1 : 1, Para2Value = p2, iPara3Type = p3 == "" ? -1 : 2, Para3Value = p3, MeterTag = tag,
                OmitTag = "0", ValueRange = "0", DataFrom = "0", InsulinAmount = "", Notes = "", SN = "0011223344556677" };
        }

        // The user's saved period is three months, so picking "1 week" is a change the page acts on.
        static void Seed()
        {
            TestDb.Fresh();
            DataBase db = new DataBase();
            Assert.True(db.Open());
            db.UserProfile_add(new stUserProfile { UserID = "Anna", Birthday = new DateTime(1980, 2, 3), Gender = eGender.Female, Height = 165, Weight = 60,
                BGUnit = UnitEnum.mgdL, KTUnit = UnitEnum.mmol, BP_Unit = UnitEnum.mmHg, IRT_Unit = UnitEnum.celsius, WS_Unit = UnitEnum.kg,
                TG_BGGen_Lo = 70, TG_BGGen_Hi = 180, TG_BGAC_Lo = 70, TG_BGAC_Hi = 130, TG_BGPC_Lo = 70, TG_BGPC_Hi = 180, TG_BGFast_Lo = 70, TG_BGFast_Hi = 130,
                TG_BGAC_Lo_1 = 3.9m, TG_BGAC_Hi_1 = 7.2m, TG_KT_Lo = 0, TG_KT_Hi = 0.6m,
                TG_SBP_Lo = 90, TG_SBP_Hi = 120, TG_DBP_Lo = 60, TG_DBP_Hi = 90, TG_HR_Lo = 60, TG_HR_Hi = 100, TG_SBP_Lo_1 = 12, TG_SBP_Hi_1 = 16,
                TG_BW_Lo = 500, TG_BW_Hi = 700, TG_BW_Lo_1 = 1100, TG_BW_Hi_1 = 1540, TG_BMI_Lo = 18, TG_BMI_Hi = 25 });
            int u = db.FindUserNo("Anna");
            db.Update_UserQuery(new UserQueryClass { UserNo = u, ShowBG = true, ShowKET = true, ShowBP = true, ShowBW = true, ShowCarbs = true, ShowExercise = true,
                ShowMedication = true, ShowInjection = true, ShowTagGen = true, ShowTagAC = true, ShowTagPC = true, ShowTagFasting = true, ShowTagExercise = true,
                ShowTagBedTime = true, DatePeriod = (byte)DatePeriedEnum.month3, FromDate = DateTime.Today, EndDate = DateTime.Today });
            Assert.True(db.MRecords_Insert(new List<stMRecords> {
                // glucose (mg/dL); MeterTag 1 AC, 2 PC, 6 fasting, 3 control solution (never counted)
                Rec(u, 6, "07:30:00", MeterType.MP, 0, "95", "1"), Rec(u, 6, "12:30:00", MeterType.MP, 0, "190", "2"), Rec(u, 5, "07:45:00", MeterType.MP, 0, "65", "1"),
                Rec(u, 4, "20:00:00", MeterType.MP, 0, "150"), Rec(u, 3, "06:50:00", MeterType.MP, 0, "110", "6"), Rec(u, 2, "13:10:00", MeterType.MP, 0, "140", "2"),
                Rec(u, 1, "08:00:00", MeterType.MP, 0, "120", "1"), Rec(u, 1, "09:00:00", MeterType.MP, 0, "300", "3"), Rec(u, 40, "08:00:00", MeterType.MP, 0, "100"),
                // ketone: the meter value / 30 is mmol/L, 0.5 and 0.8
                Rec(u, 4, "09:00:00", MeterType.MP, 7, "15"), Rec(u, 2, "09:00:00", MeterType.MP, 7, "24"),
                // blood pressure SYS / DIA / pulse
                Rec(u, 6, "08:10:00", MeterType.BP, 0, "118", p2: "78", p3: "70"), Rec(u, 4, "08:15:00", MeterType.BP, 0, "135", p2: "92", p3: "88"),
                Rec(u, 2, "21:00:00", MeterType.BP, 0, "110", p2: "72", p3: "64"),
                // weight and BMI in tenths
                Rec(u, 6, "07:00:00", MeterType.BW, 4, "612", p2: "212"), Rec(u, 3, "07:00:00", MeterType.BW, 4, "605", p2: "209"), Rec(u, 1, "07:00:00", MeterType.BW, 4, "598", p2: "207"),
            }, false));
            db.Insert_DailyRecord(new DataBase.Daily { UserNo = u, mDate = Day(6), mTime = "12:00:00", DailyType = "1", mValue = 60, Notes = "" });
            db.Insert_DailyRecord(new DataBase.Daily { UserNo = u, mDate = Day(4), mTime = "18:00:00", DailyType = "2", mValue = 30, ExerciseMode = "1", Notes = "" });
            db.Insert_DailyRecord(new DataBase.Daily { UserNo = u, mDate = Day(3), mTime = "07:00:00", DailyType = "3", mValue = 6, InjectType = "1", Notes = "" });
            db.Insert_DailyRecord(new DataBase.Daily { UserNo = u, mDate = Day(2), mTime = "08:00:00", DailyType = "4", mValue = 1, MedicationName = "Metformin", MedicationType = "0", Notes = "" });
            db.Close();
        }

        static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        static object Get(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        // Starts the program, opens its statistics page on the table (as the table button does) and picks a period in the combo.
        static void OnStatistics(DatePeriedEnum period, Action<StatisticsMain> steps)
        {
            Seed();
            TestApp.Run(form =>
            {
                StatisticsMain page = (StatisticsMain)Get(form, "_StatisticsMain");
                page.NowStatisticType = StatisticsTypeEnum.Statistics;
                page.loadControls();
                Call(page, "UC_DatePeriod_select", ((byte)period).ToString());
                steps(page);
            });
        }

        // The grid the table shows: row 0 the header, then average, highest, lowest, SD, count, above, in, below.
        static string[][] Shown(StatisticsMain page, SoftwareDefined.LeftTapEnum tab)
        {
            Call(page, "_LeftTaps_ClickTap", tab);
            Control container = (Control)Get(Get(page, "_StatisticTable"), "p_Container");
            DataGridView grid = ((NewPCLink.HOME.H_dataGridView)container.Controls[0]).dataGridView1;
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray()).ToArray();
        }

        static string[] Column(string[][] table, int col) { return table.Skip(1).Select(r => r[col]).ToArray(); }

        [Fact]
        public void BGTrendChartGetsTheTaggedReadingsTargetsFiltersAndDiaryOfThePeriod()
        {
            OnStatistics(DatePeriedEnum.week1, page =>
            {
                object bg = Get(page, "_BGTrendChart");
                Assert.True((bool)Call(bg, "GetBGRecords", Settings.Default.QueryFromDay, Settings.Default.QueryEndDay));
                List<BGRecords> list = (List<BGRecords>)Get(bg, "_BGList");
                Assert.Equal(new float[] { 95, 190, 65, 150, 110, 140, 120 }, list.Select(r => r.mPvalue));
                Assert.Equal(new[] { BGTagEnum.AC, BGTagEnum.PC, BGTagEnum.AC, BGTagEnum.Gen, BGTagEnum.Fasting, BGTagEnum.PC, BGTagEnum.AC }, list.Select(r => r.mTag).ToArray());
                Assert.Equal(new[] { RangeEnum.InRange, RangeEnum.High, RangeEnum.Low }, list.Take(3).Select(r => r.mTGStatus).ToArray());

                Settings.Default.BGFilter_PC = false;
                BGFilterTagClass filter = (BGFilterTagClass)Call(bg, "getBGFilterTag");
                Assert.True(filter.bAC && filter.bFasting && !filter.bPC);

                Assert.Equal(60f, ((List<DailyRecords>)Get(page, "_CarbsList")).Single().mValue);
                Assert.Equal(ExerciseTypeEnum.Moderate, ((List<DailyRecords>)Get(page, "_ExerciseList")).Single().exerciseTyp);
                Assert.Equal(InjectionTypeEnum.Bolus, ((List<DailyRecords>)Get(page, "_InjectionList")).Single().injectType);
                Assert.Equal("Metformin", ((List<DailyRecords>)Get(page, "_MedicineList")).Single().medicationType);
            });
        }

        [Fact]
        public void KetoneAndBPTrendChartsGetTheirReadingsJudgedAgainstTheTargets()
        {
            OnStatistics(DatePeriedEnum.week1, page =>
            {
                object ket = Get(page, "_KETTrendChart");
                Call(ket, "getNowDateRange");
                Assert.True((bool)Call(ket, "GetMPRecords"));
                Assert.Equal(new[] { RangeEnum.InRange, RangeEnum.High }, ((List<MPRecords>)Get(ket, "_MPList")).Select(r => r.mTGStatus).ToArray());

                object bp = Get(page, "_BPTrendChart");
                Call(bp, "getNowDateRange");
                Call(bp, "setTargetRange");
                Assert.True((bool)Call(bp, "GetBPRecords"));
                BPRecords high = ((List<BPRecords>)Get(bp, "_BPList"))[1];
                Assert.Equal(new[] { RangeEnum.High, RangeEnum.High, RangeEnum.InRange }, new[] { high.mSBPStatus, high.mDBPStatus, high.mHRStatus });
            });
        }

        [Fact]
        public void StandardDayTablesAverageTheReadingsOfEachTimeSlot()
        {
            OnStatistics(DatePeriedEnum.week1, page =>
            {
                // glucose: two-hour slots; 06:50 110, 07:30 95, 07:45 65 fall in 06:00-07:59
                object bg = Get(page, "_BG_SDChart");
                Call(bg, "getBGFilterTag");
                Assert.True((bool)Call(bg, "GetRecord_SD") && (bool)Call(bg, "processSTable") && (bool)Call(bg, "calcuteStatistic"));
                S_MPSDTableShow slot = ((List<S_MPSDTableShow>)Get(bg, "_TableList"))[3];
                Assert.Equal(3, slot.Amount);
                Assert.Equal(90, slot.Avg, 3);
                Assert.Equal(18.708, slot.SD, 3);

                // blood pressure: four-hour slots; 08:10 118/78/70 and 08:15 135/92/88 fall in 08:00-11:59, pulse 88 is in target
                object bp = Get(page, "_BP_SDChart");
                Assert.True((bool)Call(bp, "GetRecord_SD") && (bool)Call(bp, "processSTable") && (bool)Call(bp, "calcuteStatistic"));
                object morning = ((IList)Get(bp, "_TableList"))[2];
                Assert.Equal(2, (int)Get(morning, "Amount"));
                Assert.Equal(126.5f, (float)Get(morning, "SBP_Avg"));
                Assert.Equal(79f, (float)Get(morning, "HR_Avg"));
                Assert.Equal(RangeEnum.InRange, ((IList<BP_SD_Records>)Get(bp, "_DataList"))[1].HRStatus);
            });
        }

        [Fact]
        public void StatisticsTableShowsTheNumbersWorkedOutByHand()
        {
            OnStatistics(DatePeriedEnum.week1, page =>
            {
                // all seven glucose readings: 95 190 65 150 110 140 120, SD sqrt(mean of squares - mean^2); AC 95 65 120 against 70-130
                string[][] bg = Shown(page, SoftwareDefined.LeftTapEnum.BG);
                Assert.Equal(new[] { "124.3", "190", "65", "37.5", "7", "14%(1)", "71%(5)", "14%(1)" }, Column(bg, 1));
                Assert.Equal(new[] { "93.3", "120", "65", "22.5", "3", "0%(0)", "67%(2)", "33%(1)" }, Column(bg, 3));
                Assert.Equal(new[] { "165", "190", "140", "25", "2", "50%(1)", "50%(1)", "0%(0)" }, Column(bg, 4));

                // ketone 0.5 and 0.8 mmol/L against 0-0.6
                Assert.Equal(new[] { "0.7", "0.8", "0.5", "0.2", "2", "50%(1)", "50%(1)", "0%(0)" }, Column(Shown(page, SoftwareDefined.LeftTapEnum.KET), 1));

                // SYS 118 135 110 against 90-120, pulse 70 88 64 against 60-100
                string[][] bp = Shown(page, SoftwareDefined.LeftTapEnum.BP);
                Assert.Equal(new[] { "121", "135", "110", "10.4", "3", "33%(1)", "67%(2)", "0%(0)" }, Column(bp, 1));
                Assert.Equal(new[] { "74", "88", "64", "10.2", "3", "0%(0)", "100%(3)", "0%(0)" }, Column(bp, 3));

                // weight 61.2 60.5 59.8 kg against 50-70
                Assert.Equal(new[] { "60.5", "61.2", "59.8", "0.6", "3", "0%(0)", "100%(3)", "0%(0)" }, Column(Shown(page, SoftwareDefined.LeftTapEnum.BW), 1));
            });
        }

        [Fact]
        public void TableAndDiaryFollowThePeriodPicked()
        {
            OnStatistics(DatePeriedEnum.week1, page =>
            {
                Assert.Equal("7", Shown(page, SoftwareDefined.LeftTapEnum.BG)[5][1]);

                Call(page, "UC_DatePeriod_select", ((byte)DatePeriedEnum.month3).ToString());
                Assert.Equal("8", Shown(page, SoftwareDefined.LeftTapEnum.BG)[5][1]);

                // "all" runs from the first to the last day of the user's records (Query_RecordsDate)
                Call(page, "UC_DatePeriod_select", ((byte)DatePeriedEnum.All).ToString());
                Assert.Equal(DateTime.Today.AddDays(-40), Settings.Default.QueryFromDay);
                Assert.Equal(DateTime.Today.AddDays(-1), Settings.Default.QueryEndDay);
                Assert.Equal("8", Shown(page, SoftwareDefined.LeftTapEnum.BG)[5][1]);

                // a custom range picked in the calendar: the two days holding 95, 190 and 65 and the carbs entry
                Call(page, "UC_DatePeriod_select", ((byte)DatePeriedEnum.Custom).ToString());
                Call(Get(page, "_ucDateRangeCustom"), "_Canlendar_selectRange", new SelectionRange(DateTime.Today.AddDays(-6), DateTime.Today.AddDays(-5)));
                Assert.Equal(new[] { "116.7", "190", "65", "3" }, Column(Shown(page, SoftwareDefined.LeftTapEnum.BG), 1).Take(5).Where((v, i) => i != 3));
                Assert.Single((List<DailyRecords>)Get(page, "_CarbsList"));
                Assert.Empty((List<DailyRecords>)Get(page, "_InjectionList"));
            });
        }

        [Fact]
        public void PeriodWithoutRecordsShowsZerosAndEmptyChartData()
        {
            OnStatistics(DatePeriedEnum.Custom, page =>
            {
                Call(Get(page, "_ucDateRangeCustom"), "_Canlendar_selectRange", new SelectionRange(new DateTime(2001, 1, 1), new DateTime(2001, 1, 31)));
                Assert.All(Shown(page, SoftwareDefined.LeftTapEnum.BG).Skip(1), row => Assert.All(row.Skip(1), cell => Assert.Contains(cell, new[] { "0", "0%(0)" })));
                Assert.All(Shown(page, SoftwareDefined.LeftTapEnum.BP).Skip(1), row => Assert.All(row.Skip(1), cell => Assert.Contains(cell, new[] { "0", "0%(0)" })));

                object bg = Get(page, "_BGTrendChart");
                Assert.True((bool)Call(bg, "GetBGRecords", Settings.Default.QueryFromDay, Settings.Default.QueryEndDay));
                Assert.Empty((List<BGRecords>)Get(bg, "_BGList"));
                Assert.Empty((List<DailyRecords>)Get(page, "_CarbsList"));
            });
        }

        // The tables used to hand the target check the value already in the display unit, which the check converts again.
        [Fact]
        public void TableJudgesTargetsInTheUnitTheUserChose()
        {
            OnStatistics(DatePeriedEnum.week1, page =>
            {
                Settings.Default.BG_Unit = (byte)UnitEnum.mmol;
                Settings.Default.BP_Unit = (byte)UnitEnum.kPa;
                Settings.Default.BW_Unit = (byte)UnitEnum.pound;
                try
                {
                    // AC 5.2 3.6 6.6 mmol/L against 3.9-7.2; SYS 15.7 18 14.7 kPa against 12-16; 134.9 133.3 131.8 lb against 110-154
                    Assert.Equal(new[] { "0%(0)", "67%(2)", "33%(1)" }, Column(Shown(page, SoftwareDefined.LeftTapEnum.BG), 3).Skip(5));
                    Assert.Equal(new[] { "33%(1)", "67%(2)", "0%(0)" }, Column(Shown(page, SoftwareDefined.LeftTapEnum.BP), 1).Skip(5));
                    Assert.Equal(new[] { "0%(0)", "100%(3)", "0%(0)" }, Column(Shown(page, SoftwareDefined.LeftTapEnum.BW), 1).Skip(5));
                }
                finally
                {
                    // the program saves the settings on close; leave the defaults other tests rely on
                    Settings.Default.BG_Unit = (byte)UnitEnum.mgdL;
                    Settings.Default.BP_Unit = (byte)UnitEnum.mmHg;
                    Settings.Default.BW_Unit = (byte)UnitEnum.kg;
                }
            });
        }
    }
}
