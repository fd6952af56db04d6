/*
 * A borderless modal dialog for picking an hour and a minute. The constructor seeds the spinners
 * from the given DateTime. OK raises SelectTime with that DateTime's date plus the chosen hour and
 * minute, then closes with DialogResult.OK. Cancel closes without raising the event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NewPCLink.General;

namespace NewPCLink.LogBook
{
    /// <summary>
    /// 選時間的對話框：調整時、分，按 OK 時以 SelectTime 交出原本的日期加上選的時間
    /// </summary>
    public partial class L_TimePicker : G_OverrideForm
    {
        public delegate void SelectTime_Event(DateTime dt);
        public event SelectTime_Event SelectTime;

        private DateTime _DateTime;

        public L_TimePicker(DateTime dt)
        {
            InitializeComponent();
            _BoderColor = SoftwareDefined.color_SFGray;
            _DateTime = dt;
            // Hour and Minute always fall within the spinner ranges of 0 to 23 and 0 to 59, so
            // these assignments stay in range.
            nud_Hour.Value = dt.Hour;
            nud_Minute.Value = dt.Minute;
            pb_Ok.Image = Properties.Resources.ST_ok_click;
            pb_Cancel.Image = Properties.Resources.H_cancel;
            saveUISize();
            // Rescales right after the snapshot, so the dialog opens at the size suited to the
            // current screen.
            reloadSize();
            TopMost = true;
        }

        private void pb_Ok_Click(object sender, EventArgs e)
        {
            if (SelectTime != null)
                SelectTime(_DateTime.Date.AddHours((double)nud_Hour.Value).AddMinutes((double)nud_Minute.Value));
            DialogResult = DialogResult.OK;
            Close();
        }

        private void pb_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #region Window UI
        private void saveUISize()
        {
            this.Tag = new UI_info(this);
            foreach (Control c in this.Controls)
                c.Tag = new UI_info(c);
        }

        private void reloadSize()
        {
            this.Size = Public_Function.getReSize(((UI_info)this.Tag).getSize());
            foreach (Control c in this.Controls)
            {
                UI_info info = (UI_info)c.Tag;
                c.Location = Public_Function.getReLocation(info.getLocalPoint());
                c.Size = Public_Function.getReSize(info.getSize());
                c.Font = Public_Function.getReFont(info.getFont());
            }
        }
        #endregion
    }
}
