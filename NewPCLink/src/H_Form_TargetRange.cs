/*
 * Shows a dialog that lists six glucose target limits from the meter beside the six stored in the
 * user profile, marks each pair that differs, and lets the user choose which side to sync. The
 * constructor records each control's designed geometry and builds the capped display strings.
 * TargetRange_value must then be called before the dialog is shown, because it rescales from that
 * geometry, fills and colours the labels, and selects meter-to-PC. Clicking an arrow image, its
 * label, a value label or either half of the value panel switches the direction and recolours the
 * differences. The OK image ends the dialog through hidden buttons whose DialogResult carries the
 * choice: Yes for meter-to-PC, No for PC-to-meter.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using NewPCLink.General;
using NewPCLink.Properties;

namespace NewPCLink
{
    public class H_Form_TargetRange : G_OverrideForm
    {
        public H_Form_TargetRange()
        {
            InitializeComponent();

            pb_Warning.BackgroundImage = Resources.H_warning;
            // Sizes the picture box to the image's own pixel size, so that with ImageLayout.None
            // the whole warning image shows without clipping.
            pb_Warning.Size = new Size(pb_Warning.BackgroundImage.Size.Width, pb_Warning.BackgroundImage.Size.Height);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            
            // This must run before anything reparents a control, because it only tags controls
            // that sit directly in this.Controls. reloadSize later casts every one of those tags
            // back to UI_info.
            saveUISize(); 
            
            // 增加預計桶限制
            float MMOLValue;

            // Field initializers have already run, so _targetLimit_0 is 250 here. It is converted
            // once to mg/dL (rounded to a whole number) and once to mmol (rounded to one decimal,
            // halves away from zero). If a conversion returns false, that string stays empty.
            if(NewMSChart.General.UnitConversion.MP_MeterValueToOthers(NewMSChart.DataDefine.MPParaTypeEnum.Glucose,NewMSChart.Define.UnitEnum.mgdL,_targetLimit_0,out MMOLValue)) _TGLimit_0 = Math.Round(MMOLValue, 0, MidpointRounding.AwayFromZero).ToString();
            if (NewMSChart.General.UnitConversion.MP_MeterValueToOthers(NewMSChart.DataDefine.MPParaTypeEnum.Glucose, NewMSChart.Define.UnitEnum.mmol, _targetLimit_0, out MMOLValue)) _TGLimit_1 = Math.Round(MMOLValue, 1, MidpointRounding.AwayFromZero).ToString();
        }

        #region 
        string sM2PC;
        string sPC2M;
        /// <summary>
        /// Defaults to Not_Sele (0) until TargetRange_value or click_Target sets a direction;
        /// pb_OK_Click ignores clicks while it is Not_Sele.
        /// </summary>
        SetTargetStatue iSetTarget;
        enum SetTargetStatue
        {
            Meter2PC = -1,
            Not_Sele = 0,
            PC2Meter = 1
        }
        /// <summary>
        /// These are the thresholds above which a profile value is replaced by the capped string:
        /// 250 for mg/dL and 13.8 for mmol.
        /// </summary>
        private int _targetLimit_0 = 250;
        private float _targetLimit_1 = 13.8f;

        // 增加預計桶限制
        private string _TGLimit_0=string.Empty;
        /// <summary>
        /// These hold the capped display strings that the constructor computes from _targetLimit_0;
        /// _TGLimit_0 is used for mg/dL and _TGLimit_1 for mmol.
        /// </summary>
        private string _TGLimit_1=string.Empty;
        #endregion

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.PictureBox pb_Warning;
        private System.Windows.Forms.Label lb_Message;
        private System.Windows.Forms.PictureBox pb_Meter2PC;
        private System.Windows.Forms.PictureBox pb_PC2Meter;
        private System.Windows.Forms.PictureBox pb_OK;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.PictureBox pb_cancel;
        private System.Windows.Forms.Label lb_sync_1;
        private System.Windows.Forms.Label lb_sync_2;
        private System.Windows.Forms.PictureBox pb_value;
        private System.Windows.Forms.Label lb_Gen_lo_Meter;
        private System.Windows.Forms.Label lb_AC_lo_Meter;
        private System.Windows.Forms.Label lb_PC_lo_Meter;
        private System.Windows.Forms.Label lb_Gen_hi_Meter;
        private System.Windows.Forms.Label lb_AC_hi_Meter;
        private System.Windows.Forms.Label lb_PC_hi_Meter;
        private System.Windows.Forms.Label lb_Gen_lo_PC;
        private System.Windows.Forms.Label lb_Gen_hi_PC;
        private System.Windows.Forms.Label lb_AC_lo_PC;
        private System.Windows.Forms.Label lb_AC_hi_PC;
        private System.Windows.Forms.Label lb_PC_lo_PC;
        private System.Windows.Forms.Label lb_PC_hi_PC;
        private System.Windows.Forms.Label lb_Unit;
        private System.ComponentModel.IContainer components = null;

        #region [預計桶限制]

        /// <summary>
        /// 檢查預計桶數值是否在規格內
        /// </summary>
        private string getTargetCeiling(Label mLabel,decimal mValue)
        {
            // By default the value's own text is returned, so any value within the limit, or any
            // unit setting other than mg/dL and mmol, shows unchanged. For example, in mg/dL a
            // value of 300 is above 250, so _TGLimit_0 is returned instead, while 180 returns
            // "180".
            string returnValue = mValue.ToString();

            switch (Settings.Default.BG_Unit)
            {
                case (int)NewMSChart.Define.UnitEnum.mgdL:
                    if (mValue > _targetLimit_0) returnValue = _TGLimit_0;
                    break;
                case (int)NewMSChart.Define.UnitEnum.mmol:
                    if (mValue > Convert.ToDecimal(_targetLimit_1)) returnValue = _TGLimit_1;
                    break;
            }
            return returnValue;
        }

        #endregion

        /// <summary>
        /// The parameters arrive as high-then-low pairs (general, AC, PC), while the labels are
        /// filled low then high. Each raw meter integer goes through ConvertValue before display.
        /// </summary>
        public void TargetRange_value(int _m_GH, int _m_GL, int _m_AH, int _m_AL, int _m_PH, int _m_PL)
        {
            // reloadSize has to run before setLocalResource. setLocalResource moves the value and
            // sync labels into picture boxes, and after that they are no longer in this.Controls,
            // so reloadSize could not rescale them.
            reloadSize();
            setLocalResource();
            lb_Gen_lo_Meter.Text = ConvertValue(_m_GL);
            lb_Gen_hi_Meter.Text = ConvertValue(_m_GH);
            lb_AC_lo_Meter.Text = ConvertValue(_m_AL);
            lb_AC_hi_Meter.Text = ConvertValue(_m_AH);
            lb_PC_lo_Meter.Text = ConvertValue(_m_PL);
            lb_PC_hi_Meter.Text = ConvertValue(_m_PH);

            #region [預計桶限制]
            // The mmol profile fields are already decimals, while the mg/dL fields are converted
            // to decimal. Either way getTargetCeiling caps them before they are shown.
            if (Settings.Default.BG_Unit ==(int) NewMSChart.Define.UnitEnum.mmol)
            {
                lb_Gen_lo_PC.Text = getTargetCeiling(lb_Gen_lo_PC, MainForm._User_Profile.TG_BGGen_Lo_1);
                lb_Gen_hi_PC.Text = getTargetCeiling(lb_Gen_hi_PC, MainForm._User_Profile.TG_BGGen_Hi_1);
                lb_AC_lo_PC.Text = getTargetCeiling(lb_AC_lo_PC, MainForm._User_Profile.TG_BGAC_Lo_1); 
                lb_AC_hi_PC.Text = getTargetCeiling(lb_AC_hi_PC, MainForm._User_Profile.TG_BGAC_Hi_1);
                lb_PC_lo_PC.Text = getTargetCeiling(lb_PC_lo_PC, MainForm._User_Profile.TG_BGPC_Lo_1);
                lb_PC_hi_PC.Text = getTargetCeiling(lb_PC_hi_PC, MainForm._User_Profile.TG_BGPC_Hi_1);
            }
            else
            {
                lb_Gen_lo_PC.Text = getTargetCeiling(lb_Gen_lo_PC, Convert.ToDecimal(MainForm._User_Profile.TG_BGGen_Lo));
                lb_Gen_hi_PC.Text = getTargetCeiling(lb_Gen_hi_PC, Convert.ToDecimal(MainForm._User_Profile.TG_BGGen_Hi));
                lb_AC_lo_PC.Text = getTargetCeiling(lb_AC_lo_PC, Convert.ToDecimal(MainForm._User_Profile.TG_BGAC_Lo));
                lb_AC_hi_PC.Text = getTargetCeiling(lb_AC_hi_PC, Convert.ToDecimal(MainForm._User_Profile.TG_BGAC_Hi));
                lb_PC_lo_PC.Text = getTargetCeiling(lb_PC_lo_PC, Convert.ToDecimal(MainForm._User_Profile.TG_BGPC_Lo));
                lb_PC_hi_PC.Text = getTargetCeiling(lb_PC_hi_PC, Convert.ToDecimal(MainForm._User_Profile.TG_BGPC_Hi));
            }
            #endregion

            pb_Meter2PC.BackgroundImage = Resources.H_sync_PC;
            pb_PC2Meter.BackgroundImage = Resources.H_Sync_meter;
            pb_OK.BackgroundImage = Resources.H_ok;
            lb_Unit.Text = "(" + MainForm.rm.GetString("ST_Unit") + ":" + Public_Function.getMPUnit(NewMSChart.DataDefine.MPParaTypeEnum.Glucose) + ")";
            // This state is set again by click_Target(true) below. That call also sets the
            // clicked-state images and recolours the labels, so the first Mark_diff_all pass is
            // overwritten.
            iSetTarget = SetTargetStatue.Meter2PC;

            Mark_diff_all();
            click_Target(true);

            // On a modal form, clicking a button that has a DialogResult closes the form with that
            // result. pb_OK_Click and pb_cancel_Click rely on this through PerformClick.
            button1.DialogResult = DialogResult.Yes;
            button2.DialogResult = DialogResult.No;
            button3.DialogResult = DialogResult.Cancel;

            // x = 1000 lies beyond the 902-pixel client width, so the 1×1 buttons stay out of
            // sight but can still be clicked from code.
            button1.Location = button2.Location = button3.Location = new System.Drawing.Point(1000, 0);

            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            TopMost = true;
        }

        private void Mark_diff_all()
        {
            // Each pair is compared as displayed text, so two equal numbers formatted differently
            // count as a difference.
            Mark_diff(iSetTarget, lb_Gen_lo_Meter, lb_Gen_lo_Meter.Text, lb_Gen_lo_PC, lb_Gen_lo_PC.Text,
                SoftwareDefined.color_black, SoftwareDefined.color_red);
            Mark_diff(iSetTarget, lb_Gen_hi_Meter, lb_Gen_hi_Meter.Text, lb_Gen_hi_PC, lb_Gen_hi_PC.Text,
                SoftwareDefined.color_black, SoftwareDefined.color_red);
            Mark_diff(iSetTarget, lb_AC_lo_Meter, lb_AC_lo_Meter.Text, lb_AC_lo_PC, lb_AC_lo_PC.Text,
                SoftwareDefined.color_black, SoftwareDefined.color_red);
            Mark_diff(iSetTarget, lb_AC_hi_Meter, lb_AC_hi_Meter.Text, lb_AC_hi_PC, lb_AC_hi_PC.Text,
                SoftwareDefined.color_black, SoftwareDefined.color_red);
            Mark_diff(iSetTarget, lb_PC_lo_Meter, lb_PC_lo_Meter.Text, lb_PC_lo_PC, lb_PC_lo_PC.Text,
                SoftwareDefined.color_black, SoftwareDefined.color_red);
            Mark_diff(iSetTarget, lb_PC_hi_Meter, lb_PC_hi_Meter.Text, lb_PC_hi_PC, lb_PC_hi_PC.Text,
                SoftwareDefined.color_black, SoftwareDefined.color_red);

        }
        /// <summary>
        /// Convert the PC value according to the unit.
        /// </summary>
        /// <param name="iRowData">value in PC</param>
        /// <returns>value in unit selected.</returns>
        private string ConvertValue(int iRowData)
        {
            float fConvertValue = 0;
            
            // The unit comes from ParameterUnit2UnitEnum(0). The float result is turned into text
            // with its default formatting, and if the conversion fails the text is "0".
            NewMSChart.General.UnitConversion.MP_MeterValueToOthers(NewMSChart.DataDefine.MPParaTypeEnum.Glucose, Public_Function.ParameterUnit2UnitEnum(Convert.ToInt32(0)), iRowData, out fConvertValue);
            return fConvertValue.ToString();
        }
        /// <summary>
        /// 比較兩個目標值，將不匹配的目標數字變化顏色
        /// </summary>
        /// <param name="iSetTarget">-1: Meter to PC, 0: Not Slection, +1: PC to Meter</param>
        /// <param name="lb_Meter">machine label</param>
        /// <param name="iMeter">value in machine setting</param>
        /// <param name="lb_PC">PC label</param>
        /// <param name="iPC">value in PC setting</param>
        /// <param name="Match_color">Matched color</param>
        /// <param name="diff_color">difference color</param>
        private void Mark_diff(SetTargetStatue iSetTarget, Label lb_Meter, string iMeter, Label lb_PC, string iPC, Color Match_color, Color diff_color)
        {
            // All three cases reset to the match colour before marking. With meter-to-PC only the
            // meter label turns red on a difference, with PC-to-meter only the PC label does, and
            // with no selection both do.
            switch (iSetTarget)
            {
                case SetTargetStatue.Meter2PC:
                    lb_PC.ForeColor = lb_Meter.ForeColor = Match_color;
                    if (iMeter != iPC) lb_Meter.ForeColor = diff_color;
                    break;
                case SetTargetStatue.Not_Sele:
                    if (iMeter != iPC) lb_PC.ForeColor = lb_Meter.ForeColor = diff_color;
                    else lb_PC.ForeColor = lb_Meter.ForeColor = Match_color;
                    break;
                case SetTargetStatue.PC2Meter:
                    lb_PC.ForeColor = lb_Meter.ForeColor = Match_color;
                    if (iMeter != iPC) lb_PC.ForeColor = diff_color;
                    break;
            }
        }

        private void setLocalResource()
        {
            sM2PC = MainForm.rm.GetString("H_Sync2PC");
            sPC2M = MainForm.rm.GetString("H_Sync2Meter");

            lb_Message.Text = MainForm.rm.GetString("H_TargetRange_not_match");
            lb_Message.Font = Public_Function.getReFont(SoftwareDefined.font_L_30);
            lb_Message.ForeColor = SoftwareDefined.color_black;

            lb_sync_1.Text = MainForm.rm.GetString("H_TargetRange_sync");
            lb_sync_1.ForeColor = SoftwareDefined.color_white;
            // Each sync label becomes a child of the arrow image it lies on, so that clicks and
            // hover land on it and its transparent background shows the image.
            setLocalAndTransparent(lb_sync_1, pb_PC2Meter, SoftwareDefined.color_white, SoftwareDefined.font_L_16);

            lb_sync_2.Text = MainForm.rm.GetString("H_TargetRange_sync");
            lb_sync_2.ForeColor = SoftwareDefined.color_white;
            setLocalAndTransparent(lb_sync_2, pb_Meter2PC, SoftwareDefined.color_white, SoftwareDefined.font_L_16);

            lb_Unit.Font = Public_Function.getReFont(SoftwareDefined.font_L_16);
            lb_Unit.ForeColor = SoftwareDefined.color_black;

            // Each value label is moved into pb_value. Its position is translated from form
            // coordinates to panel coordinates, so the labels must already be rescaled.
            setLocalAndTransparent(lb_Gen_lo_Meter, pb_value, SoftwareDefined.color_black, SoftwareDefined.font_B_20);
            setLocalAndTransparent(lb_Gen_hi_Meter, pb_value, SoftwareDefined.color_black, SoftwareDefined.font_B_20);
            setLocalAndTransparent(lb_AC_lo_Meter, pb_value, SoftwareDefined.color_black, SoftwareDefined.font_B_20);
            setLocalAndTransparent(lb_AC_hi_Meter, pb_value, SoftwareDefined.color_black, SoftwareDefined.font_B_20);
           
            setLocalAndTransparent(lb_PC_lo_Meter, pb_value, SoftwareDefined.color_black, SoftwareDefined.font_B_20);
            setLocalAndTransparent(lb_PC_hi_Meter, pb_value, SoftwareDefined.color_black, SoftwareDefined.font_B_20);
            setLocalAndTransparent(lb_Gen_lo_PC, pb_value, SoftwareDefined.color_black, SoftwareDefined.font_B_20);

            
            setLocalAndTransparent(lb_Gen_hi_PC, pb_value, SoftwareDefined.color_black, SoftwareDefined.font_B_20);
            setLocalAndTransparent(lb_AC_lo_PC, pb_value, SoftwareDefined.color_black, SoftwareDefined.font_B_20);
            setLocalAndTransparent(lb_AC_hi_PC, pb_value, SoftwareDefined.color_black, SoftwareDefined.font_B_20);
            setLocalAndTransparent(lb_PC_lo_PC, pb_value, SoftwareDefined.color_black, SoftwareDefined.font_B_20);
            setLocalAndTransparent(lb_PC_hi_PC, pb_value, SoftwareDefined.color_black, SoftwareDefined.font_B_20);

            // Centres OK horizontally and places it below pb_value. For example, with a form width
            // of 918 and an OK width of 221, x = 348; the gap is 46 design pixels scaled by
            // getReSizeLength.
            pb_OK.Location = new System.Drawing.Point((Size.Width - pb_OK.Size.Width) / 2,
                pb_value.Location.Y + pb_value.Size.Height + Public_Function.getReSizeLength(46));
        }
        private void setLocalAndTransparent(Label lb, PictureBox pb, Color color, System.Drawing.Font font)
        {
            lb.Parent = pb;
            lb.BackColor = Color.Transparent;
            // For example, lb_Gen_lo_Meter at (225,370) on a panel at (43,354) becomes (182,16)
            // inside the panel. A second call on the same label would subtract the offset again.
            lb.Location = new Point(lb.Location.X - pb.Location.X, lb.Location.Y - pb.Location.Y);
            lb.ForeColor = color;
            lb.Font = Public_Function.getReFont(font);
        }
        private void pb_TargetSet_Click(object sender, EventArgs e)
        {
            string strControlName = string.Empty;
            // Only labels and picture boxes carry a Name that is compared below; any other sender
            // is ignored.
            if (sender is Label)
                strControlName = ((Label)sender).Name;
            else if (sender is PictureBox)
                strControlName = ((PictureBox)sender).Name;
            else
                return;

            // Controls on the meter side (left arrow, its sync label, and the six meter values)
            // select meter-to-PC. The PC-side set selects PC-to-meter, and any other name leaves
            // the state unchanged.
            if (strControlName == pb_Meter2PC.Name || strControlName == lb_sync_2.Name ||
                strControlName == lb_Gen_lo_Meter.Name || strControlName == lb_Gen_hi_Meter.Name ||
                strControlName == lb_AC_lo_Meter.Name || strControlName == lb_AC_hi_Meter.Name ||
                strControlName == lb_PC_lo_Meter.Name || strControlName == lb_PC_hi_Meter.Name)
            {
                click_Target(true);
            }
            else if (strControlName == pb_PC2Meter.Name || strControlName == lb_sync_1.Name ||
                strControlName == lb_Gen_lo_PC.Name || strControlName == lb_Gen_hi_PC.Name ||
                strControlName == lb_AC_lo_PC.Name || strControlName == lb_AC_hi_PC.Name ||
                strControlName == lb_PC_lo_PC.Name || strControlName == lb_PC_hi_PC.Name)
            {
                click_Target(false);
            }
            ///sync meter to pc, else, sync pc to meter.
        }

        private void click_Target(bool v)
        {
            // Each branch sets the state and swaps both arrow images so that only the chosen one
            // shows its clicked look. The value panel image is also switched to the matching
            // direction.
            if (v){
                iSetTarget = SetTargetStatue.Meter2PC;
                pb_Meter2PC.BackgroundImage = Resources.H_sync_PC_click;
                pb_PC2Meter.BackgroundImage = Resources.H_Sync_meter;
                pb_value.BackgroundImage = Resources.H_Sync_3;
            }
            else{
                iSetTarget = SetTargetStatue.PC2Meter;
                pb_Meter2PC.BackgroundImage = Resources.H_sync_PC;
                pb_PC2Meter.BackgroundImage = Resources.H_Sync_meter_click;
                pb_value.BackgroundImage = Resources.H_Sync_2;
            }
            // OK shows its clicked image once any direction is chosen.
            pb_OK.BackgroundImage = Resources.H_ok_click;

            Mark_diff_all();
        }

        private void pb_value_MouseClick(object sender, MouseEventArgs e)
        {
            // e.X is relative to pb_value. With the designed width of 814, X up to 407 picks
            // meter-to-PC; the meter labels sit in the left half and the PC labels in the right.
            if (e.X <= pb_value.Size.Width / 2) click_Target(true);
            else click_Target(false);

        }

        private void pb_OK_Click(object sender, EventArgs e)
        {
            // Meter-to-PC closes the dialog with Yes through button1, PC-to-meter closes it with
            // No through button2, and with no selection the click is ignored.
            if (iSetTarget == SetTargetStatue.Not_Sele) return;

            if (iSetTarget == SetTargetStatue.Meter2PC) button1.PerformClick();
            if (iSetTarget == SetTargetStatue.PC2Meter) button2.PerformClick();

        }

        private void pb_cancel_Click(object sender, EventArgs e)
        {
            // This closes with Cancel through button3. The designer hides pb_cancel, so this only
            // runs if the image is made visible.
            button3.PerformClick();
        }

        private void Form_TargetRange_Load(object sender, EventArgs e)
        {

        }

        private void pb_Meter2PC_MouseHover(object sender, EventArgs e)
        {
            // A new ToolTip is created on each hover. The text is sM2PC, which stays null until
            // setLocalResource has run.
            ToolTip mToolTip = new ToolTip();
            mToolTip.SetToolTip((Control)sender, sM2PC);
        }

        private void pb_PC2Meter_MouseHover(object sender, EventArgs e)
        {
            ToolTip mToolTip = new ToolTip();
            mToolTip.SetToolTip((Control)sender, sPC2M);
        }

        protected override bool ShowWithoutActivation
        {
            // The dialog appears without taking activation from the window that was active.
            get { return true; }
        }

        private void saveUISize()
        {
            // UI_info keeps the original geometry, and reloadSize always scales from it, so
            // repeated calls do not compound the scaling.
            this.Tag = new NewPCLink.General.UI_info(this);

            foreach (Control control in this.Controls)
            {
                control.Tag = new NewPCLink.General.UI_info(control);
            }
        }
        private void reloadSize()
        {
            // The form's own size is restored from the UI_info in this.Tag, which saveUISize
            // stored.
            this.Size = Public_Function.getReSize(((NewPCLink.General.UI_info)this.Tag).getSize());

            this.BackgroundImageLayout = ImageLayout.Stretch;
            foreach (Control control in this.Controls)
            {
                if (control is PictureBox){
                    ((PictureBox)control).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)control).BackgroundImageLayout = ImageLayout.Stretch;
                }
                
                // This cast assumes every control in this.Controls received a UI_info in
                // saveUISize; a control added later without one would make ui_info null.
                NewPCLink.General.UI_info ui_info = ((NewPCLink.General.UI_info)control.Tag);

                control.Location = Public_Function.getReLocation(ui_info.getLocalPoint());
                control.Size = Public_Function.getReSize(ui_info.getSize());
                control.Font = Public_Function.getReFont(ui_info.getFont());
            }
        }
        #region 當Form長時間閒置後，注意力集中中的提醒功能會關閉，導致子Form失去focus
        protected override void OnShown(EventArgs e) // 交疊非主動視窗
        {
            base.OnShown(e);
        }
        protected override void OnMove(EventArgs e) // OnMove所有父視窗 交疊子視窗
        {
            base.OnMove(e);

            if (OwnedForms.Length > 0)
            {
                // For example, with the client origin at (500,300) on screen and the first owned
                // form at (480,280), the offset is (20,20). Every owned form moves by that amount,
                // so the first lands on the client origin and the others keep their spacing from
                // it.
                Point posParent = PointToScreen(new Point(0, 0));

                int offsetX = posParent.X - OwnedForms[0].Location.X;
                int offsetY = posParent.Y - OwnedForms[0].Location.Y;

                foreach (var childForm in OwnedForms)
                    childForm.Location = new Point(childForm.Location.X + offsetX, childForm.Location.Y + offsetY);
            }
        }

        private void H_Form_TargetRange_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        #endregion

        private void F_MouseDown(object sender, MouseEventArgs e)
        {
            Focus();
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
        /// The layout uses design pixels that reloadSize rescales. The meter values sit at x
        /// 225/341 and the PC values at x 639/754, in rows at y 370, 440 and 512. TransparencyKey
        /// equals BackColor, so the form's background colour is drawn see-through.
        /// </summary>
        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.lb_Message = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.lb_sync_1 = new System.Windows.Forms.Label();
            this.lb_sync_2 = new System.Windows.Forms.Label();
            this.pb_value = new System.Windows.Forms.PictureBox();
            this.pb_cancel = new System.Windows.Forms.PictureBox();
            this.pb_OK = new System.Windows.Forms.PictureBox();
            this.pb_PC2Meter = new System.Windows.Forms.PictureBox();
            this.pb_Meter2PC = new System.Windows.Forms.PictureBox();
            this.pb_Warning = new System.Windows.Forms.PictureBox();
            this.lb_Gen_lo_Meter = new System.Windows.Forms.Label();
            this.lb_AC_lo_Meter = new System.Windows.Forms.Label();
            this.lb_PC_lo_Meter = new System.Windows.Forms.Label();
            this.lb_Gen_hi_Meter = new System.Windows.Forms.Label();
            this.lb_AC_hi_Meter = new System.Windows.Forms.Label();
            this.lb_PC_hi_Meter = new System.Windows.Forms.Label();
            this.lb_Gen_lo_PC = new System.Windows.Forms.Label();
            this.lb_Gen_hi_PC = new System.Windows.Forms.Label();
            this.lb_AC_lo_PC = new System.Windows.Forms.Label();
            this.lb_AC_hi_PC = new System.Windows.Forms.Label();
            this.lb_PC_lo_PC = new System.Windows.Forms.Label();
            this.lb_PC_hi_PC = new System.Windows.Forms.Label();
            this.lb_Unit = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pb_value)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_cancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_OK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_PC2Meter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Meter2PC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Warning)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(494, 507);
            this.button1.Margin = new System.Windows.Forms.Padding(2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(1, 1);
            this.button1.TabIndex = 0;
            this.button1.Text = ">>";
            this.button1.UseVisualStyleBackColor = false;
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.White;
            this.button2.Location = new System.Drawing.Point(494, 535);
            this.button2.Margin = new System.Windows.Forms.Padding(2);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(1, 1);
            this.button2.TabIndex = 0;
            this.button2.Text = "<<";
            this.button2.UseVisualStyleBackColor = false;
            // 
            // lb_Message
            // 
            this.lb_Message.BackColor = System.Drawing.Color.White;
            this.lb_Message.Location = new System.Drawing.Point(0, 162);
            this.lb_Message.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lb_Message.Name = "lb_Message";
            this.lb_Message.Size = new System.Drawing.Size(870, 70);
            this.lb_Message.TabIndex = 5;
            this.lb_Message.Text = "label8";
            this.lb_Message.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.Color.White;
            this.button3.Location = new System.Drawing.Point(530, 507);
            this.button3.Margin = new System.Windows.Forms.Padding(2);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(1, 1);
            this.button3.TabIndex = 8;
            this.button3.Text = "button3";
            this.button3.UseVisualStyleBackColor = false;
            // 
            // lb_sync_1
            // 
            this.lb_sync_1.BackColor = System.Drawing.Color.White;
            this.lb_sync_1.Location = new System.Drawing.Point(550, 250);
            this.lb_sync_1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lb_sync_1.Name = "lb_sync_1";
            this.lb_sync_1.Size = new System.Drawing.Size(180, 42);
            this.lb_sync_1.TabIndex = 9;
            this.lb_sync_1.Text = "Sync";
            this.lb_sync_1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_sync_1.Click += new System.EventHandler(this.pb_TargetSet_Click);
            this.lb_sync_1.MouseHover += new System.EventHandler(this.pb_PC2Meter_MouseHover);
            // 
            // lb_sync_2
            // 
            this.lb_sync_2.BackColor = System.Drawing.Color.White;
            this.lb_sync_2.Location = new System.Drawing.Point(137, 250);
            this.lb_sync_2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lb_sync_2.Name = "lb_sync_2";
            this.lb_sync_2.Size = new System.Drawing.Size(180, 42);
            this.lb_sync_2.TabIndex = 9;
            this.lb_sync_2.Text = "Sync";
            this.lb_sync_2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_sync_2.Click += new System.EventHandler(this.pb_TargetSet_Click);
            this.lb_sync_2.MouseHover += new System.EventHandler(this.pb_Meter2PC_MouseHover);
            // 
            // pb_value
            // 
            this.pb_value.BackColor = System.Drawing.Color.White;
            this.pb_value.BackgroundImage = Resources.H_Sync_1;
            this.pb_value.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_value.Location = new System.Drawing.Point(43, 354);
            this.pb_value.Margin = new System.Windows.Forms.Padding(2);
            this.pb_value.Name = "pb_value";
            this.pb_value.Size = new System.Drawing.Size(814, 227);
            this.pb_value.TabIndex = 10;
            this.pb_value.TabStop = false;
            this.pb_value.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pb_value_MouseClick);
            // 
            // pb_cancel
            // 
            this.pb_cancel.BackColor = System.Drawing.Color.White;
            this.pb_cancel.BackgroundImage = Resources.H_cancel;
            this.pb_cancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_cancel.Location = new System.Drawing.Point(227, 631);
            this.pb_cancel.Margin = new System.Windows.Forms.Padding(2);
            this.pb_cancel.Name = "pb_cancel";
            this.pb_cancel.Size = new System.Drawing.Size(221, 91);
            this.pb_cancel.TabIndex = 7;
            this.pb_cancel.TabStop = false;
            this.pb_cancel.Visible = false;
            this.pb_cancel.Click += new System.EventHandler(this.pb_cancel_Click);
            // 
            // pb_OK
            // 
            this.pb_OK.BackColor = System.Drawing.Color.White;
            this.pb_OK.BackgroundImage = Resources.H_ok;
            this.pb_OK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_OK.Location = new System.Drawing.Point(456, 631);
            this.pb_OK.Margin = new System.Windows.Forms.Padding(2);
            this.pb_OK.Name = "pb_OK";
            this.pb_OK.Size = new System.Drawing.Size(221, 91);
            this.pb_OK.TabIndex = 7;
            this.pb_OK.TabStop = false;
            this.pb_OK.Click += new System.EventHandler(this.pb_OK_Click);
            // 
            // pb_PC2Meter
            // 
            this.pb_PC2Meter.BackColor = System.Drawing.Color.White;
            this.pb_PC2Meter.BackgroundImage = Resources.H_Sync_meter;
            this.pb_PC2Meter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_PC2Meter.Location = new System.Drawing.Point(456, 243);
            this.pb_PC2Meter.Margin = new System.Windows.Forms.Padding(2);
            this.pb_PC2Meter.Name = "pb_PC2Meter";
            this.pb_PC2Meter.Size = new System.Drawing.Size(401, 101);
            this.pb_PC2Meter.TabIndex = 6;
            this.pb_PC2Meter.TabStop = false;
            this.pb_PC2Meter.Click += new System.EventHandler(this.pb_TargetSet_Click);
            this.pb_PC2Meter.MouseHover += new System.EventHandler(this.pb_PC2Meter_MouseHover);
            // 
            // pb_Meter2PC
            // 
            this.pb_Meter2PC.BackColor = System.Drawing.Color.White;
            this.pb_Meter2PC.BackgroundImage = Resources.H_sync_PC;
            this.pb_Meter2PC.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_Meter2PC.Location = new System.Drawing.Point(43, 243);
            this.pb_Meter2PC.Margin = new System.Windows.Forms.Padding(2);
            this.pb_Meter2PC.Name = "pb_Meter2PC";
            this.pb_Meter2PC.Size = new System.Drawing.Size(401, 101);
            this.pb_Meter2PC.TabIndex = 6;
            this.pb_Meter2PC.TabStop = false;
            this.pb_Meter2PC.Click += new System.EventHandler(this.pb_TargetSet_Click);
            this.pb_Meter2PC.MouseHover += new System.EventHandler(this.pb_Meter2PC_MouseHover);
            // 
            // pb_Warning
            // 
            this.pb_Warning.BackColor = System.Drawing.Color.White;
            this.pb_Warning.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_Warning.Location = new System.Drawing.Point(373, 15);
            this.pb_Warning.Margin = new System.Windows.Forms.Padding(0);
            this.pb_Warning.Name = "pb_Warning";
            this.pb_Warning.Size = new System.Drawing.Size(156, 139);
            this.pb_Warning.TabIndex = 4;
            this.pb_Warning.TabStop = false;
            // 
            // lb_Gen_lo_Meter
            // 
            this.lb_Gen_lo_Meter.BackColor = System.Drawing.Color.White;
            this.lb_Gen_lo_Meter.Font = new System.Drawing.Font("Helvetica LT Std", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_Gen_lo_Meter.Location = new System.Drawing.Point(225, 370);
            this.lb_Gen_lo_Meter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lb_Gen_lo_Meter.Name = "lb_Gen_lo_Meter";
            this.lb_Gen_lo_Meter.Size = new System.Drawing.Size(84, 52);
            this.lb_Gen_lo_Meter.TabIndex = 11;
            this.lb_Gen_lo_Meter.Text = "label8";
            this.lb_Gen_lo_Meter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_Gen_lo_Meter.Click += new System.EventHandler(this.pb_TargetSet_Click);
            // 
            // lb_AC_lo_Meter
            // 
            this.lb_AC_lo_Meter.BackColor = System.Drawing.Color.White;
            this.lb_AC_lo_Meter.Location = new System.Drawing.Point(225, 440);
            this.lb_AC_lo_Meter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lb_AC_lo_Meter.Name = "lb_AC_lo_Meter";
            this.lb_AC_lo_Meter.Size = new System.Drawing.Size(84, 52);
            this.lb_AC_lo_Meter.TabIndex = 11;
            this.lb_AC_lo_Meter.Text = "label8";
            this.lb_AC_lo_Meter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_AC_lo_Meter.Click += new System.EventHandler(this.pb_TargetSet_Click);
            // 
            // lb_PC_lo_Meter
            // 
            this.lb_PC_lo_Meter.BackColor = System.Drawing.Color.White;
            this.lb_PC_lo_Meter.Location = new System.Drawing.Point(225, 512);
            this.lb_PC_lo_Meter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lb_PC_lo_Meter.Name = "lb_PC_lo_Meter";
            this.lb_PC_lo_Meter.Size = new System.Drawing.Size(84, 52);
            this.lb_PC_lo_Meter.TabIndex = 11;
            this.lb_PC_lo_Meter.Text = "label8";
            this.lb_PC_lo_Meter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_PC_lo_Meter.Click += new System.EventHandler(this.pb_TargetSet_Click);
            // 
            // lb_Gen_hi_Meter
            // 
            this.lb_Gen_hi_Meter.BackColor = System.Drawing.Color.White;
            this.lb_Gen_hi_Meter.Location = new System.Drawing.Point(341, 370);
            this.lb_Gen_hi_Meter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lb_Gen_hi_Meter.Name = "lb_Gen_hi_Meter";
            this.lb_Gen_hi_Meter.Size = new System.Drawing.Size(84, 52);
            this.lb_Gen_hi_Meter.TabIndex = 11;
            this.lb_Gen_hi_Meter.Text = "label8";
            this.lb_Gen_hi_Meter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_Gen_hi_Meter.Click += new System.EventHandler(this.pb_TargetSet_Click);
            // 
            // lb_AC_hi_Meter
            // 
            this.lb_AC_hi_Meter.BackColor = System.Drawing.Color.White;
            this.lb_AC_hi_Meter.Location = new System.Drawing.Point(341, 440);
            this.lb_AC_hi_Meter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lb_AC_hi_Meter.Name = "lb_AC_hi_Meter";
            this.lb_AC_hi_Meter.Size = new System.Drawing.Size(84, 52);
            this.lb_AC_hi_Meter.TabIndex = 11;
            this.lb_AC_hi_Meter.Text = "label8";
            this.lb_AC_hi_Meter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_AC_hi_Meter.Click += new System.EventHandler(this.pb_TargetSet_Click);
            // 
            // lb_PC_hi_Meter
            // 
            this.lb_PC_hi_Meter.BackColor = System.Drawing.Color.White;
            this.lb_PC_hi_Meter.Location = new System.Drawing.Point(341, 512);
            this.lb_PC_hi_Meter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lb_PC_hi_Meter.Name = "lb_PC_hi_Meter";
            this.lb_PC_hi_Meter.Size = new System.Drawing.Size(84, 52);
            this.lb_PC_hi_Meter.TabIndex = 11;
            this.lb_PC_hi_Meter.Text = "label8";
            this.lb_PC_hi_Meter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_PC_hi_Meter.Click += new System.EventHandler(this.pb_TargetSet_Click);
            // 
            // lb_Gen_lo_PC
            // 
            this.lb_Gen_lo_PC.BackColor = System.Drawing.Color.White;
            this.lb_Gen_lo_PC.Location = new System.Drawing.Point(639, 370);
            this.lb_Gen_lo_PC.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lb_Gen_lo_PC.Name = "lb_Gen_lo_PC";
            this.lb_Gen_lo_PC.Size = new System.Drawing.Size(84, 52);
            this.lb_Gen_lo_PC.TabIndex = 11;
            this.lb_Gen_lo_PC.Text = "label8";
            this.lb_Gen_lo_PC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_Gen_lo_PC.Click += new System.EventHandler(this.pb_TargetSet_Click);
            // 
            // lb_Gen_hi_PC
            // 
            this.lb_Gen_hi_PC.BackColor = System.Drawing.Color.White;
            this.lb_Gen_hi_PC.Location = new System.Drawing.Point(754, 370);
            this.lb_Gen_hi_PC.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lb_Gen_hi_PC.Name = "lb_Gen_hi_PC";
            this.lb_Gen_hi_PC.Size = new System.Drawing.Size(84, 52);
            this.lb_Gen_hi_PC.TabIndex = 11;
            this.lb_Gen_hi_PC.Text = "label8";
            this.lb_Gen_hi_PC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_Gen_hi_PC.Click += new System.EventHandler(this.pb_TargetSet_Click);
            // 
            // lb_AC_lo_PC
            // 
            this.lb_AC_lo_PC.BackColor = System.Drawing.Color.White;
            this.lb_AC_lo_PC.Location = new System.Drawing.Point(639, 440);
            this.lb_AC_lo_PC.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lb_AC_lo_PC.Name = "lb_AC_lo_PC";
            this.lb_AC_lo_PC.Size = new System.Drawing.Size(84, 52);
            this.lb_AC_lo_PC.TabIndex = 11;
            this.lb_AC_lo_PC.Text = "label8";
            this.lb_AC_lo_PC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_AC_lo_PC.Click += new System.EventHandler(this.pb_TargetSet_Click);
            // 
            // lb_AC_hi_PC
            // 
            this.lb_AC_hi_PC.BackColor = System.Drawing.Color.White;
            this.lb_AC_hi_PC.Location = new System.Drawing.Point(754, 440);
            this.lb_AC_hi_PC.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lb_AC_hi_PC.Name = "lb_AC_hi_PC";
            this.lb_AC_hi_PC.Size = new System.Drawing.Size(84, 52);
            this.lb_AC_hi_PC.TabIndex = 11;
            this.lb_AC_hi_PC.Text = "label8";
            this.lb_AC_hi_PC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_AC_hi_PC.Click += new System.EventHandler(this.pb_TargetSet_Click);
            // 
            // lb_PC_lo_PC
            // 
            this.lb_PC_lo_PC.BackColor = System.Drawing.Color.White;
            this.lb_PC_lo_PC.Location = new System.Drawing.Point(639, 512);
            this.lb_PC_lo_PC.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lb_PC_lo_PC.Name = "lb_PC_lo_PC";
            this.lb_PC_lo_PC.Size = new System.Drawing.Size(84, 52);
            this.lb_PC_lo_PC.TabIndex = 11;
            this.lb_PC_lo_PC.Text = "label8";
            this.lb_PC_lo_PC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_PC_lo_PC.Click += new System.EventHandler(this.pb_TargetSet_Click);
            // 
            // lb_PC_hi_PC
            // 
            this.lb_PC_hi_PC.BackColor = System.Drawing.Color.White;
            this.lb_PC_hi_PC.Location = new System.Drawing.Point(754, 512);
            this.lb_PC_hi_PC.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lb_PC_hi_PC.Name = "lb_PC_hi_PC";
            this.lb_PC_hi_PC.Size = new System.Drawing.Size(84, 52);
            this.lb_PC_hi_PC.TabIndex = 11;
            this.lb_PC_hi_PC.Text = "label8";
            this.lb_PC_hi_PC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_PC_hi_PC.Click += new System.EventHandler(this.pb_TargetSet_Click);
            // 
            // lb_Unit
            // 
            this.lb_Unit.AutoSize = true;
            this.lb_Unit.BackColor = System.Drawing.Color.White;
            this.lb_Unit.Location = new System.Drawing.Point(678, 595);
            this.lb_Unit.Name = "lb_Unit";
            this.lb_Unit.Size = new System.Drawing.Size(73, 12);
            this.lb_Unit.TabIndex = 12;
            this.lb_Unit.Text = "(Unit:mmol/L)";
            // 
            // H_Form_TargetRange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(253)))));
            this.ClientSize = new System.Drawing.Size(902, 737);
            this.ControlBox = false;
            this.Controls.Add(this.lb_Unit);
            this.Controls.Add(this.lb_PC_hi_PC);
            this.Controls.Add(this.lb_PC_hi_Meter);
            this.Controls.Add(this.lb_PC_lo_PC);
            this.Controls.Add(this.lb_PC_lo_Meter);
            this.Controls.Add(this.lb_AC_hi_PC);
            this.Controls.Add(this.lb_AC_hi_Meter);
            this.Controls.Add(this.lb_AC_lo_PC);
            this.Controls.Add(this.lb_AC_lo_Meter);
            this.Controls.Add(this.lb_Gen_hi_PC);
            this.Controls.Add(this.lb_Gen_hi_Meter);
            this.Controls.Add(this.lb_Gen_lo_PC);
            this.Controls.Add(this.lb_Gen_lo_Meter);
            this.Controls.Add(this.lb_sync_1);
            this.Controls.Add(this.lb_sync_2);
            this.Controls.Add(this.pb_cancel);
            this.Controls.Add(this.pb_OK);
            this.Controls.Add(this.pb_PC2Meter);
            this.Controls.Add(this.pb_Meter2PC);
            this.Controls.Add(this.lb_Message);
            this.Controls.Add(this.pb_Warning);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.pb_value);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "H_Form_TargetRange";
            this.Text = "Form_TargetRange";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(253)))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.H_Form_TargetRange_FormClosing);
            this.Load += new System.EventHandler(this.Form_TargetRange_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pb_value)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_cancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_OK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_PC2Meter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Meter2PC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Warning)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
