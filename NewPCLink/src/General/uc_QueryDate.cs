/*
 * Shows the current query range as "from~to" between previous and next arrows, laid out in code
 * over a date bar image. The range itself lives in Settings.Default.QueryFromDay and QueryEndDay.
 * Each arrow handler asks Public_Function.getActionFromDate to move it, copies both settings into
 * the fields, redraws the label and raises changeRange. changeDateRange re-reads the settings
 * after other code changes them and hides the arrows for the All and Custom periods.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NewMSChart;
using NewPCLink.Properties;
using NewPCLink.LogBook;

namespace NewPCLink.General
{
    public partial class uc_QueryDate : UserControl
    {
        #region PrivateValue
        /// <summary>
        /// These are copies of the settings that showDate formats, so they must be refreshed from
        /// Settings before it is called.
        /// </summary>
        private DateTime _FromDate;
        private DateTime _EndDate;
        #endregion
        #region EventHandler
        public delegate void DelegateChangeRange();
        /// <summary>
        /// Both arrow handlers invoke this without a null check, so a subscriber must be attached
        /// before an arrow can be clicked.
        /// </summary>
        public event DelegateChangeRange changeRange;
        #endregion
        #region PublicFunction
        public uc_QueryDate()
        {
            InitializeComponent();
            setUI();
            saveUISize();
        }
        /// <summary>
        /// With a 360x49 control and 25-pixel buttons, iLocalY = (49-25-2)/2 = 11. That puts
        /// previous at (8,11) and next at (327,11). The label is 294x47 at x = 8+25+4 = 37.
        /// </summary>
        private void setUI()
        {
            int iSpace = 8;
            int iLocalY = 0;
            int iBtnWidth = 25;
            this.Size = new System.Drawing.Size(360, 49);
            pb_img.Size = this.Size;
            pb_img.Image = NewPCLink.Properties.Resources.S_DateBar;
            pb_img.BackColor = SoftwareDefined.color_black;
            pb_Pervious.Size = new Size(iBtnWidth, iBtnWidth);
            pb_Next.Size = new Size(iBtnWidth, iBtnWidth);

            iLocalY = Convert.ToInt16((this.Size.Height - iBtnWidth - 2) / 2);
            pb_Pervious.Location = new Point(iSpace, iLocalY);
            pb_Next.Location = new Point(this.Size.Width - iBtnWidth - iSpace, iLocalY);
            pb_Pervious.Image = NewPCLink.Properties.Resources.S_Previous;
            pb_Next.Image = NewPCLink.Properties.Resources.S_Next;

            //--------------------------
            // l_Date
            //--------------------------
            l_Date.Font = SoftwareDefined.font_L_18;
            l_Date.Size = new System.Drawing.Size(this.Size.Width - 2 * iSpace - 2 * iBtnWidth, this.Size.Height - 2);
            l_Date.Location = new Point(pb_Pervious.Location.X + iBtnWidth + iSpace / 2, 1);
            l_Date.BackColor = Color.Transparent;
            l_Date.TextAlign = ContentAlignment.MiddleCenter;

            _FromDate = Settings.Default.QueryFromDay;
            _EndDate = Settings.Default.QueryEndDay;
            showDate();
        }
        public void changeDateRange()
        {
            _EndDate = Settings.Default.QueryEndDay;
            _FromDate = Settings.Default.QueryFromDay;
            // Only the arrow visibility depends on the period. This method does not raise
            // changeRange.
            switch ((NewMSChart.Define.DatePeriedEnum)Settings.Default.DatePeriod)
            {
                case NewMSChart.Define.DatePeriedEnum.All:
                case NewMSChart.Define.DatePeriedEnum.Custom:
                    // previous && next
                    pb_Next.Visible = false;
                    pb_Pervious.Visible = false;
                    break;
                default:
                    pb_Next.Visible = true;
                    pb_Pervious.Visible = true;
                    break;
            }

            showDate();
        }
        private void showDate()
        {
            string _From = string.Empty;
            string _End = string.Empty;
            _From = _FromDate.convertDateToString(Public_Function.getDateFormat());
            _End = _EndDate.convertDateToString(Public_Function.getDateFormat());
            // Both ends use the format from getDateFormat, joined by "~".
            l_Date.Text = _From + "~" + _End;
        }
        private void pb_Next_Click(object sender, EventArgs e)
        {
            // getActionFromDate must run first because the lines after it read the moved range
            // back from Settings.
            Public_Function.getActionFromDate(SoftwareDefined.QueryActionEnum.Next);
            _FromDate = Settings.Default.QueryFromDay;
            _EndDate = Settings.Default.QueryEndDay;
            showDate();
            changeRange();
        }

        private void pb_Pervious_Click(object sender, EventArgs e)
        {
            Public_Function.getActionFromDate(SoftwareDefined.QueryActionEnum.Previous);
            _FromDate = Settings.Default.QueryFromDay;
            _EndDate = Settings.Default.QueryEndDay;
            showDate();
            changeRange();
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
        /// Positions and sizes are rescaled from each child's Tag, and only Label fonts are
        /// rescaled. The arrow images scale through the StretchImage mode set in saveUISize.
        /// </summary>
        internal void reloadSize()
        {
            foreach (Control o in Controls)
            {
                UI_info ui_temp = (UI_info)o.Tag;
                o.Location = Public_Function.getReLocation(ui_temp.getLocalPoint());
                o.Size = Public_Function.getReSize(ui_temp.getSize());

                if (o is Label)  
                    o.Font = Public_Function.getReFont(ui_temp.getFont());
            }
        }
        #endregion
    }
}
