/*
 * Shows the query range as two date labels with a localized "to" between them, and opens a
 * G_MonthCalendar dialog when the calendar icon, the background, the dash or either date is
 * clicked. A range picked in the dialog is written to Settings.Default.QueryFromDay and
 * QueryEndDay, then showDate redraws from those settings and changeRange is raised. showDate
 * reloads _FromDate and _EndDate from the settings every time, so the fields only mirror them.
 * saveUISize stores design geometry in each child's Tag, and reloadSize reapplies it scaled.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using NewMSChart;
using NewPCLink.Properties;
using NewPCLink.LogBook;
namespace NewPCLink.General
{
    public partial class uc_QueryDateCustom : UserControl
    {
        #region PrivateValue
        /// <summary>
        /// These are overwritten from Settings on every showDate call.
        /// </summary>
        private DateTime _FromDate;
        private DateTime _EndDate;
        /// <summary>
        /// A new dialog is created on each click and disposed once ShowDialog returns.
        /// </summary>
        private G_MonthCalendar _Canlendar;
        #endregion
        #region EventHandler
        internal delegate void DelegateChangeRange();
        /// <summary>
        /// Raised after a calendar selection without a null check, so a subscriber must be attached
        /// before a range can be picked.
        /// </summary>
        internal event DelegateChangeRange changeRange;
        internal delegate void Reply_Event();
        internal event Reply_Event Reply;
        #endregion
        #region PublicFunction
        public uc_QueryDateCustom()
        {
            InitializeComponent();
            init();
            setUI();
            saveUISize();
        }
        private void init()
        {
            // This holds today only until setUI's showDate call replaces it with the stored
            // setting.
            _FromDate = DateTime.Today;
        }
       
        /// <summary>
        /// Only the date part of each end is stored, so any time of day in the selection is
        /// dropped.
        /// </summary>
        private void _Canlendar_selectRange(SelectionRange mRange)
        {
            Settings.Default.QueryFromDay=mRange.Start.Date;
            Settings.Default.QueryEndDay = mRange.End.Date;
            showDate();
            changeRange();
        }
        /// <summary>
        /// With a 360x49 control and a 41x37 icon, iLocalY = (49-37-2)/2 = 5, so the icon sits at
        /// (8,5). The from label starts at x = 8+41+4 = 53, the dash at 53+135 = 188, and the end
        /// label at 188 plus the dash's width.
        /// </summary>
        private void setUI()
        {
            int iSpace = 8;
            int iLocalY = 0;
            int iBtnWidth = 41;
            int iBtnHeight = 37;
            this.Size = new System.Drawing.Size(360, 49);
            pb_img.Size = this.Size;

            pb_img.Image = NewPCLink.Properties.Resources.S_DateBar;
            pb_img.BackColor = SoftwareDefined.color_black;
            iLocalY = Convert.ToInt16((this.Size.Height - iBtnHeight - 2) / 2);
            pb_calendar.Location = new Point(iSpace, iLocalY);
            pb_calendar.Image = NewPCLink.Properties.Resources.U_calendar;
            pb_calendar.Size = new Size(iBtnWidth, iBtnHeight);
            //--------------------------
            // mt_FromDate
            //--------------------------
            mtb_FromDate.Font = SoftwareDefined.font_L_18;
            mtb_EndDate.Font = SoftwareDefined.font_L_18;
            l_Dash.Font = SoftwareDefined.font_L_18;
            mtb_FromDate.Size = new Size(135, 30);
            mtb_EndDate.Size = new Size(135, 30);
            l_Dash.Text = MainForm.rm.GetString("H_To");

            mtb_FromDate.Location = new Point(pb_calendar.Location.X + iBtnWidth + iSpace / 2, 11);
            // This uses l_Dash's width at this point, after its font and text have been set above.
            mtb_EndDate.Location = new Point(mtb_FromDate.Location.X + mtb_FromDate.Size.Width + l_Dash.Size.Width, 11);

            l_Dash.Location = new Point(mtb_FromDate.Location.X + mtb_FromDate.Size.Width, 11);
            // The background, the dash and both date labels share the icon's handler, so any click
            // on the bar opens the calendar.
            pb_img.Click += new EventHandler(pb_calendar_Click);
            l_Dash.Click += new EventHandler(pb_calendar_Click);
            mtb_FromDate.Click += new EventHandler(pb_calendar_Click);
            mtb_EndDate.Click += new EventHandler(pb_calendar_Click);
            showDate();

        }
        /// <summary>
        /// Unlike a calendar selection, this only redraws and raises no event.
        /// </summary>
        public void changeDateRange()
        {
            _FromDate = Settings.Default.QueryFromDay;
            _EndDate = Settings.Default.QueryEndDay;
            showDate();
        }
        private void pb_calendar_Click(object sender, EventArgs e)
        {
            // The dialog starts on the range currently stored in Settings. The handler is attached
            // to this new instance only, so handlers do not pile up across clicks.
            _Canlendar = new G_MonthCalendar(Settings.Default.QueryFromDay,Settings.Default.QueryEndDay, true);
            _Canlendar.selectRange += new G_MonthCalendar.DelegateSelectRange(_Canlendar_selectRange);
            _Canlendar.ShowDialog();
            _Canlendar.Dispose();
        }
        private void showDate()
        {
            string _From = string.Empty;
            string _End = string.Empty;
            _FromDate = Settings.Default.QueryFromDay;
            _EndDate = Settings.Default.QueryEndDay;
            _From = _FromDate.convertDateToString(Public_Function.getDateFormat());
            _End = _EndDate.convertDateToString(Public_Function.getDateFormat());
            mtb_FromDate.Text = _From;
            mtb_EndDate.Text = _End;
        }
        private void DateError()
        {
            G_Tick_MessageBox _g = new G_Tick_MessageBox(MainForm.rm.GetString("H_DateError"), false, 1, false);
            _g.ShowDialog();
        }

        /// <summary>
        /// Empty text or text that fails the exact parse moves focus back to the box and returns
        /// false. DateFormat "0" requires MM/dd/yyyy and any other value requires dd/MM/yyyy, both
        /// in the invariant culture. A first field above 12, for example, fails under "0".
        /// </summary>
        private bool validation(MaskedDateTextBox mdtb)
        {
            string Text = mdtb.Text;
            if (Text == string.Empty)
            {
                mdtb.Focus();
                return false;
            }
            try
            {
                if (Settings.Default.DateFormat == "0") // mm/dd/yyyy
                {
                    DateTime da = DateTime.ParseExact(Text, "MM/dd/yyyy", CultureInfo.InvariantCulture); 
                }
                else
                {
                    DateTime da = DateTime.ParseExact(Text, "dd/MM/yyyy", CultureInfo.InvariantCulture); 
                }
            }
            catch
            {

                mdtb.Focus();
                return false;
            }
            return true;
        }
        #endregion
        #region Window UI
        private void saveUISize()
        {
            foreach (Control o in Controls)
            {
                // 設定背景顯示的模式
                if (o is PictureBox)
                {
                    ((PictureBox)o).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)o).BackgroundImageLayout = ImageLayout.Stretch;
                }
                //加入並儲存該表單主要物件的屬性
                o.Tag = new UI_info(o);
            }
        }
        /// <summary>
        /// Fonts are rescaled only for MaskedDateTextBox and Label children. The picture boxes
        /// scale their images through the stretch mode set in saveUISize.
        /// </summary>
        internal void reloadSize()
        {
            foreach (Control o in Controls)
            {
                UI_info ui_temp = (UI_info)o.Tag;
                o.Location = Public_Function.getReLocation(ui_temp.getLocalPoint());
                o.Size = Public_Function.getReSize(ui_temp.getSize());

                if (o is MaskedDateTextBox)
                    o.Font = Public_Function.getReFont(ui_temp.getFont());

                if (o is Label)
                    o.Font = Public_Function.getReFont(ui_temp.getFont());
            }
        }
        #endregion
    }
}
