/*
 * Hosts the logbook screens and shows one at a time, switching in response to events raised by
 * those screens. Each screen object is created once with this control and reused; ShowUI clears
 * the controls, puts back the capture control, adds the chosen screen, loads it and rescales
 * everything. The record picked in the log list is kept in Edit_data and passed to the edit
 * screens and the bolus screen. The constructor wires the events and stores the baseline geometry
 * that reloadSize scales from.
 */
using NewPCLink.General;
using NewPCLink.Setting;
using System.Windows.Forms;

namespace NewPCLink.LogBook
{
    public partial class L_LogBook_Main : UserControl
    {
        /// <summary>
        /// The screen instances live as long as this control, so their state carries over between
        /// switches.
        /// </summary>
        private L_Logbook _Logbook = new L_Logbook();
        private L_Edit _L_Edit = new L_Edit();
        private L_Edit_Diary _L_Edit_Diary = new L_Edit_Diary();
        private L_Export _L_Export = new L_Export();
        private ST_Log_Bolus _ST_Log_Bolus = new ST_Log_Bolus();
        private L_NewLog_P _L_NewLog_P = new L_NewLog_P();
        private enum page
        {
            DataDisplay,
            EditLog,
            Bolus,
            NewLog,
            Export,
            NewLog_P,
            Edit_Diary
        }
        /// <summary>
        /// Raised when bolus profile values are missing and the user confirms the prompt; a handler
        /// is expected to move to bolus setup.
        /// </summary>
        internal delegate void go2BolusSetup_Event();
        internal event go2BolusSetup_Event go2BolusSetup;
        /// <summary>
        /// The record last selected for editing; the Bolus screen reads its RowValue, so it must be
        /// set by go2EditLog before that screen is shown.
        /// </summary>
        private L_Logbook.Log_Records Edit_data;
        public L_LogBook_Main()
        {
            InitializeComponent();
            init_event();
            saveUISize();
        }

        /// <summary>
        /// Adds one extended window style bit to the control's window, keeping all other bits from
        /// the base CreateParams.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        /// <summary>
        /// Connects each screen's navigation events to the matching go2 method; every screen that
        /// can go back is wired to go2DataDisplay.
        /// </summary>
        private void init_event()
        {
            _Logbook.change2NewLog += new L_Logbook.changePage_Event(go2NewLog);
            _Logbook.change2EditLog += new L_Logbook.changePage2Edit_Event(go2EditLog);
            _L_Edit.change2DataDisplay += new L_Edit.changePage_Event(go2DataDisplay);
            _L_Edit.go2Bolus += new L_Edit.changeBolus_Event(go2Bolus);
            _L_Edit_Diary.change2DataDisplay += new L_Edit_Diary.changePage_Event(go2DataDisplay);
            _L_Export.change2DataDisplay += new L_Export.changePage_Event(go2DataDisplay);
            _Logbook.change2Export += new L_Logbook.changePage2Export_Event(go2Export);
            _L_NewLog_P.change2DataDisplay += new L_NewLog_P.changePage_Event(go2DataDisplay);
            _Logbook.change2NewLog_P += new L_Logbook.changePage_Event(go2NewLog_P);
            _ST_Log_Bolus.ToBolus += new ST_Log_Bolus.changePage_Event(go2EditLog_2);
        }
        private void go2NewLog()
        {
            ShowUI(page.NewLog);
        }
        /// <summary>
        /// A null record is ignored. Records with bIs_MRecord set open in the edit screen, and all
        /// others open in the diary edit screen.
        /// </summary>
        private void go2EditLog(L_Logbook.Log_Records data)
        {
            if (data == null) return;
            Edit_data = data;
            if (Edit_data.bIs_MRecord)
                ShowUI(page.EditLog);
            else
                ShowUI(page.Edit_Diary);
        }
        /// <summary>
        /// Raised by the bolus screen to return to the edit screen, which reuses the Edit_data
        /// already stored.
        /// </summary>
        private void go2EditLog_2()
        {
            ShowUI(page.EditLog);
        }
        private void go2DataDisplay()
        {
            ShowUI(page.DataDisplay);
        }
        private void go2Bolus()
        {
            // If any of DIA, ISF, ICR or BG target in the user profile is 0, bolus settings are
            // incomplete: the user is asked instead, and only an OK answer raises go2BolusSetup.
            if (((MainForm._User_Profile.B_DIA == 0) || (MainForm._User_Profile.B_ISF == 0) || (MainForm._User_Profile.B_ICR == 0)) || (MainForm._User_Profile.B_BGTarget == 0))
            {
                using (G_Ask_MessageBox ms = new G_Ask_MessageBox(MainForm.rm.GetString("L_BolusCheck")))
                {
                    ms.ShowDialog();
                    if (ms.DialogResult == DialogResult.OK)
                    {
                        go2BolusSetup();
                    }
                }
            }
            else
            {
                ShowUI(page.Bolus);
            }
        }
        private void go2Export()
        {
            ShowUI(page.Export);
        }
        private void go2NewLog_P()
        {
            ShowUI(page.NewLog_P);
        }
        private void ShowUI(page _page)
        {
            // Clear also removes g_Capture1, so it is added back before the chosen screen.
            Controls.Clear();
            this.Controls.Add(g_Capture1);
            switch (_page)
            {
                case page.DataDisplay:
                    Controls.Add(_Logbook);
                    _Logbook.loadControls();
                    reloadSize();
                    break;
                case page.EditLog:
                    Controls.Add(_L_Edit);
                    _L_Edit.setValue(Edit_data);
                    reloadSize();
                    break;
                case page.Bolus:
                    // For Bolus, Export and NewLog_P, the control is hidden while the screen is
                    // added, loaded and rescaled, and shown again afterwards.
                    this.Visible = false;
                    Controls.Add(_ST_Log_Bolus);
                    _ST_Log_Bolus.SetValue(Edit_data.RowValue.ToString());
                    reloadSize();
                    this.Visible = true;
                    break;
                case page.Export:
                    this.Visible = false;
                    Controls.Add(_L_Export);
                    _L_Export.load();
                    reloadSize();
                    this.Visible = true;
                    break;
                case page.NewLog_P:
                    this.Visible = false;
                    Controls.Add(_L_NewLog_P);
                    _L_NewLog_P.load();
                    reloadSize();
                    this.Visible = true;
                    break;
                case page.Edit_Diary:
                    Controls.Add(_L_Edit_Diary);
                    _L_Edit_Diary.setValue(Edit_data);
                    reloadSize();
                    break;
            }
        }
        /// <summary>
        /// Shows the data display screen and rescales.
        /// </summary>
        internal void loadControls()
        {
            ShowUI(page.DataDisplay);
            reloadSize();
        }
        /// <summary>
        /// Stores UI_info baselines for this control and its current children; reloadSize casts
        /// these Tags back, so it must run first.
        /// </summary>
        private void saveUISize()
        {
            this.Tag = new UI_info(this);
            g_Capture1.Tag = new UI_info(g_Capture1);
            foreach (Control _c in this.Controls)
            {
                if (_c is PictureBox)
                {
                    ((PictureBox)_c).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)_c).BackgroundImageLayout = ImageLayout.Stretch;
                }
                UI_info uI_Info;
                uI_Info = new UI_info(_c);
                _c.Tag = uI_Info;
            }
        }
        /// <summary>
        /// Rescales this control and every hosted control. Each known screen type first runs its
        /// own reloadSize, then gets its location, size and font from the UI_info in its Tag, so
        /// every hosted control needs such a Tag.
        /// </summary>
        internal void reloadSize()
        {
            this.Size = Public_Function.getReSize(((UI_info)this.Tag).getSize());
            foreach (Control _c in this.Controls)
            {
                UI_info uI_Info;

                uI_Info = (UI_info)_c.Tag;
                if (_c is L_Logbook)
                {
                    ((L_Logbook)_c).reloadSize();
                }
                else if (_c is G_Capture)
                {
                    ((G_Capture)_c).reloadSize();
                }
                else if (_c is L_NewLog_P)
                {
                    ((L_NewLog_P)_c).reloadSize();
                }
                else if (_c is L_Export)
                {
                    ((L_Export)_c).reloadSize();
                }
                else if (_c is L_Edit)
                {
                    ((L_Edit)_c).reloadSize();
                }
                else if (_c is L_Edit_Diary)
                {
                    ((L_Edit_Diary)_c).reloadSize();
                }
                else if (_c is ST_Log_Bolus)
                {
                    ((ST_Log_Bolus)_c).reloadSize();
                }

                _c.Location = Public_Function.getReLocation(uI_Info.getLocalPoint());
                _c.Size = Public_Function.getReSize(uI_Info.getSize());
                _c.Font = Public_Function.getReFont(uI_Info.getFont());
                // g_Capture1 is reset from its own stored baseline on every pass of the loop.
                g_Capture1.Size = Public_Function.getReSize(((UI_info)g_Capture1.Tag).getSize());
                g_Capture1.Location = Public_Function.getReLocation(((UI_info)g_Capture1.Tag).getLocalPoint());
            }
        }
    }
}
