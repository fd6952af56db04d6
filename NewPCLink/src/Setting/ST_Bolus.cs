/*
 * Builds and runs the bolus settings panel: five numeric boxes (maximum, duration, ISF,
 * carbohydrate, target) beside a read-only note. Bolus_value loads the current user's profile from
 * MainForm._DBObj into the boxes and snapshots their texts in InitArr. The Leave handlers,
 * checkValue, BlankCheck and TargetCheck mark format and range errors on each box. ValueCheck
 * saves through setUserProfile_Bolus and then either shows a success box or raises ToLogBolus.
 * LeaveCheck compares the snapshot with the current texts before the page is left. saveUISize
 * stores the layout made by Init in each control's Tag, and reloadSize rescales from it.
 */
using NewMSChart.DataDefine;
using NewPCLink.Properties;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NewPCLink.Setting
{
     public partial class ST_Bolus : UserControl
    {
         /// <summary>
         /// f1 is used for the note title and the note's base text, and f2 for the note body below
         /// the title.
         /// </summary>
         private Font f1 = General.SoftwareDefined.font_B_20;
         private Font f2 = General.SoftwareDefined.font_L_16;
         private Font f3 = General.SoftwareDefined.font_B_14;
         /// <summary>
         /// Inner padding, in unscaled pixels, between the note panel's edge and its docked text
         /// box; reloadSize rescales it with getReSizeLength.
         /// </summary>
         int iPadding = 25;
        /// <summary>
        /// 在製作new釐回前需要用到的東西
        /// </summary>
        public ST_Bolus()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            Init();
            Comment();

            // This runs last so the sizes, positions and fonts stored in each Tag are the finished
            // layout from Init and Comment, which reloadSize later scales from.
            saveUISize();
        }
        /// <summary>
        /// 元件預先處理
        /// </summary>
        void Init()//init
        {
            DoubleBuffered = true;
            //設定字體label
            LabelType(l_Maximum, MainForm.rm.GetString("ST_Maximim"), General.SoftwareDefined.font_L_16, General.SoftwareDefined.color_black, 25, 25);
            // The five row titles sit at X 25 and step down 60 pixels from Y 25, matching the
            // 60-pixel spacing of the input boxes placed below.
            LabelType(l_Duration, MainForm.rm.GetString("ST_Duration"), General.SoftwareDefined.font_L_16, General.SoftwareDefined.color_black, 25, 85);
            LabelType(l_ISF, MainForm.rm.GetString("ST_ISF"), General.SoftwareDefined.font_L_16, General.SoftwareDefined.color_black, 25, 145);
            LabelType(l_Carbohydrate, MainForm.rm.GetString("ST_Carbohydrate"), General.SoftwareDefined.font_L_16, General.SoftwareDefined.color_black, 25, 205);
            LabelType(l_Target, MainForm.rm.GetString("ST_TG"), General.SoftwareDefined.font_L_16, General.SoftwareDefined.color_black, 25, 265);
            //設定輸入格子

            utbType(utb_Maximum, General.SoftwareDefined.font_B_24, General.SoftwareDefined.color_SFGray, l_Maximum.Location.X + 350, 10);
            // Each box after the first copies the previous box's X and sits 60 pixels lower. With
            // the first box at X 25 + 350 = 375 and Y 10, the rows land at Y 10, 70, 130, 190 and
            // 250, so these calls must follow the first box's utbType.
            utbType(utb_Duration, General.SoftwareDefined.font_B_24, General.SoftwareDefined.color_SFGray, utb_Maximum.Location.X, utb_Maximum.Location.Y + 60);
            utbType(utb_ISF, General.SoftwareDefined.font_B_24, General.SoftwareDefined.color_SFGray, utb_Duration.Location.X, utb_Duration.Location.Y + 60);
            utbType(utb_Carbotydrate, General.SoftwareDefined.font_B_24, General.SoftwareDefined.color_SFGray, utb_ISF.Location.X, utb_ISF.Location.Y + 60);
            utbType(utb_Target, General.SoftwareDefined.font_B_24, General.SoftwareDefined.color_SFGray, utb_Carbotydrate.Location.X, utb_Carbotydrate.Location.Y + 60);
            //設定尾部Label
            LabelType(l_units, MainForm.rm.GetString("ST_Unit_s"), General.SoftwareDefined.font_L_16, General.SoftwareDefined.color_black, utb_Maximum.Location.X + utb_Maximum.Size.Width + 15, 25);
            // Unit labels are placed 15 pixels right of their box's right edge, so they need
            // utbType to have already set each box's Size; the target row's unit label is placed
            // separately as l_mgdl.
            LabelType(l_hr, MainForm.rm.GetString("ST_hr"), General.SoftwareDefined.font_L_16, General.SoftwareDefined.color_black, utb_Duration.Location.X + utb_Duration.Size.Width + 15, 85);
            LabelType(l_mgdlu, MainForm.rm.GetString("ST_mgdLU"), General.SoftwareDefined.font_L_16, General.SoftwareDefined.color_black, utb_ISF.Location.X + utb_ISF.Size.Width + 15, 145);
            LabelType(l_gu, MainForm.rm.GetString("ST_gU"), General.SoftwareDefined.font_L_16, General.SoftwareDefined.color_black, utb_Carbotydrate.Location.X + utb_Carbotydrate.Size.Width + 15, 205);
            //設定按鈕
            pb_Bolus_click.Image = Resources.ST_bolus_button;
            // The button takes its image's pixel size and sits 70 pixels below the target box;
            // with the target box at Y 250 that is Y 320.
            pb_Bolus_click.Size = new Size(pb_Bolus_click.Image.Size.Width, pb_Bolus_click.Image.Size.Height);
            pb_Bolus_click.Location = new Point(utb_Target.Location.X,utb_Target.Location.Y+70);
            pb_Bolus_click.BackColor = General.SoftwareDefined.color_white;
            
            
            //設定備註文字格
            rtb_Comment.Location = new Point(0, 0);
            // Docking makes the text box fill the note panel, so the panel's Padding set next
            // becomes the margin around the text.
            rtb_Comment.Dock = DockStyle.Fill;
            pl_Comment.Padding = new Padding(iPadding);
            // Centres p_Bolus, shifted right by 212, in the width left after the panel, the note
            // frame and a 50-pixel gap. With the designer sizes (control 1890, p_Bolus 649,
            // pb_Comment 570) and X 0: (1890 - 649 - 570 - 50 - 212) / 2 = 204 by integer
            // division, so X = 212 + 204 = 416; Y is fixed at 82.
            p_Bolus.Location = new Point(Location.X+212 + ((Size.Width -p_Bolus.Size.Width - pb_Comment.Size.Width -50- 212) / 2), 82);
            pl_Comment.BackColor = General.SoftwareDefined.color_SFGray;
            // The note panel starts 50 pixels right of p_Bolus and is bottom-aligned with it using
            // the frame's height. With Y 82, panel height 405 and frame height 286: Y = 82 + 405 -
            // 286 + 4 = 205.
            pl_Comment.Location = new Point(p_Bolus.Location.X + p_Bolus.Size.Width+50, p_Bolus.Location.Y +p_Bolus.Size.Height- pb_Comment.Size.Height + 4);
            // The framing picture sits 4 pixels up and left of the note panel, so its image
            // surrounds the panel.
            pb_Comment.Location = new Point(pl_Comment.Location.X - 4, pl_Comment.Location.Y - 4);
            //設定mg/dL ,mmol/L
            l_mgdl.Location = new Point(utb_Target.Location.X + utb_Target.Size.Width + General.Public_Function.getReSizeLength( 15), General.Public_Function.getReSizeLength( 265));
            // Unlike the other unit labels, l_mgdl's offsets pass through getReSizeLength here,
            // and its text is only filled in by unit_change.
            l_mgdl.Font = General.SoftwareDefined.font_L_16;
            //設定OK-Label
            pb_click_ok.BackgroundImage = Resources.ST_ok_click;
            pb_click_ok.Size = new Size(pb_click_ok.Size.Width, pb_click_ok.Size.Height);
            // The OK picture is bottom-aligned to the control: Y = 729 - 99 = 630 with the
            // designer heights. Its X is p_Bolus.X + 570 + (649 - 241 - 570) / 2 = p_Bolus.X +
            // 489.
            pb_click_ok.Location = new Point(p_Bolus.Location.X+pb_Comment.Size.Width + (p_Bolus.Size.Width - pb_click_ok.Size.Width - pb_Comment.Size.Width) / 2, Size.Height - pb_click_ok.Size.Height);

            // Caps every input box inside p_Bolus at five characters, the same limit utbType sets.
            foreach (Control cls in p_Bolus.Controls)
            {
                if (cls is General.UC_MultipleTexbox)
                {
                    General.UC_MultipleTexbox now_utb = cls as General.UC_MultipleTexbox;
                    now_utb.SetMaxLength(5);
                }
            }

            pb_Comment.Image = Resources.ST_BolusComment;
        }
        /// <summary>
        /// Called when the glucose unit changes. The target row's unit label shows the current
        /// glucose unit, and the boxes are reloaded because the stored target is shown either as
        /// mg/dL or as one-decimal mmol/L depending on BG_Unit.
        /// </summary>
        internal void unit_change()
        {
            DoubleBuffered = true;
            l_mgdl.Text = General.Public_Function.getMPUnit(MPParaTypeEnum.Glucose);
            l_mgdl.BackColor = General.SoftwareDefined.color_white;
            Bolus_value();
        }
        /// <summary>
        /// Fills the five boxes from the current user's stored profile and makes those texts the
        /// baseline that LeaveCheck compares against.
        /// </summary>
        public void Bolus_value()
        {
            DoubleBuffered = true;
            _User_Profile = new stUserProfile();
            if (_User_Profile != null)
            {
                // The profile is looked up by the user number from application settings; the four
                // non-target values are shown with their default ToString text.
                _User_Profile = MainForm._DBObj.getUserProfile(Properties.Settings.Default.UserNo.ToString());
                utb_Maximum.setValue(_User_Profile.B_MaxDose.ToString());
                utb_Duration.setValue(_User_Profile.B_DIA.ToString());
                utb_ISF.setValue(_User_Profile.B_ISF.ToString());
                utb_Carbotydrate.setValue(_User_Profile.B_ICR.ToString());
                if(Properties.Settings.Default.BG_Unit==0)//mg/dl
                {
                    // The target is stored multiplied by 1000. In mg/dL it is divided back, so a
                    // stored 110000 shows as 110.
                    utb_Target.setValue((_User_Profile.B_BGTarget/1000).ToString());
                }
                else
                {
                    // For other units the stored value is divided by 1000 and by 18, then floored
                    // to one decimal. Example: 100000 becomes 100 / 18 = 5.555..., times 10 =
                    // 55.55..., floored to 55, giving 5.5. A value saved as 6.1 mmol/L (109800)
                    // comes back as 6.1.
                    utb_Target.setValue((Math.Floor((decimal)_User_Profile.B_BGTarget / 1000 / 18 * 10 )/10).ToString());//floor向下取真，並且取到小數第一位
                }
            }
            else//把SQL空值改為 資料0
            {
                utb_Maximum.setValue("0");
                utb_Duration.setValue("0");
                utb_ISF.setValue("0");
                utb_Carbotydrate.setValue("0");
                utb_Target.setValue("0");
            }
            // Empty boxes get their range message right after loading.
            BlankCheck();
            // The snapshot is taken from getValue after setValue, so it holds the same text
            // LeaveCheck will read. The comparison is on strings, so 6.1 and 6.10 count as
            // different.
            InitArr = new[] {utb_Maximum.getValue(),utb_Duration.getValue(),utb_ISF.getValue(),utb_Carbotydrate.getValue(),utb_Target.getValue() };
        }
        /// <summary>
        /// 單一控制項指定研設定檔
        /// </summary>
        /// <param name="l">通用Label</param>
        /// <param name="s">Label</param>
        /// <param name="f">字體</param>
        /// <param name="c">顏色</param>
        void LabelType(Label l, string s, Font f, Color c,int _x,int _y)
        {
            // Sets text, font, colour, a white background and an unscaled position; the position
            // is later replaced by reloadSize's scaled copy of it.
            l.Text = s;
            l.Font = f;
            l.ForeColor = c;
            l.BackColor = General.SoftwareDefined.color_white;
            l.Location = new Point(_x, _y);
            
        }
        /// <summary>
        /// 單一控制項指定研設定檔
        /// </summary>
        /// <param name="utb">UC_MultipleTexbox</param>
        /// <param name="f">字體</param>
        /// <param name="c">顏色</param>
        void utbType(General.UC_MultipleTexbox utb,Font f,Color c,int _x,int _y)
        {
            // variables for display
            Size s = TextRenderer.MeasureText("WWWWW", f);

            // The box size comes from the measured size of five W characters: four fifths of the
            // width and five quarters of the height. A measured 100 x 32 gives 80 x 40 by integer
            // division.
            utb.Size = new System.Drawing.Size(s.Width-s.Width/5, s.Height+s.Height/4);
            utb.SetFont(f,General.SoftwareDefined.color_black);
            utb.SetBackColor(c);
            // Five characters, matching the sample text measured above.
            utb.SetMaxLength(5);
            utb.SetPadding(10, 5, 0, 0);
            utb.Location = new System.Drawing.Point(_x, _y);
            utb.setType(General.UC_MultipleTexbox.eImputType.NumericalAnddecimal);
        }
        /// <summary>
        /// 通設定文字
        /// </summary>
        void setText()//setText
        {
            // Re-reads the nine label texts from the resource manager. reloadSize calls this
            // first, so new texts are in place before Label_Multi_line measures them.
            l_Maximum.Text = MainForm.rm.GetString("ST_Maximim");
            l_Duration.Text = MainForm.rm.GetString("ST_Duration");
            l_ISF.Text = MainForm.rm.GetString("ST_ISF");
            l_Carbohydrate.Text = MainForm.rm.GetString("ST_Carbohydrate");
            l_Target.Text = MainForm.rm.GetString("ST_TG");
            l_units.Text = MainForm.rm.GetString("ST_Unit_s");
            l_hr.Text =MainForm.rm.GetString("ST_hr");
            l_mgdlu.Text = MainForm.rm.GetString("ST_mgdLU");
            l_gu.Text = MainForm.rm.GetString("ST_gU");
        } 
        /// <summary>
        /// 備註文字框設定
        /// </summary>
        void Comment()//comment
        {     
            rtb_Comment.BackColor = General.SoftwareDefined.color_SFGray;
            string s1 = MainForm.rm.GetString("ST_CommentTitle");
            string s2 = MainForm.rm.GetString("ST_CommentFirst")+" ";
            string s3 = MainForm.rm.GetString("ST_CommentSecond") + " ";
            string s4 = MainForm.rm.GetString("ST_CommentThird");
            // The text is the title, two line breaks, then the three body parts joined by the
            // spaces appended above.
            rtb_Comment.Text = $"{s1}\n\n{s2}{s3}{s4}";
            // The whole text first gets the scaled f1. reloadSize calls Comment again, so both
            // fonts follow the current scale.
            rtb_Comment.Font = General.Public_Function.getReFont(f1) ;
            rtb_Comment.ForeColor = General.SoftwareDefined.color_black;
            rtb_Comment.SelectionStart = 0;
            // The first selection covers the title alone; it is centred and given f1.
            rtb_Comment.SelectionLength = s1.Length;
            rtb_Comment.SelectionAlignment = HorizontalAlignment.Center;
            rtb_Comment.SelectionFont = General.Public_Function.getReFont(f1);
            // The second selection starts right after the title. Its length adds 2 for the two
            // newline characters, so it runs exactly to the end of the text (total length = s1 + 2
            // + s2 + s3 + s4), and the body gets f2.
            rtb_Comment.SelectionStart = s1.Length;
            rtb_Comment.SelectionLength = s2.Length + s3.Length + s4.Length + 2;
            rtb_Comment.SelectionFont = General.Public_Function.getReFont(f2);
        }
        /// <summary>
        /// 判斷是否要離開 若修改值已改變則詢問是否要儲存
        /// </summary>
        /// <returns></returns>
        internal bool LeaveCheck()
        {
            // Reads the current texts in the same order as InitArr, so the comparison below pairs
            // field with field.
            LoadArr = new[] {utb_Maximum.getValue(),utb_Duration.getValue(),utb_ISF.getValue(),utb_Carbotydrate.getValue(),utb_Target.getValue() };
            // InitArr is null until Bolus_value has run; in that case leaving is allowed without a
            // prompt.
            if (InitArr == null || LoadArr == null) return true;
            // SequenceEqual compares element by element with string equality, so both order and
            // exact text matter.
            bool b = InitArr.SequenceEqual(LoadArr);
            if (!b)
            {
                DoubleBuffered = true;
                // A modal question is shown when any text differs; OK means save before leaving.
                General.G_Ask_MessageBox ask_MessageBox = new General.G_Ask_MessageBox(MainForm.rm.GetString("ST_LeaveCheck"));
                ask_MessageBox.ShowDialog();
                if (ask_MessageBox.DialogResult == DialogResult.OK)
                {
                    // On OK, every value must parse as a decimal before ValueCheck(false) saves
                    // it. True is returned after ValueCheck even when its range checks show a
                    // warning instead of saving.
                    if (checkValue())
                    {
                        ValueCheck(false);
                        InitArr = LoadArr;
                        return true;
                    }
                    else
                    {
                        // Values that don't parse: the format warning shows, the current texts
                        // become the baseline, and false keeps the page.
                        Warning(MainForm.rm.GetString("ST_FormatError"));
                        InitArr = LoadArr;
                        return false;
                    }
                }
                else
                {
                    
                    // Declining also takes the current texts as the baseline, so a repeated
                    // LeaveCheck with the same texts returns true without asking again.
                    InitArr = LoadArr;
                    return false;
                }
            }
            else return true;
        }
        /// <summary>
        /// 提示文字
        /// </summary>
        void Success()
        {
            DoubleBuffered = true;
            // Shows the localized success text in a modal box and disposes the box once it is
            // closed.
            General.G_Tick_MessageBox SuccessMessageBox = new General.G_Tick_MessageBox(MainForm.rm.GetString("ST_Success"),true,1,false);
            SuccessMessageBox.ShowDialog();
            SuccessMessageBox.Dispose();
        }
        /// <summary>
        /// 警告 格式錯誤
        /// </summary>
        /// <param name="s"></param>
        void Warning(string s)
        {
            // Without an alignment the message is top-centred; ValueCheck passes TopLeft instead.
            Warning(s,ContentAlignment.TopCenter);
        }
        void Warning(string s,ContentAlignment _ContentAlignment)
        {
            DoubleBuffered = true;
            General.G_Tick_MessageBox Warningmessage = new General.G_Tick_MessageBox(s, false, 1, false, _ContentAlignment);
            Warningmessage.ShowDialog();
            Warningmessage.Dispose();
        }
        /// <summary>
        /// 按下ok鍵
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pb_Ok_Click(object sender, EventArgs e)
        {
            // The cast throws if the handler is wired to anything but a PictureBox; the body runs
            // only for the OK picture.
            PictureBox pic_sender = (PictureBox)sender;
            if (pic_sender == pb_click_ok)
            {
                // checkValue only tests that every box parses. The range checks and the save
                // happen inside ValueCheck(false), which ends with the success box.
                if (checkValue())
                {
                    ValueCheck(false);
                    // Both snapshots take the current texts after ValueCheck returns, whether or
                    // not its range checks let the save through, so a later LeaveCheck finds no
                    // change.
                    InitArr = LoadArr = new[] { utb_Maximum.getValue(), utb_Duration.getValue(), utb_ISF.getValue(), utb_Carbotydrate.getValue(), utb_Target.getValue() };
                }
                else
                    Warning(MainForm.rm.GetString("ST_OutOfRangeFore")+" "+MainForm.rm.GetString("ST_LeftParentheses")+"90-140"+MainForm.rm.GetString("ST_LeftParentheses")+General.Public_Function.getMPUnit(MPParaTypeEnum.Glucose)+MainForm.rm.GetString("ST_RightParentheses")+MainForm.rm.GetString("ST_RightParentheses")+MainForm.rm.GetString("ST_Period")+" "+MainForm.rm.GetString("ST_OutOfRangeBack")+MainForm.rm.GetString("ST_Period"));
            }
        }

        private void pb_Bolus_click_Click(object sender, EventArgs e)
        {
            // Same checks as OK, but ValueCheck(true) raises ToLogBolus after a save instead of
            // showing the success box; the snapshots are not refreshed here.
            if (checkValue()) ValueCheck(true);
            else Warning(MainForm.rm.GetString("ST_OutOfRangeFore")+" "+ MainForm.rm.GetString("ST_LeftParentheses")+"90-140" + MainForm.rm.GetString("ST_LeftParentheses") + General.Public_Function.getMPUnit(MPParaTypeEnum.Glucose) + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_Period")+" "+ MainForm.rm.GetString("ST_OutOfRangeBack")+MainForm.rm.GetString("ST_Period"));
        }

        /// <summary>
        /// Format check over every input box inside p_Bolus: each box's error is cleared, then set
        /// again if its text isn't a decimal in the current culture. All boxes are checked, not
        /// just the first one that fails. An empty box fails, since decimal.TryParse rejects the
        /// empty string.
        /// </summary>
        private bool checkValue()
        {
            string _strValue = "";
            decimal i;
            bool result = true;
            foreach (Control cls in p_Bolus.Controls)
            {
                if (cls is General.UC_MultipleTexbox)
                {
                    General.UC_MultipleTexbox now_utb = cls as General.UC_MultipleTexbox;
                    now_utb.SetError(false, "");
                    _strValue = now_utb.getValue();
                    if (!decimal.TryParse(_strValue, out i))
                    {
                        now_utb.SetError(true, MainForm.rm.GetString("ST_FormatError"));
                        result = false;
                    }

                }
            }
            return result;
        }
        /// <summary>
        /// 輸入空白檢查
        /// </summary>
        private void BlankCheck()
        {
            // Marks each empty box with the range message for its field and clears the error on
            // the others.
            foreach (Control cls in p_Bolus.Controls)
            {
                if (cls is General.UC_MultipleTexbox)
                {
                    General.UC_MultipleTexbox now_utb = cls as General.UC_MultipleTexbox;
                    if (now_utb.getValue() == string.Empty)
                    {
                        // Fields are matched by control Name, so the cases must track the designer
                        // names, including utb_Carbotydrate; a renamed box would match no case and
                        // get no message.
                        switch (now_utb.Name)
                        {
                            case "utb_Maximum":
                                now_utb.SetError(true, MainForm.rm.GetString("ST_OutOfRangeFore") + " " + MainForm.rm.GetString("ST_LeftParentheses") + "0-25" + MainForm.rm.GetString("ST_LeftParentheses") + MainForm.rm.GetString("ST_Unit_s") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_Period")+" "+ MainForm.rm.GetString("ST_OutOfRangeBack") + MainForm.rm.GetString("ST_Period"));
                                break;
                            case "utb_Duration":
                                now_utb.SetError(true, MainForm.rm.GetString("ST_OutOfRangeFore") + " " + MainForm.rm.GetString("ST_LeftParentheses") + "0.5-6" + MainForm.rm.GetString("ST_LeftParentheses") + MainForm.rm.GetString("ST_hr") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_Period") + " " + MainForm.rm.GetString("ST_OutOfRangeBack") + MainForm.rm.GetString("ST_Period"));
                                break;
                            case "utb_ISF":
                                now_utb.SetError(true, MainForm.rm.GetString("ST_OutOfRangeFore") + " " + MainForm.rm.GetString("ST_LeftParentheses") + "20-100" + MainForm.rm.GetString("ST_LeftParentheses") + MainForm.rm.GetString("ST_mgdLU") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_Period") + " " + MainForm.rm.GetString("ST_OutOfRangeBack") + MainForm.rm.GetString("ST_Period"));
                                break;
                            case "utb_Carbotydrate":
                                now_utb.SetError(true, MainForm.rm.GetString("ST_OutOfRangeFore") + " " + MainForm.rm.GetString("ST_LeftParentheses") + "5-50" + MainForm.rm.GetString("ST_LeftParentheses") + MainForm.rm.GetString("ST_gU") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_Period") + " " + MainForm.rm.GetString("ST_OutOfRangeBack") + MainForm.rm.GetString("ST_Period"));
                                break;
                            case "utb_Target":
                                // Any BG_Unit other than 1 gets the 90-140 message; 1 gets 5-7.7.
                                if (Settings.Default.BG_Unit != 1)
                                    now_utb.SetError(true, MainForm.rm.GetString("ST_OutOfRangeFore") + " " + MainForm.rm.GetString("ST_LeftParentheses") + "90-140" + MainForm.rm.GetString("ST_LeftParentheses") + General.Public_Function.getMPUnit(MPParaTypeEnum.Glucose) + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_Period") + " " + MainForm.rm.GetString("ST_OutOfRangeBack") + MainForm.rm.GetString("ST_Period"));
                                else
                                    now_utb.SetError(true, MainForm.rm.GetString("ST_OutOfRangeFore") + " " + MainForm.rm.GetString("ST_LeftParentheses") + "5-7.7" + MainForm.rm.GetString("ST_LeftParentheses") + General.Public_Function.getMPUnit(MPParaTypeEnum.Glucose) + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_Period") + " " + MainForm.rm.GetString("ST_OutOfRangeBack") + MainForm.rm.GetString("ST_Period"));
                                break;
                        }

                    }
                    else {
                        now_utb.SetError(false, null);
                    }
                    
                }
            }
        }
        /// <summary>
        /// Clears the error mark on all five boxes; ValueCheck calls this first, so only the checks
        /// it runs afterward leave marks.
        /// </summary>
        private void utbDispose()
        {
            utb_Maximum.SetError(false,null);
            utb_Carbotydrate.SetError(false, null);
            utb_Duration.SetError(false, null);
            utb_ISF.SetError(false, null);
            utb_Target.SetError(false, null);
        }
        /// <summary>
        /// Range check for each non-empty box, with the same inclusive bounds as ValueCheck and the
        /// Leave handlers: maximum 0-25, duration 0.5-6, ISF 20-100, carbohydrate 5-50, and target
        /// 90-140 when BG_Unit isn't 1 or 5-7.7 when it is. Boxes in range are not cleared here;
        /// that is left to utbDispose, called beforehand.
        /// </summary>
        private void TargetCheck()
        {
            GC.Collect();
            foreach (Control cls in p_Bolus.Controls)
            {
                if (cls is General.UC_MultipleTexbox)
                {
                    General.UC_MultipleTexbox now_utb = cls as General.UC_MultipleTexbox;
                    // Empty boxes are skipped for range checks and have their error cleared, since
                    // Convert.ToSingle can't read empty text.
                    if (now_utb.getValue() != string.Empty)
                    {
                        switch (now_utb.Name)
                        {
                            case "utb_Maximum":
                                // Convert.ToSingle throws on text that isn't a number. Every shown
                                // path into ValueCheck comes after checkValue returned true, so
                                // the texts parse here.
                                if (Convert.ToSingle(utb_Maximum.getValue()) < 0 || Convert.ToSingle(utb_Maximum.getValue()) > 25)
                                    now_utb.SetError(true, MainForm.rm.GetString("ST_OutOfRangeFore") + " " + MainForm.rm.GetString("ST_LeftParentheses") + "0-25" + MainForm.rm.GetString("ST_LeftParentheses") + MainForm.rm.GetString("ST_Unit_s") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_Period") + " " + MainForm.rm.GetString("ST_OutOfRangeBack") + MainForm.rm.GetString("ST_Period"));
                                break;
                            case "utb_Duration":
                                if (Convert.ToSingle(utb_Duration.getValue()) < 0.5 || Convert.ToSingle(utb_Duration.getValue()) > 6)
                                    now_utb.SetError(true, MainForm.rm.GetString("ST_OutOfRangeFore") + " " + MainForm.rm.GetString("ST_LeftParentheses") + "0.5-6" + MainForm.rm.GetString("ST_LeftParentheses") + MainForm.rm.GetString("ST_hr") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_Period") + " " + MainForm.rm.GetString("ST_OutOfRangeBack") + MainForm.rm.GetString("ST_Period"));
                                break;
                            case "utb_ISF":
                                if (Convert.ToSingle(utb_ISF.getValue()) < 20 || Convert.ToSingle(utb_ISF.getValue()) > 100)
                                    now_utb.SetError(true, MainForm.rm.GetString("ST_OutOfRangeFore") + " " + MainForm.rm.GetString("ST_LeftParentheses") + "20-100" + MainForm.rm.GetString("ST_LeftParentheses") + MainForm.rm.GetString("ST_mgdLU") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_Period") + " " + MainForm.rm.GetString("ST_OutOfRangeBack") + MainForm.rm.GetString("ST_Period"));
                                break;
                            case "utb_Carbotydrate":
                                if (Convert.ToSingle(utb_Carbotydrate.getValue()) < 5 || Convert.ToSingle(utb_Carbotydrate.getValue()) > 50)
                                    now_utb.SetError(true, MainForm.rm.GetString("ST_OutOfRangeFore") + " " + MainForm.rm.GetString("ST_LeftParentheses") + "5-50" + MainForm.rm.GetString("ST_LeftParentheses") + MainForm.rm.GetString("ST_gU") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_Period") + " " + MainForm.rm.GetString("ST_OutOfRangeBack") + MainForm.rm.GetString("ST_Period"));
                                break;
                            case "utb_Target":
                                if (Settings.Default.BG_Unit != 1)
                                {
                                    // Bounds are inclusive: 90 and 140 pass, 89.9 gets the error.
                                    if (Convert.ToSingle(utb_Target.getValue()) < 90 || Convert.ToSingle(utb_Target.getValue()) > 140)
                                        utb_Target.SetError(true, MainForm.rm.GetString("ST_OutOfRangeFore") + " " + MainForm.rm.GetString("ST_LeftParentheses") + "90-140" + MainForm.rm.GetString("ST_LeftParentheses") + General.Public_Function.getMPUnit(MPParaTypeEnum.Glucose) + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_Period") + " " + MainForm.rm.GetString("ST_OutOfRangeBack") + MainForm.rm.GetString("ST_Period"));
                                }
                                else
                                {
                                    if (Convert.ToSingle(utb_Target.getValue()) < 5 || Convert.ToSingle(utb_Target.getValue()) > 7.7)
                                        now_utb.SetError(true, MainForm.rm.GetString("ST_OutOfRangeFore") + " " + MainForm.rm.GetString("ST_LeftParentheses") + "5-7.7" + MainForm.rm.GetString("ST_LeftParentheses") + General.Public_Function.getMPUnit(MPParaTypeEnum.Glucose) + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_Period") + " " + MainForm.rm.GetString("ST_OutOfRangeBack") + MainForm.rm.GetString("ST_Period"));
                                }
                                break;

                        }

                    }
                    else {
                        now_utb.SetError(false, null);
                    }

                }
            }
        }
        /// <summary>
        /// Ok是否選選到bolus
        /// </summary>
        /// <param name="bGoTo"> false 回主頁面   true 到Bolus 頁面</param>
        void ValueCheck(bool bGoTo)
        {
            GC.Collect();
            // Earlier marks are cleared first, then exactly one branch runs: an empty field, an
            // mg/dL range failure, a BG_Unit 1 range failure, or the save.
            utbDispose();
            // Any empty box triggers the general warning, followed by the per-box marks.
            if (utb_Maximum.getValue() == string.Empty || utb_Duration.getValue() == string.Empty || utb_ISF.getValue() == string.Empty || utb_Carbotydrate.getValue() == string.Empty || utb_Target.getValue() == string.Empty)
            {
                _Blank = true;
                Warning(MainForm.rm.GetString("ST_OutOfRangeFore")+MainForm.rm.GetString("ST_Period") + " " + MainForm.rm.GetString("ST_OutOfRangeBack") + MainForm.rm.GetString("ST_Period"), ContentAlignment.TopLeft);
                BlankCheck();           
                TargetCheck();
            }
            else if (Settings.Default.BG_Unit != 1 &&(
                Convert.ToSingle(utb_Maximum.getValue()) < 0 || Convert.ToSingle(utb_Maximum.getValue()) > 25|| 
                Convert.ToSingle(utb_Duration.getValue()) < 0.5 || Convert.ToSingle(utb_Duration.getValue()) > 6|| 
                Convert.ToSingle(utb_ISF.getValue()) < 20 || Convert.ToSingle(utb_ISF.getValue()) > 100|| 
                Convert.ToSingle(utb_Carbotydrate.getValue()) < 5 || Convert.ToSingle(utb_Carbotydrate.getValue()) > 50|| 
                Convert.ToSingle(utb_Target.getValue()) < 90 || Convert.ToSingle(utb_Target.getValue()) > 140 ))
            {
                // This branch covers any BG_Unit other than 1, with the target judged against
                // 90-140. Breaking any one bound shows the warning, then TargetCheck marks the
                // offending boxes, and nothing is saved.
                _mgdlvalue = true;
                Warning(MainForm.rm.GetString("ST_OutOfRangeFore") + MainForm.rm.GetString("ST_Period") + " " + MainForm.rm.GetString("ST_OutOfRangeBack") + MainForm.rm.GetString("ST_Period"),ContentAlignment.TopLeft);
                TargetCheck();
            }
            else if (Settings.Default.BG_Unit ==1 &&((Settings.Default.BG_Unit != 1 && Convert.ToSingle(utb_Maximum.getValue()) < 0 )|| 
                Convert.ToSingle(utb_Maximum.getValue()) > 25|| 
                Convert.ToSingle(utb_Duration.getValue()) < 0.5 || Convert.ToSingle(utb_Duration.getValue()) > 6|| 
                Convert.ToSingle(utb_ISF.getValue()) < 20 || Convert.ToSingle(utb_ISF.getValue()) > 100|| 
                Convert.ToSingle(utb_Carbotydrate.getValue()) < 5 || Convert.ToSingle(utb_Carbotydrate.getValue()) > 50|| 
                Convert.ToSingle(utb_Target.getValue()) < 5 || Convert.ToSingle(utb_Target.getValue()) > 7.7 ))
            {
                // Within this branch BG_Unit is 1, so the inner grouped term containing BG_Unit !=
                // 1 evaluates to false. The test then rests on the remaining bounds, with the
                // target judged against 5-7.7.
                _mmolvalue = true;
                Warning(MainForm.rm.GetString("ST_OutOfRangeFore") + MainForm.rm.GetString("ST_Period") + " " + MainForm.rm.GetString("ST_OutOfRangeBack") + MainForm.rm.GetString("ST_Period"), ContentAlignment.TopLeft);
                TargetCheck();
            }           
            else
            {
                // All bounds hold: the texts are parsed again as float into the fields passed to
                // the database call.
                _B_MaxDose = Convert.ToSingle(utb_Maximum.getValue());
                _B_DIA = Convert.ToSingle(utb_Duration.getValue());
                _B_ISF = Convert.ToSingle(utb_ISF.getValue());
                _B_ICR = Convert.ToSingle(utb_Carbotydrate.getValue());
                if(Settings.Default.BG_Unit==0)
                {
                    // For BG_Unit 0 the mg/dL target is stored multiplied by 1000, so 110 becomes
                    // 110000; Convert.ToInt32 rounds the double to the nearest integer.
                    _B_BGTarget = Convert.ToInt32((Convert.ToDouble(utb_Target.getValue()) )*1000);//只會存到小數點第一位，所以一律-乘1000
                }
                else
                {
                    // Any other BG_Unit treats the entry as mmol/L and stores it multiplied by
                    // 1000 and by 18, so 6.1 becomes 109800, the same scale as mg/dL. Bolus_value
                    // reverses this with /1000/18 and a one-decimal floor.
                    _B_BGTarget = Convert.ToInt32((Convert.ToDouble(utb_Target.getValue()) ) * 1000*18);//只會存到小數點第一位，所以一律-乘1000再乘18
                }              
                // Saved under the current user number from settings, the same key Bolus_value
                // reads back.
                MainForm._DBObj.setUserProfile_Bolus(Properties.Settings.Default.UserNo.ToString(), _B_MaxDose, _B_DIA, _B_ISF, _B_ICR, _B_BGTarget);
                if (bGoTo)
                {
                    // Raised on the bolus-button path (bGoTo true); the OK path takes the Success
                    // branch instead.
                    ToLogBolus();//有勾到關聯頁面
                }
                else {
                    Success();
                }
            }
        }
        #region//Leave-檢查事件
        private void utb_Maximum_Leave(object sender, EventArgs e)
        {
            // Runs the format check across all boxes first, which also clears every box's error.
            // If any box fails to parse, its format error stays and no range check is made here.
            if (!checkValue()) return;//出現異常就跳開(避免誤判氣泡問題)
            if (utb_Maximum.getValue() != string.Empty)
            {
                if (Convert.ToSingle(utb_Maximum.getValue()) < 0 || Convert.ToSingle(utb_Maximum.getValue()) > 25)
                    utb_Maximum.SetError(true, MainForm.rm.GetString("ST_OutOfRangeFore") + " " + MainForm.rm.GetString("ST_LeftParentheses") + "0-25" + MainForm.rm.GetString("ST_LeftParentheses") + MainForm.rm.GetString("ST_Unit_s") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_Period") + " " + MainForm.rm.GetString("ST_OutOfRangeBack") + MainForm.rm.GetString("ST_Period"));
                else
                {
                    utb_Maximum.SetError(false, null);
                }
            }
        }

        private void utb_Duration_Leave(object sender, EventArgs e)
        {
            if (!checkValue()) return;//出現異常就跳開(避免誤判氣泡問題)
            if (utb_Duration.getValue() != string.Empty)
            {
                // Bounds are inclusive: 0.5 and 6 pass, 0.4 and 6.1 get the error.
                if (Convert.ToSingle(utb_Duration.getValue()) < 0.5 || Convert.ToSingle(utb_Duration.getValue()) > 6)
                    utb_Duration.SetError(true, MainForm.rm.GetString("ST_OutOfRangeFore") + " " + MainForm.rm.GetString("ST_LeftParentheses") + "0.5-6" + MainForm.rm.GetString("ST_LeftParentheses") + MainForm.rm.GetString("ST_hr") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_Period") + " " + MainForm.rm.GetString("ST_OutOfRangeBack") + MainForm.rm.GetString("ST_Period"));
                else
                {
                    utb_Duration.SetError(false, null);
                }
            }
        }

        private void utb_ISF_Leave(object sender, EventArgs e)
        {
            if (!checkValue()) return;//出現異常就跳開(避免誤判氣泡問題)
            if (utb_ISF.getValue() != string.Empty)
            {
                // Values from 20 through 100, inclusive, clear the mark.
                if (Convert.ToSingle(utb_ISF.getValue()) < 20 || Convert.ToSingle(utb_ISF.getValue()) > 100)
                    utb_ISF.SetError(true, MainForm.rm.GetString("ST_OutOfRangeFore") + " " + MainForm.rm.GetString("ST_LeftParentheses") + "20-100" + MainForm.rm.GetString("ST_LeftParentheses") + MainForm.rm.GetString("ST_mgdLU") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_Period") + " " + MainForm.rm.GetString("ST_OutOfRangeBack") + MainForm.rm.GetString("ST_Period"));
                else
                {
                    utb_ISF.SetError(false, null);
                }
            }
        }

        private void utb_Carbotydrate_Leave(object sender, EventArgs e)
        {
            if (!checkValue()) return;//出現異常就跳開(避免誤判氣泡問題)
            if (utb_Carbotydrate.getValue() != string.Empty)
            {
                // Values from 5 through 50, inclusive, clear the mark.
                if (Convert.ToSingle(utb_Carbotydrate.getValue()) < 5 || Convert.ToSingle(utb_Carbotydrate.getValue()) > 50)
                    utb_Carbotydrate.SetError(true, MainForm.rm.GetString("ST_OutOfRangeFore") + " " + MainForm.rm.GetString("ST_LeftParentheses") + "5-50" + MainForm.rm.GetString("ST_LeftParentheses") + MainForm.rm.GetString("ST_gU") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_Period") + " " + MainForm.rm.GetString("ST_OutOfRangeBack") + MainForm.rm.GetString("ST_Period"));
                else
                {
                    utb_Carbotydrate.SetError(false, null);
                }
            }
        }
        private void utb_Target_Leave(object sender, EventArgs e)
        {
            if (!checkValue()) return;//出現異常就跳開(避免誤判氣泡問題)
            if (utb_Target.getValue() != string.Empty)
            {
                // The unit choice matches TargetCheck: BG_Unit 1 uses 5-7.7, and every other value
                // uses 90-140.
                if (Settings.Default.BG_Unit != 1)
                {
                    if (Convert.ToSingle(utb_Target.getValue()) < 90 || Convert.ToSingle(utb_Target.getValue()) > 140)
                        utb_Target.SetError(true, MainForm.rm.GetString("ST_OutOfRangeFore") + " " + MainForm.rm.GetString("ST_LeftParentheses") + "90-140" + MainForm.rm.GetString("ST_LeftParentheses") + General.Public_Function.getMPUnit(MPParaTypeEnum.Glucose) + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_Period") + " " + MainForm.rm.GetString("ST_OutOfRangeBack") + MainForm.rm.GetString("ST_Period"));
                    else
                    {
                        utb_Target.SetError(false, null);
                    }
                }
                else
                {
                    if (Convert.ToSingle(utb_Target.getValue()) < 5 || Convert.ToSingle(utb_Target.getValue()) > 7.7)
                        utb_Target.SetError(true, MainForm.rm.GetString("ST_OutOfRangeFore") + " " + MainForm.rm.GetString("ST_LeftParentheses") + "5-7.7" + MainForm.rm.GetString("ST_LeftParentheses") + General.Public_Function.getMPUnit(MPParaTypeEnum.Glucose) + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_RightParentheses") + MainForm.rm.GetString("ST_Period") + " " + MainForm.rm.GetString("ST_OutOfRangeBack") + MainForm.rm.GetString("ST_Period"));
                    else
                    {
                        utb_Target.SetError(false, null);
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// 紀錄元件原始大小與位置
        /// </summary>
        void saveUISize()
        {
            // Each control's Tag gets a UI_info built from it, whose size, location and font
            // reloadSize reads back. This must run once, after Init, before any reloadSize.
            p_Bolus.Tag = new General.UI_info(p_Bolus);
            pl_Comment.Tag = new General.UI_info(pl_Comment);
            pb_Comment.Tag = new General.UI_info(pb_Comment);
            pb_click_ok.Tag = new General.UI_info(pb_click_ok);
            // Top-level picture boxes are switched to stretch, so their images follow later
            // resizing.
            foreach (Control cls in Controls)
            {
                if (cls is PictureBox)
                {
                    ((PictureBox)cls).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)cls).BackgroundImageLayout = ImageLayout.Stretch;
                }
                General.UI_info info = new General.UI_info(cls);
                cls.Tag = info;
            }
            // The same for the children of p_Bolus, which are the controls reloadSize walks.
            foreach (Control cls in p_Bolus.Controls)
            {
                if (cls is PictureBox)
                {
                    ((PictureBox)cls).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)cls).BackgroundImageLayout = ImageLayout.Stretch;
                }
                General.UI_info info = new General.UI_info(cls);
                cls.Tag = info;
            }
        }
        /// <summary>
        /// 依螢幕比例重新設定元件大小與位置
        /// </summary>
        internal void reloadSize()
        {
            // Order matters: texts are refreshed first, sizes and positions are then scaled from
            // the Tags, the note is rebuilt with scaled fonts, and only then are the titles
            // measured for wrapping.
            setText();
            // Sizes and positions are always scaled from the saved originals, not from the current
            // values, so repeated calls don't compound.
            p_Bolus.Size = General.Public_Function.getReSize(((General.UI_info)p_Bolus.Tag).getSize());
            pl_Comment.Size = General.Public_Function.getReSize(((General.UI_info)pl_Comment.Tag).getSize());
            pb_click_ok.Size = General.Public_Function.getReSize(((General.UI_info)pb_click_ok.Tag).getSize());
            pb_Comment.Size = General.Public_Function.getReSize(((General.UI_info)pb_Comment.Tag).getSize());
            foreach (Control cls in p_Bolus.Controls)
            {
                General.UI_info info = (General.UI_info)cls.Tag;
                // Input boxes also rescale their own inner parts before their outer size and font
                // are set below.
                if (cls is General.UC_MultipleTexbox)
                {
                    ((General.UC_MultipleTexbox)cls).reloadSize();
                }
                if (cls is PictureBox)
                {
                    ((PictureBox)cls).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)cls).BackgroundImageLayout = ImageLayout.Stretch;
                }
                // Every child of p_Bolus, labels and boxes alike, gets its saved location, size
                // and font scaled.
                cls.Location = General.Public_Function.getReLocation(info.getLocalPoint());
                cls.Size = General.Public_Function.getReSize(info.getSize());
                cls.Font = General.Public_Function.getReFont(info.getFont());
            }
            pb_click_ok.Location = General.Public_Function.getReLocation(((General.UI_info)pb_click_ok.Tag).getLocalPoint());
            pb_Comment.Location = General.Public_Function.getReLocation(((General.UI_info)pb_Comment.Tag).getLocalPoint());
            pl_Comment.Location = General.Public_Function.getReLocation(((General.UI_info)pl_Comment.Tag).getLocalPoint());
            // The padding is rescaled from iPadding rather than read from the Tag.
            pl_Comment.Padding = new Padding(General.Public_Function.getReSizeLength(iPadding));
            p_Bolus.Location = General.Public_Function.getReLocation(((General.UI_info)p_Bolus.Tag).getLocalPoint());
            // Comment runs after scaling, so getReFont applies the current scale to both note
            // fonts.
            Comment();
            // Each title is checked against its own row's box; the returned label is the same
            // object.
            l_Maximum = Label_Multi_line(l_Maximum, utb_Maximum);
            l_Duration = Label_Multi_line(l_Duration, utb_Duration);
            l_ISF = Label_Multi_line(l_ISF, utb_ISF);
            l_Carbohydrate = Label_Multi_line(l_Carbohydrate, utb_Carbotydrate);
            l_Target = Label_Multi_line(l_Target, utb_Target);
        }
        /// <summary>
        /// 文字過長時改為兩行顯示
        /// </summary>
        /// <param name="_Label">標題Label</param>
        /// <param name="utb_Maximum">同列輸入格</param>
        /// <returns></returns>
        Label Label_Multi_line(Label _Label, General.UC_MultipleTexbox utb_Maximum)
        {
            // Measures the title in its current font. If the title's right end plus one pixel
            // passes the box's left edge, the title is wrapped onto two lines.
            SizeF textSize = General.Public_Function.getText_Length(_Label.Text, _Label.Font);
            if (_Label.Location.X + (int)textSize.Width + 1 > utb_Maximum.Location.X)
            {
                _Label.AutoSize = false;
                // Worked case, where getReSizeLength(10) returns 10: title X 25, text width 400
                // and box X 375 give 426 > 375. AutoSize goes off, the top aligns with the box,
                // the width becomes 375 - 25 - 10 = 340, and the height is two text lines plus 10.
                _Label.Location = new Point(_Label.Location.X, utb_Maximum.Location.Y);
                _Label.Size = new Size(utb_Maximum.Location.X - _Label.Location.X - General.Public_Function.getReSizeLength(10), (int)textSize.Height * 2 + General.Public_Function.getReSizeLength(10));
                return _Label;
            }
            else
            {
                // A title that fits goes back to AutoSize, so one wrapped under a longer text or a
                // larger scale regains single-line sizing on a later reloadSize.
                _Label.AutoSize = true;
                return _Label;
            }
        }
    }
}
