/*
 * A user control for editing one user profile: name, birthday, gender, height and weight with
 * their units, and a free-text note. setValue copies a profile into the controls and keeps a
 * reference to it. Edits are checked when a field loses focus, and switching a unit converts the
 * number already typed. getValue runs every check again and writes the results back into that same
 * profile object, or returns null if a check fails. At construction each control's original
 * geometry is stored in its Tag; reloadSize later rescales from that and calls Load_rmString to
 * relabel and reflow the layout for the current language.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NewPCLink.General;

namespace NewPCLink.USER
{
    public partial class U_basic_profile : UserControl
    {
        /// <summary>
        /// The selected gender. It defaults to Male, and init calls Uc_Male_Click so the radio
        /// buttons show the same choice before any profile is loaded.
        /// </summary>
        private eGender _Gender = eGender.Male;
        /// <summary>
        /// The profile passed to setValue. It stays null until then; checkName reads its UserNo,
        /// and getValue fills this same object and returns it.
        /// </summary>
        private stUserProfile _UserProfile;
        /// <summary>
        /// The last accepted birthday. The calendar dialog opens on this date, and checkBirthday,
        /// SelectDateTime and setValue update it.
        /// </summary>
        private DateTime _Datetime;
        private LogBook.G_MonthCalendar msg;
        private LogBook.L_Commments_Messagebox _L_Comment;
        private General.UC_RadioButton uc_Male;
        private General.UC_RadioButton uc_Female;
        private General.UC_RadioButton uc_Unspecified;
        /// <summary>
        /// The note text. pb_Note_Click shows it for editing, the comment callback replaces it, and
        /// getValue copies it into the profile.
        /// </summary>
        private String set_sNote;
        /// <summary>
        /// The selected height unit as an int, matching the combobox item values "0" and "1". It is
        /// cast to HeightUnitEnum when the profile is written back.
        /// </summary>
        private int Height_UnitValue;
        /// <summary>
        /// The selected weight unit, using the same "0"/"1" scheme as Height_UnitValue, cast to
        /// WeightUnitEnum in getValue.
        /// </summary>
        private int Weight_UnitValue;
        

        public U_basic_profile()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                // init must run before saveUISize, because it adds the three radio buttons to
                // Controls and saveUISize gives every control present a UI_info Tag. reloadSize
                // casts each control's Tag to UI_info.
                init();
                saveUISize();
                
            }
            // These z-order calls use the radio buttons that init creates.
            uc_Female.BringToFront();
            uc_Male.BringToFront();
            uc_Unspecified.SendToBack();
        }
        public void setCombobox()
        {
            // The enum unit is turned into an int and then into a string so it matches the "0"/"1"
            // values given to the combobox items.
            uC_cbHeight.setSelect((Convert.ToInt32(MainForm._sysDefine.SysDefineUnit.S_Height_Unit)).ToString());
            uC_cbWeight.setSelect((Convert.ToInt32(MainForm._sysDefine.SysDefineUnit.S_Weight_Unit)).ToString());
            // A small left padding sets the unit text slightly in from the combobox edge.
            uC_cbHeight.setLabel_Padding(new Padding(2, 0, 0, 0));
            uC_cbWeight.setLabel_Padding(new Padding(2, 0, 0, 0));
        }

        /// <summary>
        /// Sets every label and unit item from the resource manager for MainForm.APPLang, then
        /// repositions the labels and gender buttons to fit the new text. reloadSize calls it after
        /// rescaling, so the positions it computes are based on the scaled sizes.
        /// </summary>
        private void Load_rmString()
        {
            uc_Male.setTitle(MainForm.rm.GetString("U_basic_Male"));
            uc_Female.setTitle(MainForm.rm.GetString("U_basic_Female"));
            uc_Unspecified.setTitle(MainForm.rm.GetString("U_basic_Unspecified"));
            lb_title.Text = MainForm.rm.GetString("U_basic_profile");
            lb_name.Text = MainForm.rm.GetString("U_basic_name");
            if (MainForm.APPLang == "de" || MainForm.APPLang == "es" || MainForm.APPLang == "fi" || MainForm.APPLang == "nl" || MainForm.APPLang == "sv" )
            {
                // For these languages the birthday label is split after its first 7 characters,
                // with a hyphen and line break added. The resource string must be at least 7
                // characters long, or Substring throws.
                string Birthdaystr = MainForm.rm.GetString("U_basic_Birthday");
                string week = Birthdaystr.Substring(0, 7);
                string date=Birthdaystr.Substring(week.Length, (Birthdaystr.Length-week.Length));
                Birthdaystr = week + "-\n" + date;
                lb_birthday.Text = Birthdaystr;
            }
            else if (MainForm.APPLang == "fr")
            {
                string Birthdaystr = MainForm.rm.GetString("U_basic_Birthday");
                // French splits after 8 characters and adds only a line break, no hyphen.
                string week = Birthdaystr.Substring(0, 8);
                string date = Birthdaystr.Substring(week.Length, (Birthdaystr.Length - week.Length));
                Birthdaystr = week + "\n" + date;
                lb_birthday.Text = Birthdaystr;
            }
            else if (MainForm.APPLang == "sl")
            {
                // Breaks the label at its first space and keeps only the first two words. The
                // string must contain at least one space.
                string[] Birthdaystr = MainForm.rm.GetString("U_basic_Birthday").Split(' ');
                lb_birthday.Text =Birthdaystr[0] +"\n" + Birthdaystr[1];
            }
            else if (MainForm.APPLang == "ro")
            {
                // Keeps the first two words on one line and puts the third word on the next. The
                // string must contain at least three space-separated words.
                string[] Birthdaystr = MainForm.rm.GetString("U_basic_Birthday").Split(' ');
                lb_birthday.Text = Birthdaystr[0] + " " + Birthdaystr[1]+ "\n" + Birthdaystr[2];
            }
            else
                lb_birthday.Text = MainForm.rm.GetString("U_basic_Birthday");
            lb_Gender.Text = MainForm.rm.GetString("U_basic_Gender");
            if (MainForm.APPLang == "de" || MainForm.APPLang == "fi" )
            {
                // For de and fi the gender label is sized to the measured width of its text. The
                // Male button then starts right after the label instead of at the weight textbox's
                // X, so a long label does not run under it.
                Size gendersize = TextRenderer.MeasureText(MainForm.rm.GetString("U_basic_Gender"), Public_Function.getReFont(SoftwareDefined.font_L_18));
                lb_Gender.MinimumSize = gendersize;
                lb_Gender.Size = new Size(gendersize.Width, Public_Function.getReSizeLength(49));
                uc_Male.Location = new Point(lb_Gender.Location.X + lb_Gender.Size.Width, lb_Gender.Location.Y);
            }
            else
            {
                uc_Male.Location = new Point(uC_tbWeight.Location.X, lb_Gender.Location.Y);
            }
            if (MainForm.APPLang == "es")
            {
                // Spanish uses a 2-pixel scaled gap between the radio buttons and other languages
                // use 5. Each button is placed from the previous one's X plus its width, so the
                // gap adds up along the row.
                uc_Female.Location = new Point(uc_Male.Location.X + uc_Male.Size.Width + Public_Function.getReSizeLength(2), lb_Gender.Location.Y);
                uc_Unspecified.Location = new Point(uc_Female.Location.X + uc_Female.Size.Width + Public_Function.getReSizeLength(2), lb_Gender.Location.Y);
            }else
            {
                uc_Female.Location = new Point(uc_Male.Location.X + uc_Male.Size.Width + Public_Function.getReSizeLength(5), lb_Gender.Location.Y);
                uc_Unspecified.Location = new Point(uc_Female.Location.X + uc_Female.Size.Width + Public_Function.getReSizeLength(5), lb_Gender.Location.Y);
            }
            lb_Height.Text = MainForm.rm.GetString("U_basic_Height");
            lb_Weight.Text = MainForm.rm.GetString("U_basic_Weight");
            // The unit items are rebuilt with translated text. The profile's saved unit is
            // selected again afterwards, and only when a profile has been loaded.
            uC_cbHeight.Clear_All_Item();
            uC_cbHeight.addItem(MainForm.rm.GetString("U_Height_cm"), "0");
            uC_cbHeight.addItem(MainForm.rm.GetString("U_Height_inch"), "1");
            
            if (_UserProfile != null)
                uC_cbHeight.setSelect(Convert.ToInt32(_UserProfile.HeightUnit).ToString());

            uC_cbWeight.Clear_All_Item();
            uC_cbWeight.addItem(MainForm.rm.GetString("U_Weight_kg"), "0");
            uC_cbWeight.addItem(MainForm.rm.GetString("U_Weight_pound"), "1");
            // Spanish unit text uses the smaller font_L_16; other languages use font_L_18.
            if (MainForm.APPLang == "es") {
                uC_cbHeight.setFont(SoftwareDefined.font_L_16);
                uC_cbWeight.setFont(SoftwareDefined.font_L_16);
            }
            else
            {
                uC_cbHeight.setFont(SoftwareDefined.font_L_18);
                uC_cbWeight.setFont(SoftwareDefined.font_L_18);
            }

            if (MainForm.APPLang == "fr")
            {
                // Only French gets a 17-point birthday label. Italian shrinks all five field
                // labels to 14 points, and every other language resets the birthday label to the
                // scaled bold 18 font.
                lb_birthday.Font = Public_Function.getReFont(new Font(MainForm._FontFamily, 17, FontStyle.Bold));
            }
            else if (MainForm.APPLang == "it")
            {
                lb_birthday.Font = lb_Gender.Font = lb_Height.Font = lb_Weight.Font = lb_name.Font = Public_Function.getReFont(new Font(MainForm._FontFamily, 14, FontStyle.Bold));
            }
            else
            {
                lb_birthday.Font = Public_Function.getReFont(SoftwareDefined.font_B_18);
            }
            if (_UserProfile != null)
                uC_cbWeight.setSelect(Convert.ToInt32(_UserProfile.WeightUnit).ToString());

            // The minimum label height is twice the measured height of the Male text plus 2 pixels
            // for each line. For example, a text height of 20 gives space 22 and a minimum height
            // of 44, which leaves room for the two-line labels set above.
            Size male = TextRenderer.MeasureText(MainForm.rm.GetString("U_basic_Male"), Public_Function.getReFont(SoftwareDefined.font_L_18));
            int space = male.Height;
            space += 2;
            lb_title.MinimumSize = lb_name.MinimumSize = lb_birthday.MinimumSize = lb_Gender.MinimumSize = lb_Height.MinimumSize = lb_Weight.MinimumSize = new Size(Public_Function.getReSizeLength(120), space * 2);
            // Each label is centered vertically on its textbox after its minimum size changes, so
            // labels that grew taller stay aligned.
            lb_name.Location = UILocation_cal(lb_name, uC_tbName);
            lb_birthday.Location = UILocation_cal(lb_birthday, uC_tbBirthday);
            lb_Height.Location = UILocation_cal(lb_Height, uC_tbHeight);
            lb_Weight.Location = UILocation_cal(lb_Weight, uC_tbWeight);
            // The gender label is centered against the Male button in the same way, since that row
            // has no textbox.
            lb_Gender.Location = new Point(lb_Gender.Location.X, uc_Male.Location.Y - ( lb_Gender.Height- uc_Male.Size.Height)/2);
            uc_Male.BringToFront();
            uc_Unspecified.SendToBack();
        }


        /// <summary>
        /// Returns the label's X with a Y that centers the label on the textbox. For example, a
        /// textbox at Y 89 with height 49 and a label of height 58 gives 89 - (9 / 2) = 89 - 4 =
        /// 85, because integer division drops the half pixel.
        /// </summary>
        private Point UILocation_cal(Label lb, UC_MultipleTexbox uC_tb)
        {
            return new Point(lb.Location.X, uC_tb.Location.Y - ((lb.Height - uC_tb.Size.Height) / 2));
        }
        /// <summary>
        /// Builds the controls that the designer does not create (the three gender radio buttons),
        /// applies fonts and colors, sets input rules and wires the event handlers. The constructor
        /// runs it once.
        /// </summary>
        private void init()
        {
            if (DesignMode)
                return;
            // The unit comboboxes take the height of their textboxes so each row lines up.
            uC_cbHeight.Size = new Size(uC_cbHeight.Size.Width, uC_tbHeight.Size.Height);
            uC_cbWeight.Size = new Size(uC_cbWeight.Size.Width, uC_tbWeight.Size.Height);
            // The gender radio buttons are created here rather than in the designer. They start in
            // a row at the weight textbox's X; Load_rmString later sets their final spacing.
            uc_Male = new General.UC_RadioButton(MainForm.rm.GetString("U_basic_Male"), SoftwareDefined.font_L_18);
            uc_Female = new General.UC_RadioButton(MainForm.rm.GetString("U_basic_Female"), SoftwareDefined.font_L_18);
            uc_Unspecified = new General.UC_RadioButton(MainForm.rm.GetString("U_basic_Unspecified"), SoftwareDefined.font_L_18);
            uc_Male.Location = new Point(uC_tbWeight.Location.X,lb_Gender.Location.Y);
            uc_Female.Location = new Point(uc_Male.Location.X + uc_Male.Size.Width, lb_Gender.Location.Y);
            uc_Unspecified.Location = new Point(uc_Female.Location.X + uc_Female.Size.Width , lb_Gender.Location.Y);
            uc_Male.Click += new EventHandler(Uc_Male_Click);
            uc_Female.Click += new EventHandler(Uc_Female_Click);
            uc_Unspecified.Click += new EventHandler(Uc_Unspecified_Click);
            lb_title.Text = MainForm.rm.GetString("U_basic_profile");
            lb_title.BackColor = Color.Transparent;
            lb_name.BackColor = Color.Transparent;
            lb_name.Text = MainForm.rm.GetString("U_basic_name");
            lb_birthday.Text = MainForm.rm.GetString("U_basic_Birthday");
            lb_birthday.BackColor = Color.Transparent;
            lb_Gender.Text = MainForm.rm.GetString("U_basic_Gender");
            lb_Gender.BackColor = Color.Transparent;
            lb_Height.Text = MainForm.rm.GetString("U_basic_Height");
            lb_Height.BackColor = Color.Transparent;
            lb_Weight.Text = MainForm.rm.GetString("U_basic_Weight");
            lb_Weight.BackColor = Color.Transparent;

            // The designer fonts are replaced by the shared SoftwareDefined fonts: bold 28 for the
            // title and bold 18 for the field labels.
            lb_title.Font = SoftwareDefined.font_B_28;
            lb_title.ForeColor = SoftwareDefined.color_black;

            lb_name.Font = SoftwareDefined.font_B_18;
            lb_name.ForeColor = SoftwareDefined.color_black;
            lb_birthday.Font = SoftwareDefined.font_B_18;
            lb_birthday.ForeColor = SoftwareDefined.color_black;
            lb_Gender.Font = SoftwareDefined.font_B_18;
            lb_Gender.ForeColor = SoftwareDefined.color_black;
            lb_Height.Font = SoftwareDefined.font_B_18;
            lb_Height.ForeColor = SoftwareDefined.color_black;
            lb_Weight.Font = SoftwareDefined.font_B_18;
            lb_Weight.ForeColor = SoftwareDefined.color_black;

            uC_cbHeight.setBackgroundImage(NewPCLink.Properties.Resources.U_HeightWeight);
            uC_cbHeight.Clear_All_Item();
            uC_cbHeight.setText_Color(SoftwareDefined.color_white);
            uC_cbHeight.setFont(SoftwareDefined.font_L_18);
            uC_cbHeight.addItem(MainForm.rm.GetString("U_Height_cm"), "0");
            uC_cbHeight.addItem(MainForm.rm.GetString("U_Height_inch"), "1");
            // Picking a height unit calls Select_Height, which converts the typed value into the
            // new unit.
            uC_cbHeight.select += new UC_Combobox2.Select_Event(Select_Height);
            


            uC_cbWeight.setBackgroundImage(NewPCLink.Properties.Resources.U_HeightWeight);
            uC_cbWeight.Clear_All_Item();
            uC_cbWeight.setText_Color(SoftwareDefined.color_white);
            uC_cbWeight.setFont(SoftwareDefined.font_L_18);

            uC_cbWeight.addItem(MainForm.rm.GetString("U_Weight_kg"), "0");
            uC_cbWeight.addItem(MainForm.rm.GetString("U_Weight_pound"), "1");
            // Picking a weight unit calls Select_Weight, which converts in the same way.
            uC_cbWeight.select += new UC_Combobox2.Select_Event(Select_Weight);


            uC_tbName.SetBackColor(SoftwareDefined.color_SFGray);
            uC_tbName.SetFont(SoftwareDefined.font_L_18, SoftwareDefined.color_black);
            uC_tbBirthday.SetBackColor(SoftwareDefined.color_SFGray);
            uC_tbBirthday.SetFont(SoftwareDefined.font_L_18, SoftwareDefined.color_black);
            uC_tbHeight.SetBackColor(SoftwareDefined.color_SFGray);
            uC_tbHeight.SetFont(SoftwareDefined.font_L_18, SoftwareDefined.color_black);
            uC_tbWeight.SetBackColor(SoftwareDefined.color_SFGray);
            uC_tbWeight.SetFont(SoftwareDefined.font_L_18, SoftwareDefined.color_black);

            // The birthday textbox is read-only and serves as the framed background and error
            // display. Dates are typed into mtb_Birthday, which sits on top of it.
            uC_tbBirthday.SetReadOnly(true);

            mtb_Birthday.BackColor = SoftwareDefined.color_SFGray;
            mtb_Birthday.Font = SoftwareDefined.font_L_18;
            // The masked box is widened and moved 60 pixels into the birthday textbox, then
            // centered vertically inside it with an extra 2-pixel shift down.
            mtb_Birthday.Size = new Size(260, 49);
            mtb_Birthday.Location = new Point(uC_tbBirthday.Location.X+60, uC_tbBirthday.Location.Y+(uC_tbBirthday.Size.Height - mtb_Birthday.Size.Height)/2 +2);
            // Both the masked box and the read-only textbox run the same birthday check when they
            // lose focus.
            mtb_Birthday.Lost_Focus += new MaskedDateTextBox.Lost_Focus_Event(tbBirthday_LostFocus);
            
            uC_tbName.SetPadding(0,12,0,0);
            uC_tbBirthday.SetPadding(0, 12, 0, 0);
            uC_tbHeight.SetPadding(0, 12, 0, 0);
            uC_tbWeight.SetPadding(0, 12, 0, 0);

            // Names are capped at 15 characters.
            uC_tbName.SetMaxLength(15);

            uC_tbBirthday.Lost_Focus += new UC_MultipleTexbox.Lost_Focus_Event(tbBirthday_LostFocus);
            uC_tbBirthday.setType(UC_MultipleTexbox.eImputType.NumericalAndSlash);
            

            uC_tbHeight.Lost_Focus += new UC_MultipleTexbox.Lost_Focus_Event(tbHeight_LostFocus);
            // Height and weight accept a number of up to 6 characters. checkHeightWeight still
            // limits the value to the range 0 to 999.
            uC_tbHeight.setType(UC_MultipleTexbox.eImputType.NumDecSpace);
            uC_tbHeight.SetMaxLength(6);

            uC_tbWeight.Lost_Focus += new UC_MultipleTexbox.Lost_Focus_Event(tbWeight_LostFocus);
            uC_tbWeight.setType(UC_MultipleTexbox.eImputType.NumDecSpace);
            uC_tbWeight.SetMaxLength(6);

            uC_cbHeight.BringToFront();

            this.Controls.Add(uc_Female);
            this.Controls.Add(uc_Male);
            this.Controls.Add(uc_Unspecified);
            // Called with null arguments to select Male by default; the handlers ignore sender and
            // e.
            Uc_Male_Click(null, null);
            // The click handler is also attached to each radio button's child controls, so a click
            // on the button's inner parts selects that gender as well.
            foreach (Control c in uc_Male.Controls)
            {
                c.Click += new EventHandler(Uc_Male_Click);
            }
            foreach (Control c in uc_Female.Controls)
            {
                c.Click += new EventHandler(Uc_Female_Click);
            }
            foreach (Control c in uc_Unspecified.Controls)
            {
                c.Click += new EventHandler(Uc_Unspecified_Click);
            }
        }

        /// <summary>
        /// Checks only the button that matches _Gender and clears the other two, then repaints all
        /// three so the change shows at once.
        /// </summary>
        private void setGenderUI()
        {
            uc_Male.setCheck((_Gender == eGender.Male) ? true : false);
            uc_Female.setCheck((_Gender == eGender.Female) ? true : false);
            uc_Unspecified.setCheck((_Gender == eGender.Unspecified) ? true : false);

            uc_Male.Refresh();
            uc_Female.Refresh();
            uc_Unspecified.Refresh();
        }
        private void Uc_Male_Click(object sender, EventArgs e)
        {
            _Gender = eGender.Male;
            setGenderUI();
        }

        private void Uc_Female_Click(object sender, EventArgs e)
        {
            _Gender = eGender.Female;
            setGenderUI();
        }

        private void Uc_Unspecified_Click(object sender, EventArgs e)
        {
            _Gender = eGender.Unspecified;
            setGenderUI();
        }
        /// <summary>
        /// Stores the new unit and converts the typed height as if it were in the other unit. For
        /// example, 170 becomes 170 / 2.54 = 66.93, rounded to 66.9, when inch is picked. Text that
        /// does not parse as a decimal is left unchanged, but the unit is still recorded.
        /// </summary>
        private void Select_Height(string select)
        {
            Height_UnitValue = Convert.ToInt32(select);
            decimal height;
            if (decimal.TryParse(uC_tbHeight.getValue().Trim(), out height))
            {

                switch ((HeightUnitEnum)Height_UnitValue)
                {
                    case HeightUnitEnum.inch:
                        uC_tbHeight.setValue(Math.Round(height / 2.54m, 1).ToString());
                        break;
                    case HeightUnitEnum.cm:
                        uC_tbHeight.setValue(Math.Round(height * 2.54m, 1).ToString());
                        break;
                }
            }
        }
        /// <summary>
        /// Works like Select_Height with 0.45359 kg per pound. For example, 70 becomes 70 / 0.45359
        /// = 154.32, rounded to 154.3, when pound is picked. Going back multiplies by 0.45359, so a
        /// value converted there and back may differ slightly because of the rounding to one
        /// decimal place.
        /// </summary>
        private void Select_Weight(string select)
        {
            Weight_UnitValue = Convert.ToInt32(select);
            decimal Weight;
            if (decimal.TryParse(uC_tbWeight.getValue().Trim(), out Weight))
            {

                switch ((WeightUnitEnum)Weight_UnitValue)
                {
                    case WeightUnitEnum.pound:
                        uC_tbWeight.setValue(Math.Round(Weight / 0.45359m, 1).ToString());
                        break;
                    case WeightUnitEnum.kg:
                        uC_tbWeight.setValue(Math.Round(Weight * 0.45359m, 1).ToString());
                        break;
                }
            }
        }
        /// <summary>
        /// Shows the duplicate-user error on the name field without running the name check.
        /// </summary>
        internal void User_repeat()
        {
            uC_tbName.SetError(true, MainForm.rm.GetString("U_User_repeat"));
        }
        /// <summary>
        /// Rejects a blank name. Otherwise it compares the name, ignoring case, with every stored
        /// profile and rejects a match that belongs to a different UserNo, so renaming a profile to
        /// its own name is allowed.
        /// </summary>
        internal bool checkName()
        {
            uC_tbName.SetError(false, "");
            String _UserID = uC_tbName.getValue().Trim();
            if (_UserID == string.Empty)
            {
                uC_tbName.SetError(true, MainForm.rm.GetString("U_UserName_empty"));
                return false;
            }
            else
            {
                // This local list shadows the field of the same name, which is why the loop uses
                // this._UserProfile to reach the profile being edited. setValue must have been
                // called first.
                List<stUserProfile> _UserProfile = MainForm._DBObj.getAllUserProfile();
                if (_UserProfile.Count > 0)
                {
                    foreach (stUserProfile _st in _UserProfile)
                    {
                        if (_st.UserID.ToUpper() == _UserID.ToUpper() && _st.UserNo != this._UserProfile.UserNo)
                        {
                            uC_tbName.SetError(true, MainForm.rm.GetString("U_User_repeat"));
                            return false;
                        }
                    }
                }

                
                return true;
            }
        }
        internal void tbBirthday_LostFocus()
        {
            checkBirthday();
        }

        /// <summary>
        /// Clears any earlier error, then needs a non-blank date that mtb_Birthday accepts as
        /// valid. On success it copies the parsed date into _Datetime. A blank or invalid date sets
        /// the format error and returns false.
        /// </summary>
        private bool checkBirthday()
        {
            uC_tbBirthday.SetError(false, "");
            // Slashes are removed before the blank test, because the empty mask on its own still
            // shows its literal slashes.
            string birthdayvalue = mtb_Birthday.Text.Replace("/","").Trim();
            if (birthdayvalue != null && birthdayvalue != string.Empty)
            {
                if(!mtb_Birthday.IsValidDate(mtb_Birthday))
                {
                    uC_tbBirthday.SetError(true, MainForm.rm.GetString("U_IncorrectFormat"));
                    return false;
                }

                _Datetime = mtb_Birthday.DateValue.Value;
                return true;
            }
            else
            {
                uC_tbBirthday.SetError(true, MainForm.rm.GetString("U_IncorrectFormat"));
                return false;
            }
        }
        /// <summary>
        /// Normalizes a typed date. It turns backslash, hyphen and dot separators into slashes,
        /// pads one-digit day and month values with a zero, and puts "20" in front of a two-digit
        /// year. With DateFormat "0", "3-7-24" becomes "03/07/2024". Input with fewer than three
        /// parts is left unchanged.
        /// </summary>
        private void CorrectDateText(UC_MultipleTexbox dateTextBox)
        {
            System.Text.RegularExpressions.Regex replaceRegex = new System.Text.RegularExpressions.Regex(@"(\\|-|\.)");

            string dstr = replaceRegex.Replace(dateTextBox.getValue(), "/");

            string[] Dstr = dstr.Split('/');

            if (Dstr.Length < 3 || Dstr == null)
                return;
            string temp1;
            string temp2;
            string temp3 = Dstr[2].Trim();
            // The first two parts are swapped on read when DateFormat is not "0" and swapped back
            // on write, so the output keeps the order the parts were typed in.
            if (Properties.Settings.Default.DateFormat == "0")
            {
                temp1 = Dstr[0].Trim();
                temp2 = Dstr[1].Trim();
            }
            else
            {
                temp1 = Dstr[1].Trim();
                temp2 = Dstr[0].Trim();
            }

            if (temp1.Length == 1)
                temp1 = "0" + temp1;
            if (temp2.Length == 1)
                temp2 = "0" + temp2;
            if (temp3.Length == 2)
                temp3 = "20" + temp3;

            if (Properties.Settings.Default.DateFormat == "0")
            {
                dateTextBox.setValue(temp1 + "/" + temp2 + "/" + temp3);
            }
            else
            {
                dateTextBox.setValue(temp2 + "/" + temp1 + "/" + temp3);
            }
        }
        internal void tbHeight_LostFocus()
        {
            checkHeightWeight(uC_tbHeight);
        }
        internal void tbWeight_LostFocus()
        {
            checkHeightWeight(uC_tbWeight);
        }

        /// <summary>
        /// Clears the field's error, then treats empty text as valid because height and weight are
        /// optional. Any other text must parse as a double from 0 to 999; otherwise the field shows
        /// the U_999 message and the method returns false.
        /// </summary>
        private bool checkHeightWeight(UC_MultipleTexbox tb)
        {

            string HeightWeightValue = tb.getValue();
            if (tb == uC_tbHeight)
                uC_tbHeight.SetError(false, "");
            else
                uC_tbWeight.SetError(false, "");
            try
            {
                if (HeightWeightValue.Trim() == string.Empty)
                    return true;
                else
                {
                    double userHeightWeight;
                    if (!double.TryParse(HeightWeightValue, out userHeightWeight) || userHeightWeight < 0.0 || userHeightWeight > 999)
                    {
                        if (tb == uC_tbHeight)
                            tb.SetError(true, MainForm.rm.GetString("U_999"));
                        else
                            tb.SetError(true, MainForm.rm.GetString("U_999"));
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        internal stUserProfile getValue()
        {

            // The && chain stops at the first failed check, so later fields are not checked again
            // on that call. All four checks must pass before anything is written to the profile.
            if (checkName() && checkBirthday() && checkHeightWeight(uC_tbHeight) && checkHeightWeight(uC_tbWeight))
            {
                // Height and weight are stored as typed, in the unit currently selected; no
                // conversion happens here. Empty text becomes null.
                _Datetime = mtb_Birthday.DateValue.Value;
                _UserProfile.UserID = uC_tbName.getValue().Trim();

                _UserProfile.Birthday = _Datetime;
                _UserProfile.Gender = _Gender;
                _UserProfile.Notes = set_sNote;
                _UserProfile.HeightUnit = (HeightUnitEnum)Height_UnitValue;
                String HeightWeightValue = uC_tbHeight.getValue();
                if (HeightWeightValue.Trim() == string.Empty)
                    _UserProfile.Height = null;
                else
                    _UserProfile.Height = Convert.ToSingle(HeightWeightValue);
                _UserProfile.WeightUnit = (WeightUnitEnum)Weight_UnitValue;
                HeightWeightValue = uC_tbWeight.getValue();
                if (HeightWeightValue.Trim() == string.Empty)
                    _UserProfile.Weight = null;
                else
                    _UserProfile.Weight = Convert.ToSingle(HeightWeightValue);



                // The note icon switches to its "click" image when the note has non-blank text.
                if (set_sNote != null && set_sNote.Trim() != string.Empty)
                {
                    pb_Note.BackgroundImage = NewPCLink.Properties.Resources.U_UserProfileNote_click;
                }
                else
                {
                    pb_Note.BackgroundImage = NewPCLink.Properties.Resources.U_UserProfileNote;
                }
                // The same object passed to setValue is returned, now updated in place.
                return _UserProfile;
            }
            else
            {
                // null signals that a check failed; the failing field already shows its error.
                return null;
            }
  
        }

        /// <summary>
        /// Clears all field errors, keeps a reference to the profile, and fills every control from
        /// it. The unit values are also stored directly so that a later getValue writes back the
        /// units shown.
        /// </summary>
        internal void setValue(stUserProfile _stUserProfile)
        {
            uC_tbName.SetError(false, "");
            uC_tbBirthday.SetError(false, "");
            uC_tbHeight.SetError(false, "");
            uC_tbWeight.SetError(false, "");
            _UserProfile = _stUserProfile;

            uC_tbName.setValue(_UserProfile.UserID);
            mtb_Birthday.DateValue = _UserProfile.Birthday;
            _Datetime = _UserProfile.Birthday;
            set_sNote = _UserProfile.Notes;
            // Calls the same handlers a click would, so _Gender and the button checks stay in
            // step.
            switch (_UserProfile.Gender)
            {
                case eGender.Male:
                    Uc_Male_Click(null, null);
                    break;
                case eGender.Female:
                    Uc_Female_Click(null, null);
                    break;
                case eGender.Unspecified:
                    Uc_Unspecified_Click(null, null);
                    break;

            }
            // The unit is selected before the value is written, and the value is written as stored
            // with no conversion.
            uC_cbHeight.setSelect(Convert.ToInt32(_UserProfile.HeightUnit).ToString());
            Height_UnitValue = Convert.ToInt32(_UserProfile.HeightUnit);
            if (_UserProfile.Height != null)
                uC_tbHeight.setValue(_UserProfile.Height.ToString());
            else
                uC_tbHeight.setValue(string.Empty);

            uC_cbWeight.setSelect(Convert.ToInt32(_UserProfile.WeightUnit).ToString());
            Weight_UnitValue = Convert.ToInt32(_UserProfile.WeightUnit);
            if (_UserProfile.Weight != null)
                uC_tbWeight.setValue(_UserProfile.Weight.ToString());
            else
                uC_tbWeight.setValue(string.Empty);


        
            // Only an empty note counts here, while getValue and comment also treat a blank note
            // as empty.
            if (_UserProfile.Notes != null && _UserProfile.Notes != "")
            {
                pb_Note.BackgroundImage = NewPCLink.Properties.Resources.U_UserProfileNote_click;
            }
            else
            {
                pb_Note.BackgroundImage = NewPCLink.Properties.Resources.U_UserProfileNote;
            }
        }
        /// <summary>
        /// Opens a modal calendar on the current birthday. A chosen date comes back through
        /// SelectDateTime before ShowDialog returns, and the dialog is disposed when it closes.
        /// </summary>
        private void pb_Calendar_Click(object sender, EventArgs e)
        {
            msg = new LogBook.G_MonthCalendar(_Datetime, _Datetime, false);
            msg.SelectDateTime += new LogBook.G_MonthCalendar.SelectDateTime_Event(SelectDateTime);
            msg.ShowDialog();
            msg.Dispose();
            uC_tbBirthday.SetError(false, "");
        }

        /// <summary>
        /// Keeps _Datetime and the masked box in step with the date chosen in the calendar.
        /// </summary>
        private void SelectDateTime(DateTime dt)
        {
            _Datetime = dt;
            mtb_Birthday.DateValue = dt;
        }






        /// <summary>
        /// Rescales the control and each child from the UI_info saved in its Tag by saveUISize.
        /// Every child must have such a Tag, or the cast fails.
        /// </summary>
        internal void reloadSize()
        {
            Size = General.Public_Function.getReSize(((UI_info)Tag).getSize());
            BackgroundImageLayout = ImageLayout.Stretch;
            foreach (Control c in Controls)
            {
                UI_info ui_info = (UI_info)c.Tag;
                if (c is General.UC_MultipleTexbox)
                {
                    ((General.UC_MultipleTexbox)c).reloadSize();
                }
                else if (c is General.UC_Combobox2)
                {
                    ((General.UC_Combobox2)c).reloadSize();
                    // Comboboxes skip the Size assignment below, so their own reloadSize decides
                    // their size; only their location and font are restored.
                    c.Location = General.Public_Function.getReLocation(ui_info.getLocalPoint());
                    c.Font = General.Public_Function.getReFont(ui_info.getFont());
                    continue;
                }
                else if (c is General.UC_RadioButton)
                    
                    ((General.UC_RadioButton)c).reloadSize();
                
                c.Location = General.Public_Function.getReLocation(ui_info.getLocalPoint());
                c.Size = General.Public_Function.getReSize(ui_info.getSize());
                c.Font = General.Public_Function.getReFont(ui_info.getFont());
            }
            // Load_rmString then relabels and repositions labels and radio buttons using the
            // scaled sizes. It changes combobox fonts, so the loop below restores the comboboxes'
            // saved location and font afterwards.
            Load_rmString();
            foreach (Control c in Controls)
            {
                if (c is General.UC_Combobox2)
                {
                    UI_info ui_info = (UI_info)c.Tag;
                    ((General.UC_Combobox2)c).reloadSize();
                    c.Location = General.Public_Function.getReLocation(ui_info.getLocalPoint());
                    c.Font = General.Public_Function.getReFont(ui_info.getFont());
                }
            }
        }

        /// <summary>
        /// Records each control's original geometry and font in its Tag as the base for later
        /// rescaling. It must run after init so the radio buttons added in code get a Tag too.
        /// </summary>
        private void saveUISize()
        {
            this.Tag=new UI_info(this);
            this.BackgroundImageLayout = ImageLayout.Stretch;
            foreach (Control c in Controls)
            {
                // Picture boxes are set to stretch their images so the icons follow the scaled
                // size.
                if (c is PictureBox)
                {
                    ((PictureBox)c).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)c).BackgroundImageLayout = ImageLayout.Stretch;
                }


                UI_info ui_info = new UI_info(c);
                c.Tag = ui_info;
            }

        }
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Without this style, painting of this control would be clipped around its child
                // windows.
                cp.Style &= ~0x02000000;  // Turn off WS_CLIPCHILDREN
                return cp;
            }
        }
        /// <summary>
        /// Opens the note editor with the current note and a 100-character limit. The edited text
        /// comes back through the comment callback.
        /// </summary>
        private void pb_Note_Click(object sender, EventArgs e)
        {
            _L_Comment = new LogBook.L_Commments_Messagebox();
            _L_Comment.Comment += new LogBook.L_Commments_Messagebox.Comment_Event(comment);
            _L_Comment.SetTextLength(100);
            _L_Comment.setNote = set_sNote;
            _L_Comment.SetValue();
            _L_Comment.ShowDialog();
        }

        /// <summary>
        /// Stores the note text and shows the "click" icon when it is not blank. The new note
        /// reaches the profile only when getValue is called.
        /// </summary>
        private void comment(string sNote)
        {
            set_sNote = sNote;
            if (sNote != null && sNote.Trim() != string.Empty)
            {
                pb_Note.BackgroundImage = NewPCLink.Properties.Resources.U_UserProfileNote_click;
            }
            else
            {
                pb_Note.BackgroundImage = NewPCLink.Properties.Resources.U_UserProfileNote;
            }
        }
    }
}
