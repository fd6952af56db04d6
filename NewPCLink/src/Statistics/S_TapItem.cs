/*
 * A clickable tab for the statistics view: a picture box draws the tab background and a label sits
 * on top showing localized text. The image depends on the tab side (left or right) and on whether
 * the tab is active. Clicking an inactive tab makes it active and raises TabChange. The owner
 * turns other tabs off through SetUnActive.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NewPCLink.Statistics
{
    public partial class S_TapItem : UserControl
    {
        /// <summary>
        /// Handlers receive the tab's new active state; a click only ever passes true.
        /// </summary>
        public delegate void DelegateClick(bool isActive);
        public event DelegateClick TabChange;
        public enum TapEnum { TapL, TapR }

        TapEnum _tap;
        Boolean _Active = false;

        public S_TapItem(TapEnum m_Tap, bool mActive)
        {
            InitializeComponent();
            _tap = m_Tap;
            _Active = mActive;
            initControl();

            // Captured after initControl, so these record the size and font set there; reloadSize
            // reads them back later.
            pb_Img.Tag = new General.UI_info(pb_Img);
            label1.Tag = new General.UI_info(label1);
        }

        /// <summary>
        /// Only the two child controls are shown or hidden; the control itself keeps its
        /// visibility.
        /// </summary>
        public bool SetVisiable
        {
            set
            {
                pb_Img.Visible = value;
                label1.Visible = value;
            }
        }

        public void SetUnActive()
        {
            _Active = false;
            changeImg();
        }

        public void SetActive()
        {
            _Active = true;
            changeImg();
        }

        /// <summary>
        /// Uses the same resource keys as initControl, so the label follows a language change
        /// without rebuilding the tab.
        /// </summary>
        internal void changeContent()
        {
            if (_tap == TapEnum.TapL)
                label1.Text = MainForm.rm.GetString("S_TrendChart");
            else
                label1.Text = MainForm.rm.GetString("S_StandardDay");
        }

        private void initControl()
        {
            // The left tab is 212 px wide and the right one 211 px; the picture box then takes the
            // same size.
            if (_tap == TapEnum.TapL)
            {
                this.Size = new Size(212, 57);
                label1.Text = MainForm.rm.GetString("S_TrendChart");
            }
            else
            {
                this.Size = new Size(211, 57);
                label1.Text = MainForm.rm.GetString("S_StandardDay");
            }

            pb_Img.Size = this.Size;
            pb_Img.Location = new Point(0, 0);

            // Parenting the label to the picture box lets its Transparent background show the tab
            // image, and Dock Fill centers the text over it.
            label1.Parent = pb_Img;
            label1.Font = General.SoftwareDefined.font_L_14;
            label1.ForeColor = General.SoftwareDefined.color_white;
            label1.BackColor = Color.Transparent;
            label1.TextAlign = ContentAlignment.MiddleCenter;
            label1.Dock = DockStyle.Fill;
            label1.Height = pb_Img.Size.Height;
            pb_Img.SizeMode = PictureBoxSizeMode.StretchImage;

            changeImg();
        }

        private void label1_Click(object sender, EventArgs e)
        {
            // Clicking a tab that is already active does nothing.
            if (_Active == false)
            {
                _Active = !_Active;
                changeImg();
                TabChange(_Active);
            }
        }

        private void changeImg()
        {
            Image oldImg = pb_Img.Image;
            switch (_tap)
            {
                case TapEnum.TapL:
                    if (_Active)
                        pb_Img.Image = Properties.Resources.S_TapL_Active;
                    else
                        pb_Img.Image = Properties.Resources.S_TapL;
                    break;

                case TapEnum.TapR:
                    if (_Active)
                        pb_Img.Image = Properties.Resources.S_TapR_Active;
                    else
                        pb_Img.Image = Properties.Resources.S_TapR;
                    break;
            }
            // The old image is disposed only when a different object replaced it, so the image on
            // screen is never released.
            if (oldImg != null && oldImg != pb_Img.Image)
                oldImg.Dispose();
        }

        private void label1_MouseEnter(object sender, EventArgs e)
        {
        }

        private void label1_MouseLeave(object sender, EventArgs e)
        {
        }

        internal void reloadSize()
        {
            pb_Img.Size = General.Public_Function.getReSize(((General.UI_info)pb_Img.Tag).getSize());

            Font fontL = General.Public_Function.getReFont(((General.UI_info)label1.Tag).getFont());
            // For example, a scaled font of 6.5 pt becomes 8 pt in the same family, with regular
            // style.
            if (fontL.Size < 8f)
                fontL = new Font(fontL.FontFamily, 8f);
            label1.Font = fontL;
        }
    }
}
