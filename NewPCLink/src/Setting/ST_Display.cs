/*
 * Presents a settings page where the user picks a display language, a date format, a time format
 * and a QC on/off switch, then commits the choices with the OK image. The choices are held in the
 * fields df, tf, Language and ShowQC, compared on OK against the snapshot InitArr that load() took
 * from Properties.Settings, and only the differing ones are written through MainForm._DBObj.
 * Language selectors are spread five to a page over g_TabControl, with next/previous arrows. The
 * constructor builds the selectors, lays out the pages, loads the settings and then records every
 * control's geometry in its Tag, so that reloadSize can rescale the page later.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Resources;
using NewPCLink.General;
using static NewPCLink.General.DataBase;

namespace NewPCLink.Setting
{
    /// <summary>
    /// Hosts p_Display, which holds the labels, the arrows, the QC toggle and the language tab
    /// control, plus the OK image that sits directly on the control.
    /// </summary>
    public class ST_Display : UserControl
    {
        /// <summary>
        /// The values run from 1 (English) to 11 (Italian). They are the numbers stored in
        /// Settings.LangNo and passed to setLang, and the Language field holds one of them as text,
        /// for example "9" for Nederlands.
        /// </summary>
        public enum LanguageEnum
        {
            English = 1,
            Spanish,
            Swedish,
            German,
            Finnish,
            Franch,
            Slovenija,
            Romania,
            Nederlands,
            Turkish,
            Italian,
        }

        /// <summary>
        /// One ST_Select per language, per date order and per time format. Within each group,
        /// activating one of them makes its handler deactivate the others, so they behave like
        /// radio buttons.
        /// </summary>
        ST_Select _English;
        ST_Select _Spanish;
        ST_Select _Swedish;
        ST_Select _German;
        ST_Select _Finnish;
        ST_Select _Franch;
        ST_Select _Slovenija;
        ST_Select _MDY;
        ST_Select _DMY;
        ST_Select _TwelveHR;
        ST_Select _TwentyFourHR;
        ST_Select _Romania;
        ST_Select _Nederlands;
        ST_Select _Turkish;
        ST_Select _Italian;

        /// <summary>
        /// Every choice handler sets this to true when its choice is activated. Its value, still
        /// false, is also handed to each ST_Select when InitControls creates it.
        /// </summary>
        bool b_Click;
        /// <summary>
        /// These hold the pending choices. They are read from the settings here and again in
        /// load(), changed by the click handlers, and only persisted by pb_Ok_Click. df and tf use
        /// "0"/"1" strings, and ShowQC becomes "True"/"False" when compared.
        /// </summary>
        string tf = Properties.Settings.Default.TimeFormat;
        string df = Properties.Settings.Default.DateFormat;
        string Language = Properties.Settings.Default.LangNo.ToString();
        bool ShowQC = Properties.Settings.Default.ActiveQC;
        NewPCLink.General.DataBase.Language _Lang;
        NewPCLink.General.DataBase.Language _LangOrder;
        /// <summary>
        /// This is the number of language selectors per tab page. LangTabControl_init also uses the
        /// literal 5 when placing selectors, so the two must stay equal.
        /// </summary>
        Int32 iDG_show_max = 5;
        Int32 iLangCount = 0;

        /// <summary>
        /// InitArr is the saved state at the last load(), and SaveArr is the pending state at OK.
        /// Both use the order date format, time format, QC flag, language number, and pb_Ok_Click
        /// compares them position by position.
        /// </summary>
        string[] InitArr;
        string[] SaveArr;
        decimal proportion;

        /// <summary>
        /// Filled from the database by readAllLang. Each entry's LangOrder decides the page and
        /// slot of a selector, and its LangID decides which selector it is.
        /// </summary>
        List<Language> _AllLangList;

        private System.Windows.Forms.Panel p_Display;
        private System.Windows.Forms.Label l_Time;
        private System.Windows.Forms.Label l_Date;
        private System.Windows.Forms.Label l_Language;
        private System.Windows.Forms.PictureBox pb_Ok;
        private System.Windows.Forms.PictureBox pb_QC;
        private System.Windows.Forms.Label l_QC;
        private NewPCLink.General.G_TabControl g_TabControl;
        private System.Windows.Forms.PictureBox pb_next;
        private System.Windows.Forms.PictureBox pb_previous;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The order matters. InitControls creates the selectors and reads the language list that
        /// LangTabControl_init needs. load() activates selectors that must already be placed.
        /// saveUISize runs last so that every control, including those added to the tab pages, gets
        /// a Tag for reloadSize.
        /// </summary>
        public ST_Display()
        {
            InitializeComponent();

            InitControls();
            LangTabControl_init();
            load();
            saveUISize();
        }

        /// <summary>
        /// Rebuilds the tab pages from scratch and drops each known language selector into the page
        /// and slot given by its LangOrder. Entries whose LangID matches no case are skipped.
        /// </summary>
        private void LangTabControl_init() {
            Int32 tabindex;
            Int32 radioindex;
            decimal t;
            String languageid;
            // Slot pitch is the selector width plus an 8-pixel gap, so slot k starts at x = width
            // * k.
            int width = _English.Size.Width+8;

            g_TabControl.TabPages.Clear();

            // The page count is the ceiling of languages / 5. For example, 11 languages give 3
            // pages and 10 give 2; an empty list gives no pages.
            iLangCount = _AllLangList.Count;
            t = Math.Ceiling((Decimal)iLangCount / (Decimal)iDG_show_max);

            for (int i = 0; (Decimal)i < t; i++) {
                TabPage t1 = new TabPage();
                t1.BackColor = System.Drawing.Color.White;
                g_TabControl.TabPages.Add(t1);
            }

            for (int i = 0; i < _AllLangList.Count; i++)  {

                // LangOrder is 1-based. With LangOrder 7, (7-1)/5 = 1 and (7-1)%5 = 1, so the
                // selector goes on the second page in the second slot. LangOrder must fall between
                // 1 and the page count times 5, or TabPages[tabindex] throws.
                tabindex = (_AllLangList[i].LangOrder - 1) / 5;
                radioindex = (_AllLangList[i].LangOrder - 1) % 5;

                languageid = _AllLangList[i].LangID;

                Point p = new Point(width * radioindex, 10);

                switch (languageid) {
                case "en":
                    g_TabControl.TabPages[tabindex].Controls.Add(_English);
                    _English.Location = p;
                    break;
                case "es":
                    g_TabControl.TabPages[tabindex].Controls.Add(_Spanish);
                    _Spanish.Location = p;
                    break;
                case "sv":
                    g_TabControl.TabPages[tabindex].Controls.Add(_Swedish);
                    _Swedish.Location = p;
                    break;
                case "de":
                    g_TabControl.TabPages[tabindex].Controls.Add(_German);
                    _German.Location = p;
                    break;
                case "fi":
                    g_TabControl.TabPages[tabindex].Controls.Add(_Finnish);
                    _Finnish.Location = p;
                    break;
                case "fr":
                    g_TabControl.TabPages[tabindex].Controls.Add(_Franch);
                    _Franch.Location = p;
                    break;
                case "sl":
                    g_TabControl.TabPages[tabindex].Controls.Add(_Slovenija);
                    _Slovenija.Location = p;
                    break;
                case "ro":
                    g_TabControl.TabPages[tabindex].Controls.Add(_Romania);
                    _Romania.Location = p;
                    break;
                case "nl":
                    g_TabControl.TabPages[tabindex].Controls.Add(_Nederlands);
                    _Nederlands.Location = p;
                    break;
                case "tr":
                    g_TabControl.TabPages[tabindex].Controls.Add(_Turkish);
                    _Turkish.Location = p;
                    break;
                case "it":
                    g_TabControl.TabPages[tabindex].Controls.Add(_Italian);
                    _Italian.Location = p;
                    break;
                }
            }

            // The date and time selectors are parented to p_Display here, after InitControls has
            // already given them coordinates relative to the panel's labels.
            p_Display.Controls.Add(_MDY);
            p_Display.Controls.Add(_DMY);
            p_Display.Controls.Add(_TwelveHR);
            p_Display.Controls.Add(_TwentyFourHR);
        }

        /// <summary>
        /// Resets the pending choices and the InitArr snapshot to what Properties.Settings
        /// currently holds, then redraws every selector from those values. Success and saveFail
        /// call it, so after any OK the page shows the stored state again.
        /// </summary>
        public void load()
        {
            df = Properties.Settings.Default.DateFormat;
            tf = Properties.Settings.Default.TimeFormat;
            Language = Properties.Settings.Default.LangNo.ToString();

            // The snapshot is built straight from the settings, not from df/tf/Language, so a
            // forced tf change made later in Init still shows up as a difference on OK.
            InitArr = new string[] { Properties.Settings.Default.DateFormat,
                                     Properties.Settings.Default.TimeFormat,
                                     Properties.Settings.Default.ActiveQC.ToString(),
                                     Properties.Settings.Default.LangNo.ToString()  };
            Init();
        }
      
        /// <summary>
        /// Deactivates every language selector and then activates only the one for the saved
        /// LangNo. A LangNo outside 1–11 matches no case, and then no language appears selected.
        /// </summary>
        private void Init()
        {
            _English.SetUnActivate();
            _Spanish.SetUnActivate();
            _Swedish.SetUnActivate();
            _German.SetUnActivate();
            _Finnish.SetUnActivate();
            _Franch.SetUnActivate();
            _Slovenija.SetUnActivate();
            _Romania.SetUnActivate();
            _Nederlands.SetUnActivate();
            _Turkish.SetUnActivate();
            _Italian.SetUnActivate();

            // For Spanish, German and Franch the 12-hour choice is hidden, 24-hour takes its slot,
            // and the pending time format is forced to "0". The other languages leave the time
            // buttons as they are.
            switch ((LanguageEnum)Properties.Settings.Default.LangNo)
            {
                case LanguageEnum.English:
                    _English.SetActivate();
                    break;
                case LanguageEnum.Spanish:
                    _Spanish.SetActivate();
                    _TwelveHR.Visible = false;
                    _TwentyFourHR.Location = _TwelveHR.Location;
                    tf = "0";
                    break;
                case LanguageEnum.Swedish:
                    _Swedish.SetActivate();
                    break;
                case LanguageEnum.German:
                    _German.SetActivate();
                    _TwelveHR.Visible = false;
                    _TwentyFourHR.Location = _TwelveHR.Location;
                    tf = "0";
                    break;
                case LanguageEnum.Finnish:
                    _Finnish.SetActivate();
                    break;
                case LanguageEnum.Franch:
                    _Franch.SetActivate();
                    _TwelveHR.Visible = false;
                    _TwentyFourHR.Location = _TwelveHR.Location;
                    tf = "0";
                    break;
                case LanguageEnum.Slovenija:
                    _Slovenija.SetActivate();
                    break;
                case LanguageEnum.Romania:
                    _Romania.SetActivate();
                    break;
                case LanguageEnum.Nederlands:
                    _Nederlands.SetActivate();
                    break;
                case LanguageEnum.Turkish:
                    _Turkish.SetActivate();
                    break;
                case LanguageEnum.Italian:
                    _Italian.SetActivate();
                    break;
            }

            // Any df other than "0" selects the second date choice.
            if (df == "0")
            {
                _MDY.SetActivate();
                _DMY.SetUnActivate();
            }
            else
            {
                _DMY.SetActivate();
                _MDY.SetUnActivate();
            }

            // tf "0" means 24-hour; any other value selects 12-hour. For the three languages
            // above, tf was just forced to "0", so 24-hour always ends up active for them.
            if (tf == "0")
            {
                _TwentyFourHR.SetActivate();
                _TwelveHR.SetUnActivate();
            }
            else
            {
                _TwelveHR.SetActivate();
                _TwentyFourHR.SetUnActivate();
            }

            // The QC image and ShowQC follow the stored ActiveQC, which throws away any toggle
            // that was not saved.
            if (Properties.Settings.Default.ActiveQC)
            {
                pb_QC.BackgroundImage = Properties.Resources.U_on;
                ShowQC = true;
            }
            else
            {
                pb_QC.BackgroundImage = Properties.Resources.U_off;
                ShowQC = false;
            }
        }

        /// <summary>
        /// Places the titles and builds every selector with unscaled offsets. TitleLabel runs first
        /// because the selector positions below are computed from the label positions.
        /// </summary>
        private void InitControls()
        {
            TitleLabel();
            readAllLang();

            _English = new ST_Select(LanguageEnum.English, b_Click);
            _Spanish = new ST_Select(LanguageEnum.Spanish, b_Click);
            _Swedish = new ST_Select(LanguageEnum.Swedish, b_Click);
            _German = new ST_Select(LanguageEnum.German, b_Click);
            _Finnish = new ST_Select(LanguageEnum.Finnish, b_Click);
            _Franch = new ST_Select(LanguageEnum.Franch, b_Click);
            _Slovenija = new ST_Select(LanguageEnum.Slovenija, b_Click);
            _Romania = new ST_Select(LanguageEnum.Romania, b_Click);
            _Nederlands = new ST_Select(LanguageEnum.Nederlands, b_Click);
            _Turkish = new ST_Select(LanguageEnum.Turkish, b_Click);
            _Italian = new ST_Select(LanguageEnum.Italian, b_Click);

            _English.TabChange += _English_TabChange;
            _Spanish.TabChange += _Spanish_TabChange;
            _Swedish.TabChange += _Swedish_TabChange;
            _German.TabChange += _German_TabChange;
            _Finnish.TabChange += _Finnish_TabChange;
            _Franch.TabChange += _Franch_TabChange;
            _Slovenija.TabChange += _Slovenija_TabChange;
            _Romania.TabChange += _Romania_TabChange;
            _Nederlands.TabChange += _Nederlands_TabChange;
            _Turkish.TabChange += _Turkish_TabChange;
            _Italian.TabChange += _Italian_TabChange;

            // The tab strip starts directly under the language title.
            g_TabControl.Location = new Point(l_Language.Location.X, l_Language.Location.Y + l_Language.Size.Height);

            _English.BringToFront();
            _Spanish.BringToFront();
            _Swedish.BringToFront();
            _German.BringToFront();
            _Finnish.BringToFront();
            _Franch.BringToFront();
            _Slovenija.BringToFront();
            _Romania.BringToFront();
            _Nederlands.BringToFront();
            _Turkish.BringToFront();
            _Italian.BringToFront();

            // The date selectors sit 40 pixels below the date title, with the second one 8 pixels
            // to the right of the first; the time selectors below use the same layout.
            _MDY = new ST_Select(ST_Select.DateEnum.MDY, b_Click);
            _DMY = new ST_Select(ST_Select.DateEnum.YMD, b_Click);

            _MDY.TabChange += _MDY_TabChange;
            _DMY.TabChange += _DMY_TabChange;

            _MDY.Location = new Point(l_Language.Location.X, l_Date.Location.Y + 40);
            _DMY.Location = new Point(_MDY.Location.X + _MDY.Size.Width + 8, _MDY.Location.Y);

            _MDY.BringToFront();
            _DMY.BringToFront();

            _TwelveHR = new ST_Select(ST_Select.TimeEnum.TwelveHR, b_Click);
            _TwentyFourHR = new ST_Select(ST_Select.TimeEnum.TwentyFourHR, b_Click);

            _TwelveHR.TabChange += _TwelveHR_TabChange;
            _TwentyFourHR.TabChange += _TwentyFourHR_TabChange;

            _TwelveHR.Location = new Point(l_Language.Location.X, l_Time.Location.Y + 40);
            _TwentyFourHR.Location = new Point(_TwelveHR.Location.X + _TwelveHR.Size.Width + 8, _TwelveHR.Location.Y);

            _TwelveHR.BringToFront();
            _TwentyFourHR.BringToFront();

            // The QC toggle sits 40 pixels below its title.
            pb_QC.Location = new Point(l_Language.Location.X, l_QC.Location.Y + 40);

            // Centres the panel in the width left after the first 212 pixels. With the designer
            // sizes (1890 wide control, 978 wide panel), (1890 - 978 - 212) / 2 = 350, so x =
            // Location.X + 562.
            p_Display.Location = new Point(this.Location.X + 212 + (this.Size.Width - p_Display.Size.Width - 212) / 2, 40);

            // The OK image takes its image's size, is centred under the panel and is aligned to
            // the bottom edge of the control.
            pb_Ok.Image = Properties.Resources.ST_ok_click;
            pb_Ok.Size = new System.Drawing.Size(pb_Ok.Image.Size.Width, pb_Ok.Image.Size.Height);
            pb_Ok.Location = new Point(p_Display.Location.X + (p_Display.Size.Width - pb_Ok.Size.Width) / 2, this.Size.Height - pb_Ok.Size.Height);

            pb_next.Image = Properties.Resources.ST_Next;
            pb_previous.Image = Properties.Resources.ST_Previous;
            // Both arrows take the size of the next-arrow image.
            pb_previous.Size = pb_next.Size = pb_next.Image.Size;
        }

        /// <summary>
        /// English is activated: record language 1, bring the 12-hour choice back and lay out both
        /// time selectors with scaled offsets. The pending time format is left unchanged. The other
        /// language selectors are cleared even when isActive is false.
        /// </summary>
        void _English_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                Language = ((int)LanguageEnum.English).ToString();
                _TwelveHR.Visible = true;
                // getReSizeLength scales the 40 and 8 pixel offsets that InitControls used
                // unscaled, so the layout matches after reloadSize.
                _TwelveHR.Location = new Point(l_Language.Location.X, l_Time.Location.Y + Public_Function.getReSizeLength(40));
                _TwentyFourHR.Location = new Point(_TwelveHR.Location.X + _TwelveHR.Size.Width + Public_Function.getReSizeLength(8), _TwelveHR.Location.Y);
            }

            _Spanish.SetUnActivate();
            _Swedish.SetUnActivate();
            _German.SetUnActivate();
            _Finnish.SetUnActivate();
            _Franch.SetUnActivate();
            _Slovenija.SetUnActivate();
            _Romania.SetUnActivate();
            _Nederlands.SetUnActivate();
            _Turkish.SetUnActivate();
            _Italian.SetUnActivate();
        }

        /// <summary>
        /// Spanish is activated: record language 2, hide the 12-hour choice and force 24-hour.
        /// </summary>
        void _Spanish_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                Language = ((int)LanguageEnum.Spanish).ToString();
                _TwelveHR.Visible = false;
                _TwelveHR.SetUnActivate();
                _TwentyFourHR.SetActivate();
                // Calling the handler directly sets tf to "0" and b_Click to true, and deactivates
                // 12-hour, whatever SetActivate does by itself.
                _TwentyFourHR_TabChange(true);
                // 24-hour moves into the slot the 12-hour choice would occupy.
                _TwentyFourHR.Location = new Point(l_Language.Location.X, l_Time.Location.Y + Public_Function.getReSizeLength(40));
            }

            _English.SetUnActivate();
            _Swedish.SetUnActivate();
            _German.SetUnActivate();
            _Finnish.SetUnActivate();
            _Franch.SetUnActivate();
            _Slovenija.SetUnActivate();
            _Romania.SetUnActivate();
            _Nederlands.SetUnActivate();
            _Turkish.SetUnActivate();
            _Italian.SetUnActivate();
        }

        /// <summary>
        /// Same layout as the English handler, but records language 3.
        /// </summary>
        void _Swedish_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                Language = ((int)LanguageEnum.Swedish).ToString();
                _TwelveHR.Visible = true;
                _TwelveHR.Location = new Point(l_Language.Location.X, l_Time.Location.Y + Public_Function.getReSizeLength(40));
                _TwentyFourHR.Location = new Point(_TwelveHR.Location.X + _TwelveHR.Size.Width + Public_Function.getReSizeLength(8), _TwelveHR.Location.Y);
            }

            _English.SetUnActivate();
            _Spanish.SetUnActivate();
            _German.SetUnActivate();
            _Finnish.SetUnActivate();
            _Franch.SetUnActivate();
            _Slovenija.SetUnActivate();
            _Romania.SetUnActivate();
            _Nederlands.SetUnActivate();
            _Turkish.SetUnActivate();
            _Italian.SetUnActivate();
        }

        /// <summary>
        /// Same forced 24-hour steps as the Spanish handler, but records language 4.
        /// </summary>
        void _German_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                Language = ((int)LanguageEnum.German).ToString();
                _TwelveHR.Visible = false;
                _TwelveHR.SetUnActivate();
                _TwentyFourHR.SetActivate();
                _TwentyFourHR_TabChange(true);
                _TwentyFourHR.Location = new Point(l_Language.Location.X, l_Time.Location.Y + Public_Function.getReSizeLength(40));
            }

            _English.SetUnActivate();
            _Spanish.SetUnActivate();
            _Swedish.SetUnActivate();
            _Finnish.SetUnActivate();
            _Franch.SetUnActivate();
            _Slovenija.SetUnActivate();
            _Romania.SetUnActivate();
            _Nederlands.SetUnActivate();
            _Turkish.SetUnActivate();
            _Italian.SetUnActivate();
        }

        /// <summary>
        /// Same as English, but records language 5.
        /// </summary>
        void _Finnish_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                Language = ((int)LanguageEnum.Finnish).ToString();
                _TwelveHR.Visible = true;
                _TwelveHR.Location = new Point(l_Language.Location.X, l_Time.Location.Y + Public_Function.getReSizeLength(40));
                _TwentyFourHR.Location = new Point(_TwelveHR.Location.X + _TwelveHR.Size.Width + Public_Function.getReSizeLength(8), _TwelveHR.Location.Y);
            }

            _English.SetUnActivate();
            _Spanish.SetUnActivate();
            _Swedish.SetUnActivate();
            _German.SetUnActivate();
            _Franch.SetUnActivate();
            _Slovenija.SetUnActivate();
            _Romania.SetUnActivate();
            _Nederlands.SetUnActivate();
            _Turkish.SetUnActivate();
            _Italian.SetUnActivate();
        }

        /// <summary>
        /// Same forced 24-hour steps as Spanish, but records language 6.
        /// </summary>
        void _Franch_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                Language = ((int)LanguageEnum.Franch).ToString();
                _TwelveHR.Visible = false;
                _TwelveHR.SetUnActivate();
                _TwentyFourHR.SetActivate();
                _TwentyFourHR_TabChange(true);
                _TwentyFourHR.Location = new Point(l_Language.Location.X, l_Time.Location.Y + Public_Function.getReSizeLength(40));
            }

            _English.SetUnActivate();
            _Spanish.SetUnActivate();
            _Swedish.SetUnActivate();
            _German.SetUnActivate();
            _Finnish.SetUnActivate();
            _Slovenija.SetUnActivate();
            _Romania.SetUnActivate();
            _Nederlands.SetUnActivate();
            _Turkish.SetUnActivate();
            _Italian.SetUnActivate();
        }

        /// <summary>
        /// Same as English, but records language 7.
        /// </summary>
        void _Slovenija_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                Language = ((int)LanguageEnum.Slovenija).ToString();
                _TwelveHR.Visible = true;
                _TwelveHR.Location = new Point(l_Language.Location.X, l_Time.Location.Y + Public_Function.getReSizeLength(40));
                _TwentyFourHR.Location = new Point(_TwelveHR.Location.X + _TwelveHR.Size.Width + Public_Function.getReSizeLength(8), _TwelveHR.Location.Y);
            }

            _English.SetUnActivate();
            _Spanish.SetUnActivate();
            _Swedish.SetUnActivate();
            _German.SetUnActivate();
            _Finnish.SetUnActivate();
            _Franch.SetUnActivate();
            _Romania.SetUnActivate();
            _Nederlands.SetUnActivate();
            _Turkish.SetUnActivate();
            _Italian.SetUnActivate();
        }

        /// <summary>
        /// Same as English, but records language 8.
        /// </summary>
        void _Romania_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                Language = ((int)LanguageEnum.Romania).ToString();
                _TwelveHR.Visible = true;
                _TwelveHR.Location = new Point(l_Language.Location.X, l_Time.Location.Y + Public_Function.getReSizeLength(40));
                _TwentyFourHR.Location = new Point(_TwelveHR.Location.X + _TwelveHR.Size.Width + Public_Function.getReSizeLength(8), _TwelveHR.Location.Y);
            }

            _English.SetUnActivate();
            _Spanish.SetUnActivate();
            _Swedish.SetUnActivate();
            _German.SetUnActivate();
            _Finnish.SetUnActivate();
            _Franch.SetUnActivate();
            _Slovenija.SetUnActivate();
            _Nederlands.SetUnActivate();
            _Turkish.SetUnActivate();
            _Italian.SetUnActivate();
        }

        /// <summary>
        /// Same as English, but records language 9.
        /// </summary>
        void _Nederlands_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                Language = ((int)LanguageEnum.Nederlands).ToString();
                _TwelveHR.Visible = true;
                _TwelveHR.Location = new Point(l_Language.Location.X, l_Time.Location.Y + Public_Function.getReSizeLength(40));
                _TwentyFourHR.Location = new Point(_TwelveHR.Location.X + _TwelveHR.Size.Width + Public_Function.getReSizeLength(8), _TwelveHR.Location.Y);
            }

            _English.SetUnActivate();
            _Spanish.SetUnActivate();
            _Swedish.SetUnActivate();
            _German.SetUnActivate();
            _Finnish.SetUnActivate();
            _Franch.SetUnActivate();
            _Slovenija.SetUnActivate();
            _Romania.SetUnActivate();
            _Turkish.SetUnActivate();
            _Italian.SetUnActivate();
        }

        /// <summary>
        /// Same as English, but records language 10.
        /// </summary>
        void _Turkish_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                Language = ((int)LanguageEnum.Turkish).ToString();
                _TwelveHR.Visible = true;
                _TwelveHR.Location = new Point(l_Language.Location.X, l_Time.Location.Y + Public_Function.getReSizeLength(40));
                _TwentyFourHR.Location = new Point(_TwelveHR.Location.X + _TwelveHR.Size.Width + Public_Function.getReSizeLength(8), _TwelveHR.Location.Y);
            }

            _English.SetUnActivate();
            _Spanish.SetUnActivate();
            _Swedish.SetUnActivate();
            _German.SetUnActivate();
            _Finnish.SetUnActivate();
            _Franch.SetUnActivate();
            _Slovenija.SetUnActivate();
            _Romania.SetUnActivate();
            _Nederlands.SetUnActivate();
            _Italian.SetUnActivate();
        }

        /// <summary>
        /// Same as English, but records language 11.
        /// </summary>
        void _Italian_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                Language = ((int)LanguageEnum.Italian).ToString();
                _TwelveHR.Visible = true;
                _TwelveHR.Location = new Point(l_Language.Location.X, l_Time.Location.Y + Public_Function.getReSizeLength(40));
                _TwentyFourHR.Location = new Point(_TwelveHR.Location.X + _TwelveHR.Size.Width + Public_Function.getReSizeLength(8), _TwelveHR.Location.Y);
            }

            _English.SetUnActivate();
            _Spanish.SetUnActivate();
            _Swedish.SetUnActivate();
            _German.SetUnActivate();
            _Finnish.SetUnActivate();
            _Franch.SetUnActivate();
            _Slovenija.SetUnActivate();
            _Romania.SetUnActivate();
            _Nederlands.SetUnActivate();
            _Turkish.SetUnActivate();
        }

        /// <summary>
        /// Choosing the first date order sets the pending df to "0" and clears the other date
        /// choice.
        /// </summary>
        void _MDY_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                df = "0";
            }
            _DMY.SetUnActivate();
        }

        /// <summary>
        /// Choosing the second date order sets the pending df to "1".
        /// </summary>
        void _DMY_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                df = "1";
            }
            _MDY.SetUnActivate();
        }

        /// <summary>
        /// Choosing 12-hour sets the pending tf to "1" and clears 24-hour.
        /// </summary>
        void _TwelveHR_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                tf = "1";
            }
            _TwentyFourHR.SetUnActivate();
        }

        /// <summary>
        /// Choosing 24-hour sets the pending tf to "0". The three forced-24-hour language handlers
        /// also call this directly.
        /// </summary>
        void _TwentyFourHR_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                tf = "0";
            }
            _TwelveHR.SetUnActivate();
        }

        /// <summary>
        /// Moves one page forward and hides the next arrow on the last page. With 3 pages, a click
        /// at index 1 selects index 2 and hides the arrow. If already on the last page, it clamps
        /// there.
        /// </summary>
        private void pb_next_Click(object sender, EventArgs e)
        {
            if (g_TabControl.SelectedIndex < g_TabControl.TabPages.Count - 1)
            {
                g_TabControl.SelectedIndex++;
                pb_previous.Visible = true;
                if (g_TabControl.SelectedIndex == g_TabControl.TabPages.Count - 1) pb_next.Visible = false;
            }
            else
            {
                g_TabControl.SelectedIndex = g_TabControl.TabPages.Count - 1;
                pb_next.Visible = false;
            }
        }

        /// <summary>
        /// Mirror of pb_next_Click: steps back one page, shows the next arrow, and hides the
        /// previous arrow at page 0.
        /// </summary>
        private void pb_previous_Click(object sender, EventArgs e)
        {
            if (g_TabControl.SelectedIndex > 0)
            {
                g_TabControl.SelectedIndex--;
                pb_next.Visible = true;
                if (g_TabControl.SelectedIndex == 0) pb_previous.Visible = false;
            }
            else
            {
                g_TabControl.SelectedIndex = 0;
                pb_previous.Visible = false;
            }
        }

        /// <summary>
        /// Applies the title font, a white background, the text and the position to one label, then
        /// repaints it.
        /// </summary>
        void l_Type(String t, Label l, Font f, int x, int y)
        {
            l.Font = f;
            l.BackColor = SoftwareDefined.color_white;
            l.Text = t;
            l.Location = new Point(x, y);
            l.Refresh();
        }

        /// <summary>
        /// Stacks the four titles in equal bands. Each step is (panel client height - 20) / 4 + 10.
        /// With a 588 client height that is 568 / 4 + 10 = 152, giving y = 20, 172, 324, 476.
        /// </summary>
        void TitleLabel()
        {
            l_Type(MainForm.rm.GetString("ST_Language"), l_Language, SoftwareDefined.font_B_20, 45, 20);
            l_Type(MainForm.rm.GetString("U_Date_format"), l_Date, SoftwareDefined.font_B_20, l_Language.Location.X, l_Language.Location.Y + (p_Display.ClientRectangle.Size.Height - 20) / 4 + 10);
            l_Type(MainForm.rm.GetString("U_Time_format"), l_Time, SoftwareDefined.font_B_20, l_Date.Location.X, l_Date.Location.Y + (p_Display.ClientRectangle.Size.Height - 20) / 4 + 10);
            l_Type(MainForm.rm.GetString("ST_QC"), l_QC, SoftwareDefined.font_B_20, l_Time.Location.X, l_Time.Location.Y + (p_Display.ClientRectangle.Size.Height - 20) / 4 + 10);
        }

        /// <summary>
        /// Re-applies only the title texts. reloadSize needs this because its ResetText calls clear
        /// every label's text.
        /// </summary>
        void setLabel()
        {
            l_Language.Text = MainForm.rm.GetString("ST_Language");
            l_Date.Text = MainForm.rm.GetString("U_Date_format");
            l_Time.Text = MainForm.rm.GetString("U_Time_format");
            l_QC.Text = MainForm.rm.GetString("ST_QC");
        }

        /// <summary>
        /// Draws three gray separators between the four title bands, at a quarter, a half and three
        /// quarters of the panel height plus 10. With a height of 588 that is 157, 304 and 451
        /// (integer division: 147 * 2 + 10, 147 * 3 + 10).
        /// </summary>
        private void p_Display_Paint(object sender, PaintEventArgs e)
        {
            using (Pen p = new Pen(SoftwareDefined.color_white, Public_Function.getReSizeLength(8)))
            using (Pen p_1 = new Pen(SoftwareDefined.color_SFGray, 2))
            {
            e.Graphics.DrawLine(p_1, p_Display.ClientRectangle.Location.X, p_Display.ClientRectangle.Height / 4 + 10, p_Display.Location.X + p_Display.ClientRectangle.Size.Width - Public_Function.getReSizeLength(568), p_Display.ClientRectangle.Height / 4 + 10);
            e.Graphics.DrawLine(p_1, p_Display.ClientRectangle.Location.X, p_Display.ClientRectangle.Height / 4 * 2 + 10, p_Display.Location.X + p_Display.ClientRectangle.Size.Width - Public_Function.getReSizeLength(568), p_Display.ClientRectangle.Height / 4 * 2 + 10);
            e.Graphics.DrawLine(p_1, p_Display.ClientRectangle.Location.X, p_Display.ClientRectangle.Height / 4 * 3 + 10, p_Display.Location.X + p_Display.ClientRectangle.Size.Width - Public_Function.getReSizeLength(568), p_Display.ClientRectangle.Height / 4 * 3 + 10);
            }
        }

        /// <summary>
        /// Writes only what changed, in the order language, date/time, QC. The first failing write
        /// shows the failure message, reloads the stored state and skips the remaining writes. If
        /// nothing differs, nothing is written and no message appears.
        /// </summary>
        private void pb_Ok_Click(object sender, EventArgs e)
        {
            SaveArr = new string[] { df, tf, ShowQC.ToString(), Language };

            // SequenceEqual compares the two arrays element by element in order.
            bool isEqual = InitArr.SequenceEqual(SaveArr);
            if (isEqual) { }
            else
            {
                // Element 3 is the language number. Comparing the two strings as character
                // sequences tells whether it changed.
                if (!InitArr[3].SequenceEqual(SaveArr[3]))
                {
                    int i = Convert.ToInt32(Language);
                    // On success the main form switches its resources, reference values and sizes
                    // to the new language before any other setting is written.
                    if (MainForm._DBObj.setLang(i))
                    {
                        MainForm.Default.setLocalResource(i);
                        MainForm._stReferenceValue = MainForm._DBObj.getReferenceValue(i);
                        MainForm.Default.reloadSize();

                        // After a switch, an APPLang of "sl" also triggers a user-profile update
                        // for the current UserNo.
                        if (MainForm.APPLang == "sl")
                        {
                            MainForm._DBObj.UpdateUserProfile_Slovenija(Properties.Settings.Default.UserNo);
                        }
                    }
                    else
                    {
                        saveFail();
                        return;
                    }
                }

                // Date and time are sent together, so a change to either one writes both.
                if (InitArr[0] != SaveArr[0] || InitArr[1] != SaveArr[1])
                {
                    if (!MainForm._DBObj.setDateTime(df, tf)) { saveFail(); return; }
                }
                if (InitArr[2] != SaveArr[2])
                {
                    // Only after the database accepts the QC value is it copied into the settings.
                    if (MainForm._DBObj.setQC(ShowQC))
                        Properties.Settings.Default.ActiveQC = ShowQC;
                    else
                    {
                        saveFail();
                        return;
                    }
                }

                Success();             
            }
        }

        /// <summary>
        /// Shows the failure message modally and disposes it, then calls load() so the page shows
        /// the stored values and drops the pending ones.
        /// </summary>
        private void saveFail()
        {
            G_Tick_MessageBox mb = new G_Tick_MessageBox(MainForm.rm.GetString("ST_Fail"), false, 1, false);
            mb.ShowDialog();
            mb.Dispose();

            load();
        }

        /// <summary>
        /// Shows the success message modally, then calls load() so that InitArr matches the stored
        /// settings for the next comparison.
        /// </summary>
        private void Success()
        {
            G_Tick_MessageBox mb = new G_Tick_MessageBox(MainForm.rm.GetString("ST_Success"), true, 1, false);
            mb.ShowDialog();
            mb.Dispose();

            load();            
        }

        private void readAllLang()
        {
            _AllLangList = MainForm._DBObj.getAllLang();
        }

        /// <summary>
        /// Toggles the pending QC flag and its image. Nothing is stored until OK.
        /// </summary>
        private void pb_QC_Click(object sender, EventArgs e)
        {
            if (!ShowQC)
            {
                pb_QC.BackgroundImage = Properties.Resources.U_on;
                ShowQC = true;
            }
            else
            {
                pb_QC.BackgroundImage = Properties.Resources.U_off;
                ShowQC = false;
            }
        }

        /// <summary>
        /// Records each control's current geometry and font in its Tag as a UI_info, which
        /// reloadSize later scales from. It must run after LangTabControl_init, since the tab-page
        /// selectors only get Tags from the last loop.
        /// </summary>
        private void saveUISize()
        {
            // Tag info init -----------------------
            this.Tag = new UI_info(this);
            p_Display.Tag = new UI_info(p_Display);
            pb_Ok.Tag = new UI_info(pb_Ok);
            l_Date.Tag = new UI_info(l_Date);
            l_Language.Tag = new UI_info(l_Language);
            l_Time.Tag = new UI_info(l_Time);

            // Picture boxes are switched to stretch modes so that their images fill whatever size
            // reloadSize gives them.
            foreach (Control c in this.Controls)
            {
                if (c is PictureBox)
                {
                    ((PictureBox)c).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)c).BackgroundImageLayout = ImageLayout.Stretch;
                }
                UI_info u = new UI_info(c);
                c.Tag = u;
            }
            // The panel's children include the labels, the arrows, the QC toggle, the tab control
            // and the date/time selectors added in LangTabControl_init.
            foreach (Control c in p_Display.Controls)
            {
                if (c is PictureBox)
                {
                    ((PictureBox)c).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)c).BackgroundImageLayout = ImageLayout.Stretch;
                }

                UI_info u = new UI_info(c);
                c.Tag = u;
            }

            // The selectors on the tab pages are tagged too; the tab pages themselves are not.
            for (int i = 0; i < g_TabControl.TabPages.Count; i++)
            {
                foreach (Control c in g_TabControl.TabPages[i].Controls)
                {
                    if (c is PictureBox)
                    {
                        ((PictureBox)c).SizeMode = PictureBoxSizeMode.StretchImage;
                        ((PictureBox)c).BackgroundImageLayout = ImageLayout.Stretch;
                    }

                    UI_info u = new UI_info(c);
                    c.Tag = u;
                }
            }
        }

        /// <summary>
        /// Rescales the panel, the OK image and every child from the UI_info values stored by
        /// saveUISize, not from their current values, then restores the parts that the rescale
        /// disturbs. A control with no Tag would make u null here, so saveUISize must have run
        /// first.
        /// </summary>
        internal void reloadSize()
        {
            p_Display.Size = Public_Function.getReSize(((UI_info)p_Display.Tag).getSize());
            pb_Ok.Size = Public_Function.getReSize(((UI_info)pb_Ok.Tag).getSize());

            foreach (Control c in p_Display.Controls)
            {            
                UI_info u = ((UI_info)c.Tag);

                // Selectors also rescale their own contents before their outer geometry is reset.
                if (c is ST_Select)
                {
                    ((ST_Select)c).reloadSize();
                }
                
                c.Location = Public_Function.getReLocation(u.getLocalPoint());
                c.Size = Public_Function.getReSize(u.getSize());
                c.Font = Public_Function.getReFont(u.getFont());
                // ResetText clears the control's Text, which is why setLabel runs further down.
                c.ResetText();
            }

            for (int i = 0; i < g_TabControl.TabPages.Count; i++) {
                foreach (Control c2 in g_TabControl.TabPages[i].Controls) {
                    UI_info u = ((UI_info)c2.Tag);

                    if (c2 is ST_Select) {
                        ((ST_Select)c2).reloadSize();
                    }

                    c2.Location = Public_Function.getReLocation(u.getLocalPoint());
                    c2.Size = Public_Function.getReSize(u.getSize());
                    c2.Font = Public_Function.getReFont(u.getFont());
                    c2.ResetText();
                }
            }

       
            // The panel and the OK image are moved last, from their own stored positions.
            p_Display.Location = Public_Function.getReLocation(((UI_info)p_Display.Tag).getLocalPoint());
            pb_Ok.Location = Public_Function.getReLocation(((UI_info)pb_Ok.Tag).getLocalPoint());

            Console.WriteLine(Properties.Settings.Default.LangNo);
            // The stored positions come from construction time, so the time selectors are laid out
            // again from the pending language: hidden 12-hour for Spanish, German and Franch, and
            // side by side otherwise.
            if (Language==((int)LanguageEnum.German).ToString() || Language==((int)LanguageEnum.Franch).ToString() || Language==((int)LanguageEnum.Spanish).ToString()) {
                _TwelveHR.Visible = false;
                _TwentyFourHR.Location = new Point(_TwelveHR.Location.X, _TwelveHR.Location.Y);
            }
            else {
                _TwelveHR.Visible = true;
                _TwelveHR.Location = new Point(l_Language.Location.X, l_Time.Location.Y + Public_Function.getReSizeLength(40));
                _TwentyFourHR.Location = new Point(_TwelveHR.Location.X + _TwelveHR.Size.Width + Public_Function.getReSizeLength(8), _TwelveHR.Location.Y);
            }

            setLabel();
            // Selects the page that holds the active language selector, and the arrow visibility
            // below is then based on that page.
            setTabControl_Select();

            Int32 tabindex;
            Int32 lasttabindex;
            Int32 firsttabindex;
            tabindex = g_TabControl.SelectedIndex;
            firsttabindex = 0;
            lasttabindex = g_TabControl.TabCount - 1;
            pb_previous.Visible = true;
            pb_next.Visible = true;

            // Both checks can hit on a single page, which hides both arrows.
            if (tabindex == firsttabindex) {
                pb_previous.Visible = false;
            }
            if (tabindex == lasttabindex) {
                pb_next.Visible = false;
            }
        }

        /// <summary>
        /// Scans each page for an active selector, selects that page and calls pb_SelectTable on
        /// the selector. The break only ends the scan of that page, so later pages are still
        /// checked.
        /// </summary>
        private void setTabControl_Select() {
            for (int i = 0; i < g_TabControl.TabPages.Count; i++) {
                foreach (object c in g_TabControl.TabPages[i].Controls) {
                    if (c is ST_Select) {
                        if (((ST_Select)c)._Active) {
                            g_TabControl.SelectedTab = g_TabControl.TabPages[i];
                            ((ST_Select)c).pb_SelectTable();
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer component container when one exists, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the designer layout: the OK image and p_Display on the control, and inside the
        /// panel the four titles, the QC toggle, the two arrows and the tab control. Many of these
        /// positions and sizes are replaced later by InitControls, TitleLabel and reloadSize.
        /// </summary>
        private void InitializeComponent()
        {
            this.pb_Ok = new System.Windows.Forms.PictureBox();
            this.p_Display = new System.Windows.Forms.Panel();
            this.pb_next = new System.Windows.Forms.PictureBox();
            this.l_Language = new System.Windows.Forms.Label();
            this.l_QC = new System.Windows.Forms.Label();
            this.pb_QC = new System.Windows.Forms.PictureBox();
            this.l_Time = new System.Windows.Forms.Label();
            this.l_Date = new System.Windows.Forms.Label();
            this.pb_previous = new System.Windows.Forms.PictureBox();
            this.g_TabControl = new NewPCLink.General.G_TabControl();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Ok)).BeginInit();
            this.p_Display.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_next)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_QC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_previous)).BeginInit();
            this.SuspendLayout();
            // 
            // pb_Ok
            // 
            this.pb_Ok.BackgroundImage = Properties.Resources.ST_ok_click;
            this.pb_Ok.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_Ok.Location = new System.Drawing.Point(328, 530);
            this.pb_Ok.Margin = new System.Windows.Forms.Padding(2);
            this.pb_Ok.Name = "pb_Ok";
            this.pb_Ok.Size = new System.Drawing.Size(218, 79);
            this.pb_Ok.TabIndex = 1;
            this.pb_Ok.TabStop = false;
            this.pb_Ok.Click += new System.EventHandler(this.pb_Ok_Click);
            // 
            // p_Display
            // 
            this.p_Display.BackColor = System.Drawing.Color.Transparent;
            this.p_Display.BackgroundImage = Properties.Resources.ST_DisplayPanel;
            this.p_Display.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.p_Display.Controls.Add(this.pb_previous);
            this.p_Display.Controls.Add(this.pb_next);
            this.p_Display.Controls.Add(this.l_Language);
            this.p_Display.Controls.Add(this.g_TabControl);
            this.p_Display.Controls.Add(this.l_QC);
            this.p_Display.Controls.Add(this.pb_QC);
            this.p_Display.Controls.Add(this.l_Time);
            this.p_Display.Controls.Add(this.l_Date);
            this.p_Display.Location = new System.Drawing.Point(24, 21);
            this.p_Display.Margin = new System.Windows.Forms.Padding(2);
            this.p_Display.Name = "p_Display";
            this.p_Display.Size = new System.Drawing.Size(978, 588);
            this.p_Display.TabIndex = 0;
            this.p_Display.Paint += new System.Windows.Forms.PaintEventHandler(this.p_Display_Paint);
            // 
            // pb_next
            // 
            this.pb_next.Location = new System.Drawing.Point(936, 62);
            this.pb_next.Name = "pb_next";
            this.pb_next.Size = new System.Drawing.Size(34, 63);
            this.pb_next.TabIndex = 16;
            this.pb_next.TabStop = false;
            this.pb_next.Click += new System.EventHandler(this.pb_next_Click);
            // 
            // l_Language
            // 
            this.l_Language.AutoSize = true;
            this.l_Language.Location = new System.Drawing.Point(20, 26);
            this.l_Language.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Language.Name = "l_Language";
            this.l_Language.Size = new System.Drawing.Size(33, 12);
            this.l_Language.TabIndex = 9;
            this.l_Language.Text = "label1";
            // 
            // l_QC
            // 
            this.l_QC.AutoSize = true;
            this.l_QC.Location = new System.Drawing.Point(20, 326);
            this.l_QC.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_QC.Name = "l_QC";
            this.l_QC.Size = new System.Drawing.Size(30, 12);
            this.l_QC.TabIndex = 14;
            this.l_QC.Text = "l_QC";
            // 
            // pb_QC
            // 
            this.pb_QC.BackgroundImage = Properties.Resources.U_off;
            this.pb_QC.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_QC.Location = new System.Drawing.Point(22, 408);
            this.pb_QC.Name = "pb_QC";
            this.pb_QC.Size = new System.Drawing.Size(79, 43);
            this.pb_QC.TabIndex = 13;
            this.pb_QC.TabStop = false;
            this.pb_QC.Click += new System.EventHandler(this.pb_QC_Click);
            // 
            // l_Time
            // 
            this.l_Time.AutoSize = true;
            this.l_Time.Location = new System.Drawing.Point(20, 234);
            this.l_Time.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Time.Name = "l_Time";
            this.l_Time.Size = new System.Drawing.Size(33, 12);
            this.l_Time.TabIndex = 11;
            this.l_Time.Text = "label3";
            // 
            // l_Date
            // 
            this.l_Date.AutoSize = true;
            this.l_Date.Location = new System.Drawing.Point(20, 130);
            this.l_Date.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Date.Name = "l_Date";
            this.l_Date.Size = new System.Drawing.Size(33, 12);
            this.l_Date.TabIndex = 10;
            this.l_Date.Text = "label2";
            // 
            // pb_previous
            // 
            this.pb_previous.Location = new System.Drawing.Point(8, 62);
            this.pb_previous.Name = "pb_previous";
            this.pb_previous.Size = new System.Drawing.Size(34, 63);
            this.pb_previous.TabIndex = 17;
            this.pb_previous.TabStop = false;
            this.pb_previous.Click += new System.EventHandler(this.pb_previous_Click);
            // 
            // g_TabControl
            // 
            this.g_TabControl.Location = new System.Drawing.Point(58, 26);
            this.g_TabControl.Multiline = true;
            this.g_TabControl.Name = "g_TabControl";
            this.g_TabControl.SelectedIndex = 0;
            this.g_TabControl.Size = new System.Drawing.Size(889, 84);
            this.g_TabControl.TabIndex = 15;
            // 
            // ST_Display
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pb_Ok);
            this.Controls.Add(this.p_Display);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ST_Display";
            this.Size = new System.Drawing.Size(1890, 729);
            ((System.ComponentModel.ISupportInitialize)(this.pb_Ok)).EndInit();
            this.p_Display.ResumeLayout(false);
            this.p_Display.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_next)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_QC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_previous)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
