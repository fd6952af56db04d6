/*
 * Shows a live pulse-oximeter window: the constructor loads the user's target ranges into the
 * labels and chart, records each control's original geometry, rescales it, and starts the
 * t_Monitor watchdog. Other threads push data through UpdateStatus (waveform samples) and
 * UpdateValue (SpO2 and pulse), and both marshal onto the UI thread. Only waveform samples restart
 * the watchdog, so if none arrive within its 500 ms interval the tick closes the form. Every close
 * path ends in FormClosed, which runs the disconnect callback.
 */
#region

using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using NewPCLink.General;
using NewPCLink.Properties;

#endregion

namespace NewPCLink.HOME
{
    public partial class H_SPO2Wave : G_OverrideForm
    {
        /// <summary>
        /// Runs once when the form closes, whether by timeout or the close button; a null action is
        /// skipped.
        /// </summary>
        private readonly Action _disconnectAction;
        /// <summary>
        /// The X axis spans 0 to AxisX_Max seconds with one grid line per second;
        /// InternalValueReceived's wrap point also uses AxisX_Max.
        /// </summary>
        private int AxisX_Interval = 1;
        private int AxisX_Max = 10;
        private int AxisX_Min;

        /// <summary>
        /// Counts samples plotted since the last clear; dividing by 50 gives the X position in
        /// seconds, so sample 125 plots at 2.5 s.
        /// </summary>
        private int chartcount;
        private readonly int chartcounterInterval = 1;
        /// <summary>
        /// Holds the target thresholds that fill the target labels and decide when readings turn
        /// red.
        /// </summary>
        private stUserProfile _User_Profile;
        private Point mouse_offset;

        public H_SPO2Wave(Action disconnectAction)
        {
            InitializeComponent();

            _BoderColor = Color.DarkGray;

            ShowInTaskbar = true;
            ShowIcon = true;
            Icon = Resources.icon64;


            // Must run after InitializeComponent, because it uses the chart's ChartArea1 and
            // Title1 by name.
            setDefult();

            StartWaitingForValue();

            _disconnectAction = disconnectAction;

            // saveUISize must run first: reloadSize reads the UI_info stored in each Tag and fails
            // if a Tag is empty.
            saveUISize();
            reloadSize();
        }

        private void setDefult()
        {
            _User_Profile = new stUserProfile();
            // Replaces the empty profile created above with the one stored for the current user
            // number.
            _User_Profile =
                MainForm._DBObj.getUserProfile(Settings.Default.UserNo
                    .ToString());

            Text = "SPO2 Wave";

            l_SPO2_Title.ForeColor = SoftwareDefined.color_Blue;
            l_SPO2_Title.Font = SoftwareDefined.font_L_24;
            l_SPO2_Title.Text = MainForm.rm.GetString("S_SPO2");

            l_PR_Title.ForeColor = SoftwareDefined.color_Blue;
            l_PR_Title.Font = SoftwareDefined.font_L_24;
            l_PR_Title.Text = MainForm.rm.GetString("L_Pulse");

            l_SPO2Value.Font = SoftwareDefined.font_B_48;

            l_Pulse.Font = SoftwareDefined.font_B_48;

            l_spo2_target.Font = SoftwareDefined.font_L_14;
            l_PR_target.Font = SoftwareDefined.font_L_14;

            // Only a lower bound is shown for SpO2, matching the single lower-limit check in
            // InternalSPO2ValueReceived.
            l_spo2_target.Text = MainForm.rm.GetString("ST_tbTargetRangeBack") + " > " +
                                 _User_Profile.TG_O2_Lo;
            l_PR_target.Text = MainForm.rm.GetString("ST_tbTargetRangeBack") + " " +
                               _User_Profile.TG_HR_Lo + " - " + _User_Profile.TG_HR_Hi;
            l_spo2_target.ForeColor = Color.DarkGray;
            l_PR_target.ForeColor = Color.DarkGray;

            l_SPO2_Unit.Text = "(" + MainForm.rm.GetString("S_Unit_4") + ")";
            l_SPO2_Unit.Font = SoftwareDefined.font_L_24;
            l_SPO2_Unit.ForeColor = SoftwareDefined.color_black;

            l_Pulse_Unit.Text = "(" + MainForm.rm.GetString("S_Unit_HR") + ")";
            l_Pulse_Unit.Font = SoftwareDefined.font_L_24;
            l_Pulse_Unit.ForeColor = SoftwareDefined.color_black;

            ch_SPO2.ChartAreas["ChartArea1"].AxisX.Maximum = AxisX_Max;
            ch_SPO2.ChartAreas["ChartArea1"].AxisX.Minimum = AxisX_Min;
            ch_SPO2.ChartAreas["ChartArea1"].AxisX.Interval = AxisX_Interval;
            ch_SPO2.ChartAreas["ChartArea1"].AxisX.MajorGrid.Enabled = true;
            // Raw wave values are multiplied by 0.05 when plotted, so raw values from 0 to 4000
            // fit this 0 to 200 range.
            ch_SPO2.ChartAreas["ChartArea1"].AxisY.Maximum = 200;
            ch_SPO2.ChartAreas["ChartArea1"].AxisY.Minimum = 0;

            ch_SPO2.Titles["Title1"].Font = SoftwareDefined.font_B_24;
            ch_SPO2.Titles["Title1"].Text = MainForm.rm.GetString("H_PPG");

            ch_SPO2.ChartAreas["ChartArea1"].AxisX.TitleFont = SoftwareDefined.font_L_14;
            ch_SPO2.ChartAreas["ChartArea1"].AxisX.TitleForeColor = Color.DarkGray;
            ch_SPO2.ChartAreas["ChartArea1"].AxisX.Title = MainForm.rm.GetString("H_Time") + "(s)";
        }


        private void MainForm_MouseDown(object sender, MouseEventArgs e)
        {
            // Stores the window's position relative to the screen cursor; MouseMove adds it to the screen
            // cursor position, so the window moves with the spot that was grabbed.
            mouse_offset = new Point(Location.X - Control.MousePosition.X,
                Location.Y - Control.MousePosition.Y);
        }

        private void MainForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                var mousePos = Control.MousePosition;
                mousePos.Offset(mouse_offset.X, mouse_offset.Y);
                Location = mousePos;
            }
        }

        internal void UpdateStatus(int iWave0, int iWave1)
        {
            if (InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has handled the sample.
                Invoke((MethodInvoker)delegate { InternalValueReceived(iWave0, iWave1); });
            }
            else
            {
                InternalValueReceived(iWave0, iWave1);
            }
        }

        internal void UpdateValue(int iSPO2Value, int iPulse)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate { InternalSPO2ValueReceived(iSPO2Value, iPulse); });
            }
            else
            {
                InternalSPO2ValueReceived(iSPO2Value, iPulse);
            }
        }

        private void InternalSPO2ValueReceived(int iSPO2Value, int iPulse)
        {
            l_SPO2Value.Text = iSPO2Value.ToString();
            l_Pulse.Text = iPulse.ToString();

            // A reading equal to TG_O2_Lo counts as in range; the pulse bounds are also inclusive,
            // so with a range of 60 to 100 a pulse of 101 turns red and beeps.
            var isSPO2OutTarget = iSPO2Value < _User_Profile.TG_O2_Lo;
            var isPROutTarget = iPulse < _User_Profile.TG_HR_Lo ||
                                iPulse > _User_Profile.TG_HR_Hi;

            l_SPO2Value.ForeColor =
                isSPO2OutTarget ? SoftwareDefined.color_red : SoftwareDefined.color_black;
            l_Pulse.ForeColor =
                isPROutTarget ? SoftwareDefined.color_red : SoftwareDefined.color_black;

            // Beeps once for each reading while either value is out of range.
            if (isSPO2OutTarget | isPROutTarget)
            {
                SystemSounds.Beep.Play();
            }
        }

        private void InternalValueReceived(int iWave0, int iWave1)
        {
            // Restarting the timer resets its countdown, so the window stays open only while
            // samples keep arriving.
            t_Monitor.Stop();
            t_Monitor.Start();

            // Counts 0 to 500 are plotted, which is 501 points from 0 to 10 s. The sample after
            // that clears the series and resets the count without being drawn.
            if (chartcount <= (AxisX_Max * 50))
            {
                ch_SPO2.Series["Wave0"].Points.AddXY(chartcount / 50.0, iWave0 * 0.05);
                chartcount += chartcounterInterval;
            }
            else
            {
                ch_SPO2.Series["Wave0"].Points.Clear();
                chartcount = 0;
            }
        }

        /// <summary>
        /// Lets the window appear without taking focus from the window in use.
        /// </summary>
        protected override bool ShowWithoutActivation => true;

        //==================================================================
        // procedure - UI自適應
        //==================================================================
        private void saveUISize()
        {
            //儲存Form原本大小;
            Tag = new UI_info(this);

            //儲存Form 內控制項大小;
            foreach (Control item in Controls)
            {
                // Only direct children are recorded; controls nested inside them keep their own
                // geometry.
                var temp = new UI_info(item);
                item.Tag = temp;
            }
        }

        private void reloadSize()
        {
            // Sizes are always computed from the originals stored in Tag, so calling this again
            // does not compound the scaling.
            Size = Public_Function.getReSize(((UI_info)Tag).getSize());
            BackgroundImageLayout = ImageLayout.Stretch;

            foreach (Control ctr in Controls)
            {
                if (ctr is PictureBox)
                {
                    ((PictureBox)ctr).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)ctr).BackgroundImageLayout = ImageLayout.Stretch;
                }
                var temp = (UI_info)ctr.Tag;
                ctr.Location = Public_Function.getReLocation(temp.getLocalPoint());
                ctr.Size = Public_Function.getReSize(temp.getSize());
                ctr.Font = Public_Function.getReFont(temp.getFont());
            }
        }

        private void H_SPO2Wave_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The timer is stopped and disposed only when it is still running; a timeout has
            // already stopped it.
            if (t_Monitor != null && t_Monitor.Enabled)
            {
                t_Monitor.Stop();
                t_Monitor.Dispose();
            }

            _disconnectAction?.Invoke();
        }

        private void t_Monitor_Tick(object sender, EventArgs e)
        {
            // Stopping first keeps a second tick from firing while Close runs.
            t_Monitor.Stop();
            Close();
        }

        private void pb_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void pb_Mini_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        public void StartWaitingForValue()
        {
            // If no waveform sample arrives within the timer interval, the tick handler closes the
            // window.
            t_Monitor.Start();
        }
    }
}
