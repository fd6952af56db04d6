/*
 * Shows an update prompt with the installed and online version strings and two choices, Update and
 * Later, over a half-transparent gray backdrop that covers the main window. The constructor fills
 * in localized text, picks fonts by text length, records each top-level control's designer layout
 * in its Tag and rescales it. The Update and Later labels have no click logic of their own; they
 * press hidden buttons that set the form's DialogResult to Yes or No. The caller fills the version
 * labels with setVersion. The backdrop is shown in OnShown and closed in FormClosing.
 */
using NewPCLink.General;
using NewPCLink.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NewPCLink.UpDate
{
    public class UP_Form_checkVer : G_OverrideForm
    {
        private Panel panel2;
        private Label lb_Update;
        private Panel panel1;
        private Label lb_Later;
        private Label label3;
        private Label label2;
        private Label label1;
        private PictureBox pictureBox3;
        private Button button1;
        private Button button2;
        private IContainer components = null;

        public UP_Form_checkVer()
        {
            InitializeComponent();
            ShowInTaskbar = true;
            pictureBox3.BackgroundImage = Resources.Update_icon;
            StartPosition = FormStartPosition.CenterParent;
            button1.DialogResult = DialogResult.No;
            button2.DialogResult = DialogResult.Yes;
            // Zero size hides the buttons while they can still be pressed from code; saveUISize
            // runs after this, so the zero size is what gets recorded and rescaled.
            this.button1.Size = this.button2.Size = new System.Drawing.Size(0, 0);
            lb_Update.Text = MainForm.rm.GetString("UD_Update");
            lb_Later.Text = MainForm.rm.GetString("UD_Later");
            label3.Text = MainForm.rm.GetString("UD_Online_Ver");
            label2.Text = MainForm.rm.GetString("UD_PC_Ver");
            label1.Text = MainForm.rm.GetString("UD_Title");
            // Long translations get the smaller font and a taller title: "Update" has 6 characters
            // and keeps font_L_14 with a height of 37, while a 9-character label switches both
            // labels to font_L_10 with a height of 42.
            if ((lb_Update.Text.Length >= 9) || (lb_Later.Text.Length >= 9))
            {
                lb_Update.Font = SoftwareDefined.font_L_10;
                lb_Later.Font = SoftwareDefined.font_L_10;
                label1.Size = new System.Drawing.Size(855, 42);
            }
            else
            {
                lb_Update.Font = SoftwareDefined.font_L_14;
                lb_Later.Font = SoftwareDefined.font_L_14;
                label1.Size = new System.Drawing.Size(855, 37);
            }
            // Must follow every size change above, because reloadSize rescales from the values
            // recorded here.
            saveUISize();
            reloadSize();
        }

        private void lb_Later_MouseDown(object sender, MouseEventArgs e)
        {
            button1.PerformClick();
        }

        private void lb_Update_MouseDown(object sender, MouseEventArgs e)
        {
            button2.PerformClick();
        }


        /// <summary>
        /// Only this.Controls is walked, so the labels nested in panel1 and panel2 get no Tag and
        /// follow their panels through DockStyle.Fill.
        /// </summary>
        private void saveUISize()
        {
            this.Tag = new UI_info(this);
            foreach (Control control in this.Controls)
            {
                UI_info info = new UI_info(control);
                control.Tag = info;
            }
        }

        /// <summary>
        /// Casts every Tag to UI_info, so saveUISize must have run first. Location, size and font
        /// all come from the recorded designer values, passed through Public_Function.
        /// </summary>
        private void reloadSize()
        {
            this.Size = Public_Function.getReSize(((UI_info)this.Tag).getSize());
            this.BackgroundImageLayout = ImageLayout.Stretch;
            foreach (Control control in this.Controls)
            {
                if (control is PictureBox)
                {
                    ((PictureBox)control).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)control).BackgroundImageLayout = ImageLayout.Stretch;
                }
                UI_info tag = (UI_info)control.Tag;
                control.Location = Public_Function.getReLocation(tag.getLocalPoint());
                control.Size = Public_Function.getReSize(tag.getSize());
                control.Font = Public_Function.getReFont(tag.getFont());
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The backdrop's client size is set from the main form's outer Width and Height at its
            // outer Location, so it lies over the whole main window frame.
            CreateForm(0.5, new Point(MainForm.Default.Location.X, MainForm.Default.Location.Y), new Size(MainForm.Default.Width, MainForm.Default.Height));
        }

        /// <summary>
        /// Moves every owned form by the offset between this form's client origin and the first
        /// owned form. For example, with the origin at (300,200) and the first owned form at
        /// (100,100), each owned form moves by (200,100).
        /// </summary>
        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            if (this.OwnedForms.Length > 0)
            {
                Point empty = PointToScreen(new Point(0, 0));
                int num = empty.X - this.OwnedForms[0].Location.X;
                int num2 = empty.Y - this.OwnedForms[0].Location.Y;
                foreach (Form form in this.OwnedForms)
                    form.Location = new Point(form.Location.X + num, form.Location.Y + num2);
            }
        }

        private void CreateForm(double opacity, Point location, Size size)
        {
            this.f.FormBorderStyle = FormBorderStyle.None;
            this.f.BackColor = Color.Gray;
            this.f.Opacity = opacity;
            this.f.StartPosition = FormStartPosition.Manual;
            this.f.ClientSize = size;
            this.f.Owner = MainForm.Default.FindForm();
            this.f.ShowInTaskbar = false;
            this.f.Location = location;
            this.f.Show();
            // Clicking the backdrop gives focus back to the dialog instead of leaving it on the
            // gray layer.
            this.f.MouseDown += new MouseEventHandler(this.F_MouseClick);
            // Toggling TopMost on and off raises the dialog above the backdrop that was just
            // shown, without keeping it on top of other windows.
            base.TopMost = true;
            base.TopMost = false;
            BringToFront();// without a window manager TopMost does not restack: raise the dialog above the backdrop
        }

        private void F_MouseClick(object sender, MouseEventArgs e)
        {
            this.Focus();
        }
        /// <summary>
        /// One backdrop per dialog instance; it is created with the dialog and closed by
        /// Form1_FormClosing.
        /// </summary>
        Form f = new Form();
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.f.Close();
        }


        internal void setVersion(string productVersion, string sVer_xml)
        {
            string[] sPCVer = productVersion.Split('.');
            string[] sOnlineVer = sVer_xml.Split('.');
            string[] sPCVer_Active = new string[4];
            string[] sOnlineVer_Active = new string[4];

            for (int i = 0; i < sPCVer.Length; i++)
            {
                sPCVer_Active[i] = sPCVer[i];
            }
            for (int i = 0; i < sOnlineVer.Length; i++)
            {
                sOnlineVer_Active[i] = sOnlineVer[i];
            }
            try
            {
                if (MainForm.bIsRelease)
                {
                    label2.Text = MainForm.rm.GetString("UD_PC_Ver") + " V" + sPCVer_Active[0] + "." + sPCVer_Active[1] + "." + sPCVer_Active[2];
                    label3.Text = MainForm.rm.GetString("UD_Online_Ver") + " V" + sOnlineVer_Active[0] + "." + sOnlineVer_Active[1] + "." + sOnlineVer_Active[2];
                }
                else
                {
                    label2.Text = MainForm.rm.GetString("UD_PC_Ver") + " V" + sPCVer_Active[0] + "." + sPCVer_Active[1] + "." + sPCVer_Active[2] + "." + sPCVer_Active[3];
                    label3.Text = MainForm.rm.GetString("UD_Online_Ver") + " V" + sOnlineVer_Active[0] + "." + sOnlineVer_Active[1] + "." + sOnlineVer_Active[2] + "." + sOnlineVer_Active[3];
                }
            }
            catch (Exception)
            {
                label2.Text = MainForm.rm.GetString("UD_PC_Ver") + " V" + productVersion;
                label3.Text = MainForm.rm.GetString("UD_Online_Ver") + " V" + sVer_xml;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout at 96 DPI, which saveUISize treats as the baseline. BackColor and
        /// TransparencyKey are the same color, so the form's own background is see-through and only
        /// the controls show.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UP_Form_checkVer));
            this.panel2 = new Panel();
            this.lb_Update = new Label();
            this.panel1 = new Panel();
            this.lb_Later = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.pictureBox3 = new PictureBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.pictureBox3).BeginInit();
            base.SuspendLayout();
            this.panel2.BackColor = Color.White;
            this.panel2.BackgroundImage = (Image)resources.GetObject("panel2.BackgroundImage");
            this.panel2.BackgroundImageLayout = ImageLayout.Stretch;
            this.panel2.Controls.Add(this.lb_Update);
            this.panel2.Location = new System.Drawing.Point(0x1c0, 0x192);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(0xab, 0x37);
            this.panel2.TabIndex = 8;
            this.lb_Update.BackColor = Color.Transparent;
            this.lb_Update.Dock = DockStyle.Fill;
            this.lb_Update.Font = new Font("Arial", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lb_Update.ForeColor = Color.White;
            this.lb_Update.Location = new System.Drawing.Point(0, 0);
            this.lb_Update.Name = "lb_Update";
            this.lb_Update.Size = new System.Drawing.Size(0xab, 0x37);
            this.lb_Update.TabIndex = 2;
            this.lb_Update.Text = "Update";
            this.lb_Update.TextAlign = ContentAlignment.MiddleCenter;
            this.lb_Update.MouseDown += new MouseEventHandler(this.lb_Update_MouseDown);
            this.panel1.BackColor = Color.White;
            this.panel1.BackgroundImage = (Image)resources.GetObject("panel1.BackgroundImage");
            this.panel1.BackgroundImageLayout = ImageLayout.Stretch;
            this.panel1.Controls.Add(this.lb_Later);
            this.panel1.Location = new System.Drawing.Point(0xec, 0x192);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(0xab, 0x37);
            this.panel1.TabIndex = 9;
            this.lb_Later.BackColor = Color.Transparent;
            this.lb_Later.Dock = DockStyle.Fill;
            this.lb_Later.Font = new Font("Arial", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lb_Later.Location = new System.Drawing.Point(0, 0);
            this.lb_Later.Name = "lb_Later";
            this.lb_Later.Size = new System.Drawing.Size(0xab, 0x37);
            this.lb_Later.TabIndex = 2;
            this.lb_Later.Text = "Later";
            this.lb_Later.TextAlign = ContentAlignment.MiddleCenter;
            this.lb_Later.MouseDown += new MouseEventHandler(this.lb_Later_MouseDown);
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.White;
            this.label3.Font = new Font("Arial", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label3.Location = new System.Drawing.Point(0x10a, 0x14d);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(156, 24);
            this.label3.TabIndex = 5;
            this.label3.Text = "Online version :";
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.White;
            this.label2.Font = new Font("Arial", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label2.Location = new System.Drawing.Point(0x122, 0x11c);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0x84, 0x18);
            this.label2.TabIndex = 6;
            this.label2.Text = "PC version : ";
            this.label1.BackColor = Color.White;
            this.label1.Font = new Font("Arial", 24f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.Location = new System.Drawing.Point(0, 0xd6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0x357, 0x25);
            this.label1.TabIndex = 7;
            this.label1.Text = "MyLink Software";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.pictureBox3.BackColor = Color.White;
            this.pictureBox3.BackgroundImage = (Image)resources.GetObject("pictureBox3.BackgroundImage");
            this.pictureBox3.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox3.Location = new System.Drawing.Point(0x159, 0x27);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(0x92, 0x92);
            this.pictureBox3.TabIndex = 4;
            this.pictureBox3.TabStop = false;
            this.button1.BackColor = Color.White;
            this.button1.Location = new System.Drawing.Point(0x11, 0x1a9);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(0x10, 0x3b);
            this.button1.TabIndex = 4;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = false;
            this.button2.BackColor = Color.White;
            this.button2.Location = new System.Drawing.Point(0x27, 0x1a9);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(14, 0x3b);
            this.button2.TabIndex = 5;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = false;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(0xff, 0xff, 0xfd);
            base.ClientSize = new System.Drawing.Size(0x357, 0x1f0);
            base.Controls.Add(this.button2);
            base.Controls.Add(this.button1);
            base.Controls.Add(this.panel2);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.pictureBox3);
            this.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "UP_Form_checkVer";
            this.TransparencyKey = Color.FromArgb(0xff, 0xff, 0xfd);
            base.FormClosing += new FormClosingEventHandler(this.Form1_FormClosing);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)this.pictureBox3).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

    }
}
