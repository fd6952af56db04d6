/*
 * Shows a three-step manual import page and imports meter readings from a CSV file picked by
 * clicking the step-three picture. The constructor lays out localized labels, then stores each
 * panel child's baseline geometry in its Tag so that reloadSize can recompute sizes, positions and
 * fonts through Public_Function. A click reads the file with OpenCSV into a DataTable, checks the
 * header order against ManualColumns, the app version in the first row and the required fields,
 * then maps each row to an stMRecords. The records go to MainForm._DBObj.MRecords_Insert, and on
 * success GoHome receives them with the current user number; a failed check, a false insert result
 * or an exception ends in the format-error message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using NewPCLink.General;
using NewPCLink.Properties;


namespace NewPCLink.Setting
{
    public class ST_Manual : UserControl
    {
        #region 生命周期

        /// <summary>
        /// The order matters: setTotal must run before saveUISize, so that the baseline captured in
        /// each Tag holds the computed layout and not the designer positions that setTotal
        /// overwrites.
        /// </summary>
        public ST_Manual()
        {
            InitializeComponent();
            setTotal();
            saveUISize();
        }

        /// <summary>
        /// Places three step numbers at x=16 and their texts at x=148, one row every 100 pixels
        /// starting at y=30, so the rows land at y=30, 130 and 230.
        /// </summary>
        void setTotal()
        {
            int PointY = 30, lineHeight = 100;
            labeltype(l_StepOne, MainForm.rm.GetString("ST_Step1"), SoftwareDefined.font_L_28, SoftwareDefined.color_black, 16, PointY);
            labeltype(l_StepTwo, MainForm.rm.GetString("ST_Step2"), SoftwareDefined.font_L_28, SoftwareDefined.color_black, 16, PointY + lineHeight);
            labeltype(l_StepThree, MainForm.rm.GetString("ST_Step3"), SoftwareDefined.font_L_28, SoftwareDefined.color_black, 16, PointY + lineHeight * 2);

            labeltype(l_Download, MainForm.rm.GetString("ST_Step1Text"), SoftwareDefined.font_L_28, SoftwareDefined.color_black, 148, PointY);
            labeltype(l_Select, MainForm.rm.GetString("ST_Step2Text"), SoftwareDefined.font_L_28, SoftwareDefined.color_black, 148, PointY + lineHeight);
            labeltype(l_Step3Content, MainForm.rm.GetString("ST_Step3Text"), SoftwareDefined.font_L_28, SoftwareDefined.color_black, 148, PointY + lineHeight * 2);

            pb_StepThree.Image = Resources.ST_import_icon;
            pb_StepThree.Size = new Size(pb_StepThree.Image.Size.Width, pb_StepThree.Image.Size.Height);
            // The import picture sits 30 pixels right of the auto-sized step-three text, raised by
            // a third of the image height, so it depends on that label's width after its text and
            // font are set.
            pb_StepThree.Location = new Point(l_Step3Content.Location.X + l_Step3Content.Width + 30, l_Step3Content.Location.Y - pb_StepThree.Image.Height / 3);

            // Centres the panel in the width left after a 212-pixel strip; with the designer sizes
            // 1890 and 1044 and a zero Location this gives x = 212 + (1890 - 1044 - 212) / 2 =
            // 529, with y fixed at 82.
            p_Manual.Location = new Point(this.Location.X + 212 + (this.Size.Width - p_Manual.Size.Width - 212) / 2, 82);
        }

        /// <summary>
        /// Reapplies only the localized texts, leaving fonts and positions to reloadSize, which
        /// calls this after changing fonts so the auto-sized labels measure again.
        /// </summary>
        void setLabel()
        {
            l_StepOne.Text = MainForm.rm.GetString("ST_Step1");
            l_StepTwo.Text = MainForm.rm.GetString("ST_Step2");
            l_StepThree.Text = MainForm.rm.GetString("ST_Step3");

            l_Download.Text = MainForm.rm.GetString("ST_Step1Text");
            l_Select.Text = MainForm.rm.GetString("ST_Step2Text");
            l_Step3Content.Text = MainForm.rm.GetString("ST_Step3Text");
        }

        void labeltype(Label l, string s, Font f, Color c, int _x, int _y)
        {
            l.Text = s; l.Font = f; l.ForeColor = c; l.Location = new Point(_x, _y);
        }

        /// <summary>
        /// Builds an untyped DataTable from a UTF-8 CSV: the first line supplies column names, each
        /// later line becomes a row, and quotes are stripped instead of parsed, so a comma inside a
        /// quoted field still splits it.
        /// </summary>
        private DataTable OpenCSV(string filePath)
        {
            DataTable dt = new DataTable();
            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fs, Encoding.UTF8);
            try
            {
            string sLine = "";
            string[] strings = null;
            string[] column = null;
            int columnCount = 0;

            bool FirstLine = true;
            while (null != (sLine = sr.ReadLine()))
            {
                // The header fixes columnCount, so every later row is read against that count,
                // whatever number of fields the line itself has.
                if (FirstLine)
                {
                    column = sLine.Split(',');
                    FirstLine = false;
                    columnCount = column.Length;
                    for (int i = 0; i < columnCount; i++)
                    {
                        column[i] = column[i].Replace("\"", "");
                        DataColumn datacolumn = new DataColumn(column[i]);
                        dt.Columns.Add(datacolumn);
                    }
                }
                else
                {
                    strings = sLine.Split(',');
                    DataRow datarow = dt.NewRow();
                    for (int i = 0; i < columnCount; i++)
                    {
                        try
                        {
                            // When a line has fewer fields than the header, indexing strings
                            // throws and the catch treats the row as continuing onto the following
                            // physical lines.
                            datarow[i] = strings[i].Replace("\"", "");
                        }
                        catch
                        {
                            string Row = string.Empty;
                            // Appends following lines, quotes removed and each ended by a line
                            // break, until the text holds "I_" or "A_". Example: a line ending
                            // "...,SN1,first" leaves AppVersion missing; the next line
                            // "second,I_1.4.9" makes Note "first\r\nsecond" and AppVersion
                            // "I_1.4.9\r\n", trailing break included.
                            while (!(Row.Contains("I_") | Row.Contains("A_")))
                            {
                                Row += sr.ReadLine().Replace("\"", "") + "\r\n";
                            }
                            string[] Note_App = Row.Split(',');
                            datarow[i - 1] += "\r\n" + Note_App[0];
                            datarow[i] = Note_App[1];
                        }


                    }
                    dt.Rows.Add(datarow);
                }
            }

            // strings is non-null only once a data row was read, so a header-only file gets no
            // sort. The sort is on the third header, in descending order, and applies to
            // DefaultView only; pb_StepThree_Click walks dt.Rows, so it sees file order.
            if (strings != null && strings.Length > 0)
            {
                dt.DefaultView.Sort = column[2] + " DESC";
            }
            return dt;
            }
            finally
            {
                sr.Close();
                fs.Close();
            }
        }

        #endregion

        #region 数据

        /// <summary>
        /// The member order is the header order the import expects: column i's name must contain
        /// the name of member i, and columns past the last member are compared against the bare
        /// number, as in "11".
        /// </summary>
        public enum ManualColumns
        {
            No,
            Date,
            Time,
            Type,
            Value,
            Unit,
            Period,
            RawValue,
            MeterSN,
            Note,
            AppVersion,
        }

        private MainForm _Main = new MainForm();
        /// <summary>
        /// Raised after a successful database insert with the imported records and the user number
        /// from Settings.
        /// </summary>
        internal delegate void GoHome_Event(List<stMRecords> ManualRecord, int UserNo);
        internal event GoHome_Event GoHome;

        #endregion

        #region UI

        /// <summary>
        /// Snapshots the panel and every child at this moment into a UI_info in Tag, and switches
        /// picture boxes to stretch so their images follow later size changes.
        /// </summary>
        void saveUISize()
        {
            p_Manual.Tag = new UI_info(p_Manual);
            foreach (Control item in p_Manual.Controls)
            {
                if (item is PictureBox)
                {
                    (item as PictureBox).SizeMode = PictureBoxSizeMode.StretchImage;
                    (item as PictureBox).BackgroundImageLayout = ImageLayout.Stretch;
                }
                UI_info info = new UI_info(item);
                item.Tag = info;
            }
        }

        /// <summary>
        /// Reads only the values stored by saveUISize, never the current ones; a child added to
        /// p_Manual after construction has no UI_info in Tag and would fail the cast here.
        /// </summary>
        internal void reloadSize()
        {
            p_Manual.Size = Public_Function.getReSize((p_Manual.Tag as UI_info).getSize());
            foreach (Control item in p_Manual.Controls)
            {
                UI_info info = (UI_info)item.Tag;
                item.Location = Public_Function.getReLocation(info.getLocalPoint());
                item.Size = Public_Function.getReSize(info.getSize());
                item.Font = Public_Function.getReFont(info.getFont());
            }
            p_Manual.Location = Public_Function.getReLocation((p_Manual.Tag as UI_info).getLocalPoint());
            setLabel();
            // Placed again after setLabel because the stored location cannot follow the label's
            // new width; the vertical offset still uses the image's own height rather than the
            // resized box.
            pb_StepThree.Location = new Point(l_Step3Content.Location.X + l_Step3Content.Width + Public_Function.getReSizeLength(30), l_Step3Content.Location.Y - pb_StepThree.Image.Height / 3);

        }

        #endregion

        #region 控件事件
        /// <summary>
        /// Nothing happens if the dialog is cancelled. Any exception inside the try, including ones
        /// thrown by GoHome handlers, shows the format-error box, even after the success box has
        /// already been shown.
        /// </summary>
        private void pb_StepThree_Click(object sender, EventArgs e)
        {
            List<stMRecords> record = new List<stMRecords>();
            List<stMRecords> record_column = new List<stMRecords>();
            DataTable dt = new DataTable();
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "CSV Files (.csv)|*.csv";
            openFileDialog1.FilterIndex = 1;
            string verision = string.Empty;
            bool success = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    dt = OpenCSV(openFileDialog1.FileName);
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        // Containment, not equality, so a header such as "MeterSN (x)" still
                        // matches; Note is the only position allowed a mismatch.
                        if (!(dt.Columns[i].ToString().Contains(((ManualColumns)i).ToString())))
                        {
                            if (((ManualColumns)i).ToString()=="Note")
                            {
                                continue;
                            }
                            throw new Exception();
                        }
                    }
                    foreach (DataRow dr in dt.Rows)
                    {
                        // The version always comes from the first row, so every pass of this loop
                        // gives the same verdict; only the blank-field check depends on the
                        // current row.
                        verision = dt.Rows[0]["AppVersion"].ToString();
                        switch (verision.Substring(0, 1).ToUpper())
                        {
                            case "I":
                                // Drops the two-character prefix and the dots and compares as an
                                // integer: "I_1.4.9" gives 149 and passes, while "A_1.2.8" gives
                                // 128 and fails the 129 bound.
                                if (Convert.ToInt32(verision.Substring(2, verision.Length - 2).Replace(".", "")) >= 149)
                                {
                                    success = true;
                                }
                                else
                                {
                                    success = false;
                                }
                                break;
                            case "A":
                                if (Convert.ToInt32(verision.Substring(2, verision.Length - 2).Replace(".", "")) >= 129)
                                {
                                    success = true;
                                }
                                else
                                {
                                    success = false;
                                }
                                break;
                            default:
                                success = false;
                                break;
                        }
                        // Both branches require the first eight columns (No through RawValue) to
                        // be non-blank, for 11 - 3 = 8 and 10 - 2 = 8, leaving MeterSN, Note and
                        // AppVersion optional.
                        if (dt.Columns.Count == 11)
                        {
                            for (int i = 0; i < dt.Columns.Count - 3; i++)
                            {
                                if (dr[i].ToString().Trim() == string.Empty)
                                {
                                    success = false;
                                    throw new Exception();
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < dt.Columns.Count - 2; i++)
                            {
                                if (dr[i].ToString().Trim() == string.Empty)
                                {
                                    success = false;
                                    throw new Exception();
                                }
                            }
                        }
                    }
                    // A file with no data rows skips the checks above, so success stays true and
                    // the insert branch below runs.
                    if (success)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            stMRecords r = new stMRecords();
                            r.UserNo = Settings.Default.UserNo;
                            // Parsing uses the current culture. In a custom format string, "." is
                            // literal while ":" becomes the culture's time separator, hence the
                            // replacements that turn "." or "," back into ":".
                            r.mDate = Convert.ToDateTime(dr["Date"]).ToString("yyyy.MM.dd").Replace("/", ".");
                            r.mTime = Convert.ToDateTime(dr["Time"]).ToString("HH:mm:ss").Replace(".", ":").Replace(",", ":");
                            int type = 0;
                            // Type codes are matched without case; BG and GLU share 0, and an
                            // unknown code also stays 0.
                            switch (dr["Type"].ToString().ToUpper())
                            {
                                case "BG":
                                    type = 0;
                                    break;
                                case "GLU":
                                    type = 0;
                                    break;
                                case "HCT":
                                    type = 6;
                                    break;
                                case "KET":
                                    type = 7;
                                    break;
                                case "UA":
                                    type = 8;
                                    break;
                                case "CHOL":
                                    type = 9;
                                    break;
                                case "LAC":
                                    type = 12;
                                    break;
                                case "TG":
                                    type = 13;
                                    break;
                                case "HB":
                                    type = 11;
                                    break;
                                default:
                                    break;
                            }
                            r.iPara1Type = type;
                            // Trailing ".00" is dropped, then the value must parse as an integer:
                            // "120.00" passes as "120", "120.5" rejects the whole file. Reusing
                            // type as the out target does not change iPara1Type, which was already
                            // copied.
                            r.Para1Value = dr["RawValue"].ToString().Replace(".00", "");
                            r.datetime = Public_Function.Convert2DT(r.mDate, r.mTime);
                            if (!int.TryParse(r.Para1Value, out type))
                            {
                                success = false;
                                throw new Exception();
                            }
                            r.iPara2Type = -1;
                            r.Para2Value = "";
                            int period = 0;
                            // Period names map to MeterTag codes 0 to 6; an unknown name falls
                            // back to 0, the same as GEN.
                            switch (dr["Period"].ToString().ToUpper())
                            {
                                case "GEN":
                                    period = 0;
                                    break;
                                case "AC":
                                    period = 1;
                                    break;
                                case "PC":
                                    period = 2;
                                    break;
                                case "QC":
                                    period = 3;
                                    break;
                                case "EXERCISE":
                                    period = 4;
                                    break;
                                case "BEDTIME":
                                    period = 5;
                                    break;
                                case "FASTING":
                                    period = 6;
                                    break;
                                default:
                                    break;
                            }
                            string value = string.Empty;
                            // Only the LO and HI markers are kept, as "1" and "2"; any numeric
                            // reading gives "0", and the number itself comes from RawValue.
                            switch (dr["Value"].ToString().ToUpper())
                            {
                                case "LO":
                                    value = "1";
                                    break;
                                case "HI":
                                    value = "2";
                                    break;
                                default:
                                    value = "0";
                                    break;
                            }
                            r.ValueRange = value;
                            r.MeterTag = period.ToString();
                            r.OmitTag = "0";
                            r.InsulinAmount = "0";
                            r.DataFrom = "1";
                            r.LastImport = eLastImport.Last_Import;
                            string note = string.Empty;
                            try
                            {
                                // Notes are cut to 50 characters; a table without a Note column
                                // throws on the lookup, and the catch stores an empty note
                                // instead.
                                if (dr["Note"].ToString().Length > 50)
                                    note = dr["Note"].ToString().Substring(0, 50);
                                else note = dr["Note"].ToString();
                            }
                            catch { note = string.Empty; }
                            r.Notes = note;
                            r.SN = dr["MeterSN"].ToString();
                            record.Add(r);
                        }
                        // With no rows, a single record carrying only UserNo is inserted, while
                        // GoHome still receives the empty list.
                        if (record.Count == 0)
                        {
                            List<stMRecords> stM = new List<stMRecords>();
                            stMRecords r = new stMRecords();
                            r.UserNo = Settings.Default.UserNo;
                            stM.Add(r);
                            success = MainForm._DBObj.MRecords_Insert(stM, true);
                        }
                        else
                        {
                            success = MainForm._DBObj.MRecords_Insert(record, true);
                        }
                        if (success)
                        {
                            ImportSuccess();
                            GoHome(record, Settings.Default.UserNo);
                        }
                    }
                    if (!success)
                    {
                        ImportFail();
                    }

                }
                catch (Exception)
                {
                    ImportFail();
                }

            }
        }
        /// <summary>
        /// Shows the localized success text modally and disposes the box once it closes.
        /// </summary>
        private void ImportSuccess()
        {
            G_Tick_MessageBox messageBox = new G_Tick_MessageBox(MainForm.rm.GetString("H_ImportSuccess"), true, 1, false);
            messageBox.ShowDialog();
            messageBox.Dispose();
        }
        /// <summary>
        /// Same message box as ImportSuccess, with the format-error text and false as the second
        /// argument.
        /// </summary>
        private void ImportFail()
        {
            G_Tick_MessageBox messageBox = new G_Tick_MessageBox(MainForm.rm.GetString("ST_FormatError"), false, 1, false);
            messageBox.ShowDialog();
            messageBox.Dispose();
        }
        #endregion

        #region 设计器

        private PictureBox pb_StepThree;
        private Label l_StepThree;
        private Label l_StepTwo;
        private Label l_StepOne;
        private Panel p_Manual;
        private Label l_Select;
        private Label l_Download;
        private Label l_Step3Content;
        /// <summary>
        /// InitializeComponent never assigns components, so Dispose disposes nothing from it; the
        /// child controls are disposed by the base Control.
        /// </summary>
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label texts and most positions set here are replaced by setTotal; the panel size
        /// 1044x338 and control width 1890 are the designer values that setTotal's centering reads.
        /// </summary>
        private void InitializeComponent()
        {
            this.pb_StepThree = new PictureBox();
            this.l_StepThree = new Label();
            this.l_StepTwo = new Label();
            this.l_StepOne = new Label();
            this.p_Manual = new Panel();
            this.l_Step3Content = new Label();
            this.l_Select = new Label();
            this.l_Download = new Label();
            ((ISupportInitialize)this.pb_StepThree).BeginInit();
            this.p_Manual.SuspendLayout();
            this.SuspendLayout();
            // pb_StepThree
            this.pb_StepThree.BackColor = Color.White;
            this.pb_StepThree.BackgroundImageLayout = ImageLayout.None;
            this.pb_StepThree.Location = new Point(440, 143);
            this.pb_StepThree.Margin = new Padding(2);
            this.pb_StepThree.Name = "pb_StepThree";
            this.pb_StepThree.Size = new Size(70, 70);
            this.pb_StepThree.TabIndex = 6;
            this.pb_StepThree.TabStop = false;
            this.pb_StepThree.Click += new EventHandler(this.pb_StepThree_Click);
            // l_StepThree
            this.l_StepThree.AutoSize = true;
            this.l_StepThree.BackColor = Color.White;
            this.l_StepThree.Location = new Point(112, 166);
            this.l_StepThree.Margin = new Padding(2, 0, 2, 0);
            this.l_StepThree.Name = "l_StepThree";
            this.l_StepThree.Size = new Size(33, 12);
            this.l_StepThree.TabIndex = 2;
            this.l_StepThree.Text = "label3";
            // l_StepTwo
            this.l_StepTwo.AutoSize = true;
            this.l_StepTwo.BackColor = Color.White;
            this.l_StepTwo.Location = new Point(112, 105);
            this.l_StepTwo.Margin = new Padding(2, 0, 2, 0);
            this.l_StepTwo.Name = "l_StepTwo";
            this.l_StepTwo.Size = new Size(33, 12);
            this.l_StepTwo.TabIndex = 1;
            this.l_StepTwo.Text = "label2";
            // l_StepOne
            this.l_StepOne.AutoSize = true;
            this.l_StepOne.BackColor = Color.White;
            this.l_StepOne.Location = new Point(112, 51);
            this.l_StepOne.Margin = new Padding(2, 0, 2, 0);
            this.l_StepOne.Name = "l_StepOne";
            this.l_StepOne.Size = new Size(33, 12);
            this.l_StepOne.TabIndex = 0;
            this.l_StepOne.Text = "label1";
            // p_Manual
            this.p_Manual.BackgroundImage = Resources.ST_ManualPanel;
            this.p_Manual.BackgroundImageLayout = ImageLayout.Stretch;
            this.p_Manual.Controls.Add(this.l_Step3Content);
            this.p_Manual.Controls.Add(this.l_Select);
            this.p_Manual.Controls.Add(this.l_Download);
            this.p_Manual.Controls.Add(this.pb_StepThree);
            this.p_Manual.Controls.Add(this.l_StepThree);
            this.p_Manual.Controls.Add(this.l_StepTwo);
            this.p_Manual.Controls.Add(this.l_StepOne);
            this.p_Manual.Location = new Point(20, 60);
            this.p_Manual.Margin = new Padding(2);
            this.p_Manual.Name = "p_Manual";
            this.p_Manual.Size = new Size(1044, 338);
            this.p_Manual.TabIndex = 1;
            // l_Step3Content
            this.l_Step3Content.AutoSize = true;
            this.l_Step3Content.BackColor = Color.White;
            this.l_Step3Content.Location = new Point(269, 197);
            this.l_Step3Content.Name = "l_Step3Content";
            this.l_Step3Content.Size = new Size(33, 12);
            this.l_Step3Content.TabIndex = 10;
            this.l_Step3Content.Text = "label2";
            // l_Select
            this.l_Select.AutoSize = true;
            this.l_Select.BackColor = Color.White;
            this.l_Select.Location = new Point(269, 166);
            this.l_Select.Name = "l_Select";
            this.l_Select.Size = new Size(33, 12);
            this.l_Select.TabIndex = 9;
            this.l_Select.Text = "label2";
            // l_Download
            this.l_Download.AutoSize = true;
            this.l_Download.BackColor = Color.White;
            this.l_Download.Location = new Point(269, 68);
            this.l_Download.Name = "l_Download";
            this.l_Download.Size = new Size(33, 12);
            this.l_Download.TabIndex = 8;
            this.l_Download.Text = "label1";
            // ST_Manual
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.p_Manual);
            this.Margin = new Padding(2);
            this.Name = "ST_Manual";
            this.Size = new Size(1890, 729);
            ((ISupportInitialize)this.pb_StepThree).EndInit();
            this.p_Manual.ResumeLayout(false);
            this.p_Manual.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
