/*
 * Lets the user edit one logbook record: the first group control edits its two tags, the second
 * edits its note, and the OK image saves both to the database. The constructor records every
 * child's original geometry in its Tag. setValue stores the record, builds the reference-value
 * text and calls reloadSize, which rescales all children from that stored geometry and loads the
 * record into both groups. Leaving the screen, by the back image or after a successful save, is
 * reported to the host through events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;



namespace NewPCLink.LogBook
{
    public partial class L_Edit : UserControl
    {
        /// <summary>
        /// Raised by the back image, and after a successful save, so the host can return to the
        /// data list.
        /// </summary>
        internal delegate void changePage_Event();
        internal event changePage_Event change2DataDisplay;

        /// <summary>
        /// Relayed from the first group's change2Bolus event through change2Bolus.
        /// </summary>
        internal delegate void changeBolus_Event();
        internal event changeBolus_Event go2Bolus;
        internal delegate void go2BolusSetup_Event();
        internal event go2BolusSetup_Event go2BolusSet;

        /// <summary>
        /// Set by setValue. OK writes the note and tags back into it before saving, and reloadSize
        /// reads it, so setValue must run before either.
        /// </summary>
        L_Logbook.Log_Records edit_data;
        L_Form_ReferenceValue form_ReferenceValue;
        public L_Edit()
        {
         
            InitializeComponent();
            // saveUISize must follow InitializeComponent so that every child already exists and
            // gets a UI_info Tag, which reloadSize later casts.
            Init();
            saveUISize();
        }

        private void Init()
        {
            this.BackColor = Color.Transparent;
            label1.Text = MainForm.rm.GetString("L_EditLog");

            // Caps the editable note at 150 characters.
            uC_Edit_Group21.MaxLength(150);

            uC_Edit_Group11.change2Bolus += change2Bolus;

            // The info icon and the reference text share one visibility flag.
            pictureBoxInfo.Visible = lab_Reference.Visible = MainForm._sysDefine.IsShowRefValue;
        }
        private void change2Bolus()
        {
            go2Bolus();
        }
        private void pictureBox1_Click(object sender, EventArgs e)
        {          
            change2DataDisplay();

        }
        internal void setValue(L_Logbook.Log_Records _edit_data)
        {
            edit_data = _edit_data;


            if (MainForm._sysDefine.IsShowRefValue)
            {
                lab_Reference.Text = MainForm.rm.GetString("L_Reference_value");
                foreach (General.DataBase.stReferenceValue d in MainForm._stReferenceValue)
                {
                    // A row matches when its meter type number equals the record's, its parameter
                    // type equals the record's as uppercase hex (10 gives "A"), its lite flag is
                    // "1" and its data type is "0". Each match adds a line of the form "title
                    // content".
                    if (Convert.ToInt32(d.sMeterType) == (int)_edit_data.MeterType   &&
                        d.sPara1Type == _edit_data.iParameterType.ToString("X").ToUpper() &&
                        d.sIsLite == "1" && d.sDataType == "0")
                    {
                        lab_Reference.Text += Environment.NewLine + d.sTitle + " " + d.sContent;
                    }

                }
            }

            // Runs after edit_data is stored so the group controls receive the new record.
            reloadSize();
        }


        private void pictureBox2_Click(object sender, EventArgs e)
        {
           
            edit_data.sNote = uC_Edit_Group21.getValue();
            bool result=false;

            // For records without bIs_MRecord, result stays false, nothing is saved and the
            // failure message is shown.
            if (edit_data.bIs_MRecord)
            {               
                // The first group writes its tags straight into the record's fields by ref.
                uC_Edit_Group11.getValue(ref edit_data.OmitTag, ref edit_data.PCTag);
                //如果是只讀的資料就不該進來
                result = MainForm._DBObj.Modify_MRecord(Properties.Settings.Default.UserNo, edit_data.RecNo, edit_data.OmitTag,
                                 edit_data.PCTag, edit_data.sNote);
                
            }

            if (result)
            {
                using (General.G_Tick_MessageBox dlg = new General.G_Tick_MessageBox(MainForm.rm.GetString("ST_Success"), true, 1, false))
                {
                    dlg.ShowDialog();
                }
                // The screen returns to the data display only on success; on failure it stays open
                // for another try.
                change2DataDisplay();
                

            }
            else
            {                
                using (General.G_Tick_MessageBox dlg = new General.G_Tick_MessageBox(MainForm.rm.GetString("H_setup_Fail"), false, 1, false))
                {
                    dlg.ShowDialog();
                }
            }
        }

        private void pictureBoxInfo_Click(object sender, EventArgs e)
        {
            string header = MainForm.rm.GetString("L_Reference_value") + " - " + General.Public_Function.ParameterType2String(edit_data.MeterType, edit_data.iParameterType);
            List<string> infoC = new List<string>();
            List<string> infoV = new List<string>();
            string remarks = "";


            foreach (General.DataBase.stReferenceValue d in MainForm._stReferenceValue)
            {
                // IRT rows match on meter type alone; MP, BP, SPO2 and BW rows must also match the
                // hex parameter type. Rows with data type "0" become title/value pairs, and any
                // other matching row replaces remarks, so the last one wins. Rows of other meter
                // types are skipped.
                switch ((eMeterType)Convert.ToInt32(d.sMeterType))
                {
                    case eMeterType.IRT:
                        if (Convert.ToInt32(d.sMeterType) == (int)edit_data.MeterType)
                        {
                            if (d.sDataType == "0")
                            {
                                infoC.Add(d.sTitle);
                                infoV.Add(d.sContent);
                            }
                            else
                            {
                                remarks = d.sTitle + d.sContent;
                            }
                        }
                        break;
                    case eMeterType.MP:
                    case eMeterType.BP:
                    case eMeterType.SPO2:
                    case eMeterType.BW:
                        if (Convert.ToInt32(d.sMeterType) == (int)edit_data.MeterType &&
                            d.sPara1Type == edit_data.iParameterType.ToString("X").ToUpper())
                        {
                            if (d.sDataType == "0")
                            {
                                infoC.Add(d.sTitle);
                                infoV.Add(d.sContent);
                            }
                            else
                            {
                                remarks = d.sTitle + d.sContent;
                            }
                        }
                        break;

                    default: break;
                }
            }
            // A new window is made on each click, and the field keeps only the latest one.
            form_ReferenceValue = new L_Form_ReferenceValue();
            form_ReferenceValue.setData(header, infoC, infoV, remarks,edit_data.iParameterType);          
            form_ReferenceValue.Show();
            // Centres the window over the main form. A main form at (100,50) sized 1000×700 and a
            // window of 400×300 give (400,250).
            form_ReferenceValue.Location = new Point(
                    MainForm.Default.Location.X+(MainForm.Default.Size.Width - form_ReferenceValue.Size.Width)/2,
                    MainForm.Default.Location.Y+(MainForm.Default.Size.Height - form_ReferenceValue.Size.Height)/2);

        }
        #region >>> SizeUtili <<<
        /// <summary>
        /// 紀錄初始的UISizeInfo
        /// </summary>
        private void saveUISize()
        {

            // The Tag holds the control's geometry at design size, which reloadSize scales from.
            this.Tag = new General.UI_info(this);

            foreach (Control c in this.Controls)
            {
                General.UI_info ss = new General.UI_info(c);
                c.Tag = ss;
            }
        }

        /// <summary>
        /// 依照coor來換算目前應該要在哪的大小
        /// </summary>
        internal void reloadSize()
        {
            label1.Text = MainForm.rm.GetString("L_EditLog");

            this.Size = General.Public_Function.getReSize(((General.UI_info)this.Tag).getSize());
            this.BackgroundImageLayout = ImageLayout.Stretch;

            // Loads the record into both groups; edit_data must already be set.
            uC_Edit_Group11.setValue(edit_data);          
            uC_Edit_Group21.setValue(edit_data.sNote);
            

            // Each child is placed, sized and given its font from the UI_info saved in its Tag, so
            // any child added later needs such a Tag as well.
            foreach (Control c in this.Controls)
            {
                if (c is PictureBox)
                {
                    ((PictureBox)c).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)c).BackgroundImageLayout = ImageLayout.Stretch;
                }
                General.UI_info ss = (General.UI_info)c.Tag;
                c.Location = General.Public_Function.getReLocation(ss.getLocalPoint());
                c.Size = General.Public_Function.getReSize(ss.getSize());
                c.Font = General.Public_Function.getReFont(ss.getFont());
            }
        }
        #endregion
    }
}
