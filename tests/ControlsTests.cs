/*
 * Tests shared WinForms controls by calling their private event handlers through reflection
 * instead of sending real clicks. Click looks up a non-public instance method on the static type T
 * and invokes it with a null sender and the given arguments. ClickDay builds a one-day
 * DateRangeEventArgs and passes it to a calendar's date handler. The static constructor sets a
 * font family before any control is built.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using NewPCLink;
using NewPCLink.General;
using NewPCLink.HOME;
using NewPCLink.LogBook;
using Xunit;

namespace PcLink.Tests
{
    /// <summary>
    /// Rules the shared controls carry for a job; clicks are sent to the controls' own handlers.
    /// </summary>
    public class ControlsTests
    {
        static ControlsTests()
        {
            // SoftwareDefined's fonts are made from MainForm's font families, which MainForm's constructor sets.
            if (MainForm._FontLight == null) MainForm._FontLight = new FontFamily("Arial");
        }

        private static void Click<T>(T control, string handler, EventArgs e)
        {
            // The lookup uses typeof(T), not the runtime type, so a handler declared on a base
            // class needs that base as T. The null sender means the handlers must not read sender.
            typeof(T).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { null, e });
        }

        private static void ClickDay<T>(T calendar, DateTime day)
        {
            Click(calendar, "monthCalendar1_DateSelected", new DateRangeEventArgs(day, day));
        }

        [Fact]
        public void MonthCalendarHandsTwoClickedDaysAsARangeInDateOrder()
        {
            SelectionRange range = null;
            G_MonthCalendar cal = new G_MonthCalendar(new DateTime(2024, 3, 1), new DateTime(2024, 3, 7), true);
            cal.selectRange += r => range = r;
            // Days are clicked latest first; the range must still come back in date order.
            ClickDay(cal, new DateTime(2024, 3, 20));
            ClickDay(cal, new DateTime(2024, 3, 12));
            Click(cal, "pb_Ok_Click", EventArgs.Empty);
            Assert.Equal(new DateTime(2024, 3, 12), range.Start);
            Assert.Equal(new DateTime(2024, 3, 20), range.End);
        }

        [Fact]
        public void MonthCalendarHandsTheGivenRangeAsWholeDaysWhenNothingIsClicked()
        {
            SelectionRange range = null;
            // The times 10:30 and 23:59 are expected to drop to midnight of their days.
            G_MonthCalendar cal = new G_MonthCalendar(new DateTime(2024, 3, 1, 10, 30, 0), new DateTime(2024, 3, 7, 23, 59, 0), true);
            cal.selectRange += r => range = r;
            Click(cal, "pb_Ok_Click", EventArgs.Empty);
            Assert.Equal(new DateTime(2024, 3, 1), range.Start);
            Assert.Equal(new DateTime(2024, 3, 7), range.End);
        }

        [Fact]
        public void MonthCalendarForOneDayHandsTheClickedDayAndNoRange()
        {
            DateTime picked = DateTime.MinValue;
            bool rangeRaised = false;
            // With false, the test expects only SelectDateTime to be raised, and never
            // selectRange.
            G_MonthCalendar cal = new G_MonthCalendar(new DateTime(1980, 5, 2), new DateTime(1980, 5, 2), false);
            cal.SelectDateTime += d => picked = d;
            cal.selectRange += r => rangeRaised = true;
            ClickDay(cal, new DateTime(1980, 6, 15));
            Click(cal, "pb_Ok_Click", EventArgs.Empty);
            Assert.Equal(new DateTime(1980, 6, 15), picked);
            Assert.False(rangeRaised);
        }

        [Fact]
        public void TimePickerKeepsTheDateAndTakesTheChosenHourAndMinute()
        {
            DateTime picked = DateTime.MinValue;
            L_TimePicker picker = new L_TimePicker(new DateTime(2024, 5, 6, 7, 8, 9));
            picker.SelectTime += d => picked = d;
            BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
            ((NumericUpDown)typeof(L_TimePicker).GetField("nud_Hour", field).GetValue(picker)).Value = 21;
            ((NumericUpDown)typeof(L_TimePicker).GetField("nud_Minute", field).GetValue(picker)).Value = 45;
            Click(picker, "pb_Ok_Click", EventArgs.Empty);
            Assert.Equal(new DateTime(2024, 5, 6, 21, 45, 0), picked);
        }

        [Fact]
        public void ComboboxRaisesSelectWithTheChosenValueAndShowsIt()
        {
            string selected = null;
            int raised = 0;
            UC_Combobox2 cb = new UC_Combobox2();
            cb.addItem("mg/dL", "0");
            cb.addItem("mmol/L", "1");
            cb.addItem("+", "+");
            cb.select += s => { selected = s; raised++; };
            // Setting the selection from code must not raise select; the count stays 0.
            cb.setSelect("0");
            Assert.Equal(0, raised);
            Assert.Equal("mg/dL", cb.Text);

            // Column 0, row 1 picks the second item added, "mmol/L".
            Click(cb, "dataGridView1_CellClick", new DataGridViewCellEventArgs(0, 1));
            Assert.Equal("1", selected);
            Assert.Equal("mmol/L", cb.UC_NowValue.sText);
            Assert.Equal("1", cb.UC_NowValue.sValue);
            Assert.Equal("mmol/L", cb.Text);

            // "+" is an action (add a user), not a choice: it is raised but the shown item stays
            Click(cb, "dataGridView1_CellClick", new DataGridViewCellEventArgs(0, 2));
            Assert.Equal("+", selected);
            Assert.Equal("1", cb.UC_NowValue.sValue);
            // Both clicks raised select, including the "+" action that left the shown item alone.
            Assert.Equal(2, raised);
        }

        [Fact]
        public void ScrollBarWheelMovesBySmallChangeWithinZeroToHundred()
        {
            H_ScrollBar sb = new H_ScrollBar { SmallChange = 30 };
            int changes = 0;
            sb.ValueChanged += (s, e) => changes++;
            MouseEventArgs down = new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120);
            // Starting at 0, each downward notch adds 30: 30, 60, 90, then 100 clamped, and the
            // fifth changes nothing, so four events.
            for (int i = 0; i < 5; i++) sb.setMouseWheel(down);
            Assert.Equal(100, sb.Value);
            Assert.Equal(4, changes);
            sb.setMouseWheel(new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
            Assert.Equal(70, sb.Value);
            // Values below the range are clamped up to 0.
            sb.Value = -5;
            Assert.Equal(0, sb.Value);
        }

        [Fact]
        public void AskMessageBoxAnswersOkOrCancel()
        {
            G_Ask_MessageBox yes = new G_Ask_MessageBox("?");
            // The handler lives on G_MessageBox, so that type is named for the reflective lookup.
            Click<G_MessageBox>(yes, "pb_Ok_Click", EventArgs.Empty);
            Assert.Equal(DialogResult.OK, yes.DialogResult);
            G_Ask_MessageBox no = new G_Ask_MessageBox("?");
            Click<G_MessageBox>(no, "pb_Cancel_Click", EventArgs.Empty);
            Assert.Equal(DialogResult.Cancel, no.DialogResult);
        }

        [Fact]
        public void RoundedPathLeavesTheCornersOut()
        {
            // A 200 by 100 path with corner size 40: points near two corners lie outside, the
            // centre and the top edge midpoint inside.
            using (GraphicsPath gp = H_dataGridView.Create(0, 0, 200, 100, 40))
            {
                Assert.False(gp.IsVisible(1, 1));
                Assert.False(gp.IsVisible(198, 98));
                Assert.True(gp.IsVisible(100, 50));
                Assert.True(gp.IsVisible(100, 1));
            }
        }
    }
}
