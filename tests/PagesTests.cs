/*
 * Checks how the statistics trend charts turn a stored record row into a chart point. The static
 * toRecord methods scale stored values, convert units and judge each value against the targets in
 * the static MainForm._User_Profile, so every test sets those targets first. Settings.Default is
 * shared static state as well.
 */
using System.Data;
using NewMSChart.DataDefine;
using NewMSChart.Define;
using NewPCLink;
using NewPCLink.Statistics;
using Xunit;

namespace PcLink.Tests
{
    // Statistics trend charts: how a stored MRecords row becomes a chart point.
    // The settings keep their defaults: BW_Unit kg, Irt_Unit Celsius.
    public class PagesTests
    {
        /// <summary>
        /// Builds a one-row table of string columns with a fixed date and time, as toRecord reads
        /// them.
        /// </summary>
        static DataRow Row(string para1Type, string para1Value, string para2Value)
        {
            DataTable dt = new DataTable();
            foreach (string c in new[] { "mDate", "mTime", "Para1Type", "Para1Value", "Para2Value" })
                dt.Columns.Add(c, typeof(string));
            return dt.Rows.Add("2024.05.17", "08:30", para1Type, para1Value, para2Value);
        }

        [Fact]
        public void ScaleReadingStoredInTenthsIsShownInTheUnitAndJudgedOnTheMeterValue()
        {
            // Weight targets are 50 to 70 and BMI targets 18 to 25.
            MainForm._User_Profile = new stUserProfile { TG_BW_Lo = 50, TG_BW_Hi = 70, TG_BMI_Lo = 18, TG_BMI_Hi = 25 };

            // Values stored in tenths: "725" becomes 72.5 and "231" becomes 23.1. 72.5 is above
            // 70, so it is High; 23.1 is inside 18 to 25.
            Paras2Records kg = S_Para2TrendChart.toRecord(Para2TypeEnum.Weight, Para2TypeEnum.BMI, UnitEnum.kg, Row("0", "725", "231"));
            Assert.Equal(72.5f, kg.Para1Value);
            Assert.Equal(23.1f, kg.Para2Value);
            Assert.Equal(RangeEnum.High, kg.Para1Status);
            Assert.Equal(RangeEnum.InRange, kg.Para2Status);

            // 72.5 kg = 159.83 lb, cut to one decimal; the status still comes from 72.5 kg
            Paras2Records lb = S_Para2TrendChart.toRecord(Para2TypeEnum.Weight, Para2TypeEnum.BMI, UnitEnum.pound, Row("0", "725", "231"));
            Assert.Equal(159.8f, lb.Para1Value);
            Assert.Equal(RangeEnum.High, lb.Para1Status);
        }

        [Fact]
        public void OximeterReadingIsTakenAsStoredAgainstSpO2AndPulseTargets()
        {
            // Only the SpO2 low target is set here. Pulse targets are 60 to 100.
            MainForm._User_Profile = new stUserProfile { TG_O2_Lo = 95, TG_HR_Lo = 60, TG_HR_Hi = 100 };

            // SpO2 and pulse are taken as stored, without scaling: 93 is below 95 and so Low,
            // while 72 is in range.
            Paras2Records rec = S_Para2TrendChart.toRecord(Para2TypeEnum.SPO2, Para2TypeEnum.HR, UnitEnum.kg, Row("0", "93", "72"));
            Assert.Equal(93f, rec.Para1Value);
            Assert.Equal(72f, rec.Para2Value);
            Assert.Equal(RangeEnum.Low, rec.Para1Status);
            Assert.Equal(RangeEnum.InRange, rec.Para2Status);
        }

        [Fact]
        public void TemperatureInTenthsGetsItsSiteTagFromTheHexParaType()
        {
            MainForm._User_Profile = new stUserProfile { TG_IRT_GEN_Lo = 35.5m, TG_IRT_GEN_Hi = 37.5m, TG_IRT_Child_Lo = 36m, TG_IRT_Child_Hi = 37.5m };
            // Set explicitly because Settings.Default keeps its value from earlier tests in the
            // same process.
            NewPCLink.Properties.Settings.Default.Irt_Unit = (byte)UnitEnum.celsius;

            // Para1Type 1 = forehead -> GEN site
            Paras1Records forehead = S_Para1TrendChart.toRecord(Para1TypeEnum.IRT, Row("1", "381", "0"));
            // "381" in tenths is 38.1, which is above the general high of 37.5 and so High.
            Assert.Equal(38.1f, forehead.Para1Value);
            Assert.Equal(Para1TagEnum.GEN, forehead.IrtTag);
            Assert.Equal(RangeEnum.High, forehead.Para1Status);

            // Para1Type 6 = children -> Children site
            Paras1Records child = S_Para1TrendChart.toRecord(Para1TypeEnum.IRT, Row("6", "368", "0"));
            Assert.Equal(Para1TagEnum.Children, child.IrtTag);
            Assert.Equal(RangeEnum.InRange, child.Para1Status);
        }
    }
}
