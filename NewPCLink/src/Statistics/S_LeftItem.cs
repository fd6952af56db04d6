/*
 * One clickable side-bar tab. A PictureBox filling the control shows the icon for its LeftTapEnum
 * value, and a click on it raises ClickItem with that value. Sizes are kept as unscaled constants
 * and passed through Public_Function scaling both when the item is built and whenever reloadSize
 * is called, so the parent can rescale every tab after the scale changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NewPCLink.General;
using NewPCLink.Properties;
using static NewPCLink.General.SoftwareDefined;

namespace NewPCLink.Statistics
{
    /// <summary>
    /// Description of S_LeftItem.
    /// </summary>
    public class S_LeftItem: UserControl
    {
        /// <summary>
        /// Unscaled size of a tab; S_LeftTaps stacks tabs using the scaled height from
        /// ControlsHeight.
        /// </summary>
        internal const int itemWidth = 101;
        internal const int itemHeight = 51;
        private LeftTapEnum _TapType;
        private PictureBox pb_Item;
        private IContainer components = null;
        public delegate void DelegateChange(LeftTapEnum tapType);
        public event DelegateChange ClickItem;
        /// <summary>
        /// Leaves _TapType at its default and skips setUI, so no icon or scaled size is applied.
        /// </summary>
        public S_LeftItem()
        {
            InitializeComponent();
        }
        public S_LeftItem(LeftTapEnum mTap) {
            InitializeComponent();
            _TapType = mTap;
            setUI();
        }
        /// <summary>
        /// Scaled height of one tab, read by S_LeftTaps to compute each tab's vertical position.
        /// </summary>
        public int ControlsHeight {
            get { return Public_Function.getReSizeLength(itemHeight); }
        }
        public LeftTapEnum ItemType {
            get { return _TapType; }
        }
        private void setUI() {

            Width = Public_Function.getReSizeLength(itemWidth);
            Height = Public_Function.getReSizeLength(itemHeight);
            this.BackColor = color_transparent;
            pb_Item.Location = new Point(0, 0);
            pb_Item.Size = Public_Function.getReSize(new Size(itemWidth, itemHeight));
            pb_Item.SizeMode = PictureBoxSizeMode.StretchImage;
            pb_Item.BackgroundImageLayout = ImageLayout.Stretch;
            pb_Item.BackColor = Color.Transparent;
            // Each type maps to one icon; a type not listed leaves the PictureBox without an
            // image.
            switch (_TapType) {
                case LeftTapEnum.BG:
                    pb_Item.Image = Resources.S_BG_Active;
                    break;
                case LeftTapEnum.CHOL:
                    pb_Item.Image = Resources.S_CHOL_Active;
                    break;
                case LeftTapEnum.TG:
                    pb_Item.Image = Resources.S_TG__Active;
                    break;
                case LeftTapEnum.KET:
                    pb_Item.Image = Resources.S_KET_Active;
                    break;
                case LeftTapEnum.UA:
                    pb_Item.Image = Resources.S_UA_Active;
                    break;
                case LeftTapEnum.LAC:
                    pb_Item.Image = Resources.S_LAC_Active;
                    break;
                case LeftTapEnum.Hb:
                    pb_Item.Image = Resources.S_HB_Active;
                    break;
                case LeftTapEnum.Menu:
                    pb_Item.Image = Resources.S_Menu;
                    break;
                case LeftTapEnum.UP:
                    pb_Item.Image = Resources.S_Up;
                    break;
                case LeftTapEnum.Down:
                    pb_Item.Image = Resources.S_Down;
                    break;
                case LeftTapEnum.BP:
                    pb_Item.Image = Resources.S_BP_Active;
                    break;
                case LeftTapEnum.O2:
                    pb_Item.Image = Resources.S_O2_Active;
                    break;
                case LeftTapEnum.BW:
                    pb_Item.Image = Resources.S_BW_Active;
                    break;
                case LeftTapEnum.IRT:
                    pb_Item.Image = Resources.S_IRT_Active;
                    break;
            }
        }

        /// <summary>
        /// The PictureBox covers the whole control, so this is where clicks arrive; the tab passes
        /// on only its own type.
        /// </summary>
        void pb_Item_Click(object sender, EventArgs e) {
            ClickItem(_TapType);
        }
        /// <summary>
        /// Recomputes the size from the constants rather than from the current size, so repeated
        /// calls do not compound; Location is left to the parent.
        /// </summary>
        internal void reloadSize() {
            Width = Public_Function.getReSizeLength(itemWidth);
            Height = Public_Function.getReSizeLength(itemHeight);
            pb_Item.Size = Public_Function.getReSize(new Size(itemWidth, itemHeight));
            Invalidate();
        }

        #region // This method prevent the flicker from building //

        protected override CreateParams CreateParams {
            get {
                // Adds one extended window style bit to what the base class would use; the value
                // is read when the window handle is created.
                CreateParams _Params = base.CreateParams;
                _Params.ExStyle |= 0x02000000;
                return _Params;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pb_Item = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Item)).BeginInit();
            this.SuspendLayout();
            // 
            // pb_Item
            // 
            this.pb_Item.BackColor = System.Drawing.SystemColors.Control;
            this.pb_Item.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_Item.Location = new System.Drawing.Point(0, 0);
            this.pb_Item.Margin = new System.Windows.Forms.Padding(0);
            this.pb_Item.Name = "pb_Item";
            this.pb_Item.Size = new System.Drawing.Size(itemWidth, itemHeight);
            this.pb_Item.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_Item.TabIndex = 1;
            this.pb_Item.TabStop = false;
            this.pb_Item.Click += new System.EventHandler(this.pb_Item_Click);
            // 
            // S_LeftItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.pb_Item);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "S_LeftItem";
            this.Size = new System.Drawing.Size(itemWidth, itemHeight);
            ((System.ComponentModel.ISupportInitialize)(this.pb_Item)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
