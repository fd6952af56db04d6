using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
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
    // Statistics pages on a week of glucose, ketone, BP, weight, SpO2 and temperature readings plus diary entries:
    // what the charts the page shows hold (stubs/DataVisualization), and the statistics table.
    public class StatisticsTests
    {
        static string Day(int back) { return DateTime.Today.AddDays(-back).ToString("yyyy.MM.dd"); }

        internal static stMRecords Rec(int user, int back, string time, MeterType type, int p1Type, string p1, string tag = "0", string p2 = "", string p3 = "")
        {
            return new stMRecords { UserNo = user, mDate = Day(back), mTime = time, MeterType = type, iPara1Type = p1Type, Para1Value = p1,
                iPara2Type = p2 == "" ? -1 : 1, Para2Value = p2, iPara3Type = p3 == "" ? -1 : 2, Para3Value = p3, MeterTag = tag,
                OmitTag = "0", ValueRange = "0", DataFrom = "0", InsulinAmount = "", Notes = "", SN = "0011223344556677" };
        }

        // The user's saved period is three months, so picking "1 week" is a change the page acts on.
        static void Seed(Action<DataBase, int> more = null)
        {
            TestDb.Fresh();
            DataBase db = new DataBase();
            Assert.True(db.Open());
            db.UserProfile_add(new stUserProfile { UserID = "Anna", Birthday = new DateTime(1980, 2, 3), Gender = eGender.Female, Height = 165, Weight = 60,
                BGUnit = UnitEnum.mgdL, KTUnit = UnitEnum.mmol, BP_Unit = UnitEnum.mmHg, IRT_Unit = UnitEnum.celsius, WS_Unit = UnitEnum.kg,
                TG_BGGen_Lo = 70, TG_BGGen_Hi = 180, TG_BGAC_Lo = 70, TG_BGAC_Hi = 130, TG_BGPC_Lo = 70, TG_BGPC_Hi = 180, TG_BGFast_Lo = 70, TG_BGFast_Hi = 130, TG_BGExercise_Lo = 70, TG_BGExercise_Hi = 140, TG_BGBedTime_Lo = 90, TG_BGBedTime_Hi = 140,
                TG_BGAC_Lo_1 = 3.9m, TG_BGAC_Hi_1 = 7.2m, TG_KT_Lo = 0, TG_KT_Hi = 0.6m,
                TG_SBP_Lo = 90, TG_SBP_Hi = 120, TG_DBP_Lo = 60, TG_DBP_Hi = 90, TG_HR_Lo = 60, TG_HR_Hi = 100, TG_SBP_Lo_1 = 12, TG_SBP_Hi_1 = 16,
                TG_BW_Lo = 500, TG_BW_Hi = 700, TG_BW_Lo_1 = 1100, TG_BW_Hi_1 = 1540, TG_BMI_Lo = 18, TG_BMI_Hi = 25,
                TG_O2_Lo = 95, TG_IRT_GEN_Lo = 361, TG_IRT_GEN_Hi = 372, TG_IRT_Ear_Lo = 358, TG_IRT_Ear_Hi = 380, TG_IRT_Child_Lo = 363, TG_IRT_Child_Hi = 372 });
            int u = db.FindUserNo("Anna");
            db.Update_UserQuery(new UserQueryClass { UserNo = u, ShowBG = true, ShowKET = true, ShowBP = true, ShowBW = true, ShowSPO2 = true, ShowIrt = true, ShowCarbs = true, ShowExercise = true,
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
                // SpO2 / pulse; forehead temperature in tenths
                Rec(u, 5, "09:30:00", MeterType.SPO2, 0, "97", p2: "72"), Rec(u, 3, "09:30:00", MeterType.SPO2, 0, "93", p2: "104"),
                Rec(u, 5, "21:00:00", MeterType.IRT, 1, "365"), Rec(u, 3, "21:00:00", MeterType.IRT, 1, "381"),
            }, false));
            db.Insert_DailyRecord(new DataBase.Daily { UserNo = u, mDate = Day(6), mTime = "12:00:00", DailyType = "1", mValue = 60, Notes = "" });
            db.Insert_DailyRecord(new DataBase.Daily { UserNo = u, mDate = Day(4), mTime = "18:00:00", DailyType = "2", mValue = 30, ExerciseMode = "1", Notes = "" });
            db.Insert_DailyRecord(new DataBase.Daily { UserNo = u, mDate = Day(3), mTime = "07:00:00", DailyType = "3", mValue = 6, InjectType = "1", Notes = "" });
            db.Insert_DailyRecord(new DataBase.Daily { UserNo = u, mDate = Day(2), mTime = "08:00:00", DailyType = "4", mValue = 1, MedicationName = "Metformin", MedicationType = "0", Notes = "" });
            if (more != null) more(db, u);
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
        static void OnStatistics(DatePeriedEnum period, Action<StatisticsMain> steps, Action<DataBase, int> more = null)
        {
            Seed(more);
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
        internal static string[][] Shown(StatisticsMain page, SoftwareDefined.LeftTapEnum tab)
        {
            Call(page, "pb_Click", Get(page, "pb_Statistics"), EventArgs.Empty);
            Call(page, "_LeftTaps_ClickTap", tab);
            Control container = (Control)Get(Get(page, "_StatisticTable"), "p_Container");
            DataGridView grid = ((NewPCLink.HOME.H_dataGridView)container.Controls[0]).dataGridView1;
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray()).ToArray();
        }

        static string[] Column(string[][] table, int col) { return table.Skip(1).Select(r => r[col]).ToArray(); }

        // Opens the program's statistics page as its Statistics button does (trend charts) and picks a period in the combo.
        static StatisticsMain OpenCharts(MainForm form, DatePeriedEnum period)
        {
            TestApp.Call(form, "F_pb_Click", Get(form, "F_pb_Statistics"), EventArgs.Empty);
            StatisticsMain page = (StatisticsMain)Get(form, "_StatisticsMain");
            Call(page, "UC_DatePeriod_select", ((byte)period).ToString());
            return page;
        }

        // The chart the page shows after clicks on its chart button, the trend or the standard-day tab and the left tab.
        internal static Chart ChartOf(StatisticsMain page, SoftwareDefined.LeftTapEnum tab, bool standardDay = false)
        {
            Call(page, "pb_Click", Get(page, "pb_Chart"), EventArgs.Empty);
            Call(page, standardDay ? "_TapR_TabChange" : "_TapL_TabChange", true);
            Call(page, "_LeftTaps_ClickTap", tab);
            return TestApp.All((Control)Get(page, "P_ChartResult")).OfType<Chart>().First();
        }

        internal static double[] Ys(Chart chart, string series) { return chart.Series[series].Points.Select(p => Math.Round(p.YValues[0], 3)).ToArray(); }

        // The target band of an area: the strip line's bottom and top.
        static double[] Band(Chart chart, int area)
        {
            StripLine band = chart.ChartAreas[area].AxisY.StripLines.Single();
            return new[] { Math.Round(band.IntervalOffset, 3), Math.Round(band.IntervalOffset + band.StripWidth, 3) };
        }

        [Fact]
        public void BGTrendChartShowsTheReadingsTargetBandAndDiaryAndKeepsTheTagFilterAfterARestart()
        {
            Seed();
            try
            {
                TestApp.Run(form =>
                {
                    Chart chart = ChartOf(OpenCharts(form, DatePeriedEnum.week1), SoftwareDefined.LeftTapEnum.BG);
                    Assert.Equal(new double[] { 95, 190, 65, 150, 110, 140, 120 }, Ys(chart, "BGSeries"));
                    // the union of the targets of the tags shown (general, before and after meals, fasting, exercise, bedtime)
                    Assert.Equal(new double[] { 70, 180 }, Band(chart, 0));
                    Assert.Equal(new double[] { 60 }, Ys(chart, "CarbsSeries").Where(v => v > 0));
                    Assert.Equal(new double[] { 30 }, Ys(chart, "ExerciseSeries").Where(v => v > 0));
                    Assert.Equal(new double[] { 6 }, Ys(chart, "InjectionSeries"));
                    Assert.Single(chart.Series["MedicineSeries"].Points);
                    // the 06:50 reading and the 07:00 injection fall in the same four-hour slot
                    Assert.Equal(chart.Series["InjectionSeries"].Points[0].XValue, chart.Series["BGSeries"].Points[4].XValue);
                    string carbs = chart.Series["CarbsSeries"].Points.Single(p => p.YValues[0] > 0).ToolTip;
                    Assert.All(new[] { "_title_Carbs", "_title_Exercise" }.Select(t => (Title)Get(Get(Get(Get(form, "_StatisticsMain"), "_BGTrendChart"), "_BGChart"), t)), t => Assert.True(chart.Titles.Contains(t) && t.Position.Height > 0));

                    // the after-meal and general tags off: their readings go, and their targets from the band
                    object bg = Get(Get(form, "_StatisticsMain"), "_BGTrendChart");
                    int labels = chart.ChartAreas[0].AxisX2.CustomLabels.Count;
                    TestApp.Call(Get(bg, "_PC"), "pb_Img_Click", null, EventArgs.Empty);
                    TestApp.Call(Get(bg, "_Gen"), "pb_Img_Click", null, EventArgs.Empty);
                    Assert.Equal(new double[] { 95, 65, 110, 120 }, Ys(chart, "BGSeries"));
                    Assert.Equal(new double[] { 70, 140 }, Band(chart, 0));
                    Assert.Equal(labels, chart.ChartAreas[0].AxisX2.CustomLabels.Count);
                    // a month in weeks puts the carbs and the exercise entries in the same week: the carbs bar keeps its dates
                    Assert.Equal(carbs, ChartOf(OpenCharts(form, DatePeriedEnum.month1), SoftwareDefined.LeftTapEnum.BG).Series["CarbsSeries"].Points.Single(p => p.YValues[0] > 0).ToolTip);
                    TestApp.Call(form, "F_pb_Close_Click", null, EventArgs.Empty);
                });
                Settings.Default.Reload();
                TestApp.Run(form => Assert.Equal(new double[] { 95, 65, 110, 120 }, Ys(ChartOf(OpenCharts(form, DatePeriedEnum.week1), SoftwareDefined.LeftTapEnum.BG), "BGSeries")));
            }
            finally
            {
                Settings.Default.BGFilter_PC = Settings.Default.BGFilter_Gen = true;
                Settings.Default.Save();
            }
        }

        [Fact]
        public void OtherTrendChartsShowTheReadingsAgainstTheirTargetBands()
        {
            Seed();
            TestApp.Run(form =>
            {
                StatisticsMain page = OpenCharts(form, DatePeriedEnum.week1);
                // ketone: the meter value / 30 in mmol/L
                Chart ket = ChartOf(page, SoftwareDefined.LeftTapEnum.KET);
                Assert.Equal(new[] { 0.5, 0.8 }, Ys(ket, "MPSeries"));
                Assert.Equal(new[] { 0, 0.6 }, Band(ket, 0));
                // the 09:00 reading and the 08:00 medicine fall in the same four-hour slot
                Assert.Equal(ket.Series["MedicineSeries"].Points.Single().XValue, ket.Series["MPSeries"].Points[1].XValue);
                // a month in weeks puts the carbs and the exercise entries in one bar each of the same week: each bar's
                // tooltip keeps its own dates
                string carbs = ket.Series["CarbsSeries"].Points.Single(p => p.YValues[0] > 0).ToolTip;
                Call(page, "UC_DatePeriod_select", ((byte)DatePeriedEnum.month1).ToString());
                ket = ChartOf(page, SoftwareDefined.LeftTapEnum.KET);
                Assert.Equal(carbs, ket.Series["CarbsSeries"].Points.Single(p => p.YValues[0] > 0).ToolTip);
                Call(page, "UC_DatePeriod_select", ((byte)DatePeriedEnum.week1).ToString());

                Chart bp = ChartOf(page, SoftwareDefined.LeftTapEnum.BP);
                Assert.Equal(new double[] { 118, 135, 110 }, Ys(bp, "SBPSeries"));
                Assert.Equal(new double[] { 78, 92, 72 }, Ys(bp, "DBPSeries"));
                Assert.Equal(new double[] { 70, 88, 64 }, Ys(bp, "PRSeries"));
                Assert.Equal(new[] { new double[] { 90, 120 }, new double[] { 60, 90 }, new double[] { 60, 100 } }, new[] { Band(bp, 0), Band(bp, 1), Band(bp, 2) });

                Chart o2 = ChartOf(page, SoftwareDefined.LeftTapEnum.O2);
                Assert.Equal(new double[] { 97, 93 }, Ys(o2, "Para1Series"));
                Assert.Equal(new double[] { 72, 104 }, Ys(o2, "Para2Series"));

                // weight and BMI stored in tenths
                Chart bw = ChartOf(page, SoftwareDefined.LeftTapEnum.BW);
                Assert.Equal(new[] { 61.2, 60.5, 59.8 }, Ys(bw, "Para1Series"));
                Assert.Equal(new[] { 21.2, 20.9, 20.7 }, Ys(bw, "Para2Series"));
                Assert.Equal(new double[] { 50, 70 }, Band(bw, 0));

                Chart irt = ChartOf(page, SoftwareDefined.LeftTapEnum.IRT);
                Assert.Equal(new[] { 36.5, 38.1 }, Ys(irt, "Para1Series"));
                // the union of the forehead, ear and children's targets
                Assert.Equal(new[] { 35.8, 38 }, Band(irt, 0));
            });
        }

        [Fact]
        public void StandardDayChartsShowEachSlotsShareBelowInAndAboveTargetBesideTheirTables()
        {
            Seed();
            TestApp.Run(form =>
            {
                StatisticsMain page = OpenCharts(form, DatePeriedEnum.week1);
                // glucose: two-hour slots; 06:50 110 (fasting), 07:30 95 and 07:45 65 (before meals, 70-130) fall in 06:00-07:59,
                // the shares to two decimals
                Chart bg = ChartOf(page, SoftwareDefined.LeftTapEnum.BG, standardDay: true);
                Assert.Equal(new[] { 0.33, 0.67, 0 }, new[] { "Low", "InRange", "High" }.Select(s => Ys(bg, s)[3]));
                S_MPSDTableShow slot = ((List<S_MPSDTableShow>)Get(Get(page, "_BG_SDChart"), "_TableList"))[3];
                Assert.Equal(3, slot.Amount);
                Assert.Equal(90, slot.Avg, 3);
                Assert.Equal(18.708, slot.SD, 3);

                // blood pressure: four-hour slots; 08:10 118/78/70 and 08:15 135/92/88 in 08:00-11:59
                Chart bp = ChartOf(page, SoftwareDefined.LeftTapEnum.BP, standardDay: true);
                object morning = ((IList)Get(Get(page, "_BP_SDChart"), "_TableList"))[2];
                Assert.Equal(2, (int)Get(morning, "Amount"));
                Assert.Equal(126.5f, (float)Get(morning, "SBP_Avg"));
                Assert.Equal(79f, (float)Get(morning, "HR_Avg"));
                // three columns a slot (SYS, DIA, pulse): SYS 118 in and 135 above 90-120
                Assert.Equal(new[] { 0, 0.5, 0.5 }, new[] { "Low", "InRange", "High" }.Select(s => Ys(bp, s)[6]));

                // temperature: 21:00 36.5 and 38.1 against the forehead's 36.1-37.2
                Chart irt = ChartOf(page, SoftwareDefined.LeftTapEnum.IRT, standardDay: true);
                Assert.Equal(new[] { 0, 0.5, 0.5 }, new[] { "Low", "InRange", "High" }.Select(s => Ys(irt, s)[10]));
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
                Assert.Equal(new double[] { 100, 95, 190, 65, 150, 110, 140, 120 }, Ys(ChartOf(page, SoftwareDefined.LeftTapEnum.BG), "BGSeries"));

                // "all" runs from the first to the last day of the user's records (Query_RecordsDate)
                Call(page, "UC_DatePeriod_select", ((byte)DatePeriedEnum.All).ToString());
                Assert.Equal(DateTime.Today.AddDays(-40), Settings.Default.QueryFromDay);
                Assert.Equal(DateTime.Today.AddDays(-1), Settings.Default.QueryEndDay);
                Assert.Equal("8", Shown(page, SoftwareDefined.LeftTapEnum.BG)[5][1]);

                // a custom range picked in the calendar: the two days holding 95, 190 and 65 and the carbs entry
                Call(page, "UC_DatePeriod_select", ((byte)DatePeriedEnum.Custom).ToString());
                Call(Get(page, "_ucDateRangeCustom"), "_Canlendar_selectRange", new SelectionRange(DateTime.Today.AddDays(-6), DateTime.Today.AddDays(-5)));
                Assert.Equal(new[] { "116.7", "190", "65", "3" }, Column(Shown(page, SoftwareDefined.LeftTapEnum.BG), 1).Take(5).Where((v, i) => i != 3));
                Chart chart = ChartOf(page, SoftwareDefined.LeftTapEnum.BG);
                Assert.Equal(new double[] { 95, 190, 65 }, Ys(chart, "BGSeries"));
                Assert.Equal(new double[] { 60 }, Ys(chart, "CarbsSeries").Where(v => v > 0));
                Assert.Empty(chart.Series["InjectionSeries"].Points);
            });
        }

        [Fact]
        public void PeriodWithoutRecordsShowsZerosAndEmptyCharts()
        {
            OnStatistics(DatePeriedEnum.Custom, page =>
            {
                Call(Get(page, "_ucDateRangeCustom"), "_Canlendar_selectRange", new SelectionRange(new DateTime(2001, 1, 1), new DateTime(2001, 1, 31)));
                Assert.All(Shown(page, SoftwareDefined.LeftTapEnum.BG).Skip(1), row => Assert.All(row.Skip(1), cell => Assert.Contains(cell, new[] { "0", "0%(0)" })));
                Assert.All(Shown(page, SoftwareDefined.LeftTapEnum.BP).Skip(1), row => Assert.All(row.Skip(1), cell => Assert.Contains(cell, new[] { "0", "0%(0)" })));

                // the charts hold only the zero-size points that keep a series from being empty
                Chart bg = ChartOf(page, SoftwareDefined.LeftTapEnum.BG);
                Assert.DoesNotContain(Ys(bg, "CarbsSeries"), v => v > 0);
                foreach (Series series in new[] { bg, ChartOf(page, SoftwareDefined.LeftTapEnum.KET), ChartOf(page, SoftwareDefined.LeftTapEnum.BP) }
                    .SelectMany(c => c.Series.Where(x => x.ChartType == SeriesChartType.Point)))
                    Assert.All(series.Points, p => Assert.Equal(0, p.MarkerSize));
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
                Settings.Default.Hb_Unit = (byte)UnitEnum.mmol;
                try
                {
                    // AC 5.2 3.6 6.6 mmol/L against 3.9-7.2; SYS 15.7 18 14.7 kPa against 12-16; 134.9 133.3 131.8 lb against 110-154
                    Assert.Equal(new[] { "0%(0)", "67%(2)", "33%(1)" }, Column(Shown(page, SoftwareDefined.LeftTapEnum.BG), 3).Skip(5));
                    Assert.Equal(new[] { "33%(1)", "67%(2)", "0%(0)" }, Column(Shown(page, SoftwareDefined.LeftTapEnum.BP), 1).Skip(5));
                    Assert.Equal(new[] { "0%(0)", "100%(3)", "0%(0)" }, Column(Shown(page, SoftwareDefined.LeftTapEnum.BW), 1).Skip(5));
                    // hemoglobin 7.19 mmol/L against 7.45-9.93
                    string[][] mp = Shown(page, SoftwareDefined.LeftTapEnum.CHOL);
                    Assert.Equal(new[] { "0%(0)", "0%(0)", "100%(1)" }, Column(mp, Array.IndexOf(mp[0], MainForm.rm.GetString("G_Hb_C"))).Skip(5));
                }
                finally
                {
                    // the program saves the settings on close; leave the defaults other tests rely on
                    Settings.Default.BG_Unit = (byte)UnitEnum.mgdL;
                    Settings.Default.BP_Unit = (byte)UnitEnum.mmHg;
                    Settings.Default.BW_Unit = (byte)UnitEnum.kg;
                    Settings.Default.Hb_Unit = (byte)UnitEnum.gdL;
                }
            }, (db, u) =>
            {
                TestDb.Sql("UPDATE UserProfile SET TG_Hb_Lo_1_F = 7.45, TG_Hb_Hi_1_F = 9.93");
                Assert.True(db.MRecords_Insert(new List<stMRecords> { Rec(u, 2, "11:00:00", MeterType.MP, 11, "116") }, false));
            });
        }

        // A product that shows neither ketone nor hemoglobin: the grid has a column for each other measure, cholesterol the
        // first, under its own heading and colour. A reading tagged for a column the table doesn't show (exercise, in
        // Finnish) counts in no column, so not in All either.
        [Fact]
        public void TableShowsOnlyTheEnabledMeasuresAndCountsOnlyReadingsOfItsColumns()
        {
            OnStatistics(DatePeriedEnum.week1, page =>
            {
                string[][] mp = Shown(page, SoftwareDefined.LeftTapEnum.CHOL);
                Assert.Equal(new[] { MainForm.rm.GetString("ST_Chole"), "200" }, new[] { mp[0][1], mp[1][1] });
                Control container = (Control)Get(Get(page, "_StatisticTable"), "p_Container");
                Assert.Equal(System.Drawing.Color.FromArgb(241, 90, 36), ((NewPCLink.HOME.H_dataGridView)container.Controls[0]).dataGridView1[1, 1].Style.ForeColor);

                int lang = Settings.Default.LangNo;
                Settings.Default.LangNo = 5;
                try
                {
                    Assert.Equal(new[] { "124.3", "190", "65", "37.5", "7", "14%(1)", "71%(5)", "14%(1)" }, Column(Shown(page, SoftwareDefined.LeftTapEnum.BG), 1));
                }
                finally
                {
                    Settings.Default.LangNo = lang;
                }
            }, (db, u) =>
            {
                TestDb.Sql("UPDATE SysDefine SET IsShowKT = '0', IsShowHb = '0'");
                Assert.True(db.MRecords_Insert(new List<stMRecords> { Rec(u, 2, "10:00:00", MeterType.MP, 9, "200"), Rec(u, 2, "18:00:00", MeterType.MP, 0, "250", "4") }, false));
            });
        }
    }
}
