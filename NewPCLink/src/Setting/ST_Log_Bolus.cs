/*
 * Runs a bolus calculator screen. The user enters the current and target glucose, the carbohydrate
 * intake, and a previous dose with its time, and Calculate works out the recommended dose. The
 * result is CHO/ICR plus (current − target)/ISF minus insulin on board, with ICR, ISF, DIA and the
 * maximum dose read from the user profile through MainForm._DBObj. RecordLoad prefills the form
 * with the last insulin entry from the past six hours and a glucose reading from the past hour.
 * The back button resets the form and raises ToBolus. The original geometry of each control is
 * kept in its Tag so reloadSize can rescale the layout.
 */
using NewMSChart.DataDefine;
using NewPCLink;
using NewPCLink.General;
using static NewPCLink.General.DataBase;
using NewPCLink.LogBook;
using NewPCLink.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NewPCLink.Setting
{
	public class ST_Log_Bolus : UserControl
	{
		internal delegate void changePage_Event();

		/// <summary>
		/// Starts at -1 so that the first loadcheck call reloads the user unless
		/// Settings.Default.UserNo is also -1.
		/// </summary>
		private int nUser = -1;

		private stUserProfile _UserProfile;

		private stMRecords Record;

		/// <summary>
		/// Minutes after the previous dose at which TOInit switches between the two IOB formulas;
		/// TOInit sets it to Dia * 25, so a Dia of 4 gives 100.
		/// </summary>
		private double Peak;

		private double Dia;

		private double CHO;

		private double ICR;

		private double CurrentBG;

		private double TargetBG;

		private double CF;

		private double IOB;

		private double Dose;

		private double _BolusInsulin;

		private double MaxDose;

		/// <summary>
		/// Minutes from the picked dose time to now, wrapped into 0..1439 so that a dose picked
		/// before midnight still gives a positive gap.
		/// </summary>
		private int minsAgo;

		/// <summary>
		/// TOInit sets this to 3, and the IOB methods use it to rescale minsAgo by 3 / Dia.
		/// </summary>
		private int Defult_Dia;

		/// <summary>
		/// NOW and PickerTime are minutes since midnight, for the current clock and for _dateTime.
		/// </summary>
		private int NOW;

		private int PickerTime;

		/// <summary>
		/// Time of the previous dose, shown in utb__Time; RecordLoad, ClearData and the time picker
		/// set it.
		/// </summary>
		private DateTime _dateTime;

		private L_TimePicker _L_TimePicker;

		private string currentBG;

		private Label l_Title;

		private Panel p_Up;

		private Panel p_Down;

		private PictureBox pb_Dose;

		private PictureBox pb_Food;

		private PictureBox pb_Target;

		private PictureBox pb_BG;

		private Label l_Gram;

		private Label l_Units1;

		private Label l_Dose;

		private Label l_Time;

		private Label l_Pre;

		private Label l_Intake;

		private Label l_mgdl2;

		private Label l_mgdl1;

		private Label l_Target;

		private Label l_Current;

		private Label l_Units2;

		private Label l_NeedDose;

		private Label l_Recommend;

		private PictureBox pb_Calculate;

		private PictureBox pb_Back;

		private UC_MultipleTexbox utb_Dose;

		private UC_MultipleTexbox utb_Intake;

		private UC_MultipleTexbox utb_Target;

		private UC_MultipleTexbox utb_Current;

		private UC_MultipleTexbox utb__Time;

		private Label label1;

		private IContainer components = null;

		/// <summary>
		/// Setter only: it stores the text in currentBG and does not update utb_Current.
		/// </summary>
		public string Current
		{
			set
			{
				this.currentBG = value;
			}
		}

		/// <summary>
		/// Raised by pb_Back_Click after the form has been reset.
		/// </summary>
		internal event changePage_Event ToBolus;

		/// <summary>
		/// Init needs the controls from InitializeComponent to exist. saveUISize runs last, so the
		/// geometry it stores already includes the sizes Init assigned.
		/// </summary>
		public ST_Log_Bolus()
		{
			this.InitializeComponent();
			this.Init();
			this.RecordLoad();
			this.saveUISize();
		}

		private void Init()
		{
			this.LabelType(this.l_Title, MainForm.rm.GetString("ST_Bolus"), SoftwareDefined.font_B_36, SoftwareDefined.color_black);
			this.LabelType(this.l_Current, MainForm.rm.GetString("ST_Current"), SoftwareDefined.font_L_18, SoftwareDefined.color_black);
			this.LabelType(this.l_Target, MainForm.rm.GetString("ST_TG"), SoftwareDefined.font_L_18, SoftwareDefined.color_black);
			this.LabelType(this.l_Intake, MainForm.rm.GetString("ST_Intake"), SoftwareDefined.font_L_18, SoftwareDefined.color_black);
			this.LabelType(this.l_Pre, MainForm.rm.GetString("ST_PreDose"), SoftwareDefined.font_L_18, SoftwareDefined.color_black);
			this.LabelType(this.l_Recommend, MainForm.rm.GetString("ST_Recommend"), SoftwareDefined.font_L_18, SoftwareDefined.color_black);
			this.LabelType(this.l_Gram, MainForm.rm.GetString("ST_Gram_s"), SoftwareDefined.font_L_18, SoftwareDefined.color_black);
			this.LabelType(this.l_Units1, MainForm.rm.GetString("ST_Unit_s"), SoftwareDefined.font_L_18, SoftwareDefined.color_black);
			this.LabelType(this.l_Units2, MainForm.rm.GetString("ST_Unit_s"), SoftwareDefined.font_L_18, SoftwareDefined.color_black);
			this.LabelType(this.l_Time, MainForm.rm.GetString("H_Time"), SoftwareDefined.font_L_18, SoftwareDefined.color_black);
			this.LabelType(this.l_Dose, MainForm.rm.GetString("ST_Dose"), SoftwareDefined.font_L_18, SoftwareDefined.color_black);
			this.LabelType(this.l_NeedDose, "", SoftwareDefined.font_B_32, SoftwareDefined.color_black);
			this.l_mgdl1.Font = SoftwareDefined.font_L_18;
			this.l_mgdl2.Font = SoftwareDefined.font_L_18;
			// Sizes each input box from the measured width of "WWWWW" in the bold font. For
			// example, a 100×20 measure gives 120×30, utb__Time stays 120 wide, and utb_Dose is
			// set to 80×30 on each pass.
			foreach (Control control in this.p_Up.Controls)
			{
				if (control is UC_MultipleTexbox)
				{
					UC_MultipleTexbox uC_MultipleTexbox = control as UC_MultipleTexbox;
					Size size = TextRenderer.MeasureText("WWWWW", SoftwareDefined.font_B_18);
					
					if (uC_MultipleTexbox.Name == "utb__Time") uC_MultipleTexbox.Size = new Size(120, size.Height + size.Height / 2);
					else uC_MultipleTexbox.Size = new Size(size.Width + size.Width / 5, size.Height + size.Height / 2);
					
					

					this.utb_Dose.Size = new Size(size.Width - size.Width / 5, size.Height + size.Height / 2);
					uC_MultipleTexbox.SetFont(SoftwareDefined.font_B_18, SoftwareDefined.color_black);
					uC_MultipleTexbox.SetBackColor(SoftwareDefined.color_SFGray);
					uC_MultipleTexbox.SetMaxLength(5);
					uC_MultipleTexbox.SetPadding(8, 8, 0, 0);
					uC_MultipleTexbox.setType(UC_MultipleTexbox.eImputType.NumericalAnddecimal);
				}
			}
			this.utb_Current.setForeColor(SoftwareDefined.color_red);
			this.utb__Time.setForeColor(SoftwareDefined.color_black);
			this.utb__Time.setType(UC_MultipleTexbox.eImputType.DisableKeyin);
			// Removing the handler before adding it keeps a single subscription if Init runs more
			// than once.
			this.utb__Time.mouse_Click -= new UC_MultipleTexbox.MouseClick_Event(this.Utb__Time_mouse_Click);
			this.utb__Time.mouse_Click += new UC_MultipleTexbox.MouseClick_Event(this.Utb__Time_mouse_Click);
			this.utb__Time.SetReadOnly(true);
			this.pb_Back.Image = Resources.L_Previous;
			this.p_Up.BackgroundImage = Resources.ST_Up;
			this.p_Down.BackgroundImage = Resources.ST_Down;
			this.pb_Back.Size = new Size(this.pb_Back.Image.Size.Width, this.pb_Back.Image.Size.Height);
			this.p_Up.Size = new Size(this.p_Up.BackgroundImage.Size.Width, this.p_Up.BackgroundImage.Size.Height);
			this.p_Down.Size = new Size(this.p_Down.BackgroundImage.Size.Width, this.p_Down.BackgroundImage.Size.Height);
			this.pb_Back.Location = new Point(33, 33);
			this.utb_Dose.setValue("0");
			this.setDispose();
		}

		/// <summary>
		/// Clears any time error, then shows the picker as a modal dialog; selecttime is called
		/// from inside ShowDialog before the picker is disposed.
		/// </summary>
		private void Utb__Time_mouse_Click()
		{
			this.utb__Time.SetError(false, null);
			this._L_TimePicker = new L_TimePicker(this._dateTime);
			this._L_TimePicker.SelectTime += new L_TimePicker.SelectTime_Event(this.selecttime);
			this._L_TimePicker.ShowDialog();
			this._L_TimePicker.Dispose();
		}

		/// <summary>
		/// Stores the picked time, shows it in the form returned by getTimeTrans, and moves focus
		/// to the current glucose box.
		/// </summary>
		private void selecttime(DateTime _dt)
		{
			this._dateTime = _dt;
			this.utb__Time.setValue(Public_Function.getTimeTrans(_dt));
			this.utb_Current.Focus();
		}

		/// <summary>
		/// Reapplies the localized texts and blanks the result; reloadSize calls it so a language
		/// change takes effect before setLocation measures the labels.
		/// </summary>
		private void setLabel()
		{
			this.l_Title.Text = MainForm.rm.GetString("ST_Bolus");
			this.l_Current.Text = MainForm.rm.GetString("ST_Current");
			this.l_Target.Text = MainForm.rm.GetString("ST_TG");
			this.l_Intake.Text = MainForm.rm.GetString("ST_Intake");
			this.l_Pre.Text = MainForm.rm.GetString("ST_PreDose");
			this.l_Recommend.Text = MainForm.rm.GetString("ST_Recommend");
			this.l_Gram.Text = MainForm.rm.GetString("ST_Gram_s");
			this.l_Units1.Text = MainForm.rm.GetString("ST_Unit_s");
			this.l_Units2.Text = MainForm.rm.GetString("ST_Unit_s");
			this.l_Time.Text = MainForm.rm.GetString("H_Time");
			this.l_Dose.Text = MainForm.rm.GetString("ST_Dose");
			this.l_NeedDose.Text = "";
		}

		/// <summary>
		/// Lays out the controls that follow text from the label widths instead of from the stored
		/// geometry. Both glucose boxes line up after the wider of the Current and Target labels,
		/// with a scaled 15-pixel gap.
		/// </summary>
		private void setLocation()
		{
			SizeF text_Length = Public_Function.getText_Length(this.l_Current.Text, this.l_Current.Font);
			SizeF text_Length2 = Public_Function.getText_Length(this.l_Target.Text, this.l_Target.Font);
			int num = Convert.ToInt32(text_Length.Width);
			if ((double)text_Length.Width < (double)text_Length2.Width)
			{
				num = Convert.ToInt32(text_Length2.Width);
			}
			this.utb_Current.Location = new Point(this.l_Current.Location.X + num + Public_Function.getReSizeLength(15), this.l_Current.Location.Y - Public_Function.getReSizeLength(10));
			this.utb_Target.Location = new Point(this.utb_Current.Location.X, this.l_Target.Location.Y - Public_Function.getReSizeLength(10));
			this.l_mgdl1.Location = new Point(this.utb_Current.Location.X + this.utb_Current.Size.Width, this.l_Current.Location.Y);
			this.l_mgdl2.Location = new Point(this.l_mgdl1.Location.X, this.l_Target.Location.Y);
			this.utb_Intake.Location = new Point(this.l_Intake.Location.X + this.l_Intake.Size.Width + Public_Function.getReSizeLength(15), this.l_Intake.Location.Y - Public_Function.getReSizeLength(10));
			this.l_Gram.Location = new Point(this.utb_Intake.Location.X + this.utb_Intake.Size.Width, this.l_Intake.Location.Y);
			this.l_Pre.AutoSize = true;
			text_Length = Public_Function.getText_Length(this.l_Pre.Text, this.l_Pre.Font);
			// Wraps the previous-dose label when its text is wider than a scaled 165 pixels: the
			// label gets a fixed width, is made 40 scaled pixels taller and moves up 10.
			if (text_Length.Width > (float)Public_Function.getReSizeLength(165))
			{
				this.l_Pre.AutoSize = false;
				this.l_Pre.Size = new Size(Public_Function.getReSizeLength(165), this.l_Pre.Size.Height + Public_Function.getReSizeLength(40));
				this.l_Pre.Location = new Point(this.l_Pre.Location.X, this.l_Pre.Location.Y - Public_Function.getReSizeLength(10));
			}
			if (MainForm.APPLang == "es")
			{
				this.l_Pre.AutoSize = false;
				this.l_Pre.Size = Public_Function.getReSize(new Size(150, 30));
			}
			// The time row is chained left to right: l_Time after l_Pre, then the time box, the
			// dose label, the dose box and the units label, each placed at the right edge of the
			// one before.
			if (this.l_Pre.AutoSize)
			{
				this.l_Time.Location = new Point(this.l_Pre.Location.X + Public_Function.getReSizeLength(178), this.l_Time.Location.Y);
			}
			else
			{
				this.l_Time.Location = new Point(this.l_Pre.Location.X + this.l_Pre.Size.Width, this.l_Time.Location.Y);
			}
			this.utb__Time.Location = new Point(this.l_Time.Location.X + this.l_Time.Size.Width, this.utb__Time.Location.Y);
			this.l_Dose.Location = new Point(this.utb__Time.Location.X + this.utb__Time.Size.Width, this.l_Dose.Location.Y);
			this.utb_Dose.Location = new Point(this.l_Dose.Location.X + this.l_Dose.Size.Width, this.utb_Dose.Location.Y);
			this.l_Units1.Location = new Point(this.utb_Dose.Location.X + this.utb_Dose.Size.Width, this.l_Units1.Location.Y);
		}

		/// <summary>
		/// Called when the page is shown. The user is reloaded only if UserNo has changed; the form
		/// is then cleared, the target reloaded, the record prefill rerun and the current box
		/// enabled for editing.
		/// </summary>
		internal void loadcheck()
		{
			if (this.nUser != Settings.Default.UserNo)
			{
				this.LoadUser();
			}
			this.load_DB(true, true);
			this.RecordLoad();
			this.utb_Current.Enabled = true;
		}

		private void LoadUser()
		{
			this.Record = MainForm._DBObj.getLastRecord(Settings.Default.UserNo.ToString());
			this.nUser = Settings.Default.UserNo;
		}

		/// <summary>
		/// Takes a glucose value from outside as text parsed with Convert.ToInt16, so a non-integer
		/// string throws. The value is shown in the display unit and the current box is disabled;
		/// loadcheck enables it again.
		/// </summary>
		public void SetValue(string sValue)
		{
			this.currentBG = sValue;
			this.utb_Current.setValue(this.getBG_Value(Convert.ToInt16(this.currentBG)));
			this.l_mgdl1.Text = Public_Function.getMPUnit(MPParaTypeEnum.Glucose);
			this.l_mgdl2.Text = Public_Function.getMPUnit(MPParaTypeEnum.Glucose);
			this.load_DB(true, true);
			this.utb_Current.Enabled = false;
		}

		private void setDispose()
		{
			foreach (Control control in this.p_Up.Controls)
			{
				if (control is UC_MultipleTexbox)
				{
					UC_MultipleTexbox uC_MultipleTexbox = control as UC_MultipleTexbox;
					uC_MultipleTexbox.SetError(false, null);
				}
			}
		}

		/// <summary>
		/// Prefills the previous dose and its time from the latest insulin entry, then the current
		/// glucose from the latest record.
		/// </summary>
		private void RecordLoad()
		{
			this.setDispose();
			Daily daily = MainForm._DBObj.get_insulin(Settings.Default.UserNo);
			if (daily != null && daily.mDate != null)
			{
				// mDate is split on '.' as year, month and day, and mTime on ':' as hour, minute
				// and second; each piece must parse as an integer.
				string[] array = daily.mDate.Split(new char[]
				{
					'.'
				});
				string[] array2 = daily.mTime.Split(new char[]
				{
					':'
				});
				// Builds an absolute second count: whole days from DateTime ticks times 86400,
				// plus seconds of the day. The same is done for now in d10, so d10 − d is the age
				// of the entry in seconds.
				decimal num = (decimal)(new DateTime(Convert.ToInt32(array[0]), Convert.ToInt32(array[1]), Convert.ToInt32(array[2])).Ticks / TimeSpan.TicksPerDay);
				decimal num2 = (decimal)((Convert.ToInt32(array2[0]) * 60 + Convert.ToInt32(array2[1])) * 60 + Convert.ToInt32(array2[2]));
				decimal d = num * 24 * 60 * 60 + num2;
				decimal d2 = (decimal)DateTime.Now.Year;
				decimal d3 = (decimal)DateTime.Now.Month;
				decimal d4 = (decimal)DateTime.Now.Day;
				decimal d5 = (decimal)DateTime.Now.Hour;
				decimal d6 = (decimal)DateTime.Now.Minute;
				decimal d7 = (decimal)DateTime.Now.Second;
				decimal d8 = (decimal)(new DateTime(Convert.ToInt32(d2), Convert.ToInt32(d3), Convert.ToInt32(d4)).Ticks / TimeSpan.TicksPerDay);
				decimal d9 = (decimal)((Convert.ToInt32(d5) * 60 + Convert.ToInt32(d6)) * 60 + Convert.ToInt32(d7));
				decimal d10 = d8 * 24 * 60 * 60 + d9;
				// 21600 seconds is six hours. A more recent entry fills the dose (formatted with
				// G5) and its time; otherwise the dose becomes "0" and the time becomes now.
				if (d10 - d < (decimal)21600)
				{
					this.utb_Dose.setValue(daily.mValue.ToString("G5"));
					this._dateTime = Convert.ToDateTime(daily.mTime);
					this.utb__Time.setValue(Public_Function.getTimeTrans(this._dateTime));
				}
				else
				{
					this.utb_Dose.setValue("0");
					this._dateTime = DateTime.Now;
					this.utb__Time.setValue(Public_Function.getTimeTrans(this._dateTime));
				}
			}
			else
			{
				this.utb_Dose.setValue("0");
				this._dateTime = DateTime.Now;
				this.utb__Time.setValue(Public_Function.getTimeTrans(this._dateTime));
			}
			stMRecords lastRecord = MainForm._DBObj.getLastRecord(Settings.Default.UserNo.ToString());
			if (lastRecord != null)
			{
				// The glucose value is taken only when the record is from today, is earlier in the
				// day, and is under 60 minutes old. For example, at 10:30 a reading from 9:45 is
				// 45 minutes old and is used, while one from 9:20 is not.
				if (Convert.ToDateTime(lastRecord.mDate).Date == DateTime.Now.Date && Convert.ToDateTime(lastRecord.mTime).Hour * 60 + Convert.ToDateTime(lastRecord.mTime).Minute < DateTime.Now.Hour * 60 + DateTime.Now.Minute && DateTime.Now.Hour * 60 + DateTime.Now.Minute - Convert.ToDateTime(lastRecord.mTime).Hour * 60 - Convert.ToDateTime(lastRecord.mTime).Minute < 60)
				{
					this.utb_Current.setValue(this.getBG_Value(Convert.ToInt16(lastRecord.Para1Value)));
				}
				else
				{
					this.utb_Current.setValue(string.Empty);
				}
			}
		}

		/// <summary>
		/// Draws the localized Calculate caption in white, centered on the picture box, each time
		/// it paints.
		/// </summary>
		private void pb_Calculate_Paint(object sender, PaintEventArgs e)
		{
			using (StringFormat stringFormat = new StringFormat())
			using (Brush brush = new SolidBrush(SoftwareDefined.color_white))
			{
			stringFormat.LineAlignment = StringAlignment.Center;
			stringFormat.Alignment = StringAlignment.Center;
			e.Graphics.DrawString(MainForm.rm.GetString("ST_Calculate"), Public_Function.getReFont(SoftwareDefined.font_B_18), brush, this.pb_Calculate.ClientRectangle, stringFormat);
			}
		}

		private void LabelType(Label l, string s, Font f, Color c)
		{
			l.Text = s;
			l.Font = f;
			l.ForeColor = c;
		}

		/// <summary>
		/// With bClear the form is reset first through ClearData(false), which also reruns
		/// RecordLoad. The profile is reloaded on every call.
		/// </summary>
		public void load_DB(bool bLoadTarget, bool bClear)
		{
			if (bClear)
			{
				this.ClearData(false);
			}
			this._UserProfile = new stUserProfile();
			this._UserProfile = MainForm._DBObj.getUserProfile(Settings.Default.UserNo.ToString());
			if (bLoadTarget)
			{
				// The stored target is divided by 1000 and converted with Convert.ToInt16 before
				// unit conversion, so 120000 becomes 120.
				this.utb_Target.setValue(this.getBG_Value(Convert.ToInt16(this._UserProfile.B_BGTarget / 1000)));
			}
			this.l_mgdl1.Text = Public_Function.getMPUnit(MPParaTypeEnum.Glucose);
			this.l_mgdl2.Text = Public_Function.getMPUnit(MPParaTypeEnum.Glucose);
		}

		/// <summary>
		/// Copies the profile parameters on every call. The calculation inputs are refreshed only
		/// when all five boxes have text; otherwise the earlier values stay. Each call reads the
		/// clock again.
		/// </summary>
		private void TOInit(bool bClear)
		{
			this.load_DB(false, bClear);
			this.MaxDose = this._UserProfile.B_MaxDose;
			this.Dia = this._UserProfile.B_DIA;
			this.CF = this._UserProfile.B_ISF;
			this.ICR = this._UserProfile.B_ICR;
			if (this.utb_Dose.getValue() != string.Empty && this.utb_Intake.getValue() != string.Empty && this.utb_Target.getValue() != string.Empty && this.utb__Time.getValue() != string.Empty && this.utb_Current.getValue() != string.Empty)
			{
				// When BG_Unit is not 0, both glucose values are multiplied by 18, so an entry of
				// 6.5 becomes 117 before the calculation.
				if (Settings.Default.BG_Unit != 0)
				{
					this.TargetBG = Convert.ToDouble(this.utb_Target.getValue()) * 18.0;
					this.CurrentBG = Convert.ToDouble(this.utb_Current.getValue()) * 18.0;
				}
				else
				{
					this.TargetBG = Convert.ToDouble(this.utb_Target.getValue());
					this.CurrentBG = Convert.ToDouble(this.utb_Current.getValue());
				}
				this.NOW = DateTime.Now.Hour * 60 + DateTime.Now.Minute;
				this.PickerTime = this._dateTime.Hour * 60 + this._dateTime.Minute;
				this.Dose = Convert.ToDouble(this.utb_Dose.getValue());
				this.CHO = Convert.ToDouble(this.utb_Intake.getValue());
				this.Peak = this.Dia * 60.0 * 75.0 / 180.0;
				// For example, picking 23:30 when the time is 00:45 gives 45 − 1410 = −1365, and
				// adding 1440 makes it 75 minutes.
				this.minsAgo = this.NOW - this.PickerTime;
				if (this.minsAgo < 0)
				{
					this.minsAgo += 1440;
				}
				this.Defult_Dia = 3;
			}
		}

		/// <summary>
		/// Chooses the IOB formula by comparing minsAgo with Peak. The result is shown only when it
		/// lies from 0 up to MaxDose; above that or below zero a warning appears instead. When
		/// minsAgo equals Peak exactly, neither branch runs and the result label keeps its text.
		/// </summary>
		private void checkBeforeAfter()
		{
			this.TOInit(false);
			// Past the peak, the declining formula in IOBAfter is used.
			if ((double)this.minsAgo > this.Peak)
			{
				this.IOBAfter();
				if (this._BolusInsulin > this.MaxDose)
				{
					this.Warning(MainForm.rm.GetString("ST_AboveMax"));
				}
				else if (this._BolusInsulin < 0.0)
				{
					this.Warning(MainForm.rm.GetString("ST_LessMax"));
				}
				else
				{
					this.LabelType(this.l_NeedDose, this._BolusInsulin.ToString(), Public_Function.getReFont(SoftwareDefined.font_B_32), SoftwareDefined.color_black);
				}
			}
			else if ((double)this.minsAgo < this.Peak)
			{
				// Before the peak, the formula in IOBBefore is used.
				this.IOBBefore();
				if (this._BolusInsulin > this.MaxDose)
				{
					this.Warning(MainForm.rm.GetString("ST_AboveMax"));
				}
				else if (this._BolusInsulin < 0.0)
				{
					this.Warning(MainForm.rm.GetString("ST_LessMax"));
				}
				else
				{
					this.LabelType(this.l_NeedDose, this._BolusInsulin.ToString(), Public_Function.getReFont(SoftwareDefined.font_B_32), SoftwareDefined.color_black);
				}
			}
		}

		/// <summary>
		/// Marks each empty input box, other than the time box, with the blank error message.
		/// </summary>
		private void BlankCheck()
		{
			foreach (Control control in this.p_Up.Controls)
			{
				if (control is UC_MultipleTexbox)
				{
					UC_MultipleTexbox uC_MultipleTexbox = control as UC_MultipleTexbox;
					if (uC_MultipleTexbox.getValue() == string.Empty)
					{
						string name = uC_MultipleTexbox.Name;
						switch (name)
						{
						case "utb_Current":
							uC_MultipleTexbox.SetError(true, MainForm.rm.GetString("ST_Blank"));
							break;
						case "utb_Target":
							uC_MultipleTexbox.SetError(true, MainForm.rm.GetString("ST_Blank"));
							break;
						case "utb_Intake":
							uC_MultipleTexbox.SetError(true, MainForm.rm.GetString("ST_Blank"));
							break;
						case "utb_Dose":
							uC_MultipleTexbox.SetError(true, MainForm.rm.GetString("ST_Blank"));
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns false after warning and marking the first failing box. Only the target and the
		/// time are checked: the target must be 5–7.7 when BG_Unit is 1 and 90–140 otherwise. Empty
		/// boxes and all other boxes pass.
		/// </summary>
		private bool TypeValueCheck()
		{
			foreach (Control control in this.p_Up.Controls)
			{
				if (control is UC_MultipleTexbox)
				{
					UC_MultipleTexbox uC_MultipleTexbox = control as UC_MultipleTexbox;
					if (uC_MultipleTexbox.getValue() != string.Empty)
					{
						string name = uC_MultipleTexbox.Name;
						if (name != null)
						{
							if (!(name == "utb_Target"))
							{
								// The time is checked only when a non-zero dose was entered. Its
								// result ends the loop directly, so later boxes are not visited;
								// since utb_Target was added to p_Up first, it is checked before
								// the time.
								if (name == "utb__Time")
								{
									if (string.IsNullOrEmpty(this.utb_Dose.getValue()))
									{
										continue;
									}
									if (!(this.utb_Dose.getValue() != "0"))
									{
										continue;
									}
									return this.TimeCheck(true);
								}
							}
							else
							{
								// The two ranges match under the factor of 18 used in TOInit: 5 ×
								// 18 = 90 and 7.7 × 18 = 138.6.
								if (Settings.Default.BG_Unit == 1)
								{
									if (Convert.ToSingle(uC_MultipleTexbox.getValue()) >= 5f && Convert.ToSingle(uC_MultipleTexbox.getValue()) <= 7.7)
									{
										continue;
									}
									this.Warning(MainForm.rm.GetString("ST_OutOfRangeFore") + " " + MainForm.rm.GetString("ST_LeftParentheses") + "5-7.7" + MainForm.rm.GetString("ST_LeftParentheses") + Public_Function.getMPUnit(MPParaTypeEnum.Glucose) + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_Period") + " " + MainForm.rm.GetString("ST_OutOfRangeBack") + MainForm.rm.GetString("ST_Period"));
									uC_MultipleTexbox.SetError(true, MainForm.rm.GetString("ST_OutOfRangeFore") + " " + MainForm.rm.GetString("ST_LeftParentheses") + "5-7.7" + MainForm.rm.GetString("ST_LeftParentheses") + Public_Function.getMPUnit(MPParaTypeEnum.Glucose) + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_Period") + " " + MainForm.rm.GetString("ST_OutOfRangeBack") + MainForm.rm.GetString("ST_Period"));
									return false;
								}
								else if (Convert.ToSingle(uC_MultipleTexbox.getValue()) >= 90f && Convert.ToSingle(uC_MultipleTexbox.getValue()) <= 140f)
								{
									continue;
								}
								this.Warning(MainForm.rm.GetString("ST_OutOfRangeFore") + " " + MainForm.rm.GetString("ST_LeftParentheses") + "90-140" + MainForm.rm.GetString("ST_LeftParentheses") + Public_Function.getMPUnit(MPParaTypeEnum.Glucose) + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_Period") + " " + MainForm.rm.GetString("ST_OutOfRangeBack") + MainForm.rm.GetString("ST_Period"));
								uC_MultipleTexbox.SetError(true, MainForm.rm.GetString("ST_OutOfRangeFore") + " " + MainForm.rm.GetString("ST_LeftParentheses") + "90-140" + MainForm.rm.GetString("ST_LeftParentheses") + Public_Function.getMPUnit(MPParaTypeEnum.Glucose) + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_Period") + " " + MainForm.rm.GetString("ST_OutOfRangeBack") + MainForm.rm.GetString("ST_Period"));
								return false;
							}
							continue;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Accepts the entered dose time if it falls up to six hours before now, counting across
		/// midnight. Otherwise the time box gets an error, and a warning is shown too when
		/// bShowMessageBox is set.
		/// </summary>
		private bool TimeCheck(bool bShowMessageBox)
		{
			decimal d = (decimal)DateTime.Now.Hour;
			decimal d2 = (decimal)DateTime.Now.Minute;
			decimal d3 = (decimal)DateTime.Now.Second;
			decimal d4 = (decimal)((Convert.ToInt32(d) * 60 + Convert.ToInt32(d2)) * 60 + Convert.ToInt32(d3));
			string value = this.utb__Time.getValue();
			// Expects "h:mm" text, optionally with " AM" or " PM"; the suffix is removed before
			// splitting, and the last two characters are read from the unmodified string.
			string[] array = value.ToUpper().Replace(" AM", "").Replace(" PM", "").Split(new char[]
			{
				':'
			});
			decimal num = (decimal)Convert.ToInt32(array[0]);
			decimal num2 = (decimal)Convert.ToInt32(array[1]);
			string str;
			// Converts to seconds of the day. With PM, 12 keeps its value and other hours add 12;
			// with AM, 12 becomes 0; any other ending is read as 24-hour time. For example, "1:30
			// PM" gives 13*60+30 = 810 minutes, which is 48600 seconds.
			decimal num3 = ((str = value.Substring(value.Length - 2, 2)) == null) ? (num * 60 + num2) * 60 : ((str == "PM") ? (((num == 12) ? (num * 60 + num2) : ((num + 12) * 60 + num2)) * 60) : ((!(str == "AM")) ? ((num * 60 + num2) * 60) : (((num == 12) ? (decimal.Zero + num2) : (num * 60 + num2)) * 60)));
			decimal num4 = d4 - num3;
			// A positive gap under 21600 seconds is accepted, and so is a gap below −64800, which
			// is a time late on the previous day. For example, at 01:00 (3600) a dose at 23:00
			// (82800) gives −79200.
			if ((num4 > 0m && num4 < 21600m) || num4 < -64800m)
			{
				return true;
			}
			if (bShowMessageBox)
			{
				this.Warning(MainForm.rm.GetString("ST_InsulinTImeCheck"));
			}
			this.utb__Time.SetError(true, MainForm.rm.GetString("ST_InsulinTImeCheck"));
			return false;
		}

		/// <summary>
		/// Clears earlier errors, loads the parameters, range-checks, and rejects blanks. It then
		/// rejects a current glucose below 70 (BG_Unit 0) or below 3.88 (BG_Unit 1), and only then
		/// calculates.
		/// </summary>
		private void pb_Calculate_Click(object sender, EventArgs e)
		{
			this.setDispose();
			this.TOInit(false);
			if (!this.TypeValueCheck())
			{
				return;
			}
			if (this.utb_Dose.getValue() == string.Empty || this.utb_Intake.getValue() == string.Empty || this.utb_Target.getValue() == string.Empty || this.utb__Time.getValue() == string.Empty || this.utb_Current.getValue() == string.Empty)
			{
				this.Warning(MainForm.rm.GetString("ST_OutOfRangeFore") + MainForm.rm.GetString("ST_Period") + " " + MainForm.rm.GetString("ST_OutOfRangeBack") + MainForm.rm.GetString("ST_Period"));
				this.BlankCheck();
				return;
			}
			if (Settings.Default.BG_Unit == 0 && Convert.ToSingle(this.utb_Current.getValue()) < 70f)
			{
				this.Warning(MainForm.rm.GetString("ST_LessMax"));
				return;
			}
			if (Settings.Default.BG_Unit == 1 && Convert.ToSingle(this.utb_Current.getValue()) < 3.88)
			{
				this.Warning(MainForm.rm.GetString("ST_LessMax"));
				return;
			}
			this.checkBeforeAfter();
		}

		/// <summary>
		/// Resets the inputs to defaults with the dose "0" and the time now. It reloads the profile
		/// only with bloadDB, then always reruns RecordLoad so that recent records fill the form
		/// again.
		/// </summary>
		private void ClearData(bool bloadDB)
		{
			this.utb_Dose.setValue("0");
			this.utb_Intake.setValue(string.Empty);
			this._dateTime = DateTime.Now;
			this.utb__Time.setValue(Public_Function.getTimeTrans(this._dateTime));
			this.utb_Current.setValue(string.Empty);
			this.l_NeedDose.Text = string.Empty;
			if (bloadDB)
			{
				this.load_DB(true, true);
			}
			this.RecordLoad();
		}

		/// <summary>
		/// Shows the text in a modal message box and disposes it once closed.
		/// </summary>
		private void Warning(string s)
		{
			G_Ask_MessageBox g_Ask_MessageBox = new G_Ask_MessageBox(s, true);
			g_Ask_MessageBox.ShowDialog();
			g_Ask_MessageBox.Dispose();
		}

		/// <summary>
		/// Resets the form, reloading the profile, before handing control back through ToBolus.
		/// </summary>
		private void pb_Back_Click(object sender, EventArgs e)
		{
			this.ClearData(true);
			this.ToBolus();
		}

		/// <summary>
		/// For example, with Dia 4 and minsAgo 60: num2 = 3/4 × 60 = 45, num3 = 10, and IOB = Dose
		/// × (−0.1852 + 0.01852 + 1) = Dose × 0.83332. With CHO 60, ICR 10, current 180, target
		/// 120, CF 30 and Dose 2, the result is 6 + 2 − 1.66664, which rounds to 6.3.
		/// </summary>
		private void IOBBefore()
		{
			this.TOInit(false);
			double num2 = (double)this.Defult_Dia / this.Dia * (double)this.minsAgo;
			double num3;
			num3 = num2 / 5.0 + 1.0;
			this.IOB = this.Dose * (-0.001852 * num3 * num3 + 0.001852 * num3 + 1.0);
			this._BolusInsulin = Math.Round(this.CHO / this.ICR + (this.CurrentBG - this.TargetBG) / this.CF - this.IOB, 1);
		}

		private void IOBAfter()
		{
			this.TOInit(false);
			double num2 = (double)this.Defult_Dia / this.Dia * (double)this.minsAgo;
			double num3;
			// Peak × 3 / Dia simplifies to 75, so num3 = (min(num2, 180) − 75) / 5. For example,
			// with Dia 4 and minsAgo 200: num2 = 150, num3 = 15, and IOB = Dose × (0.297675 −
			// 0.813495 + 0.55556) = Dose × 0.03974.
			num3 = (Math.Min(num2, 180.0) - this.Peak * this.Defult_Dia / this.Dia) / 5.0;
			this.IOB = this.Dose * (0.001323 * num3 * num3 + -0.054233 * num3 + 0.55556);
			this._BolusInsulin = Math.Round(this.CHO / this.ICR + (this.CurrentBG - this.TargetBG) / this.CF - this.IOB, 1);
		}

		/// <summary>
		/// Stores the designer-time location, size and font of the control, both panels, the back
		/// button, the title and every panel child in each one's Tag as UI_info. Picture boxes are
		/// set to stretch so they scale with their new sizes.
		/// </summary>
		private void saveUISize()
		{
			this.Tag = new UI_info(this);
			this.p_Up.Tag = new UI_info(this.p_Up);
			this.p_Down.Tag = new UI_info(this.p_Down);
			this.pb_Back.Tag = new UI_info(this.pb_Back);
			this.l_Title.Tag = new UI_info(this.l_Title);
			foreach (Control control in this.p_Up.Controls)
			{
				if (control is PictureBox)
				{
					(control as PictureBox).SizeMode = PictureBoxSizeMode.StretchImage;
					(control as PictureBox).BackgroundImageLayout = ImageLayout.Stretch;
				}
				UI_info tag = new UI_info(control);
				control.Tag = tag;
			}
			foreach (Control control2 in this.p_Down.Controls)
			{
				if (control2 is PictureBox)
				{
					(control2 as PictureBox).SizeMode = PictureBoxSizeMode.StretchImage;
					(control2 as PictureBox).BackgroundImageLayout = ImageLayout.Stretch;
				}
				UI_info tag2 = new UI_info(control2);
				control2.Tag = tag2;
			}
		}

		/// <summary>
		/// Requires the UI_info tags from saveUISize, which the constructor stores. Each control is
		/// rescaled from its saved geometry, then setLocation moves the text-dependent controls. In
		/// Dutch l_Units1 gets a smaller font.
		/// </summary>
		internal void reloadSize()
		{
			this.setLabel();
			this.p_Up.BackgroundImageLayout = ImageLayout.Stretch;
			this.p_Down.BackgroundImageLayout = ImageLayout.Stretch;
			this.pb_Back.BackgroundImageLayout = ImageLayout.Stretch;
			this.pb_Back.SizeMode = PictureBoxSizeMode.StretchImage;
			base.Size = Public_Function.getReSize(((UI_info)base.Tag).getSize());
			this.p_Up.Size = Public_Function.getReSize(((UI_info)this.p_Up.Tag).getSize());
			this.p_Down.Size = Public_Function.getReSize(((UI_info)this.p_Down.Tag).getSize());
			this.pb_Back.Size = Public_Function.getReSize(((UI_info)this.pb_Back.Tag).getSize());
			this.l_Title.Size = Public_Function.getReSize(((UI_info)this.l_Title.Tag).getSize());
			this.l_Title.Font = Public_Function.getReFont(((UI_info)this.l_Title.Tag).getFont());
			foreach (Control control in this.p_Up.Controls)
			{
				UI_info uI_info = (UI_info)control.Tag;
				if (control is UC_MultipleTexbox)
				{
					(control as UC_MultipleTexbox).reloadSize();
				}
				control.Location = Public_Function.getReLocation(uI_info.getLocalPoint());
				control.Size = Public_Function.getReSize(uI_info.getSize());
				control.Font = Public_Function.getReFont(uI_info.getFont());
			}
			foreach (Control control2 in this.p_Down.Controls)
			{
				UI_info uI_info2 = (UI_info)control2.Tag;
				if (control2 is UC_MultipleTexbox)
				{
					(control2 as UC_MultipleTexbox).reloadSize();
				}
				control2.Location = Public_Function.getReLocation(uI_info2.getLocalPoint());
				control2.Size = Public_Function.getReSize(uI_info2.getSize());
				control2.Font = Public_Function.getReFont(uI_info2.getFont());
			}
			base.Location = Public_Function.getReLocation(((UI_info)base.Tag).getLocalPoint());
			this.p_Up.Location = Public_Function.getReLocation(((UI_info)this.p_Up.Tag).getLocalPoint());
			this.p_Down.Location = Public_Function.getReLocation(((UI_info)this.p_Down.Tag).getLocalPoint());
			this.pb_Back.Location = Public_Function.getReLocation(((UI_info)this.pb_Back.Tag).getLocalPoint());
			this.l_Title.Location = Public_Function.getReLocation(((UI_info)this.l_Title.Tag).getLocalPoint());
			this.setLocation();
			if (MainForm.APPLang == "nl")
			{
				this.l_Units1.Font = Public_Function.getReFont(SoftwareDefined.font_L_14_5);
				return;
			}
			this.l_Units1.Font = Public_Function.getReFont(SoftwareDefined.font_L_18);
		}

		/// <summary>
		/// Converts a raw glucose value to the unit returned by ParameterUnit2UnitEnum(0) and
		/// returns it as text; if the conversion leaves result unchanged, the text is "0".
		/// </summary>
		private string getBG_Value(int BG_Value)
		{
			float result = 0f;
			NewMSChart.General.UnitConversion.MP_MeterValueToOthers(MPParaTypeEnum.Glucose, Public_Function.ParameterUnit2UnitEnum(0), (float)Convert.ToInt32(BG_Value), out result);
			return result.ToString();
		}

		/// <summary>
		/// Disposes the designer component container when it exists, then the base control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the designer layout: the title, the input panel p_Up with its boxes, labels and
		/// icons, the result panel p_Down with the Calculate button, and the back button, together
		/// with their click and paint handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.l_Title = new Label();
			this.p_Up = new Panel();
			this.utb_Dose = new UC_MultipleTexbox();
			this.utb_Intake = new UC_MultipleTexbox();
			this.utb_Target = new UC_MultipleTexbox();
			this.utb_Current = new UC_MultipleTexbox();
			this.utb__Time = new UC_MultipleTexbox();
			this.l_Gram = new Label();
			this.l_Units1 = new Label();
			this.l_Dose = new Label();
			this.l_Time = new Label();
			this.l_Pre = new Label();
			this.l_Intake = new Label();
			this.l_mgdl2 = new Label();
			this.l_mgdl1 = new Label();
			this.l_Target = new Label();
			this.l_Current = new Label();
			this.pb_Dose = new PictureBox();
			this.pb_Food = new PictureBox();
			this.pb_Target = new PictureBox();
			this.pb_BG = new PictureBox();
			this.p_Down = new Panel();
			this.l_Units2 = new Label();
			this.l_NeedDose = new Label();
			this.l_Recommend = new Label();
			this.pb_Calculate = new PictureBox();
			this.pb_Back = new PictureBox();
			this.label1 = new Label();
			this.p_Up.SuspendLayout();
			((ISupportInitialize)this.pb_Dose).BeginInit();
			((ISupportInitialize)this.pb_Food).BeginInit();
			((ISupportInitialize)this.pb_Target).BeginInit();
			((ISupportInitialize)this.pb_BG).BeginInit();
			this.p_Down.SuspendLayout();
			((ISupportInitialize)this.pb_Calculate).BeginInit();
			((ISupportInitialize)this.pb_Back).BeginInit();
			base.SuspendLayout();
			this.l_Title.AutoSize = true;
			this.l_Title.Location = new Point(622, 25);
			this.l_Title.Margin = new Padding(2, 0, 2, 0);
			this.l_Title.Name = "l_Title";
			this.l_Title.Size = new Size(33, 12);
			this.l_Title.TabIndex = 0;
			this.l_Title.Text = "label1";
			this.p_Up.BackgroundImageLayout = ImageLayout.None;
			this.p_Up.Controls.Add(this.utb_Dose);
			this.p_Up.Controls.Add(this.utb_Intake);
			this.p_Up.Controls.Add(this.utb_Target);
			this.p_Up.Controls.Add(this.utb_Current);
			this.p_Up.Controls.Add(this.utb__Time);
			this.p_Up.Controls.Add(this.l_Gram);
			this.p_Up.Controls.Add(this.l_Units1);
			this.p_Up.Controls.Add(this.l_Dose);
			this.p_Up.Controls.Add(this.l_Time);
			this.p_Up.Controls.Add(this.l_Pre);
			this.p_Up.Controls.Add(this.l_Intake);
			this.p_Up.Controls.Add(this.l_mgdl2);
			this.p_Up.Controls.Add(this.l_mgdl1);
			this.p_Up.Controls.Add(this.l_Target);
			this.p_Up.Controls.Add(this.l_Current);
			this.p_Up.Controls.Add(this.pb_Dose);
			this.p_Up.Controls.Add(this.pb_Food);
			this.p_Up.Controls.Add(this.pb_Target);
			this.p_Up.Controls.Add(this.pb_BG);
			this.p_Up.Location = new Point(224, 116);
			this.p_Up.Margin = new Padding(2);
			this.p_Up.Name = "p_Up";
			this.p_Up.Size = new Size(1401, 169);
			this.p_Up.TabIndex = 1;
			this.utb_Dose.Location = new Point(1199, 101);
			this.utb_Dose.Margin = new Padding(0);
			this.utb_Dose.Name = "utb_Dose";
			this.utb_Dose.Size = new Size(92, 52);
			this.utb_Dose.TabIndex = 29;
			this.utb_Intake.Location = new Point(1111, 20);
			this.utb_Intake.Margin = new Padding(0);
			this.utb_Intake.Name = "utb_Intake";
			this.utb_Intake.Size = new Size(151, 52);
			this.utb_Intake.TabIndex = 28;
			this.utb_Target.Location = new Point(444, 101);
			this.utb_Target.Margin = new Padding(0);
			this.utb_Target.Name = "utb_Target";
			this.utb_Target.Size = new Size(155, 52);
			this.utb_Target.TabIndex = 27;
			this.utb_Current.Location = new Point(444, 20);
			this.utb_Current.Margin = new Padding(0);
			this.utb_Current.Name = "utb_Current";
			this.utb_Current.Size = new Size(155, 52);
			this.utb_Current.TabIndex = 26;
			this.utb__Time.Location = new Point(1032, 101);
			this.utb__Time.Margin = new Padding(0);
			this.utb__Time.Name = "utb__Time";
			this.utb__Time.Size = new Size(90, 22);
			this.utb__Time.TabIndex = 23;
			this.l_Gram.AutoSize = true;
			this.l_Gram.Location = new Point(1280, 24);
			this.l_Gram.Margin = new Padding(2, 0, 2, 0);
			this.l_Gram.Name = "l_Gram";
			this.l_Gram.Size = new Size(39, 12);
			this.l_Gram.TabIndex = 14;
			this.l_Gram.Text = "label15";
			this.l_Units1.AutoSize = true;
			this.l_Units1.Location = new Point(1298, 109);
			this.l_Units1.Margin = new Padding(2, 0, 2, 0);
			this.l_Units1.Name = "l_Units1";
			this.l_Units1.Size = new Size(39, 12);
			this.l_Units1.TabIndex = 13;
			this.l_Units1.Text = "label14";
			this.l_Dose.AutoSize = true;
			this.l_Dose.Location = new Point(1131, 109);
			this.l_Dose.Margin = new Padding(2, 0, 2, 0);
			this.l_Dose.Name = "l_Dose";
			this.l_Dose.Size = new Size(39, 12);
			this.l_Dose.TabIndex = 12;
			this.l_Dose.Text = "label13";
			this.l_Time.AutoSize = true;
			this.l_Time.Location = new Point(955, 109);
			this.l_Time.Margin = new Padding(2, 0, 2, 0);
			this.l_Time.Name = "l_Time";
			this.l_Time.Size = new Size(39, 12);
			this.l_Time.TabIndex = 11;
			this.l_Time.Text = "label12";
			this.l_Pre.AutoSize = true;
			this.l_Pre.Location = new Point(782, 109);
			this.l_Pre.Margin = new Padding(2, 0, 2, 0);
			this.l_Pre.Name = "l_Pre";
			this.l_Pre.Size = new Size(39, 12);
			this.l_Pre.TabIndex = 10;
			this.l_Pre.Text = "label11";
			this.l_Intake.AutoSize = true;
			this.l_Intake.Location = new Point(782, 24);
			this.l_Intake.Margin = new Padding(2, 0, 2, 0);
			this.l_Intake.Name = "l_Intake";
			this.l_Intake.Size = new Size(39, 12);
			this.l_Intake.TabIndex = 9;
			this.l_Intake.Text = "label10";
			this.l_mgdl2.AutoSize = true;
			this.l_mgdl2.Location = new Point(612, 110);
			this.l_mgdl2.Margin = new Padding(2, 0, 2, 0);
			this.l_mgdl2.Name = "l_mgdl2";
			this.l_mgdl2.Size = new Size(33, 12);
			this.l_mgdl2.TabIndex = 7;
			this.l_mgdl2.Text = "label8";
			this.l_mgdl1.AutoSize = true;
			this.l_mgdl1.Location = new Point(612, 27);
			this.l_mgdl1.Margin = new Padding(2, 0, 2, 0);
			this.l_mgdl1.Name = "l_mgdl1";
			this.l_mgdl1.Size = new Size(33, 12);
			this.l_mgdl1.TabIndex = 6;
			this.l_mgdl1.Text = "label7";
			this.l_Target.AutoSize = true;
			this.l_Target.Location = new Point(97, 110);
			this.l_Target.Margin = new Padding(2, 0, 2, 0);
			this.l_Target.Name = "l_Target";
			this.l_Target.Size = new Size(33, 12);
			this.l_Target.TabIndex = 5;
			this.l_Target.Text = "label6";
			this.l_Current.AutoSize = true;
			this.l_Current.Location = new Point(97, 27);
			this.l_Current.Margin = new Padding(2, 0, 2, 0);
			this.l_Current.Name = "l_Current";
			this.l_Current.Size = new Size(33, 12);
			this.l_Current.TabIndex = 4;
			this.l_Current.Text = "label5";
			this.pb_Dose.BackgroundImage = Resources.ST_Dose;
			this.pb_Dose.BackgroundImageLayout = ImageLayout.None;
			this.pb_Dose.Location = new Point(733, 109);
			this.pb_Dose.Margin = new Padding(2);
			this.pb_Dose.Name = "pb_Dose";
			this.pb_Dose.Size = new Size(38, 38);
			this.pb_Dose.TabIndex = 3;
			this.pb_Dose.TabStop = false;
			this.pb_Food.BackgroundImage = Resources.ST_Food;
			this.pb_Food.BackgroundImageLayout = ImageLayout.None;
			this.pb_Food.Location = new Point(733, 24);
			this.pb_Food.Margin = new Padding(2);
			this.pb_Food.Name = "pb_Food";
			this.pb_Food.Size = new Size(28, 35);
			this.pb_Food.TabIndex = 2;
			this.pb_Food.TabStop = false;
			this.pb_Target.BackgroundImage = Resources.ST_Target;
			this.pb_Target.BackgroundImageLayout = ImageLayout.None;
			this.pb_Target.Location = new Point(27, 100);
			this.pb_Target.Margin = new Padding(2);
			this.pb_Target.Name = "pb_Target";
			this.pb_Target.Size = new Size(50, 50);
			this.pb_Target.TabIndex = 1;
			this.pb_Target.TabStop = false;
			this.pb_BG.BackgroundImage = Resources.ST_BG;
			this.pb_BG.BackgroundImageLayout = ImageLayout.None;
			this.pb_BG.Location = new Point(38, 19);
			this.pb_BG.Margin = new Padding(2);
			this.pb_BG.Name = "pb_BG";
			this.pb_BG.Size = new Size(34, 58);
			this.pb_BG.TabIndex = 0;
			this.pb_BG.TabStop = false;
			this.p_Down.BackgroundImageLayout = ImageLayout.None;
			this.p_Down.Controls.Add(this.l_Units2);
			this.p_Down.Controls.Add(this.l_NeedDose);
			this.p_Down.Controls.Add(this.l_Recommend);
			this.p_Down.Controls.Add(this.pb_Calculate);
			this.p_Down.Location = new Point(224, 348);
			this.p_Down.Margin = new Padding(2);
			this.p_Down.Name = "p_Down";
			this.p_Down.Size = new Size(1401, 169);
			this.p_Down.TabIndex = 2;
			this.l_Units2.AutoSize = true;
			this.l_Units2.Location = new Point(1065, 63);
			this.l_Units2.Margin = new Padding(2, 0, 2, 0);
			this.l_Units2.Name = "l_Units2";
			this.l_Units2.Size = new Size(33, 12);
			this.l_Units2.TabIndex = 3;
			this.l_Units2.Text = "label4";
			this.l_NeedDose.AutoSize = true;
			this.l_NeedDose.Location = new Point(963, 46);
			this.l_NeedDose.Margin = new Padding(2, 0, 2, 0);
			this.l_NeedDose.Name = "l_NeedDose";
			this.l_NeedDose.Size = new Size(33, 12);
			this.l_NeedDose.TabIndex = 2;
			this.l_NeedDose.Text = "label3";
			this.l_Recommend.AutoSize = true;
			this.l_Recommend.Location = new Point(739, 63);
			this.l_Recommend.Margin = new Padding(2, 0, 2, 0);
			this.l_Recommend.Name = "l_Recommend";
			this.l_Recommend.Size = new Size(33, 12);
			this.l_Recommend.TabIndex = 1;
			this.l_Recommend.Text = "label1";
			this.pb_Calculate.BackgroundImage = Resources.l_Select;
			this.pb_Calculate.BackgroundImageLayout = ImageLayout.None;
			this.pb_Calculate.Location = new Point(414, 42);
			this.pb_Calculate.Margin = new Padding(2);
			this.pb_Calculate.Name = "pb_Calculate";
			this.pb_Calculate.Size = new Size(234, 84);
			this.pb_Calculate.TabIndex = 0;
			this.pb_Calculate.TabStop = false;
			this.pb_Calculate.Click += new EventHandler(this.pb_Calculate_Click);
			this.pb_Calculate.Paint += new PaintEventHandler(this.pb_Calculate_Paint);
			this.pb_Back.BackgroundImageLayout = ImageLayout.None;
			this.pb_Back.Location = new Point(10, 15);
			this.pb_Back.Margin = new Padding(2);
			this.pb_Back.Name = "pb_Back";
			this.pb_Back.Size = new Size(80, 66);
			this.pb_Back.TabIndex = 5;
			this.pb_Back.TabStop = false;
			this.pb_Back.Click += new EventHandler(this.pb_Back_Click);
			this.label1.AutoSize = true;
			this.label1.Location = new Point(86, 366);
			this.label1.Name = "label1";
			this.label1.Size = new Size(0, 12);
			this.label1.TabIndex = 6;
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.Transparent;
			base.Controls.Add(this.label1);
			base.Controls.Add(this.pb_Back);
			base.Controls.Add(this.p_Down);
			base.Controls.Add(this.p_Up);
			base.Controls.Add(this.l_Title);
			base.Margin = new Padding(2);
			base.Name = "ST_Log_Bolus";
			base.Size = new Size(1741, 649);
			this.p_Up.ResumeLayout(false);
			this.p_Up.PerformLayout();
			((ISupportInitialize)this.pb_Dose).EndInit();
			((ISupportInitialize)this.pb_Food).EndInit();
			((ISupportInitialize)this.pb_Target).EndInit();
			((ISupportInitialize)this.pb_BG).EndInit();
			this.p_Down.ResumeLayout(false);
			this.p_Down.PerformLayout();
			((ISupportInitialize)this.pb_Calculate).EndInit();
			((ISupportInitialize)this.pb_Back).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
