/*
 * A clickable option tab on the export page, used for an output format, a content item or a date
 * range. Each click on the control, its check box or its label toggles the selected state. The
 * toggle swaps the check image and the text colour, then raises TabChange with the new state. The
 * label text comes from the TabEnum value, mostly through localized resources, and is re-read on
 * reloadSize so a language change shows up. Typecheck and checkItem both report the same selected
 * flag.
 */
using NewPCLink.General;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NewPCLink.LogBook
{
    /// <summary>
    /// 匯出頁的選項 (格式、項目、日期區間)，點一下切換選取
    /// </summary>
    public class L_ExportTab : UserControl
    {
        /// <summary>
        /// Values fall into three groups: output formats (CSV, PDF), content items (Logbook through
        /// User) and date ranges (OneWeek through Custom).
        /// </summary>
        public enum TabEnum
        {
            CSV,
            PDF,
            Logbook,
            Trend,
            Standard,
            Statistics,
            User,
            OneWeek,
            TwoWeek,
            OneMonth,
            ThreeMonth,
            All,
            Custom
        }

        internal delegate void TabChange_Event(bool isActive);
        internal event TabChange_Event TabChange;

        private TabEnum _tab;
        /// <summary>
        /// The selected flag; SetActivate and SetUnActivate keep it in step with the check image
        /// and text colour.
        /// </summary>
        private bool _isActive;

        private PictureBox pb_Select;
        private Label l_Text;
        private IContainer components = null;

        public L_ExportTab(TabEnum T_Tab, bool bActive)
        {
            InitializeComponent();
            _tab = T_Tab;
            l_Text.Font = SoftwareDefined.font_L_16;
            l_Text.Text = getText();
            // The initial state is applied before saveUISize, so the snapshot includes the chosen
            // image and colour.
            if (bActive)
                SetActivate();
            else
                SetUnActivate();
            // Runs after the font and text are set, so the saved layout reflects the font assigned
            // above.
            saveUISize();
        }

        private string getText()
        {
            switch (_tab)
            {
                // The format names are fixed strings; every other case reads a localized resource.
                case TabEnum.CSV: return "CSV";
                case TabEnum.PDF: return "PDF";
                case TabEnum.Logbook: return MainForm.rm.GetString("F_LogBook");
                case TabEnum.Trend: return MainForm.rm.GetString("S_TrendChart");
                case TabEnum.Standard: return MainForm.rm.GetString("S_StandardDay");
                case TabEnum.Statistics: return MainForm.rm.GetString("F_Statistics");
                case TabEnum.User: return MainForm.rm.GetString("U_UserProfile");
                case TabEnum.OneWeek: return MainForm.rm.GetString("S_DatePeriod_0");
                case TabEnum.TwoWeek: return MainForm.rm.GetString("S_DatePeriod_1");
                case TabEnum.OneMonth: return MainForm.rm.GetString("S_DatePeriod_2");
                case TabEnum.ThreeMonth: return MainForm.rm.GetString("S_DatePeriod_3");
                case TabEnum.Custom: return MainForm.rm.GetString("S_DatePeriod_4");
                case TabEnum.All: return MainForm.rm.GetString("S_DatePeriod_5");
            }
            // Every enum member has a case, so this empty string is returned only for a value cast
            // from outside the enum.
            return string.Empty;
        }

        /// <summary>
        /// This handler is wired to the control, pb_Select and l_Text, so a click anywhere on the
        /// tab toggles it.
        /// </summary>
        private void Tab_Click(object sender, EventArgs e)
        {
            // Clicking an active tab deselects it; this control does not clear any other tab.
            if (_isActive)
                SetUnActivate();
            else
                SetActivate();
            // TabChange receives the state after the toggle, for example false when a selected tab
            // was clicked.
            if (TabChange != null)
                TabChange(_isActive);
        }

        /// <summary>格式是否選取 (CSV / PDF)</summary>
        internal bool Typecheck()
        {
            return _isActive;
        }

        /// <summary>項目或日期是否選取</summary>
        internal bool checkItem()
        {
            return _isActive;
        }

        internal void SetActivate()
        {
            _isActive = true;
            pb_Select.Image = Properties.Resources.l_Select;
            l_Text.ForeColor = SoftwareDefined.color_Blue;
        }

        internal void SetUnActivate()
        {
            _isActive = false;
            // Clearing the image leaves only the gray back colour of pb_Select, so the box shows
            // as unchecked.
            pb_Select.Image = null;
            l_Text.ForeColor = SoftwareDefined.color_black;
        }

        internal void SetVisable()
        {
            this.Visible = true;
        }

        internal void SetnVisable()
        {
            this.Visible = false;
        }

        /// <summary>
        /// Exactly the two child controls are tagged, matching the two added in
        /// InitializeComponent; reloadSize reads both Tags.
        /// </summary>
        private void saveUISize()
        {
            this.Tag = new UI_info(this);
            pb_Select.Tag = new UI_info(pb_Select);
            l_Text.Tag = new UI_info(l_Text);
        }

        /// <summary>
        /// Only the children are rescaled here; the tab's own size is not changed by this method.
        /// </summary>
        internal void reloadSize()
        {
            l_Text.Text = getText();
            foreach (Control c in this.Controls)
            {
                UI_info u = (UI_info)c.Tag;
                c.Location = Public_Function.getReLocation(u.getLocalPoint());
                c.Size = Public_Function.getReSize(u.getSize());
                c.Font = Public_Function.getReFont(u.getFont());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pb_Select = new PictureBox();
            this.l_Text = new Label();
            ((ISupportInitialize)(this.pb_Select)).BeginInit();
            this.SuspendLayout();
            // 
            // pb_Select
            // 
            this.pb_Select.BackColor = SoftwareDefined.color_SFGray;
            this.pb_Select.Location = new Point(0, 8);
            this.pb_Select.Name = "pb_Select";
            this.pb_Select.Size = new Size(34, 34);
            this.pb_Select.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pb_Select.TabIndex = 0;
            this.pb_Select.TabStop = false;
            this.pb_Select.Click += new EventHandler(this.Tab_Click);
            // 
            // l_Text
            // 
            this.l_Text.BackColor = Color.White;
            this.l_Text.Location = new Point(40, 0);
            this.l_Text.Name = "l_Text";
            this.l_Text.Size = new Size(160, 50);
            this.l_Text.TabIndex = 1;
            this.l_Text.Text = "label1";
            this.l_Text.TextAlign = ContentAlignment.MiddleLeft;
            this.l_Text.Click += new EventHandler(this.Tab_Click);
            // 
            // L_ExportTab
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.Controls.Add(this.pb_Select);
            this.Controls.Add(this.l_Text);
            this.Cursor = Cursors.Hand;
            this.Margin = new Padding(0);
            this.Name = "L_ExportTab";
            this.Size = new Size(200, 50);
            this.Click += new EventHandler(this.Tab_Click);
            ((ISupportInitialize)(this.pb_Select)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
