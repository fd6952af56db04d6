/*
 * Shows a clickable tile made of a background picture, an icon picture and a text label stacked in
 * one control, with separate enabled and disabled image pairs. setUI rescales the layout, stores
 * both pairs, shows the enabled pair and sizes the icon from its image. setEnable later swaps
 * between the stored pairs, and a click on any of the three children raises User_click. The
 * constructor stores each child's designer layout in its Tag, which reloadSize uses to rescale.
 */
using NewPCLink.General;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NewPCLink.LogBook
{
    public class L_image_label : UserControl
    {
        #region 建構/解構子...
        public L_image_label()
        {
            InitializeComponent();
            saveUISize();
        }
        #endregion

        #region 屬性...
        /// <summary>
        /// These stay null until setUI runs, so calling setEnable earlier clears both pictures.
        /// </summary>
        Image backGround_Enable;
        Image icon_Enable;
        Image backGround_Disable;
        Image icon_Disable;
        #endregion

        #region 事件...
        /// <summary>
        /// 外部使用註冊事件用
        /// </summary>
        internal event User_click_Event User_click;
        #endregion

        #region 方法...
        /// <summary>
        /// 外部使用代理器名稱
        /// </summary>
        internal delegate void User_click_Event();

        /// <summary>
        /// 設定背景、icon、文字
        /// </summary>
        public void setUI(Image backGround_E, Image icon_E, string lable, Image backGround_D, Image icon_D)
        {
            // This runs before the icon is resized, so the icon size set below survives it; a
            // later reloadSize puts pb_icon back to its stored designer size.
            this.reloadSize();

            backGround_Enable = backGround_E;
            icon_Enable = icon_E;
            backGround_Disable = backGround_D;
            icon_Disable = icon_D;

            pb_background.BackgroundImage = backGround_Enable;
            pb_icon.BackgroundImage = icon_Enable;
            // The icon box takes icon_E's own size through getReSize, so icon_E must not be null,
            // and the disabled icon is shown in a box of that same size.
            pb_icon.Size = Public_Function.getReSize(icon_Enable.Size);

            label1.Text = lable;
        }

        /// <summary>
        /// 因為是用兩個picturebox+Label三個物件進行疊圖的所以點擊事件是三個物件都要註冊
        /// </summary>
        private void L_image_Click(object sender, EventArgs e)
        {
            // Handlers get no arguments, so subscribers cannot tell which of the three children
            // was clicked.
            if (User_click != null)
                User_click();
        }

        /// <summary>
        /// 外部設定label顯示字串值
        /// </summary>
        internal void setLabel(string sMsg)
        {
            label1.Text = sMsg;
        }

        /// <summary>
        /// 外部更改使用狀態
        /// </summary>
        internal void setEnable(bool p)
        {
            // Only the images change; Enabled and the click wiring stay as they are, so clicks
            // still raise User_click while the disabled pair is shown.
            if (p)
            {
                pb_background.BackgroundImage = backGround_Enable;
                pb_icon.BackgroundImage = icon_Enable;
            }
            else
            {
                pb_background.BackgroundImage = backGround_Disable;
                pb_icon.BackgroundImage = icon_Disable;
            }
        }

        /// <summary>
        /// 設定文字位置的Align方式
        /// </summary>
        internal void setTextAlign(ContentAlignment contentAlignment)
        {
            this.label1.TextAlign = contentAlignment;
        }

        #region 依照解析度重新調整整個頁面的顯示
        /// <summary>
        /// 存放設計UI時原始UI資訊
        /// </summary>
        private void saveUISize()
        {
            this.Tag = new UI_info(this);
            // Only direct children get a Tag, and reloadSize expects a UI_info in the Tag of every
            // direct child.
            foreach (Control ctl in this.Controls)
            {
                UI_info ui = new UI_info(ctl);
                ctl.Tag = ui;
            }
        }

        /// <summary>
        /// 重新依照解析度進行UI調整
        /// </summary>
        internal void reloadSize()
        {
            this.Size = Public_Function.getReSize((this.Tag as UI_info).getSize());
            this.BackgroundImageLayout = ImageLayout.Stretch;
            foreach (Control ctl in this.Controls)
            {
                if (ctl is PictureBox)
                {
                    (ctl as PictureBox).SizeMode = PictureBoxSizeMode.StretchImage;
                    (ctl as PictureBox).BackgroundImageLayout = ImageLayout.Stretch;
                }
                UI_info ui = (ctl.Tag as UI_info);
                // Location, size and font come from the stored values, not the current ones.
                ctl.Location = Public_Function.getReLocation(ui.getLocalPoint());
                ctl.Size = Public_Function.getReSize(ui.getSize());
                ctl.Font = Public_Function.getReFont(ui.getFont());
            }
        }
        #endregion
        #endregion

        #region 元件設計...
        private PictureBox pb_background;
        private Label label1;
        private PictureBox pb_icon;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Children are added label first, then icon, then background. In WinForms the first one
        /// added is on top, so the label draws over the icon and both draw over the background.
        /// </summary>
        private void InitializeComponent()
        {
            this.pb_background = new PictureBox();
            this.label1 = new Label();
            this.pb_icon = new PictureBox();
            ((ISupportInitialize)(this.pb_background)).BeginInit();
            ((ISupportInitialize)(this.pb_icon)).BeginInit();
            this.SuspendLayout();
            // 
            // pb_background
            // 
            this.pb_background.BackgroundImage = Properties.Resources.L_ComboBox_E;
            this.pb_background.Location = new Point(0, 0);
            this.pb_background.Margin = new Padding(0);
            this.pb_background.Name = "pb_background";
            this.pb_background.Size = new Size(298, 49);
            this.pb_background.TabIndex = 3;
            this.pb_background.TabStop = false;
            this.pb_background.Click += new EventHandler(this.L_image_Click);
            // 
            // label1
            // 
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Helvetica LT Std", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(63, 2);
            this.label1.Name = "label1";
            this.label1.Size = new Size(190, 45);
            this.label1.TabIndex = 5;
            this.label1.Text = "label2";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.label1.Click += new EventHandler(this.L_image_Click);
            // 
            // pb_icon
            // 
            this.pb_icon.BackgroundImage = Properties.Resources.L_Calendar;
            this.pb_icon.Location = new Point(9, 8);
            this.pb_icon.Name = "pb_icon";
            this.pb_icon.Size = new Size(38, 32);
            this.pb_icon.TabIndex = 4;
            this.pb_icon.TabStop = false;
            this.pb_icon.Click += new EventHandler(this.L_image_Click);
            // 
            // L_image_label
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pb_icon);
            this.Controls.Add(this.pb_background);
            this.Name = "L_image_label";
            this.Size = new Size(298, 49);
            ((ISupportInitialize)(this.pb_background)).EndInit();
            ((ISupportInitialize)(this.pb_icon)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
