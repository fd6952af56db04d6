/*
 * Builds a page where a new log entry is entered in five categories: food, exercise, medication,
 * injection and HbA1c. The constructor lays out a row of five tab controls above a row of five
 * item panels, then stores each child's starting geometry in its Tag. reloadSize later rescales
 * every child from those stored values. Pressing OK runs checks on the five item panels. It then
 * either calls set on all of them, shows a success dialog and raises change2DataDisplay, or clears
 * the other panels and shows a failure dialog.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using NewPCLink.General;

namespace NewPCLink.LogBook
{
    public class L_NewLog_P : UserControl
    {
        /// <summary>
        /// Header row of category tabs, one per TabEnum value, placed side by side in InitControls.
        /// </summary>
        private L_NewLog_P_Tab _Food;
        private L_NewLog_P_Tab _Exercise;
        private L_NewLog_P_Tab _Medication;
        private L_NewLog_P_Tab _Injection;
        private L_NewLog_P_Tab _HbA1c;

        /// <summary>
        /// One input panel per category; pb_OK_Click reads their check results and load refreshes
        /// them.
        /// </summary>
        private L_NewLog_P_Item _FoodItem;
        private L_NewLog_P_Item _ExerciseItem;
        private L_NewLog_P_Item _MedicationItem;
        private L_NewLog_P_Item _InjectionItem;
        private L_NewLog_P_Item _HbA1cItem;

        private PictureBox pb_Back;
        private Label l_NewLog;
        private PictureBox pb_OK;

        private IContainer components = null;

        /// <summary>
        /// Raised by the back button and after a successful OK without a null check, so a handler
        /// must be attached before either button is clicked.
        /// </summary>
        internal event changePage_Event change2DataDisplay;
        internal delegate void changePage_Event();

        /// <summary>
        /// The order matters: InitializeComponent creates pb_Back, pb_OK and l_NewLog, which
        /// InitControls configures. The tabs and items must be in Controls before saveUISize, or
        /// they would get no UI_info Tag and the cast in reloadSize would fail for them.
        /// </summary>
        public L_NewLog_P()
        {
            InitializeComponent();
            InitControls();
            Controls.Add(_Food);
            Controls.Add(_Exercise);
            Controls.Add(_Medication);
            Controls.Add(_Injection);
            Controls.Add(_HbA1c);
            Controls.Add(_FoodItem);
            Controls.Add(_ExerciseItem);
            Controls.Add(_MedicationItem);
            Controls.Add(_InjectionItem);
            Controls.Add(_HbA1cItem);

            saveUISize();
        }

        /// <summary>
        /// Calls reload on each of the five item panels and touches nothing else.
        /// </summary>
        internal void load()
        {
            _FoodItem.reload();
            _ExerciseItem.reload();
            _MedicationItem.reload();
            _InjectionItem.reload();
            _HbA1cItem.reload();
        }
        /// <summary>
        /// Every tab after the first is offset by _Food's width plus 20, so the spacing assumes
        /// equal tab widths. For example, a width of 100 gives x = 670, 790, 910, 1030, 1150.
        /// </summary>
        private void InitControls()
        {
            pb_Back.Image = Properties.Resources.L_Previous;
            pb_OK.Image = Properties.Resources.H_ok_click;
            LabelType(l_NewLog, MainForm.rm.GetString("L_NewLog"), SoftwareDefined.font_B_36, 30, 20);

            _Food = new L_NewLog_P_Tab(L_NewLog_P_Tab.TabEnum.Food);
            _Exercise = new L_NewLog_P_Tab(L_NewLog_P_Tab.TabEnum.Exercise);
            _Medication = new L_NewLog_P_Tab(L_NewLog_P_Tab.TabEnum.Medication);
            _Injection = new L_NewLog_P_Tab(L_NewLog_P_Tab.TabEnum.Injection);
            _HbA1c = new L_NewLog_P_Tab(L_NewLog_P_Tab.TabEnum.HbA1c);
            _Food.Location = new Point(670, 90);
            _Exercise.Location = new Point(_Food.Location.X + _Food.Size.Width + 20, _Food.Location.Y);
            _Medication.Location = new Point(_Exercise.Location.X + _Food.Size.Width + 20, _Food.Location.Y);
            _Injection.Location = new Point(_Medication.Location.X + _Food.Size.Width + 20, _Food.Location.Y);
            _HbA1c.Location = new Point(_Injection.Location.X + _Food.Size.Width + 20, _Food.Location.Y);
            _Food.BringToFront();
            _Exercise.BringToFront();
            _Medication.BringToFront();
            _Injection.BringToFront();
            _HbA1c.BringToFront();

            _FoodItem = new L_NewLog_P_Item();
            _FoodItem.load(L_NewLog_P_Item.ItemEnum.FoodItem);
            // The item row starts one and a half tab heights below the tab row's top, using
            // integer math. A tab height of 60 at y 90 gives 90 + 60*3/2 = 180.
            _FoodItem.Location = new Point(30, _Food.Location.Y + (_Food.Size.Height * 3 / 2));
            _ExerciseItem = new L_NewLog_P_Item();
            _ExerciseItem.load(L_NewLog_P_Item.ItemEnum.ExerciseItem);
            // Item panels are spaced a fixed 370 apart from x 30, giving 30, 400, 770, 1140, 1510
            // whatever their actual width.
            _ExerciseItem.Location = new Point(_FoodItem.Location.X + 370, _FoodItem.Location.Y);
            _MedicationItem = new L_NewLog_P_Item();
            _MedicationItem.load(L_NewLog_P_Item.ItemEnum.MedicationItem);
            _MedicationItem.Location = new Point(_ExerciseItem.Location.X + 370, _FoodItem.Location.Y);
            _InjectionItem = new L_NewLog_P_Item();
            _InjectionItem.load(L_NewLog_P_Item.ItemEnum.InjectionItem);
            _InjectionItem.Location = new Point(_MedicationItem.Location.X + 370, _FoodItem.Location.Y);
            _HbA1cItem = new L_NewLog_P_Item();
            _HbA1cItem.load(L_NewLog_P_Item.ItemEnum.HbA1cItem);
            _HbA1cItem.Location = new Point(_InjectionItem.Location.X + 370, _FoodItem.Location.Y);
            _FoodItem.BringToFront();
            _ExerciseItem.BringToFront();
            _MedicationItem.BringToFront();
            _InjectionItem.BringToFront();
            _HbA1cItem.BringToFront();

            // The button sizes are set to their images' sizes here, replacing the designer values,
            // and these are the sizes saveUISize records.
            pb_OK.Location = new Point(830, 630);
            pb_OK.Size = new Size(pb_OK.Image.Size.Width, pb_OK.Image.Size.Height);
            pb_Back.Size = new Size(pb_Back.Image.Size.Width, pb_Back.Image.Size.Height);
            pb_Back.Location = new Point(33, 33);
        }

        /// <summary>
        /// Returns to the data display without reading or saving any item panel.
        /// </summary>
        private void pb_Back_Click(object sender, EventArgs e)
        {
            change2DataDisplay();
        }

        /// <summary>
        /// Sets the label's text, font and position in one call; AutoSize from the designer then
        /// sizes the label to the text.
        /// </summary>
        private void LabelType(Label l, string s, Font f, int x, int y)
        {
            l.Text = s;
            l.Font = f;
            l.Location = new Point(x, y);
        }

        /// <summary>
        /// Since &amp;&amp; binds tighter than ||, the outer test is true when any one item has
        /// both BlankCheck and mtbcheck true. Either way the same branch chain runs. A branch is
        /// chosen when an item's BlankCheck is false and its HasValue is true, tried in this order:
        /// Food, Exercise, Medication with Injection, Medication or Injection, then HbA1c.
        /// BlankDispose is called on the other items.
        /// </summary>
        private void pb_OK_Click(object sender, EventArgs e)
        {
            if (_FoodItem.BlankCheck() && _FoodItem.mtbcheck() || _ExerciseItem.BlankCheck() && _ExerciseItem.mtbcheck() || _MedicationItem.BlankCheck() && _MedicationItem.mtbcheck() || _InjectionItem.BlankCheck() && _InjectionItem.mtbcheck() || _HbA1cItem.BlankCheck() && _HbA1cItem.mtbcheck())
            {
                if (!_FoodItem.BlankCheck() && _FoodItem.HasValue())
                {
                    _ExerciseItem.BlankDispose();
                    _MedicationItem.BlankDispose();
                    _InjectionItem.BlankDispose();
                    _HbA1cItem.BlankDispose();
                    Warning();

                }
                else if (!_ExerciseItem.BlankCheck() && _ExerciseItem.HasValue())
                {
                    _FoodItem.BlankDispose();
                    _MedicationItem.BlankDispose();
                    _InjectionItem.BlankDispose();
                    _HbA1cItem.BlankDispose();

                    Warning();

                }
                else if (!_MedicationItem.BlankCheck() && _MedicationItem.HasValue() && !_InjectionItem.BlankCheck() && _InjectionItem.HasValue())
                {
                    _FoodItem.BlankDispose();
                    _ExerciseItem.BlankDispose();
                    _HbA1cItem.BlankDispose();
                    Warning();
                }
                else if (!_MedicationItem.BlankCheck() && _MedicationItem.HasValue() || !_InjectionItem.BlankCheck() && _InjectionItem.HasValue())
                {
                    // This tests HasValue alone, so Medication is picked whenever it has a value,
                    // even if it only qualified through Injection's test.
                    if (_MedicationItem.HasValue())
                    {
                        _FoodItem.BlankDispose();
                        _ExerciseItem.BlankDispose();
                        _InjectionItem.BlankDispose();
                        _HbA1cItem.BlankDispose();
                        Warning();
                    }
                    else
                    {
                        _FoodItem.BlankDispose();
                        _ExerciseItem.BlankDispose();
                        _MedicationItem.BlankDispose();
                        _HbA1cItem.BlankDispose();
                        Warning();
                    }
                }
                else if (!_HbA1cItem.BlankCheck() && _HbA1cItem.HasValue())
                {
                    _FoodItem.BlankDispose();
                    _ExerciseItem.BlankDispose();
                    _MedicationItem.BlankDispose();
                    _InjectionItem.BlankDispose();
                    Warning();
                }
                else
                {
                    // Reached only when no item matched any branch; set runs on all five panels
                    // before any BlankDispose.
                    _FoodItem.set(L_NewLog_P_Item.ItemEnum.FoodItem);
                    _ExerciseItem.set(L_NewLog_P_Item.ItemEnum.ExerciseItem);
                    _MedicationItem.set(L_NewLog_P_Item.ItemEnum.MedicationItem);
                    _InjectionItem.set(L_NewLog_P_Item.ItemEnum.InjectionItem);
                    _HbA1cItem.set(L_NewLog_P_Item.ItemEnum.HbA1cItem);
                    _FoodItem.BlankDispose();
                    _ExerciseItem.BlankDispose();
                    _MedicationItem.BlankDispose();
                    _InjectionItem.BlankDispose();
                    _HbA1cItem.BlankDispose();

                    Success();
                    // ShowDialog is modal, so navigation happens only after the success dialog
                    // closes.
                    change2DataDisplay();
                }
            }
            else
            {
                // This chain mirrors the one above but shows no dialog per branch.
                if (!_FoodItem.BlankCheck() && _FoodItem.HasValue())
                {
                    _ExerciseItem.BlankDispose();
                    _MedicationItem.BlankDispose();
                    _InjectionItem.BlankDispose();
                    _HbA1cItem.BlankDispose();


                }
                else if (!_ExerciseItem.BlankCheck() && _ExerciseItem.HasValue())
                {
                    _FoodItem.BlankDispose();
                    _MedicationItem.BlankDispose();
                    _InjectionItem.BlankDispose();
                    _HbA1cItem.BlankDispose();


                }
                else if (!_MedicationItem.BlankCheck() && _MedicationItem.HasValue() && !_InjectionItem.BlankCheck() && _InjectionItem.HasValue())
                {
                    _FoodItem.BlankDispose();
                    _ExerciseItem.BlankDispose();
                    _HbA1cItem.BlankDispose();
                }
                else if (!_MedicationItem.BlankCheck() && _MedicationItem.HasValue() || !_InjectionItem.BlankCheck() && _InjectionItem.HasValue())
                {
                    if (_MedicationItem.HasValue())
                    {
                        _FoodItem.BlankDispose();
                        _ExerciseItem.BlankDispose();

                        _InjectionItem.BlankDispose();
                        _HbA1cItem.BlankDispose();

                    }
                    else
                    {
                        _FoodItem.BlankDispose();
                        _ExerciseItem.BlankDispose();
                        _MedicationItem.BlankDispose();

                        _HbA1cItem.BlankDispose();

                    }
                }
                else if (!_HbA1cItem.BlankCheck() && _HbA1cItem.HasValue())
                {
                    _FoodItem.BlankDispose();
                    _ExerciseItem.BlankDispose();
                    _MedicationItem.BlankDispose();
                    _InjectionItem.BlankDispose();



                }

                // Shown whenever the outer test failed, whether or not a branch above matched.
                Warning();
            }
        }
        /// <summary>
        /// Shows a modal message box with the localized success text and returns when it closes.
        /// </summary>
        private void Success()
        {
            G_Tick_MessageBox GMB = new G_Tick_MessageBox(MainForm.rm.GetString("ST_Success"), true, 1, false);
            GMB.ShowDialog();
        }
        /// <summary>
        /// Same as Success but with the localized failure text.
        /// </summary>
        private void Warning()
        {
            G_Tick_MessageBox GMB = new G_Tick_MessageBox(MainForm.rm.GetString("ST_Fail"), false, 1, false);
            GMB.ShowDialog();
        }
        /// <summary>
        /// The page stores its own UI_info too, which reloadSize casts back to get the base size.
        /// PictureBoxes are switched to stretch so later rescaling scales their images rather than
        /// cropping them.
        /// </summary>
        private void saveUISize()
        {
            Tag = new UI_info(this);
            foreach (Control c in Controls)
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

        /// <summary>
        /// Every child's Tag must hold a UI_info from saveUISize; a control added afterwards
        /// without one makes the cast or getLocalPoint call fail. The title text is also re-read
        /// from the resource manager here.
        /// </summary>
        internal void reloadSize()
        {
            l_NewLog.Text = MainForm.rm.GetString("L_NewLog");
            Size = Public_Function.getReSize(((UI_info)Tag).getSize());
            foreach (Control c in Controls)
            {
                UI_info u = (UI_info)c.Tag;

                // Composite children first rescale their own contents. Their position, size and
                // font are then reset below from the stored values through Public_Function.
                if (c is L_NewLog_P_Item)
                {
                    ((L_NewLog_P_Item)c).reloadSize();
                }
                else if (c is L_NewLog_P_Tab)
                {
                    ((L_NewLog_P_Tab)c).reloadSize();
                }
                else if (c is G_Capture)
                {
                    ((G_Capture)c).reloadSize();
                }

                c.Location = Public_Function.getReLocation(u.getLocalPoint());
                c.Size = Public_Function.getReSize(u.getSize());
                c.Font = Public_Function.getReFont(u.getFont());
            }
            // Gives the auto-sized title a minimum width of five item widths, each widened by a
            // rescaled 15.
            l_NewLog.MinimumSize = new Size((_FoodItem.Size.Width + Public_Function.getReSizeLength(15)) * 5, 0);
        }

        /// <summary>
        /// Only the designer container is disposed here; child controls are released by
        /// base.Dispose through the Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The positions and sizes set here for the three controls are replaced in InitControls.
        /// Their names, margins, click handlers and the page size of 1890 by 729 stay, and
        /// saveUISize records that page size as the base.
        /// </summary>
        private void InitializeComponent()
        {
            pb_Back = new PictureBox();
            l_NewLog = new Label();
            pb_OK = new PictureBox();
            ((ISupportInitialize)pb_Back).BeginInit();
            ((ISupportInitialize)pb_OK).BeginInit();
            SuspendLayout();

            pb_Back.Location = new Point(48, 24);
            pb_Back.Margin = new Padding(48, 24, 48, 24);
            pb_Back.Name = "pb_Back";
            pb_Back.Size = new Size(101, 96);
            pb_Back.TabIndex = 0;
            pb_Back.TabStop = false;
            pb_Back.Click += new EventHandler(pb_Back_Click);

            l_NewLog.AutoSize = true;
            l_NewLog.Location = new Point(30, 20);
            l_NewLog.Margin = new Padding(48, 0, 48, 0);
            l_NewLog.Name = "l_NewLog";
            l_NewLog.Size = new Size(33, 12);
            l_NewLog.TabIndex = 1;
            l_NewLog.Text = "label1";
            l_NewLog.TextAlign = ContentAlignment.MiddleCenter;

            pb_OK.BackgroundImageLayout = ImageLayout.None;
            pb_OK.Location = new Point(11696, 4344);
            pb_OK.Margin = new Padding(48, 24, 48, 24);
            pb_OK.Name = "pb_OK";
            pb_OK.Size = new Size(3168, 696);
            pb_OK.TabIndex = 3;
            pb_OK.TabStop = false;
            pb_OK.Click += new EventHandler(pb_OK_Click);

            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Transparent;
            BackgroundImageLayout = ImageLayout.None;
            Controls.Add(pb_Back);
            Controls.Add(pb_OK);
            Controls.Add(l_NewLog);
            Margin = new Padding(48, 24, 48, 24);
            Name = "L_NewLog_P";
            Size = new Size(1890, 729);
            ((ISupportInitialize)pb_Back).EndInit();
            ((ISupportInitialize)pb_OK).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
