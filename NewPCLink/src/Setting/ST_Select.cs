/*
 * Provides a clickable option button for the settings screen that stands for one language, one
 * date format or one time format, depending on which constructor is used. Each init method loads
 * the localized caption into _content and then calls changepb, which sets the button bitmap, the
 * caption brush and Enabled from _Active. The Paint handler draws _content centered on the button
 * with that brush. A click flips _Active, refreshes the look and raises TabChange with the new
 * state, so a parent can react and deactivate the other options. saveUISize stores each control's
 * design size in its Tag, and reloadSize later reloads captions and rescales from those records.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using LanguageEnum = NewPCLink.Setting.ST_Display.LanguageEnum;

namespace NewPCLink.Setting
{
    public class ST_Select : UserControl
    {
        /// <summary>
        /// DateEnum starts at 7 and TimeEnum at 9, so the default 0 left in _Dtab and _Ttab by
        /// another constructor matches no case, and the date and time switches do nothing for a
        /// control of another kind.
        /// </summary>
        public enum DateEnum
        {
            MDY = 7,
            YMD = 8,
        }

        public enum TimeEnum
        {
            TwelveHR = 9,
            TwentyFourHR = 10,
        }

        #region Raise Events
        /// <summary>
        /// Raised by pb_Imgchange_Click with the toggled state, and by pb_SelectTable with the
        /// unchanged state.
        /// </summary>
        internal delegate void DelegateClick(bool isActive);
        internal event DelegateClick TabChange;
        #endregion

        /// <summary>
        /// Caption brush used by Paint; it is swapped through replaceBrush on every state change
        /// and released in Dispose.
        /// </summary>
        private Brush _brush;
        /// <summary>
        /// Localized caption painted onto pb_Imgchange; set by whichever init method matches this
        /// control's kind.
        /// </summary>
        private string _content;
        LanguageEnum _Ltab;
        DateEnum _Dtab;
        TimeEnum _Ttab;
        /// <summary>
        /// True while this option is the selected one. In that state pb_Imgchange is disabled, so
        /// it and its child flag raise no Click until SetUnActivate runs.
        /// </summary>
        internal bool _Active = false;

        private PictureBox pb_Imgchange;
        private PictureBox pb_country;
        private IContainer components = null;

        /// <summary>
        /// Font used by Paint; reloadSize replaces it with a rescaled copy of the base font.
        /// </summary>
        Font f = NewPCLink.General.SoftwareDefined.font_B_18;

        /// <summary>
        /// 未選擇底圖
        /// </summary>
        Bitmap pb_select = NewPCLink.Properties.Resources.ST_select_button;

        /// <summary>
        /// 已選擇底圖
        /// </summary>
        Bitmap pb_select_click = NewPCLink.Properties.Resources.ST_select_button_click;

        /// <summary>
        /// The init methods set both alignments to Center, and Paint passes this together with the
        /// client rectangle, so the caption is centered both ways.
        /// </summary>
        System.Drawing.StringFormat sf = new System.Drawing.StringFormat();//置中必須用

        /// <summary>
        /// Language option. initControl must run before the sizing line, because pb_Imgchange.Image
        /// is only assigned by changepb inside it.
        /// </summary>
        public ST_Select(LanguageEnum L_Tab, bool mActive)
        {
            InitializeComponent();
            _Ltab = L_Tab;
            _Active = mActive;
            initControl();
            // Sizes the button to its bitmap, using the Image that changepb has just set.
            pb_Imgchange.Size = new Size(pb_Imgchange.Image.Width, pb_Imgchange.Image.Height);
            this.BackColor = General.SoftwareDefined.color_white;
            // Moving the flag into pb_Imgchange draws it over the button, with its design location
            // now relative to the button. Wiring its Click to the same handler lets a click on the
            // flag toggle the option too.
            pb_Imgchange.Controls.Add(pb_country);
            pb_country.Click += pb_Imgchange_Click;
            // Runs last so the sizes it records are the final ones set by this constructor.
            saveUISize();
        }

        public ST_Select(DateEnum D_Tab, bool mActive)
        {
            InitializeComponent();
            _Dtab = D_Tab;
            _Active = mActive;
            initDateControl();
            pb_Imgchange.Size = new Size(pb_Imgchange.Image.Width, pb_Imgchange.Image.Height);
            this.BackColor = General.SoftwareDefined.color_white;
            // Date and time options show no flag, so the flag box is disposed here.
            pb_country.Dispose();
            saveUISize();
        }

        public ST_Select(TimeEnum T_Tab, bool mActive)
        {
            InitializeComponent();
            _Ttab = T_Tab;
            _Active = mActive;
            initTimeControl();
            pb_Imgchange.Size = new Size(pb_Imgchange.Image.Width, pb_Imgchange.Image.Height);
            this.BackColor = General.SoftwareDefined.color_white;
            pb_country.Dispose();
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
        /// Disposes the current brush and returns a new one. The caller must assign the result back
        /// to _brush, otherwise _brush would still point to the disposed brush.
        /// </summary>
        private Brush replaceBrush(Color c)
        {
            if (_brush != null) _brush.Dispose();
            return new SolidBrush(c);
        }

        /// <summary>
        /// Every branch sets the same values for a given _Active. Active gives the selected bitmap,
        /// white text and a disabled button; inactive gives the plain bitmap, dark gray (51,51,51)
        /// text and an enabled button. So the result depends only on _Active, as long as one of the
        /// three switches matches.
        /// </summary>
        private void changepb()
        {
            switch (_Ltab)
            {
                case LanguageEnum.English:
                case LanguageEnum.Spanish:
                case LanguageEnum.Swedish:
                case LanguageEnum.German:
                case LanguageEnum.Finnish:
                case LanguageEnum.Franch:
                case LanguageEnum.Slovenija:
                case LanguageEnum.Romania:
                case LanguageEnum.Nederlands:
                case LanguageEnum.Turkish:
                case LanguageEnum.Italian:
                    if (_Active)
                    {
                        _brush = replaceBrush(General.SoftwareDefined.color_white);
                        pb_Imgchange.Image = pb_select_click;
                        pb_Imgchange.Enabled = false;
                    }
                    else
                    {
                        _brush = replaceBrush(Color.FromArgb(51, 51, 51));
                        pb_Imgchange.Image = pb_select;
                        pb_Imgchange.Enabled = true;
                    }
                    break;
            }
            switch (_Dtab)
            {
                case DateEnum.MDY:
                    if (_Active)
                    {
                        _brush = replaceBrush(General.SoftwareDefined.color_white);
                        pb_Imgchange.Image = pb_select_click;
                        pb_Imgchange.Enabled = false;
                    }
                    else
                    {
                        _brush = replaceBrush(Color.FromArgb(51, 51, 51));
                        pb_Imgchange.Image = pb_select;
                        pb_Imgchange.Enabled = true;
                    }
                    break;
                case DateEnum.YMD:
                    if (_Active)
                    {
                        _brush = replaceBrush(General.SoftwareDefined.color_white);
                        pb_Imgchange.Image = pb_select_click;
                        pb_Imgchange.Enabled = false;
                    }
                    else
                    {
                        _brush = replaceBrush(Color.FromArgb(51, 51, 51));
                        pb_Imgchange.Image = pb_select;
                        pb_Imgchange.Enabled = true;
                    }
                    break;
            }
            switch (_Ttab)
            {
                case TimeEnum.TwelveHR:
                    if (_Active)
                    {
                        _brush = replaceBrush(General.SoftwareDefined.color_white);
                        pb_Imgchange.Image = pb_select_click;
                        pb_Imgchange.Enabled = false;
                    }
                    else
                    {
                        _brush = replaceBrush(Color.FromArgb(51, 51, 51));
                        pb_Imgchange.Image = pb_select;
                        pb_Imgchange.Enabled = true;
                    }
                    break;
                case TimeEnum.TwentyFourHR:
                    if (_Active)
                    {
                        _brush = replaceBrush(General.SoftwareDefined.color_white);
                        pb_Imgchange.Image = pb_select_click;
                        pb_Imgchange.Enabled = false;
                    }
                    else
                    {
                        _brush = replaceBrush(Color.FromArgb(51, 51, 51));
                        pb_Imgchange.Image = pb_select;
                        pb_Imgchange.Enabled = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Clicks only arrive while the button is enabled, which means while it is inactive. In
        /// practice this turns the option active, updates its look and then notifies the parent.
        /// </summary>
        private void pb_Imgchange_Click(object sender, EventArgs e)
        {
            _Active = !_Active;
            changepb();
            TabChange(_Active);
        }

        /// <summary>
        /// Raises TabChange with the current _Active without toggling it, so the parent can react
        /// to this option's state as if it had been clicked.
        /// </summary>
        internal void pb_SelectTable()
        {
            TabChange(_Active);
        }

        /// <summary>
        /// Makes a fresh white brush, sets centering, and picks the flag bitmap and caption for
        /// _Ltab. changepb then replaces the brush to match _Active.
        /// </summary>
        private void initControl()
        {
            _brush = replaceBrush(General.SoftwareDefined.color_white);
            sf.LineAlignment = StringAlignment.Center;
            sf.Alignment = StringAlignment.Center;

            switch (_Ltab)
            {
                case LanguageEnum.English:
                    pb_country.Image = NewPCLink.Properties.Resources.ST_EN;
                    _content = MainForm.rm.GetString("ST_English");
                    break;
                case LanguageEnum.Spanish:
                    pb_country.Image = NewPCLink.Properties.Resources.ST_ES;
                    _content = MainForm.rm.GetString("ST_Spanish");
                    break;
                case LanguageEnum.Swedish:
                    pb_country.Image = NewPCLink.Properties.Resources.ST_SV;
                    _content = MainForm.rm.GetString("ST_Swedish");
                    break;
                case LanguageEnum.German:
                    pb_country.Image = NewPCLink.Properties.Resources.ST_DE;
                    _content = MainForm.rm.GetString("ST_German");

                    break;
                case LanguageEnum.Finnish:
                    pb_country.Image = NewPCLink.Properties.Resources.ST_FI;
                    _content = MainForm.rm.GetString("ST_Finnish");

                    break;
                case LanguageEnum.Franch:
                    pb_country.Image = NewPCLink.Properties.Resources.ST_FR;
                    _content = MainForm.rm.GetString("ST_Franch");

                    break;

                case LanguageEnum.Slovenija:
                    pb_country.Image = NewPCLink.Properties.Resources.ST_SI;
                    _content = MainForm.rm.GetString("ST_Slovenija");
                    break;

                case LanguageEnum.Romania:
                    pb_country.Image = NewPCLink.Properties.Resources.ST_RO;
                    _content = MainForm.rm.GetString("ST_Romania");
                    break;

                case LanguageEnum.Nederlands:
                    pb_country.Image = NewPCLink.Properties.Resources.ST_NL;
                    _content = MainForm.rm.GetString("ST_Nederlands");
                    break;

                case LanguageEnum.Turkish:
                    pb_country.Image = NewPCLink.Properties.Resources.ST_TR;
                    _content = MainForm.rm.GetString("ST_Turkish");
                    break;

                case LanguageEnum.Italian:
                    pb_country.Image = NewPCLink.Properties.Resources.ST_IT;
                    _content = MainForm.rm.GetString("ST_Italian");
                    break;
            }


            changepb();

        }

        /// <summary>
        /// Same steps as initControl for a date option, without a flag. The caption comes from the
        /// resource key matching _Dtab.
        /// </summary>
        private void initDateControl()
        {
            _brush = replaceBrush(General.SoftwareDefined.color_white);
            sf.LineAlignment = StringAlignment.Center;
            sf.Alignment = StringAlignment.Center;

            switch (_Dtab)
            {
                case DateEnum.MDY:
                    _content = MainForm.rm.GetString("U_Date_format_MMDDYYYY");
                    break;
                case DateEnum.YMD:
                    _content = MainForm.rm.GetString("U_Date_format_DDMMYYYY");
                    break;
            }
            changepb();

        }

        /// <summary>
        /// Same steps for a time option; the caption comes from the resource key matching _Ttab.
        /// </summary>
        private void initTimeControl()
        {
            _brush = replaceBrush(General.SoftwareDefined.color_white);
            sf.LineAlignment = StringAlignment.Center;
            sf.Alignment = StringAlignment.Center;

            switch (_Ttab)
            {
                case TimeEnum.TwelveHR:
                    _content = MainForm.rm.GetString("U_Time_format_12H");
                    break;
                case TimeEnum.TwentyFourHR:
                    _content = MainForm.rm.GetString("U_Time_format_24H");
                    break;
            }
            changepb();

        }

        /// <summary>
        /// Draws within the client rectangle, so after reloadSize resizes the button the centered
        /// caption follows it.
        /// </summary>
        private void pb_Imgchange_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawString(_content, f, _brush, pb_Imgchange.ClientRectangle, sf);
        }

        /// <summary>
        /// Stores a UI_info snapshot of this control and its children in their Tags, as the
        /// baseline that reloadSize scales from. The flag's Tag is set directly because, for a
        /// language option, it is no longer in this.Controls.
        /// </summary>
        private void saveUISize()
        {
            this.Tag = new General.UI_info(this);
            pb_country.Tag = new General.UI_info(pb_country);

            foreach (Control c in this.Controls)
            {
                if (c is PictureBox)
                {
                    (c as PictureBox).SizeMode = PictureBoxSizeMode.StretchImage;
                    (c as PictureBox).BackgroundImageLayout = ImageLayout.Stretch;

                    // Reaches the flag, which sits inside pb_Imgchange for a language option and
                    // so is missed by the outer loop.
                    foreach (Control cM in pb_Imgchange.Controls)
                    {
                        (cM as PictureBox).SizeMode = PictureBoxSizeMode.StretchImage;
                        (cM as PictureBox).BackgroundImageLayout = ImageLayout.Stretch;
                    }
                }
                General.UI_info t = new General.UI_info(c);
                c.Tag = t;
            }
        }

        /// <summary>
        /// All three init methods run. Each one only overwrites _content when its own field matches
        /// a case, and date and time run after language, so the caption for the control's real kind
        /// is the one that remains.
        /// </summary>
        internal void reloadSize()
        {
            initControl();
            initDateControl();
            initTimeControl();

            // Resets to the base font before getReFont, so scaling starts from the base font each
            // time rather than from the last scaled result.
            f = NewPCLink.General.SoftwareDefined.font_B_18;

            // Sizes are taken from the Tag snapshots, not the current sizes, so repeated reloads
            // do not build on each other.
            this.Size = General.Public_Function.getReSize(((General.UI_info)this.Tag).getSize());
            pb_Imgchange.Size = General.Public_Function.getReSize(((General.UI_info)pb_Imgchange.Tag).getSize());

            //重設尺寸
            pb_country.Size = General.Public_Function.getReSize(((General.UI_info)pb_country.Tag).getSize());
            pb_country.Location = General.Public_Function.getReLocation(((General.UI_info)pb_country.Tag).getLocalPoint());
            f = General.Public_Function.getReFont(f);
        }

        /// <summary>
        /// Also releases the caption brush, which is not part of components.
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
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pb_country = new System.Windows.Forms.PictureBox();
            this.pb_Imgchange = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pb_country)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Imgchange)).BeginInit();
            this.SuspendLayout();
            // 
            // pb_country
            // 
            this.pb_country.Location = new System.Drawing.Point(6, 7);
            this.pb_country.Name = "pb_country";
            this.pb_country.Size = new System.Drawing.Size(41, 41);
            this.pb_country.TabIndex = 1;
            this.pb_country.TabStop = false;
            // 
            // pb_Imgchange
            // 
            this.pb_Imgchange.BackColor = System.Drawing.Color.Transparent;
            this.pb_Imgchange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_Imgchange.Location = new System.Drawing.Point(0, 0);
            this.pb_Imgchange.Margin = new System.Windows.Forms.Padding(0);
            this.pb_Imgchange.Name = "pb_Imgchange";
            this.pb_Imgchange.Size = new System.Drawing.Size(187, 52);
            this.pb_Imgchange.TabIndex = 0;
            this.pb_Imgchange.TabStop = false;
            this.pb_Imgchange.Click += new System.EventHandler(this.pb_Imgchange_Click);
            this.pb_Imgchange.Paint += new System.Windows.Forms.PaintEventHandler(this.pb_Imgchange_Paint);
            // 
            // ST_Select
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pb_country);
            this.Controls.Add(this.pb_Imgchange);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ST_Select";
            this.Size = new System.Drawing.Size(171, 58);
            ((System.ComponentModel.ISupportInitialize)(this.pb_country)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Imgchange)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
