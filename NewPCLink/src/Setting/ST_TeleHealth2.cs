/*
 * Provides a telehealth settings panel that picks a cloud upload URL from a database list and
 * uploads pending measurement records to it. LoadCloudURL copies the database URLs into
 * cloudURL_List. setService or load then fills the combobox from that list and selects order "1",
 * and changeitem tracks the chosen entry. Clicking the upload picture validates and saves an
 * edited URL, shows a waiting box and starts RUN on a worker thread, which updates that box and
 * re-enables the button. saveUISize records each control's base geometry in its Tag, and
 * reloadSize later rescales every control from it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using NewPCLink.General;
using NewPCLink.Properties;

namespace NewPCLink.Setting
{
    /// <summary>
    /// Groups the strings and controls for one ST_TargetRange.eTargetRange2 entry: a name, two
    /// NowValue strings, four Value strings, unit, description and the controls that display them.
    /// </summary>
    internal class TargetRange2Data
    {
        internal ST_TargetRange.eTargetRange2 Type { get; set; }
        internal string Name { get; set; }
        internal string NowValue1 { get; set; }
        internal string NowValue2 { get; set; }
        internal string Value1 { get; set; }
        internal string Value2 { get; set; }
        internal string Value3 { get; set; }
        internal string Value4 { get; set; }
        internal string Unit { get; set; }
        internal string Description { get; set; }
        internal string UnitValue { get; set; }
        internal Control[] Controls { get; set; }
    }
    public class ST_TeleHealth : UserControl
    {
        #region Instance
        /// <summary>
        /// One row of the cloud URL table; Order stays a string, so every lookup compares it as
        /// text such as "1".
        /// </summary>
        internal struct stCloudURL
        {
            internal string URLName;
            internal string URL;
            internal string Order;
        };
        #endregion
        #region Field

        private PictureBox pb_upload;
        private PictureBox pb_uploadclick;
        private Label l_service;
        private UC_Combobox2 cb_service;
        /// <summary>
        /// Performs the per-record upload calls in RUN on the worker thread.
        /// </summary>
        private G_TransferToWeb_WebService wsClient = new G_TransferToWeb_WebService();
        private Boolean bUpload = Properties.Settings.Default.ActiveAutoUpload;
        /// <summary>
        /// Order key of the selected entry, set by changeitem and used as the database key when an
        /// edited URL is saved.
        /// </summary>
        private String URL_Order = String.Empty;
        private List<stCloudURL> cloudURL_List = new List<stCloudURL>();
        private Label l_upload;
        private PictureBox p_service;
        /// <summary>
        /// Written on the UI thread in pb_uploadclick_Click before the worker starts, then read by
        /// RUN as the upload target.
        /// </summary>
        private String sURL = String.Empty;
        private UC_MultipleTexbox utb_URL;
        /// <summary>
        /// Shared between the click handler, which creates and shows it, and RUN, which puts the
        /// result into it.
        /// </summary>
        private G_MessageBox msg = null;
        private System.ComponentModel.IContainer components = null;

        #endregion
        #region Constructor
        public ST_TeleHealth()
        {
            // Init runs before saveUISize so the positions it computes, not the initial layout
            // values, are the ones recorded as base geometry.
            InitializeComponent();
            Init();
            saveUISize();
            this.l_upload.Visible = false;
            this.pb_upload.Visible = false;
        }
        #endregion
        #region Init
        private void Init()
        {
            this.LoadCloudURL();
            this.setLabel();
            // Picturebox 需設定 Size 否則出來會糊掉
            this.pb_uploadclick.Image = Resources.l_Share;
            this.pb_uploadclick.Size = new Size(this.pb_uploadclick.Image.Size.Width, this.pb_uploadclick.Image.Size.Height);
            this.l_service.Font
            =this.l_upload.Font
            = SoftwareDefined.font_L_18;
            this.p_service.BackgroundImage = Resources.ST_ManualPanel;
            this.pb_upload.BackgroundImage = Resources.U_off;
            this.setService();
            this.cb_service.setFont(SoftwareDefined.font_L_18);
            this.cb_service.setText_Color(SoftwareDefined.color_black);
            this.cb_service.select += new UC_Combobox2.Select_Event(this.changeitem);
            this.utb_URL.SetFont(SoftwareDefined.font_L_16, SoftwareDefined.color_black);
            this.utb_URL.SetPadding(10, 10, 0, 0);
            this.utb_URL.SetBackColor(SoftwareDefined.color_SFGray);
            this.utb_URL.setType(UC_MultipleTexbox.eImputType.All);
            this.utb_URL.setMultiLine(true);
            this.utb_URL.Visible = false;
            this.utb_URL.SetMaxLength(200);
            this.cb_service.BringToFront();
            // Centers the panel in the width right of a 212-pixel margin: with width 1890 and
            // panel 1044, (1890 - 1044 - 212) / 2 = 317, so X = Location.X + 529.
            this.p_service.Location = new Point(Location.X + 212 + (Size.Width - this.p_service.Size.Width - 212) / 2, 82);
            // Centers the upload picture under the panel horizontally and puts it flush with the
            // bottom edge of this control.
            this.pb_uploadclick.Location = new Point(this.p_service.Location.X + (this.p_service.Size.Width - this.pb_uploadclick.Size.Width) / 2, Size.Height - this.pb_uploadclick.Size.Height);
        }

        private void LoadCloudURL()
        {
            // Clearing first lets this run again after a URL is saved without duplicating entries;
            // a null or empty table leaves the list empty.
            cloudURL_List.Clear();
            DataTable dt = MainForm._DBObj.QueryCloudURL();
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    stCloudURL stURL;
                    stURL = new stCloudURL();
                    stURL.URLName = dt.Rows[i]["URLName"].ToString();
                    stURL.URL = dt.Rows[i]["URL"].ToString();
                    stURL.Order = dt.Rows[i]["URLOrder"].ToString();
                    cloudURL_List.Add(stURL);
                }
            }

        }

        private void setLabel()
        {
            this.l_service.Text = MainForm.rm.GetString("ST_Service");
            this.l_upload.Text = "ST_AutoUpload";
        }
        public void load()
        {
            String sItemName = String.Empty;
            this.cb_service.Clear_All_Item();
            foreach (stCloudURL cloudURL in cloudURL_List)
            {
                if (cloudURL.URLName == "Demo Site")
                    sItemName = MainForm.rm.GetString("ST_Site");
                else if (cloudURL.URLName == "Other")
                    sItemName = MainForm.rm.GetString("L_Injection_4");
                // The combobox value is the row's Order string, which changeitem later receives as
                // its argument.
                this.cb_service.addItem(sItemName, cloudURL.Order);
            }
            this.cb_service.setSelect("1");
            this.changeitem("1");
        }
        private void setService()
        {
            String sItemName = String.Empty;
            this.cb_service.Clear_All_Item();
            this.cb_service.setBackgroundImage(Resources.L_ComboBox_E_C);
            foreach (stCloudURL cloudURL in cloudURL_List)
            {
                if (cloudURL.URLName == "Demo Site")
                    sItemName = MainForm.rm.GetString("ST_Site");
                else if (cloudURL.URLName == "Other")
                    sItemName = MainForm.rm.GetString("L_Injection_4");
                this.cb_service.addItem(sItemName, cloudURL.Order);
            }
            // Always selects order "1" and applies it directly, so each rebuild, including the one
            // in reloadSize, resets the choice to that entry.
            this.cb_service.setSelect("1");
            this.changeitem("1");
        }
        #endregion
        #region ControlEvent
        private void pb_Upload_Click(Object sender, EventArgs e)
        {
            if (!this.bUpload)
            {
                this.pb_upload.BackgroundImage = Resources.U_on;
                bUpload = true;
            }
            else
            {
                this.pb_upload.BackgroundImage = Resources.U_off;
                bUpload = false;
            }
        }
        /// <summary>
        /// Stores s even when no entry matches; in that case the URL box keeps its previous
        /// visibility and text.
        /// </summary>
        private void changeitem(String s)
        {
            URL_Order = s;
            foreach (stCloudURL cloudURL in cloudURL_List)
            {
                if (cloudURL.Order == s)
                {
                    // Order "1" keeps its URL hidden and uneditable; any other entry shows the URL
                    // box so the user can edit it.
                    if (cloudURL.Order == "1")
                        this.utb_URL.Visible = false;
                    else
                        this.utb_URL.Visible = true;
                    // Filling the box even when hidden matters, because pb_uploadclick_Click reads
                    // the upload URL from it in both cases.
                    this.utb_URL.setValue(cloudURL.URL);
                    break;
                }
            }
        }
        #endregion

        #region PrivateMethod
        private void saveUISize()
        {
            this.Tag = new UI_info(this);
            this.p_service.Tag = new UI_info(this.p_service);
            foreach (Control c in this.Controls)
            {
                // Stretching is set here, after Init sized the upload picture to its image, so
                // later rescaling stretches images to the new bounds.
                if (c is PictureBox)
                {
                    ((PictureBox)c).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)c).BackgroundImageLayout = ImageLayout.Stretch;
                }
                UI_info info = new UI_info(c);

                c.Tag = info;
            }
        }
        private void p_service_Paint(Object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Needs saveUISize to have run first: every child's Tag is cast to UI_info, and the cast
        /// throws for any control without one.
        /// </summary>
        internal void reloadSize()
        {
            this.setLabel();
            this.setService();
            this.p_service.Size = Public_Function.getReSize(((UI_info)this.p_service.Tag).getSize());
            this.p_service.Location = Public_Function.getReLocation(((UI_info)this.p_service.Tag).getLocalPoint());
            foreach (Control c in this.Controls)
            {
                // Comboboxes resize themselves and only get a new location; all other controls get
                // location, size and font from their recorded values.
                if (c is UC_Combobox2)
                {
                    ((UC_Combobox2)c).reloadSize();
                    c.Location = Public_Function.getReLocation(((UI_info)c.Tag).getLocalPoint());
                }
                else
                {
                    if (c is UC_MultipleTexbox) ((UC_MultipleTexbox)c).reloadSize();
                    UI_info info = (UI_info)c.Tag;

                    c.Location = Public_Function.getReLocation(info.getLocalPoint());
                    c.Size = Public_Function.getReSize(info.getSize());
                    c.Font = Public_Function.getReFont(info.getFont());
                }
            }
        }

        #endregion
        private void pb_uploadclick_Click(object sender, EventArgs e)
        {
            // Check URL Format
            this.sURL = this.utb_URL.getValue();
            // Validation only applies when the URL is editable; for order "1" the stored URL is
            // uploaded as is.
            if (this.utb_URL.Visible)
            {
                // An invalid URL shows a modal message centered on the main form and returns
                // before anything is saved or uploaded.
                if (!CheckURLFormat(sURL))
                {
                    // Message & Return
                    G_Tick_MessageBox UnSave_MBox
                        = new G_Tick_MessageBox(MainForm.rm.GetString("ST_FormatError"), false, 1, false);
                    UnSave_MBox.StartPosition = FormStartPosition.Manual;
                    UnSave_MBox.Location = new Point(MainForm.Default.Location.X + (MainForm.Default.Size.Width - UnSave_MBox.Size.Width) / 2,
                                                     MainForm.Default.Location.Y + (MainForm.Default.Size.Height - UnSave_MBox.Size.Height) / 2);
                    UnSave_MBox.ShowDialog();
                    UnSave_MBox.Dispose();
                    return;
                }
                else
                {
                    // Saves the edited URL under the selected order, then reloads the list so
                    // cloudURL_List matches the database.
                    MainForm._DBObj.setCloudURL(URL_Order, this.sURL);
                    LoadCloudURL();
                }
            }
            // Disabled so a second upload can't start while RUN is working; RUN re-enables it when
            // done.
            this.pb_uploadclick.Enabled = false;
            msg = new G_MessageBox(Resources.Update_gif, MainForm.rm.GetString("ST_Upload_wait"));
            msg.StartPosition = FormStartPosition.Manual;
            msg.Location = new Point(MainForm.Default.Location.X + (MainForm.Default.Size.Width - msg.Size.Width) / 2, 
                                     MainForm.Default.Location.Y+ (MainForm.Default.Size.Height - msg.Size.Height)/2);
            // Show rather than ShowDialog keeps this handler from blocking, so the worker thread
            // can be started right after.
            msg.Show();
            Thread t      = new Thread(new ThreadStart(RUN));
            t.Start();
        }

        private bool CheckURLFormat(string strUrl)
        {
            Uri uriresult;
            bool bresult = Uri.TryCreate(strUrl, UriKind.Absolute, out uriresult)  && (uriresult.Scheme == Uri.UriSchemeHttp || uriresult.Scheme == Uri.UriSchemeHttps);

            return (bresult);
        }
        /// <summary>
        /// Runs on its own thread; it touches pb_uploadclick only through BeginInvoke.
        /// </summary>
        private void RUN()
        {
            // Get Data need Upload
            List<stMRecords> _MRdata = 
                MainForm._DBObj.getListNeedUpload(Properties.Settings.Default.UserNo);
            bool bDecision = true;
            Image image = Resources.ST__188;
            UploadStatus ulStatus = UploadStatus.Fail;
            String sMessage = String.Empty;
            // Upload
            if (_MRdata.Count > 0)
            {
                foreach (stMRecords record in _MRdata)
                {
                    // Uploads one record at a time; a success marks that record as uploaded right
                    // away, so records sent before a later failure stay marked.
                    ulStatus = wsClient.UpDate2TeleHealth(this.sURL, record);
                    switch (ulStatus)
                    {
                        case UploadStatus.Success:
                            MainForm._DBObj.ModifRecordisUpload(record.RecNo);
                            break;
                        case UploadStatus.Fail:
                        case UploadStatus.NetworkError:
                            bDecision = false;
                            break;
                    }
                    // Stops at the first Fail or NetworkError, so ulStatus afterwards holds the
                    // status that chose the message.
                    if (!bDecision)
                    {
                        break;
                    }
                }
                // When no record failed, every record in the list is marked as uploaded again
                // before the success message.
                if (bDecision)
                {
                    foreach (stMRecords record in _MRdata)
                    {
                        MainForm._DBObj.ModifRecordisUpload(record.RecNo);
                    }
                    sMessage = MainForm.rm.GetString("ST_UpLoadSuccess");
                }
                else
                {
                    image = Resources.H_warning;
                    // The warning text depends on the failing status: Fail gives the generic
                    // failure text, NetworkError the internet-check text.
                    if (ulStatus == UploadStatus.Fail) sMessage = MainForm.rm.GetString("ST_UpLoadFail");
                    else if (ulStatus == UploadStatus.NetworkError)
                    {
                        sMessage = MainForm.rm.GetString("ST_CheckInternet");
                        // The resource text holds a literal backslash-r-backslash-n sequence,
                        // which is turned into a real line break for display.
                        sMessage = sMessage.Replace(@"\r\n", Environment.NewLine);  // 字串 \r\n => 顯示新增一行
                    }
                }
            }
            else
            {
                // With nothing pending, no upload call is made and only the no-data message is
                // shown.
                sMessage = MainForm.rm.GetString("H_NoData");
            }
            msg.Update(image, sMessage, false);
            this.BeginInvoke((MethodInvoker)delegate { this.pb_uploadclick.Enabled = true; });
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls with their initial positions, sizes and event handlers, which
        /// Init partly overrides and saveUISize then records.
        /// </summary>
        private void InitializeComponent()
        {
            this.l_service = new System.Windows.Forms.Label();
            this.l_upload = new System.Windows.Forms.Label();
            this.pb_upload = new System.Windows.Forms.PictureBox();
            this.pb_uploadclick = new System.Windows.Forms.PictureBox();
            this.p_service = new System.Windows.Forms.PictureBox();
            this.utb_URL = new NewPCLink.General.UC_MultipleTexbox();
            this.cb_service = new NewPCLink.General.UC_Combobox2();
            ((System.ComponentModel.ISupportInitialize)(this.pb_upload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_uploadclick)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p_service)).BeginInit();
            this.SuspendLayout();
            // 
            // l_service
            // 
            this.l_service.AutoSize = true;
            this.l_service.Location = new System.Drawing.Point(561, 103);
            this.l_service.Name = "l_service";
            this.l_service.Size = new System.Drawing.Size(33, 12);
            this.l_service.TabIndex = 1;
            this.l_service.Text = "label1";
            // 
            // l_upload
            // 
            this.l_upload.AutoSize = true;
            this.l_upload.Location = new System.Drawing.Point(561, 323);
            this.l_upload.Name = "l_upload";
            this.l_upload.Size = new System.Drawing.Size(46, 12);
            this.l_upload.TabIndex = 1;
            this.l_upload.Text = "l_upload";
            // 
            // pb_upload
            // 
            this.pb_upload.Location = new System.Drawing.Point(563, 359);
            this.pb_upload.Name = "pb_upload";
            this.pb_upload.Size = new System.Drawing.Size(79, 43);
            this.pb_upload.TabIndex = 0;
            this.pb_upload.TabStop = false;
            this.pb_upload.Click += new System.EventHandler(this.pb_Upload_Click);
            // 
            // pb_uploadclick
            // 
            this.pb_uploadclick.Location = new System.Drawing.Point(941, 518);
            this.pb_uploadclick.Name = "pb_uploadclick";
            this.pb_uploadclick.Size = new System.Drawing.Size(49, 50);
            this.pb_uploadclick.TabIndex = 0;
            this.pb_uploadclick.TabStop = false;
            this.pb_uploadclick.Click += new System.EventHandler(this.pb_uploadclick_Click);
            // 
            // p_service
            // 
            this.p_service.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.p_service.Location = new System.Drawing.Point(529, 82);
            this.p_service.Name = "p_service";
            this.p_service.Size = new System.Drawing.Size(1044, 338);
            this.p_service.TabIndex = 3;
            this.p_service.TabStop = false;
            this.p_service.Paint += new System.Windows.Forms.PaintEventHandler(this.p_service_Paint);
            // 
            // utb_URL
            // 
            this.utb_URL.Location = new System.Drawing.Point(563, 215);
            this.utb_URL.Margin = new System.Windows.Forms.Padding(0);
            this.utb_URL.Name = "utb_URL";
            this.utb_URL.Size = new System.Drawing.Size(975, 79);
            this.utb_URL.TabIndex = 4;
            // 
            // cb_service
            // 
            this.cb_service.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.cb_service.Location = new System.Drawing.Point(563, 146);
            this.cb_service.Name = "cb_service";
            this.cb_service.Size = new System.Drawing.Size(371, 67);
            this.cb_service.TabIndex = 0;
            // 
            // ST_TeleHealth
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.utb_URL);
            this.Controls.Add(this.l_upload);
            this.Controls.Add(this.pb_upload);
            this.Controls.Add(this.l_service);
            this.Controls.Add(this.cb_service);
            this.Controls.Add(this.pb_uploadclick);
            this.Controls.Add(this.p_service);
            this.Name = "ST_TeleHealth";
            this.Size = new System.Drawing.Size(1890, 729);
            ((System.ComponentModel.ISupportInitialize)(this.pb_upload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_uploadclick)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p_service)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
