/*
 * Shows a comment editor, made of a heading label and a borderless rich text box inside a
 * background panel. The constructor first builds the designer layout. Init then replaces it with
 * the Record or Diary geometry, background image and character limit. Only after that does
 * saveUISize run, so the layout snapshot kept in each control's Tag is the mode-specific one.
 * reloadSize rescales every control from those snapshots and refreshes the heading text, and
 * setValue loads text before calling it.
 */
using NewPCLink.General;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NewPCLink.LogBook
{
    public class L_Edit_Group2 : UserControl
    {
        #region 建構/解構子...
        public L_Edit_Group2(whoUse _whoUse)
        {
            InitializeComponent();
            Init(_whoUse);
            // reloadSize reads the UI_info stored in the Tag of this control, the panel and its
            // two children, so until this runs those Tags are unset and reloadSize would
            // dereference null.
            saveUISize();
        }
        #endregion

        #region 方法...
        /// <summary>use in Record/Diary</summary>
        public enum whoUse
        {
            Record,
            Diary,
        }

        /// <summary>
        /// 初始化顯示畫面相關項目
        /// </summary>
        /// <param name="_whoUse">判斷是新增Record畫面 或是 Diary畫面 選擇資源檔後進行UI顯示大小調整</param>
        private void Init(whoUse _whoUse)
        {
            // Both layouts keep the control 2 pixels wider than its panel (757 vs 755, 703 vs 701)
            // and the same height as it.
            switch (_whoUse)
            {
                case whoUse.Record:
                    {
                        _panel.BackgroundImage = Properties.Resources.L_Edit_Group2;

                        label1.Location = new Point(20, 11);
                        label1.Size = new Size(723, 34);

                        rtb_Comment.Location = new Point(48, 72);
                        rtb_Comment.Size = new Size(661, 240);
                        // Typed comments are capped at 150 characters for Record and 100 for
                        // Diary, replacing the designer's 50; MaxLength(int) can change this
                        // later.
                        rtb_Comment.MaxLength = 150;

                        this._panel.Size = new Size(755, 360);
                        this.Size = new Size(757, 360);
                    }
                    break;
                case whoUse.Diary:
                    {
                        _panel.BackgroundImage = Properties.Resources.L_comments;

                        label1.Location = new Point(15, 11);
                        label1.Size = new Size(680, 34);

                        rtb_Comment.Location = new Point(45, 77);
                        rtb_Comment.Size = new Size(600, 267);
                        rtb_Comment.MaxLength = 100;

                        this._panel.Size = new Size(701, 388);
                        this.Size = new Size(703, 388);
                    }
                    break;
            }
            // The heading comes from the shared resource manager under the key L_Comments, and
            // reloadSize reads the same key again, so a reload shows whatever the manager returns
            // at that time.
            label1.Text = MainForm.rm.GetString("L_Comments");

            // Font and back colour are set after the switch and are the same for both modes.
            rtb_Comment.Font = SoftwareDefined.font_L_20;
            rtb_Comment.BackColor = SoftwareDefined.color_SFGray;
        }

        /// <summary>
        /// 控制實體文字編輯框中剪貼簿內容非文字時不可以 Ctrl + V 以及 Shift + Insert進行貼上的動作
        /// </summary>
        private void InputExpressionRchTxt_KeyDown(object sender, KeyEventArgs e)
        {
            //偵測 Ctrl + V 是否按下
            bool ctrlV = (e.Modifiers == Keys.Control) && (e.KeyCode == Keys.V);
            //偵測 Shift + Insert 是否按下
            bool shiftInsert = (e.Modifiers == Keys.Shift) && (e.KeyCode == Keys.Insert);

            // Modifiers must equal the single key exactly, so Ctrl+Shift+V or Ctrl+Alt+V is not
            // caught here. If the clipboard holds text the event is left alone and the box pastes
            // as usual; otherwise Handled drops the keystroke.
            if (ctrlV || shiftInsert)
                if (!Clipboard.ContainsText())
                    e.Handled = true;
        }

        private void rtb_Comment_MouseDown(object sender, MouseEventArgs e)
        {
            rtb_Comment.Focus();// Mono does not focus a RichTextBox clicked inside nested user controls
        }

        /// <summary>
        /// 將comment 內容放入編輯欄位
        /// </summary>
        internal void setValue(string sNote)
        {
            // Setting Text replaces the whole contents; reloadSize then resets location, size and
            // font of each child from its stored snapshot.
            rtb_Comment.Text = sNote;
            reloadSize();
        }

        /// <summary>
        /// 設定單雄字數上限
        /// </summary>
        internal void MaxLength(int iLength)
        {
            rtb_Comment.MaxLength = iLength;
        }

        /// <summary>
        /// 取得編輯內容
        /// </summary>
        internal string getValue()
        {
            return rtb_Comment.Text;
        }

        /// <summary>
        /// 存放設計UI時原始UI資訊
        /// </summary>
        private void saveUISize()
        {
            // Snapshots cover this control, each top-level child (here only _panel) and the
            // children of any Panel one level down; deeper nesting gets no Tag.
            this.Tag = new UI_info(this);
            foreach (Control ctl in this.Controls)
            {
                // The designer code creates no PictureBox, so the stretch settings here only apply
                // to such controls if one is added.
                if (ctl is PictureBox)
                {
                    (ctl as PictureBox).SizeMode = PictureBoxSizeMode.StretchImage;
                    (ctl as PictureBox).BackgroundImageLayout = ImageLayout.Stretch;
                }
                else if (ctl is Panel)
                {
                    foreach (Control item in ctl.Controls)
                    {
                        if (item is PictureBox)
                        {
                            (item as PictureBox).SizeMode = PictureBoxSizeMode.StretchImage;
                            (item as PictureBox).BackgroundImageLayout = ImageLayout.Stretch;
                        }
                        // Each child of the panel gets its own UI_info, which the nested loop in
                        // reloadSize reads back.
                        UI_info _ui = new UI_info(item);
                        item.Tag = _ui;
                    }
                }
                UI_info ui = new UI_info(ctl);
                ctl.Tag = ui;
            }
        }

        /// <summary>
        /// 重新依照解析度進行UI調整
        /// </summary>
        public void reloadSize()
        {
            label1.Text = MainForm.rm.GetString("L_Comments");

            // Every size, location and font below is computed from the stored snapshot, not from
            // the control's current values.
            this.Size = Public_Function.getReSize((this.Tag as UI_info).getSize());
            this.BackgroundImageLayout = ImageLayout.Stretch;
            foreach (Control ctl in this.Controls)
            {
                if (ctl is PictureBox)
                {
                    (ctl as PictureBox).SizeMode = PictureBoxSizeMode.StretchImage;
                    (ctl as PictureBox).BackgroundImageLayout = ImageLayout.Stretch;
                }
                else if (ctl is Panel)
                {
                    (ctl as Panel).BackgroundImageLayout = ImageLayout.Stretch;
                    foreach (Control item in ctl.Controls)
                    {
                        // A UC_MultipleTexbox child rescales itself and still gets the generic
                        // location, size and font reset below. A UC_Combobox2 child rescales
                        // itself and only has its location set. The label and rich text box built
                        // in InitializeComponent match neither type.
                        if (item is UC_MultipleTexbox)
                        {
                            (item as UC_MultipleTexbox).reloadSize();
                        }
                        else if (item is UC_Combobox2)
                        {
                            (item as UC_Combobox2).reloadSize();
                            item.Location = Public_Function.getReLocation((item.Tag as UI_info).getLocalPoint());
                            continue;
                        }

                        UI_info ui = (item.Tag as UI_info);
                        item.Location = Public_Function.getReLocation(ui.getLocalPoint());
                        item.Size = Public_Function.getReSize(ui.getSize());
                        item.Font = Public_Function.getReFont(ui.getFont());
                    }
                }
                // Every top-level control, the panel included, must carry a UI_info Tag; without
                // one _ui is null and the next line throws.
                UI_info _ui = (ctl.Tag as UI_info);
                ctl.Location = Public_Function.getReLocation(_ui.getLocalPoint());
                ctl.Size = Public_Function.getReSize(_ui.getSize());
                ctl.Font = Public_Function.getReFont(_ui.getFont());
            }
        }
        #endregion

        #region 元件設計...
        private Panel _panel;
        private Label label1;
        private RichTextBox rtb_Comment;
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
        /// The panel size, the label and box geometry and the limit of 50 set here are overwritten
        /// by Init for both modes.
        /// </summary>
        private void InitializeComponent()
        {
            this._panel = new Panel();
            this.label1 = new Label();
            this.rtb_Comment = new RichTextBox();
            this._panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panel
            // 
            this._panel.BackgroundImageLayout = ImageLayout.Stretch;
            this._panel.Controls.Add(this.label1);
            this._panel.Controls.Add(this.rtb_Comment);
            this._panel.Location = new Point(0, 0);
            this._panel.Margin = new Padding(0);
            this._panel.Name = "_panel";
            this._panel.Size = new Size(350, 389);
            this._panel.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.BackColor = Color.White;
            this.label1.Font = new Font("Helvetica LT Std", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(20, 11);
            this.label1.Name = "label1";
            this.label1.Size = new Size(306, 34);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // rtb_Comment
            // 
            this.rtb_Comment.BorderStyle = BorderStyle.None;
            this.rtb_Comment.Location = new Point(45, 77);
            this.rtb_Comment.MaxLength = 50;
            this.rtb_Comment.Name = "rtb_Comment";
            this.rtb_Comment.Size = new Size(261, 270);
            this.rtb_Comment.TabIndex = 0;
            this.rtb_Comment.Text = "";
            this.rtb_Comment.KeyDown += new KeyEventHandler(this.InputExpressionRchTxt_KeyDown);
            this.rtb_Comment.MouseDown += new MouseEventHandler(this.rtb_Comment_MouseDown);
            // 
            // L_Edit_Group2
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this._panel);
            this.DoubleBuffered = true;
            this.Font = new Font("Helvetica LT Std", 8.999999F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(0);
            this.Name = "L_Edit_Group2";
            this.Size = new Size(352, 389);
            this._panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
