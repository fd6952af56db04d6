/*
 * Lets the current user edit target ranges on two panels and save them to the profile. The
 * designer-built p_TargetRange holds the BG rows, ketone, cholesterol, UA, lactate, TG and Hb.
 * p_TargetRange2 is built in code from healthDataList and holds blood pressure, pulse, SPO2, body
 * weight, BMI and the three IRT rows. The constructor styles and lays out both panels, and load()
 * then fills them from MainForm._DBObj and snapshots them into InitArr and originalValues. Unit
 * comboboxes rewrite the shown numbers in place when the unit changes. pb_Ok_Click compares the
 * snapshots, validates, converts every value into both unit systems, writes through two profile
 * calls, persists the unit codes and reloads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static NewPCLink.General.UC_Combobox2;
using static NewPCLink.General.UC_MultipleTexbox;
using NewMSChart.Define;
using NewPCLink.General;
using NewPCLink.Properties;

namespace NewPCLink.Setting
{
    /// <summary>
    /// The designer builds only p_TargetRange and its children; p_TargetRange2 and every row on it
    /// exist only at run time and are rebuilt whenever setTargetRange2Label runs.
    /// </summary>
    public class ST_TargetRange : UserControl
    {
        // ─── Member fields ─────────────────────────

        private stUserProfile _User_Profile;
        /// <summary>
        /// Integer values on the mg/dL side, filled by the *_mgdLtoRaw and *_mmoltoRaw methods and
        /// passed to setUserProfile_TargetRange; d_UA_L2 and d_UA_R2 are ints despite their prefix
        /// and hold the UA value in unit 2.
        /// </summary>
        int int_BG_L, int_BG_R, int_AC_L, int_AC_R, int_PC_L, int_PC_R, int_Ex_L, int_Ex_R;
        /// <summary>
        /// Continues the integer fields; int_F_* and int_B_* belong to the Fast and Bed textboxes.
        /// </summary>
        int int_F_L, int_F_R, int_B_L, int_B_R, int_CHOL_L, int_CHOL_R, d_UA_L2, d_UA_R2;
        /// <summary>
        /// Decimal values on the mmol side, passed to setUserProfile_transTargetRange; ValueCheck
        /// fills them from whichever unit is currently shown.
        /// </summary>
        decimal d_BG_L, d_BG_R, d_AC_L, d_AC_R, d_PC_L, d_PC_R, d_Ex_L, d_Ex_R, d_F_L, d_F_R, d_B_L, d_B_R;
        decimal d_KT_L, d_KT_R, d_CHOL_L, d_CHOL_R, d_UA_L, d_UA_R, d_LAC_L, d_LAC_R, d_TG_L, d_TG_R, d_TG_L2, d_TG_R2;
        /// <summary>
        /// d_Hb_L and d_Hb_R hold the Hb value in unit 3, and d_Hb_L2 and d_Hb_R2 hold it in unit
        /// 1.
        /// </summary>
        decimal d_Hb_L, d_Hb_R, d_Hb_L2, d_Hb_R2;
        /// <summary>
        /// String copies of the current unit codes. Each Select_* handler compares the incoming
        /// code with its copy, so reselecting the shown unit converts nothing.
        /// </summary>
        string BG_UnitValue, Cholesterol_UnitValue, UA_UnitValue, TG_UnitValue, Hb_UnitValue;

        /// <summary>
        /// The Or* limits hold the spec range for the mg/dL side, or Hb unit 3, as copied by
        /// InitSpec from the *0 members of SysDefineSpecRange.
        /// </summary>
        double OrGlucoseLow = 0f, OrGlucoseHigh = 0f;
        double OrKetoneLow = 0f, OrKetoneHigh = 0f;
        double OrCHOLLow = 0f, OrCHOLHigh = 0f;
        double OrUALow = 0f, OrUAHigh = 0f;
        double OrLacLow = 0f, OrLacHigh = 0f;
        double OrTGLow = 0f, OrTGHigh = 0f;
        double OrHbLow = 0f, OrHbHigh = 0f;
        /// <summary>
        /// The transpec* limits hold the spec range for the alternate unit; InitSpec takes them
        /// from the *1 members, except UA, which uses the *2 members to match UA unit code 2.
        /// </summary>
        double transpecGlucoseLow = 0f, transpecGlucoseHigh = 0f;
        double transpecKetoneLow = 0f, transpecKetoneHigh = 0f;
        double transpecCHOLLow = 0f, transpecCHOLHigh = 0f;
        double transpecUALow = 0f, transpecUAHigh = 0f;
        double transpecLacLow = 0f, transpecLacHigh = 0f;
        double transpecTGLow = 0f, transpecTGHigh = 0f;
        double transpecHbLow = 0f, transpecHbHigh = 0f;

        /// <summary>
        /// The second page, given the same size and location as p_TargetRange; pb_next_Click and
        /// pb_previous_Click switch between the two panels.
        /// </summary>
        Panel p_TargetRange2;
        const double mmHgToKpaFactor = 0.133322;  // mmHg → kPa

        /// <summary>
        /// Holds 31 strings taken at the end of load(): 22 first-panel values, six unit codes, then
        /// Hb low, Hb high and Hb unit. LoadArr must be built in exactly the same order, or
        /// SequenceEqual reports a change on every click.
        /// </summary>
        private string[] InitArr;
        /// <summary>
        /// Built by pb_Ok_Click from the current first-panel state, for comparison with InitArr.
        /// </summary>
        private string[] LoadArr;

        UserQueryClass _UserQuery = MainForm._sysDefine.UserDefaultQuery;
        /// <summary>
        /// The source of every spec limit used by the *ValueCheck methods; it is read only in
        /// InitSpec.
        /// </summary>
        SysDefineClass.SpecRangeDV _SpecRange = MainForm._sysDefine.SysDefineSpecRange;

        /// <summary>
        /// Unit codes start from Settings, are re-read in load(), are changed by the Select_*
        /// handlers and are written back to Settings after a save. The codes are 0/1 for BG,
        /// cholesterol and TG, 0/2 for UA, and 3/1 for Hb, as UpdateUnit_Item lists them.
        /// </summary>
        int BGUnit = Settings.Default.BG_Unit;
        int KetoneUnit = Settings.Default.KET_Unit;
        int UAUnit = Settings.Default.UA_Unit;
        int TGUnit = Settings.Default.TG_Unit;
        int CholeUnit = Settings.Default.CHOL_Unit;
        int LacUnit = Settings.Default.LAC_Unit;
        int HbUnit = Settings.Default.Hb_Unit;

        Font f = SoftwareDefined.font_L_10;

        /// <summary>
        /// Width of the widest header or description on p_TargetRange2. Row labels get it as
        /// MinimumSize so their right-aligned text ends at one x; the height is 0 so only the width
        /// acts as a minimum.
        /// </summary>
        Size iTargetRange2Title;
        // ─── TargetRange2 data-driven fields ─────────────
        /// <summary>
        /// Type enum for each TargetRange2 health metric.
        /// </summary>
        internal enum eTargetRange2
        {
            /// <summary>
            /// Every member gets exactly one healthDataList entry in InitializeData. Lookups go by
            /// Type through FirstOrDefault, so the enum order only sets the order of the validation
            /// and save loops.
            /// </summary>
            Systolic,
            Diastolic,
            PulseRate,
            SPO2,
            BodyWeight,
            BMI,
            Ear,
            GEN,
            Children
        }

        /// <summary>
        /// Captures the validation outcome so post-processing can make informed decisions.
        /// </summary>
        private enum ValueCheckType
        {
            Initialize,      // Validation not yet run
            ValueError,      // At least one value is out of range — block save
            NothingChanged,  // No TargetRange2 value was modified by the user
            SuccessPass      // All validations passed — allow DB write
        }

        /// <summary>
        /// Parallel List storing metadata for each TargetRange2 row.
        /// Each entry holds Type, Description, Unit and references to the controls.
        /// </summary>
        private List<TargetRange2Data> healthDataList = new List<TargetRange2Data>();

        /// <summary>
        /// Maps each textbox and combobox on p_TargetRange2 to its text when the snapshot was
        /// taken. The keys are control references, so after the panel is rebuilt the snapshot must
        /// be taken again or every comparison would use disposed controls.
        /// </summary>
        private Dictionary<System.Windows.Forms.Control, string> originalValues
            = new Dictionary<System.Windows.Forms.Control, string>();

        /// <summary>
        /// The call order matters: designer controls must exist before p_TargetRange2 copies their
        /// size, and healthDataList must be filled before CreateControls looks up the rows.
        /// saveUISize runs last so each Tag records the final geometry that reloadSize rescales
        /// from. InitArr is assigned only in load(), so load() must run before the OK button is
        /// used.
        /// </summary>
        public ST_TargetRange()
        {
            InitializeComponent();
            // The second panel copies the first panel's size now; setTotal later gives it the
            // first panel's location too.
            p_TargetRange2 = new Panel();
            p_TargetRange2.Size = p_TargetRange.Size;
            p_TargetRange2.BackgroundImage = Resources.ST_TargetPanel;
            p_TargetRange2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            p_TargetRange2.AutoSize = false;
            // pb_previous is not placed in any container by the designer, so it lives on the
            // second panel and hides together with it.
            p_TargetRange2.Controls.Add(pb_previous);
            Controls.Add(p_TargetRange2);
            // l_totalType and InitSpec run again inside setTotal; this first call gives the labels
            // text and font before setutbTotal and setTotal measure them.
            l_totalType();
            InitSpec();
            setutbTotal();
            setTotal();
            // Must precede CreateControls, because every row takes its defaults, unit code and
            // control slots from the healthDataList entry of its type.
            InitializeData();
            // Builds the rows with InitializeData's default numbers; load() later overwrites them
            // with the profile values.
            CreateControls();
            // Records location, size and font of every control as a UI_info Tag;
            // ST_TargetRange_Load records them again when the control loads.
            saveUISize();
        }
        /// <summary>
        /// Fills healthDataList with one entry per eTargetRange2 holding a localized description,
        /// unit text, unit code and default values. Value1 and Value2 hold the base-unit pair
        /// (mmHg, kg, °C) and Value3 and Value4 the alternate pair, the same layout
        /// CheckTargetRange2 stores. For example, 90–120 mmHg is paired with 12–16 kPa, and an ear
        /// range of 35.8–38.0 °C with 96.4–100.4 °F.
        /// </summary>
        private void InitializeData()
        {
            _User_Profile = new stUserProfile();
            // The profile is read here but not used by this method; load() reads it again before
            // filling the controls.
            _User_Profile = MainForm._DBObj.getUserProfile(Settings.Default.UserNo.ToString());

            // BP_Unit code 5 selects the S_Unit_BP0 text and any other value selects S_Unit_BP1.
            // The same codes, "5" and "6", are the items of the Systolic combobox.
            healthDataList.Add(new TargetRange2Data()
            {
                Type = eTargetRange2.Systolic,
                Description = MainForm.rm.GetString("ST_Systolic"),
                Unit = Settings.Default.BP_Unit == 5 ? MainForm.rm.GetString("S_Unit_BP0") : MainForm.rm.GetString("S_Unit_BP1"),
                UnitValue = Settings.Default.BP_Unit.ToString(),
                Value1 = "90" ,
                Value2 = "120",
                Value3 = "12",
                Value4 = "16",
            });
            // Diastolic gets no combobox of its own; Uc_select_Wrapper copies the Systolic unit
            // code into this entry.
            healthDataList.Add(new TargetRange2Data()
            {
                Type = eTargetRange2.Diastolic,
                Description = MainForm.rm.GetString("ST_Diastolic"),
                Unit = Settings.Default.BP_Unit == 5 ? MainForm.rm.GetString("S_Unit_BP0") : MainForm.rm.GetString("S_Unit_BP1"),
                UnitValue = Settings.Default.BP_Unit.ToString(),
                Value1 = "60" ,
                Value2 = "90",
                Value3 = "8",
                Value4 = "12",
            });
            // Pulse rate has a single unit, so UnitValue and Value3/Value4 stay unset, and
            // CheckTargetRange2 stores its numbers through the default branch.
            healthDataList.Add(new TargetRange2Data()
            {
                Type = eTargetRange2.PulseRate,
                Description = MainForm.rm.GetString("ST_PR"),
                Unit = MainForm.rm.GetString("S_Unit_BP2"),
                Value1 = "60",
                Value2 = "100"
            });
            // Only a lower bound is kept; the trailing " > " makes the label read as "greater
            // than" before the single textbox.
            healthDataList.Add(new TargetRange2Data()
            {
                Type = eTargetRange2.SPO2,
                Description = MainForm.rm.GetString("S_SPO2") + " > ",
                Unit = MainForm.rm.GetString("S_Unit_4"),
                Value1 = "95"
            });
            // BW_Unit 11 means kg and 12 means pound, matching the combobox items built in
            // CreateDualTextBoxRow; the empty defaults leave both boxes blank until load() runs.
            healthDataList.Add(new TargetRange2Data()
            {
                Type = eTargetRange2.BodyWeight,
                Description = MainForm.rm.GetString("S_BW"),
                Unit = Settings.Default.BW_Unit == 11 ? MainForm.rm.GetString("U_Weight_kg") : MainForm.rm.GetString("U_Weight_pound"),
                UnitValue = Settings.Default.BW_Unit.ToString(),
                Value1 = "",
                Value2 = "",
                Value3 = "",
                Value4 = "",
            });
            // BMI has no unit selector, so only Value1 and Value2 are used.
            healthDataList.Add(new TargetRange2Data()
            {
                Type = eTargetRange2.BMI,
                Description = MainForm.rm.GetString("S_BMI"),
                Unit = MainForm.rm.GetString("S_Unit_BMI"),
                Value1 = "",
                Value2 = "",
            });
            // Irt_Unit 9 selects S_Unit_Irt_0 and any other value selects S_Unit_Irt_1. Ear's
            // combobox also sets the unit of GEN and Children.
            healthDataList.Add(new TargetRange2Data()
            {
                Type = eTargetRange2.Ear,
                Description = MainForm.rm.GetString("S_IRT_Ear"),
                Unit = Settings.Default.Irt_Unit == 9 ? MainForm.rm.GetString("S_Unit_Irt_0") : MainForm.rm.GetString("S_Unit_Irt_1"),
                UnitValue = Settings.Default.Irt_Unit.ToString(),
                Value1 = "35.8",
                Value2 = "38.0",
                Value3 = "96.4",
                Value4 = "100.4",
            });
            // Shares the Ear unit; 36.4–36.7 °C corresponds to 97.5–98.0 °F with one decimal.
            healthDataList.Add(new TargetRange2Data()
            {
                Type = eTargetRange2.GEN,
                Description = MainForm.rm.GetString("S_IRT_GEN"),
                Unit = Settings.Default.Irt_Unit == 9 ? MainForm.rm.GetString("S_Unit_Irt_0") : MainForm.rm.GetString("S_Unit_Irt_1"),
                UnitValue = Settings.Default.Irt_Unit.ToString(),
                Value1 = "36.4",
                Value2 = "36.7",
                Value3 = "97.5",
                Value4 = "98.0",
            });
            // Shares the Ear unit; 36.3 °C is 97.34 °F, stored as 97.3, and 37.2 °C is 98.96 °F,
            // stored as 99.0.
            healthDataList.Add(new TargetRange2Data()
            {
                Type = eTargetRange2.Children,
                Description = MainForm.rm.GetString("S_IRT_Children"),
                Unit = Settings.Default.Irt_Unit == 9 ? MainForm.rm.GetString("S_Unit_Irt_0") : MainForm.rm.GetString("S_Unit_Irt_1"),
                UnitValue = Settings.Default.Irt_Unit.ToString(),
                Value1 = "36.3",
                Value2 = "37.2",
                Value3 = "97.3",
                Value4 = "99.0",
            });
        }
        /// <summary>
        /// Dynamically creates all TargetRange2 controls on p_TargetRange2.
        /// Called once during construction (and on language change via setTargetRange2Label).
        /// </summary>
        private void CreateControls()
        {
            // Common layout constants (using percentage-aware scaling)
            int baseX = General.Public_Function.getReSizeLength(100);
            // The first column starts at baseX for blood pressure, pulse and SPO2; the second
            // column starts at baseX2 for weight, BMI and the IRT rows. Both are scaled by
            // getReSizeLength.
            int baseX2 = General.Public_Function.getReSizeLength(800);
            // Vertical pitch between rows; each row call is followed by baseY += rowHeight.
            int rowHeight = General.Public_Function.getReSizeLength(65);
            int baseY = General.Public_Function.getReSizeLength(25);
            Font fontB20 = General.Public_Function.getReFont(General.SoftwareDefined.font_B_20);
            Font fontL20 = General.Public_Function.getReFont(General.SoftwareDefined.font_L_20);
            Font fontB24 = General.Public_Function.getReFont(General.SoftwareDefined.font_B_24);

            // ─── Create header label "Blood Pressure" ─────────
            Label headerLabel = new Label();
            headerLabel.Text = MainForm.rm.GetString("S_BP");  // "Blood Pressure"
            headerLabel.AutoSize = true;
            headerLabel.Location = new Point(baseX,  baseY);
            headerLabel.Font = fontB20;
            // Only the rendered width is kept. The height of 0 means MinimumSize constrains width
            // alone.
            Size headerSize = new Size(TextRenderer.MeasureText(headerLabel.Text, headerLabel.Font).Width, 0);
            // The title width only grows, so a wider header widens every label created after this
            // point.
            if (iTargetRange2Title.Width < headerSize.Width)
            {
                iTargetRange2Title = headerSize;
            }

            // getReSize scales the stored width before it is used as the minimum.
            headerLabel.MinimumSize = General.Public_Function.getReSize(iTargetRange2Title);
            // With the minimum width shared, right alignment makes all labels in a column end at
            // the same x, where the first textbox starts.
            headerLabel.TextAlign = ContentAlignment.MiddleRight;
            p_TargetRange2.Controls.Add(headerLabel);
            baseY += rowHeight;

            // ─── Row 1: Systolic ─────────────────────────────
            TargetRange2Data sysData = healthDataList.FirstOrDefault(d => d.Type == eTargetRange2.Systolic);
            // The ?? fallbacks matter only if no entry of that type exists. The unit string passed
            // here is shown only by the default branch of CreateDualTextBoxRow, which covers
            // PulseRate and BMI; Systolic shows a combobox instead. When setTargetRange2Label
            // rebuilds the panel, Value1 and Value2 carry the user's last edits into the new
            // textboxes.
            CreateDualTextBoxRow(eTargetRange2.Systolic, MainForm.rm.GetString("ST_Systolic"),
                baseX, baseY, sysData?.Value1 ?? "90" , sysData?.Value2 ?? "120",
                Settings.Default.BP_Unit == 5 ? MainForm.rm.GetString("S_Unit_BP0") : MainForm.rm.GetString("S_Unit_BP1"),
                fontL20, fontB24);
            baseY += rowHeight;

            // ─── Row 2: Diastolic ────────────────────────────
            TargetRange2Data diaData = healthDataList.FirstOrDefault(d => d.Type == eTargetRange2.Diastolic);
            CreateDualTextBoxRow(eTargetRange2.Diastolic, MainForm.rm.GetString("ST_Diastolic"),
                baseX, baseY, diaData?.Value1 ?? "60" , diaData?.Value2 ?? "90" ,
                Settings.Default.BP_Unit == 5 ? MainForm.rm.GetString("S_Unit_BP0") : MainForm.rm.GetString("S_Unit_BP1"),
                fontL20, fontB24);
            baseY += rowHeight;

            // ─── Row 3: PulseRate ────────────────────────────
            TargetRange2Data prData = healthDataList.FirstOrDefault(d => d.Type == eTargetRange2.PulseRate);
            CreateDualTextBoxRow(eTargetRange2.PulseRate, MainForm.rm.GetString("ST_PR"),
                baseX, baseY, prData?.Value1 ?? "60",prData?.Value2 ?? "100",
                MainForm.rm.GetString("S_Unit_BP2"), fontL20, fontB24);
            baseY += rowHeight;

            // ─── Row 4: SPO2 (single textbox) ─────────────────
            TargetRange2Data spo2Data = healthDataList.FirstOrDefault(d => d.Type == eTargetRange2.SPO2);
            // SPO2 uses the single-textbox builder, so its Controls array has three entries and
            // its unit is a fixed label; the null value2 is ignored.
            CreateSingleTextBoxRow(eTargetRange2.SPO2, MainForm.rm.GetString("S_SPO2") + " > ",
                baseX, baseY, spo2Data?.Value1 ?? "95", null,
                MainForm.rm.GetString("S_Unit_4"), fontB20, fontB24);
            // Resets baseY so the second column starts level with the first column's header.
            baseY = General.Public_Function.getReSizeLength(25); // reset for second column

            // ─── Row 5: Body Weight ───────────────────────────
            TargetRange2Data bwData = healthDataList.FirstOrDefault(d => d.Type == eTargetRange2.BodyWeight);
            // Body weight is the first row of the second column and gets the kg/pound combobox.
            CreateDualTextBoxRow(eTargetRange2.BodyWeight, MainForm.rm.GetString("S_BW"),
                baseX2, baseY, bwData?.Value1 ?? "",bwData?.Value2 ?? "",
                Settings.Default.BW_Unit == 11 ? MainForm.rm.GetString("U_Weight_kg") : MainForm.rm.GetString("U_Weight_pound"),
                fontB20, fontB24);
            baseY += rowHeight;

            // ─── Row 6: BMI ──────────────────────────────────
            TargetRange2Data bmiData = healthDataList.FirstOrDefault(d => d.Type == eTargetRange2.BMI);
            // BMI has no unit selector; the default branch shows S_Unit_BP... text from unit, here
            // S_Unit_BMI, as a plain label.
            CreateDualTextBoxRow(eTargetRange2.BMI, MainForm.rm.GetString("S_BMI"),
                baseX2, baseY, bmiData?.Value1 ?? "", bmiData?.Value2 ?? "",
                MainForm.rm.GetString("S_Unit_BMI"), fontB20, fontB24);
            baseY += rowHeight;

            // ─── Create header label "IRT" ────────
            Label headerLabel2 = new Label();
            // The IRT header sits in the second column between BMI and the three temperature rows.
            headerLabel2.Text = MainForm.rm.GetString("S_IRT");  // "IRT"
            headerLabel2.AutoSize = true;
            headerLabel2.Location = new Point(baseX2,  baseY);
            headerLabel2.Font = fontB20;
            Size headerSize2 = new Size(TextRenderer.MeasureText(headerLabel2.Text, headerLabel2.Font).Width, 0);
            // Labels created earlier keep the width they were given. When setTargetRange2Label
            // rebuilds, it measures all texts first, so every label on the rebuilt panel gets the
            // same width.
            if (iTargetRange2Title.Width < headerSize2.Width) iTargetRange2Title = headerSize2;

            headerLabel2.MinimumSize = General.Public_Function.getReSize(iTargetRange2Title);
            headerLabel2.TextAlign = ContentAlignment.MiddleRight;
            p_TargetRange2.Controls.Add(headerLabel2);
            baseY += rowHeight;
            // ─── Row 7: Ear ──────────────────────────────────
            TargetRange2Data earData = healthDataList.FirstOrDefault(d => d.Type == eTargetRange2.Ear);
            // Ear carries the temperature combobox, whose selection converts Ear, GEN and Children
            // together.
            CreateDualTextBoxRow(eTargetRange2.Ear, MainForm.rm.GetString("S_IRT_Ear"),
                baseX2, baseY, earData?.Value1 ?? "35.8",earData?.Value2 ?? "38.0" ,
                Settings.Default.Irt_Unit == 9 ? MainForm.rm.GetString("S_Unit_Irt_0") : MainForm.rm.GetString("S_Unit_Irt_1"),
                fontL20, fontB24);
            baseY += rowHeight;

            // ─── Row 8: GEN ──────────────────────────────────
            TargetRange2Data genData = healthDataList.FirstOrDefault(d => d.Type == eTargetRange2.GEN);
            // GEN shows an empty placeholder where the unit would be; its unit follows Ear.
            CreateDualTextBoxRow(eTargetRange2.GEN, MainForm.rm.GetString("S_IRT_GEN"),
                baseX2, baseY, genData?.Value1 ?? "36.4" ,genData?.Value2 ?? "36.7" ,
                Settings.Default.Irt_Unit == 9 ? MainForm.rm.GetString("S_Unit_Irt_0") : MainForm.rm.GetString("S_Unit_Irt_1"),
                fontL20, fontB24);
            baseY += rowHeight;

            // ─── Row 9: Children ─────────────────────────────
            TargetRange2Data childData = healthDataList.FirstOrDefault(d => d.Type == eTargetRange2.Children);
            // Children follows Ear's unit in the same way; this is the last row of the second
            // column.
            CreateDualTextBoxRow(eTargetRange2.Children, MainForm.rm.GetString("S_IRT_Children"),
                baseX2, baseY, childData?.Value1 ?? "36.3", childData?.Value2 ?? "37.2",
                Settings.Default.Irt_Unit == 9 ? MainForm.rm.GetString("S_Unit_Irt_0") : MainForm.rm.GetString("S_Unit_Irt_1"),
                fontL20, fontB24);

            // Re-add the "previous" button at end of creation
            p_TargetRange2.Controls.Add(pb_previous);
        }

        /// <summary>
        /// Creates a row with two numeric textboxes (value1, value2) and a unit dropdown (combobox or label).
        /// </summary>
        private void CreateDualTextBoxRow(eTargetRange2 eType, string description,
            int x, int y, string value1, string value2, string unit,
            Font fontB20, Font fontB24)
        {
            // The entry's UnitValue preselects the combobox. For rows whose entry has no
            // UnitValue, the code falls back to the Settings value.
            TargetRange2Data data = healthDataList.FirstOrDefault(d => d.Type == eType);
            string unitValue = data?.UnitValue;
            // Description Label
            Label descLabel = new Label();
            descLabel.Text = description;
            descLabel.Location = new Point(x, y);
            descLabel.AutoSize = true;
            descLabel.Font = fontB20;
            descLabel.MinimumSize = General.Public_Function.getReSize(iTargetRange2Title);
            descLabel.TextAlign = ContentAlignment.MiddleRight;
            p_TargetRange2.Controls.Add(descLabel);

            // Textbox 1 (value1)
            UC_MultipleTexbox tb1 = new UC_MultipleTexbox();
            // Each control starts at the right edge of the previous one (iControlX). The 3-pixel
            // lift aligns the taller textbox with the label text.
            tb1.Location = new Point(iControlX(descLabel), y - 3);
            int padding = General.Public_Function.getReSizeLength(6);

            // Sizes the box from the width of five wide glyphs: if "WWWWW" measures 100×32, the
            // box becomes 100−20 = 80 wide and 32+8 = 40 high.
            Size measured = TextRenderer.MeasureText("WWWWW", fontB24);
            // 80% width, 125% height
            tb1.Size = new Size(measured.Width - measured.Width / 5, measured.Height + measured.Height / 4);

            tb1.SetFont(General.SoftwareDefined.font_B_24, General.SoftwareDefined.color_black);
            tb1.SetPadding(padding, padding, 0, 0);
            tb1.SetBackColor(General.SoftwareDefined.color_SFGray);
            tb1.setType(General.UC_MultipleTexbox.eImputType.NumericalAnddecimal);
            // Five characters hold entries such as "100.4" or "38.0".
            tb1.SetMaxLength(5);
            p_TargetRange2.Controls.Add(tb1);
            // A stored zero is shown as an empty box at creation; values set later by load() go
            // through setValue unchanged, so a zero there appears as "0".
            tb1.setValue(value1 == "0" ? "" : value1);

            // "-" dash label
            Label dashLabel = new Label();
            dashLabel.Text = "-";
            dashLabel.AutoSize = true;
            dashLabel.Location = new Point(iControlX(tb1), y);
            dashLabel.Font = fontB20;
            p_TargetRange2.Controls.Add(dashLabel);

            // Textbox 2 (value2)
            UC_MultipleTexbox tb2 = new UC_MultipleTexbox();
            tb2.Location = new Point(iControlX(dashLabel), y - 3);
            // 80% width, 125% height
            tb2.Size = new Size(measured.Width - measured.Width / 5, measured.Height + measured.Height / 4);
            tb2.SetFont(General.SoftwareDefined.font_B_24, General.SoftwareDefined.color_black);
            tb2.SetPadding(padding, padding, 0, 0);
            tb2.SetBackColor(General.SoftwareDefined.color_SFGray);
            tb2.setType(General.UC_MultipleTexbox.eImputType.NumericalAnddecimal);
            tb2.SetMaxLength(5);
            p_TargetRange2.Controls.Add(tb2);
            tb2.setValue(value2 == "0" ? "" : value2);
            // Unit selector — combobox (UC_Combobox2) for eUnit-mapped rows, label for others
            UC_Combobox2 uc = new UC_Combobox2();
            uc.setBackgroundImage(Resources.U_HeightWeight);
            uc.Clear_All_Item();
            uc.setText_Color(General.SoftwareDefined.color_white);
            Control unitControl;


            // Systolic, BodyWeight and Ear get a combobox with codes 5/6, 11/12 and 9/10.
            // Diastolic, GEN and Children get an empty label because their unit follows their
            // group. Pulse rate and BMI get a fixed label showing unit.
            switch (eType)
            {
                case eTargetRange2.Systolic:
                    uc.Clear_All_Item();
                    uc.addItem(MainForm.rm.GetString("S_Unit_BP0"), "5");
                    uc.addItem(MainForm.rm.GetString("S_Unit_BP1"), "6");
                    // The lambda captures this row's combobox and type. Uc_select_Wrapper converts
                    // only when the new code differs from the entry's UnitValue, so selecting the
                    // stored code leaves the numbers alone.
                    uc.select += sel => Uc_select_Wrapper(uc, eType, sel);
                    if (!String.IsNullOrEmpty(unitValue))
                        uc.setSelect(unitValue);
                    else
                        uc.setSelect(Settings.Default.BP_Unit.ToString());
                    unitControl = uc;
                    break;
                // Weight codes 11 and 12 are cast to UnitEnum in Uc_select_Wrapper and picked up
                // by the kg and pound cases of ConvertUnit.
                case eTargetRange2.BodyWeight:
                    uc.Clear_All_Item();
                    uc.addItem(MainForm.rm.GetString("U_Weight_kg"), "11");
                    uc.addItem(MainForm.rm.GetString("U_Weight_pound"), "12");
                    uc.select += sel => Uc_select_Wrapper(uc, eType, sel);
                    if (!String.IsNullOrEmpty(unitValue))
                        uc.setSelect(unitValue);
                    else
                        uc.setSelect(Settings.Default.BW_Unit.ToString());
                    unitControl = uc;
                    break;
                // The temperature codes 9 and 10 drive the celsius and fahrenheit cases for Ear,
                // GEN and Children.
                case eTargetRange2.Ear:
                    uc.Clear_All_Item();
                    uc.addItem(MainForm.rm.GetString("S_Unit_Irt_0"), "9");
                    uc.addItem(MainForm.rm.GetString("S_Unit_Irt_1"), "10");
                    uc.select += sel => Uc_select_Wrapper(uc, eType, sel);
                    if (!String.IsNullOrEmpty(unitValue))
                        uc.setSelect(unitValue);
                    else
                        uc.setSelect(Settings.Default.Irt_Unit.ToString());
                    unitControl = uc;
                    break;
                // The empty label keeps index 3 filled, so every dual row has four Controls
                // entries and code that indexes [1] and [2] works the same for all of them.
                case eTargetRange2.Diastolic:
                case eTargetRange2.GEN:
                case eTargetRange2.Children:
                    unitControl = new System.Windows.Forms.Label() { Text = String.Empty };
                    break;
                // Pulse rate and BMI reach this branch; their label uses the scaled 18-point font.
                default:
                    Label lb = new Label();
                    lb.Text = unit;
                    lb.AutoSize = true;
                    lb.Font = General.Public_Function.getReFont(General.SoftwareDefined.font_L_18);
                    unitControl = lb;
                    break;
            }

            // The gap after tb2 equals l_dash_BG's width, matching the spacing of the unit
            // selectors on the first panel.
            unitControl.Location = new Point(iControlX(tb2) + l_dash_BG.Width, y);
            p_TargetRange2.Controls.Add(unitControl);
            // The dropdown is raised above its siblings so its list can open over the neighbouring
            // controls.
            if (unitControl is UC_Combobox2)
            {
                uc.setFont(General.SoftwareDefined.font_L_18);
                unitControl.BringToFront();
            }

            // The array order [description, low box, high box, unit] is fixed. ProcessTargetRange,
            // load, CheckTargetRange2, StoreOriginalValues and SyncUIToData all read the controls
            // by these indexes.
            data = healthDataList.FirstOrDefault(d => d.Type == eType);
            if (data != null)
            {
                data.Controls = new Control[] { descLabel, tb1, tb2, unitControl };
            }
        }

        /// <summary>
        /// Helper wrapper to retain UC_Combobox2 reference during selection update.
        /// </summary>
        private void Uc_select_Wrapper(UC_Combobox2 uc, eTargetRange2 sender, string s)
        {
            // Clears error marks on both panels, because converted values would otherwise keep
            // messages that quote numbers in the old unit.
            setDispose();
            // No null check is done; the handler is attached only to the three combobox rows,
            // whose entries InitializeData creates.
            TargetRange2Data data = healthDataList.FirstOrDefault(item => item.Type == sender);
            // Converting only on a real change keeps a repeated or programmatic selection of the
            // same code from converting the numbers twice.
            if (data.UnitValue != s)
            {
                UnitEnum eUnit;
                // Turns the item value string ("5", "6", "9", "10", "11" or "12") into UnitEnum
                // through a byte; ConvertUnit treats the result as the target unit.
                eUnit = (UnitEnum)Convert.ToByte(s);
                // Converts the textboxes before the new code is recorded, so the numbers and
                // UnitValue change together.
                ConvertTargetRange2Data(sender, eUnit);
                data.UnitValue = s;
                // Diastolic has no combobox of its own, so its UnitValue is kept equal to
                // Systolic's. CheckTargetRange2 reads it to decide which pair is base unit.
                if (sender == eTargetRange2.Systolic)
                {
                    TargetRange2Data mdData = healthDataList.FirstOrDefault(d => d.Type == eTargetRange2.Diastolic);
                    mdData.UnitValue = s;
                }
                // GEN and Children have no selector either and take Ear's code for the same
                // reason.
                if (sender == eTargetRange2.Ear)
                {
                    TargetRange2Data earData = healthDataList.FirstOrDefault(d => d.Type == eTargetRange2.GEN);
                    earData.UnitValue = s;
                    earData = healthDataList.FirstOrDefault(d => d.Type == eTargetRange2.Children);
                    earData.UnitValue = s;
                }
            }
        }
        /// <summary>
        /// Converts the whole group, since one combobox governs several rows; a type outside these
        /// groups converts nothing.
        /// </summary>
        private void ConvertTargetRange2Data(eTargetRange2 eType, UnitEnum eUnit)
        {
            // Handle related types as a group
            if (eType == eTargetRange2.Systolic || eType == eTargetRange2.Diastolic)
            {
                ProcessTargetRange(eTargetRange2.Systolic, eUnit);
                ProcessTargetRange(eTargetRange2.Diastolic, eUnit);
            }
            else if (eType == eTargetRange2.Ear || eType == eTargetRange2.GEN || eType == eTargetRange2.Children)
            {
                ProcessTargetRange(eTargetRange2.Ear, eUnit);
                ProcessTargetRange(eTargetRange2.GEN, eUnit);
                ProcessTargetRange(eTargetRange2.Children, eUnit);
            }
            else if (eType == eTargetRange2.BodyWeight)
            {
                // Body weight is its own group; its combobox governs only its own row.
                ProcessTargetRange(eType, eUnit);
            }
        }

        /// <summary>
        /// Handles dual rows only, because it casts Controls[1] and Controls[2] to textboxes; SPO2
        /// never reaches here.
        /// </summary>
        private void ProcessTargetRange(eTargetRange2 eType, UnitEnum eUnit)
        {
            TargetRange2Data data = healthDataList.FirstOrDefault(d => d.Type == eType);
            if (data != null)
            {
                // Index 1 is the low box and index 2 the high box, as CreateDualTextBoxRow stores
                // them.
                var tb1 = (UC_MultipleTexbox)data.Controls[1];
                var tb2 = (UC_MultipleTexbox)data.Controls[2];

                // Text that is blank or does not parse comes back as an empty string, so such a
                // box ends up empty after the conversion.
                string converted1 = ConvertUnit(eUnit, tb1);
                string converted2 = ConvertUnit(eUnit, tb2);

                // Both results are written after both are computed.
                tb1.setValue(converted1);
                tb2.setValue(converted2);
            }
        }

        /// <summary>
        /// eUnit is the unit converted to: kPa 120 → 120×133.32239/1000 = 15.999 → "16.0"; mmHg 16
        /// → 16×7.500616 = 120.01 → "120"; celsius 100.4 → "38.0"; fahrenheit 38 → "100.4"; kg 150
        /// → 68.04 → "68.0"; pound 68 → 149.91 → "149.9". Any other code, or unparsable text,
        /// returns an empty string.
        /// </summary>
        private string ConvertUnit(UnitEnum eUnit, UC_MultipleTexbox textbox)
        {
            double parsed = 0;
            string result = string.Empty;
            // double.TryParse and ToString use the current culture, so the decimal separator shown
            // is the one the parse accepts.
            if (double.TryParse(textbox.getValue(), out parsed))
            {
                switch (eUnit)
                {
                    // The factor 133.32239 Pa per mmHg, divided by 1000, turns mmHg into kPa; the
                    // result keeps one decimal.
                    case UnitEnum.kPa:
                        result = (parsed * 133.32239 / 1000).ToString("F1");
                        break;

                    // 0.007500616×1000 is mmHg per kPa, and "F0" drops the decimals, so 12.0 kPa
                    // becomes "90".
                    case UnitEnum.mmHg:
                        result = (parsed * 0.007500616 * 1000).ToString("F0");
                        break;

                    // Fahrenheit to Celsius: 96.4 → (64.4×5/9) = 35.78 → "35.8".
                    case UnitEnum.celsius:
                        result = ((parsed - 32) * 5.0 / 9.0).ToString("F1");
                        break;

                    // Celsius to Fahrenheit: 36.3 → 65.34+32 = 97.34 → "97.3".
                    case UnitEnum.fahrenheit:
                        result = ((parsed * 9.0 / 5.0) + 32).ToString("F1");
                        break;
                    // Pounds to kilograms with one decimal: 154.3 lb → 69.99 → "70.0".
                    case UnitEnum.kg:
                        result = (parsed * 0.453592).ToString("F1");
                        break;
                    // Kilograms to pounds with one decimal: 70 kg → 154.32 → "154.3".
                    case UnitEnum.pound:
                        result = (parsed * 2.20462).ToString("F1");
                        break;

                    // Codes without a case leave result empty, which blanks the textbox in
                    // ProcessTargetRange.
                    default:
                        break;
                }
            }
            return result;
        }

        private string ConvertUnit(UnitEnum eUnit, string text)
        {
            double parsed = 0;
            string result = string.Empty;
            if (double.TryParse(text, out parsed))
            {
                switch (eUnit)
                {
                    case UnitEnum.kPa:
                        result = (parsed * 133.32239 / 1000).ToString("F1");
                        break;

                    case UnitEnum.mmHg:
                        result = (parsed * 0.007500616 * 1000).ToString("F0");
                        break;

                    case UnitEnum.celsius:
                        result = ((parsed - 32) * 5.0 / 9.0).ToString("F1");
                        break;

                    case UnitEnum.fahrenheit:
                        result = ((parsed * 9.0 / 5.0) + 32).ToString("F1");
                        break;
                    case UnitEnum.kg:
                        result = (parsed * 0.453592).ToString("F1");
                        break;

                    case UnitEnum.pound:
                        result = (parsed * 2.20462).ToString("F1");
                        break;

                    default:
                        break;
                }
            }
            return result;
        }
        /// <summary>
        /// Creates a row with a single numeric textbox and a unit label (for SPO2).
        /// </summary>
        private void CreateSingleTextBoxRow(eTargetRange2 eType, string description,
            int x, int y, string value1, string value2, string unit,
            Font fontB20, Font fontB24)
        {
            // Description Label
            Label descLabel = new Label();
            // Same label setup as the dual row, so the SPO2 label lines up with the others in the
            // first column.
            descLabel.Text = description;
            descLabel.Location = new Point(x, y);
            descLabel.Font = fontB20;
            descLabel.MinimumSize = General.Public_Function.getReSize(iTargetRange2Title);
            descLabel.AutoSize = true;
            descLabel.TextAlign = ContentAlignment.MiddleRight;
            p_TargetRange2.Controls.Add(descLabel);

            // The textbox uses the same width and height formula as CreateDualTextBoxRow.
            Size measured = TextRenderer.MeasureText("WWWWW", fontB24);

            // Textbox
            UC_MultipleTexbox tb = new UC_MultipleTexbox();
            tb.Location = new Point(iControlX(descLabel), y - 3);
            tb.Size = new Size(measured.Width - measured.Width / 5, measured.Height + measured.Height / 4);
            tb.SetFont(General.SoftwareDefined.font_B_24, General.SoftwareDefined.color_black);
            int padding = General.Public_Function.getReSizeLength(6);
            tb.SetPadding(padding, padding, 0, 0);
            tb.SetBackColor(General.SoftwareDefined.color_SFGray);
            tb.setType(General.UC_MultipleTexbox.eImputType.NumericalAnddecimal);
            tb.SetMaxLength(5);
            p_TargetRange2.Controls.Add(tb);
            // Unlike the dual row, an empty value leaves the box untouched and "0" is shown as is.
            if (!String.IsNullOrEmpty(value1)) tb.setValue(value1);

            // Unit label
            Label unitLabel = new Label();
            unitLabel.Text = unit;
            unitLabel.AutoSize = true;
            // The unit label sits one dash-width after the textbox, the spacing used for the unit
            // controls of the dual rows.
            unitLabel.Location = new Point(iControlX(tb) + l_dash_BG.Width, y);
            unitLabel.Font = fontB20;
            p_TargetRange2.Controls.Add(unitLabel);

            // Store
            TargetRange2Data data = healthDataList.FirstOrDefault(d => d.Type == eType);
            if (data != null)
            {
                data.Controls = new Control[] { descLabel, tb, unitLabel };
            }
        }

        // ─── CheckTargetRange ──────────────────────────────────
        /// <summary>
        /// Detects whether any TargetRange2 control value has been modified by comparing
        /// current control values against cached original snapshots, then validates the
        /// values and stores them into the healthDataList entries.
        /// </summary>
        private void CheckTargetRange2(out ValueCheckType eType)
        {
            // The out value starts as Initialize, and each return path below overwrites it.
            eType = ValueCheckType.Initialize;

            // Step 1: Detect any changes vs snapshot
            bool isValueChanged = false;
            // Stops at the first difference, since one change is enough to require validation of
            // the whole panel.
            foreach (var kvp in originalValues)
            {
                if (kvp.Key is UC_MultipleTexbox tb)
                {
                    if (tb.getValue() != kvp.Value)
                    {
                        isValueChanged = true;
                        break;
                    }
                }
                else if (kvp.Key is UC_Combobox2 uc)
                {
                    // Combobox entries compare the control's Text with the snapshot text.
                    if (uc.Text != kvp.Value)
                    {
                        isValueChanged = true;
                        break;
                    }
                }
            }

            // With no edits the method returns before validation, so no error marks are set and
            // healthDataList keeps the values load() stored.
            if (!isValueChanged)
            {
                // No change → nothing to do
                eType = ValueCheckType.NothingChanged;
                return;
            }

            // Step 2: Blank check + format check
            bool isAllValid = true;
            // The loop does not stop at the first error, so every blank or inverted box on the
            // panel gets its own mark in one pass.
            foreach (var data in healthDataList)
            {
                // This path applies to rows whose indexes 1 and 2 are both textboxes, which covers
                // all rows except SPO2.
                if (data.Controls.Length > 2 &&
                    data.Controls[1] is UC_MultipleTexbox tb1 &&
                    data.Controls[2] is UC_MultipleTexbox tb2)
                {
                    // Dual TextBox: Systolic, Diastolic, PulseRate, BodyWeight, BMI, Ear, GEN, Children
                    if (string.IsNullOrWhiteSpace(tb1.getValue()))
                    {
                        tb1.SetError(true, MainForm.rm.GetString("ST_Blank"));
                        isAllValid = false;
                    }
                    if (string.IsNullOrWhiteSpace(tb2.getValue()))
                    {
                        tb2.SetError(true, MainForm.rm.GetString("ST_Blank"));
                        isAllValid = false;
                    }

                    // If both filled, check low < high
                    if (!string.IsNullOrWhiteSpace(tb1.getValue()) && !string.IsNullOrWhiteSpace(tb2.getValue()))
                    {
                        double low, high;
                        // If either text fails to parse, the panel is rejected without a message
                        // on these boxes.
                        if (double.TryParse(tb1.getValue(), out low) && double.TryParse(tb2.getValue(), out high))
                        {
                            // Equal bounds are rejected too: 90 and 90 marks both boxes.
                            if (low >= high)
                            {
                                // Each message quotes the opposite box's number and the row's unit
                                // text, such as "less than 120" plus the unit.
                                tb1.SetError(true, MainForm.rm.GetString("ST_LessValue") + " " + Convert.ToDecimal(tb2.getValue()) + " " + data.Unit);
                                tb2.SetError(true, MainForm.rm.GetString("ST_GreaterValue") + " " + Convert.ToDecimal(tb1.getValue()) + " " + data.Unit);
                                isAllValid = false;
                            }
                        }
                        else
                        {
                            // Reached only when both boxes are non-blank but at least one is not a
                            // number.
                            isAllValid = false;
                        }
                    }
                }
                else if (data.Controls.Length > 1 && data.Controls[1] is UC_MultipleTexbox tb)
                {
                    // SPO2: Single TextBox
                    if (string.IsNullOrWhiteSpace(tb.getValue()))
                    {
                        tb.SetError(true, MainForm.rm.GetString("ST_Blank"));
                        isAllValid = false;
                    }
                    else
                    {
                        double v;
                        if (!double.TryParse(tb.getValue(), out v))
                        {
                            tb.SetError(true, MainForm.rm.GetString("ST_FormatError"));
                            isAllValid = false;
                        }
                    }
                }
            }

            // Any failure stops here, before healthDataList is touched, so the stored values stay
            // as they were.
            if (!isAllValid)
            {
                eType = ValueCheckType.ValueError;
                return;
            }

            // Step 3: Store values into healthDataList entries
            foreach (TargetRange2Data data in healthDataList)
            {
                // For dual rows, Value1 and Value2 get the base unit (mmHg, °C, kg) and Value3 and
                // Value4 the alternate, whichever unit is shown. The database therefore gets both
                // forms regardless of the user's choice.
                if (data.Controls.Length > 2 &&
                    data.Controls[1] is UC_MultipleTexbox tb1 &&
                    data.Controls[2] is UC_MultipleTexbox tb2)
                {
                    string val1 = tb1.getValue();
                    string val2 = tb2.getValue();
                    string conv1 = string.Empty;
                    string conv2 = string.Empty;
                    // Pulse rate and BMI never set UnitValue, and Convert.ToByte on a null string
                    // yields 0. These rows take the branch that (UnitEnum)0 selects.
                    switch ((NewMSChart.Define.UnitEnum)Convert.ToByte(data.UnitValue))
                    {
                        // kPa is shown: the typed kPa values become Value3 and Value4, and their
                        // mmHg conversions become Value1 and Value2, e.g. 16.0 kPa → "120".
                        case UnitEnum.kPa:
                            conv1 = ConvertUnit(UnitEnum.mmHg, tb1);
                            conv2 = ConvertUnit(UnitEnum.mmHg, tb2);
                            data.Value1 = conv1;
                            data.Value2 = conv2;
                            data.Value3 = val1;
                            data.Value4 = val2;
                            break;
                        // Fahrenheit is shown: Value1 and Value2 get Celsius, e.g. 100.4 → "38.0",
                        // and the typed Fahrenheit goes to Value3 and Value4.
                        case UnitEnum.fahrenheit:
                            conv1 = ConvertUnit(UnitEnum.celsius, tb1);
                            conv2 = ConvertUnit(UnitEnum.celsius, tb2);
                            data.Value1 = conv1;
                            data.Value2 = conv2;
                            data.Value3 = val1;
                            data.Value4 = val2;
                            break;
                        // Pounds are shown: Value1 and Value2 get kilograms, e.g. 154.3 → "70.0".
                        case UnitEnum.pound:
                            conv1 = ConvertUnit(UnitEnum.kg, tb1);
                            conv2 = ConvertUnit(UnitEnum.kg, tb2);
                            data.Value1 = conv1;
                            data.Value2 = conv2;
                            data.Value3 = val1;
                            data.Value4 = val2;
                            break;
                        // mmHg is shown: typed values stay in Value1 and Value2, and the kPa
                        // conversions go to Value3 and Value4, e.g. 90 → "12.0".
                        case UnitEnum.mmHg:
                            conv1 = ConvertUnit(UnitEnum.kPa, tb1);
                            conv2 = ConvertUnit(UnitEnum.kPa, tb2);
                            data.Value1 = val1;
                            data.Value2 = val2;
                            data.Value3 = conv1;
                            data.Value4 = conv2;
                            break;
                        case UnitEnum.celsius:
                            conv1 = ConvertUnit(UnitEnum.fahrenheit, tb1);
                            conv2 = ConvertUnit(UnitEnum.fahrenheit, tb2);
                            data.Value1 = val1;
                            data.Value2 = val2;
                            data.Value3 = conv1;
                            data.Value4 = conv2;
                            break;
                        case UnitEnum.kg:
                            conv1 = ConvertUnit(UnitEnum.pound, tb1);
                            conv2 = ConvertUnit(UnitEnum.pound, tb2);
                            data.Value1 = val1;
                            data.Value2 = val2;
                            data.Value3 = conv1;
                            data.Value4 = conv2;
                            break;
                        default:
                            // Single-unit rows store the typed pair as is and clear the alternate
                            // pair.
                            data.Value1 = val1;
                            data.Value2 = val2;
                            data.Value3 = "";
                            data.Value4 = "";
                            break;
                    }
                }
                else if (data.Controls.Length > 1 && data.Controls[1] is UC_MultipleTexbox tb)
                {
                    data.Value1 = tb.getValue();
                    // SPO2 keeps only its lower bound; Value2 is set to null.
                    data.Value2 = null;
                }
                // The lambda captures this iteration's entry, so unit text and code are copied
                // into the right row.
                Action<UC_Combobox2> setData = (uc) =>
                {
                    data.UnitValue = uc.UC_NowValue.sValue;
                    data.Unit = uc.UC_NowValue.sText;
                };
                // For the rows built here, index 2 holds a textbox or a label and the combobox
                // sits at index 3. The second test is the one that picks up Systolic, BodyWeight
                // and Ear.
                if (data.Controls.Length > 2 && data.Controls[2] is UC_Combobox2 cb)
                {
                    setData(cb);
                }
                else if (data.Controls.Length > 3 && data.Controls[3] is UC_Combobox2 cb2)
                {
                    setData(cb2);
                }
            }

            // SuccessPass is reached only after every row passed and every entry has been updated.
            eType = ValueCheckType.SuccessPass;
        }




        /// <summary>
        /// Takes a snapshot of all current TargetRange2 control values.
        /// Called in load() after all controls are populated.
        /// </summary>
        private void StoreOriginalValues()
        {
            // Dictionary.Add throws on a repeated key, and a rebuilt panel has new controls, so
            // the old snapshot is dropped first.
            originalValues.Clear();
            // TargetRange2 dual-textbox + combobox rows
            foreach (TargetRange2Data data in healthDataList)
            {
                // The ?. operator skips entries whose Controls were never built.
                UC_MultipleTexbox tb1 = data.Controls?.Length > 1 ? data.Controls[1] as UC_MultipleTexbox : null;
                if (tb1 != null)
                {
                    originalValues.Add(tb1, tb1.getValue());
                }

                // Index 2 is a textbox for dual rows and a label for SPO2; the label matches
                // neither cast and is skipped.
                if (data.Controls?.Length > 2)
                {
                    UC_MultipleTexbox tb2 = data.Controls[2] as UC_MultipleTexbox;
                    UC_Combobox2 uc2 = data.Controls[2] as UC_Combobox2;
                    if (tb2 != null)
                    {
                        originalValues.Add(tb2, tb2.getValue());
                    }
                    else if (uc2 != null)
                    {
                        originalValues.Add(uc2, uc2.UC_NowValue.sText);
                    }
                }

                // Only Systolic, BodyWeight and Ear hold a combobox at index 3; their selected
                // text is snapshotted so a unit switch also counts as a change.
                UC_Combobox2 uc = data.Controls?.Length > 3 ? data.Controls[3] as UC_Combobox2 : null;
                if (uc != null)
                {
                    originalValues.Add(uc, uc.UC_NowValue.sText);
                }
            }
        }
        /// <summary>
        /// Initializes all threshold specifications from SysDefine defaults.
        /// </summary>
        private void InitSpec()
        {
            // The Or* fields take the *0 spec members and guard the mg/dL side, or Hb unit 3, in
            // the *ValueCheck methods.
            OrGlucoseLow = _SpecRange.SpecGlucoseLow0;
            OrGlucoseHigh = _SpecRange.SpecGlucoseHigh0;
            OrKetoneLow = _SpecRange.SpecKetoneLow0;
            OrKetoneHigh = _SpecRange.SpecKetoneHigh0;
            OrCHOLLow = _SpecRange.SpecCHOLLow0;
            OrCHOLHigh = _SpecRange.SpecCHOLHigh0;
            OrUALow = _SpecRange.SpecUALow0;
            OrUAHigh = _SpecRange.SpecUAHigh0;
            OrTGLow = _SpecRange.SpecTGLow0;
            OrTGHigh = _SpecRange.SpecTGHigh0;
            OrHbLow = _SpecRange.SpecHbLow0;
            OrHbHigh = _SpecRange.SpecHbHigh0;
            // The transpec* fields take the *1 members and guard values entered in the alternate
            // unit.
            transpecGlucoseLow = _SpecRange.SpecGlucoseLow1;
            transpecGlucoseHigh = _SpecRange.SpecGlucoseHigh1;
            transpecCHOLLow = _SpecRange.SpecCHOLLow1;
            transpecCHOLHigh = _SpecRange.SpecCHOLHigh1;
            // UA's alternate unit has code 2, so its limits come from the *2 members.
            transpecUALow = _SpecRange.SpecUALow2;
            transpecUAHigh = _SpecRange.SpecUAHigh2;
            transpecTGLow = _SpecRange.SpecTGLow1;
            transpecTGHigh = _SpecRange.SpecTGHigh1;
            transpecKetoneLow = _SpecRange.SpecKetoneLow1;
            transpecKetoneHigh = _SpecRange.SpecKetoneHigh1;
            transpecLacLow = _SpecRange.SpecLACLow1;
            transpecLacHigh = _SpecRange.SpecLACHigh1;
            transpecHbLow = _SpecRange.SpecHbLow1;
            transpecHbHigh = _SpecRange.SpecHbHigh1;

        }

        /// <summary>
        /// Loads all target range textbox and threshold values from the database into the working controls.
        /// Also initializes the TargetRange2 health data list and logical data entries.
        /// </summary>
        internal void load()
        {
            // Refills the combobox items with the current resource strings before setSelect is
            // called on them.
            UpdateUnit_Item();
            _User_Profile = new stUserProfile();
            // Re-reads the profile, so after pb_Ok_Click saves, the panels show what the database
            // now holds.
            _User_Profile = MainForm._DBObj.getUserProfile(Settings.Default.UserNo.ToString());

            // ─── TargetRange2 Initialization ──────────────────────
            foreach (TargetRange2Data data in healthDataList)
            {
                switch (data.Type)
                {
                    // Each row shows the profile pair that matches the current unit setting, while
                    // Value1–Value4 get both pairs. An unedited panel therefore passes the same
                    // numbers back to the database.
                    case eTargetRange2.Systolic:
                        {
                            var tb1 = (UC_MultipleTexbox)data.Controls[1];
                            var tb2 = (UC_MultipleTexbox)data.Controls[2];
                            var uc = (UC_Combobox2)data.Controls[3];
                            tb1.setValue(Settings.Default.BP_Unit == 5 ? _User_Profile.TG_SBP_Lo.ToString(): _User_Profile.TG_SBP_Lo_1.ToString());
                            tb2.setValue(Settings.Default.BP_Unit == 5 ? _User_Profile.TG_SBP_Hi.ToString(): _User_Profile.TG_SBP_Hi_1.ToString());
                            // UnitValue is set before setSelect. If the combobox raises select,
                            // Uc_select_Wrapper sees the same code and leaves the freshly loaded
                            // numbers unconverted.
                            data.UnitValue = Settings.Default.BP_Unit == 5 ? "5" : "6";
                            // Any BP_Unit other than 5 is treated as code 6.
                            uc.setSelect(Settings.Default.BP_Unit == 5 ? "5" : "6");
                            data.Value1 = _User_Profile.TG_SBP_Lo.ToString();
                            data.Value2 = _User_Profile.TG_SBP_Hi.ToString();
                            data.Value3 = _User_Profile.TG_SBP_Lo_1.ToString();
                            data.Value4 = _User_Profile.TG_SBP_Hi_1.ToString();
                            break;
                        }
                    // Diastolic follows the BP setting and has no combobox to select.
                    case eTargetRange2.Diastolic:
                        {
                            var tb1 = (UC_MultipleTexbox)data.Controls[1];
                            var tb2 = (UC_MultipleTexbox)data.Controls[2];
                            tb1.setValue(Settings.Default.BP_Unit == 5 ? _User_Profile.TG_DBP_Lo.ToString(): _User_Profile.TG_DBP_Lo_1.ToString());
                            tb2.setValue(Settings.Default.BP_Unit == 5 ? _User_Profile.TG_DBP_Hi.ToString(): _User_Profile.TG_DBP_Hi_1.ToString());
                            data.UnitValue = Settings.Default.BP_Unit == 5 ? "5" : "6";
                            data.Value1 = _User_Profile.TG_DBP_Lo.ToString();
                            data.Value2 = _User_Profile.TG_DBP_Hi.ToString();
                            data.Value3 = _User_Profile.TG_DBP_Lo_1.ToString();
                            data.Value4 = _User_Profile.TG_DBP_Hi_1.ToString();
                            break;
                        }
                    // Body weight uses TG_BW_* for code 11 and TG_BW_*_1 otherwise, with the same
                    // order of UnitValue before setSelect as the Systolic row.
                    case eTargetRange2.BodyWeight:
                        {
                            var tb1 = (UC_MultipleTexbox)data.Controls[1];
                            var tb2 = (UC_MultipleTexbox)data.Controls[2];
                            var cb = (UC_Combobox2)data.Controls[3];
                            tb1.setValue(Settings.Default.BW_Unit == 11 ? _User_Profile.TG_BW_Lo.ToString(): _User_Profile.TG_BW_Lo_1.ToString());
                            tb2.setValue(Settings.Default.BW_Unit == 11 ? _User_Profile.TG_BW_Hi.ToString(): _User_Profile.TG_BW_Hi_1.ToString());
                            data.UnitValue = Settings.Default.BW_Unit == 11 ? "11" : "12";
                            cb.setSelect(Settings.Default.BW_Unit == 11 ? "11" : "12");
                            data.Value1 = _User_Profile.TG_BW_Lo.ToString();
                            data.Value2 = _User_Profile.TG_BW_Hi.ToString();
                            data.Value3 = _User_Profile.TG_BW_Lo_1.ToString();
                            data.Value4 = _User_Profile.TG_BW_Hi_1.ToString();
                            break;
                        }
                    // Ear selects the temperature unit for itself, GEN and Children; only this
                    // row's combobox is set.
                    case eTargetRange2.Ear:
                        {
                            var tb1 = (UC_MultipleTexbox)data.Controls[1];
                            var tb2 = (UC_MultipleTexbox)data.Controls[2];
                            var cb = (UC_Combobox2)data.Controls[3];
                            tb1.setValue(Settings.Default.Irt_Unit == 9 ? _User_Profile.TG_IRT_Ear_Lo.ToString(): _User_Profile.TG_IRT_Ear_Lo_1.ToString());
                            tb2.setValue(Settings.Default.Irt_Unit == 9 ? _User_Profile.TG_IRT_Ear_Hi.ToString(): _User_Profile.TG_IRT_Ear_Hi_1.ToString());
                            data.UnitValue = Settings.Default.Irt_Unit == 9 ? "9" : "10";
                            cb.setSelect(Settings.Default.Irt_Unit==9?"9":"10");
                            data.Value1 = _User_Profile.TG_IRT_Ear_Lo.ToString();
                            data.Value2 = _User_Profile.TG_IRT_Ear_Hi.ToString();
                            data.Value3 = _User_Profile.TG_IRT_Ear_Lo_1.ToString();
                            data.Value4 = _User_Profile.TG_IRT_Ear_Hi_1.ToString();
                            break;
                        }
                    // GEN fills from the TG_IRT_GEN_* fields chosen by Irt_Unit, with no selector
                    // of its own.
                    case eTargetRange2.GEN:
                        {
                            var tb1 = (UC_MultipleTexbox)data.Controls[1];
                            var tb2 = (UC_MultipleTexbox)data.Controls[2];
                            tb1.setValue(Settings.Default.Irt_Unit == 9 ? _User_Profile.TG_IRT_GEN_Lo.ToString(): _User_Profile.TG_IRT_GEN_Lo_1.ToString());
                            tb2.setValue(Settings.Default.Irt_Unit == 9 ? _User_Profile.TG_IRT_GEN_Hi.ToString(): _User_Profile.TG_IRT_GEN_Hi_1.ToString());
                            data.UnitValue = Settings.Default.Irt_Unit == 9 ? "9" : "10";
                            data.Value1 = _User_Profile.TG_IRT_GEN_Lo.ToString();
                            data.Value2 = _User_Profile.TG_IRT_GEN_Hi.ToString();
                            data.Value3 = _User_Profile.TG_IRT_GEN_Lo_1.ToString();
                            data.Value4 = _User_Profile.TG_IRT_GEN_Hi_1.ToString();
                            break;
                        }
                    case eTargetRange2.Children:
                        {
                            var tb1 = (UC_MultipleTexbox)data.Controls[1];
                            var tb2 = (UC_MultipleTexbox)data.Controls[2];
                            tb1.setValue(Settings.Default.Irt_Unit == 9 ? _User_Profile.TG_IRT_Child_Lo.ToString(): _User_Profile.TG_IRT_Child_Lo_1.ToString());
                            tb2.setValue(Settings.Default.Irt_Unit == 9 ? _User_Profile.TG_IRT_Child_Hi.ToString(): _User_Profile.TG_IRT_Child_Hi_1.ToString());
                            data.UnitValue = Settings.Default.Irt_Unit == 9 ? "9" : "10";
                            data.Value1 = _User_Profile.TG_IRT_Child_Lo.ToString();
                            data.Value2 = _User_Profile.TG_IRT_Child_Hi.ToString();
                            data.Value3 = _User_Profile.TG_IRT_Child_Lo_1.ToString();
                            data.Value4 = _User_Profile.TG_IRT_Child_Hi_1.ToString();
                            break;
                        }
                    // Pulse rate has one unit, so Value3 and Value4 are left as they were.
                    case eTargetRange2.PulseRate:
                        {
                            var tb1 = (UC_MultipleTexbox)data.Controls[1];
                            var tb2 = (UC_MultipleTexbox)data.Controls[2];
                            tb1.setValue(_User_Profile.TG_HR_Lo.ToString());
                            tb2.setValue(_User_Profile.TG_HR_Hi.ToString());
                            data.Value1 = _User_Profile.TG_HR_Lo.ToString();
                            data.Value2 = _User_Profile.TG_HR_Hi.ToString();
                            break;
                        }
                    case eTargetRange2.BMI:
                        {
                            var tb1 = (UC_MultipleTexbox)data.Controls[1];
                            var tb2 = (UC_MultipleTexbox)data.Controls[2];
                            tb1.setValue(_User_Profile.TG_BMI_Lo.ToString());
                            tb2.setValue(_User_Profile.TG_BMI_Hi.ToString());
                            data.Value1 = _User_Profile.TG_BMI_Lo.ToString();
                            data.Value2 = _User_Profile.TG_BMI_Hi.ToString();
                            break;
                        }
                    // SPO2 fills only its single box, from TG_O2_Lo.
                    case eTargetRange2.SPO2:
                        {
                            var tb1 = (UC_MultipleTexbox)data.Controls[1];
                            tb1.setValue(_User_Profile.TG_O2_Lo.ToString());
                            data.Value1 = _User_Profile.TG_O2_Lo.ToString();
                            break;
                        }
                }
            }

            // ─── Snapshot TargetRange2 control values ─────
            StoreOriginalValues();

            // ─── Unit settings ──────────────────────────────
            BGUnit = Settings.Default.BG_Unit;
            // The unit fields are re-read from Settings, so a unit switched with Select_* but
            // never saved is dropped here.
            KetoneUnit = Settings.Default.KET_Unit;
            UAUnit = Settings.Default.UA_Unit;
            TGUnit = Settings.Default.TG_Unit;
            CholeUnit = Settings.Default.CHOL_Unit;
            LacUnit = Settings.Default.LAC_Unit;
            HbUnit = Settings.Default.Hb_Unit;
            // The string copies are reset with the codes, or the Select_* handlers would compare
            // against a stale unit.
            BG_UnitValue = BGUnit.ToString();
            Cholesterol_UnitValue = CholeUnit.ToString();
            UA_UnitValue = UAUnit.ToString();
            TG_UnitValue = TGUnit.ToString();
            Hb_UnitValue = HbUnit.ToString();
            // The textboxes are filled after these selections, so anything a select handler did to
            // them is overwritten by the profile values below.
            uC_BG.setSelect(BGUnit.ToString());
            uC_Chole.setSelect(CholeUnit.ToString());
            uC_UA.setSelect(UAUnit.ToString());
            uC_TG.setSelect(TGUnit.ToString());
            uC_Hb.setSelect(HbUnit.ToString());

            // ─── Target range textbox population ────────────────
            if (BGUnit == 0)
            {
                // With unit 0 the profile's mg/dL fields are shown as stored; the other unit shows
                // the *_1 fields cut to one decimal.
                utb_BG_L.setValue(_User_Profile.TG_BGGen_Lo.ToString());
                utb_AC_L.setValue(_User_Profile.TG_BGAC_Lo.ToString());
                utb_PC_L.setValue(_User_Profile.TG_BGPC_Lo.ToString());
                utb_BG_R.setValue(_User_Profile.TG_BGGen_Hi.ToString());
                utb_AC_R.setValue(_User_Profile.TG_BGAC_Hi.ToString());
                utb_PC_R.setValue(_User_Profile.TG_BGPC_Hi.ToString());
                // With the "fi" language, the Ex, Fast and Bed boxes show the Fast, Carbs and
                // Insulin profile fields; l_totalType and setLabel label them the same way.
                if (MainForm.APPLang == "fi")
                {
                    utb_Ex_L.setValue(_User_Profile.TG_BGFast_Lo.ToString());
                    utb_Fast_L.setValue(_User_Profile.TG_BGCarbs_Lo.ToString());
                    utb_Bed_L.setValue(_User_Profile.TG_BGInsulin_Lo.ToString());
                    utb_Ex_R.setValue(_User_Profile.TG_BGFast_Hi.ToString());
                    utb_Fast_R.setValue(_User_Profile.TG_BGCarbs_Hi.ToString());
                    utb_Bed_R.setValue(_User_Profile.TG_BGInsulin_Hi.ToString());
                }
                else
                {
                    utb_Ex_L.setValue(_User_Profile.TG_BGExercise_Lo.ToString());
                    utb_Fast_L.setValue(_User_Profile.TG_BGFast_Lo.ToString());
                    utb_Bed_L.setValue(_User_Profile.TG_BGBedTime_Lo.ToString());
                    utb_Ex_R.setValue(_User_Profile.TG_BGExercise_Hi.ToString());
                    utb_Fast_R.setValue(_User_Profile.TG_BGFast_Hi.ToString());
                    utb_Bed_R.setValue(_User_Profile.TG_BGBedTime_Hi.ToString());
                }
            }
            else
            {
                // Math.Floor(x×10)/10 cuts rather than rounds: 5.58 → 55.8 → 55 → "5.5".
                utb_BG_L.setValue((Math.Floor(_User_Profile.TG_BGGen_Lo_1 * 10M) / 10M).ToString("0.0"));
                utb_AC_L.setValue((Math.Floor(_User_Profile.TG_BGAC_Lo_1 * 10M) / 10M).ToString("0.0"));
                utb_PC_L.setValue((Math.Floor(_User_Profile.TG_BGPC_Lo_1 * 10M) / 10M).ToString("0.0"));
                utb_BG_R.setValue((Math.Floor(_User_Profile.TG_BGGen_Hi_1 * 10M) / 10M).ToString("0.0"));
                utb_AC_R.setValue((Math.Floor(_User_Profile.TG_BGAC_Hi_1 * 10M) / 10M).ToString("0.0"));
                utb_PC_R.setValue((Math.Floor(_User_Profile.TG_BGPC_Hi_1 * 10M) / 10M).ToString("0.0"));
                if (MainForm.APPLang == "fi")
                {
                    utb_Ex_L.setValue((Math.Floor(_User_Profile.TG_BGFast_Lo_1 * 10M) / 10M).ToString("0.0"));
                    utb_Fast_L.setValue((Math.Floor(_User_Profile.TG_BGCarbs_Lo_1 * 10M) / 10M).ToString("0.0"));
                    utb_Bed_L.setValue((Math.Floor(_User_Profile.TG_BGInsulin_Lo_1 * 10M) / 10M).ToString("0.0"));
                    utb_Ex_R.setValue((Math.Floor(_User_Profile.TG_BGFast_Hi_1 * 10M) / 10M).ToString("0.0"));
                    utb_Fast_R.setValue((Math.Floor(_User_Profile.TG_BGCarbs_Hi_1 * 10M) / 10M).ToString("0.0"));
                    utb_Bed_R.setValue((Math.Floor(_User_Profile.TG_BGInsulin_Hi_1 * 10M) / 10M).ToString("0.0"));
                }
                else
                {
                    utb_Ex_L.setValue((Math.Floor(_User_Profile.TG_BGExercise_Lo_1 * 10M) / 10M).ToString("0.0"));
                    utb_Fast_L.setValue((Math.Floor(_User_Profile.TG_BGFast_Lo_1 * 10M) / 10M).ToString("0.0"));
                    utb_Bed_L.setValue((Math.Floor(_User_Profile.TG_BGBedTime_Lo_1 * 10M) / 10M).ToString("0.0"));
                    utb_Ex_R.setValue((Math.Floor(_User_Profile.TG_BGExercise_Hi_1 * 10M) / 10M).ToString("0.0"));
                    utb_Fast_R.setValue((Math.Floor(_User_Profile.TG_BGFast_Hi_1 * 10M) / 10M).ToString("0.0"));
                    utb_Bed_R.setValue((Math.Floor(_User_Profile.TG_BGBedTime_Hi_1 * 10M) / 10M).ToString("0.0"));
                }
            }

            // Ketone has one unit (S_Unit_1) and is always shown with one decimal.
            utb_Ketone_L.setValue((Math.Floor(_User_Profile.TG_KT_Lo * 10M) / 10M).ToString("0.0"));
            utb_Ketone_R.setValue((Math.Floor(_User_Profile.TG_KT_Hi * 10M) / 10M).ToString("0.0"));

            // The cholesterol pair is shown as stored for unit 0 and cut to one decimal for the
            // other unit.
            if (CholeUnit == 0)
            {
                utb_Chole_L.setValue(_User_Profile.TG_CHOL_Lo.ToString());
                utb_Chole_R.setValue(_User_Profile.TG_CHOL_Hi.ToString());
            }
            else
            {
                utb_Chole_L.setValue((Math.Floor(_User_Profile.TG_CHOL_Lo_1 * 10M) / 10M).ToString("0.0"));
                utb_Chole_R.setValue((Math.Floor(_User_Profile.TG_CHOL_Hi_1 * 10M) / 10M).ToString("0.0"));
            }

            // UA unit 0 is shown with one decimal, and unit 2 is shown as stored.
            if (UAUnit == 0)
            {
                utb_UA_L.setValue(_User_Profile.TG_UA_Lo.ToString("0.0"));
                utb_UA_R.setValue(_User_Profile.TG_UA_Hi.ToString("0.0"));
            }
            else
            {
                utb_UA_L.setValue(_User_Profile.TG_UA_Lo_2.ToString());
                utb_UA_R.setValue(_User_Profile.TG_UA_Hi_2.ToString());
            }

            // Lactate, like ketone, has a single unit and is cut to one decimal.
            utb_Lactate_L.setValue((Math.Floor(_User_Profile.TG_Lac_Lo * 10M) / 10M).ToString("0.0"));
            utb_Lactate_R.setValue((Math.Floor(_User_Profile.TG_Lac_Hi * 10M) / 10M).ToString("0.0"));

            // TG unit 1 is cut to two decimals: 1.698 → 169.8 → 169 → "1.69".
            if (TGUnit == 0)
            {
                utb_TG_L.setValue((Math.Floor(_User_Profile.TG_TG_Lo * 10M) / 10M).ToString("0.0"));
                utb_TG_R.setValue((Math.Floor(_User_Profile.TG_TG_Hi * 10M) / 10M).ToString("0.0"));
            }
            else
            {
                // Two decimals here match the "0.00" format used by Select_TG and TGValueCheck for
                // unit 1.
                utb_TG_L.setValue((Math.Floor(_User_Profile.TG_TG_Lo_1 * 100M) / 100M).ToString("0.00"));
                utb_TG_R.setValue((Math.Floor(_User_Profile.TG_TG_Hi_1 * 100M) / 100M).ToString("0.00"));
            }

            // Hb unit 3 shows one decimal and unit 1 shows two. Gender picks the male fields or
            // the *_F fields, while the spec limits in HbValueCheck are the same for both.
            if (HbUnit == 3)
            {
                if (_User_Profile.Gender == eGender.Male)
                {
                    utb_Hb_L.setValue((Math.Floor(_User_Profile.TG_Hb_Lo * 10M) / 10M).ToString("0.0"));
                    utb_Hb_R.setValue((Math.Floor(_User_Profile.TG_Hb_Hi * 10M) / 10M).ToString("0.0"));
                }
                else
                {
                    utb_Hb_L.setValue((Math.Floor(_User_Profile.TG_Hb_Lo_F * 10M) / 10M).ToString("0.0"));
                    utb_Hb_R.setValue((Math.Floor(_User_Profile.TG_Hb_Hi_F * 10M) / 10M).ToString("0.0"));
                }
            }
            else
            {
                // Same gender split for unit 1, using TG_Hb_*_1 or TG_Hb_*_1_F.
                if (_User_Profile.Gender == eGender.Male)
                {
                    utb_Hb_L.setValue((Math.Floor(_User_Profile.TG_Hb_Lo_1 * 100M) / 100M).ToString("0.00"));
                    utb_Hb_R.setValue((Math.Floor(_User_Profile.TG_Hb_Hi_1 * 100M) / 100M).ToString("0.00"));
                }
                else
                {
                    utb_Hb_L.setValue((Math.Floor(_User_Profile.TG_Hb_Lo_1_F * 100M) / 100M).ToString("0.00"));
                    utb_Hb_R.setValue((Math.Floor(_User_Profile.TG_Hb_Hi_1_F * 100M) / 100M).ToString("0.00"));
                }
            }
            // Taken after every box is filled, so an untouched page yields the same 31 strings in
            // LoadArr and pb_Ok_Click returns early.
            InitArr = new string[] { utb_BG_L.getValue(), utb_BG_R.getValue(), utb_AC_L.getValue(), utb_AC_R.getValue(), utb_PC_L.getValue(), utb_PC_R.getValue(), utb_Ex_L.getValue(), utb_Ex_R.getValue(),
                                    utb_Fast_L.getValue(), utb_Fast_R.getValue(), utb_Bed_L.getValue(), utb_Bed_R.getValue(), utb_Ketone_L.getValue(), utb_Ketone_R.getValue(),
                                    utb_Chole_L.getValue(), utb_Chole_R.getValue(), utb_UA_L.getValue(), utb_UA_R.getValue(), utb_Lactate_L.getValue(), utb_Lactate_R.getValue(),
                                    utb_TG_L.getValue(), utb_TG_R.getValue(), BGUnit.ToString(), KetoneUnit.ToString(), CholeUnit.ToString(), UAUnit.ToString(), LacUnit.ToString(), TGUnit.ToString(),utb_Hb_L.getValue(), utb_Hb_R.getValue(),HbUnit.ToString()};
        }
        /// <summary>
        /// Applies themed styling to the target range user control:
        /// font sizing, color, layout and unit selector lists.
        /// </summary>
        internal void setTotal()
        {
            // Repeats the label and spec setup from the constructor, so the styling below measures
            // the current texts.
            l_totalType();
            InitSpec();
            // Clears and restyles every combobox on the first panel; UpdateUnit_Item, called at
            // its end, refills the items.
            setUC();
            p_TargetRange.BackColor = Color.Transparent;
            setPanelControlLocation();
            pb_Ok.Image = Resources.ST_ok_click;
            pb_Ok.Size = new Size(pb_Ok.Image.Size.Width, pb_Ok.Image.Size.Height);
            // x centres the button under the panel at the panel's position at this point, and y
            // puts the button's bottom edge at this control's bottom.
            pb_Ok.Location = new Point((p_TargetRange.Location.X + ( p_TargetRange.Size.Width - pb_Ok.Size.Width ) / 2), this.Size.Height - pb_Ok.Size.Height);
            // Centres the panel in the width right of a 212-pixel strip, 82 pixels down. For a
            // 1890-wide control and a 1599-wide panel: 212 + (1890−1599−212)/2 = 212 + 39 = 251.
            p_TargetRange.Location = new Point(this.Location.X + 212 + (this.Size.Width - p_TargetRange.Size.Width - 212) / 2,   82);
            // Both pages share one position, so switching pages does not move the view.
            p_TargetRange2.Location = p_TargetRange.Location;
            // The handlers are attached once, here; each then guards with its *_UnitValue copy.
            uC_BG.select += Select_BG;
            uC_Chole.select += Select_Cholesterol;
            uC_UA.select += Select_UA;
            uC_TG.select += Select_TG;
            uC_Hb.select += Select_Hb;
            // The setSelect calls run after the handlers are attached. A selection equal to the
            // stored unit string converts nothing in the handlers.
            uC_BG.setSelect(BGUnit.ToString());
            uC_Chole.setSelect(CholeUnit.ToString());
            uC_UA.setSelect(UAUnit.ToString());
            uC_TG.setSelect(TGUnit.ToString());
            uC_Hb.setSelect(HbUnit.ToString());
            // Ketone and lactate have fixed unit labels instead of comboboxes.
            l_Ketone_unit.Font = General.SoftwareDefined.font_L_18;
            l_Lactate_unit.Font = General.SoftwareDefined.font_L_18;
            l_Ketone_unit.BackColor = Color.White;
            l_Lactate_unit.BackColor = Color.White;
            pb_next.Image = Resources.ST_Next;
            pb_previous.Image = Resources.ST_Previous;
            // Both navigation buttons take the size of pb_next's image.
            pb_next.Size = pb_previous.Size = pb_next.Image.Size;
            // Raised so these controls draw above overlapping siblings on the first panel.
            uC_UA.BringToFront();
            uC_TG.BringToFront();
            uC_Chole.BringToFront();
            utb_Bed_L.BringToFront();

        }
        /// <summary>
        /// Positions all labels and textboxes on the target range panel with dynamic spacing.
        /// </summary>
        private void setPanelControlLocation()
        {
            // All rows hang off this scaled origin; row n sits at DefaultLoc.Y + n×varriant.
            Point DefaultLoc = General.Public_Function.getReLocation(new Point(320, 25));
            // The gap placed before each unit selector, scaled from the dash label's width.
            int dashX = General.Public_Function.getReSizeLength(l_dash_BG.Width);
            int textBoxPading = General.Public_Function.getReSizeLength(20);
            int defaultX = DefaultLoc.X + utb_BG_L.Size.Width;
            // The row pitch is the textbox height plus 20 scaled pixels. For a 40-pixel box, rows
            // are 60 apart: y = 25, 85, 145, and so on.
            int varriant = utb_BG_L.Size.Height + textBoxPading;

            // l1 holds the first column of labels and l2 the second; each column gets its own
            // width.
            Label[] l1 = { l_BG, l_AC, l_PC, l_Ex, l_Fast, l_Bed};
            Label[] l2 = { l_Ketone, l_Chole, l_UA, l_Lactate, l_TG, l_Hb};

            // Align labels with maximum width of first column
            int maxWidth = 0;
            // Finds the widest text in the column, so right-aligned labels end at the same x and
            // the textboxes start in one line.
            foreach (var lb in l1)
            {
                int width = TextRenderer.MeasureText(lb.Text, lb.Font).Width;
                if (width > maxWidth)
                {
                    maxWidth = width;
                }
            }
            foreach (var lb in l1)
            {
                lb.MinimumSize = new Size(maxWidth, 0);
            }

            // Align labels with maximum width of second column
            int maxWidth2 = 0;
            foreach (var lb in l2)
            {
                int width = TextRenderer.MeasureText(lb.Text, lb.Font).Width;
                if (width > maxWidth2)
                {
                    maxWidth2 = width;
                }
            }
            foreach (var lb in l2)
            {
                lb.MinimumSize = new Size(maxWidth2, 0);
            }
            // Blood Glucose Row
            l_BG.Location = new Point(100, DefaultLoc.Y + 4);
            // Every control starts at the previous control's right edge, so wider labels push the
            // whole row right.
            utb_BG_L.Location = new Point(iControlX(l_BG), DefaultLoc.Y);
            l_dash_BG.Location = new Point(iControlX(utb_BG_L), utb_BG_L.Location.Y + 3);
            utb_BG_R.Location = new Point(iControlX(l_dash_BG), DefaultLoc.Y);
            // The BG unit combobox ends the first column of this row; its right edge becomes the
            // start of the second column.
            uC_BG.Location = new Point(iControlX(utb_BG_R) + dashX, utb_BG_R.Location.Y);

            // Ketone Row
            l_Ketone.Location = new Point(iControlX(uC_BG), l_BG.Location.Y);
            utb_Ketone_L.Location = new Point(iControlX(l_Ketone), utb_BG_L.Location.Y);
            l_dash_Ketone.Location = new Point(iControlX(utb_Ketone_L), l_dash_BG.Location.Y);
            utb_Ketone_R.Location = new Point(iControlX(l_dash_Ketone), utb_BG_R.Location.Y);
            // Ketone's unit is a fixed label in the slot where other rows have a combobox.
            l_Ketone_unit.Location = new Point(iControlX(utb_Ketone_R) + dashX, utb_Ketone_R.Location.Y);

            // Blood Glucose Row
            l_AC.Location = new Point(l_BG.Location.X, varriant + DefaultLoc.Y + 4);
            // The AC row is one pitch below the BG row.
            utb_AC_L.Location = new Point(iControlX(l_AC), varriant + DefaultLoc.Y);
            l_dash_AC.Location = new Point(iControlX(utb_AC_L), varriant + DefaultLoc.Y + 3);
            utb_AC_R.Location = new Point(iControlX(l_dash_AC), varriant + DefaultLoc.Y);
            
            // Cholesterol Row
            l_Chole.Location = new Point(iControlX(uC_BG), l_AC.Location.Y);
            // The cholesterol boxes take their y from the AC row, so both columns share row
            // heights.
            utb_Chole_L.Location = new Point(iControlX(l_Chole), utb_AC_L.Location.Y);
            l_dash_Chole.Location = new Point(iControlX(utb_Chole_L), l_dash_AC.Location.Y);
            utb_Chole_R.Location = new Point(iControlX(l_dash_Chole), utb_AC_R.Location.Y);
            uC_Chole.Location = new Point(iControlX(utb_Chole_R) + dashX, utb_Chole_R.Location.Y);

            // Blood Glucose Row
            l_PC.Location = new Point(l_BG.Location.X, varriant * 2 + DefaultLoc.Y + 4);
            utb_PC_L.Location = new Point(iControlX(l_PC), varriant * 2 + DefaultLoc.Y);
            l_dash_PC.Location = new Point(iControlX(utb_PC_L), varriant * 2 + DefaultLoc.Y + 3);
            utb_PC_R.Location = new Point(iControlX(l_dash_PC), varriant * 2 + DefaultLoc.Y);

            // UA Row
            l_UA.Location = new Point(iControlX(uC_BG), l_PC.Location.Y);
            utb_UA_L.Location = new Point(iControlX(l_UA), utb_PC_L.Location.Y);
            l_dash_UA.Location = new Point(iControlX(utb_UA_L), l_dash_PC.Location.Y);
            utb_UA_R.Location = new Point(iControlX(l_dash_UA), utb_PC_R.Location.Y);
            uC_UA.Location = new Point(iControlX(utb_UA_R) + dashX, utb_UA_R.Location.Y);

            //Blood Glucose Row
            l_Ex.Location = new Point(l_BG.Location.X, varriant * 3 + DefaultLoc.Y + 4);
            utb_Ex_L.Location = new Point(iControlX(l_Ex), varriant * 3 + DefaultLoc.Y);
            l_dash_Ex.Location = new Point(iControlX(utb_Ex_L), varriant * 3 + DefaultLoc.Y + 3);
            utb_Ex_R.Location = new Point(iControlX(l_dash_Ex), varriant * 3 + DefaultLoc.Y);
            

            // Lactate Row
            l_Lactate.Location = new Point(iControlX(uC_BG), l_Ex.Location.Y);
            utb_Lactate_L.Location = new Point(iControlX(l_Lactate), utb_Ex_L.Location.Y);
            l_dash_Lactate.Location = new Point(iControlX(utb_Lactate_L), l_dash_Ex.Location.Y);
            utb_Lactate_R.Location = new Point(iControlX(l_dash_Lactate), utb_Ex_R.Location.Y);
            l_Lactate_unit.Location = new Point(iControlX(utb_Lactate_R) + dashX, utb_Lactate_R.Location.Y);

            // Blood Glucose Row
            l_Fast.Location = new Point(l_BG.Location.X, varriant * 4 + DefaultLoc.Y + 4);
            utb_Fast_L.Location = new Point(iControlX(l_Fast), varriant * 4 + DefaultLoc.Y);
            l_dash_Fast.Location = new Point(iControlX(utb_Fast_L), varriant * 4 + DefaultLoc.Y + 3);
            utb_Fast_R.Location = new Point(iControlX(l_dash_Fast), varriant * 4 + DefaultLoc.Y);

            // TG Row
            l_TG.Location = new Point(iControlX(uC_BG), l_Fast.Location.Y);
            utb_TG_L.Location = new Point(iControlX(l_TG), utb_Fast_L.Location.Y);
            l_dash_TG.Location = new Point(iControlX(utb_TG_L), l_dash_Fast.Location.Y);
            utb_TG_R.Location = new Point(iControlX(l_dash_TG), utb_Fast_R.Location.Y);
            uC_TG.Location = new Point(iControlX(utb_TG_R) + dashX, utb_TG_R.Location.Y);

            // Blood Glucose Row
            l_Bed.Location = new Point(l_BG.Location.X, varriant * 5 + DefaultLoc.Y + 4);
            utb_Bed_L.Location = new Point(iControlX(l_Bed), varriant * 5 + DefaultLoc.Y);
            l_dash_Bed.Location = new Point(iControlX(utb_Bed_L), varriant * 5 + DefaultLoc.Y + 3);
            utb_Bed_R.Location = new Point(iControlX(l_dash_Bed), varriant * 5 + DefaultLoc.Y);

            // HB Row
            l_Hb.Location = new Point(iControlX(uC_BG), l_Bed.Location.Y);
            utb_Hb_L.Location = new Point(iControlX(l_Hb), utb_Bed_L.Location.Y);
            l_dash_Hb.Location = new Point(iControlX(utb_Hb_L), l_dash_Bed.Location.Y);
            utb_Hb_R.Location = new Point(iControlX(l_dash_Hb), utb_Bed_R.Location.Y);
            uC_Hb.Location = new Point(iControlX(utb_Hb_R) + dashX, utb_Hb_R.Location.Y);
        }

        private int iControlX(Control c)
        {
            // Right edge of a control, e.g. Location.X 100 plus Width 80 gives 180.
            return c.Location.X + c.Width;
        }
        /// <summary>
        /// Configures dropdown selectors for unit types.
        /// </summary>
        private void setUC()
        {
            // Only comboboxes are restyled; their item lists are cleared here and refilled by
            // UpdateUnit_Item.
            foreach (Control c in p_TargetRange.Controls)
            {
                if (c is UC_Combobox2)
                {
                    UC_Combobox2 uc = c as UC_Combobox2;
                    uc.setBackgroundImage(Resources.U_HeightWeight);
                    uc.Clear_All_Item();
                    uc.setText_Color(General.SoftwareDefined.color_white);
                    uc.setFont(General.SoftwareDefined.font_L_18);
                }
            }
            // Refills the items after the clear above, with the unit codes the Select_* handlers
            // and Settings use.
            UpdateUnit_Item();
        }

        private void UpdateUnit_Item()
        {
            // BG, cholesterol and TG offer codes 0 and 1, UA offers 0 and 2, and Hb offers 3 and
            // 1. The item value is what setSelect and the select event carry.
            uC_BG.Clear_All_Item();
            uC_BG.addItem(MainForm.rm.GetString("S_Unit_0"), "0");//"mg/dL"
            uC_BG.addItem(MainForm.rm.GetString("S_Unit_1"), "1");//"mmol/L"
            uC_Chole.Clear_All_Item();
            uC_Chole.addItem(MainForm.rm.GetString("S_Unit_0"), "0");//"mg/dL"
            uC_Chole.addItem(MainForm.rm.GetString("S_Unit_1"), "1");//"mmol/L"
            uC_UA.Clear_All_Item();
            uC_UA.addItem(MainForm.rm.GetString("S_Unit_0"), "0");//"mg/dL"
            uC_UA.addItem(MainForm.rm.GetString("S_Unit_2"), "2");//"umol/L"
            uC_TG.Clear_All_Item();
            uC_TG.addItem(MainForm.rm.GetString("S_Unit_0"), "0");//"mg/dL"
            uC_TG.addItem(MainForm.rm.GetString("S_Unit_1"), "1");//"mmol/L"
            uC_Hb.Clear_All_Item();
            // Hb's mg/dL-side code is 3 rather than 0.
            uC_Hb.addItem(MainForm.rm.GetString("S_Unit_3"), "3");
            uC_Hb.addItem(MainForm.rm.GetString("S_Unit_1"), "1");
            // Ketone and lactate have no selector and always show the S_Unit_1 text.
            l_Ketone_unit.Text = MainForm.rm.GetString("S_Unit_1");//"mmol/L"
            l_Lactate_unit.Text = MainForm.rm.GetString("S_Unit_1");//"mmol/L"
        }

        private void convertUnitValue(UC_MultipleTexbox utb, Func<decimal, decimal> convert, string format)
        {
            // Blank or non-numeric text fails TryParse and is left untouched rather than
            // converted.
            decimal d;
            // A null format uses decimal's default formatting, so Ceiling results print as whole
            // numbers, e.g. "101".
            if (decimal.TryParse(utb.getValue(), out d))
                utb.setValue(convert(d).ToString(format));
        }

        private void Select_BG(string select)
        {
            // Clears error marks first, because messages could quote numbers in the old unit.
            setDispose();
            // Converts only on a real switch away from the stored unit; codes other than "0" and
            // "1" are ignored.
            if (select == "1" && BG_UnitValue != select)
            {
                // mg/dL to mmol/L: 100/18 = 5.56, rounded to "5.6".
                convertUnitValue(utb_BG_L, BGmgdLTommol, "0.0");
                convertUnitValue(utb_BG_R, BGmgdLTommol, "0.0");
                convertUnitValue(utb_AC_L, BGmgdLTommol, "0.0");
                convertUnitValue(utb_AC_R, BGmgdLTommol, "0.0");
                convertUnitValue(utb_PC_L, BGmgdLTommol, "0.0");
                convertUnitValue(utb_PC_R, BGmgdLTommol, "0.0");
                convertUnitValue(utb_Ex_L, BGmgdLTommol, "0.0");
                convertUnitValue(utb_Ex_R, BGmgdLTommol, "0.0");
                convertUnitValue(utb_Fast_L, BGmgdLTommol, "0.0");
                convertUnitValue(utb_Fast_R, BGmgdLTommol, "0.0");
                convertUnitValue(utb_Bed_L, BGmgdLTommol, "0.0");
                convertUnitValue(utb_Bed_R, BGmgdLTommol, "0.0");
                BG_UnitValue = "1";
                BGUnit = 1;
            }
            else if (select == "0" && BG_UnitValue != select)
            {
                // mmol/L to mg/dL rounds up: 5.6×18 = 100.8, shown as "101". So 100 becomes 101
                // after a round trip.
                convertUnitValue(utb_BG_L, BGmmolTomgdL, null);
                convertUnitValue(utb_BG_R, BGmmolTomgdL, null);
                convertUnitValue(utb_AC_L, BGmmolTomgdL, null);
                convertUnitValue(utb_AC_R, BGmmolTomgdL, null);
                convertUnitValue(utb_PC_L, BGmmolTomgdL, null);
                convertUnitValue(utb_PC_R, BGmmolTomgdL, null);
                convertUnitValue(utb_Ex_L, BGmmolTomgdL, null);
                convertUnitValue(utb_Ex_R, BGmmolTomgdL, null);
                convertUnitValue(utb_Fast_L, BGmmolTomgdL, null);
                convertUnitValue(utb_Fast_R, BGmmolTomgdL, null);
                convertUnitValue(utb_Bed_L, BGmmolTomgdL, null);
                convertUnitValue(utb_Bed_R, BGmmolTomgdL, null);
                BG_UnitValue = "0";
                BGUnit = 0;
            }
        }
        private void Select_Cholesterol(string select)
        {
            setDispose();
            // Same guard as Select_BG, using codes "1" and "0".
            if (select == "1" && Cholesterol_UnitValue != select)
            {
                convertUnitValue(utb_Chole_L, CholemgdLTommol, "0.0");
                convertUnitValue(utb_Chole_R, CholemgdLTommol, "0.0");
                Cholesterol_UnitValue = "1";
                CholeUnit = 1;
            }
            else if (select == "0" && Cholesterol_UnitValue != select)
            {
                // 5.2×38.665 = 201.06, rounded up to 202; the other direction gives 200/38.665 =
                // 5.17 → "5.2".
                convertUnitValue(utb_Chole_L, CholemmolTomgdL, null);
                convertUnitValue(utb_Chole_R, CholemmolTomgdL, null);
                Cholesterol_UnitValue = "0";
                CholeUnit = 0;
            }
        }
        private void Select_UA(string select)
        {
            setDispose();
            // UA's alternate code is "2". Converting to it multiplies by 59.48: 6.0 → 356.88 →
            // "357".
            if (select == "2" && UA_UnitValue != select)
            {
                // The null format prints the rounded whole number.
                convertUnitValue(utb_UA_L, UAmgdLTommol, null);
                convertUnitValue(utb_UA_R, UAmgdLTommol, null);
                UA_UnitValue = "2";
                UAUnit = 2;
            }
            else if (select == "0" && UA_UnitValue != select)
            {
                // 357/59.48 = 6.002; ×10 rounded up gives 61, so the box shows "6.1".
                convertUnitValue(utb_UA_L, UAmmolTomgdL, "0.0");
                convertUnitValue(utb_UA_R, UAmmolTomgdL, "0.0");
                UA_UnitValue = "0";
                UAUnit = 0;
            }
        }
        private void Select_TG(string select)
        {
            setDispose();
            // TG to mmol/L with two decimals: 150/88.574 = 1.6935 → "1.69".
            if (select == "1" && TG_UnitValue != select)
            {
                // The "0.00" format matches load() and TGValueCheck for unit 1.
                convertUnitValue(utb_TG_L, TGmgdLTommol, "0.00");
                convertUnitValue(utb_TG_R, TGmgdLTommol, "0.00");
                TG_UnitValue = "1";
                TGUnit = 1;
            }
            else if (select == "0" && TG_UnitValue != select)
            {
                // Back to mg/dL: 1.69×88.574 = 149.69, rounded up to 150, shown as "150.0".
                convertUnitValue(utb_TG_L, TGmmolTomgdL, "0.0");
                convertUnitValue(utb_TG_R, TGmmolTomgdL, "0.0");
                TG_UnitValue = "0";
                TGUnit = 0;
            }
        }
        private void Select_Hb(string select)
        {
            setDispose();
            // Hb to unit 1: 15×0.6206 = 9.309 → "9.31".
            if (select == "1" && Hb_UnitValue != select)
            {
                // Two decimals match load() and HbValueCheck for unit 1.
                convertUnitValue(utb_Hb_L, HbmgdLTommol, "0.00");
                convertUnitValue(utb_Hb_R, HbmgdLTommol, "0.00");
                Hb_UnitValue = "1";
                HbUnit = 1;
            }
            else if (select == "3" && Hb_UnitValue != select)
            {
                // Back to unit 3: 9.31/0.6206 = 15.0016, rounded up to 16 and shown as "16.0".
                convertUnitValue(utb_Hb_L, HbmmolTomgdL, "0.0");
                convertUnitValue(utb_Hb_R, HbmmolTomgdL, "0.0");
                Hb_UnitValue = "3";
                HbUnit = 3;
            }
        }

        public decimal BGmgdLTommol(decimal d)
        {
            // Rounds to one decimal: 126/18 = 7.0.
            return Math.Round((decimal)(d / 18), 1);
        }
        public static decimal BGmmolTomgdL(decimal d)
        {
            // Rounds up to a whole number, so any fraction moves the value up: 7.01×18 = 126.18 →
            // 127.
            return Math.Ceiling((decimal)(d * 18));
        }
        public decimal CholemgdLTommol(decimal d)
        {
            // One decimal: 193/38.665 = 4.99 → 5.0.
            return Math.Round((decimal)(d / 38.665M), 1);
        }
        public static decimal CholemmolTomgdL(decimal d)
        {
            // Rounded up to a whole number: 5.0×38.665 = 193.325 → 194.
            return Math.Ceiling((decimal)(d * 38.665M));
        }
        public decimal UAmgdLTommol(decimal d)
        {
            // Multiplies by 59.48 and rounds to whole units, the form UA uses for code 2: 7.0 →
            // 416.36 → 416.
            return Math.Round((decimal)(d * 59.48M), 0);
        }
        public static decimal UAmmolTomgdL(decimal d)
        {
            // Divides by 59.48 and rounds up to one decimal: 416/59.48 = 6.994 → 70 tenths → 7.0.
            return Math.Ceiling((decimal)(d / 59.48M * 10M)) / 10M;
        }
        public decimal TGmgdLTommol(decimal d)
        {
            // Two decimals: 200/88.574 = 2.258 → 2.26.
            return Math.Round((decimal)(d / 88.574M), 2);
        }
        public static decimal TGmmolTomgdL(decimal d)
        {
            // Rounded up to a whole number: 2.26×88.574 = 200.18 → 201.
            return Math.Ceiling((decimal)(d * 88.574M));
        }
        public decimal HbmgdLTommol(decimal d)
        {
            // Two decimals: 12×0.6206 = 7.4472 → 7.45.
            return Math.Round((decimal)(d * 0.6206M), 2);
        }
        public static decimal HbmmolTomgdL(decimal d)
        {
            // Rounded up to a whole number: 7.45/0.6206 = 12.004 → 13.
            return Math.Ceiling((decimal)(d / 0.6206M));
        }
        public void RawBGmgdLTommol(decimal rawBG)
        {
            BGmgdLTommol(rawBG);
        }
        public void RawBGmmolTomgdL(decimal rawBG)
        {
            BGmmolTomgdL(rawBG);
        }
        public void RawCholemgdLTommol(decimal rawChole)
        {
            CholemgdLTommol(rawChole);
        }
        public void RawCholemmolTomgdL(decimal rawChole)
        {
            CholemmolTomgdL(rawChole);
        }
        public void RawUAmgdLTommol(decimal rawUA)
        {
            UAmgdLTommol(rawUA);
        }
        public void RawUAmmolTomgdL(decimal rawUA)
        {
            UAmmolTomgdL(rawUA);
        }
        public void RawTGmgdLTommol(decimal rawTG)
        {
            TGmgdLTommol(rawTG);
        }
        public void RawTGmmolTomgdL(decimal rawTG)
        {
            TGmmolTomgdL(rawTG);
        }
        public void RawHbmmolTomgdL(decimal rawHb)
        {
            HbmmolTomgdL(rawHb);
        }
        private void l_totalType()
        {
            // Section labels (BG, ketone, and so on) get the bold font; the sub-row labels AC, PC,
            // Ex, Fast and Bed get the light font.
            l_Type(MainForm.rm.GetString("S_BG_C"), l_BG, General.SoftwareDefined.font_B_20);
            l_Type(MainForm.rm.GetString("L_AC"), l_AC, General.SoftwareDefined.font_L_20);
            l_Type(MainForm.rm.GetString("L_PC"), l_PC, General.SoftwareDefined.font_L_20);
            // With "fi" the three lower BG rows are labelled Fasting, Carbs and Insulin, matching
            // the profile fields load() puts in them.
            if (MainForm.APPLang == "fi")
            {
                l_Type(MainForm.rm.GetString("L_Fasting"), l_Ex, General.SoftwareDefined.font_L_20);
                l_Type(MainForm.rm.GetString("S_Carbs"), l_Fast, General.SoftwareDefined.font_L_20);
                l_Type(MainForm.rm.GetString("ST_Insulin"), l_Bed, General.SoftwareDefined.font_L_20);
            }
            else
            {
                l_Type(MainForm.rm.GetString("S_Exercise"), l_Ex, General.SoftwareDefined.font_L_20);
                l_Type(MainForm.rm.GetString("L_Fasting"), l_Fast, General.SoftwareDefined.font_L_20);
                l_Type(MainForm.rm.GetString("L_BedTime"), l_Bed, General.SoftwareDefined.font_L_20);
            }
            l_Type(MainForm.rm.GetString("G_Ketone"), l_Ketone, General.SoftwareDefined.font_B_20);
            l_Type(MainForm.rm.GetString("ST_Chole"), l_Chole, General.SoftwareDefined.font_B_20);
            l_Type(MainForm.rm.GetString("ST_UA"), l_UA, General.SoftwareDefined.font_B_20);
            l_Type(MainForm.rm.GetString("G_Lactate"), l_Lactate, General.SoftwareDefined.font_B_20);
            l_Type(MainForm.rm.GetString("S_TG"), l_TG, General.SoftwareDefined.font_B_20);
            l_Type(MainForm.rm.GetString("G_Hb_C"), l_Hb, General.SoftwareDefined.font_B_20);
            // Each dash label's text comes from the ST_Dash resource; l_dash_BG's width is also
            // the gap used before unit controls.
            l_Type(MainForm.rm.GetString("ST_Dash"), l_dash_BG, General.SoftwareDefined.font_B_20);
            l_Type(MainForm.rm.GetString("ST_Dash"), l_dash_AC, General.SoftwareDefined.font_B_20);
            l_Type(MainForm.rm.GetString("ST_Dash"), l_dash_PC, General.SoftwareDefined.font_B_20);
            l_Type(MainForm.rm.GetString("ST_Dash"), l_dash_Ex, General.SoftwareDefined.font_B_20);
            l_Type(MainForm.rm.GetString("ST_Dash"), l_dash_Fast, General.SoftwareDefined.font_B_20);
            l_Type(MainForm.rm.GetString("ST_Dash"), l_dash_Bed, General.SoftwareDefined.font_B_20);
            l_Type(MainForm.rm.GetString("ST_Dash"), l_dash_Ketone, General.SoftwareDefined.font_B_20);
            l_Type(MainForm.rm.GetString("ST_Dash"), l_dash_Chole, General.SoftwareDefined.font_B_20);
            l_Type(MainForm.rm.GetString("ST_Dash"), l_dash_UA, General.SoftwareDefined.font_B_20);
            l_Type(MainForm.rm.GetString("ST_Dash"), l_dash_Lactate, General.SoftwareDefined.font_B_20);
            l_Type(MainForm.rm.GetString("ST_Dash"), l_dash_TG, General.SoftwareDefined.font_B_20);
            l_Type(MainForm.rm.GetString("ST_Dash"), l_dash_Hb, General.SoftwareDefined.font_B_20);

        }
        private void setLabel()
        {
            // Restores the label texts after reloadSize has called ResetText on every first-panel
            // control, with the same language switch as l_totalType.
            l_BG.Text = MainForm.rm.GetString("S_BG_C");
            l_AC.Text = MainForm.rm.GetString("L_AC");
            l_PC.Text = MainForm.rm.GetString("L_PC");
            if (MainForm.APPLang == "fi")
            {
                l_Ex.Text = MainForm.rm.GetString("L_Fasting");
                l_Fast.Text = MainForm.rm.GetString("S_Carbs");
                l_Bed.Text = MainForm.rm.GetString("ST_Insulin");
            }
            else
            {
                l_Ex.Text = MainForm.rm.GetString("S_Exercise");
                l_Fast.Text = MainForm.rm.GetString("L_Fasting");
                l_Bed.Text = MainForm.rm.GetString("L_BedTime");
            }
            l_Ketone.Text = MainForm.rm.GetString("G_Ketone");
            l_Chole.Text = MainForm.rm.GetString("ST_Chole");
            l_UA.Text = MainForm.rm.GetString("ST_UA");
            l_Lactate.Text = MainForm.rm.GetString("G_Lactate");
            l_TG.Text = MainForm.rm.GetString("S_TG");
            l_Hb.Text = MainForm.rm.GetString("G_Hb_C");
            l_dash_BG.Text = MainForm.rm.GetString("ST_Dash");
            l_dash_AC.Text = MainForm.rm.GetString("ST_Dash");
            l_dash_PC.Text = MainForm.rm.GetString("ST_Dash");
            l_dash_Ex.Text = MainForm.rm.GetString("ST_Dash");
            l_dash_Fast.Text = MainForm.rm.GetString("ST_Dash");
            l_dash_Bed.Text = MainForm.rm.GetString("ST_Dash");
            l_dash_Ketone.Text = MainForm.rm.GetString("ST_Dash");
            l_dash_Chole.Text = MainForm.rm.GetString("ST_Dash");
            l_dash_UA.Text = MainForm.rm.GetString("ST_Dash");
            l_dash_Lactate.Text = MainForm.rm.GetString("ST_Dash");
            l_dash_TG.Text = MainForm.rm.GetString("ST_Dash");
            l_dash_Hb.Text = MainForm.rm.GetString("ST_Dash");
            l_Ketone_unit.Text = MainForm.rm.GetString("S_Unit_1");
            l_Lactate_unit.Text = MainForm.rm.GetString("S_Unit_1");
        }
        private void setMinSize()
        {
            // Measures every label on the first panel, dashes and unit labels included, and gives
            // all twelve row labels that width. setPanelControlLocation, which runs next in
            // reloadSize, then replaces it with per-column widths.
            int maxWidth = 0;
            foreach (var control in p_TargetRange.Controls)
            {
                if (control is Label)
                {
                    if (TextRenderer.MeasureText(((Label)control).Text, ((Label)control).Font).Width > maxWidth)
                        maxWidth = TextRenderer.MeasureText(((Label)control).Text, ((Label)control).Font).Width;
                }
            }
            // Zero height means only the width is constrained.
            l_BG.MinimumSize = new Size(maxWidth, 0);
            l_AC.MinimumSize = new Size(maxWidth, 0);
            l_PC.MinimumSize = new Size(maxWidth, 0);
            l_Ex.MinimumSize = new Size(maxWidth, 0);
            l_Fast.MinimumSize = new Size(maxWidth, 0);
            l_Bed.MinimumSize = new Size(maxWidth, 0);
            l_Ketone.MinimumSize = new Size(maxWidth, 0);
            l_Chole.MinimumSize = new Size(maxWidth, 0);
            l_UA.MinimumSize = new Size(maxWidth, 0);
            l_Lactate.MinimumSize = new Size(maxWidth, 0);
            l_TG.MinimumSize = new Size(maxWidth, 0);
            l_Hb.MinimumSize = new Size(maxWidth, 0);
        }

        private void setutbTotal()
        {


            // Styles every textbox on the first panel the way the runtime rows style theirs, but
            // with unscaled padding of 6.
            foreach (Control c in p_TargetRange.Controls)
            {

                if (c is UC_MultipleTexbox)
                {
                    UC_MultipleTexbox utb = c as UC_MultipleTexbox;
                    // "WWWWW" measured in the 24-point bold font gives 80% of its width and 125%
                    // of its height.
                    Size originalSize = TextRenderer.MeasureText("WWWWW", General.SoftwareDefined.font_B_24);
                    utb.Size = new Size(originalSize.Width - originalSize.Width / 5, originalSize.Height + originalSize.Height / 4);
                    utb.SetFont(General.SoftwareDefined.font_B_24, General.SoftwareDefined.color_black);
                    // SetPadding takes 6 as is here, while the runtime rows pass
                    // getReSizeLength(6).
                    utb.SetPadding(6, 6, 0, 0);
                    utb.SetBackColor(General.SoftwareDefined.color_SFGray);
                    utb.setType(UC_MultipleTexbox.eImputType.NumericalAnddecimal);
                    utb.SetMaxLength(5);
                }
            }
        }
        private void setDispose()
        {
            // Clears the error state of every textbox on both panels. It is called before unit
            // conversions, validation and rescaling so no stale message remains.
            foreach (var c in p_TargetRange.Controls)
            {
                if (c is General.UC_MultipleTexbox)
                {
                    UC_MultipleTexbox utb = c as UC_MultipleTexbox;
                    utb.SetError(false, null);
                }
            }
            // Covers the runtime rows too, including after a rebuild, since it walks the current
            // children.
            foreach (var c in p_TargetRange2.Controls)
            {
                if (c is General.UC_MultipleTexbox)
                {
                    UC_MultipleTexbox utb = c as UC_MultipleTexbox;
                    utb.SetError(false, null);
                }
            }
        }
        private void l_Type(string t, Label l, Font f)
        {
            // Sets font, white background and text together; the white background is also set on
            // the dash and unit labels.
            l.Font = f;
            l.BackColor = General.SoftwareDefined.color_white;
            l.Text = t;
        }
        private void checkBlank()
        {
            // Marks empty first-panel boxes and clears the mark on filled ones.
            foreach (var c in p_TargetRange.Controls)
            {
                if (c is UC_MultipleTexbox)
                {
                    UC_MultipleTexbox utb = c as UC_MultipleTexbox;
                    // Only an exactly empty string counts as blank; whitespace would pass here.
                    if (utb.getValue() == String.Empty)
                        utb.SetError(true, MainForm.rm.GetString("ST_Blank"));
                    else utb.SetError(false, null);
                }
            }
        }
        private bool compare(UC_MultipleTexbox Lo, UC_MultipleTexbox Hi, string Unit)
        {
            // The high value must be strictly greater: 120 and 120 fail. Both texts must already
            // parse as decimals, which checkValue ensures before this runs.
            if (Convert.ToDecimal(Hi.getValue()) <= Convert.ToDecimal(Lo.getValue()))
            {
                // Only the high box is marked, with the low value and unit quoted.
                Hi.SetError(true, MainForm.rm.GetString("ST_GreaterValue") + " " + Convert.ToDecimal(Lo.getValue()) + " " + Unit);
                return false;
            }
            else return true;
        }
        private bool compareCheck()
        {
            // Each pair gets its own flag, so every comparison runs and every failing pair is
            // marked in one pass.
            bool G, A, P, E, F, B, K, C, U, L, T, H;
            // The unit text in messages follows the current unit code; S_Unit_0 is the mg/dL text
            // per UpdateUnit_Item.
            if (BGUnit == 0)
            {
                G = compare(utb_BG_L, utb_BG_R, MainForm.rm.GetString("S_Unit_0"));
                A = compare(utb_AC_L, utb_AC_R, MainForm.rm.GetString("S_Unit_0"));
                P = compare(utb_PC_L, utb_PC_R, MainForm.rm.GetString("S_Unit_0"));
                E = compare(utb_Ex_L, utb_Ex_R, MainForm.rm.GetString("S_Unit_0"));
                F = compare(utb_Fast_L, utb_Fast_R, MainForm.rm.GetString("S_Unit_0"));
                B = compare(utb_Bed_L, utb_Bed_R, MainForm.rm.GetString("S_Unit_0"));
            }
            else
            {
                G = compare(utb_BG_L, utb_BG_R, MainForm.rm.GetString("S_Unit_1"));
                A = compare(utb_AC_L, utb_AC_R, MainForm.rm.GetString("S_Unit_1"));
                P = compare(utb_PC_L, utb_PC_R, MainForm.rm.GetString("S_Unit_1"));
                E = compare(utb_Ex_L, utb_Ex_R, MainForm.rm.GetString("S_Unit_1"));
                F = compare(utb_Fast_L, utb_Fast_R, MainForm.rm.GetString("S_Unit_1"));
                B = compare(utb_Bed_L, utb_Bed_R, MainForm.rm.GetString("S_Unit_1"));
            }
            if (CholeUnit == 0)
            {
                C = compare(utb_Chole_L, utb_Chole_R, MainForm.rm.GetString("S_Unit_0"));
            }
            else
            {
                C = compare(utb_Chole_L, utb_Chole_R, MainForm.rm.GetString("S_Unit_1"));
            }
            if (UAUnit == 0)
            {
                U = compare(utb_UA_L, utb_UA_R, MainForm.rm.GetString("S_Unit_0"));
            }
            else
            {
                U = compare(utb_UA_L, utb_UA_R, MainForm.rm.GetString("S_Unit_2"));
            }
            if (TGUnit == 0)
            {
                T = compare(utb_TG_L, utb_TG_R, MainForm.rm.GetString("S_Unit_0"));
            }
            else
            {
                T = compare(utb_TG_L, utb_TG_R, MainForm.rm.GetString("S_Unit_1"));
            }
            if (HbUnit == 3)
            {
                H = compare(utb_Hb_L, utb_Hb_R, MainForm.rm.GetString("S_Unit_3"));
            }
            else
            {
                H = compare(utb_Hb_L, utb_Hb_R, MainForm.rm.GetString("S_Unit_1"));
            }
            // Ketone and lactate have one unit, so their message always uses S_Unit_1.
            K = compare(utb_Ketone_L, utb_Ketone_R, MainForm.rm.GetString("S_Unit_1"));
            L = compare(utb_Lactate_L, utb_Lactate_R, MainForm.rm.GetString("S_Unit_1"));
            // Fails if any pair is inverted or equal.
            if (!G || !A || !P || !E || !F || !B || !K || !C || !U || !L || !T || !H) return false;
            else return true;
        }
        private bool EachValue(UC_MultipleTexbox Lo, string LoSpec, string HiSpec, string Unit)
        {
            // The spec strings come from double.ToString and are parsed back with
            // Convert.ToDecimal, so the limit tested is the formatted one. For example, 33.33
            // formatted as "0.0" is tested as 33.3.
            decimal spec0 = Convert.ToDecimal(LoSpec);
            decimal spec1 = Convert.ToDecimal(HiSpec);
            // Checks the low box against the inclusive range [LoSpec, HiSpec]. With a spec of
            // 20–600, a low value of 10 gets "greater than 20" and the method returns false.
            if (Convert.ToDecimal(Lo.getValue()) < spec0) { Lo.SetError(true, MainForm.rm.GetString("ST_GreaterValue") + " " + LoSpec + " " + Unit); return false; }
            else if (Convert.ToDecimal(Lo.getValue()) > spec1) { Lo.SetError(true, MainForm.rm.GetString("ST_LessValue") + " " + HiSpec + " " + Unit); return false; }
            else return true;
        }
        private bool EachValueHigh(UC_MultipleTexbox Hi, string LoSpec, string HiSpec, string Unit)
        {
            decimal spec0 = Convert.ToDecimal(LoSpec);
            decimal spec1 = Convert.ToDecimal(HiSpec);
            // Same inclusive range for the high box, with the upper bound checked first.
            if (Convert.ToDecimal(Hi.getValue()) > spec1) { Hi.SetError(true, MainForm.rm.GetString("ST_LessValue") + " " + HiSpec + " " + Unit); return false; }
            else if (Convert.ToDecimal(Hi.getValue()) < spec0) { Hi.SetError(true, MainForm.rm.GetString("ST_GreaterValue") + " " + LoSpec + " " + Unit); return false; }
            else return true;
        }
        private bool BGValueCheck()
        {
            // Twelve flags cover the low and high box of each of the six BG rows; all are
            // evaluated so every out-of-range box is marked.
            bool G, A, C, E, F, B, H, I, J, K, L, M;
            if (BGUnit == 0)
            {
                G = EachValue(utb_BG_L, OrGlucoseLow.ToString(), OrGlucoseHigh.ToString(), MainForm.rm.GetString("S_Unit_0"));
                A = EachValue(utb_AC_L, OrGlucoseLow.ToString(), OrGlucoseHigh.ToString(), MainForm.rm.GetString("S_Unit_0"));
                C = EachValue(utb_PC_L, OrGlucoseLow.ToString(), OrGlucoseHigh.ToString(), MainForm.rm.GetString("S_Unit_0"));
                E = EachValue(utb_Ex_L, OrGlucoseLow.ToString(), OrGlucoseHigh.ToString(), MainForm.rm.GetString("S_Unit_0"));
                F = EachValue(utb_Fast_L, OrGlucoseLow.ToString(), OrGlucoseHigh.ToString(), MainForm.rm.GetString("S_Unit_0"));
                B = EachValue(utb_Bed_L, OrGlucoseLow.ToString(), OrGlucoseHigh.ToString(), MainForm.rm.GetString("S_Unit_0"));

                H = EachValueHigh(utb_BG_R, OrGlucoseLow.ToString(), OrGlucoseHigh.ToString(), MainForm.rm.GetString("S_Unit_0"));
                I = EachValueHigh(utb_AC_R, OrGlucoseLow.ToString(), OrGlucoseHigh.ToString(), MainForm.rm.GetString("S_Unit_0"));
                J = EachValueHigh(utb_PC_R, OrGlucoseLow.ToString(), OrGlucoseHigh.ToString(), MainForm.rm.GetString("S_Unit_0"));
                K = EachValueHigh(utb_Ex_R, OrGlucoseLow.ToString(), OrGlucoseHigh.ToString(), MainForm.rm.GetString("S_Unit_0"));
                L = EachValueHigh(utb_Fast_R, OrGlucoseLow.ToString(), OrGlucoseHigh.ToString(), MainForm.rm.GetString("S_Unit_0"));
                M = EachValueHigh(utb_Bed_R, OrGlucoseLow.ToString(), OrGlucoseHigh.ToString(), MainForm.rm.GetString("S_Unit_0"));

                if (!G || !A || !C || !E || !F || !B || !H || !I || !J || !K || !L || !M) return false;
                else return true;

            }
            else
            {
                // mmol limits are formatted with one decimal, matching how BG is shown in that
                // unit.
                G = EachValue(utb_BG_L, transpecGlucoseLow.ToString("0.0"), transpecGlucoseHigh.ToString("0.0"), MainForm.rm.GetString("S_Unit_1"));
                A = EachValue(utb_AC_L, transpecGlucoseLow.ToString("0.0"), transpecGlucoseHigh.ToString("0.0"), MainForm.rm.GetString("S_Unit_1"));
                C = EachValue(utb_PC_L, transpecGlucoseLow.ToString("0.0"), transpecGlucoseHigh.ToString("0.0"), MainForm.rm.GetString("S_Unit_1"));
                E = EachValue(utb_Ex_L, transpecGlucoseLow.ToString("0.0"), transpecGlucoseHigh.ToString("0.0"), MainForm.rm.GetString("S_Unit_1"));
                F = EachValue(utb_Fast_L, transpecGlucoseLow.ToString("0.0"), transpecGlucoseHigh.ToString("0.0"), MainForm.rm.GetString("S_Unit_1"));
                B = EachValue(utb_Bed_L, transpecGlucoseLow.ToString("0.0"), transpecGlucoseHigh.ToString("0.0"), MainForm.rm.GetString("S_Unit_1"));

                H = EachValueHigh(utb_BG_R, transpecGlucoseLow.ToString("0.0"), transpecGlucoseHigh.ToString("0.0"), MainForm.rm.GetString("S_Unit_1"));
                I = EachValueHigh(utb_AC_R, transpecGlucoseLow.ToString("0.0"), transpecGlucoseHigh.ToString("0.0"), MainForm.rm.GetString("S_Unit_1"));
                J = EachValueHigh(utb_PC_R, transpecGlucoseLow.ToString("0.0"), transpecGlucoseHigh.ToString("0.0"), MainForm.rm.GetString("S_Unit_1"));
                K = EachValueHigh(utb_Ex_R, transpecGlucoseLow.ToString("0.0"), transpecGlucoseHigh.ToString("0.0"), MainForm.rm.GetString("S_Unit_1"));
                L = EachValueHigh(utb_Fast_R, transpecGlucoseLow.ToString("0.0"), transpecGlucoseHigh.ToString("0.0"), MainForm.rm.GetString("S_Unit_1"));
                M = EachValueHigh(utb_Bed_R, transpecGlucoseLow.ToString("0.0"), transpecGlucoseHigh.ToString("0.0"), MainForm.rm.GetString("S_Unit_1"));

                if (!G || !A || !C || !E || !F || !B || !H || !I || !J || !K || !L || !M) return false;
                else return true;

            }
        }
        private bool KetoneValueCheck()
        {
            // Ketone has one unit and uses only the transpec limits.
            bool G = EachValue(utb_Ketone_L, transpecKetoneLow.ToString("0.0"), transpecKetoneHigh.ToString("0.0"), MainForm.rm.GetString("S_Unit_1"));
            bool H = EachValueHigh(utb_Ketone_R, transpecKetoneLow.ToString("0.0"), transpecKetoneHigh.ToString("0.0"), MainForm.rm.GetString("S_Unit_1"));
            if (!G || !H) return false;
            else return true;
        }
        private bool CholeValueCheck()
        {
            bool G, H;
            // Unit 0 uses the Or* limits as plain text; the other unit uses transpec limits with
            // one decimal.
            if (CholeUnit == 0)
            {
                G = EachValue(utb_Chole_L, OrCHOLLow.ToString(), OrCHOLHigh.ToString(), MainForm.rm.GetString("S_Unit_0"));
                H = EachValueHigh(utb_Chole_R, OrCHOLLow.ToString(), OrCHOLHigh.ToString(), MainForm.rm.GetString("S_Unit_0"));
                if (!G || !H) return false;
                else return true;
            }
            else
            {
                G = EachValue(utb_Chole_L, transpecCHOLLow.ToString("0.0"), transpecCHOLHigh.ToString("0.0"), MainForm.rm.GetString("S_Unit_1"));
                H = EachValueHigh(utb_Chole_R, transpecCHOLLow.ToString("0.0"), transpecCHOLHigh.ToString("0.0"), MainForm.rm.GetString("S_Unit_1"));
                if (!G || !H) return false;
                else return true;
            }
        }
        private bool UAValueCheck()
        {
            bool G, H;
            // UA unit 0 uses the Or* limits with one decimal.
            if (UAUnit == 0)
            {
                G = EachValue(utb_UA_L, OrUALow.ToString("0.0"), OrUAHigh.ToString("0.0"), MainForm.rm.GetString("S_Unit_0"));
                H = EachValueHigh(utb_UA_R, OrUALow.ToString("0.0"), OrUAHigh.ToString("0.0"), MainForm.rm.GetString("S_Unit_0"));
                if (!G || !H) return false;
                else return true;
            }
            else
            {
                // UA unit 2 uses the transpecUA limits, taken from the *2 spec members,
                // unformatted.
                G = EachValue(utb_UA_L, transpecUALow.ToString(), transpecUAHigh.ToString(), MainForm.rm.GetString("S_Unit_2"));
                H = EachValueHigh(utb_UA_R, transpecUALow.ToString(), transpecUAHigh.ToString(), MainForm.rm.GetString("S_Unit_2"));
                if (!G || !H) return false;
                else return true;
            }
        }
        private bool LactateValueCheck()
        {
            bool G = EachValue(utb_Lactate_L, transpecLacLow.ToString("0.0"), transpecLacHigh.ToString("0.0"), MainForm.rm.GetString("S_Unit_1"));
            bool H = EachValueHigh(utb_Lactate_R, transpecLacLow.ToString("0.0"), transpecLacHigh.ToString("0.0"), MainForm.rm.GetString("S_Unit_1"));
            if (!G || !H) return false;
            else return true;
        }
        private bool TGValueCheck()
        {
            bool G, H;
            // TG unit 0 compares against one-decimal Or* limits.
            if (TGUnit == 0)
            {
                G = EachValue(utb_TG_L, OrTGLow.ToString("0.0"), OrTGHigh.ToString("0.0"), MainForm.rm.GetString("S_Unit_0"));
                H = EachValueHigh(utb_TG_R, OrTGLow.ToString("0.0"), OrTGHigh.ToString("0.0"), MainForm.rm.GetString("S_Unit_0"));
                if (!G || !H) return false;
                else return true;
            }
            else
            {
                // TG unit 1 uses two-decimal limits, like the values load() and Select_TG produce.
                G = EachValue(utb_TG_L, transpecTGLow.ToString("0.00"), transpecTGHigh.ToString("0.00"), MainForm.rm.GetString("S_Unit_1"));
                H = EachValueHigh(utb_TG_R, transpecTGLow.ToString("0.00"), transpecTGHigh.ToString("0.00"), MainForm.rm.GetString("S_Unit_1"));
                if (!G || !H) return false;
                else return true;
            }
        }

        private bool HbValueCheck()
        {
            bool G, H;
            // Hb unit 3 uses the Or* limits; the same limits apply whichever gender's values are
            // shown.
            if (HbUnit == 3)
            {
                G = EachValue(utb_Hb_L, OrHbLow.ToString("0.0"), OrHbHigh.ToString("0.0"), MainForm.rm.GetString("S_Unit_3"));
                H = EachValueHigh(utb_Hb_R, OrHbLow.ToString("0.0"), OrHbHigh.ToString("0.0"), MainForm.rm.GetString("S_Unit_3"));
                if (!G || !H) return false;
                else return true;
            }
            else
            {
                G = EachValue(utb_Hb_L, transpecHbLow.ToString("0.00"), transpecHbHigh.ToString("0.00"), MainForm.rm.GetString("S_Unit_1"));
                H = EachValueHigh(utb_Hb_R, transpecHbLow.ToString("0.00"), transpecHbHigh.ToString("0.00"), MainForm.rm.GetString("S_Unit_1"));
                if (!G || !H) return false;
                else return true;
            }
        }
        private bool FinalCheck()
        {
            // Every check runs before the results are combined, so all failing boxes on the first
            // panel are marked at once.
            bool C = compareCheck();
            bool BG = BGValueCheck();
            bool K = KetoneValueCheck();
            bool Ch = CholeValueCheck();
            bool U = UAValueCheck();
            bool L = LactateValueCheck();
            bool T = TGValueCheck();
            bool H = HbValueCheck();
            // Any failing check, including an inverted pair from compareCheck, rejects the save.
            if (!BG || !K || !Ch || !U || !L || !T || !H || !C) return false;
            else return true;
        }
        private void ValueCheck()
        {
            // Each analyte is turned into both the value for setUserProfile_TargetRange and the
            // value for setUserProfile_transTargetRange, using the unit currently shown. Every box
            // must parse, which FinalCheck and checkValue have ensured.
            if (BGUnit != 0)
                BG_mmoltoRaw();
            else BG_mgdLtoRaw();
            if (CholeUnit != 0)
                Chole_mmoltoRaw();
            else Chole_mgdLtoRaw();
            if (UAUnit != 0)
                UA_mmoltoRaw();
            else UA_mgdLtoRaw();
            if (TGUnit != 0)
                TG_mmoltoRaw();
            else TG_mgdLtoRaw();
            if (HbUnit != 3)
                Hb_mmoltoRaw();
            else Hb_mgdLtoRaw();
            // Ketone and lactate have a single unit, so one value feeds both database calls.
            Ketone_mmoltoRow();
            LAC_mmoltoRow();
        }
        private void BG_mgdLtoRaw()
        {
            // mg/dL is shown: the integer field takes the typed number, and Convert.ToInt32 rounds
            // half to even, so 99.5 becomes 100.
            int_BG_L = Convert.ToInt32(Convert.ToDecimal(utb_BG_L.getValue()));
            int_BG_R = Convert.ToInt32(Convert.ToDecimal(utb_BG_R.getValue()));
            int_AC_L = Convert.ToInt32(Convert.ToDecimal(utb_AC_L.getValue()));
            int_AC_R = Convert.ToInt32(Convert.ToDecimal(utb_AC_R.getValue()));
            int_PC_L = Convert.ToInt32(Convert.ToDecimal(utb_PC_L.getValue()));
            int_PC_R = Convert.ToInt32(Convert.ToDecimal(utb_PC_R.getValue()));
            int_Ex_L = Convert.ToInt32(Convert.ToDecimal(utb_Ex_L.getValue()));
            int_Ex_R = Convert.ToInt32(Convert.ToDecimal(utb_Ex_R.getValue()));
            int_F_L = Convert.ToInt32(Convert.ToDecimal(utb_Fast_L.getValue()));
            int_F_R = Convert.ToInt32(Convert.ToDecimal(utb_Fast_R.getValue()));
            int_B_L = Convert.ToInt32(Convert.ToDecimal(utb_Bed_L.getValue()));
            int_B_R = Convert.ToInt32(Convert.ToDecimal(utb_Bed_R.getValue()));

            // The mmol fields are derived by BGmgdLTommol: 100 → "5.6".
            d_BG_L = BGmgdLTommol(Convert.ToDecimal(utb_BG_L.getValue()));
            d_BG_R = BGmgdLTommol(Convert.ToDecimal(utb_BG_R.getValue()));
            d_AC_L = BGmgdLTommol(Convert.ToDecimal(utb_AC_L.getValue()));
            d_AC_R = BGmgdLTommol(Convert.ToDecimal(utb_AC_R.getValue()));
            d_PC_L = BGmgdLTommol(Convert.ToDecimal(utb_PC_L.getValue()));
            d_PC_R = BGmgdLTommol(Convert.ToDecimal(utb_PC_R.getValue()));
            d_Ex_L = BGmgdLTommol(Convert.ToDecimal(utb_Ex_L.getValue()));
            d_Ex_R = BGmgdLTommol(Convert.ToDecimal(utb_Ex_R.getValue()));
            d_F_L = BGmgdLTommol(Convert.ToDecimal(utb_Fast_L.getValue()));
            d_F_R = BGmgdLTommol(Convert.ToDecimal(utb_Fast_R.getValue()));
            d_B_L = BGmgdLTommol(Convert.ToDecimal(utb_Bed_L.getValue()));
            d_B_R = BGmgdLTommol(Convert.ToDecimal(utb_Bed_R.getValue()));
        }
        private void BG_mmoltoRaw()
        {

            // mmol is shown: the integer field is the typed value converted up to whole mg/dL,
            // e.g. 5.6 → 101.
            int_BG_L = Convert.ToInt32(BGmmolTomgdL(Convert.ToDecimal(utb_BG_L.getValue())));
            int_BG_R = Convert.ToInt32(BGmmolTomgdL(Convert.ToDecimal(utb_BG_R.getValue())));
            int_AC_L = Convert.ToInt32(BGmmolTomgdL(Convert.ToDecimal(utb_AC_L.getValue())));
            int_AC_R = Convert.ToInt32(BGmmolTomgdL(Convert.ToDecimal(utb_AC_R.getValue())));
            int_PC_L = Convert.ToInt32(BGmmolTomgdL(Convert.ToDecimal(utb_PC_L.getValue())));
            int_PC_R = Convert.ToInt32(BGmmolTomgdL(Convert.ToDecimal(utb_PC_R.getValue())));
            int_Ex_L = Convert.ToInt32(BGmmolTomgdL(Convert.ToDecimal(utb_Ex_L.getValue())));
            int_Ex_R = Convert.ToInt32(BGmmolTomgdL(Convert.ToDecimal(utb_Ex_R.getValue())));
            int_F_L = Convert.ToInt32(BGmmolTomgdL(Convert.ToDecimal(utb_Fast_L.getValue())));
            int_F_R = Convert.ToInt32(BGmmolTomgdL(Convert.ToDecimal(utb_Fast_R.getValue())));
            int_B_L = Convert.ToInt32(BGmmolTomgdL(Convert.ToDecimal(utb_Bed_L.getValue())));
            int_B_R = Convert.ToInt32(BGmmolTomgdL(Convert.ToDecimal(utb_Bed_R.getValue())));

            // The decimal fields keep the typed mmol values unchanged.
            d_BG_L = Convert.ToDecimal(utb_BG_L.getValue());
            d_BG_R = Convert.ToDecimal(utb_BG_R.getValue());
            d_AC_L = Convert.ToDecimal(utb_AC_L.getValue());
            d_AC_R = Convert.ToDecimal(utb_AC_R.getValue());
            d_PC_L = Convert.ToDecimal(utb_PC_L.getValue());
            d_PC_R = Convert.ToDecimal(utb_PC_R.getValue());
            d_Ex_L = Convert.ToDecimal(utb_Ex_L.getValue());
            d_Ex_R = Convert.ToDecimal(utb_Ex_R.getValue());
            d_F_L = Convert.ToDecimal(utb_Fast_L.getValue());
            d_F_R = Convert.ToDecimal(utb_Fast_R.getValue());
            d_B_L = Convert.ToDecimal(utb_Bed_L.getValue());
            d_B_R = Convert.ToDecimal(utb_Bed_R.getValue());
        }
        private void Chole_mgdLtoRaw()
        {
            // Cholesterol with unit 0: integers as typed, decimals derived with one decimal: 200 →
            // 5.2.
            int_CHOL_L = Convert.ToInt32(Convert.ToDecimal(utb_Chole_L.getValue()));
            int_CHOL_R = Convert.ToInt32(Convert.ToDecimal(utb_Chole_R.getValue()));
            d_CHOL_L = CholemgdLTommol(Convert.ToDecimal(utb_Chole_L.getValue()));
            d_CHOL_R = CholemgdLTommol(Convert.ToDecimal(utb_Chole_R.getValue()));
        }
        private void Chole_mmoltoRaw()
        {
            // Cholesterol in the other unit: integers rounded up from mmol, e.g. 5.2 → 202, and
            // decimals as typed.
            int_CHOL_L = Convert.ToInt32(CholemmolTomgdL(Convert.ToDecimal(utb_Chole_L.getValue())));
            int_CHOL_R = Convert.ToInt32(CholemmolTomgdL(Convert.ToDecimal(utb_Chole_R.getValue())));
            d_CHOL_L = Convert.ToDecimal(utb_Chole_L.getValue());
            d_CHOL_R = Convert.ToDecimal(utb_Chole_R.getValue());
        }
        private void UA_mgdLtoRaw()
        {
            // UA unit 0: d_UA_L and d_UA_R keep the typed value.
            d_UA_L = Convert.ToDecimal(utb_UA_L.getValue());
            d_UA_R = Convert.ToDecimal(utb_UA_R.getValue());
            // d_UA_L2 and d_UA_R2 get the unit-2 number: 6.0 → 357.
            d_UA_L2 = Convert.ToInt32(UAmgdLTommol(Convert.ToDecimal(utb_UA_L.getValue())));
            d_UA_R2 = Convert.ToInt32(UAmgdLTommol(Convert.ToDecimal(utb_UA_R.getValue())));
        }
        private void UA_mmoltoRaw()
        {
            // UA unit 2: the unit-0 decimals are derived with one decimal rounded up, e.g. 357 →
            // 6.1.
            d_UA_L = UAmmolTomgdL(Convert.ToDecimal(utb_UA_L.getValue()));
            d_UA_R = UAmmolTomgdL(Convert.ToDecimal(utb_UA_R.getValue()));
            // The typed unit-2 value goes to the integer fields as is.
            d_UA_L2 = Convert.ToInt32(Convert.ToDecimal(utb_UA_L.getValue()));
            d_UA_R2 = Convert.ToInt32(Convert.ToDecimal(utb_UA_R.getValue()));
        }
        private void TG_mgdLtoRaw()
        {
            // TG unit 0: d_TG_L and d_TG_R keep the typed value.
            d_TG_L = Convert.ToDecimal(utb_TG_L.getValue());
            d_TG_R = Convert.ToDecimal(utb_TG_R.getValue());
            // d_TG_L2 and d_TG_R2 get two-decimal mmol values, e.g. 150 → 1.69.
            d_TG_L2 = TGmgdLTommol(Convert.ToDecimal(utb_TG_L.getValue()));
            d_TG_R2 = TGmgdLTommol(Convert.ToDecimal(utb_TG_R.getValue()));
        }
        private void TG_mmoltoRaw()
        {
            // TG unit 1: the unit-0 side is rounded up to a whole number, e.g. 1.69 → 150, and the
            // typed values go to the *2 fields.
            d_TG_L = TGmmolTomgdL(Convert.ToDecimal(utb_TG_L.getValue()));
            d_TG_R = TGmmolTomgdL(Convert.ToDecimal(utb_TG_R.getValue()));
            d_TG_L2 = Convert.ToDecimal(utb_TG_L.getValue());
            d_TG_R2 = Convert.ToDecimal(utb_TG_R.getValue());
        }
        private void Hb_mgdLtoRaw()
        {
            // Hb unit 3: d_Hb_L and d_Hb_R keep the typed value, and the *2 fields get the unit-1
            // conversion.
            d_Hb_L = Convert.ToDecimal(utb_Hb_L.getValue());
            d_Hb_R = Convert.ToDecimal(utb_Hb_R.getValue());
            d_Hb_L2 = HbmgdLTommol(Convert.ToDecimal(utb_Hb_L.getValue()));
            d_Hb_R2 = HbmgdLTommol(Convert.ToDecimal(utb_Hb_R.getValue()));
        }
        private void Hb_mmoltoRaw()
        {
            // Hb unit 1: the unit-3 side is rounded up to a whole number, and the typed values go
            // to the *2 fields.
            d_Hb_L = HbmmolTomgdL(Convert.ToDecimal(utb_Hb_L.getValue()));
            d_Hb_R = HbmmolTomgdL(Convert.ToDecimal(utb_Hb_R.getValue()));
            d_Hb_L2 = Convert.ToDecimal(utb_Hb_L.getValue());
            d_Hb_R2 = Convert.ToDecimal(utb_Hb_R.getValue());
        }
        private void LAC_mmoltoRow()
        {
            // Lactate has one unit, so the typed values are used for both database calls.
            d_LAC_L = Convert.ToDecimal(utb_Lactate_L.getValue());
            d_LAC_R = Convert.ToDecimal(utb_Lactate_R.getValue());
        }
        private void Ketone_mmoltoRow()
        {
            // Ketone has one unit, so the typed values are used for both database calls.
            d_KT_L = Convert.ToDecimal(utb_Ketone_L.getValue());
            d_KT_R = Convert.ToDecimal(utb_Ketone_R.getValue());
        }
        private void Success()
        {
            // Shows the modal success box and disposes it once closed.
            G_Tick_MessageBox tick = new G_Tick_MessageBox(MainForm.rm.GetString("ST_Success"), true, 1, false);
            tick.ShowDialog();
            tick.Dispose();
        }
        private void Warning(string s)
        {
            // Shows the modal box with the given text and disposes it once closed.
            G_Tick_MessageBox tick = new G_Tick_MessageBox(s, false, 2, false);
            tick.ShowDialog();
            tick.Dispose();
        }
        /// <summary>
        /// Validates, snapshots, and saves target range values and thresholds to the database.
        /// </summary>
        private void pb_Ok_Click(object sender, EventArgs e)
        {
            // Turns on double buffering for this control when OK is clicked.
            this.DoubleBuffered = true;
            ValueCheckType eType = ValueCheckType.Initialize;
            // Every first-panel box must parse as a decimal, so a blank box fails here too. On
            // failure the format error box is shown and nothing else runs, including the
            // second-panel checks.
            if (!checkValue())
            {
                G_Tick_MessageBox tick = new G_Tick_MessageBox(MainForm.rm.GetString("ST_FormatError"), false, 1, false);
                tick.ShowDialog();
                tick.Dispose();
            }
            else
            {
                // Must list the same 31 values in the same order as InitArr in load().
                LoadArr = new string[] { utb_BG_L.getValue(), utb_BG_R.getValue(), utb_AC_L.getValue(), utb_AC_R.getValue(), utb_PC_L.getValue(), utb_PC_R.getValue(), utb_Ex_L.getValue(), utb_Ex_R.getValue(),
                                    utb_Fast_L.getValue(), utb_Fast_R.getValue(), utb_Bed_L.getValue(), utb_Bed_R.getValue(), utb_Ketone_L.getValue(), utb_Ketone_R.getValue(),
                                    utb_Chole_L.getValue(), utb_Chole_R.getValue(), utb_UA_L.getValue(), utb_UA_R.getValue(), utb_Lactate_L.getValue(), utb_Lactate_R.getValue(),
                                    utb_TG_L.getValue(), utb_TG_R.getValue(), BGUnit.ToString(), KetoneUnit.ToString(), CholeUnit.ToString(), UAUnit.ToString(), LacUnit.ToString(), TGUnit.ToString(),utb_Hb_L.getValue(), utb_Hb_R.getValue(),HbUnit.ToString()};
                // Clears every mark before the change and range checks set their own.
                setDispose();
                // --- Guard clause: skip save if NO values changed ---
                // Layer 1: first-page values and units (InitArr vs LoadArr)
                bool isArrayEqual = InitArr.SequenceEqual(LoadArr);
                // Layer 2: change detection across TargetRange2 controls
                CheckTargetRange2(out eType);
                // True for both ValueError and SuccessPass. When CheckTargetRange2 returned
                // NothingChanged, healthDataList still holds what load() stored, and that is what
                // the database calls receive.
                bool isControlChanged = (eType != ValueCheckType.NothingChanged);
                // Save is blocked if nothing was modified.
                if (isArrayEqual && !isControlChanged)
                {
                    // No changes detected → discard silently, no DB write is needed.
                    return;
                }
                // Only pb_Ok has this handler attached, so pb is compared with pb_Ok below.
                PictureBox pb = (PictureBox)sender;

                if (utb_BG_L.getValue() == String.Empty ||
                   utb_BG_R.getValue() == String.Empty ||
                   utb_AC_L.getValue() == String.Empty ||
                   utb_AC_R.getValue() == String.Empty ||
                   utb_PC_L.getValue() == String.Empty ||
                   utb_PC_R.getValue() == String.Empty ||
                   utb_Ex_L.getValue() == String.Empty ||
                   utb_Ex_R.getValue() == String.Empty ||
                   utb_Fast_L.getValue() == String.Empty ||
                   utb_Fast_R.getValue() == String.Empty ||
                   utb_Ketone_L.getValue() == String.Empty ||
                   utb_Ketone_R.getValue() == String.Empty ||
                   utb_Chole_L.getValue() == String.Empty ||
                   utb_Chole_R.getValue() == String.Empty ||
                   utb_UA_L.getValue() == String.Empty ||
                   utb_UA_R.getValue() == String.Empty ||
                   utb_Lactate_L.getValue() == String.Empty ||
                   utb_Lactate_R.getValue() == String.Empty ||
                   utb_TG_L.getValue() == String.Empty ||
                   utb_TG_R.getValue() == String.Empty ||
                   utb_Hb_L.getValue() == String.Empty ||
                    utb_Hb_R.getValue() == String.Empty)
                {

                    Warning(MainForm.rm.GetString("ST_Fail") + ":" + MainForm.rm.GetString("ST_RedMark"));
                    checkBlank();
                }
                else
                {
                    // FinalCheck is evaluated first, so first-panel boxes are marked even when the
                    // second panel has already failed; either failure shows the same warning.
                    if (!FinalCheck() || eType == ValueCheckType.ValueError)
                    {
                        Warning(MainForm.rm.GetString("ST_Fail") + ":" + MainForm.rm.GetString("ST_RedMark"));

                    }
                    else
                    {
                        if (pb == pb_Ok)
                        {
                            // Fills every int_* and d_* field from the boxes, using the current
                            // unit of each analyte.
                            ValueCheck();
                            // The first call gets the integer, mg/dL-side fields (d_UA_* and
                            // d_TG_* hold the unit-0 side). Each pair is passed high before low,
                            // followed by the unit codes, gender and healthDataList.
                            MainForm._DBObj.setUserProfile_TargetRange(Settings.Default.UserNo.ToString(),
                                                 int_BG_R, int_BG_L, int_AC_R, int_AC_L, int_PC_R, int_PC_L, int_Ex_R, int_Ex_L,
                                                 int_F_R, int_F_L, int_B_R, int_B_L, d_KT_R, d_KT_L, int_CHOL_R,
                                                 int_CHOL_L, d_UA_R, d_UA_L, d_LAC_R, d_LAC_L, d_TG_R, d_TG_L, BGUnit, KetoneUnit, CholeUnit, UAUnit, LacUnit, TGUnit,d_Hb_R,d_Hb_L,HbUnit, _User_Profile.Gender, healthDataList);
                            // The second call gets the alternate-unit fields, including the *2
                            // fields for UA, TG and Hb. Ketone and lactate pass the same values as
                            // in the first call.
                            MainForm._DBObj.setUserProfile_transTargetRange(Settings.Default.UserNo.ToString(),
                                                 d_BG_R, d_BG_L, d_AC_R, d_AC_L, d_PC_R, d_PC_L, d_Ex_R, d_Ex_L,
                                                 d_F_R, d_F_L, d_B_R, d_B_L, d_KT_R, d_KT_L, d_CHOL_R,
                                                 d_CHOL_L, d_UA_R2, d_UA_L2, d_LAC_R, d_LAC_L, d_TG_R2, d_TG_L2, BGUnit, KetoneUnit, CholeUnit, UAUnit, LacUnit, TGUnit, d_Hb_R2, d_Hb_L2, HbUnit, _User_Profile.Gender, healthDataList);
                            // Stores the units in effect at save time, so load() and later
                            // sessions open in them.
                            Settings.Default.BG_Unit = (byte)BGUnit;
                            Settings.Default.KET_Unit = (byte)KetoneUnit;
                            Settings.Default.UA_Unit = (byte)UAUnit;
                            Settings.Default.TG_Unit = (byte)TGUnit;
                            Settings.Default.CHOL_Unit = (byte)CholeUnit;
                            Settings.Default.LAC_Unit = (byte)LacUnit;
                            Settings.Default.Hb_Unit = (byte)HbUnit;
                            // These codes come from the entries' UnitValue, set by load() and
                            // updated by the combobox handlers and CheckTargetRange2. byte.Parse
                            // needs a numeric string there.
                            Settings.Default.BP_Unit = byte.Parse(healthDataList.FirstOrDefault(d => d.Type == eTargetRange2.Systolic).UnitValue);
                            Settings.Default.BW_Unit = byte.Parse(healthDataList.FirstOrDefault(d => d.Type == eTargetRange2.BodyWeight).UnitValue);
                            Settings.Default.Irt_Unit = byte.Parse(healthDataList.FirstOrDefault(d => d.Type == eTargetRange2.Ear).UnitValue);
                            // Reloads from the database and takes new snapshots, so a second click
                            // without edits returns at the unchanged-check.
                            load();
                            // Rescales and rebuilds the second panel; its controls are recreated
                            // and snapshotted again.
                            reloadSize();
                            Success();

                        }

                    }


                }
            }
        }

        private bool checkValue()
        {
            string s = "";
            decimal d = 0;
            bool flag = true;
            // Every first-panel textbox is checked without stopping, so each bad one is marked.
            foreach (Control c in p_TargetRange.Controls)
            {
                if (c is UC_MultipleTexbox)
                {
                    UC_MultipleTexbox utb = c as UC_MultipleTexbox;
                    // Clears any old mark first, so a corrected box loses its message.
                    utb.SetError(false, "");
                    s = utb.getValue();
                    // decimal.TryParse rejects empty text and text that is not a number in the
                    // current culture.
                    if (!decimal.TryParse(s, out d))
                    {
                        utb.SetError(true, MainForm.rm.GetString("ST_FormatError"));
                        flag = false;
                    }
                }
            }
            // True only if all first-panel boxes parsed.
            return flag;
        }

        private void ST_TargetRange_Load(object sender, EventArgs e)
        {
            // Records the geometry again once the control is loaded, replacing the Tags the
            // constructor stored.
            saveUISize();
        }

        private void saveUISize()
        {
            // reloadSize reads every Tag recorded here as UI_info. A control in Controls or
            // p_TargetRange without such a Tag fails when rescaled.
            Tag = new UI_info(this);
            p_TargetRange.Tag = new UI_info(p_TargetRange);
            pb_Ok.Tag = new UI_info(pb_Ok);
            // Picture boxes are set to stretch, so rescaled sizes scale their images instead of
            // clipping them.
            foreach (Control c in Controls)
            {
                if (c is PictureBox)
                {
                    ((PictureBox)c).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)c).BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                }
                // Every top-level child gets a fresh UI_info snapshot.
                UI_info ui = new UI_info(c);
                c.Tag = ui;
            }
            foreach (Control c in p_TargetRange.Controls)
            {
                if (c is PictureBox)
                {
                    ((PictureBox)c).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)c).BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                }
                UI_info ui = new UI_info(c);
                c.Tag = ui;
            }
            // Rows added to the second panel after this point have no UI_info Tag; reloadSize uses
            // the Tag only for picture boxes there, and pb_previous survives rebuilds.
            foreach (Control c in p_TargetRange2.Controls)
            {
                if (c is PictureBox)
                {
                    ((PictureBox)c).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)c).BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                }
                UI_info ui = new UI_info(c);
                c.Tag = ui;
            }

        }

        private void pb_next_Click(object sender, EventArgs e)
        {
            // pb_next is a direct child of this control, because the designer's later
            // this.Controls.Add moves it out of p_TargetRange. BringToFront on the second panel
            // can place the panel over the button where they overlap.
            p_TargetRange.Hide();
            p_TargetRange.Visible = false;
            // Shows the second panel and raises it above its siblings.
            p_TargetRange2.Show();
            p_TargetRange2.Visible = true;
            p_TargetRange2.BringToFront();


        }

        private void pb_previous_Click(object sender, EventArgs e)
        {
            // pb_previous is inside p_TargetRange2 and disappears with it.
            p_TargetRange2.Hide();
            p_TargetRange2.Visible = false;
            p_TargetRange.Show();
            p_TargetRange.Visible = true;
            p_TargetRange.BringToFront();
            // Raises pb_next above the first panel so the button stays clickable.
            pb_next.BringToFront();
        }
        /// <summary>
        /// Reapplies control sizing and fonts after resolution or theme changes.
        /// Refreshes labels and dynamic TargetRange2 child controls.
        /// </summary>
        internal void reloadSize()
        {
            // Clears marks so no message stays attached to resized boxes.
            setDispose();
            f = SoftwareDefined.font_L_10;
            // Top-level controls get their saved location, size and font scaled again.
            foreach (Control c in Controls)
            {
                UI_info ui = (UI_info)c.Tag;
                c.Location = General.Public_Function.getReLocation(ui.getLocalPoint());
                c.Size = General.Public_Function.getReSize(ui.getSize());
                c.Font = General.Public_Function.getReFont(ui.getFont());
            }
            foreach (Control c in p_TargetRange.Controls)
            {
                // The first-panel children rescale themselves, then get position, minimum size,
                // size and font from their Tag.
                UI_info ui = (UI_info)c.Tag;
                // Textboxes and comboboxes also rescale their own inner parts through reloadSize.
                if (c is UC_MultipleTexbox)
                {
                    ((UC_MultipleTexbox)c).reloadSize();
                }

                if (c is UC_Combobox2)
                {
                    ((UC_Combobox2)c).reloadSize();
                }
                c.Location = General.Public_Function.getReLocation(ui.getLocalPoint());
                c.MinimumSize = General.Public_Function.getReSize(ui.getSize());
                c.Size = General.Public_Function.getReSize(ui.getSize());
                c.Font = General.Public_Function.getReFont(ui.getFont());
                // ResetText clears the label texts; setLabel below puts them back.
                c.ResetText();
            }
            // On the second panel only picture boxes are rescaled here; every other control is
            // rebuilt by setTargetRange2Label.
            foreach (Control c in p_TargetRange2.Controls)
            {
                UI_info ui = (UI_info)c.Tag;
                if (c is PictureBox)
                {
                    ((PictureBox)c).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)c).BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                    c.Location = General.Public_Function.getReLocation(ui.getLocalPoint());
                    c.Size = General.Public_Function.getReSize(ui.getSize());
                }
            }
            // Rescales the field f from the base font.
            f = General.Public_Function.getReFont(f);
            // Must follow the ResetText calls above, which emptied the labels.
            setLabel();
            setMinSize();
            // Runs after setMinSize, so the per-column widths and positions it computes from the
            // new sizes are the ones kept.
            setPanelControlLocation();
            // Rebuilds the second panel last, with the current language and scale.
            setTargetRange2Label();

        }

        /// <summary>
        /// Updates TargetRange2 labels and type descriptions based on last UI state.
        /// Recreates controls so the new layout and descriptions are applied.
        /// </summary>
        private void setTargetRange2Label()
        {
            // Copies the current box values and units into healthDataList first, so the rebuilt
            // rows show the user's edits rather than the loaded values.
            SyncUIToData();
            foreach (TargetRange2Data data in healthDataList)
            {
                // Refreshes each description from the resources, so a language change reaches the
                // rebuilt labels.
                switch (data.Type)
                {
                    case eTargetRange2.Systolic: data.Description = MainForm.rm.GetString("ST_Systolic"); break;
                    case eTargetRange2.Diastolic: data.Description = MainForm.rm.GetString("ST_Diastolic"); break;
                    case eTargetRange2.PulseRate: data.Description = MainForm.rm.GetString("ST_PR"); break;
                    case eTargetRange2.SPO2: data.Description = MainForm.rm.GetString("S_SPO2") + " > "; break;
                    case eTargetRange2.BodyWeight: data.Description = MainForm.rm.GetString("S_BW"); break;
                    case eTargetRange2.BMI: data.Description = MainForm.rm.GetString("S_BMI"); break;
                    case eTargetRange2.Ear: data.Description = MainForm.rm.GetString("S_IRT_Ear"); break;
                    case eTargetRange2.GEN: data.Description = MainForm.rm.GetString("S_IRT_GEN"); break;
                    case eTargetRange2.Children: data.Description = MainForm.rm.GetString("S_IRT_Children"); break;
                }
            }

            // Update header measurement for standard panel width

            int header = 0;
            // The temporary label only supplies a font for measuring; using disposes it at the end
            // of the block.
            using (Label header_temp = new Label())
            {
                header_temp.Font = SoftwareDefined.font_B_20;
                int lblWidth1 = TextRenderer.MeasureText(MainForm.rm.GetString("S_BP"), header_temp.Font).Width;
                int lblWidth2 = TextRenderer.MeasureText(MainForm.rm.GetString("S_IRT"), header_temp.Font).Width;
                // Starts from the wider of the two headers; any wider description raises the
                // width.
                header = Math.Max(lblWidth1, lblWidth2);
                foreach (TargetRange2Data d in healthDataList)
                {
                    int textWidth = TextRenderer.MeasureText(d.Description, header_temp.Font).Width;
                    if (textWidth > header) header = textWidth;
                }
            }
            // Setting the width before the rebuild gives every rebuilt label the same width.
            iTargetRange2Title = new Size(header, 0);
            // pb_previous is kept, with its Tag and Click handler; everything else on the panel is
            // removed.
            List<Control> oldControls = p_TargetRange2.Controls.Cast<Control>().Where(c => c != pb_previous).ToList();
            p_TargetRange2.Controls.Clear();
            // Controls.Clear only detaches the children, so each old control is disposed here.
            foreach (Control c in oldControls) c.Dispose();
            // CreateControls reads Value1 and Value2, which SyncUIToData just refreshed.
            CreateControls();
            // Snapshots the new controls. Edits made before this rebuild become part of the
            // snapshot, so CheckTargetRange2 no longer counts them as changes.
            StoreOriginalValues();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Clearing WS_CLIPCHILDREN lets this control's own painting cover the areas of its
                // child controls.
                cp.Style &= ~0x02000000;  // Turn off WS_CLIPCHILDREN
                return cp;
            }
        }

        /// <summary>
        /// Samples all current UI values back into healthDataList.
        /// Ensures the rebuilt controls keep the very latest edits.
        /// </summary>
        private void SyncUIToData()
        {
            // Returns at once if the list is null.
            if (healthDataList == null) return;
            foreach (var data in healthDataList)
            {
                // Entries without controls are skipped, since there is nothing to read.
                if (data.Controls == null || data.Controls.Length == 0) continue;

                // Sync Textboxes
                var tb1 = data.Controls.Length > 1 ? data.Controls[1] as UC_MultipleTexbox : null;
                // Index 1 is a textbox in every built row, so Value1 gets the shown low value in
                // the shown unit.
                if (tb1 != null) data.Value1 = tb1.getValue();

                var tb2 = data.Controls.Length > 2 ? data.Controls[2] as UC_MultipleTexbox : null;
                if (tb2 != null) data.Value2 = tb2.getValue();

                // Sync Combobox/Unit
                foreach (var ctrl in data.Controls)
                {
                    var uc = ctrl as UC_Combobox2;
                    if (uc != null)
                    {
                        data.UnitValue = uc.UC_NowValue.sValue;
                        data.Unit = uc.UC_NowValue.sText;
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the ErrorProvider created by the designer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call disposes the child controls, p_TargetRange2 included, since it is in
            // Controls.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-generated initialization.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.p_TargetRange = new System.Windows.Forms.Panel();
            this.pb_previous = new System.Windows.Forms.PictureBox();
            this.pb_next = new System.Windows.Forms.PictureBox();
            this.l_Hb = new System.Windows.Forms.Label();
            this.l_dash_Hb = new System.Windows.Forms.Label();
            this.l_Lactate_unit = new System.Windows.Forms.Label();
            this.l_Ketone_unit = new System.Windows.Forms.Label();
            this.l_Bed = new System.Windows.Forms.Label();
            this.l_dash_Bed = new System.Windows.Forms.Label();
            this.l_dash_TG = new System.Windows.Forms.Label();
            this.l_TG = new System.Windows.Forms.Label();
            this.l_dash_Lactate = new System.Windows.Forms.Label();
            this.l_dash_UA = new System.Windows.Forms.Label();
            this.l_dash_Chole = new System.Windows.Forms.Label();
            this.l_dash_Ketone = new System.Windows.Forms.Label();
            this.l_dash_Fast = new System.Windows.Forms.Label();
            this.l_dash_Ex = new System.Windows.Forms.Label();
            this.l_dash_PC = new System.Windows.Forms.Label();
            this.l_dash_AC = new System.Windows.Forms.Label();
            this.l_dash_BG = new System.Windows.Forms.Label();
            this.l_Lactate = new System.Windows.Forms.Label();
            this.l_UA = new System.Windows.Forms.Label();
            this.l_Chole = new System.Windows.Forms.Label();
            this.l_Ketone = new System.Windows.Forms.Label();
            this.l_Fast = new System.Windows.Forms.Label();
            this.l_Ex = new System.Windows.Forms.Label();
            this.l_PC = new System.Windows.Forms.Label();
            this.l_AC = new System.Windows.Forms.Label();
            this.l_BG = new System.Windows.Forms.Label();
            this.pb_inter = new System.Windows.Forms.PictureBox();
            this.pb_out = new System.Windows.Forms.PictureBox();
            this.eP_ErrorValue = new System.Windows.Forms.ErrorProvider(this.components);
            this.pb_Ok = new System.Windows.Forms.PictureBox();
            this.uC_Hb = new NewPCLink.General.UC_Combobox2();
            this.utb_Hb_R = new NewPCLink.General.UC_MultipleTexbox();
            this.utb_Hb_L = new NewPCLink.General.UC_MultipleTexbox();
            this.uC_TG = new NewPCLink.General.UC_Combobox2();
            this.uC_UA = new NewPCLink.General.UC_Combobox2();
            this.uC_Chole = new NewPCLink.General.UC_Combobox2();
            this.uC_BG = new NewPCLink.General.UC_Combobox2();
            this.utb_Bed_R = new NewPCLink.General.UC_MultipleTexbox();
            this.utb_Bed_L = new NewPCLink.General.UC_MultipleTexbox();
            this.utb_TG_R = new NewPCLink.General.UC_MultipleTexbox();
            this.utb_TG_L = new NewPCLink.General.UC_MultipleTexbox();
            this.utb_Lactate_R = new NewPCLink.General.UC_MultipleTexbox();
            this.utb_Lactate_L = new NewPCLink.General.UC_MultipleTexbox();
            this.utb_UA_R = new NewPCLink.General.UC_MultipleTexbox();
            this.utb_UA_L = new NewPCLink.General.UC_MultipleTexbox();
            this.utb_Chole_R = new NewPCLink.General.UC_MultipleTexbox();
            this.utb_Chole_L = new NewPCLink.General.UC_MultipleTexbox();
            this.utb_Ketone_R = new NewPCLink.General.UC_MultipleTexbox();
            this.utb_Ketone_L = new NewPCLink.General.UC_MultipleTexbox();
            this.utb_Fast_R = new NewPCLink.General.UC_MultipleTexbox();
            this.utb_Fast_L = new NewPCLink.General.UC_MultipleTexbox();
            this.utb_Ex_R = new NewPCLink.General.UC_MultipleTexbox();
            this.utb_Ex_L = new NewPCLink.General.UC_MultipleTexbox();
            this.utb_PC_R = new NewPCLink.General.UC_MultipleTexbox();
            this.utb_PC_L = new NewPCLink.General.UC_MultipleTexbox();
            this.utb_AC_R = new NewPCLink.General.UC_MultipleTexbox();
            this.utb_AC_L = new NewPCLink.General.UC_MultipleTexbox();
            this.utb_BG_R = new NewPCLink.General.UC_MultipleTexbox();
            this.utb_BG_L = new NewPCLink.General.UC_MultipleTexbox();
            this.p_TargetRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_previous)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_next)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_inter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_out)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eP_ErrorValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Ok)).BeginInit();
            this.SuspendLayout();
            // 
            // p_TargetRange
            // 
            this.p_TargetRange.BackColor = System.Drawing.Color.White;
            this.p_TargetRange.BackgroundImage = global::NewPCLink.Properties.Resources.ST_TargetPanel;
            this.p_TargetRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.p_TargetRange.Controls.Add(this.pb_next);
            this.p_TargetRange.Controls.Add(this.l_Hb);
            this.p_TargetRange.Controls.Add(this.uC_Hb);
            this.p_TargetRange.Controls.Add(this.l_dash_Hb);
            this.p_TargetRange.Controls.Add(this.utb_Hb_R);
            this.p_TargetRange.Controls.Add(this.utb_Hb_L);
            this.p_TargetRange.Controls.Add(this.uC_TG);
            this.p_TargetRange.Controls.Add(this.uC_UA);
            this.p_TargetRange.Controls.Add(this.uC_Chole);
            this.p_TargetRange.Controls.Add(this.l_Lactate_unit);
            this.p_TargetRange.Controls.Add(this.l_Ketone_unit);
            this.p_TargetRange.Controls.Add(this.uC_BG);
            this.p_TargetRange.Controls.Add(this.l_Bed);
            this.p_TargetRange.Controls.Add(this.l_dash_Bed);
            this.p_TargetRange.Controls.Add(this.utb_Bed_R);
            this.p_TargetRange.Controls.Add(this.utb_Bed_L);
            this.p_TargetRange.Controls.Add(this.utb_TG_R);
            this.p_TargetRange.Controls.Add(this.utb_TG_L);
            this.p_TargetRange.Controls.Add(this.utb_Lactate_R);
            this.p_TargetRange.Controls.Add(this.utb_Lactate_L);
            this.p_TargetRange.Controls.Add(this.utb_UA_R);
            this.p_TargetRange.Controls.Add(this.utb_UA_L);
            this.p_TargetRange.Controls.Add(this.utb_Chole_R);
            this.p_TargetRange.Controls.Add(this.utb_Chole_L);
            this.p_TargetRange.Controls.Add(this.utb_Ketone_R);
            this.p_TargetRange.Controls.Add(this.utb_Ketone_L);
            this.p_TargetRange.Controls.Add(this.utb_Fast_R);
            this.p_TargetRange.Controls.Add(this.utb_Fast_L);
            this.p_TargetRange.Controls.Add(this.utb_Ex_R);
            this.p_TargetRange.Controls.Add(this.utb_Ex_L);
            this.p_TargetRange.Controls.Add(this.utb_PC_R);
            this.p_TargetRange.Controls.Add(this.utb_PC_L);
            this.p_TargetRange.Controls.Add(this.utb_AC_R);
            this.p_TargetRange.Controls.Add(this.utb_AC_L);
            this.p_TargetRange.Controls.Add(this.utb_BG_R);
            this.p_TargetRange.Controls.Add(this.utb_BG_L);
            this.p_TargetRange.Controls.Add(this.l_dash_TG);
            this.p_TargetRange.Controls.Add(this.l_TG);
            this.p_TargetRange.Controls.Add(this.l_dash_Lactate);
            this.p_TargetRange.Controls.Add(this.l_dash_UA);
            this.p_TargetRange.Controls.Add(this.l_dash_Chole);
            this.p_TargetRange.Controls.Add(this.l_dash_Ketone);
            this.p_TargetRange.Controls.Add(this.l_dash_Fast);
            this.p_TargetRange.Controls.Add(this.l_dash_Ex);
            this.p_TargetRange.Controls.Add(this.l_dash_PC);
            this.p_TargetRange.Controls.Add(this.l_dash_AC);
            this.p_TargetRange.Controls.Add(this.l_dash_BG);
            this.p_TargetRange.Controls.Add(this.l_Lactate);
            this.p_TargetRange.Controls.Add(this.l_UA);
            this.p_TargetRange.Controls.Add(this.l_Chole);
            this.p_TargetRange.Controls.Add(this.l_Ketone);
            this.p_TargetRange.Controls.Add(this.l_Fast);
            this.p_TargetRange.Controls.Add(this.l_Ex);
            this.p_TargetRange.Controls.Add(this.l_PC);
            this.p_TargetRange.Controls.Add(this.l_AC);
            this.p_TargetRange.Controls.Add(this.l_BG);
            this.p_TargetRange.Controls.Add(this.pb_inter);
            this.p_TargetRange.Controls.Add(this.pb_out);
            this.p_TargetRange.Location = new System.Drawing.Point(184, 69);
            this.p_TargetRange.Margin = new System.Windows.Forms.Padding(2);
            this.p_TargetRange.Name = "p_TatgetRange";
            this.p_TargetRange.Size = new System.Drawing.Size(1599, 472);
            this.p_TargetRange.TabIndex = 0;
            // 
            // pb_previous
            // 
            this.pb_previous.Location = new System.Drawing.Point(67, 210);
            this.pb_previous.Name = "pb_previous";
            this.pb_previous.Size = new System.Drawing.Size(34, 63);
            this.pb_previous.TabIndex = 138;
            this.pb_previous.TabStop = false;
            this.pb_previous.Click += new System.EventHandler(this.pb_previous_Click);
            // 
            // pb_next
            // 
            this.pb_next.Location = new System.Drawing.Point(1746, 293);
            this.pb_next.Name = "pb_next";
            this.pb_next.Size = new System.Drawing.Size(34, 63);
            this.pb_next.TabIndex = 137;
            this.pb_next.TabStop = false;
            this.pb_next.Click += new System.EventHandler(this.pb_next_Click);
            // 
            // l_Hb
            // 
            this.l_Hb.AutoSize = true;
            this.l_Hb.Location = new System.Drawing.Point(490, 425);
            this.l_Hb.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Hb.MinimumSize = new System.Drawing.Size(170, 0);
            this.l_Hb.Name = "l_Hb";
            this.l_Hb.Size = new System.Drawing.Size(170, 12);
            this.l_Hb.TabIndex = 136;
            this.l_Hb.Text = "label8";
            this.l_Hb.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // l_dash_Hb
            // 
            this.l_dash_Hb.AutoSize = true;
            this.l_dash_Hb.BackColor = System.Drawing.Color.White;
            this.l_dash_Hb.Location = new System.Drawing.Point(783, 230);
            this.l_dash_Hb.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_dash_Hb.Name = "l_dash_Hb";
            this.l_dash_Hb.Size = new System.Drawing.Size(33, 12);
            this.l_dash_Hb.TabIndex = 134;
            this.l_dash_Hb.Text = "label9";
            // 
            // l_Lactate_unit
            // 
            this.l_Lactate_unit.AutoSize = true;
            this.l_Lactate_unit.Location = new System.Drawing.Point(971, 343);
            this.l_Lactate_unit.Name = "l_Lactate_unit";
            this.l_Lactate_unit.Size = new System.Drawing.Size(33, 12);
            this.l_Lactate_unit.TabIndex = 127;
            this.l_Lactate_unit.Text = "l_Lactate_unit";
            // 
            // l_Ketone_unit
            // 
            this.l_Ketone_unit.AutoSize = true;
            this.l_Ketone_unit.Location = new System.Drawing.Point(971, 321);
            this.l_Ketone_unit.Name = "l_Ketone_unit";
            this.l_Ketone_unit.Size = new System.Drawing.Size(33, 12);
            this.l_Ketone_unit.TabIndex = 126;
            this.l_Ketone_unit.Text = "l_Ketone_unit";
            // 
            // l_Bed
            // 
            this.l_Bed.AutoSize = true;
            this.l_Bed.Location = new System.Drawing.Point(139, 513);
            this.l_Bed.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Bed.MinimumSize = new System.Drawing.Size(170, 0);
            this.l_Bed.Name = "l_Bed";
            this.l_Bed.Size = new System.Drawing.Size(170, 12);
            this.l_Bed.TabIndex = 124;
            this.l_Bed.Text = "label9";
            this.l_Bed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // l_dash_Bed
            // 
            this.l_dash_Bed.AutoSize = true;
            this.l_dash_Bed.BackColor = System.Drawing.Color.White;
            this.l_dash_Bed.Location = new System.Drawing.Point(260, 462);
            this.l_dash_Bed.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_dash_Bed.Name = "l_dash_Bed";
            this.l_dash_Bed.Size = new System.Drawing.Size(33, 12);
            this.l_dash_Bed.TabIndex = 123;
            this.l_dash_Bed.Text = "label9";
            // 
            // l_dash_TG
            // 
            this.l_dash_TG.AutoSize = true;
            this.l_dash_TG.BackColor = System.Drawing.Color.White;
            this.l_dash_TG.Location = new System.Drawing.Point(75, 461);
            this.l_dash_TG.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_dash_TG.Name = "l_dash_TG";
            this.l_dash_TG.Size = new System.Drawing.Size(33, 12);
            this.l_dash_TG.TabIndex = 97;
            this.l_dash_TG.Text = "label9";
            // 
            // l_TG
            // 
            this.l_TG.AutoSize = true;
            this.l_TG.Location = new System.Drawing.Point(-62, 481);
            this.l_TG.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_TG.MinimumSize = new System.Drawing.Size(170, 0);
            this.l_TG.Name = "l_TG";
            this.l_TG.Size = new System.Drawing.Size(170, 12);
            this.l_TG.TabIndex = 96;
            this.l_TG.Text = "label9";
            this.l_TG.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // l_dash_Lactate
            // 
            this.l_dash_Lactate.AutoSize = true;
            this.l_dash_Lactate.BackColor = System.Drawing.Color.White;
            this.l_dash_Lactate.Location = new System.Drawing.Point(139, 462);
            this.l_dash_Lactate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_dash_Lactate.Name = "l_dash_Lactate";
            this.l_dash_Lactate.Size = new System.Drawing.Size(33, 12);
            this.l_dash_Lactate.TabIndex = 85;
            this.l_dash_Lactate.Text = "label9";
            // 
            // l_dash_UA
            // 
            this.l_dash_UA.AutoSize = true;
            this.l_dash_UA.BackColor = System.Drawing.Color.White;
            this.l_dash_UA.Location = new System.Drawing.Point(139, 406);
            this.l_dash_UA.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_dash_UA.Name = "l_dash_UA";
            this.l_dash_UA.Size = new System.Drawing.Size(33, 12);
            this.l_dash_UA.TabIndex = 84;
            this.l_dash_UA.Text = "label8";
            // 
            // l_dash_Chole
            // 
            this.l_dash_Chole.AutoSize = true;
            this.l_dash_Chole.BackColor = System.Drawing.Color.White;
            this.l_dash_Chole.Location = new System.Drawing.Point(139, 366);
            this.l_dash_Chole.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_dash_Chole.Name = "l_dash_Chole";
            this.l_dash_Chole.Size = new System.Drawing.Size(33, 12);
            this.l_dash_Chole.TabIndex = 83;
            this.l_dash_Chole.Text = "label7";
            // 
            // l_dash_Ketone
            // 
            this.l_dash_Ketone.AutoSize = true;
            this.l_dash_Ketone.BackColor = System.Drawing.Color.White;
            this.l_dash_Ketone.Location = new System.Drawing.Point(139, 332);
            this.l_dash_Ketone.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_dash_Ketone.Name = "l_dash_Ketone";
            this.l_dash_Ketone.Size = new System.Drawing.Size(33, 12);
            this.l_dash_Ketone.TabIndex = 82;
            this.l_dash_Ketone.Text = "label6";
            // 
            // l_dash_Fast
            // 
            this.l_dash_Fast.AutoSize = true;
            this.l_dash_Fast.BackColor = System.Drawing.Color.White;
            this.l_dash_Fast.Location = new System.Drawing.Point(139, 280);
            this.l_dash_Fast.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_dash_Fast.Name = "l_dash_Fast";
            this.l_dash_Fast.Size = new System.Drawing.Size(33, 12);
            this.l_dash_Fast.TabIndex = 81;
            this.l_dash_Fast.Text = "label5";
            // 
            // l_dash_Ex
            // 
            this.l_dash_Ex.AutoSize = true;
            this.l_dash_Ex.BackColor = System.Drawing.Color.White;
            this.l_dash_Ex.Location = new System.Drawing.Point(139, 254);
            this.l_dash_Ex.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_dash_Ex.Name = "l_dash_Ex";
            this.l_dash_Ex.Size = new System.Drawing.Size(33, 12);
            this.l_dash_Ex.TabIndex = 80;
            this.l_dash_Ex.Text = "label4";
            // 
            // l_dash_PC
            // 
            this.l_dash_PC.AutoSize = true;
            this.l_dash_PC.BackColor = System.Drawing.Color.White;
            this.l_dash_PC.Location = new System.Drawing.Point(139, 224);
            this.l_dash_PC.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_dash_PC.Name = "l_dash_PC";
            this.l_dash_PC.Size = new System.Drawing.Size(33, 12);
            this.l_dash_PC.TabIndex = 79;
            this.l_dash_PC.Text = "label3";
            // 
            // l_dash_AC
            // 
            this.l_dash_AC.AutoSize = true;
            this.l_dash_AC.BackColor = System.Drawing.Color.White;
            this.l_dash_AC.Location = new System.Drawing.Point(139, 185);
            this.l_dash_AC.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_dash_AC.Name = "l_dash_AC";
            this.l_dash_AC.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.l_dash_AC.Size = new System.Drawing.Size(33, 12);
            this.l_dash_AC.TabIndex = 78;
            this.l_dash_AC.Text = "l_Lactate_unit";
            // 
            // l_dash_BG
            // 
            this.l_dash_BG.AutoSize = true;
            this.l_dash_BG.BackColor = System.Drawing.Color.White;
            this.l_dash_BG.Location = new System.Drawing.Point(139, 144);
            this.l_dash_BG.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_dash_BG.MaximumSize = new System.Drawing.Size(100, 0);
            this.l_dash_BG.Name = "l_dash_BG";
            this.l_dash_BG.Size = new System.Drawing.Size(33, 12);
            this.l_dash_BG.TabIndex = 77;
            this.l_dash_BG.Text = "l_Ketone_unit";
            // 
            // l_Lactate
            // 
            this.l_Lactate.AutoSize = true;
            this.l_Lactate.Location = new System.Drawing.Point(2, 482);
            this.l_Lactate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Lactate.MinimumSize = new System.Drawing.Size(170, 0);
            this.l_Lactate.Name = "l_Lactate";
            this.l_Lactate.Size = new System.Drawing.Size(170, 12);
            this.l_Lactate.TabIndex = 8;
            this.l_Lactate.Text = "label9";
            this.l_Lactate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // l_UA
            // 
            this.l_UA.AutoSize = true;
            this.l_UA.Location = new System.Drawing.Point(220, 425);
            this.l_UA.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_UA.MinimumSize = new System.Drawing.Size(170, 0);
            this.l_UA.Name = "l_UA";
            this.l_UA.Size = new System.Drawing.Size(170, 12);
            this.l_UA.TabIndex = 7;
            this.l_UA.Text = "label8";
            this.l_UA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // l_Chole
            // 
            this.l_Chole.AutoSize = true;
            this.l_Chole.Location = new System.Drawing.Point(2, 370);
            this.l_Chole.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Chole.MinimumSize = new System.Drawing.Size(170, 0);
            this.l_Chole.Name = "l_Chole";
            this.l_Chole.Size = new System.Drawing.Size(170, 12);
            this.l_Chole.TabIndex = 6;
            this.l_Chole.Text = "label7";
            this.l_Chole.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // l_Ketone
            // 
            this.l_Ketone.AutoSize = true;
            this.l_Ketone.Location = new System.Drawing.Point(2, 314);
            this.l_Ketone.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Ketone.MinimumSize = new System.Drawing.Size(170, 0);
            this.l_Ketone.Name = "l_Ketone";
            this.l_Ketone.Size = new System.Drawing.Size(170, 12);
            this.l_Ketone.TabIndex = 5;
            this.l_Ketone.Text = "label6";
            this.l_Ketone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // l_Fast
            // 
            this.l_Fast.AutoSize = true;
            this.l_Fast.Location = new System.Drawing.Point(2, 241);
            this.l_Fast.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Fast.MinimumSize = new System.Drawing.Size(170, 0);
            this.l_Fast.Name = "l_Fast";
            this.l_Fast.Size = new System.Drawing.Size(170, 12);
            this.l_Fast.TabIndex = 4;
            this.l_Fast.Text = "label5";
            this.l_Fast.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // l_Ex
            // 
            this.l_Ex.AutoSize = true;
            this.l_Ex.Location = new System.Drawing.Point(2, 185);
            this.l_Ex.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Ex.MinimumSize = new System.Drawing.Size(170, 0);
            this.l_Ex.Name = "l_Ex";
            this.l_Ex.Size = new System.Drawing.Size(170, 12);
            this.l_Ex.TabIndex = 3;
            this.l_Ex.Text = "label4";
            this.l_Ex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // l_PC
            // 
            this.l_PC.AutoSize = true;
            this.l_PC.Location = new System.Drawing.Point(2, 129);
            this.l_PC.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_PC.MinimumSize = new System.Drawing.Size(170, 0);
            this.l_PC.Name = "l_PC";
            this.l_PC.Size = new System.Drawing.Size(170, 12);
            this.l_PC.TabIndex = 2;
            this.l_PC.Text = "label3";
            this.l_PC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // l_AC
            // 
            this.l_AC.AutoSize = true;
            this.l_AC.Location = new System.Drawing.Point(2, 70);
            this.l_AC.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_AC.MinimumSize = new System.Drawing.Size(200, 0);
            this.l_AC.Name = "l_AC";
            this.l_AC.Size = new System.Drawing.Size(200, 12);
            this.l_AC.TabIndex = 1;
            this.l_AC.Text = "l_Lactate_unit";
            this.l_AC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // l_BG
            // 
            this.l_BG.AutoSize = true;
            this.l_BG.Location = new System.Drawing.Point(2, 14);
            this.l_BG.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_BG.MinimumSize = new System.Drawing.Size(200, 0);
            this.l_BG.Name = "l_BG";
            this.l_BG.Size = new System.Drawing.Size(200, 12);
            this.l_BG.TabIndex = 77;
            this.l_BG.Text = "l_Ketone_unit";
            this.l_BG.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pb_inter
            // 
            this.pb_inter.BackColor = System.Drawing.Color.Transparent;
            this.pb_inter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_inter.Location = new System.Drawing.Point(222, 24);
            this.pb_inter.Name = "pb_inter";
            this.pb_inter.Size = new System.Drawing.Size(707, 381);
            this.pb_inter.TabIndex = 86;
            this.pb_inter.TabStop = false;
            // 
            // pb_out
            // 
            this.pb_out.Location = new System.Drawing.Point(935, 387);
            this.pb_out.Name = "pb_out";
            this.pb_out.Size = new System.Drawing.Size(100, 50);
            this.pb_out.TabIndex = 131;
            this.pb_out.TabStop = false;
            // 
            // eP_ErrorValue
            // 
            this.eP_ErrorValue.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.eP_ErrorValue.ContainerControl = this;
            // 
            // pb_Ok
            // 
            this.pb_Ok.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_Ok.Location = new System.Drawing.Point(551, 668);
            this.pb_Ok.Margin = new System.Windows.Forms.Padding(2);
            this.pb_Ok.Name = "pb_Ok";
            this.pb_Ok.Size = new System.Drawing.Size(142, 49);
            this.pb_Ok.TabIndex = 1;
            this.pb_Ok.TabStop = false;
            this.pb_Ok.Click += new System.EventHandler(this.pb_Ok_Click);
            // 
            // uC_Hb
            // 
            this.uC_Hb.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.uC_Hb.Location = new System.Drawing.Point(699, 212);
            this.uC_Hb.Name = "uC_Hb";
            this.uC_Hb.Size = new System.Drawing.Size(200, 48);
            this.uC_Hb.TabIndex = 135;
            // 
            // utb_Hb_R
            // 
            this.utb_Hb_R.Location = new System.Drawing.Point(802, 221);
            this.utb_Hb_R.Margin = new System.Windows.Forms.Padding(0);
            this.utb_Hb_R.Name = "utb_Hb_R";
            this.utb_Hb_R.Size = new System.Drawing.Size(91, 31);
            this.utb_Hb_R.TabIndex = 133;
            // 
            // utb_Hb_L
            // 
            this.utb_Hb_L.Location = new System.Drawing.Point(705, 221);
            this.utb_Hb_L.Margin = new System.Windows.Forms.Padding(0);
            this.utb_Hb_L.Name = "utb_Hb_L";
            this.utb_Hb_L.Size = new System.Drawing.Size(91, 31);
            this.utb_Hb_L.TabIndex = 132;
            // 
            // uC_TG
            // 
            this.uC_TG.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.uC_TG.Location = new System.Drawing.Point(884, 218);
            this.uC_TG.Name = "uC_TG";
            this.uC_TG.Size = new System.Drawing.Size(200, 48);
            this.uC_TG.TabIndex = 130;
            // 
            // uC_UA
            // 
            this.uC_UA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.uC_UA.Location = new System.Drawing.Point(894, 154);
            this.uC_UA.Name = "uC_UA";
            this.uC_UA.Size = new System.Drawing.Size(200, 48);
            this.uC_UA.TabIndex = 129;
            // 
            // uC_Chole
            // 
            this.uC_Chole.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.uC_Chole.Location = new System.Drawing.Point(874, 70);
            this.uC_Chole.Name = "uC_Chole";
            this.uC_Chole.Size = new System.Drawing.Size(200, 48);
            this.uC_Chole.TabIndex = 128;
            // 
            // uC_BG
            // 
            this.uC_BG.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.uC_BG.Location = new System.Drawing.Point(625, 274);
            this.uC_BG.Name = "uC_BG";
            this.uC_BG.Size = new System.Drawing.Size(200, 48);
            this.uC_BG.TabIndex = 125;
            // 
            // utb_Bed_R
            // 
            this.utb_Bed_R.Location = new System.Drawing.Point(357, 205);
            this.utb_Bed_R.Margin = new System.Windows.Forms.Padding(0);
            this.utb_Bed_R.Name = "utb_Bed_R";
            this.utb_Bed_R.Size = new System.Drawing.Size(91, 31);
            this.utb_Bed_R.TabIndex = 122;
            // 
            // utb_Bed_L
            // 
            this.utb_Bed_L.Location = new System.Drawing.Point(245, 205);
            this.utb_Bed_L.Margin = new System.Windows.Forms.Padding(0);
            this.utb_Bed_L.Name = "utb_Bed_L";
            this.utb_Bed_L.Size = new System.Drawing.Size(91, 31);
            this.utb_Bed_L.TabIndex = 121;
            // 
            // utb_TG_R
            // 
            this.utb_TG_R.Location = new System.Drawing.Point(114, 406);
            this.utb_TG_R.Margin = new System.Windows.Forms.Padding(0);
            this.utb_TG_R.Name = "utb_TG_R";
            this.utb_TG_R.Size = new System.Drawing.Size(91, 31);
            this.utb_TG_R.TabIndex = 118;
            // 
            // utb_TG_L
            // 
            this.utb_TG_L.Location = new System.Drawing.Point(17, 406);
            this.utb_TG_L.Margin = new System.Windows.Forms.Padding(0);
            this.utb_TG_L.Name = "utb_TG_L";
            this.utb_TG_L.Size = new System.Drawing.Size(91, 31);
            this.utb_TG_L.TabIndex = 117;
            // 
            // utb_Lactate_R
            // 
            this.utb_Lactate_R.Location = new System.Drawing.Point(114, 366);
            this.utb_Lactate_R.Margin = new System.Windows.Forms.Padding(0);
            this.utb_Lactate_R.Name = "utb_Lactate_R";
            this.utb_Lactate_R.Size = new System.Drawing.Size(91, 31);
            this.utb_Lactate_R.TabIndex = 116;
            // 
            // utb_Lactate_L
            // 
            this.utb_Lactate_L.Location = new System.Drawing.Point(17, 366);
            this.utb_Lactate_L.Margin = new System.Windows.Forms.Padding(0);
            this.utb_Lactate_L.Name = "utb_Lactate_L";
            this.utb_Lactate_L.Size = new System.Drawing.Size(91, 31);
            this.utb_Lactate_L.TabIndex = 115;
            // 
            // utb_UA_R
            // 
            this.utb_UA_R.Location = new System.Drawing.Point(114, 324);
            this.utb_UA_R.Margin = new System.Windows.Forms.Padding(0);
            this.utb_UA_R.Name = "utb_UA_R";
            this.utb_UA_R.Size = new System.Drawing.Size(91, 31);
            this.utb_UA_R.TabIndex = 114;
            // 
            // utb_UA_L
            // 
            this.utb_UA_L.Location = new System.Drawing.Point(17, 324);
            this.utb_UA_L.Margin = new System.Windows.Forms.Padding(0);
            this.utb_UA_L.Name = "utb_UA_L";
            this.utb_UA_L.Size = new System.Drawing.Size(91, 31);
            this.utb_UA_L.TabIndex = 113;
            // 
            // utb_Chole_R
            // 
            this.utb_Chole_R.Location = new System.Drawing.Point(114, 280);
            this.utb_Chole_R.Margin = new System.Windows.Forms.Padding(0);
            this.utb_Chole_R.Name = "utb_Chole_R";
            this.utb_Chole_R.Size = new System.Drawing.Size(91, 31);
            this.utb_Chole_R.TabIndex = 112;
            // 
            // utb_Chole_L
            // 
            this.utb_Chole_L.Location = new System.Drawing.Point(17, 280);
            this.utb_Chole_L.Margin = new System.Windows.Forms.Padding(0);
            this.utb_Chole_L.Name = "utb_Chole_L";
            this.utb_Chole_L.Size = new System.Drawing.Size(91, 31);
            this.utb_Chole_L.TabIndex = 111;
            // 
            // utb_Ketone_R
            // 
            this.utb_Ketone_R.Location = new System.Drawing.Point(114, 235);
            this.utb_Ketone_R.Margin = new System.Windows.Forms.Padding(0);
            this.utb_Ketone_R.Name = "utb_Ketone_R";
            this.utb_Ketone_R.Size = new System.Drawing.Size(91, 31);
            this.utb_Ketone_R.TabIndex = 110;
            // 
            // utb_Ketone_L
            // 
            this.utb_Ketone_L.Location = new System.Drawing.Point(17, 235);
            this.utb_Ketone_L.Margin = new System.Windows.Forms.Padding(0);
            this.utb_Ketone_L.Name = "utb_Ketone_L";
            this.utb_Ketone_L.Size = new System.Drawing.Size(91, 31);
            this.utb_Ketone_L.TabIndex = 109;
            // 
            // utb_Fast_R
            // 
            this.utb_Fast_R.Location = new System.Drawing.Point(114, 171);
            this.utb_Fast_R.Margin = new System.Windows.Forms.Padding(0);
            this.utb_Fast_R.Name = "utb_Fast_R";
            this.utb_Fast_R.Size = new System.Drawing.Size(91, 31);
            this.utb_Fast_R.TabIndex = 108;
            // 
            // utb_Fast_L
            // 
            this.utb_Fast_L.Location = new System.Drawing.Point(17, 171);
            this.utb_Fast_L.Margin = new System.Windows.Forms.Padding(0);
            this.utb_Fast_L.Name = "utb_Fast_L";
            this.utb_Fast_L.Size = new System.Drawing.Size(91, 31);
            this.utb_Fast_L.TabIndex = 107;
            // 
            // utb_Ex_R
            // 
            this.utb_Ex_R.Location = new System.Drawing.Point(114, 130);
            this.utb_Ex_R.Margin = new System.Windows.Forms.Padding(0);
            this.utb_Ex_R.Name = "utb_Ex_R";
            this.utb_Ex_R.Size = new System.Drawing.Size(91, 31);
            this.utb_Ex_R.TabIndex = 106;
            // 
            // utb_Ex_L
            // 
            this.utb_Ex_L.Location = new System.Drawing.Point(17, 130);
            this.utb_Ex_L.Margin = new System.Windows.Forms.Padding(0);
            this.utb_Ex_L.Name = "utb_Ex_L";
            this.utb_Ex_L.Size = new System.Drawing.Size(91, 31);
            this.utb_Ex_L.TabIndex = 105;
            // 
            // utb_PC_R
            // 
            this.utb_PC_R.Location = new System.Drawing.Point(114, 93);
            this.utb_PC_R.Margin = new System.Windows.Forms.Padding(0);
            this.utb_PC_R.Name = "utb_PC_R";
            this.utb_PC_R.Size = new System.Drawing.Size(91, 31);
            this.utb_PC_R.TabIndex = 104;
            // 
            // utb_PC_L
            // 
            this.utb_PC_L.Location = new System.Drawing.Point(17, 93);
            this.utb_PC_L.Margin = new System.Windows.Forms.Padding(0);
            this.utb_PC_L.Name = "utb_PC_L";
            this.utb_PC_L.Size = new System.Drawing.Size(91, 31);
            this.utb_PC_L.TabIndex = 103;
            // 
            // utb_AC_R
            // 
            this.utb_AC_R.Location = new System.Drawing.Point(114, 52);
            this.utb_AC_R.Margin = new System.Windows.Forms.Padding(0);
            this.utb_AC_R.Name = "utb_AC_R";
            this.utb_AC_R.Size = new System.Drawing.Size(91, 31);
            this.utb_AC_R.TabIndex = 102;
            // 
            // utb_AC_L
            // 
            this.utb_AC_L.Location = new System.Drawing.Point(17, 52);
            this.utb_AC_L.Margin = new System.Windows.Forms.Padding(0);
            this.utb_AC_L.Name = "utb_AC_L";
            this.utb_AC_L.Size = new System.Drawing.Size(91, 31);
            this.utb_AC_L.TabIndex = 101;
            // 
            // utb_BG_R
            // 
            this.utb_BG_R.Location = new System.Drawing.Point(114, 14);
            this.utb_BG_R.Margin = new System.Windows.Forms.Padding(0);
            this.utb_BG_R.Name = "utb_BG_R";
            this.utb_BG_R.Size = new System.Drawing.Size(91, 31);
            this.utb_BG_R.TabIndex = 100;
            // 
            // utb_BG_L
            // 
            this.utb_BG_L.Location = new System.Drawing.Point(17, 15);
            this.utb_BG_L.Margin = new System.Windows.Forms.Padding(0);
            this.utb_BG_L.Name = "utb_BG_L";
            this.utb_BG_L.Size = new System.Drawing.Size(91, 31);
            this.utb_BG_L.TabIndex = 99;
            // 
            // ST_TargetRange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pb_Ok);
            this.Controls.Add(this.pb_next);
            this.Controls.Add(this.p_TargetRange);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ST_TargetRange";
            this.Size = new System.Drawing.Size(1890, 729);
            this.Load += new System.EventHandler(this.ST_TargetRange_Load);
            this.p_TargetRange.ResumeLayout(false);
            this.p_TargetRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_previous)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_next)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_inter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_out)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eP_ErrorValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Ok)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Container created by the designer for components such as the ErrorProvider, disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The first page. Its textboxes are the ones validated by checkValue, FinalCheck and
        /// checkBlank and cleared by setDispose.
        /// </summary>
        private System.Windows.Forms.Panel p_TargetRange;
        private System.Windows.Forms.Label l_Lactate;
        private System.Windows.Forms.Label l_UA;
        private System.Windows.Forms.Label l_Chole;
        private System.Windows.Forms.Label l_Ketone;
        private System.Windows.Forms.Label l_Fast;
        private System.Windows.Forms.Label l_Ex;
        private System.Windows.Forms.Label l_PC;
        private System.Windows.Forms.Label l_AC;
        private System.Windows.Forms.Label l_BG;
        /// <summary>
        /// Its Click is the handler that validates and saves.
        /// </summary>
        private System.Windows.Forms.PictureBox pb_Ok;
        private System.Windows.Forms.Label l_dash_Lactate;
        private System.Windows.Forms.Label l_dash_UA;
        private System.Windows.Forms.Label l_dash_Chole;
        private System.Windows.Forms.Label l_dash_Ketone;
        private System.Windows.Forms.Label l_dash_Fast;
        private System.Windows.Forms.Label l_dash_Ex;
        private System.Windows.Forms.Label l_dash_PC;
        private System.Windows.Forms.Label l_dash_AC;
        private System.Windows.Forms.Label l_dash_BG;
        private System.Windows.Forms.PictureBox pb_inter;
        private System.Windows.Forms.ErrorProvider eP_ErrorValue;
        private System.Windows.Forms.Label l_dash_TG;
        private System.Windows.Forms.Label l_TG;
        private NewPCLink.General.UC_MultipleTexbox utb_TG_R;
        private NewPCLink.General.UC_MultipleTexbox utb_TG_L;
        private NewPCLink.General.UC_MultipleTexbox utb_Lactate_R;
        private NewPCLink.General.UC_MultipleTexbox utb_Lactate_L;
        private NewPCLink.General.UC_MultipleTexbox utb_UA_R;
        private NewPCLink.General.UC_MultipleTexbox utb_UA_L;
        private NewPCLink.General.UC_MultipleTexbox utb_Chole_R;
        private NewPCLink.General.UC_MultipleTexbox utb_Chole_L;
        private NewPCLink.General.UC_MultipleTexbox utb_Ketone_R;
        private NewPCLink.General.UC_MultipleTexbox utb_Ketone_L;
        private NewPCLink.General.UC_MultipleTexbox utb_Fast_R;
        private NewPCLink.General.UC_MultipleTexbox utb_Fast_L;
        private NewPCLink.General.UC_MultipleTexbox utb_Ex_R;
        private NewPCLink.General.UC_MultipleTexbox utb_Ex_L;
        private NewPCLink.General.UC_MultipleTexbox utb_PC_R;
        private NewPCLink.General.UC_MultipleTexbox utb_PC_L;
        private NewPCLink.General.UC_MultipleTexbox utb_AC_R;
        private NewPCLink.General.UC_MultipleTexbox utb_AC_L;
        private NewPCLink.General.UC_MultipleTexbox utb_BG_R;
        private NewPCLink.General.UC_MultipleTexbox utb_BG_L;
        private NewPCLink.General.UC_MultipleTexbox utb_Bed_R;
        private NewPCLink.General.UC_MultipleTexbox utb_Bed_L;
        private System.Windows.Forms.Label l_Bed;
        private System.Windows.Forms.Label l_dash_Bed;
        /// <summary>
        /// Its right edge sets the x of every second-column label in setPanelControlLocation.
        /// </summary>
        private NewPCLink.General.UC_Combobox2 uC_BG;
        private System.Windows.Forms.Label l_Lactate_unit;
        private System.Windows.Forms.Label l_Ketone_unit;
        private NewPCLink.General.UC_Combobox2 uC_TG;
        private NewPCLink.General.UC_Combobox2 uC_UA;
        private NewPCLink.General.UC_Combobox2 uC_Chole;
        private System.Windows.Forms.PictureBox pb_out;
        private NewPCLink.General.UC_Combobox2 uC_Hb;
        private System.Windows.Forms.Label l_dash_Hb;
        private NewPCLink.General.UC_MultipleTexbox utb_Hb_R;
        private NewPCLink.General.UC_MultipleTexbox utb_Hb_L;
        private System.Windows.Forms.Label l_Hb;
        /// <summary>
        /// Sits directly on this control and is raised in front of the first panel when returning
        /// to it.
        /// </summary>
        private System.Windows.Forms.PictureBox pb_next;
        /// <summary>
        /// Moved into p_TargetRange2 by the constructor and kept there across rebuilds.
        /// </summary>
        private System.Windows.Forms.PictureBox pb_previous;

    }
}
