/*
 * A composite clickable control with a stretched picture on the left and a label on the right.
 * Clicks on the picture, the label or the control surface all raise one parameterless Click event.
 * The constructor stores each child's designer layout in its Tag as UI_info, so reloadSize can
 * rescale from those original values. The owner must also put a UI_info in this control's own Tag
 * before calling reloadSize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NewPCLink.General
{
    /// <summary>
    /// 左邊圖示(如單選圈)加右邊文字的按鈕，點圖示、文字或底圖都觸發 Click
    /// </summary>
    public partial class UC_Label_PictureBox : UserControl
    {
        public delegate void Click_Event();
        /// <summary>
        /// Hides the inherited Click; the designer routes the picture's, the label's and the
        /// control's own base Click to UC_Label_PictureBox_Click, which raises this event.
        /// </summary>
        public new event Click_Event Click;

        public UC_Label_PictureBox()
        {
            InitializeComponent();
            // Taken right after InitializeComponent, before any rescaling, so reloadSize always
            // scales from designer values instead of compounding earlier scaling.
            pb_Img.Tag = new UI_info(pb_Img);
            lb_Label.Tag = new UI_info(lb_Label);
        }

        internal void setImage(Image image)
        {
            pb_Img.Image = image;
        }

        internal void setLabel(string sText, Font font, Color color)
        {
            lb_Label.Text = sText;
            lb_Label.Font = font;
            lb_Label.ForeColor = color;
        }

        private void UC_Label_PictureBox_Click(object sender, EventArgs e)
        {
            // Does nothing when no handler is attached.
            if (Click != null) Click();
        }

        /// <summary>
        /// 本身的位置尺寸與文字字型取自外層存在 Tag 的 UI_info，圖示與文字依設計稿等比例縮放
        /// </summary>
        internal void reloadSize()
        {
            // Fails if the owner has not stored a UI_info in Tag; the label font is scaled from
            // this outer info, not from the label's own snapshot.
            UI_info info = (UI_info)this.Tag;
            this.Location = Public_Function.getReLocation(info.getLocalPoint());
            this.Size = Public_Function.getReSize(info.getSize());
            foreach (Control c in this.Controls)
            {
                UI_info ui = (UI_info)c.Tag;
                c.Location = Public_Function.getReLocation(ui.getLocalPoint());
                c.Size = Public_Function.getReSize(ui.getSize());
            }
            lb_Label.Font = Public_Function.getReFont(info.getFont());
        }
    }
}
