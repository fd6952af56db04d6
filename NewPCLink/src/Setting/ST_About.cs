/*
 * Builds the About settings page. The constructor fills its texts, images and visibility from
 * resources, localized strings and user settings, and lays the controls out in three columns
 * computed from the control's width. It then stores each control's geometry in its Tag, so
 * reloadSize can rescale everything later. The link labels open a web page or local PDF files
 * through the shell. Three quick presses on the manufacturer icon, counted against a timer, reveal
 * a hidden TeleHealth switch, which writes the on/off choice through MainForm's database object.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NewPCLink.General;
using NewPCLink.Properties;

namespace NewPCLink.Setting
{
    public partial class ST_About : UserControl
    {
        private enum CE_Type
        {
            Manu,
            ECREP
        }
        string sMyLink_GTIN = "4719893238808";
        string sReleaseDate = "251202";
        /// <summary>
        /// This is a Windows Forms timer, so Tick runs on the UI thread; it bounds the 3-second
        /// window for counting manufacturer-icon presses.
        /// </summary>
        private Timer clickTimer;
        /// <summary>
        /// Presses counted in the current window; it is reset to 0 by the timer or on the third
        /// press.
        /// </summary>
        private int ShowTeleHealth_clickCount = 0;

        public ST_About()
        {
            // LoadManufacturer and setUI must run before saveUISize, because saveUISize snapshots
            // the final positions, sizes and fonts that reloadSize scales from.
            InitializeComponent();
            LoadManufacturer();
            setUI();
            saveUISize();
            clickTimer = new Timer();
            clickTimer.Interval = 3000; // 3 seconds
            clickTimer.Tick += ClickTimer_Tick;
        }


        private void ClickTimer_Tick(object sender, EventArgs e)
        {
            // The window ran out before three presses, so counting restarts from zero and the
            // timer stops instead of firing again.
            clickTimer.Stop();
            ShowTeleHealth_clickCount = 0;
        }

        private void setUI()
        {
            string[] version = Application.ProductVersion.Split('.');
            if (MainForm.bIsRelease)
            {
                l_version.Text = string.Format("Version: {0}.{1}.{2}", version[0], version[1], Convert.ToInt32(version[2]).ToString("000"));
            }
            else
            {
                l_version.Text = string.Format("Version: {0}.{1}.{2}.{3}", version[0], version[1], Convert.ToInt32(version[2]).ToString("000"), Convert.ToInt32(version[3]).ToString("000"));
            }
            l_Agreement.Text = MainForm.rm.GetString("ST_Agreement");
            l_UserManual.Text = MainForm.rm.GetString("ST_UserManual");
            lnk_About.Text = MainForm.rm.GetString("ST_Link");

            lb_ECREP_1.Text = Settings.Default.CE_ECREP;
            lb_UK_REP.Text = Settings.Default.UK_REP;
            // For version 1.2.5 the (21) part becomes 1.02.005: the minor part is padded to two
            // digits and the build to three.
            lb_UDI.Text = string.Format("(01){0}(11){1}(21){2}.{3}.{4}", sMyLink_GTIN, sReleaseDate, version[0], version[1].PadLeft(2, '0'), version[2].PadLeft(3, '0'));

            pb_About.Image = Resources.ST_AboutPbnV;
            pb_License.Image = Resources.ST_AboutLicense;
            pb_Manual.Image = Resources.ST_About_Manual;
            pb_MD.Image = Resources.ST_About_MD;

            // These boxes get a uniform 52x38 before any positions are computed, because the icon
            // X offsets below subtract these widths.
            foreach (PictureBox item in new PictureBox[] { pb_License, pb_Manual, pb_Manufacturer, pb_Mail, pb_MD })
                item.Size = new Size(52, 38);

            // iWidth serves as a 50-pixel vertical gap, iHeight as 16-pixel horizontal spacing,
            // and iGap as the 75-pixel row pitch. At the designer width of 1890, iWidth_3 = 550,
            // iLeft_2 = 670 and iLeft_3 = 1220.
            int iWidth = 50;
            int iHeight = 16;
            int iGap = 75;
            int iLeft = 120;
            int iWidth_3 = (Size.Width - iLeft * 2) / 3;
            int iLeft_2 = iLeft + iWidth_3;
            int iLeft_3 = iLeft + iWidth_3 * 2;

            pb_About.Location = new Point(iLeft_2, 83);

            // With pb_About 193 high, the agreement row sits at Y = 83+193+50 = 326. The icon goes
            // to X = 670-(52+16) = 602, left of the text, and each following row is 75 lower.
            l_Agreement.Location = new Point(iLeft_2, pb_About.Location.Y + pb_About.Size.Height + iWidth);
            pb_License.Location = new Point(l_Agreement.Location.X - (pb_License.Size.Width + iHeight), l_Agreement.Location.Y);

            l_UserManual.Location = new Point(iLeft_2, l_Agreement.Location.Y + iGap);
            pb_Manual.Location = new Point(l_UserManual.Location.X - (pb_Manual.Size.Width + iHeight), l_UserManual.Location.Y);

            lnk_About.Location = new Point(iLeft_2, l_UserManual.Location.Y + iGap);
            pb_Mail.Location = new Point(lnk_About.Location.X - (pb_Mail.Size.Width + iHeight), lnk_About.Location.Y);

            lb_manu_1.Location = new Point(iLeft_2, lnk_About.Location.Y + iGap);
            pb_Manufacturer.Location = new Point(lb_manu_1.Location.X - (pb_Manufacturer.Size.Width + iHeight), lb_manu_1.Location.Y);

            // An extra 25 pixels below the manufacturer row gives 551+75+25 = 651.
            lb_Enable_TeleHealth.Location = new Point(iLeft_2, lb_manu_1.Location.Y + iGap + 25);
            pb_TeleHealth.Location = new Point(lb_Enable_TeleHealth.Location.X + lb_Enable_TeleHealth.Size.Width, lb_Enable_TeleHealth.Location.Y);


            // Bottom-aligns the version label with pb_About at 83+193-25 = 251. pb_UDI then lands
            // at 251+25+50 = 326, level with the agreement row.
            l_version.Location = new Point(iLeft_3, pb_About.Location.Y + pb_About.Size.Height - l_version.Size.Height);
            pb_UDI.Location = new Point(iLeft_3, l_version.Location.Y + l_version.Size.Height + iWidth);
            // lb_UDI X = 1220+52+16+40 = 1328; the EC REP and UK REP labels reuse this X.
            lb_UDI.Location = new Point(pb_UDI.Location.X + pb_UDI.Size.Width + iHeight + 40, pb_UDI.Location.Y);
            pb_ECREP.Location = new Point(iLeft_3, pb_UDI.Location.Y + iGap);
            lb_ECREP_1.Location = new Point(lb_UDI.Location.X, lb_UDI.Location.Y + iGap);
            pb_UKREP.Location = new Point(iLeft_3, pb_ECREP.Location.Y + iGap);
            lb_UK_REP.Location = new Point(lb_UDI.Location.X, lb_ECREP_1.Location.Y + iGap);

            pb_MD.Location = new Point(iLeft_3, pb_UKREP.Location.Y + iGap);
            // The CE and UKCA marks follow MD with 8 pixels (iHeight/2) between them.
            pb_CE.Location = new Point(pb_MD.Location.X + pb_MD.Size.Width + iHeight / 2, pb_MD.Location.Y);
            pb_UKCE.Location = new Point(pb_CE.Location.X + pb_CE.Size.Width + iHeight / 2, pb_CE.Location.Y);

            l_Agreement.Font = NewPCLink.General.SoftwareDefined.font_L_16;
            l_UserManual.Font = NewPCLink.General.SoftwareDefined.font_L_16;
            lnk_About.Font = NewPCLink.General.SoftwareDefined.font_L_16;
            lb_manu_1.Font = NewPCLink.General.SoftwareDefined.font_L_16;
            lb_Enable_TeleHealth.Font = NewPCLink.General.SoftwareDefined.font_L_16;
            l_version.Font = NewPCLink.General.SoftwareDefined.font_L_16;
            lb_UDI.Font = NewPCLink.General.SoftwareDefined.font_L_14;
            lb_ECREP_1.Font = NewPCLink.General.SoftwareDefined.font_L_14;
            lb_UK_REP.Font = NewPCLink.General.SoftwareDefined.font_L_14;

            pb_Manufacturer.Image = Resources.ST_About_Manufacturer;
            pb_ECREP.Image = Resources.ST_About_EUREP;
            pb_ECREP.Size = new Size(102, 38);
            pb_CE.Image = Resources.ST_About_CE;
            // The CE box takes the image's own size rather than a fixed one.
            pb_CE.Size = pb_CE.Image.Size;
            pb_CE.Visible = Settings.Default.ShowCE;

            pb_UDI.Image = Resources.ST_About_UDI;
            pb_UDI.Size = new Size(52, 38);
            pb_Mail.Image = Resources.ST_About_mail;

            pb_UKREP.Image = Resources.ST_About_UKREP;
            pb_UKREP.Size = new Size(102, 38);
            pb_UKCE.Image = Resources.ST_About_UKCA;
            pb_UKREP.Visible = lb_UK_REP.Visible = pb_UKCE.Visible = Settings.Default.ShowUKCA;
            lab_Copyright.Font = NewPCLink.General.SoftwareDefined.font_L_16;
            lab_Copyright.Text = MainForm.rm.GetString("F_Copyright");

            // Stays hidden until checkTeleHealtCount reveals it.
            lb_Enable_TeleHealth.Visible = pb_TeleHealth.Visible = false;
        }

        private void LoadManufacturer()
        {
            // The manufacturer icon and name share the ShowCE flag with the CE mark.
            pb_Manufacturer.Visible = lb_manu_1.Visible = Settings.Default.ShowCE;
            lb_manu_1.Text = Settings.Default.CE_Manu;
        }

        private void lnk_About_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try { System.Diagnostics.Process.Start("https://teldalor.example/contact-us/"); } catch (System.ComponentModel.Win32Exception) { } // no web browser to hand the link to
        }

        private void l_Agreement_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            // The relative file name resolves against the current directory; if the file is
            // missing, the click does nothing.
            if (File.Exists("Agreement_TeldaLor.pdf"))
            {
                startInfo.FileName = "Agreement_TeldaLor.pdf";
                startInfo.WorkingDirectory = Environment.CurrentDirectory;
                Process.Start(startInfo);
            }
        }

        private void l_UserManual_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();

            // The language-specific manual is tried first, then the generic one; if neither
            // exists, nothing opens.
            string userManual = "MyLink user manual_" + MainForm.APPLang + ".pdf";
            if (!File.Exists(userManual))
                userManual = "MyLink user manual.pdf";

            if (File.Exists(userManual))
            {
                startInfo.FileName = userManual;
                startInfo.WorkingDirectory = Environment.CurrentDirectory;
                Process.Start(startInfo);
            }
        }

        private void saveUISize()
        {
            foreach (Control item in this.Controls)
            {
                // Overrides the designer's Zoom modes so every image fills its box once sizes are
                // rescaled.
                if (item is PictureBox)
                {
                    ((PictureBox)item).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)item).BackgroundImageLayout = ImageLayout.Stretch;
                }
                // The UI_info snapshot kept in Tag is the baseline reloadSize reads.
                General.UI_info ctrl = new NewPCLink.General.UI_info(item);
                item.Tag = ctrl;
            }
        }

        internal void reloadSize()
        {
            foreach (Control item in this.Controls)
            {
                // The cast relies on saveUISize having set every child's Tag. Each call starts
                // from that saved baseline, not from the current geometry.
                General.UI_info ctrl = (General.UI_info)item.Tag;
                item.Location = NewPCLink.General.Public_Function.getReLocation(ctrl.getLocalPoint());
                item.Font = NewPCLink.General.Public_Function.getReFont(ctrl.getFont());
                item.Size = NewPCLink.General.Public_Function.getReSize(ctrl.getSize());
            }
        }

        private void pb_TeleHealth_Click(object sender, EventArgs e)
        {
            // The direction depends on ActiveCloud: when it is off, the switch requests on and
            // shows U_on; otherwise it requests off and shows U_off.
            if (!Settings.Default.ActiveCloud)
            {
                pb_TeleHealth.BackgroundImage = Resources.U_on;
                MainForm._DBObj.setSoftwareSetting_TeleHealth(true);
            }
            else
            {
                pb_TeleHealth.BackgroundImage = Resources.U_off;
                MainForm._DBObj.setSoftwareSetting_TeleHealth(false);
            }
        }

        private void pb_Manufacturer_Click(object sender, EventArgs e)
        {
            checkTeleHealtCount();
        }

        /// <summary>
        /// DoubleClick is counted too, so a quick second press still advances the counter.
        /// </summary>
        private void pb_Manufacturer_DoubleClick(object sender, EventArgs e)
        {
            checkTeleHealtCount();
        }

        private void checkTeleHealtCount()
        {
            // The first press starts the window and the second only increments. A third within 3
            // seconds stops the timer, resets the count and shows the switch.
            ShowTeleHealth_clickCount++;

            if (ShowTeleHealth_clickCount == 1)
            {
                clickTimer.Start();
            }
            else if (ShowTeleHealth_clickCount >= 3)
            {
                clickTimer.Stop();
                ShowTeleHealth_clickCount = 0;

                // Sets the switch image from the current ActiveCloud value before making it
                // visible.
                if (!Settings.Default.ActiveCloud)
                    pb_TeleHealth.BackgroundImage = Resources.U_off;
                else
                    pb_TeleHealth.BackgroundImage = Resources.U_on;

                lb_Enable_TeleHealth.Visible = pb_TeleHealth.Visible = true;
            }
        }
    }
}
