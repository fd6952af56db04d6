/*
 * Shows one logbook record for editing: a date and time row, a parameter, value and marker row, an
 * optional second row for readings that carry two results, and six toggle buttons for an omit flag
 * and a measurement category. setValue is the entry point; it first rescales every child from the
 * design values saveUISize stored in each control's Tag, then fills the rows from a
 * L_Logbook.Log_Records and presses the buttons that match the record's tags. Every button press,
 * real or simulated by setButton, goes through pb_Click, which keeps the bool fields as the only
 * selection state and repaints all buttons from them. getValue reads that state back as an omit
 * flag and a numeric tag, and pb_Bolus raises change2Bolus when isBolus accepts the record.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using NewMSChart.DataDefine;
using NewPCLink.General;
using NewPCLink.Properties;

namespace NewPCLink.LogBook
{
    public partial class L_Edit_Group1 : UserControl
    {
        /// <summary>
        /// Signature of the notification raised when the bolus button is clicked; it carries no
        /// arguments, so subscribers must get the record from their own state.
        /// </summary>
        internal delegate void changeBolus_Event();
        /// <summary>
        /// Raised only from pb_Bolus_Click; the owner subscribes to move from this editor to its
        /// bolus view.
        /// </summary>
        internal event changeBolus_Event change2Bolus;
        /// <summary>
        /// Order matters: InitializeComponent creates the children, initUI sets their texts and
        /// fonts, and saveUISize then records every child's layout in its Tag, which reloadSize
        /// later reads back.
        /// </summary>
        public L_Edit_Group1()
        {
            InitializeComponent();
            initUI();
            saveUISize();
        }

        /// <summary>
        /// Fills the captions and tooltip from MainForm.rm for the current language; it runs in the
        /// constructor and again from reloadSize on every setValue, so texts follow language
        /// changes.
        /// </summary>
        private void initUI()
        {
            // All six captions share one font; reloadSize later overwrites each control's font
            // with its rescaled stored font, because its loop runs after this method.
            lab_5.Font = lab_6.Font = lab_4.Font = lab_3.Font = lab_2.Font = lab_1.Font = SoftwareDefined.font_L_10;
            // Captions start hidden and only appear while the pointer is over their button (see
            // pb_MouseEnter).
            lab_1.Visible = lab_2.Visible = lab_3.Visible = lab_4.Visible = lab_5.Visible = lab_6.Visible = false;
            //Language setting---------------------------------------------  
            label1.Text = MainForm.rm.GetString("L_modifyMarker");
            // The caption order must match the button images init_Status assigns: pb_1 omit, pb_2
            // AC, pb_3 PC.
            lab_1.Text = MainForm.rm.GetString("L_Omit");
            lab_2.Text = MainForm.rm.GetString("L_AC");
            lab_3.Text = MainForm.rm.GetString("L_PC");
            // When LangNo is 5 the last three buttons are Fasting, Carbs and Insulin instead of
            // Exercise, Fasting and BedTime; init_Status, setButton and pb_Click test the same
            // value so captions, images and flags stay in step.
            if (Settings.Default.LangNo == 5)
            {
                lab_4.Text = MainForm.rm.GetString("L_Fasting");
                lab_5.Text = MainForm.rm.GetString("S_Carbs");
                lab_6.Text = MainForm.rm.GetString("ST_Insulin");
            }
            else
            {
                lab_4.Text = MainForm.rm.GetString("S_Exercise");
                lab_5.Text = MainForm.rm.GetString("L_Fasting");
                lab_6.Text = MainForm.rm.GetString("L_BedTime");
            }

            // Tooltip
            tooltip_1.SetToolTip(pb_Bolus, MainForm.rm.GetString("L_Bolus_Msg_1") + Environment.NewLine + MainForm.rm.GetString("L_Bolus_Msg_2") + Environment.NewLine + MainForm.rm.GetString("L_Bolus_Msg_3"));
        }
        /// <summary>
        /// Refreshes only the texts, leaving visibility, fonts and tooltip alone; in the LangNo 5
        /// layout the sixth caption comes from the "S_Injection" key here rather than "ST_Insulin"
        /// as in initUI.
        /// </summary>
        private void setLabel()
        {
            //Language setting---------------------------------------------  
            label1.Text = MainForm.rm.GetString("L_modifyMarker");
            lab_1.Text = MainForm.rm.GetString("L_Omit");
            lab_2.Text = MainForm.rm.GetString("L_AC");
            lab_3.Text = MainForm.rm.GetString("L_PC");
            if (Settings.Default.LangNo == 5)
            {
                lab_4.Text = MainForm.rm.GetString("L_Fasting");
                lab_5.Text = MainForm.rm.GetString("S_Carbs");
                lab_6.Text = MainForm.rm.GetString("S_Injection");
            }
            else
            {
                lab_4.Text = MainForm.rm.GetString("S_Exercise");
                lab_5.Text = MainForm.rm.GetString("L_Fasting");
                lab_6.Text = MainForm.rm.GetString("L_BedTime");
            }
        }
        /// <summary>
        /// Forwards the click to whoever subscribed to change2Bolus; the button is only visible
        /// when isBolus returned true for the shown record.
        /// </summary>
        private void pb_Bolus_Click(object sender, EventArgs e)
        {
            change2Bolus();
        }
        /// <summary>
        /// Turns the toggle state into the values the caller saves: the omit flag is copied as is,
        /// and the category becomes 1 AC, 2 PC, 4 Exercise, 6 Fasting, 5 BedTime, 8 Carbs, 9
        /// Insulin, or 0 when none is set.
        /// </summary>
        internal void getValue(ref bool bOmitTag, ref int PCTag)
        {
            bOmitTag = bX;
            PCTag = 0;
            // pb_Click clears every other category flag whenever it sets one, so at most one flag
            // is true here and the order of these tests does not change the result.
            if (bAC) PCTag = 1;
            else if (bPC) PCTag = 2;
            else if (bExercise) PCTag = 4;
            else if (bFasting) PCTag = 6;
            else if (bBedTime) PCTag = 5;
            else if (bCarbs) PCTag = 8;
            else if (bInsulin) PCTag = 9;
        }
        
        /// <summary>
        /// Fills the whole editor from one record; it must be called after construction because
        /// reloadSize depends on the Tag values saveUISize stored.
        /// </summary>
        internal void setValue(L_Logbook.Log_Records edit_data)
        {
            // Rescales first so the sizes used below via getReSize and the relinked row positions
            // are in place before the labels are drawn.
            reloadSize();

            //繪製日期時間欄位
            Bitmap src_cell_DT = new Bitmap(200, 52, PixelFormat.Format24bppRgb);
            // A plain white 200 by 52 bitmap is used as both background images of the two
            // date/time labels; it is drawn once and shared.
            Graphics dt_Graphics = Graphics.FromImage(src_cell_DT);
            dt_Graphics.Clear(Color.White);
            dt_Graphics.Dispose();

            // DateFormat "0" gives month/day/year, anything else gives day/month/year; for example
            // month 3, day 5 gives "03/05/yyyy" or "05/03/yyyy", both with zero padding and a
            // four-digit year.
            String sDate = String.Empty;
            if (Settings.Default.DateFormat == "0")
                sDate = edit_data.dateTime.Month.ToString("00") + "/" + edit_data.dateTime.Day.ToString("00") + "/" + edit_data.dateTime.Year;
            else
                sDate = edit_data.dateTime.Day.ToString("00") + "/" + edit_data.dateTime.Month.ToString("00") + "/" + edit_data.dateTime.Year;

            String sTime = String.Empty;
            // The time text format is decided by Public_Function.getTimeTrans, not here.
            sTime = Public_Function.getTimeTrans(edit_data.dateTime);

            // Same image passed for both states of each label, so the date and time fields look
            // the same in either state.
            uC_image_label1.setUI(src_cell_DT, Resources.U_calendar, sDate, src_cell_DT, Resources.U_calendar);
            uC_image_label2.setUI(src_cell_DT, Resources.L_Time, sTime, src_cell_DT, Resources.L_Time);

            uC_image_label1.setTextAlign(ContentAlignment.MiddleLeft);
            uC_image_label2.setTextAlign(ContentAlignment.MiddleLeft);

            //繪製單位-------------------------------------------------------

            Label lParameterType = new Label();
            // lParameterType2 only gets text for BP, SPO2 and BW readings; for other readings it
            // stays empty and its row is hidden by UC_Label2_Visible below.
            Label lParameterType2 = new Label();
            

            // Measurement records show the meter's parameter name, while other records show their
            // daily type converted to text.
            if(edit_data.bIs_MRecord)
            {
                //量測紀錄
                lParameterType.Text = edit_data.sParameterType;
                if(edit_data.MeterType == eMeterType.BP)
                {
                    // Blood pressure puts systolic and diastolic on the first row, joined by "/",
                    // and pulse on the second row.
                    lParameterType.Text = MainForm.rm.GetString("S_SBP_C")+"/"+MainForm.rm.GetString("S_DBP_C");
                    lParameterType2.Text = MainForm.rm.GetString("L_Pulse");
                }
                else if(edit_data.MeterType == eMeterType.SPO2)
                {
                    lParameterType2.Text = MainForm.rm.GetString("L_Pulse");
                }
                else if (edit_data.MeterType == eMeterType.BW)
                {
                    lParameterType2.Text = MainForm.rm.GetString("S_BMI");

                }
            }
            else
            {
                // Non-measurement records only fill the first row; the second row labels are still
                // styled but stay blank.
                lParameterType.Text = Public_Function.DailyType2String(edit_data.dailyType);
            }

            lParameterType.Font = lParameterType2.Font = Public_Function.getReFont(SoftwareDefined.font_L_16);
            lParameterType.ForeColor = lParameterType2.ForeColor = SoftwareDefined.color_black;
            lParameterType.TextAlign = lParameterType2.TextAlign = ContentAlignment.MiddleCenter;

            // The first row's left cell is rounded on the left and the value cell in the middle
            // has no rounding, so the three cells read as one bar.
            uC_Label_11.setUI(SoftwareDefined.color_SFGray, Public_Function.getReSize(new Size(200, 57)), lParameterType, L_Label_1.UI_Arc.Left);
            uC_Label_Para2.setUI(SoftwareDefined.color_SFGray, Public_Function.getReSize(new Size(200, 57)), lParameterType2, L_Label_1.UI_Arc.Left);

            //繪製數值-------------------------------------------------------
            Label lValue = new Label();
            Label lValue2 = new Label();
            Label lValueUnit = new Label();
            Label lValueUnit2 = new Label();

            // The value text is built per meter type; the second-row flag set by UC_Label2_Visible
            // is only touched by the cases below, so a meter type missing from the switch or a
            // non-measurement record keeps the visibility left by the previous call.
            if(edit_data.bIs_MRecord)
            {
                //量測紀錄
                String sValue = String.Empty,
                        sValue2 = String.Empty,
                        sParameterUnit = edit_data.sParameterUnit,
                        sParameterUnit2 = String.Empty;
                switch (edit_data.MeterType)
                {
                    // ValueRange "1" and "2" replace the number with the localized low and high
                    // texts; any other value converts RowValue into the record's unit.
                    case eMeterType.MP:
                        switch(edit_data.ValueRange)
                        {
                            case "1":
                                sValue = MainForm.rm.GetString("H_lo");
                                UC_Label2_Visible(false);
                                break;
                            case "2":
                                sValue = MainForm.rm.GetString("H_hi");
                                UC_Label2_Visible(false);
                                break;
                            default:
                                float fValueMP = 0;
                                // RowValue goes through Convert.ToInt32 before the float
                                // conversion, so any fraction in the stored value is rounded away
                                // first.
                                NewMSChart.General.UnitConversion.MP_MeterValueToOthers((NewMSChart.DataDefine.MPParaTypeEnum)edit_data.iParameterType, Public_Function.ParameterUnit2UnitEnum(edit_data.iParameterType), (float)Convert.ToInt32(edit_data.RowValue), out fValueMP);
                                // When the unit text equals the localized "S_Unit_0" text the
                                // value is shown with default float formatting; for every other
                                // unit it gets exactly one decimal, so 5.55 becomes "5.6".
                                if (edit_data.sParameterUnit == MainForm.rm.GetString("S_Unit_0"))                               
                                    sValue = fValueMP.ToString();                                
                                else                                
                                    sValue = fValueMP.ToString("0.0");
                                
                                UC_Label2_Visible(false);
                                break;
                        }
                        break;
                    case eMeterType.BP:
                        float fValue = 0;
                        float fValue2 = 0;
                        float fValue3 = 0;

                        // The three BP values are converted with parameter types 0, 1 and 2, each
                        // using its own parameter unit and raw value.
                        NewMSChart.General.UnitConversion.BP_MeterValueToOthers((NewMSChart.DataDefine.BPParaTypeEnum)0, Public_Function.ParameterUnit2UnitEnum_NonMP(edit_data.iParameterType), float.Parse(edit_data.RowValue.ToString()), out fValue);
                        NewMSChart.General.UnitConversion.BP_MeterValueToOthers((NewMSChart.DataDefine.BPParaTypeEnum)1, Public_Function.ParameterUnit2UnitEnum_NonMP(edit_data.iParameterType2), float.Parse(edit_data.RowValue2.ToString()), out fValue2);
                        NewMSChart.General.UnitConversion.BP_MeterValueToOthers((NewMSChart.DataDefine.BPParaTypeEnum)2, Public_Function.ParameterUnit2UnitEnum_NonMP(edit_data.iParameterType3), float.Parse(edit_data.RowValue3.ToString()), out fValue3);
                        // sValue becomes the two first results as "first/second" and sValue2 the
                        // third, shown on the second row in its own unit.
                        sValue = fValue.ToString() + "/" + fValue2.ToString();
                        sValue2 = fValue3.ToString();
                        sParameterUnit2 = edit_data.sParameterUnit2;
                        UC_Label2_Visible(true);
                        break;
                    case eMeterType.IRT:
                        float fValueIr = 0;
                        // The raw IRT value is stored in tenths, so it is divided by 10 before
                        // conversion; a raw 365 enters the conversion as 36.5 and is shown with
                        // one decimal.
                        NewMSChart.General.UnitConversion.Irt_MeterValueToOthers(Public_Function.ParameterUnit2UnitEnum_Irt(edit_data.iParameterType), (float.Parse(edit_data.RowValue.ToString()) / 10f), out fValueIr);

                        sValue = fValueIr.ToString("0.0");
                        UC_Label2_Visible(false);
                        break;
                    case eMeterType.SPO2:
                        // SpO2 values are shown without unit conversion, and the second row's unit
                        // comes from the "S_Unit_BP2" resource text.
                        float fValue4 = float.Parse(edit_data.RowValue.ToString());
                        float fValue5 = float.Parse(edit_data.RowValue2.ToString());

                        sValue = fValue4.ToString();
                        sValue2 = fValue5.ToString();
                        sParameterUnit2 = MainForm.rm.GetString("S_Unit_BP2");
                        UC_Label2_Visible(true);
                        break;
                    case eMeterType.BW:
                        float fValueW = 0;
                        float fValueW2 = 0;

                        // Both BW values are stored in tenths and divided by 10 before conversion;
                        // each uses its own parameter type, so the second row may be a different
                        // quantity than the first.
                        NewMSChart.General.UnitConversion.BW_MeterValueToOthers((NewMSChart.DataDefine.BWParaTypeEnum)edit_data.iParameterType, Public_Function.ParameterUnit2UnitEnum_NonMP(edit_data.iParameterType), float.Parse(edit_data.RowValue.ToString())/10f, out fValueW);
                        NewMSChart.General.UnitConversion.BW_MeterValueToOthers((NewMSChart.DataDefine.BWParaTypeEnum)edit_data.iParameterType2, Public_Function.ParameterUnit2UnitEnum_NonMP(edit_data.iParameterType2), float.Parse(edit_data.RowValue2.ToString()) / 10f, out fValueW2);
                        sValue = fValueW.ToString("0.0");
                        sValue2 = fValueW2.ToString("0.0");
                        sParameterUnit2 = edit_data.sParameterUnit2;
                        UC_Label2_Visible(true);
                        break;
                }
                lValue.Text = sValue;
                lValue2.Text = sValue2;
                lValueUnit.Text = sParameterUnit;
                lValueUnit2.Text = sParameterUnit2;
            }
            else
            {
                // Daily records show their value through its default ToString, without unit or
                // conversion.
                lValue.Text = edit_data.DailyValue.ToString();
            }
            
            // German uses a slightly smaller bold font for the values, a size chosen here only by
            // language code.
            if (MainForm.APPLang == "de")
            {
                lValue.Font = lValue2.Font = Public_Function.getReFont(SoftwareDefined.font_B_28);
            }
            else
            {
                lValue.Font = lValue2.Font = Public_Function.getReFont(SoftwareDefined.font_B_30);
            }
            lValue.ForeColor = lValue2.ForeColor = SoftwareDefined.color_black;
            // Value right-aligned and unit left-aligned so the two meet in the middle of the
            // shared cell.
            lValue.TextAlign = lValue2.TextAlign = ContentAlignment.MiddleRight;
            lValue.Padding = lValue2.Padding = Padding.Empty;

            lValueUnit.Font = lValueUnit2.Font = Public_Function.getReFont(SoftwareDefined.font_L_16);
            lValueUnit.ForeColor = lValueUnit2.ForeColor = SoftwareDefined.color_black;
            lValueUnit.TextAlign = lValueUnit2.TextAlign = ContentAlignment.MiddleLeft;
            lValueUnit.Padding = lValueUnit2.Padding = Padding.Empty;

            // Each value cell holds two labels side by side, the number then its unit; L_Label_1
            // decides how they are placed.
            uC_Label_12.setUI(SoftwareDefined.color_SFGray, Public_Function.getReSize(new Size(271, 57)), new List<Label>() { lValue, lValueUnit }, L_Label_1.UI_Arc.no);
            uC_Label_Value2.setUI(SoftwareDefined.color_SFGray, Public_Function.getReSize(new Size(271, 57)), new List<Label>() { lValue2, lValueUnit2 }, L_Label_1.UI_Arc.no);


            //繪製 Marker
            uC_Label_Tag2.setUI(SoftwareDefined.color_SFGray, Public_Function.getReSize(new Size(200, 57)), new Bitmap(1, 1), L_Label_1.UI_Arc.Right);
            if(edit_data.bIs_MRecord)
            {
                switch (edit_data.MeterType)
                {
                    case eMeterType.MP:
                        // MeterTag 3 disables the category buttons but still shows that tag's
                        // marker image.
                        if(edit_data.MeterTag == 3)
                        {
                            EnableButton(false);
                            uC_Label_13.setUI(SoftwareDefined.color_SFGray, Public_Function.getReSize(new Size(200, 57)), findMarker_Image_PC(edit_data.MeterTag), L_Label_1.UI_Arc.Right);
                        }
                        else if(edit_data.iParameterType == 0)
                        {
                            // Only MP readings whose iParameterType is 0 get the category buttons,
                            // so only these can have their category edited.
                            EnableButton(true);
                            uC_Label_13.setUI(SoftwareDefined.color_SFGray, Public_Function.getReSize(new Size(200, 57)), findMarker_Image_PC(edit_data.MeterTag), L_Label_1.UI_Arc.Right);
                        }
                        else
                        {
                            // Other MP parameters hide the buttons and show no marker.
                            EnableButton(false);
                            uC_Label_13.setUI(SoftwareDefined.color_SFGray, Public_Function.getReSize(new Size(200, 57)), new Bitmap(1, 1), L_Label_1.UI_Arc.Right);
                        }
                        break;
                    case eMeterType.IRT:
                        EnableButton(false);
                        // IRT readings show their own marker set from findMarker_Image_PC_Irt and
                        // cannot have a category chosen.
                        uC_Label_13.setUI(SoftwareDefined.color_SFGray, Public_Function.getReSize(new Size(200, 57)), findMarker_Image_PC_Irt(edit_data.MeterTag), L_Label_1.UI_Arc.Right);
                        break;
                    case eMeterType.BP:
                    case eMeterType.SPO2:
                    case eMeterType.BW:
                        EnableButton(false);
                        uC_Label_13.setUI(SoftwareDefined.color_SFGray, Public_Function.getReSize(new Size(200, 57)), new Bitmap(1, 1), L_Label_1.UI_Arc.Right);
                        break;
                }
                // Buttons are pressed after EnableButton so the saved omit and category are in the
                // toggle state even when the category buttons are hidden.
                setButton(edit_data.OmitTag,edit_data.PCTag);
            }
            else
            {
                // Daily records only restore the omit flag; their category state stays cleared by
                // init_Status.
                setButton(edit_data.OmitTag);
            }
            // Bolus button visibility is recalculated for each record.
            pb_Bolus.Visible = isBolus(edit_data);
        }


        /// <summary>
        /// Resets all toggles, then re-presses omit if set; because init_Status cleared bX, the
        /// simulated click turns it on rather than off.
        /// </summary>
        private void setButton(bool bOmit)
        {
            init_Status();
            if (bOmit) pb_Click(pb_1, EventArgs.Empty); 
        }
        
        /// <summary>
        /// Shows or hides all three cells of the second row together.
        /// </summary>
        private void UC_Label2_Visible(bool bVisible)
        {
            uC_Label_Tag2.Visible = uC_Label_Value2.Visible = uC_Label_Para2.Visible = bVisible;
        }

        /// <summary>
        /// Hides or shows the category buttons and the heading above them; pb_1, the omit toggle,
        /// is left visible in both cases.
        /// </summary>
        private void EnableButton(bool v)
        {
            label1.Visible = pb_2.Visible = pb_3.Visible = pb_4.Visible = pb_5.Visible = pb_6.Visible = v;

        }

        /// <summary>
        /// Rebuilds the toggle state from stored tags by simulating clicks on a freshly cleared
        /// state, so each simulated click turns its flag on.
        /// </summary>
        private void setButton(bool bOmit,int pCTag)
        {
            init_Status();
            if (bOmit) pb_Click(pb_1, EventArgs.Empty);

            // Gen and QC map to no button, so they leave every category flag false and getValue
            // would report 0 for them.
            switch (pCTag)
            {
                case (int)BGTagEnum.Gen:
                    break;
                case (int)BGTagEnum.QC:
                    break;
                case (int)BGTagEnum.AC:
                    pb_Click(pb_2, EventArgs.Empty);
                    break;
                case (int)BGTagEnum.PC:
                    pb_Click(pb_3, EventArgs.Empty);
                    break;
                // Tags whose button does not exist in the current layout are ignored: Exercise and
                // BedTime only under the standard layout, Carbs and Insulin only under LangNo 5.
                case (int)BGTagEnum.Exercise:
                    if (Settings.Default.LangNo != 5)
                        pb_Click(pb_4, EventArgs.Empty);
                    break;
                case (int)BGTagEnum.Fasting:
                    // Fasting sits on pb_4 under LangNo 5 and on pb_5 otherwise.
                    if (Settings.Default.LangNo == 5)
                        pb_Click(pb_4, EventArgs.Empty);
                    else
                        pb_Click(pb_5, EventArgs.Empty);
                    break;
                case (int)BGTagEnum.BedTime:
                    if (Settings.Default.LangNo != 5)
                        pb_Click(pb_6, EventArgs.Empty);
                    break;
                case (int)BGTagEnum.Carbs://碳水與胰島素是設在備份資料庫 等未來殺掉備份資料庫可確定
                    if (Settings.Default.LangNo == 5)
                        pb_Click(pb_5, EventArgs.Empty);
                    break;
                case (int)BGTagEnum.Insulin:
                    if (Settings.Default.LangNo == 5)
                        pb_Click(pb_6, EventArgs.Empty);
                    break;
            }
        }

        /// <summary>
        /// Clears every flag and restores the inactive image of each button for the current layout.
        /// </summary>
        private void init_Status()
        {
            bX = bAC = bPC = bExercise = bFasting = bBedTime = bCarbs = bInsulin = false;
            pb_1.BackgroundImage = Resources.L_Omit_D;
            pb_2.BackgroundImage = Resources.S_AC;
            pb_3.BackgroundImage = Resources.S_PC;

            if (Settings.Default.LangNo == 5)
            {

                pb_4.BackgroundImage = Resources.S_Fasting;
                pb_5.BackgroundImage = Resources.S_CarbsF;
                pb_6.BackgroundImage = Resources.S_Insulin;
            }
            else
            {
                pb_4.BackgroundImage = Resources.S_Exercise;
                pb_5.BackgroundImage = Resources.S_Fasting;
                pb_6.BackgroundImage = Resources.S_BedTime;
            }
        }
        /// <summary>
        /// Maps a MP meter tag to its active marker image; a tag matching none of the cases returns
        /// null, which is passed straight to uC_Label_13.setUI.
        /// </summary>
        private Bitmap findMarker_Image_PC(int meterTag)
        {
            Bitmap bm = null;
            switch (meterTag)
            {
                case (int)BGTagEnum.Gen:
                    bm = Resources.S_Gen_Active;
                    break;
                case (int)BGTagEnum.AC:
                    bm = Resources.S_AC_Active;
                    break;
                case (int)BGTagEnum.PC:
                    bm = Resources.S_PC_Active;
                    break;
                case (int)BGTagEnum.QC:
                    bm = Resources.L_QC;
                    break;
                case (int)BGTagEnum.Exercise:
                    bm = Resources.S_Exercise_Active;
                    break;
                case (int)BGTagEnum.BedTime:
                    bm = Resources.S_BedTime_Active;
                    break;
                case (int)BGTagEnum.Fasting:
                    bm = Resources.S_Fasting_Active;
                    break;
                case (int)BGTagEnum.Insulin:
                    bm = Resources.S_Insulin_Active;
                    break;
                case (int)BGTagEnum.Carbs:
                    bm = Resources.S_CarbsF_Active;
                    break;
            }
            return bm;
        }
        /// <summary>
        /// Maps an IRT meter tag to its marker image, returning null for any tag not listed.
        /// </summary>
        private Bitmap findMarker_Image_PC_Irt(int meterTag)
        {
            Bitmap bm = null;
            switch (meterTag)
            {
                case (int)Meter_Connect.eIrtMeterTag.Ear:
                    bm = Resources.L_Marker_Ear;
                    break;
                case (int)Meter_Connect.eIrtMeterTag.General:
                    bm = Resources.L_Marker_Adults;
                    break;
                case (int)Meter_Connect.eIrtMeterTag.Child:
                    bm = Resources.L_Marker_Child;
                    break;
                case (int)Meter_Connect.eIrtMeterTag.Room:
                    bm = Resources.L_Marker_Room;
                    break;
                case (int)Meter_Connect.eIrtMeterTag.Surface:
                    bm = Resources.L_Marker_Surface;
                    break;

            }
            return bm;
        }


        /// <summary>
        /// A record qualifies for bolus only when the ActiveBolus setting is on, it is a
        /// measurement record with iParameterType 0, its raw value is at least 70 and its time
        /// falls in the last hour.
        /// </summary>
        private bool isBolus(L_Logbook.Log_Records edit_data)
        {
            if (!Settings.Default.ActiveBolus)
                return false;
            bool timeOut = false;
            DateTime dt = edit_data.dateTime;
            // Both window edges are cut to whole minutes; at 10:30:45 now, the window runs from
            // 9:30:00 inclusive to 10:30:00 exclusive, so a reading at 10:30:10 is outside it.
            DateTime dtStart = DateTime.Now.AddHours(-1);
            dtStart = new DateTime(dtStart.Year, dtStart.Month, dtStart.Day, dtStart.Hour, dtStart.Minute, 0);
            DateTime dtEnd = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, 0);
            // timeOut is true when the reading lies inside the window, not when it has passed it.
            if (DateTime.Compare(dt, dtStart) >= 0 && DateTime.Compare(dtEnd, dt) > 0)
                timeOut = true;
            bool bResult = false;
            if (edit_data.bIs_MRecord &&
                            edit_data.iParameterType == 0 &&
                            timeOut &&
                            edit_data.RowValue >= 70)
                bResult = true;
            return bResult;
        }

        /// <summary>
        /// Handles Load for both date/time labels, filling them with fixed sample texts and a white
        /// background sized through getReSizeLength; setValue writes the record's own texts through
        /// the same setUI calls.
        /// </summary>
        private void uC_image_label1_Load(object sender, EventArgs e)
        {
            //繪製日期時間欄位
            Bitmap src_cell_DT = new Bitmap(Public_Function.getReSizeLength(200), Public_Function.getReSizeLength(52), PixelFormat.Format24bppRgb);
            Graphics dt_Graphics = Graphics.FromImage(src_cell_DT);
            dt_Graphics.Clear(Color.White);
            dt_Graphics.Dispose();

            uC_image_label1.setUI(src_cell_DT, Resources.U_calendar, "Apr 19,2020", src_cell_DT, Resources.U_calendar);
            uC_image_label2.setUI(src_cell_DT, Resources.L_Time, "11:26 AM", src_cell_DT, Resources.L_Time);

            uC_image_label1.setTextAlign(ContentAlignment.MiddleLeft);
            uC_image_label2.setTextAlign(ContentAlignment.MiddleLeft);
        }

        /// <summary>
        /// Shows only the caption under the hovered button; all six buttons share this handler and
        /// it finds which one by comparing the sender.
        /// </summary>
        private void pb_MouseEnter(object sender, EventArgs e)
        {
            PictureBox pb = (sender as PictureBox);
            if (pb == pb_1)
                lab_1.Visible = true;
            else if (pb == pb_2)
                lab_2.Visible = true;
            else if (pb == pb_3)
                lab_3.Visible = true;
            else if (pb == pb_4)
                lab_4.Visible = true;
            else if (pb == pb_5)
                lab_5.Visible = true;
            else if (pb == pb_6)
                lab_6.Visible = true;
        }
        /// <summary>
        /// Hides all captions rather than just the one that was hovered.
        /// </summary>
        private void pb_MouseLeave(object sender, EventArgs e)
        {
            lab_1.Visible = lab_2.Visible = lab_3.Visible = lab_4.Visible = lab_5.Visible = lab_6.Visible = false;
        }
        /// <summary>
        /// Shared click handler, also called directly by setButton with a button as sender; pb_1
        /// toggles omit on its own, while the other five toggle one category and clear the rest, so
        /// at most one category is set.
        /// </summary>
        private void pb_Click(object sender, EventArgs e)
        {
            PictureBox pb = (sender as PictureBox);
            if (pb == pb_1)
            {
                // Omit is independent of the category, so a record can be omitted and tagged at
                // once.
                bX = !bX;
            }
            else if (pb == pb_2)
            {
                bAC = !bAC;
                bPC = bExercise = bFasting = bBedTime = false;
                bCarbs = bInsulin = false;
            }
            else if (pb == pb_3)
            {
                bPC = !bPC;
                bAC = bExercise = bFasting = bBedTime = false;
                bCarbs = bInsulin = false;
            }
            else if (pb == pb_4)
            {
                // The same button means Fasting under LangNo 5 and Exercise otherwise, so the flag
                // for the other meaning is cleared to keep only one active.
                bAC = bPC = bCarbs = bInsulin = bBedTime = false;
                if (Settings.Default.LangNo == 5)
                {
                    bFasting = !bFasting;
                    bExercise = false;
                }
                else
                {
                    bExercise = !bExercise;
                    bFasting = false;
                }
            }
            else if (pb == pb_5)
            {
                bAC = bPC = bExercise = bBedTime = bInsulin = false;
                if (Settings.Default.LangNo == 5)
                {
                    bCarbs = !bCarbs;
                    bFasting = false;
                }
                else
                {
                    bFasting = !bFasting;
                    bCarbs = false;
                }
            }
            else if (pb == pb_6)
            {
                bAC = bPC = bExercise = bFasting = bCarbs = false;
                if (Settings.Default.LangNo == 5)
                {
                    bInsulin = !bInsulin;
                    bBedTime = false;
                }
                else
                {
                    bBedTime = !bBedTime;
                    bInsulin = false;
                }
            }

            // After the flags change, every button image is redrawn from them, not only the
            // clicked one, so images never lag behind the state.
            if (bX)
                pb_1.BackgroundImage = Resources.L_Omit_E;
            else
                pb_1.BackgroundImage = Resources.L_Omit_D;

            if (bAC)
                pb_2.BackgroundImage = Resources.S_AC_Active;
            else
                pb_2.BackgroundImage = Resources.S_AC;

            if (bPC)
                pb_3.BackgroundImage = Resources.S_PC_Active;
            else
                pb_3.BackgroundImage = Resources.S_PC;
            // Under LangNo 5 the Exercise and BedTime flags have no button, and under the standard
            // layout Carbs and Insulin have none, so only the flags of the active layout are
            // drawn.
            if (Settings.Default.LangNo == 5)
            {
                if (bFasting)
                    pb_4.BackgroundImage = Resources.S_Fasting_Active;
                else
                    pb_4.BackgroundImage = Resources.S_Fasting;

                if (bCarbs)
                    pb_5.BackgroundImage = Resources.S_CarbsF_Active;
                else
                    pb_5.BackgroundImage = Resources.S_CarbsF;

                if (bInsulin)
                    pb_6.BackgroundImage = Resources.S_Insulin_Active;
                else
                    pb_6.BackgroundImage = Resources.S_Insulin;
            }
            else
            {
                if (bExercise)
                    pb_4.BackgroundImage = Resources.S_Exercise_Active;
                else
                    pb_4.BackgroundImage = Resources.S_Exercise;

                if (bFasting)
                    pb_5.BackgroundImage = Resources.S_Fasting_Active;
                else
                    pb_5.BackgroundImage = Resources.S_Fasting;

                if (bBedTime)
                    pb_6.BackgroundImage = Resources.S_BedTime_Active;
                else
                    pb_6.BackgroundImage = Resources.S_BedTime;
            }
        }

        /// <summary>
        /// Stores the design layout of the control and each direct child in its Tag as UI_info, so
        /// reloadSize always scales from these values and repeated calls do not compound.
        /// </summary>
        private void saveUISize()
        {
            // Must run after InitializeComponent; a child added to Controls later would have no
            // UI_info in its Tag and reloadSize would fail on the cast result.
            this.Tag = new UI_info(this);
            foreach (Control Control_1 in this.Controls)
            {
                UI_info UI = new UI_info(Control_1);
                Control_1.Tag = UI;
            }
        }
        /// <summary>
        /// Rescales this control and each direct child from the layout stored by saveUISize, then
        /// joins the row cells edge to edge.
        /// </summary>
        private void reloadSize()
        {
            // initUI runs first, so the location, size and font set by the loop below override
            // what it set.
            initUI();
            this.Size = Public_Function.getReSize(((UI_info)this.Tag).getSize());
            this.BackgroundImageLayout = ImageLayout.Stretch;
            foreach (Control Control_1 in this.Controls)
            {
                // Picture boxes are set to stretch so their images fill the rescaled size.
                if (Control_1 is PictureBox)
                {
                    ((PictureBox)Control_1).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)Control_1).BackgroundImageLayout = ImageLayout.Stretch;
                }
                // Image labels rescale their own inner parts as well.
                if (Control_1 is L_image_label)
                {
                    ((L_image_label)Control_1).reloadSize();
                }
                UI_info UI = (UI_info)Control_1.Tag;
                Control_1.Location = Public_Function.getReLocation(UI.getLocalPoint());
                Control_1.Size = Public_Function.getReSize(UI.getSize());
                Control_1.Font = Public_Function.getReFont(UI.getFont());

            }

            // The middle and right cells are placed just after their left neighbour with a 1-pixel
            // gap, so rounding in the rescaled sizes leaves no gap or overlap; if uC_Label_11 ends
            // up at X 40 with width 200, uC_Label_12 starts at X 241.
            uC_Label_12.Location = new Point(uC_Label_11.Location.X + uC_Label_11.Size.Width + 1, uC_Label_11.Location.Y);
            uC_Label_13.Location = new Point(uC_Label_12.Location.X + uC_Label_12.Size.Width + 1, uC_Label_11.Location.Y);

            // The second row is relinked in the same way, starting from uC_Label_Para2.
            uC_Label_Value2.Location = new Point(uC_Label_Para2.Location.X + uC_Label_Para2.Size.Width + 1, uC_Label_Para2.Location.Y);
            uC_Label_Tag2.Location = new Point(uC_Label_Value2.Location.X + uC_Label_Value2.Size.Width + 1, uC_Label_Value2.Location.Y);
        }


    }
}
