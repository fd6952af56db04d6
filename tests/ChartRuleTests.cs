/*
 * Converts a glucose reading of 120 and expects 6.6, so the value is cut rather than rounded to
 * 6.7, and expects false for a kPa target.
 */
using NewMSChart.DataDefine;
using NewMSChart.Define;
using NewMSChart.General;
using Xunit;

namespace PcLink.Tests
{
    public class ChartRuleTests
    {
        [Fact]
        public void GlucoseToMmolTruncatesToOneDecimal()
        {
            float mmol;
            Assert.True(UnitConversion.MP_MeterValueToOthers(MPParaTypeEnum.Glucose, UnitEnum.mmol, 120, out mmol));
            Assert.Equal(6.6f, mmol);
            Assert.False(UnitConversion.MP_MeterValueToOthers(MPParaTypeEnum.Glucose, UnitEnum.kPa, 120, out mmol));
        }
    }
}
