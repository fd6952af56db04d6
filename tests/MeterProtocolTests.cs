/*
 * Checks the meter library's 8-byte frame checksum helpers and its record classes, which decode an
 * 8-byte record into a date and time, values and status fields.
 */
using System;
using TeldaLor.PcLink.Meter;
using TeldaLor.PcLink.Meter.Record;
using Xunit;

namespace PcLink.Tests
{
    // TeldaLorPcLink's frame and record rules (frames: 51 CMD D0 D1 D2 D3 A5 CS).
    public class MeterProtocolTests
    {
        [Fact]
        public void FrameChecksumIsLowByteOfSum()
        {
            Assert.True(MeterCmdUtil.IsDoLastByteCheckSumSuccess(new byte[] { 0x51, 0x25, 0xB1, 0x30, 0x1E, 0x08, 0xA5, 0x22 }));
            // The same frame with only the last byte changed fails the check.
            Assert.False(MeterCmdUtil.IsDoLastByteCheckSumSuccess(new byte[] { 0x51, 0x25, 0xB1, 0x30, 0x1E, 0x08, 0xA5, 0x23 }));
            // A 7-byte command comes back as 8 bytes: the first seven unchanged, followed by the
            // checksum.
            Assert.Equal(new byte[] { 0x51, 0x24, 0, 0, 0, 0, 0xA3, 0x18 },
                MeterCmdUtil.AppendOneByteCheckSumToCmd(new byte[] { 0x51, 0x24, 0, 0, 0, 0, 0xA3 }));
        }

        [Fact]
        public void GlucoseRecordDecodedFromItsBytes()
        {
            // glucose 120 mg/dL, before meal, 2024-05-17 08:30
            BloodGlucose bg = new BloodGlucose(new byte[] { 0xB1, 0x30, 0x1E, 0x08, 0x78, 0x00, 0x19, 0x40 });
            Assert.Equal(new DateTime(2024, 5, 17, 8, 30, 0), bg.MeasureDateTime);
            Assert.Equal(120, bg.Value);
            Assert.Equal(BloodParameter1.AC, bg.BloodPara1);
            Assert.Equal(BloodParameter2.Glucose, bg.BloodPara2);
        }

        [Fact]
        public void PressureRecordDecodedFromItsBytes()
        {
            // This pressure record decodes to the same date and time as the glucose record above.
            BloodPressure bp = new BloodPressure(new byte[] { 0xB1, 0x30, 0x1E, 0x28, 0x78, 0x5D, 0x50, 0x48 });
            Assert.Equal(new DateTime(2024, 5, 17, 8, 30, 0), bp.MeasureDateTime);
            Assert.Equal(120, bp.Systolic);
            Assert.Equal(80, bp.Diastolic);
            Assert.Equal(93, bp.MeanPreasure);
            Assert.Equal(72, bp.Pulse);
            Assert.False(bp.IsArrhythmia);
            // The arrhythmia flag and the heartbeat status are reported separately: one can be
            // false while the other reports a rate status.
            Assert.Equal(IHBStatusEnum.TachycardiaOrBradycardia, bp.IHBStatus);
        }
    }
}
