/*
 * Builds a filter dialog of clickable tiles: one per measurement parameter and one per
 * self-management category. Tiles are laid out in the order given by the system definition order
 * strings, and a tile is shown only when its ShowParas switch is on. Each tile's on/off state
 * lives in the shared Ststus object, and getImage both picks a tile's picture and writes that
 * state, so every click and every load goes through it. setValue loads the saved Active* settings
 * into the tiles. The OK tile copies the states back into those settings and sets DialogResult.OK
 * through a hidden button. While shown, a half-transparent gray form covers the main window and is
 * closed with the dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using NewPCLink.General;

namespace NewPCLink.LogBook
{
    /// <summary>
    /// Tile indices are fixed: 0–7 are the first section with 6 as the A1c slot, 8–11 the
    /// medical-device row, and 0–3 the self-management tiles. Each tile's Name ends in its index,
    /// and every handler parses that index back from the Name.
    /// </summary>
    public class L_Filter : NewPCLink.General.G_OverrideForm
    {
        /// <summary>
        /// lb_1 heads tiles 0–7, lb_3 heads tiles 8–11 and lb_2 heads the self-management tiles.
        /// </summary>
        Label lb_1, lb_2, lb_3;
        /// <summary>
        /// Layout lengths at scale 1; init rescales each one in place through getReSizeLength
        /// before using it.
        /// </summary>
        int iStartX = 28, iStartY = 35, PB_Padding_X = 10;
        PictureBox pb_OK;
        Button button1;
        /// <summary>
        /// pb_Y2's starting value is never used for placement, because init replaces it with a
        /// position computed under lb_2.
        /// </summary>
        int pb_Y = 85, pb_Y2 = 327, pb_Width = 103, pb_Height = 87;
        int pb_OK_Width = 221, pb_OK_Height = 91;
        /// <summary>
        /// Current on/off state of every tile. Only getImage and setValue write it; the click
        /// handlers and getValue_Set2Settings read it.
        /// </summary>
        UserQueryClass Ststus = new UserQueryClass();
        /// <summary>
        /// Indexed by tile index, not by display order. A slot stays null when its code is absent
        /// or not reached. Hidden tiles are still created but not added to Controls.
        /// </summary>
        PictureBox[] Blood_Parameters = new PictureBox[12];
        PictureBox[] Self_Management = new PictureBox[4];
        /// <summary>
        /// When false, the A1c tile is kept hidden whatever IsHbA1c says.
        /// </summary>
        bool isShow_Hba1c = true;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The order of calls matters: setFont uses the labels that init creates, so init must run
        /// first.
        /// </summary>
        public L_Filter(bool _isShow_Hba1c)
        {
            InitializeComponent();
            isShow_Hba1c = _isShow_Hba1c;
            // This scaled size is only interim; init replaces it once all tiles are placed, after
            // first using its width to centre the OK tile.
            this.Size = Public_Function.getReSize(Size);
            init();
            setFont();
            this.TopMost = true;
        }

        /// <summary>
        /// 初始化畫面元件
        /// </summary>
        private void init()
        {
            // Splits the order string into three-character codes, e.g. "A01A02B01" gives A01, A02,
            // B01. A trailing fragment of one or two characters is dropped by the Length <= 2
            // check.
            List<string> list = new List<string>();
            string tmp_str = MainForm._sysDefine.ParasOrder;
            while (tmp_str != "")
            {
                if (tmp_str.Length <= 2)
                    break;
                list.Add(tmp_str.Substring(0, 3));
                tmp_str = tmp_str.Substring(3, tmp_str.Length - 3);
            }
            // B01 must be in the order string: IndexOf returns -1 otherwise, and List.Insert
            // throws ArgumentOutOfRangeException on -1.
            int index = list.IndexOf("B01");
            list.Insert(index, "D05");//插入與DIS 資料位置相同，方便swicth case 判斷
            iStartX = Public_Function.getReSizeLength(iStartX);
            iStartY = Public_Function.getReSizeLength(iStartY);
            PB_Padding_X = Public_Function.getReSizeLength(PB_Padding_X);
            pb_Y = Public_Function.getReSizeLength(pb_Y);
            pb_Y2 = Public_Function.getReSizeLength(pb_Y2);
            pb_Width = Public_Function.getReSizeLength(pb_Width);
            pb_Height = Public_Function.getReSizeLength(pb_Height);
            pb_OK_Width = Public_Function.getReSizeLength(pb_OK_Width);
            pb_OK_Height = Public_Function.getReSizeLength(pb_OK_Height);
            Size _size = Public_Function.getReSize(new System.Drawing.Size(272, 37));
            lb_1 = new Label();
            lb_1.AutoSize = true;
            lb_1.Location = new Point(iStartX, iStartY);
            lb_1.Size = _size;
            this.Controls.Add(lb_1);
            // Tiles are indented by one padding from the section label.
            int iStartX_Tem = lb_1.Location.X + PB_Padding_X;
            // localtion counts the enabled tiles placed so far in the current section. Hidden
            // tiles do not advance it, so they leave no gaps.
            int localtion = 0;
            bool isFirst = true;
            bool bSet_2 = false;
            // (12 - 4) / 5f is 1.6, which floors to 1; lb_3 is then placed two tile rows below the
            // first row.
            int c_line = (int)Math.Floor((double)((this.Blood_Parameters.Length - 4) / 5f));
            // Each pass consumes exactly one code, and there are at most 12 passes, so codes past
            // the twelfth are not read. An exhausted list ends the loop early.
            for (int i = 0; i < this.Blood_Parameters.Length; i++)
            {
                int target = -1;
                if (list.Count > 0)
                {
                    // D05 maps to slot 6 and A07 to slot 7, so the A1c tile keeps index 6 while
                    // being displayed just before B01. A08 and unknown codes leave target at -1,
                    // which uses up a pass without making a tile.
                    switch (list[0])
                    {
                        case "A01": target = 0; break;
                        case "A02": target = 1; break;
                        case "A03": target = 2; break;
                        case "A04": target = 3; break;
                        case "A05": target = 4; break;
                        case "A06": target = 5; break;
                        case "A07": target = 7; break;
                        case "A08": break;
                        case "D05": target = 6; break;
                        case "B01": target = 8; break;
                        case "B02": target = 9; break;
                        case "B03": target = 10; break;
                        case "B04": target = 11; break;

                    }
                    list.RemoveAt(0);
                }
                else
                    break;
                if (target != -1)
                {

                    // bEnable only decides whether the tile is added to the form; the tile object
                    // is created either way.
                    bool bEnable = false;
                    switch (target)
                    {
                        case 0: bEnable = MainForm._sysDefine.ShowParas.IsSHowBG; break;
                        case 1: bEnable = MainForm._sysDefine.ShowParas.IsShowKET; break;
                        case 2: bEnable = MainForm._sysDefine.ShowParas.IsShowCHOL; break;
                        case 3: bEnable = MainForm._sysDefine.ShowParas.IsShowTG; break;
                        case 4: bEnable = MainForm._sysDefine.ShowParas.IsShowUA; break;
                        case 5: bEnable = MainForm._sysDefine.ShowParas.IsShowLAC; break;
                        case 6: bEnable = MainForm._sysDefine.ShowParas.IsHbA1c;
                            if (!isShow_Hba1c)
                                bEnable = false;//報告書，不顯示糖化值，但若歷史資料有A1c，這邊還是要判斷
                            break;
                        case 7: bEnable = MainForm._sysDefine.ShowParas.IsShowHb; break;
                        case 8: bEnable = MainForm._sysDefine.ShowParas.IsShowBP; break;
                        case 9: bEnable = MainForm._sysDefine.ShowParas.IsShowSPO2; break;
                        case 10: bEnable = MainForm._sysDefine.ShowParas.IsShowBW; break;
                        case 11: bEnable = MainForm._sysDefine.ShowParas.IsShowIRT; break;

                    }

                    if (target < 8)
                    {
                        // getImage with true also sets this tile's Ststus flag to true, hidden
                        // tiles included, until setValue or a click changes it.
                        Blood_Parameters[target] = new PictureBox();
                        Blood_Parameters[target].Name = "pb_blood_" + target.ToString();
                        Blood_Parameters[target].BackgroundImage = getImage(true, target, true);
                        Blood_Parameters[target].BackgroundImageLayout = ImageLayout.Stretch;
                        // isFirst is cleared even when the first tile is hidden, but localtion is
                        // still 0 then, so the next tile also starts at column 0.
                        if (isFirst)
                        {
                            Blood_Parameters[target].Location = new Point(iStartX_Tem, pb_Y);
                            isFirst = false;
                        }
                        else
                        {
                            // Columns 0–4 go on the first row, and column 5 onward wraps to a
                            // second row at pb_Y*2 + padding. E.g. at scale 1 with six enabled
                            // tiles, the sixth has localtion 5 and lands at x = iStartX_Tem, y =
                            // 85*2 + 10 = 180.
                            if (localtion <= 4)
                                Blood_Parameters[target].Location = new Point(iStartX_Tem + pb_Width * localtion + PB_Padding_X * localtion, pb_Y);
                            else
                                Blood_Parameters[target].Location = new Point(iStartX_Tem + pb_Width * (localtion - 5) + PB_Padding_X * (localtion - 5), pb_Y * 2 + PB_Padding_X);
                        }
                        Blood_Parameters[target].Size = new Size(pb_Width, pb_Height);
                        Blood_Parameters[target].TabStop = false;
                        Blood_Parameters[target].Click += new EventHandler(Blood_Click);
                        if (bEnable)
                        {
                            localtion++;
                            this.Controls.Add(Blood_Parameters[target]);
                        }
                    }
                    else
                    {
                        // On the first target from 8 to 11, lb_3 is placed c_line+1 tile pitches
                        // below tile 0 and localtion restarts at 0. Tile 0 must already exist, so
                        // A01 has to precede the B codes. At scale 1 the label's y is 85 + 2 × (87
                        // + 10) = 279.
                        if (!bSet_2)
                        {
                            lb_3 = new Label();
                            lb_3.AutoSize = true;
                            lb_3.Location = new Point(iStartX, Blood_Parameters[0].Location.Y + (Blood_Parameters[0].Size.Height + PB_Padding_X) * (c_line + 1));
                            lb_3.Size = _size;
                            this.Controls.Add(lb_3);
                            bSet_2 = true;
                            localtion = 0;
                        }
                        Blood_Parameters[target] = new PictureBox();
                        Blood_Parameters[target].Name = "pb_blood_" + target.ToString();
                        Blood_Parameters[target].BackgroundImage = getImage(true, target, true);
                        Blood_Parameters[target].BackgroundImageLayout = ImageLayout.Stretch;
                        // Tiles 8–11 share one row under lb_3, placed at the column given by
                        // localtion.
                        Blood_Parameters[target].Location = new Point(iStartX_Tem + pb_Width * localtion + PB_Padding_X * localtion, lb_3.Location.Y + lb_3.Size.Height + PB_Padding_X * 2);
                        Blood_Parameters[target].Size = new Size(pb_Width, pb_Height);
                        Blood_Parameters[target].TabStop = false;
                        Blood_Parameters[target].Click += new EventHandler(Blood_Click);
                        if (bEnable)
                        {
                            localtion++;
                            this.Controls.Add(Blood_Parameters[target]);
                        }
                    }
                }
            }
            list = new List<string>();
            // The self-management order string is split by the same three-character rule.
            tmp_str = MainForm._sysDefine.DailyOrder;
            while (tmp_str != "")
            {
                if (tmp_str.Length <= 2)
                    break;
                list.Add(tmp_str.Substring(0, 3));
                tmp_str = tmp_str.Substring(3, tmp_str.Length - 3);
            }
            lb_2 = new Label();
            lb_2.AutoSize = true;
            // lb_2 is placed one tile height plus padding below tile 11's row, so tile 11 (code
            // B04) must have been created. Tile 0 only supplies the height.
            lb_2.Location = new Point(iStartX, Blood_Parameters[Blood_Parameters.Length - 1].Location.Y + Blood_Parameters[0].Size.Height + PB_Padding_X);
            lb_2.Size = _size;
            this.Controls.Add(lb_2);
            iStartX_Tem = lb_2.Location.X + PB_Padding_X;
            // The self-management row sits below lb_2 with double padding.
            pb_Y2 = lb_2.Location.Y + lb_2.Size.Height + PB_Padding_X * 2;
            localtion = 0;
            isFirst = true;
            // At most four codes are read. When D05 or an unknown code is among the first four,
            // the code in fifth place is not reached.
            for (int i = 0; i < this.Self_Management.Length; i++)
            {
                int target = -1;
                if (list.Count > 0)
                {
                    switch (list[0])
                    {
                        case "D01": target = 0; break;
                        case "D02": target = 1; break;
                        case "D03": target = 2; break;
                        case "D04": target = 3; break;
                        // D05 has no self-management tile here; the same code was already placed
                        // among the blood tiles.
                        case "D05": break;
                    }
                    list.RemoveAt(0);
                }
                else
                    break;
                if (target == -1)
                    continue;
                bool bEnable = false;
                switch (target)
                {
                    case 0: bEnable = MainForm._sysDefine.ShowParas.IsCarbs; break;
                    case 1: bEnable = MainForm._sysDefine.ShowParas.IsExercise; break;
                    case 2: bEnable = MainForm._sysDefine.ShowParas.IsMedication; break;
                    case 3: bEnable = MainForm._sysDefine.ShowParas.IsInjection; break;
                }

                // As with the blood tiles, each tile is created and its flag set to true whether
                // or not it is shown.
                Self_Management[target] = new PictureBox();
                Self_Management[target].Name = "pb_self_" + target.ToString();
                Self_Management[target].BackgroundImage = getImage(false, target, true);
                Self_Management[target].BackgroundImageLayout = ImageLayout.Stretch;
                if (isFirst)
                {
                    Self_Management[target].Location = new Point(iStartX_Tem, pb_Y2);
                    isFirst = false;
                }
                else
                    Self_Management[target].Location = new Point(iStartX_Tem + pb_Width * localtion + PB_Padding_X * localtion, pb_Y2);

                Self_Management[target].Size = new Size(pb_Width, pb_Height);
                Self_Management[target].TabStop = false;
                Self_Management[target].Click += new EventHandler(Self_Click);
                if (bEnable)
                {
                    localtion++;
                    this.Controls.Add(Self_Management[target]);
                }
            }
            pb_OK = new PictureBox();
            pb_OK.Size = new System.Drawing.Size(pb_OK_Width, pb_OK_Height);
            // Needs Self_Management[0], so D01 must be among the codes read. The x is recomputed
            // after the form is resized below.
            pb_OK.Location = new Point((this.Size.Width - pb_OK_Width) / 2, Self_Management[0].Location.Y + Self_Management[0].Size.Height + PB_Padding_X * 2);
            pb_OK.Click += new EventHandler(pictureBox1_Click);
            pb_OK.BackColor = System.Drawing.Color.White;
            pb_OK.BackgroundImage = NewPCLink.Properties.Resources.H_ok_click;
            pb_OK.BackgroundImageLayout = ImageLayout.Stretch;
            this.Controls.Add(pb_OK);
            // The hidden, zero-size button carries DialogResult.OK; pictureBox1_Click triggers it
            // with PerformClick.
            button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            button1.Location = new Point(0, 0);
            button1.Size = new Size(0, 0);
            // The width allows five tiles with gaps, plus the left margin repeated on the right.
            // At scale 1 that is 38 + 515 - 1 + 50 - 1 + 28 = 629. The height ends one top margin
            // below the OK tile.
            this.Size = new Size(iStartX_Tem + Blood_Parameters[0].Size.Width * 5 - 1 + PB_Padding_X * 5 - 1 + lb_1.Location.X, pb_OK.Location.Y + pb_OK.Size.Height + lb_1.Location.Y);
            // Re-centres the OK tile against the new width.
            pb_OK.Location = new Point((this.Size.Width - pb_OK_Width) / 2, Self_Management[0].Location.Y + Self_Management[0].Size.Height + PB_Padding_X * 2);

        }

        /// <summary>
        /// 滑鼠點擊血糖參數
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Blood_Click(object sender, EventArgs e)
        {
            PictureBox _sender = (PictureBox)sender;
            // The tile index is parsed from the Name. btn_Status is the new state, and it takes
            // effect only when getImage stores it at the end.
            int Click_Key = Convert.ToInt32(_sender.Name.Replace("pb_blood_", ""));
            bool btn_Status = false;
            switch (Click_Key)
            {
                // Turning BG off first turns Injection off via Self_Click on tile 3. ShowBG is
                // still true at that point, so Self_Click's own BG check does not fire and the
                // calls do not loop.
                case 0:
                    btn_Status = !Ststus.ShowBG;
                    if (!btn_Status)
                    {
                        if (Ststus.ShowInjection)
                        {
                            Self_Click(Self_Management[3], null);
                        }
                    }
                    break;
                case 1: btn_Status = !Ststus.ShowKET; break;
                case 2: btn_Status = !Ststus.ShowCHOL; break;
                case 3: btn_Status = !Ststus.ShowTG; break;
                case 4: btn_Status = !Ststus.ShowUA; break;
                case 5: btn_Status = !Ststus.ShowLAC; break;
                case 6: btn_Status = !Ststus.ShowA1C; break;
                case 7: btn_Status = !Ststus.ShowHb; break;
                case 8: btn_Status = !Ststus.ShowBP; break;
                case 9: btn_Status = !Ststus.ShowSPO2; break;
                case 10: btn_Status = !Ststus.ShowBW; break;
                case 11: btn_Status = !Ststus.ShowIrt; break;
            }
            _sender.BackgroundImage = getImage(true, Click_Key, btn_Status);
        }

        /// <summary>
        /// 滑鼠點詮自我管理參數
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Self_Click(object sender, EventArgs e)
        {
            PictureBox _sender = (PictureBox)sender;
            // Same scheme as Blood_Click: parse the index, invert the flag, and let getImage
            // commit it.
            int Click_Key = Convert.ToInt32(_sender.Name.Replace("pb_self_", ""));
            bool btn_Status = false;
            switch (Click_Key)
            {
                case 0: btn_Status = !Ststus.ShowCarbs; break;
                case 1: btn_Status = !Ststus.ShowExercise; break;
                case 2: btn_Status = !Ststus.ShowMedication; break;
                // Turning Injection on forces BG on via Blood_Click on tile 0. Blood_Click
                // computes true there and skips its Injection check, so the recursion stops after
                // one call. Together with Blood_Click, this keeps Injection on only while BG is
                // on.
                case 3:
                    btn_Status = !Ststus.ShowInjection;
                    if (btn_Status)
                    {
                        if (!Ststus.ShowBG)
                        {
                            Blood_Click(Blood_Parameters[0], null);
                        }
                    }
                    break;
            }
            _sender.BackgroundImage = getImage(false, Click_Key, btn_Status);
        }

        /// <summary>
        /// 取得點過後圖示
        /// </summary>
        /// <param name="p"></param>
        /// <param name="i"></param>
        /// <param name="bEnable"></param>
        /// <returns></returns>
        Image getImage(bool p, int i, bool bEnable)
        {
            // p picks the blood set (true) or the self-management set (false), and bEnable picks
            // the _E or _D picture. Every case also stores bEnable into the matching Ststus flag,
            // which is how clicks and loads take effect. An index outside the set returns null and
            // changes no flag.
            Image _img = null;
            if (p)
            {
                //血糖
                if (bEnable)
                {
                    switch (i)
                    {
                        case 0: _img = NewPCLink.Properties.Resources.L_BG_E; Ststus.ShowBG = bEnable; break;
                        case 1: _img = NewPCLink.Properties.Resources.L_KET_E; Ststus.ShowKET = bEnable; break;
                        case 2: _img = NewPCLink.Properties.Resources.L_CHOL_E; Ststus.ShowCHOL = bEnable; break;
                        case 3: _img = NewPCLink.Properties.Resources.L_TG_E; Ststus.ShowTG = bEnable; break;
                        case 4: _img = NewPCLink.Properties.Resources.L_UA_E; Ststus.ShowUA = bEnable; break;
                        case 5: _img = NewPCLink.Properties.Resources.L_LAC_E; Ststus.ShowLAC = bEnable; break;
                        case 6: _img = NewPCLink.Properties.Resources.L_A1C_E; Ststus.ShowA1C = bEnable; break;
                        case 7: _img = NewPCLink.Properties.Resources.L_HB_E; Ststus.ShowHb = bEnable; break;
                        case 8: _img = NewPCLink.Properties.Resources.L_BP_E; Ststus.ShowBP = bEnable; break;
                        case 9: _img = NewPCLink.Properties.Resources.L_SPO2_E; Ststus.ShowSPO2 = bEnable; break;
                        case 10: _img = NewPCLink.Properties.Resources.L_BW_E; Ststus.ShowBW = bEnable; break;
                        case 11: _img = NewPCLink.Properties.Resources.L_Irt_E; Ststus.ShowIrt = bEnable; break;

                    }
                }
                else
                {
                    switch (i)
                    {
                        case 0: _img = NewPCLink.Properties.Resources.L_BG_D; Ststus.ShowBG = bEnable; break;
                        case 1: _img = NewPCLink.Properties.Resources.L_KET_D; Ststus.ShowKET = bEnable; break;
                        case 2: _img = NewPCLink.Properties.Resources.L_CHOL_D; Ststus.ShowCHOL = bEnable; break;
                        case 3: _img = NewPCLink.Properties.Resources.L_TG_D; Ststus.ShowTG = bEnable; break;
                        case 4: _img = NewPCLink.Properties.Resources.L_UA_D; Ststus.ShowUA = bEnable; break;
                        case 5: _img = NewPCLink.Properties.Resources.L_LAC_D; Ststus.ShowLAC = bEnable; break;
                        case 6: _img = NewPCLink.Properties.Resources.L_A1C_D; Ststus.ShowA1C = bEnable; break;
                        case 7: _img = NewPCLink.Properties.Resources.L_HB_D; Ststus.ShowHb = bEnable; break;
                        case 8: _img = NewPCLink.Properties.Resources.L_BP_D; Ststus.ShowBP = bEnable; break;
                        case 9: _img = NewPCLink.Properties.Resources.L_SPO2_D; Ststus.ShowSPO2 = bEnable; break;
                        case 10: _img = NewPCLink.Properties.Resources.L_BW_D; Ststus.ShowBW = bEnable; break;
                        case 11: _img = NewPCLink.Properties.Resources.L_Irt_D; Ststus.ShowIrt = bEnable; break;

                    }
                }
            }
            else
            {
                //selfMgt
                if (bEnable)
                {
                    switch (i)
                    {
                        case 0: _img = NewPCLink.Properties.Resources.L_Carbs_E; Ststus.ShowCarbs = bEnable; break;
                        case 1: _img = NewPCLink.Properties.Resources.L_Exercise_E; Ststus.ShowExercise = bEnable; break;
                        case 2: _img = NewPCLink.Properties.Resources.L_Medication_E; Ststus.ShowMedication = bEnable; break;
                        case 3: _img = NewPCLink.Properties.Resources.L_Injection_E; Ststus.ShowInjection = bEnable; break;
                    }
                }
                else
                {
                    switch (i)
                    {
                        case 0: _img = NewPCLink.Properties.Resources.L_Carbs_D; Ststus.ShowCarbs = bEnable; break;
                        case 1: _img = NewPCLink.Properties.Resources.L_Exercise_D; Ststus.ShowExercise = bEnable; break;
                        case 2: _img = NewPCLink.Properties.Resources.L_Medication_D; Ststus.ShowMedication = bEnable; break;
                        case 3: _img = NewPCLink.Properties.Resources.L_Injection_D; Ststus.ShowInjection = bEnable; break;
                    }
                }
            }
            return _img;
        }

        /// <summary>
        /// 設定字體
        /// </summary>
        private void setFont()
        {
            this.lb_1.Font = Public_Function.getReFont(SoftwareDefined.font_B_20);
            lb_1.Text = MainForm.rm.GetString("L_BloodParameters");//"血糖參數";
            // lb_3 exists only if init reached one of tiles 8–11, and this line needs it.
            lb_3.Font = Public_Function.getReFont(SoftwareDefined.font_B_20);
            lb_3.Text = "Medical Device Parameters";//"醫療設備"
            lb_2.Font = Public_Function.getReFont(SoftwareDefined.font_B_20);
            lb_2.Text = MainForm.rm.GetString("L_SelfManagement");//"自我管理";
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // The states are written to the settings before the hidden button sets
            // DialogResult.OK, so they are in place when the dialog result is returned.
            getValue_Set2Settings();
            this.button1.PerformClick();
        }

        private void getValue_Set2Settings()
        {
            // Only tiles that init created are copied, hidden ones included; a parameter whose
            // code never appeared keeps its previous setting. Each key equals i, because tiles are
            // stored at the index in their name.
            for (int i = 0; i < Blood_Parameters.Length; i++)
            {
                if (Blood_Parameters[i] != null)
                {
                    int key = Convert.ToInt32(Blood_Parameters[i].Name.Replace("pb_blood_", ""));
                    switch (key)
                    {
                        case 0: Properties.Settings.Default.ActiveBG = Ststus.ShowBG; break;
                        case 1: Properties.Settings.Default.ActiveKET = Ststus.ShowKET; break;
                        case 2: Properties.Settings.Default.ActiveCHOL = Ststus.ShowCHOL; break;
                        case 3: Properties.Settings.Default.ActiveTG = Ststus.ShowTG; break;
                        case 4: Properties.Settings.Default.ActiveUA = Ststus.ShowUA; break;
                        case 5: Properties.Settings.Default.ActiveLAC = Ststus.ShowLAC; break;
                        case 6: Properties.Settings.Default.ActiveA1C = Ststus.ShowA1C; break;
                        case 7: Properties.Settings.Default.ActiveHb = Ststus.ShowHb; break;
                        case 8: Properties.Settings.Default.ActiveBP = Ststus.ShowBP; break;
                        case 9: Properties.Settings.Default.ActiveSPO2 = Ststus.ShowSPO2; break;
                        case 10: Properties.Settings.Default.ActiveBW = Ststus.ShowBW; break;
                        case 11: Properties.Settings.Default.ActiveIrt = Ststus.ShowIrt; break;
                    }
                }
            }
            for (int i = 0; i < Self_Management.Length; i++)
            {
                if (Self_Management[i] != null)
                {
                    int key = Convert.ToInt32(Self_Management[i].Name.Replace("pb_self_", ""));
                    switch (key)
                    {
                        case 0: Properties.Settings.Default.ActiveD_Carbs = Ststus.ShowCarbs; break;
                        case 1: Properties.Settings.Default.ActiveD_Exercise = Ststus.ShowExercise; break;
                        case 2: Properties.Settings.Default.ActiveD_Medicine = Ststus.ShowMedication; break;
                        case 3: Properties.Settings.Default.ActiveD_Injection = Ststus.ShowInjection; break;
                    }
                }
            }
        }

        /// <summary>
        /// Reverse of getValue_Set2Settings. Each chained assignment loads a setting into Ststus,
        /// then getImage redraws the tile and stores the same value again. This replaces the
        /// all-true states that init leaves, but only for tiles that exist.
        /// </summary>
        internal void setValue()
        {
            for (int i = 0; i < Blood_Parameters.Length; i++)
            {
                if (Blood_Parameters[i] != null)
                {
                    int key = Convert.ToInt32(Blood_Parameters[i].Name.Replace("pb_blood_", ""));
                    bool tmp = false;
                    switch (key)
                    {
                        case 0: bool s_BG = Ststus.ShowBG = Properties.Settings.Default.ActiveBG; tmp = s_BG; break;
                        case 1: bool s_KET = Ststus.ShowKET = Properties.Settings.Default.ActiveKET; tmp = s_KET; break;
                        case 2: bool s_CHOL = Ststus.ShowCHOL = Properties.Settings.Default.ActiveCHOL; tmp = s_CHOL; break;
                        case 3: bool s_TG = Ststus.ShowTG = Properties.Settings.Default.ActiveTG; tmp = s_TG; break;
                        case 4: bool s_UA = Ststus.ShowUA = Properties.Settings.Default.ActiveUA; tmp = s_UA; break;
                        case 5: bool s_LAC = Ststus.ShowLAC = Properties.Settings.Default.ActiveLAC; tmp = s_LAC; break;
                        case 6: bool s_A1C = Ststus.ShowA1C = Properties.Settings.Default.ActiveA1C; tmp = s_A1C; break;
                        case 7: bool s_Hb = Ststus.ShowHb = Properties.Settings.Default.ActiveHb; tmp = s_Hb; break;
                        case 8: bool s_BP = Ststus.ShowBP = Properties.Settings.Default.ActiveBP; tmp = s_BP; break;
                        case 9: bool s_SPO2 = Ststus.ShowSPO2 = Properties.Settings.Default.ActiveSPO2; tmp = s_SPO2; break;
                        case 10: bool s_BW = Ststus.ShowBW = Properties.Settings.Default.ActiveBW; tmp = s_BW; break;
                        case 11: bool s_Irt = Ststus.ShowIrt = Properties.Settings.Default.ActiveIrt; tmp = s_Irt; break;
                    }
                    Blood_Parameters[i].BackgroundImage = getImage(true, key, tmp);
                }
            }
            for (int i = 0; i < Self_Management.Length; i++)
            {
                if (Self_Management[i] != null)
                {
                    int key = Convert.ToInt32(Self_Management[i].Name.Replace("pb_self_", ""));
                    bool tmp = false;
                    switch (key)
                    {
                        case 0: bool S_Carbs = Ststus.ShowCarbs = Properties.Settings.Default.ActiveD_Carbs; tmp = S_Carbs; break;
                        case 1: bool S_Exercise = Ststus.ShowExercise = Properties.Settings.Default.ActiveD_Exercise; tmp = S_Exercise; break;
                        case 2: bool S_Medicine = Ststus.ShowMedication = Properties.Settings.Default.ActiveD_Medicine; tmp = S_Medicine; break;
                        case 3: bool S_Injection = Ststus.ShowInjection = Properties.Settings.Default.ActiveD_Injection; tmp = S_Injection; break;
                    }
                    Self_Management[i].BackgroundImage = getImage(false, key, tmp);
                }
            }
        }

        /// <summary>
        /// The dialog does not take activation when it is shown.
        /// </summary>
        protected override bool ShowWithoutActivation { get { return true; } }

        private void L_Filter_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the gray backdrop along with the dialog.
            f.Close();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Covers the main window's bounds with the backdrop at half opacity.
            CreateForm(0.5, new Point(MainForm.Default.Location.X, MainForm.Default.Location.Y), new System.Drawing.Size(MainForm.Default.Width, MainForm.Default.Height));
            BringToFront();// without a window manager the backdrop shown last would cover the dialog

        }
        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            // Moves every owned form by one offset, chosen so that the first owned form's top-left
            // lands on this form's client origin in screen coordinates. The others keep their
            // spacing from the first.
            if (this.OwnedForms.Length != 0)
            {
                Point OpointToScreen = this.PointToScreen(new System.Drawing.Point(0, 0));
                int OffsetX = OpointToScreen.X - this.OwnedForms[0].Location.X;
                int OffsetY = OpointToScreen.Y - this.OwnedForms[0].Location.Y;
                foreach (Form frm in this.OwnedForms)
                    frm.Location = new Point(frm.Location.X + OffsetX, frm.Location.Y + OffsetY);
            }

        }
        #region 製作透明化背景
        /// <summary>
        /// The backdrop is created with the dialog; CreateForm configures and shows it, and
        /// FormClosing closes it.
        /// </summary>
        Form f = new Form();
        private void CreateForm(double opacity, Point location, System.Drawing.Size size)
        {
            f.FormBorderStyle = FormBorderStyle.None;
            f.BackColor = System.Drawing.Color.Gray;
            f.Opacity = opacity;
            f.StartPosition = FormStartPosition.Manual;
            f.ClientSize = size;
            // The owner is whichever form is active at this moment, not necessarily this dialog.
            f.Owner = Form.ActiveForm;
            f.ShowInTaskbar = false;
            f.Location = location;
            f.Show();
        }
        #endregion

        /// <summary>
        /// Designer dispose pattern: frees the component container if one exists, then the form
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup; init later resets button1 to zero size and replaces ClientSize with its
        /// computed size. TransparencyKey equals BackColor, so areas painted in that color show
        /// through.
        /// </summary>
        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.button1.BackColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(12, 409);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(82, 41);
            this.button1.TabIndex = 0;
            this.button1.UseVisualStyleBackColor = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(255, 255, 253);
            this.ClientSize = new System.Drawing.Size(855, 611);
            this.Controls.Add(this.button1);
            this.Font = new System.Drawing.Font("Helvetica LT Std", 8.999999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "L_Filter";
            this.Text = "L_Filter";
            this.TransparencyKey = System.Drawing.Color.FromArgb(255, 255, 253);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.L_Filter_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
