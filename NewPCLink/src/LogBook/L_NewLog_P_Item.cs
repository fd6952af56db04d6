/*
 * A single entry panel for one logbook item: food, exercise, injection, medication or HbA1c. load
 * picks the kind and prepares the panel: InitControls fills the combo and the unit label, changepb
 * sets the title, icons, visibility and default selection, and reload resets the fields to the
 * current date and time. set builds a Daily row from the fields and inserts it through
 * MainForm._DBObj. For editing, setValue copies an existing Log_Records into the fields and
 * getValue writes them back into that same object. The methods share state through _tab,
 * SaveValue, set_sNote, _date and _time. saveUISize stores each control's layout in its Tag, and
 * reloadSize reads it back to rescale.
 */
using NewMSChart.DataDefine;
using NewPCLink.General;
using static NewPCLink.General.DataBase;
using NewPCLink.Properties;
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

namespace NewPCLink.LogBook
{
    public partial class L_NewLog_P_Item : UserControl
    {
        #region == Variables ==


        /// <summary>
        /// Kinds of item the panel can show. set stores the numeric value of the chosen member as
        /// Daily.DailyType, so renumbering these members changes what is written to the database.
        /// </summary>
        public enum ItemEnum
        {
            HbA1cItem = 0,
            FoodItem = 1,
            ExerciseItem = 2,
            InjectionItem = 3,
            MedicationItem = 4
        };

        /// <summary>
        /// Kind chosen by the last load call. BlankCheck, HasValue, changepb and InitControls all
        /// branch on it.
        /// </summary>
        ItemEnum _tab;
        /// <summary>
        /// The record being edited. It is null until setValue runs. getValue writes into it and the
        /// pickers use its dateTime as their starting value, so both expect setValue to have been
        /// called first.
        /// </summary>
        private L_Logbook.Log_Records _edit_data = null;
        L_Commments_Messagebox _L_Comment = null;
        G_MonthCalendar _L_MonthCalendar = null;
        L_TimePicker _L_TimePicker = null;

        /// <summary>
        /// Starting values for the calendar and time picker when no record is being edited. reload
        /// resets them, and SelectDate and selecttime update them.
        /// </summary>
        DateTime _date = DateTime.Now;
        DateTime _time = DateTime.Now;

        /// <summary>
        /// Note text returned by the comment dialog. It is fed back into the dialog when it reopens
        /// and stored as Daily.Notes by set.
        /// </summary>
        String set_sNote;

        /// <summary>
        /// Integer key of the current combo selection. changeitem sets it when the user picks an
        /// item; changepb and setValue set it directly because setSelect raises no event. getValue
        /// casts it to the record's enum, and set stores it as a string.
        /// </summary>
        int SaveValue;

        #endregion
        #region == To Init ==
        public L_NewLog_P_Item()
        {
            // The designer layout is created first; the rest of the constructor then overrides its
            // fonts, sizes and positions.
            InitializeComponent();

            l_Title.Font = SoftwareDefined.font_B_20;
            ucb_cb3.setFont(SoftwareDefined.font_L_16);
            ucb_cb3.Custom_Item_Height(32);
            utb_NO4.SetFont(SoftwareDefined.font_L_16, SoftwareDefined.color_black);
            utb_Type.SetFont(SoftwareDefined.font_B_16, SoftwareDefined.color_black);
            l_unit.Font = SoftwareDefined.font_L_16;

            mtb_Date.Font = SoftwareDefined.font_L_16;
            maskedTimeTextBox1.Font = SoftwareDefined.font_L_16;
            l_unit.BackColor = Color.Transparent;
            p_Item.BackgroundImage = Resources.L_ItemBackground;
            // Sizes the value box before saveUISize takes its snapshot, so scaling starts from the
            // measured size.
            setutbType();

            ucb_cb3.Location = new Point(22, 172);
            ucb_cb3.setText_Color(SoftwareDefined.color_black);
            // Each pick in the combo passes that item's key string to changeitem, which keeps
            // SaveValue in step.
            ucb_cb3.select += changeitem;
            ucb_cb3.setTextAlign(ContentAlignment.MiddleCenter);
            utb_NO4.SetBackColor(SoftwareDefined.color_SFGray);

            utb_NO4.SetImage(Resources.L_ComboBox_E);

            // A MaskedTextBox sizes its own height from its font, so only the width given here
            // takes effect.
            mtb_Date.Size = new Size(200, 0);
            mtb_Date.Location = new Point(69, 68);

            maskedTimeTextBox1.Size = new Size(160, 0);
            maskedTimeTextBox1.Location = new Point(69, 126);

            l_Title.MinimumSize = new Size(298, 0);
            l_Title.TextAlign = ContentAlignment.MiddleCenter;

            #region AM/PM
            mtb_symbol.Font = SoftwareDefined.font_L_16;
            // "LL" requires exactly two letters. The field holds the AM or PM marker, which is
            // compared against the localized H_AM and H_PM strings.
            mtb_symbol.Mask = "LL";
            mtb_symbol.ValidatingType = typeof(string);
            mtb_symbol.PromptChar = '_';
            mtb_symbol.BorderStyle = BorderStyle.None;
            mtb_symbol.TextAlign = HorizontalAlignment.Center;
            mtb_symbol.Enter += new System.EventHandler(this.MaskedTextBox_SelectAllOnEnter);
            mtb_symbol.Size = new Size(40, 0);
            // Places the marker 110 pixels right of the time box's left edge, on the same row, so
            // the two read as one time entry.
            mtb_symbol.Location = new Point(maskedTimeTextBox1.Location.X + 110, maskedTimeTextBox1.Location.Y);
            #endregion
            // Both controls overlap larger picture boxes: the marker lies inside pb_cb2's area and
            // the icon sits over the title label. They are raised so the background images do not
            // hide them.
            mtb_symbol.BringToFront();
            pb_Icon.BringToFront();
            utb_NO4.SetPadding(10, 12, 10, 0);
            // Runs last so the stored layout includes every size and position set above.
            // reloadSize depends on every control's Tag holding a UI_info.
            saveUISize();
        }
        /// <summary>
        /// Clears the panel for a new entry. It sets date and time to now, empties both text fields
        /// and the note, removes error marks and restores the plain comment icon.
        /// </summary>
        public void reload()
        {
            mtb_Date.DateValue = DateTime.Now;
            _date = DateTime.Now;
            _time = DateTime.Now;

            // TimeFormat "1" selects 12-hour entry, which shows the AM/PM box. Any other value
            // hides it and uses the time box alone.
            if (Settings.Default.TimeFormat == "1")
            {
                DateTime c = DateTime.Now;

                maskedTimeTextBox1.DateValue = DateTime.Now;
                mtb_symbol.Text = Public_Function.getTime_AM_PM(c);
                mtb_symbol.Visible = true;
            }
            else
            {
                maskedTimeTextBox1.DateValue = DateTime.Now;
                mtb_symbol.Visible = false;
            }

            utb_Type.setValue(string.Empty);
            utb_NO4.setValue(string.Empty);

            set_sNote = string.Empty;

            utb_Type.SetError(false, null);
            utb_NO4.SetError(false, null);

            pb_Commend.Image = Resources.L_Modify_E;
        }
        #endregion

        /// <summary>
        /// InitControls runs before changepb so that the combo already holds the items changepb's
        /// setSelect looks up. reload then resets the field values.
        /// </summary>
        public void load(ItemEnum Item_Tab)
        {
            _tab = Item_Tab;
            InitControls(true);
            changepb();

            reload();
            utb_Type.SetError(false, null);
        }

        #region == Control Items ==

        /// <summary>
        /// Item keys are index strings added in InitControls, so Convert.ToInt32 turns the key "2"
        /// into SaveValue 2. A key that is not an integer would throw here.
        /// </summary>
        private void changeitem(String s)
        {
            SaveValue = Convert.ToInt32(s);
        }

        /// <summary>
        /// Wired to the marker box's Enter event.
        /// </summary>
        void MaskedTextBox_SelectAllOnEnter(object sender, EventArgs e)
        {
            var m = (MaskedTextBox)sender;
            // The SelectAll is posted with BeginInvoke so it runs after the focus change and any
            // mouse-click caret placement. A direct call would be undone when the caret moves.
            BeginInvoke((MethodInvoker)(() => { m.SelectAll(); }));
        }
        /// <summary>
        /// Sizes the numeric value box from the bold font: five "W" characters, matching the
        /// five-character limit, plus a fifth extra width and half extra height. For example, a
        /// 60×20 measurement gives a 72×30 box.
        /// </summary>
        private void setutbType()
        {
            Size s = TextRenderer.MeasureText("WWWWW", SoftwareDefined.font_B_16);

            utb_Type.Size = new Size(s.Width + (s.Width / 5), s.Height + (s.Height / 2));

            utb_Type.SetPadding(5, 8, 0, 0);

            utb_Type.SetBackColor(SoftwareDefined.color_SFGray);

            utb_Type.SetMaxLength(5);
            // Limits input to numbers with a decimal separator. The checks elsewhere therefore
            // also reject a lone "," or ".".
            utb_Type.setType(UC_MultipleTexbox.eImputType.NumericalAnddecimal);
        }

        #endregion
        #region == To Save、Set、Load ==
        /// <summary>
        /// Fills the panel from an existing record for editing and keeps a reference to it for
        /// getValue.
        /// </summary>
        internal void setValue(L_Logbook.Log_Records edit_data)
        {
            _edit_data = edit_data;

            if (Settings.Default.DateFormat == "0")
            {
                mtb_Date.DateValue = edit_data.dateTime;
            }
            else
            {
                mtb_Date.DateValue = edit_data.dateTime;
            }
            string ampm = string.Empty, timesystem = string.Empty, dateformat = string.Empty;
            // Splits the record time into three strings. In 12-hour mode the first goes into the
            // time box and the second into the marker; in 24-hour mode the third goes into the
            // time box.
            Public_Function.Time2_AM_PM(edit_data.dateTime, ref ampm, ref timesystem, ref dateformat);

            if (Settings.Default.TimeFormat == "1")
            {
                maskedTimeTextBox1.Text = ampm;
                mtb_symbol.Text = timesystem;
            }
            else
            {
                maskedTimeTextBox1.Text = dateformat;
            }
            utb_Type.setValue(edit_data.DailyValue.ToString());

            // Only exercise, injection and medicine records carry a combo choice. SaveValue is set
            // beside setSelect because setSelect does not raise the select event.
            switch (edit_data.dailyType)
            {
                case DailyTypeEnum.HbA1c:
                default:
                    break;
                case DailyTypeEnum.Carb:
                    break;
                case DailyTypeEnum.Exercise:
                    ucb_cb3.setSelect(((int)edit_data.exerciseTyp).ToString());
                    SaveValue = (int)edit_data.exerciseTyp;
                    break;
                case DailyTypeEnum.Injection:
                    ucb_cb3.setSelect(((int)edit_data.injectType).ToString());
                    SaveValue = (int)edit_data.injectType;
                    utb_NO4.setValue(_edit_data.medicationName);
                    break;
                case DailyTypeEnum.Medicine:
                    ucb_cb3.setSelect(((int)edit_data.MeterType).ToString());
                    SaveValue = (int)edit_data.MeterType;
                    utb_NO4.setValue(_edit_data.medicationName);
                    break;
            }
            // The comment button is hidden while editing, so notes cannot be changed through this
            // path.
            pb_Commend.Visible = false;
        }
        /// <summary>
        /// Returns null when a required field is blank. Otherwise it updates _edit_data in place
        /// and returns that same object.
        /// </summary>
        internal L_Logbook.Log_Records getValue()
        {
            if (!BlankCheck())
                return null;
            else
            {
                _edit_data.DailyValue = Convert.ToSingle(utb_Type.getValue());

                // Takes the date part from the date box; the time part is replaced just below and
                // seconds are set to zero.
                _edit_data.dateTime = mtb_Date.DateValue.Value;

                if (Settings.Default.TimeFormat == "1")
                {
                    // In 12-hour mode the hour is parsed without a designator, and the marker
                    // decides the shift. For example, "03:15" with PM becomes 15:15, while "12:xx"
                    // with PM keeps hour 12.
                    DateTime tDatatmp = DateTime.ParseExact(maskedTimeTextBox1.Text, "hh:mm", null);

                    if (mtb_symbol.Text == MainForm.rm.GetString("H_PM"))
                    {
                        if (tDatatmp.Hour != 12)
                            tDatatmp = tDatatmp.AddHours(12);
                    }

                    _edit_data.dateTime = new DateTime(_edit_data.dateTime.Year, _edit_data.dateTime.Month, _edit_data.dateTime.Day, tDatatmp.Hour, tDatatmp.Minute, 0);
                }
                else
                {
                    DateTime tDatatmp = DateTime.ParseExact(maskedTimeTextBox1.Text, "HH:mm", null);

                    _edit_data.dateTime = new DateTime(_edit_data.dateTime.Year, _edit_data.dateTime.Month, _edit_data.dateTime.Day, tDatatmp.Hour, tDatatmp.Minute, 0);
                }

                // The combo choice is written back as the enum that matches the record's own type,
                // using the same fields setValue read.
                switch (_edit_data.dailyType)
                {
                    case DailyTypeEnum.HbA1c:
                    default:
                        break;
                    case DailyTypeEnum.Carb:
                        break;
                    case DailyTypeEnum.Exercise:
                        _edit_data.exerciseTyp = (ExerciseTypeEnum)SaveValue;
                        break;
                    case DailyTypeEnum.Injection:
                        _edit_data.injectType = (InjectionTypeEnum)SaveValue;
                        _edit_data.medicationName = utb_NO4.getValue();
                        break;
                    case DailyTypeEnum.Medicine:
                        _edit_data.MeterType = (eMeterType)SaveValue;
                        _edit_data.medicationName = utb_NO4.getValue();
                        break;
                }
                return _edit_data;
            }
        }
        /// <summary>
        /// Reports whether the user has typed anything for the current kind. Medication and
        /// injection count either text field. A _tab outside the enum yields true.
        /// </summary>
        internal bool HasValue()
        {
            switch (_tab)
            {
                case ItemEnum.FoodItem:
                    if (utb_Type.getValue() != string.Empty) return true;
                    return false;
                case ItemEnum.ExerciseItem:
                    if (utb_Type.getValue() != string.Empty) return true;
                    return false;
                case ItemEnum.MedicationItem:
                    if (utb_Type.getValue() != string.Empty || utb_NO4.getValue() != string.Empty) return true;
                    return false;
                case ItemEnum.InjectionItem:
                    if (utb_Type.getValue() != string.Empty || utb_NO4.getValue() != string.Empty) return true;
                    return false;
                case ItemEnum.HbA1cItem:
                    if (utb_Type.getValue() != string.Empty) return true;
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Clears old error marks, then checks the fields the current kind needs. A value that is
        /// empty or only "," or "." fails.
        /// </summary>
        internal bool BlankCheck()
        {
            utb_NO4.SetError(false, null);
            utb_Type.SetError(false, null);

            switch (_tab)
            {
                case ItemEnum.FoodItem:
                    if (utb_Type.getValue() == string.Empty || utb_Type.getValue() == "," || utb_Type.getValue() == ".") { TypeBlank(); return false; }
                    else utb_Type.SetError(false, null);
                    break;
                case ItemEnum.ExerciseItem:
                    if (utb_Type.getValue() == string.Empty || utb_Type.getValue() == "," || utb_Type.getValue() == ".") { TypeBlank(); return false; }
                    else utb_Type.SetError(false, null);
                    break;
                case ItemEnum.MedicationItem:
                    // Medication and injection also need a name. Both fields are tested
                    // separately, so both can show an error mark at the same time.
                    if (utb_Type.getValue() == string.Empty || utb_NO4.getValue() == string.Empty || utb_Type.getValue() == "," || utb_Type.getValue() == ".")
                    {
                        if (utb_Type.getValue() == string.Empty) TypeBlank();
                        if (utb_NO4.getValue() == string.Empty) utbBlank();
                        return false;
                    }
                    else
                    {
                        utb_NO4.SetError(false, null);
                        utb_Type.SetError(false, null);
                    }
                    break;
                case ItemEnum.InjectionItem:
                    if (utb_Type.getValue() == string.Empty || utb_NO4.getValue() == string.Empty || utb_Type.getValue() == "," || utb_Type.getValue() == ".")
                    {
                        if (utb_Type.getValue() == string.Empty) TypeBlank();
                        if (utb_NO4.getValue() == string.Empty) utbBlank();
                        return false;
                    }
                    else
                    {
                        utb_NO4.SetError(false, null);
                        utb_Type.SetError(false, null);
                    }
                    break;
                case ItemEnum.HbA1cItem:
                    if (utb_Type.getValue() == string.Empty || utb_Type.getValue() == "," || utb_Type.getValue() == ".") { TypeBlank(); return false; }
                    else utb_Type.SetError(false, null);
                    break;
            }

            return true;
        }

        /// <summary>
        /// Marks the value box with the localized blank-field message. BlankDispose removes the
        /// marks.
        /// </summary>
        internal void TypeBlank()
        {
            utb_Type.SetError(true, MainForm.rm.GetString("ST_Blank"));
        }
        internal void utbBlank()
        {
            utb_NO4.SetError(true, MainForm.rm.GetString("ST_Blank"));
        }
        internal void BlankDispose()
        {
            utb_NO4.SetError(false, null);
            utb_Type.SetError(false, null);
        }
        #endregion

        #region == Message ==
        /// <summary>
        /// Sets the title, icon and images for the current kind and shows the combo and name box
        /// only where that kind uses them. For kinds with a combo it also resets the selection and
        /// SaveValue to a default.
        /// </summary>
        private void changepb()
        {
            switch (_tab)
            {

                case ItemEnum.FoodItem:
                    ucb_cb3.Visible = false;
                    utb_NO4.Visible = false;
                    l_Title.Text = MainForm.rm.GetString("L_NewLog_Food");
                    pb_Icon.Image = Resources.L_newlog_Food_E;
                    pb_Commend.Image = Resources.L_Modify_E;
                    pb_cb1.Image = Resources.L_ComboBox_E;
                    pb_cb2.Image = Resources.L_ComboBox_E;
                    pb_Clendar.Image = Resources.L_Calendar;
                    pb_Time.Image = Resources.L_Time;
                    pb_cb1.Enabled = true;
                    pb_cb2.Enabled = true;
                    pb_Commend.Enabled = true;
                    utb_Type.Enabled = true;
                    break;

                case ItemEnum.ExerciseItem:
                    l_Title.Text = MainForm.rm.GetString("S_Exercise");
                    ucb_cb3.Visible = true;

                    utb_NO4.Visible = false;
                    ucb_cb3.setSelect("1");
                    SaveValue = 1;// setSelect shows the item without raising select
                    utb_NO4.Visible = false;
                    pb_Icon.Image = Resources.L_newlog_Exercise_E;
                    pb_Commend.Image = Resources.L_Modify_E;
                    pb_cb1.Image = Resources.L_ComboBox_E;
                    pb_cb2.Image = Resources.L_ComboBox_E;
                    ucb_cb3.setBackgroundImage(Resources.L_ComboBox_E_C);
                    pb_Clendar.Image = Resources.L_Calendar;
                    pb_Time.Image = Resources.L_Time;

                    pb_cb1.Enabled = true;
                    pb_cb2.Enabled = true;
                    ucb_cb3.Enabled = true;
                    pb_Commend.Enabled = true;
                    utb_Type.Enabled = true;
                    break;

                case ItemEnum.MedicationItem:
                    l_Title.Text = MainForm.rm.GetString("L_NewLog_Medication");
                    ucb_cb3.Visible = true;
                    utb_NO4.Visible = true;
                    // Medication and injection both default to key 0. As with exercise, SaveValue
                    // is assigned by hand to match.
                    ucb_cb3.setSelect("0");
                    SaveValue = 0;
                    pb_Icon.Image = Resources.L_newlog_Injection_E;
                    pb_Commend.Image = Resources.L_Modify_E;
                    pb_cb1.Image = Resources.L_ComboBox_E;
                    pb_cb2.Image = Resources.L_ComboBox_E;
                    ucb_cb3.setBackgroundImage(Resources.L_ComboBox_E_C);
                    pb_Clendar.Image = Resources.L_Calendar;
                    pb_Time.Image = Resources.L_Time;
                    pb_cb1.Enabled = true;
                    pb_cb2.Enabled = true;
                    ucb_cb3.Enabled = true;
                    utb_NO4.Enabled = true;
                    pb_Commend.Enabled = true;
                    utb_Type.Enabled = true;
                    utb_Type.Enabled = true;
                    break;
                case ItemEnum.InjectionItem:
                    l_Title.Text = MainForm.rm.GetString("S_Injection");
                    ucb_cb3.Visible = true;
                    utb_NO4.Visible = true;
                    ucb_cb3.setSelect("0");
                    SaveValue = 0;
                    pb_Icon.Image = Resources.L_newlog_Injection_E;
                    pb_Commend.Image = Resources.L_Modify_E;
                    pb_cb1.Image = Resources.L_ComboBox_E;
                    pb_cb2.Image = Resources.L_ComboBox_E;
                    ucb_cb3.setBackgroundImage(Resources.L_ComboBox_E_C);
                    pb_Clendar.Image = Resources.L_Calendar;
                    pb_Time.Image = Resources.L_Time;
                    pb_cb1.Enabled = true;
                    pb_cb2.Enabled = true;
                    ucb_cb3.Enabled = true;
                    utb_NO4.Enabled = true;
                    pb_Commend.Enabled = true;
                    utb_Type.Enabled = true;
                    break;
                case ItemEnum.HbA1cItem:
                    l_Title.Text = MainForm.rm.GetString("L_NewLog_HbA1c");
                    ucb_cb3.Visible = false;
                    utb_NO4.Visible = false;
                    pb_Icon.Image = Resources.L_newlog_HbA1c_E;
                    pb_Commend.Image = Resources.L_Modify_E;
                    pb_cb1.Image = Resources.L_ComboBox_E;
                    pb_cb2.Image = Resources.L_ComboBox_E;
                    pb_Clendar.Image = Resources.L_Calendar;
                    pb_Time.Image = Resources.L_Time;
                    pb_cb1.Enabled = true;
                    pb_cb2.Enabled = true;
                    pb_Commend.Enabled = true;
                    utb_Type.Enabled = true;
                    break;
            }
        }
        /// <summary>
        /// Rebuilds the combo list for the current kind and sets the unit text. Keys are the
        /// strings "0", "1", … in list order, and changeitem and SaveValue depend on that. For
        /// example, an exercise item gets keys 0 to 2 and an injection item gets keys 0 to 4.
        /// </summary>
        private void InitControls(bool bTag)
        {
            ucb_cb3.Clear_All_Item();
            switch (_tab)
            {
                case ItemEnum.FoodItem:
                    l_unit.Text = MainForm.rm.GetString("L_grams");
                    break;
                case ItemEnum.ExerciseItem:
                    for (int i = 0; i < 3; i++)
                        ucb_cb3.addItem(MainForm.rm.GetString("L_Exercise_" + i), i.ToString());
                    l_unit.Text = MainForm.rm.GetString("L_mins");
                    break;
                case ItemEnum.MedicationItem:
                    ucb_cb3.addItem(MainForm.rm.GetString("G_Glucose"), 0.ToString());
                    ucb_cb3.addItem(MainForm.rm.GetString("S_BP"), 1.ToString());
                    ucb_cb3.addItem(MainForm.rm.GetString("S_IRT"), 2.ToString());
                    l_unit.Text = MainForm.rm.GetString("ST_Unit_s");
                    break;
                case ItemEnum.InjectionItem:
                    for (int i = 0; i < 5; i++)
                        ucb_cb3.addItem(MainForm.rm.GetString("L_Injection_" + i), i.ToString());
                    l_unit.Text = MainForm.rm.GetString("ST_Unit_s");
                    break;
                case ItemEnum.HbA1cItem:
                    l_unit.Text = MainForm.rm.GetString("S_Unit_4");
                    break;
            }
        }
        #endregion
        #region == TextboxChange Event ==

        /// <summary>
        /// A new comment dialog opens each time. It starts with the current note, accepts up to 100
        /// characters and reports back through comment.
        /// </summary>
        private void pb_comment_Click(object sender, EventArgs e)
        {
            _L_Comment = new L_Commments_Messagebox();
            _L_Comment.Comment += new L_Commments_Messagebox.Comment_Event(comment);

            _L_Comment.SetTextLength(100);

            _L_Comment.setNote = set_sNote;
            _L_Comment.SetValue();
            _L_Comment.ShowDialog();

        }
        /// <summary>
        /// Wired to the calendar icon. The dialog opens on the edited record's date, or on _date
        /// for a new entry, and is disposed after it closes.
        /// </summary>
        private void pb_cb1_Click(object sender, EventArgs e)
        {
            if (_edit_data == null)
                _L_MonthCalendar = new G_MonthCalendar(_date, _date, false);
            else
                _L_MonthCalendar = new G_MonthCalendar(_edit_data.dateTime, _edit_data.dateTime, false);


            _L_MonthCalendar.SelectDateTime += new G_MonthCalendar.SelectDateTime_Event(SelectDate);
            _L_MonthCalendar.ShowDialog();
            _L_MonthCalendar.Dispose();
        }
        /// <summary>
        /// Called back by the calendar. It updates both the box and _date, so the next calendar
        /// opening for a new entry starts on this date.
        /// </summary>
        private void SelectDate(DateTime dt)
        {
            mtb_Date.DateValue = dt;
            _date = dt;
        }
        /// <summary>
        /// Wired to the clock icon. The picker starts from the edited record's time if there is
        /// one, otherwise from _time.
        /// </summary>
        private void pb_cb2_Click(object sender, EventArgs e)
        {
            if (_edit_data != null)
                _L_TimePicker = new L_TimePicker(_edit_data.dateTime);
            else
                _L_TimePicker = new L_TimePicker(_time);

            _L_TimePicker.SelectTime += new L_TimePicker.SelectTime_Event(selecttime);
            _L_TimePicker.ShowDialog();
        }

        /// <summary>
        /// Writes the picked time into the boxes in the same way setValue does. It also updates
        /// _time, but not _edit_data, so in edit mode the picker keeps opening at the record's
        /// stored time.
        /// </summary>
        private void selecttime(DateTime _dt)
        {
            string ampm = string.Empty, timesystem = string.Empty, dateformat = string.Empty;
            Public_Function.Time2_AM_PM(_dt, ref ampm, ref timesystem, ref dateformat);

            if (Settings.Default.TimeFormat == "1")
            {
                maskedTimeTextBox1.Text = ampm;
                mtb_symbol.Text = timesystem;
                _time = _dt;
                mtb_symbol.Visible = true;
            }
            else
            {
                maskedTimeTextBox1.Text = dateformat;
                mtb_symbol.Visible = false;
                _time = _dt;
            }
        }

        /// <summary>
        /// Stores the dialog's note. The icon changes only when the note has non-blank text;
        /// whitespace alone shows the plain icon.
        /// </summary>
        private void comment(string sNote)
        {
            set_sNote = sNote;

            if (sNote != null && sNote.Trim() != string.Empty)
            {
                pb_Commend.Image = Resources.L_NoteChange;
            }
            else
            {
                pb_Commend.Image = Resources.L_Modify_E;
            }
        }
        #endregion

        /// <summary>
        /// All three checks must pass: time box, date box and AM/PM marker. Checking stops at the
        /// first failure.
        /// </summary>
        public bool mtbcheck()
        {
            if (TimeValidate(maskedTimeTextBox1) && DateValidate(mtb_Date) && IsValidDate(mtb_symbol))
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Checks for blanks, then validates the date and time formats, then builds a Daily row and
        /// inserts it. Any failed check returns false without writing anything.
        /// </summary>
        public bool set(ItemEnum Type)
        {
            if (BlankCheck())
            {
                if (mtbcheck())
                {
                    BlankDispose();
                    Daily _daily = new Daily();
                    _daily.UserNo = Settings.Default.UserNo;
                    // Splits the date box text on "/" or "." into three parts, each in the order
                    // the display format uses.
                    string[] date = mtb_Date.Text.Split(new char[] { '/', '.' });

                    // DateFormat "0" treats the text as month/day/year, so "aa/bb/cccc" becomes
                    // "cccc.aa.bb". Any other format treats it as day/month/year and gives
                    // "cccc.bb.aa".
                    if (Settings.Default.DateFormat == "0")
                    {
                        string Y = date[2] + "." + date[0] + "." + date[1];
                        _daily.mDate = Y;
                    }
                    else
                    {
                        string Y = date[2] + "." + date[1] + "." + date[0];
                        _daily.mDate = Y;
                    }

                    string[] time = maskedTimeTextBox1.Text.Split(new char[] { ':', '.' });
                    // Converts to a 24-hour "HH:mm:00" string. With AM, hour 12 becomes 00. With
                    // PM, hour 12 stays and other hours gain 12, so "07:45" PM becomes "19:45:00".
                    if (Settings.Default.TimeFormat == "1")
                    {
                        if (mtb_symbol.Text == MainForm.rm.GetString("H_AM"))
                        {
                            string Y = (Convert.ToInt32(time[0]) == 12 ? "00" : time[0]) + ":" + time[1] + ":00";
                            _daily.mTime = Y;
                        }
                        else
                        {
                            if (Convert.ToInt32(time[0]) == 12)
                            {
                                string Y = time[0] + ":" + time[1] + ":00";
                                _daily.mTime = Y;
                            }
                            else
                            {
                                string Y = (Convert.ToInt32(time[0]) + 12).ToString() + ":" + time[1] + ":00";
                                _daily.mTime = Y;
                            }
                        }
                    }
                    else
                    {
                        string Y = time[0] + ":" + time[1] + ":00";
                        _daily.mTime = Y;
                    }

                    // Stores the ItemEnum value itself, for example "2" for ExerciseItem.
                    _daily.DailyType = ((int)Type).ToString();

                    if (utb_Type.getValue() != string.Empty && (utb_Type.getValue() != "," || utb_Type.getValue() != "."))
                    {
                        _daily.mValue = Convert.ToSingle(utb_Type.getValue());
                    }

                    // The combo key is stored under a different field for each kind. Each branch
                    // also sets a Settings.Default flag naming the kind that was just recorded.
                    if (Type == ItemEnum.InjectionItem)
                    {
                        _daily.InjectType = SaveValue.ToString();
                        _daily.MedicationName = utb_NO4.getValue();
                        Settings.Default.ActiveD_Injection = true;
                    }

                    if (Type == ItemEnum.ExerciseItem)
                    {
                        _daily.ExerciseMode = SaveValue.ToString();
                        Settings.Default.ActiveD_Exercise = true;
                    }
                    if (Type == ItemEnum.MedicationItem)
                    {
                        _daily.MedicationType = SaveValue.ToString();
                        _daily.MedicationName = utb_NO4.getValue();
                        Settings.Default.ActiveD_Medicine = true;
                    }

                    if (Type == ItemEnum.FoodItem)
                    {
                        Settings.Default.ActiveD_Carbs = true;
                    }

                    if (Type == ItemEnum.HbA1cItem)
                    {
                        Settings.Default.ActiveA1C = true;
                    }
                    _daily.Notes = set_sNote;

                    // The insert happens only after every check has passed, so a false return
                    // means nothing was written.
                    MainForm._DBObj.Insert_DailyRecord(_daily);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
                return false;
        }
        #region == DateTime TextBox Check ==
        /// <summary>
        /// Accepts the time box only if the box's own IsValidDate agrees and something is left
        /// after removing ":" and "." separators.
        /// </summary>
        bool TimeValidate(MaskedTimeTextBox dateTextBox)
        {
            string date = dateTextBox.Text.Replace(":", "").Trim();
            date = date.Replace(".", "").Trim();
            if (dateTextBox.IsValidDate(dateTextBox))
            {
                if (string.IsNullOrEmpty(date) || date == "")
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Same as TimeValidate for the date box, with "/" and "-" removed.
        /// </summary>
        bool DateValidate(MaskedDateTextBox dateTextBox)
        {
            string date = dateTextBox.Text.Replace("/", "").Trim();
            date = date.Replace("-", "").Trim();
            if (dateTextBox.IsValidDate(dateTextBox))
            {
                if (string.IsNullOrEmpty(date) || date == "")
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Checks the AM/PM marker. In 24-hour mode ("0") it always passes. Otherwise the text must
        /// exactly match the localized AM or PM string, so any other TimeFormat value fails.
        /// </summary>
        bool IsValidDate(MaskedTextBox dateTextBox)
        {
            string date = dateTextBox.Text.Trim();
            if (Settings.Default.TimeFormat != "0" && (string.IsNullOrEmpty(date) || date == ""))
            {
                return false;
            }
            else
            {
                if ((Settings.Default.TimeFormat == "1" && dateTextBox.Text == MainForm.rm.GetString("H_AM")) || (Settings.Default.TimeFormat == "1" && dateTextBox.Text == MainForm.rm.GetString("H_PM")))
                {
                    return true;
                }
                else if (Settings.Default.TimeFormat == "0")
                {
                    return true;
                }
                else
                    return false;
            }
        }
        #endregion
        #region == UI Setting ==
        /// <summary>
        /// Records each control's original layout in its Tag, for the top level and one level into
        /// panels, and sets picture boxes to stretch their images so they scale with that layout.
        /// </summary>
        private void saveUISize()
        {
            this.Tag = new UI_info(this);

            foreach (Control control in this.Controls)
            {
                if (control is PictureBox)
                {
                    ((PictureBox)control).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)control).BackgroundImageLayout = ImageLayout.Stretch;
                }
                else if (control is Panel)
                {
                    foreach (Control control2 in control.Controls)
                    {
                        if (control2 is PictureBox)
                        {
                            ((PictureBox)control2).SizeMode = PictureBoxSizeMode.StretchImage;
                            ((PictureBox)control2).BackgroundImageLayout = ImageLayout.Stretch;
                        }
                        UI_info info2 = new UI_info(control2);
                        control2.Tag = info2;
                    }
                }
                UI_info info = new UI_info(control);
                control.Tag = info;
            }
        }
        /// <summary>
        /// Rescales the panel from the layouts saved by saveUISize. It first re-runs InitControls
        /// and changepb, which rebuilds the combo list and returns both the selection and SaveValue
        /// to the kind's default.
        /// </summary>
        internal void reloadSize()
        {
            InitControls(false);
            changepb();

            this.Size = Public_Function.getReSize(((UI_info)this.Tag).getSize());
            this.Location = Public_Function.getReLocation(((UI_info)this.Tag).getLocalPoint());

            //上層
            foreach (Control control in this.Controls)
            {
                if (control is Panel)
                {
                    ((Panel)control).BackgroundImageLayout = ImageLayout.Stretch;
                    //下層
                    foreach (Control control2 in control.Controls)
                    {
                        //tag只能接受UI_info類別 所以特殊的control需要按照自己的設定重定義
                        if (control2 is UC_MultipleTexbox)
                        {
                            ((UC_MultipleTexbox)control2).reloadSize();
                        }
                        else if (control2 is UC_Combobox2)
                        {
                            ((UC_Combobox2)control2).reloadSize();
                            // The combo scales its own size and contents; only its position comes
                            // from the saved Tag, and continue skips the generic size and font
                            // steps.
                            control2.Location = Public_Function.getReLocation(((UI_info)control2.Tag).getLocalPoint());
                            continue;
                        }

                        // Multiple-text boxes fall through to here after their own reloadSize, so
                        // their position, size and font are also scaled from the saved Tag.
                        UI_info info2 = (UI_info)control2.Tag;
                        //save new local Point & size & font to the controls
                        control2.Location = Public_Function.getReLocation(info2.getLocalPoint());
                        control2.Size = Public_Function.getReSize(info2.getSize());
                        control2.Font = Public_Function.getReFont(info2.getFont());
                    }
                }
                UI_info info = (UI_info)control.Tag;
                //save new local Point & size & font to the controls
                control.Location = Public_Function.getReLocation(info.getLocalPoint());
                control.Size = Public_Function.getReSize(info.getSize());
                control.Font = Public_Function.getReFont(info.getFont());

                // Keeps the centred title spanning the scaled 298-pixel width. It sits inside the
                // loop, so it runs once per top-level control.
                l_Title.MinimumSize = new Size(Public_Function.getReSizeLength(298), 0);
            }

            // Places the icon 10 scaled pixels right of the date row's left edge and 15 scaled
            // pixels from the top, above the title area.
            pb_Icon.Location = new Point(pb_cb1.Location.X + Public_Function.getReSizeLength(10), Public_Function.getReSizeLength(15));
            // Places the unit label 2 scaled pixels right of the value box and a quarter of the
            // box's height down, so it follows the resized box.
            l_unit.Location = new Point(utb_Type.Location.X + utb_Type.Size.Width + Public_Function.getReSizeLength(2), utb_Type.Location.Y + utb_Type.Size.Height / 4);
        }

        /// <summary>
        /// Leaving the marker box or pressing Enter in it shows the warning, but entry is not
        /// blocked; set still rechecks through mtbcheck.
        /// </summary>
        private void mtb_symbol_Leave(object sender, EventArgs e)
        {
            if (!IsValidDate(mtb_symbol))
            {
                Warning();
            }
        }

        /// <summary>
        /// The time and date boxes use their own IsValidDate on Leave and on Enter, and show the
        /// same warning.
        /// </summary>
        private void maskedTimeTextBox1_Leave(object sender, EventArgs e)
        {
            if (!maskedTimeTextBox1.IsValidDate(maskedTimeTextBox1))
            {
                Warning();
            }
        }

        /// <summary>
        /// Shows the localized date-error message as a modal dialog.
        /// </summary>
        private void Warning()
        {
            G_Tick_MessageBox objMsg = new G_Tick_MessageBox(MainForm.rm.GetString("H_DateError"), false, 1, false);
            objMsg.ShowDialog();
        }

        private void maskedTimeTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (!maskedTimeTextBox1.IsValidDate(maskedTimeTextBox1))
                {
                    Warning();
                }
            }
        }

        private void mtb_symbol_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (!IsValidDate(mtb_symbol))
                {
                    Warning();
                }
            }
        }

        private void mtb_Date_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (!mtb_Date.IsValidDate(mtb_Date))
                {
                    Warning();
                }
            }
        }

        private void mtb_Date_Leave(object sender, EventArgs e)
        {
            if (!mtb_Date.IsValidDate(mtb_Date))
            {
                Warning();
            }
        }



        #endregion

        private void pb_Commend_MouseEnter(object sender, EventArgs e)
        {
            pb_Commend.Cursor = Cursors.Hand;
        }

        private void pb_Commend_MouseLeave(object sender, EventArgs e)
        {
            pb_Commend.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Upper-cases each typed letter so the marker can match the stored AM/PM strings.
        /// </summary>
        private void mtb_symbol_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = char.ToUpper(e.KeyChar);
        }
    }
}
