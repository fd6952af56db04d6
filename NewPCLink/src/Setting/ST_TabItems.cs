/*
 * Provides one tab button of the settings screen for a Tabtarget section. initControl loads the
 * localized title into _content and, for some languages, breaks it into two lines at a fixed
 * character position or at spaces. It also picks the design-pixel origin (_x, _y) where Paint
 * draws the title, then calls changepb to show the selected or plain tab bitmap for _Active.
 * Clicking toggles _Active, refreshes the look and raises TabChange so a parent can switch
 * sections. saveUISize keeps design sizes in Tag, and reloadSize reloads the title and rescales
 * the button and fonts from them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace NewPCLink.Setting
{
    public class ST_TabItems : UserControl
    {
        /// <summary>
        /// Chooses which localized title initControl loads; every value shares the same two tab
        /// bitmaps in changepb.
        /// </summary>
        public enum Tabtarget
        {
            TargetRange = 0,
            Display = 1,
            Bolus = 2,
            Manual = 3,
            About = 4,
            TeleHealth = 5,
        }

        #region Raise Events
        /// <summary>
        /// Raised by pb_Imgchange_Click with the toggled state.
        /// </summary>
        internal delegate void DelegateClick(bool isActive);
        internal event DelegateClick TabChange;
        #endregion

        private Brush _brush;
        private string _content;
        /// <summary>
        /// Title origin in design pixels, derived from pb_Imgchange.Location, which is (-1,0) from
        /// InitializeComponent. A single-line title therefore starts at (15, 20). Paint scales
        /// these values with getReSizeLength at draw time, so they are stored unscaled.
        /// </summary>
        private int _x;
        private int _y;
        Tabtarget _tab;

        private PictureBox pb_Imgchange;
        private IContainer components = null;

        /// <summary>
        /// f is used for every language except "de", where Paint uses f2 (font_B_13). reloadSize
        /// replaces both with rescaled copies.
        /// </summary>
        Font f = NewPCLink.General.SoftwareDefined.font_B_14;
        Font f2 = NewPCLink.General.SoftwareDefined.font_B_13;
        /// <summary>
        /// While true, pb_Imgchange is disabled, so clicking the active tab does nothing.
        /// </summary>
        bool _Active = false;

        /// <summary>
        /// initControl runs first because changepb, called inside it, assigns the Image that the
        /// two sizing lines read.
        /// </summary>
        public ST_TabItems(Tabtarget m_Tab, bool mActive)
        {
            InitializeComponent();
            _tab = m_Tab;
            _Active = mActive;
            initControl();
            pb_Imgchange.Size = new Size(pb_Imgchange.Image.Width, pb_Imgchange.Image.Height);
            this.Size = new Size(pb_Imgchange.Image.Width, pb_Imgchange.Image.Height);
            this.BackColor = NewPCLink.General.SoftwareDefined.color_SFGray;
            saveUISize();
        }

        public void SetUnActivate()
        {
            _Active = false;
            changepb();
        }

        public void SetActivate()
        {
            _Active = true;
            changepb();
        }

        /// <summary>
        /// For every listed target, active shows ST_about_select and disables the button, and
        /// inactive shows ST_about and enables it. A _tab outside the six cases leaves the image
        /// unchanged.
        /// </summary>
        private void changepb()
        {
            switch (_tab)
            {
                case Tabtarget.TargetRange:
                    if (_Active)
                    {
                        pb_Imgchange.Image = NewPCLink.Properties.Resources.ST_about_select;
                        pb_Imgchange.Enabled = false;
                    }
                    else
                    {
                        pb_Imgchange.Image = NewPCLink.Properties.Resources.ST_about;
                        pb_Imgchange.Enabled = true;
                    }
                    break;
                case Tabtarget.Display:
                    if (_Active)
                    {
                        pb_Imgchange.Image = NewPCLink.Properties.Resources.ST_about_select;
                        pb_Imgchange.Enabled = false;
                    }
                    else
                    {
                        pb_Imgchange.Image = NewPCLink.Properties.Resources.ST_about;
                        pb_Imgchange.Enabled = true;
                    }
                    break;
                case Tabtarget.Bolus:
                    if (_Active)
                    {
                        pb_Imgchange.Image = NewPCLink.Properties.Resources.ST_about_select;
                        pb_Imgchange.Enabled = false;
                    }
                    else
                    {
                        pb_Imgchange.Image = NewPCLink.Properties.Resources.ST_about;
                        pb_Imgchange.Enabled = true;
                    }
                    break;
                case Tabtarget.Manual:
                    if (_Active)
                    {
                        pb_Imgchange.Image = NewPCLink.Properties.Resources.ST_about_select;
                        pb_Imgchange.Enabled = false;
                    }
                    else
                    {
                        pb_Imgchange.Image = NewPCLink.Properties.Resources.ST_about;
                        pb_Imgchange.Enabled = true;
                    }
                    break;
                case Tabtarget.About:
                    if (_Active)
                    {
                        pb_Imgchange.Image = NewPCLink.Properties.Resources.ST_about_select;
                        pb_Imgchange.Enabled = false;
                    }
                    else
                    {
                        pb_Imgchange.Image = NewPCLink.Properties.Resources.ST_about;
                        pb_Imgchange.Enabled = true;
                    }
                    break;
                case Tabtarget.TeleHealth:
                    if (_Active)
                    {
                        pb_Imgchange.Image = NewPCLink.Properties.Resources.ST_about_select;
                        pb_Imgchange.Enabled = false;
                    }
                    else
                    {
                        pb_Imgchange.Image = NewPCLink.Properties.Resources.ST_about;
                        pb_Imgchange.Enabled = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Clicks only arrive while the tab is enabled, that is inactive, so this makes the tab
        /// active and notifies the parent.
        /// </summary>
        private void pb_Imgchange_Click(object sender, EventArgs e)
        {
            _Active = !_Active;
            changepb();
            TabChange(_Active);
        }

        /// <summary>
        /// Disposes the previous brush before making a white one, because this method is called
        /// again by reloadSize. The caption is white in every state of this class.
        /// </summary>
        public void initControl()
        {
            if (_brush != null) _brush.Dispose();
            _brush = new SolidBrush(NewPCLink.General.SoftwareDefined.color_white);

            switch (_tab)
            {
                case Tabtarget.TargetRange:
                    _content = MainForm.rm.GetString("ST_tbTargetRangeFore") + "\n" + MainForm.rm.GetString("ST_tbTargetRangeBack");
                    // The title is built from two resource strings on separate lines. y starts at
                    // 14 instead of 20 so the two lines sit higher.
                    _x = pb_Imgchange.Location.X + 16;
                    _y = pb_Imgchange.Location.Y + 10 + 4;
                    break;
                case Tabtarget.Display:
                    string mDisplay_Fore = string.Empty;
                    string mDisplay_Back = string.Empty;

                    _content = MainForm.rm.GetString("ST_tbDisplay");
                    _x = pb_Imgchange.Location.X + 16;
                    _y = pb_Imgchange.Location.Y + 20;

                    // Some LangNo values break the title at a fixed character count. Example: with
                    // LangNo 4 and a 16-character title "ABCDEFGHIJKLMNOP", the cut at 10 gives
                    // "ABCDEFGHIJ-\nKLMNOP" and y becomes 14. Each cut needs a title at least as
                    // long as the cut. Any LangNo not listed keeps one line at y 20.
                    switch (NewPCLink.Properties.Settings.Default.LangNo)
                    {
                        case 6: //斯洛維尼亞
                            mDisplay_Fore = _content.Substring(0, 11);
                            mDisplay_Back = _content.Substring(mDisplay_Fore.Length, _content.Length - mDisplay_Fore.Length);
                            _content = mDisplay_Fore + "\n" + mDisplay_Back;
                            _y = pb_Imgchange.Location.Y + 10;
                            break;
                        case 4:
                            mDisplay_Fore = _content.Substring(0, 10);
                            mDisplay_Back = _content.Substring(mDisplay_Fore.Length, _content.Length - mDisplay_Fore.Length);
                            _content = mDisplay_Fore + "-\n" + mDisplay_Back;
                            _y = pb_Imgchange.Location.Y + 10 + 4;
                            break;
                        case 2:
                            mDisplay_Fore = _content.Substring(0, 14);
                            mDisplay_Back = _content.Substring(mDisplay_Fore.Length, _content.Length - mDisplay_Fore.Length);
                            _content = mDisplay_Fore + "\n" + mDisplay_Back;
                            _y = pb_Imgchange.Location.Y + 10;
                            break;
                        case 7: //羅馬尼亞
                            mDisplay_Fore = _content.Substring(0, 11);
                            mDisplay_Back = _content.Substring(mDisplay_Fore.Length, _content.Length - mDisplay_Fore.Length);
                            _content = mDisplay_Fore + "\n" + mDisplay_Back;
                            _y = pb_Imgchange.Location.Y + 10;
                            break;
                        case 11:
                            mDisplay_Fore = _content.Substring(0, 13);
                            mDisplay_Back = _content.Substring(mDisplay_Fore.Length, _content.Length - mDisplay_Fore.Length);
                            _content = mDisplay_Fore + "\n" + mDisplay_Back;
                            _y = pb_Imgchange.Location.Y + 10;
                            break;
                        // These cases make no split, so the title stays on one line at y 20.
                        case 3: //德語
                            break;
                        case 5: //法語
                            break;

                    }
                    break;
                case Tabtarget.Bolus:
                    string mBolus_Fore = string.Empty;
                    string mBolus_Back = string.Empty;

                    _content = MainForm.rm.GetString("ST_tbBolus");
                    _x = pb_Imgchange.Location.X + 16;
                    _y = pb_Imgchange.Location.Y + 20;

                    // The same fixed-cut scheme is used for the Bolus title. LangNo 4 cuts after 5
                    // characters with a hyphen and uses y 10, whereas in Display it uses y 14.
                    switch (NewPCLink.Properties.Settings.Default.LangNo)
                    {
                        case 6: //斯洛維尼亞
                            mBolus_Fore = _content.Substring(0, 11);
                            mBolus_Back = _content.Substring(mBolus_Fore.Length, _content.Length - mBolus_Fore.Length);
                            _content = mBolus_Fore + "\n" + mBolus_Back;
                            _y = pb_Imgchange.Location.Y + 10;
                            break;
                        case 4:
                            mBolus_Fore = _content.Substring(0, 5);
                            mBolus_Back = _content.Substring(mBolus_Fore.Length, _content.Length - mBolus_Fore.Length);
                            _content = mBolus_Fore + "-\n" + mBolus_Back;
                            _y = pb_Imgchange.Location.Y + 10;
                            break;
                        case 7: //羅馬尼亞
                            mBolus_Fore = _content.Substring(0, 11);
                            mBolus_Back = _content.Substring(mBolus_Fore.Length, _content.Length - mBolus_Fore.Length);
                            _content = mBolus_Fore + "\n" + mBolus_Back;
                            _y = pb_Imgchange.Location.Y + 10;
                            break;
                    }

                    break;
                case Tabtarget.Manual:

                    string mManual_Fore = string.Empty;
                    string mManual_Back = string.Empty;

                    _content = MainForm.rm.GetString("ST_tbManual");
                    _x = pb_Imgchange.Location.X + 16;
                    _y = pb_Imgchange.Location.Y + 20;

                    // LangNo 4 and 8 share a cut at 10 characters and, unlike Display, add no
                    // hyphen.
                    switch (NewPCLink.Properties.Settings.Default.LangNo)
                    {
                        case 4:
                        case 8:
                            mManual_Fore = _content.Substring(0, 10);
                            mManual_Back = _content.Substring(mManual_Fore.Length, _content.Length - mManual_Fore.Length);
                            _content = mManual_Fore + "\n" + mManual_Back;
                            _y = pb_Imgchange.Location.Y + 10 + 4;
                            break;
                        case 2: //瑞典
                        case 5: //法國
                        case 6: //斯洛維尼亞
                        case 9: //土耳其
                            mManual_Fore = _content.Substring(0, 12);
                            mManual_Back = _content.Substring(mManual_Fore.Length, _content.Length - mManual_Fore.Length);
                            _content = mManual_Fore + "\n" + mManual_Back;
                            _y = pb_Imgchange.Location.Y + 10;
                            break;
                        case 10:
                            mManual_Fore = _content.Substring(0, 11);
                            mManual_Back = _content.Substring(mManual_Fore.Length, _content.Length - mManual_Fore.Length);
                            _content = mManual_Fore + "\n" + mManual_Back;
                            _y = pb_Imgchange.Location.Y + 10;
                            break;
                        case 11:
                            mManual_Fore = _content.Substring(0, 13);
                            mManual_Back = _content.Substring(mManual_Fore.Length, _content.Length - mManual_Fore.Length);
                            _content = mManual_Fore + "\n" + mManual_Back;
                            _y = pb_Imgchange.Location.Y + 10;
                            break;
                    }

                    break;

                case Tabtarget.About:
                    _content = MainForm.rm.GetString("ST_tbAbout");
                    _x = pb_Imgchange.Location.X + 16;
                    _y = pb_Imgchange.Location.Y + 20 + 4;
                    break;

                case Tabtarget.TeleHealth:
                    string mTeleHealth_Fore = string.Empty;
                    string mTeleHealth_Back = string.Empty;
                    _content = MainForm.rm.GetString("ST_TeleHealth");

                    // This case checks MainForm.APPLang instead of LangNo. For "fr", "es" and
                    // "it", the first two space-separated words form line one and the third word
                    // forms line two; for example "A B C" becomes "A B\nC". That needs at least
                    // three words, and any later words are not shown. Other languages except "nl"
                    // need at least two words, and only the first two are used.
                    string[] CountSpace = _content.Split(' ');//以空白分割

                    if (MainForm.APPLang == "fr" || MainForm.APPLang == "es" || MainForm.APPLang == "it")
                    {
                        mTeleHealth_Fore = CountSpace[0] + " " + CountSpace[1];
                        mTeleHealth_Back = CountSpace[2];
                        _content = mTeleHealth_Fore + "\n" + mTeleHealth_Back;
                    }
                    else if (MainForm.APPLang == "nl")
                    {
                        // For "nl" the title is cut after 14 characters and a hyphen is added, the
                        // same way as the fixed cuts above.
                        mTeleHealth_Fore = _content.Substring(0, 14);
                        mTeleHealth_Back = _content.Substring(mTeleHealth_Fore.Length, _content.Length - mTeleHealth_Fore.Length);
                        _content = mTeleHealth_Fore + "-\n" + mTeleHealth_Back;
                    }
                    else
                    {
                        mTeleHealth_Fore = CountSpace[0];
                        mTeleHealth_Back = CountSpace[1];
                        _content = mTeleHealth_Fore + "\n" + mTeleHealth_Back;
                    }

                    // Every TeleHealth layout is drawn as two lines, so y is fixed at 14.
                    _x = pb_Imgchange.Location.X + 16;
                    _y = pb_Imgchange.Location.Y + 10 + 4;
                    break;

            }
            changepb();
        }

        /// <summary>
        /// Scales the stored design coordinates at draw time, so the title position follows the
        /// current UI scale without initControl being run again.
        /// </summary>
        private void pb_Imgchange_Paint(object sender, PaintEventArgs e)
        {
            if (MainForm.APPLang == "de")
                e.Graphics.DrawString(_content, f2, _brush, (float)General.Public_Function.getReSizeLength(_x), (float)General.Public_Function.getReSizeLength(_y));
            else
                e.Graphics.DrawString(_content, f, _brush, (float)General.Public_Function.getReSizeLength(_x), (float)General.Public_Function.getReSizeLength(_y));
        }

        /// <summary>
        /// Stores a UI_info snapshot of this control and each child in its Tag, as the baseline
        /// reloadSize reads. Child picture boxes are switched to stretch so the bitmaps fill
        /// rescaled sizes.
        /// </summary>
        private void saveUISize()
        {
            this.Tag = new General.UI_info(this);

            foreach (Control c in this.Controls)
            {
                if ((c) is PictureBox)
                {
                    (c as PictureBox).SizeMode = PictureBoxSizeMode.StretchImage;
                    (c as PictureBox).BackgroundImageLayout = ImageLayout.Stretch;
                }
                General.UI_info t = new General.UI_info(c);
                c.Tag = t;
            }
        }

        /// <summary>
        /// Runs initControl again so the title, line breaks and origin match the current language.
        /// Each font is reset to its base before getReFont, so scaling starts from the base and not
        /// from the last scaled font. Only pb_Imgchange is resized, using its Tag snapshot.
        /// </summary>
        internal void reloadSize()
        {
            initControl();
            f = General.SoftwareDefined.font_B_14;
            f2 = General.SoftwareDefined.font_B_13;
            pb_Imgchange.Size = General.Public_Function.getReSize(((General.UI_info)pb_Imgchange.Tag).getSize());
            f2 = General.Public_Function.getReFont(f2);
            f = General.Public_Function.getReFont(f);
        }

        /// <summary>
        /// Besides components, it releases the caption brush and clears the field, so a later
        /// initControl call does not dispose it a second time.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && _brush != null)
            {
                _brush.Dispose();
                _brush = null;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pb_Imgchange = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Imgchange)).BeginInit();
            this.SuspendLayout();
            // 
            // pb_Imgchange
            // 
            this.pb_Imgchange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_Imgchange.Location = new System.Drawing.Point(-1, 0);
            this.pb_Imgchange.Margin = new System.Windows.Forms.Padding(2);
            this.pb_Imgchange.Name = "pb_Imgchange";
            this.pb_Imgchange.Size = new System.Drawing.Size(215, 85);
            this.pb_Imgchange.TabIndex = 0;
            this.pb_Imgchange.TabStop = false;
            this.pb_Imgchange.Click += new System.EventHandler(this.pb_Imgchange_Click);
            this.pb_Imgchange.Paint += new System.Windows.Forms.PaintEventHandler(this.pb_Imgchange_Paint);
            // 
            // ST_TabItems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pb_Imgchange);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ST_TabItems";
            this.Size = new System.Drawing.Size(216, 87);
            ((System.ComponentModel.ISupportInitialize)(this.pb_Imgchange)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
