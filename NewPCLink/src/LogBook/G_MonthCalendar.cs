/*
 * Date-picker form around a MonthCalendar. The constructor corrects the incoming dates and seeds
 * them through setRange, which is the one place that updates _From, _End and the calendar
 * selection together. monthCalendar1_DateSelected turns clicks into a single day or a two-click
 * range tracked by _bWaitEnd. The OK button reports _From and _End through the event for the
 * current mode before closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NewPCLink.General;

namespace NewPCLink.LogBook
{
    /// <summary>
    /// 選日期的對話框。bRange = true 時選一段日期(先點起日再點迄日，或直接拖曳)，
    /// 按 OK 時以 selectRange 交出(只含日期)；否則選一天，以 SelectDateTime 交出
    /// </summary>
    public partial class G_MonthCalendar : G_OverrideForm
    {
        public delegate void DelegateSelectRange(SelectionRange mRange);
        public event DelegateSelectRange selectRange;
        public delegate void SelectDateTime_Event(DateTime dt);
        public event SelectDateTime_Event SelectDateTime;

        private bool _bRange;
        private DateTime _From;
        private DateTime _End;
        private bool _bWaitEnd = false;//已點了起日，等著點迄日

        public G_MonthCalendar(DateTime from, DateTime end, bool bRange)
        {
            InitializeComponent();
            _BoderColor = SoftwareDefined.color_SFGray;
            _bRange = bRange;
            monthCalendar1.MaxSelectionCount = bRange ? 3660 : 1;
            // A start date outside the calendar's limits falls back to today. An end before the
            // start or after MaxDate becomes the start, and so does any end in single-day mode.
            if (from < monthCalendar1.MinDate || from > monthCalendar1.MaxDate) from = DateTime.Today;
            if (end < from || end > monthCalendar1.MaxDate) end = from;
            if (!bRange) end = from;
            setRange(from, end);
            pb_Ok.Image = Properties.Resources.ST_ok_click;
            pb_Cancel.Image = Properties.Resources.H_cancel;
            TopMost = true;
        }

        private void setRange(DateTime from, DateTime end)
        {
            // Dropping the time of day makes later comparisons and the reported range work on
            // whole days.
            _From = from.Date;
            _End = end.Date;
            monthCalendar1.SelectionRange = new SelectionRange(_From, _End);
        }

        private void monthCalendar1_DateSelected(object sender, DateRangeEventArgs e)
        {
            if (!_bRange)
                setRange(e.Start, e.Start);
            else if (e.Start != e.End)//拖曳選了一段
            {
                // A dragged selection is complete on its own, so any pending two-click range is
                // abandoned.
                setRange(e.Start, e.End);
                _bWaitEnd = false;
            }
            else if (_bWaitEnd)//第二下是迄日，點在起日之前就對調
            {
                // If the start is the 10th and the second click is the 5th, the range becomes the
                // 5th to the 10th.
                if (e.Start < _From) setRange(e.Start, _From); else setRange(_From, e.Start);
                _bWaitEnd = false;
            }
            else
            {
                // After a finished range, the next single click also lands here and starts a new
                // pair.
                setRange(e.Start, e.Start);
                _bWaitEnd = true;
            }
        }

        private void pb_Ok_Click(object sender, EventArgs e)
        {
            if (_bRange)
            {
                // Only the event for the current mode fires, and the form closes with OK even when
                // nothing is subscribed.
                if (selectRange != null) selectRange(new SelectionRange(_From, _End));
            }
            else if (SelectDateTime != null)
                SelectDateTime(_From);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void pb_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #region Window UI
        /// <summary>
        /// 月曆的字型依 MainForm.dRatioBase 縮放，按鈕排在月曆下方置中(月曆的大小要有 handle 才算得出來)
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            int iMargin = Public_Function.getReSizeLength(20);
            monthCalendar1.Font = Public_Function.getReFont(monthCalendar1.Font);
            monthCalendar1.Location = new Point(iMargin, iMargin);
            Size button = Public_Function.getReSize(new Size(150, 50));
            pb_Ok.Size = pb_Cancel.Size = button;
            // Width fits the wider of the calendar and the two buttons plus a gap, with a margin
            // on each side. With margin 20, calendar 300 and buttons 150: max(300, 320) + 40 =
            // 360, so Cancel sits at 180 - 10 - 150 = 20 and OK at 190.
            int iWidth = Math.Max(monthCalendar1.Width, 2 * button.Width + iMargin) + 2 * iMargin;
            int y = monthCalendar1.Bottom + iMargin;
            pb_Cancel.Location = new Point(iWidth / 2 - iMargin / 2 - button.Width, y);
            pb_Ok.Location = new Point(iWidth / 2 + iMargin / 2, y);
            ClientSize = new Size(iWidth, y + button.Height + iMargin);
        }
        #endregion
    }
}
