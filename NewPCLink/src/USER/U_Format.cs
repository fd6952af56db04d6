/*
 * Shows a title over two image buttons that act as a two-way choice. Clicking the left one, or
 * calling setValue(true), sets bSelect to true; the right one sets it to false. changeImage then
 * swaps the clicked and plain images to match, and getValue reports the result. The constructor
 * styles the title and wires the clicks, then saveUISize stores each child's layout in its Tag as
 * a UI_info so reloadSize can rescale for other resolutions. The set* methods change fonts after
 * that point, so they also update the stored UI_info, or the next reloadSize would put back the
 * old font.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using NewPCLink.General;


namespace NewPCLink.USER
{
    public partial class U_Format : UserControl
    {
        /// <summary>
        /// True means the left button is the selected one; false, the starting value, means the
        /// right one.
        /// </summary>
        bool bSelect = false;
        

        public U_Format()
        {
            InitializeComponent();

            // Runs before saveUISize so the UI_info captured for the title holds this styled font,
            // not the designer default.
            initFont();
            saveUISize();
        }

        #region Base
        private void UC_Format_Load(object sender, EventArgs e)
        {


        }
        private void initFont()
        {
            lb_title.Font = SoftwareDefined.U_basic_User_Title_Font;
            lb_title.ForeColor = SoftwareDefined.color_black;
            lb_title.BackColor = Color.Transparent;


            Pb_left.Click += new UC_Label_PictureBox.Click_Event(Left_click);
            Pb_Right.Click += new UC_Label_PictureBox.Click_Event(Right_click);

        }
        /// <summary>
        /// Relies on saveUISize having already put a UI_info in the label's Tag, which the
        /// constructor does before any caller can reach this.
        /// </summary>
        internal void setTitle(string sTitle, Font font, Color color)
        {
            lb_title.Text = sTitle;
            lb_title.Font = font;
            lb_title.ForeColor = color;
            //for U_Format.cs setFont 時UI_info 沒有同時被更改 造成 ReloadSize 不正確 在此同時更改 U_Format.cs也需要修改程式碼
            UI_info info = (UI_info)lb_title.Tag;
            info.setFont(font);
        }
        internal void setLeft(string sTitle, Font font, Color color)
        {
            Pb_left.setLabel(sTitle, font, color);
            //for U_Format.cs setFont 時UI_info 沒有同時被更改 造成 ReloadSize 不正確 在此同時更改 U_Format.cs也需要修改程式碼
            UI_info info = (UI_info)Pb_left.Tag;
            info.setFont(font);
        }
        internal void setRight(string sTitle, Font font, Color color)
        {
            Pb_Right.setLabel(sTitle, font, color);
            //for U_Format.cs setFont 時UI_info 沒有同時被更改 造成 ReloadSize 不正確 在此同時更改 U_Format.cs也需要修改程式碼
            UI_info info = (UI_info)Pb_Right.Tag;
            info.setFont(font);
        }
        internal void VisibleRight(bool bVisable)
        {
            Pb_Right.Visible = bVisable;
        }
        internal void  Left_click()
        {
            bSelect = true;
            changeImage(bSelect);
        }
        internal void Right_click()
        {
            bSelect=false;
            changeImage(bSelect);
        }
        /// <summary>
        /// 其他user control設定
        /// </summary>
        internal void setValue(bool v)
        {
            bSelect = v;
            changeImage(bSelect);
        }
        /// <summary>
        /// The argument becomes the stored state: true gives the left button the clicked image and
        /// the right the plain one, false does the reverse.
        /// </summary>
        void changeImage(bool bSelect_left)
        {
            bSelect = bSelect_left;
            if (bSelect)
            {
                Pb_left.setImage(NewPCLink.Properties.Resources.U_format_click);
                Pb_Right.setImage(NewPCLink.Properties.Resources.U_format);
            }
            else
            {
                Pb_left.setImage(NewPCLink.Properties.Resources.U_format);
                Pb_Right.setImage(NewPCLink.Properties.Resources.U_format_click);
            }
        }
        internal bool getValue()
        {
            return bSelect;
        }

        #endregion

        #region Re Size
        /// <summary>
        /// 設定此UserControl 上的UI 各自在原本解析度的比例位置 存到tag上 
        /// </summary>
        private void saveUISize()
        {
            //  基本 Control Size
            this.Tag = new UI_info(this);
            this.BackgroundImageLayout = ImageLayout.Stretch;

            // Each direct child, the two picture-box buttons included, gets its own snapshot of
            // location, size and font.
            foreach (Control control in this.Controls)
            {
                control.Tag = new UI_info(control);
            }
            reloadSize();

        }
        /// <summary>
        /// 讀取UI 寬高比例 字型大小 來依相對位置排放元件 給相容不同解析度
        /// </summary>
        internal void reloadSize()
        {
            foreach (Control control in this.Controls)
            {
                // These buttons rescale themselves through their own reloadSize, so the UI_info
                // placement below is skipped for them.
                if (control is General.UC_Label_PictureBox)
                {
                    ((General.UC_Label_PictureBox)control).BackgroundImageLayout = ImageLayout.Stretch;
                    ((General.UC_Label_PictureBox)control).reloadSize();
                    continue;
                }
                // For the title label this rescales position, size and font from what was captured
                // at construction or last set by setTitle.
                UI_info info = (UI_info)control.Tag;
                control.Location = Public_Function.getReLocation(info.getLocalPoint());
                control.Size = Public_Function.getReSize(info.getSize());
                control.Font = Public_Function.getReFont(info.getFont());
            }
        }
        #endregion


        /// <summary>
        /// 拿掉閃屏
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.Style &= ~0x02000000; // Turn off WS_CLIPCHILDREN
                return cp;
            }
        }
    }
}
