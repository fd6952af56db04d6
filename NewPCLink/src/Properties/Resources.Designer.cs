namespace NewPCLink.Properties {
    /// <summary>
    ///   一個強類型的資源類別，用以尋找當地語系化的字串等等。
    /// </summary>
    // 這個類別是自動產生的，只要您在 VS.NET 中加入或移除成員，
    // 您就必須修改這個檔案。
    // 若要加入或移除成員，請編輯 .ResX 檔，
    // 然後重新執行 [Tools]-[Run Custom Tool] 來重新產生此類別
    // (在 Solution Explorer 中以滑鼠右鍵按一下 .ResX 檔，
    // 然後按一下 [Run Custom Tool])。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   傳回此類別使用的快取的 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NewPCLink.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   覆寫目前執行緒的 CurrentUICulture 屬性，對象是使用此強類型
        ///   資源類別的所有資源尋找。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static global::System.Drawing.Bitmap F_LOGO {
            get {
                object obj = ResourceManager.GetObject("F_LOGO", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap F_Minimal {
            get {
                object obj = ResourceManager.GetObject("F_Minimal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap F_Minimal_b {
            get {
                object obj = ResourceManager.GetObject("F_Minimal_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap F_background {
            get {
                object obj = ResourceManager.GetObject("F_background", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap F_close {
            get {
                object obj = ResourceManager.GetObject("F_close", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap F_close_b {
            get {
                object obj = ResourceManager.GetObject("F_close_b", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap F_home {
            get {
                object obj = ResourceManager.GetObject("F_home", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap F_home_click {
            get {
                object obj = ResourceManager.GetObject("F_home_click", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap F_logbook {
            get {
                object obj = ResourceManager.GetObject("F_logbook", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap F_logbook_click {
            get {
                object obj = ResourceManager.GetObject("F_logbook_click", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap F_maximum {
            get {
                object obj = ResourceManager.GetObject("F_maximum", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap F_setting {
            get {
                object obj = ResourceManager.GetObject("F_setting", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap F_setting_click {
            get {
                object obj = ResourceManager.GetObject("F_setting_click", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap F_statistics {
            get {
                object obj = ResourceManager.GetObject("F_statistics", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap F_statistics_click {
            get {
                object obj = ResourceManager.GetObject("F_statistics_click", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap F_userProfile {
            get {
                object obj = ResourceManager.GetObject("F_userProfile", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap F_zoom {
            get {
                object obj = ResourceManager.GetObject("F_zoom", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap H_QC {
            get {
                object obj = ResourceManager.GetObject("H_QC", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap H_Sync_1 {
            get {
                object obj = ResourceManager.GetObject("H_Sync_1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap H_Sync_2 {
            get {
                object obj = ResourceManager.GetObject("H_Sync_2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap H_Sync_3 {
            get {
                object obj = ResourceManager.GetObject("H_Sync_3", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap H_Sync_meter {
            get {
                object obj = ResourceManager.GetObject("H_Sync_meter", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap H_Sync_meter_click {
            get {
                object obj = ResourceManager.GetObject("H_Sync_meter_click", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap H_User1 {
            get {
                object obj = ResourceManager.GetObject("H_User1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap H_User2 {
            get {
                object obj = ResourceManager.GetObject("H_User2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap H_User3 {
            get {
                object obj = ResourceManager.GetObject("H_User3", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap H_User4 {
            get {
                object obj = ResourceManager.GetObject("H_User4", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap H_User5 {
            get {
                object obj = ResourceManager.GetObject("H_User5", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap H_cancel {
            get {
                object obj = ResourceManager.GetObject("H_cancel", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap H_ketone_warning {
            get {
                object obj = ResourceManager.GetObject("H_ketone_warning", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap H_ok {
            get {
                object obj = ResourceManager.GetObject("H_ok", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap H_ok_click {
            get {
                object obj = ResourceManager.GetObject("H_ok_click", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap H_schedule_Success {
            get {
                object obj = ResourceManager.GetObject("H_schedule_Success", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap H_sync_PC {
            get {
                object obj = ResourceManager.GetObject("H_sync_PC", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap H_sync_PC_click {
            get {
                object obj = ResourceManager.GetObject("H_sync_PC_click", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap H_warning {
            get {
                object obj = ResourceManager.GetObject("H_warning", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_A1C_D {
            get {
                object obj = ResourceManager.GetObject("L_A1C_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_A1C_E {
            get {
                object obj = ResourceManager.GetObject("L_A1C_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_AddLog {
            get {
                object obj = ResourceManager.GetObject("L_AddLog", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_BG_D {
            get {
                object obj = ResourceManager.GetObject("L_BG_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_BG_E {
            get {
                object obj = ResourceManager.GetObject("L_BG_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_BP_D {
            get {
                object obj = ResourceManager.GetObject("L_BP_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_BP_E {
            get {
                object obj = ResourceManager.GetObject("L_BP_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_BW_D {
            get {
                object obj = ResourceManager.GetObject("L_BW_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_BW_E {
            get {
                object obj = ResourceManager.GetObject("L_BW_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Bolus {
            get {
                object obj = ResourceManager.GetObject("L_Bolus", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_CHOL_D {
            get {
                object obj = ResourceManager.GetObject("L_CHOL_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_CHOL_E {
            get {
                object obj = ResourceManager.GetObject("L_CHOL_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Calendar {
            get {
                object obj = ResourceManager.GetObject("L_Calendar", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Carbs_D {
            get {
                object obj = ResourceManager.GetObject("L_Carbs_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Carbs_E {
            get {
                object obj = ResourceManager.GetObject("L_Carbs_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_ComboBox_E {
            get {
                object obj = ResourceManager.GetObject("L_ComboBox_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_ComboBox_E_C {
            get {
                object obj = ResourceManager.GetObject("L_ComboBox_E_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Display_Selected {
            get {
                object obj = ResourceManager.GetObject("L_Display_Selected", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Edit_Group1 {
            get {
                object obj = ResourceManager.GetObject("L_Edit_Group1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Edit_Group2 {
            get {
                object obj = ResourceManager.GetObject("L_Edit_Group2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Exercise_D {
            get {
                object obj = ResourceManager.GetObject("L_Exercise_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Exercise_E {
            get {
                object obj = ResourceManager.GetObject("L_Exercise_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Exercise_Icon_E {
            get {
                object obj = ResourceManager.GetObject("L_Exercise_Icon_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_ExportPanel {
            get {
                object obj = ResourceManager.GetObject("L_ExportPanel", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Filter {
            get {
                object obj = ResourceManager.GetObject("L_Filter", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Food_Icon_E {
            get {
                object obj = ResourceManager.GetObject("L_Food_Icon_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_HB_D {
            get {
                object obj = ResourceManager.GetObject("L_HB_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_HB_E {
            get {
                object obj = ResourceManager.GetObject("L_HB_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_HbA1c_Icon_E {
            get {
                object obj = ResourceManager.GetObject("L_HbA1c_Icon_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Info {
            get {
                object obj = ResourceManager.GetObject("L_Info", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Injection_D {
            get {
                object obj = ResourceManager.GetObject("L_Injection_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Injection_E {
            get {
                object obj = ResourceManager.GetObject("L_Injection_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Injection_Icon_E {
            get {
                object obj = ResourceManager.GetObject("L_Injection_Icon_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Irt_D {
            get {
                object obj = ResourceManager.GetObject("L_Irt_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Irt_E {
            get {
                object obj = ResourceManager.GetObject("L_Irt_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_ItemBackground {
            get {
                object obj = ResourceManager.GetObject("L_ItemBackground", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_KET_D {
            get {
                object obj = ResourceManager.GetObject("L_KET_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_KET_E {
            get {
                object obj = ResourceManager.GetObject("L_KET_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_LAC_D {
            get {
                object obj = ResourceManager.GetObject("L_LAC_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_LAC_E {
            get {
                object obj = ResourceManager.GetObject("L_LAC_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Marker_AC {
            get {
                object obj = ResourceManager.GetObject("L_Marker_AC", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Marker_Adults {
            get {
                object obj = ResourceManager.GetObject("L_Marker_Adults", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Marker_BedTime {
            get {
                object obj = ResourceManager.GetObject("L_Marker_BedTime", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Marker_Carb {
            get {
                object obj = ResourceManager.GetObject("L_Marker_Carb", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Marker_Child {
            get {
                object obj = ResourceManager.GetObject("L_Marker_Child", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Marker_Ear {
            get {
                object obj = ResourceManager.GetObject("L_Marker_Ear", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Marker_Exercise {
            get {
                object obj = ResourceManager.GetObject("L_Marker_Exercise", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Marker_Fasting {
            get {
                object obj = ResourceManager.GetObject("L_Marker_Fasting", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Marker_Insulin {
            get {
                object obj = ResourceManager.GetObject("L_Marker_Insulin", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Marker_PC {
            get {
                object obj = ResourceManager.GetObject("L_Marker_PC", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Marker_Room {
            get {
                object obj = ResourceManager.GetObject("L_Marker_Room", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Marker_Surface {
            get {
                object obj = ResourceManager.GetObject("L_Marker_Surface", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Medication_D {
            get {
                object obj = ResourceManager.GetObject("L_Medication_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Medication_E {
            get {
                object obj = ResourceManager.GetObject("L_Medication_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Medication_Icon_E {
            get {
                object obj = ResourceManager.GetObject("L_Medication_Icon_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Modify_E {
            get {
                object obj = ResourceManager.GetObject("L_Modify_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Note {
            get {
                object obj = ResourceManager.GetObject("L_Note", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_NoteChange {
            get {
                object obj = ResourceManager.GetObject("L_NoteChange", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Omit {
            get {
                object obj = ResourceManager.GetObject("L_Omit", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Omit_D {
            get {
                object obj = ResourceManager.GetObject("L_Omit_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Omit_E {
            get {
                object obj = ResourceManager.GetObject("L_Omit_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Previous {
            get {
                object obj = ResourceManager.GetObject("L_Previous", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Print {
            get {
                object obj = ResourceManager.GetObject("L_Print", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_QC {
            get {
                object obj = ResourceManager.GetObject("L_QC", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Reference_Close {
            get {
                object obj = ResourceManager.GetObject("L_Reference_Close", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_SPO2_D {
            get {
                object obj = ResourceManager.GetObject("L_SPO2_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_SPO2_E {
            get {
                object obj = ResourceManager.GetObject("L_SPO2_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_TG_D {
            get {
                object obj = ResourceManager.GetObject("L_TG_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_TG_E {
            get {
                object obj = ResourceManager.GetObject("L_TG_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_Time {
            get {
                object obj = ResourceManager.GetObject("L_Time", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_UA_D {
            get {
                object obj = ResourceManager.GetObject("L_UA_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_UA_E {
            get {
                object obj = ResourceManager.GetObject("L_UA_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_comments {
            get {
                object obj = ResourceManager.GetObject("L_comments", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_newlog_Exercise_E {
            get {
                object obj = ResourceManager.GetObject("L_newlog_Exercise_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_newlog_Food_E {
            get {
                object obj = ResourceManager.GetObject("L_newlog_Food_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_newlog_HbA1c_E {
            get {
                object obj = ResourceManager.GetObject("L_newlog_HbA1c_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap L_newlog_Injection_E {
            get {
                object obj = ResourceManager.GetObject("L_newlog_Injection_E", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_AboutLicense {
            get {
                object obj = ResourceManager.GetObject("ST_AboutLicense", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_AboutPbnV {
            get {
                object obj = ResourceManager.GetObject("ST_AboutPbnV", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_About_CE {
            get {
                object obj = ResourceManager.GetObject("ST_About_CE", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_About_EUREP {
            get {
                object obj = ResourceManager.GetObject("ST_About_EUREP", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_About_MD {
            get {
                object obj = ResourceManager.GetObject("ST_About_MD", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_About_Manual {
            get {
                object obj = ResourceManager.GetObject("ST_About_Manual", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_About_Manufacturer {
            get {
                object obj = ResourceManager.GetObject("ST_About_Manufacturer", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_About_UDI {
            get {
                object obj = ResourceManager.GetObject("ST_About_UDI", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_About_UKCA {
            get {
                object obj = ResourceManager.GetObject("ST_About_UKCA", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_About_UKREP {
            get {
                object obj = ResourceManager.GetObject("ST_About_UKREP", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_About_mail {
            get {
                object obj = ResourceManager.GetObject("ST_About_mail", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_BG {
            get {
                object obj = ResourceManager.GetObject("ST_BG", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_BolusComment {
            get {
                object obj = ResourceManager.GetObject("ST_BolusComment", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_BolusPanel {
            get {
                object obj = ResourceManager.GetObject("ST_BolusPanel", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_DE {
            get {
                object obj = ResourceManager.GetObject("ST_DE", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_DisplayPanel {
            get {
                object obj = ResourceManager.GetObject("ST_DisplayPanel", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_Dose {
            get {
                object obj = ResourceManager.GetObject("ST_Dose", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_Down {
            get {
                object obj = ResourceManager.GetObject("ST_Down", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_EN {
            get {
                object obj = ResourceManager.GetObject("ST_EN", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_ES {
            get {
                object obj = ResourceManager.GetObject("ST_ES", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_FI {
            get {
                object obj = ResourceManager.GetObject("ST_FI", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_FR {
            get {
                object obj = ResourceManager.GetObject("ST_FR", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_Food {
            get {
                object obj = ResourceManager.GetObject("ST_Food", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_IT {
            get {
                object obj = ResourceManager.GetObject("ST_IT", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_Left_3 {
            get {
                object obj = ResourceManager.GetObject("ST_Left_3", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_Left_4 {
            get {
                object obj = ResourceManager.GetObject("ST_Left_4", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_Left_Six {
            get {
                object obj = ResourceManager.GetObject("ST_Left_Six", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_Left_bar {
            get {
                object obj = ResourceManager.GetObject("ST_Left_bar", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_ManualPanel {
            get {
                object obj = ResourceManager.GetObject("ST_ManualPanel", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_NL {
            get {
                object obj = ResourceManager.GetObject("ST_NL", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_Next {
            get {
                object obj = ResourceManager.GetObject("ST_Next", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_Previous {
            get {
                object obj = ResourceManager.GetObject("ST_Previous", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_RO {
            get {
                object obj = ResourceManager.GetObject("ST_RO", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_SI {
            get {
                object obj = ResourceManager.GetObject("ST_SI", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_SV {
            get {
                object obj = ResourceManager.GetObject("ST_SV", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_TR {
            get {
                object obj = ResourceManager.GetObject("ST_TR", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_Target {
            get {
                object obj = ResourceManager.GetObject("ST_Target", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_TargetPanel {
            get {
                object obj = ResourceManager.GetObject("ST_TargetPanel", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_Up {
            get {
                object obj = ResourceManager.GetObject("ST_Up", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST__188 {
            get {
                object obj = ResourceManager.GetObject("ST__188", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_about {
            get {
                object obj = ResourceManager.GetObject("ST_about", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_about_select {
            get {
                object obj = ResourceManager.GetObject("ST_about_select", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_bolus_button {
            get {
                object obj = ResourceManager.GetObject("ST_bolus_button", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_import_icon {
            get {
                object obj = ResourceManager.GetObject("ST_import_icon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_ok_click {
            get {
                object obj = ResourceManager.GetObject("ST_ok_click", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_select_button {
            get {
                object obj = ResourceManager.GetObject("ST_select_button", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ST_select_button_click {
            get {
                object obj = ResourceManager.GetObject("ST_select_button_click", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_AC {
            get {
                object obj = ResourceManager.GetObject("S_AC", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_AC_Active {
            get {
                object obj = ResourceManager.GetObject("S_AC_Active", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Adults_BT {
            get {
                object obj = ResourceManager.GetObject("S_Adults_BT", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Adults_BT_C {
            get {
                object obj = ResourceManager.GetObject("S_Adults_BT_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_BG_Active {
            get {
                object obj = ResourceManager.GetObject("S_BG_Active", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_BP_Active {
            get {
                object obj = ResourceManager.GetObject("S_BP_Active", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_BW_Active {
            get {
                object obj = ResourceManager.GetObject("S_BW_Active", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Baby_BT {
            get {
                object obj = ResourceManager.GetObject("S_Baby_BT", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Baby_BT_C {
            get {
                object obj = ResourceManager.GetObject("S_Baby_BT_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_BedTime {
            get {
                object obj = ResourceManager.GetObject("S_BedTime", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_BedTime_Active {
            get {
                object obj = ResourceManager.GetObject("S_BedTime_Active", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_CHOL_Active {
            get {
                object obj = ResourceManager.GetObject("S_CHOL_Active", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_CarbsF {
            get {
                object obj = ResourceManager.GetObject("S_CarbsF", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_CarbsF_Active {
            get {
                object obj = ResourceManager.GetObject("S_CarbsF_Active", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Chart {
            get {
                object obj = ResourceManager.GetObject("S_Chart", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Chart_Active {
            get {
                object obj = ResourceManager.GetObject("S_Chart_Active", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_CustomRange {
            get {
                object obj = ResourceManager.GetObject("S_CustomRange", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_CustomRange2 {
            get {
                object obj = ResourceManager.GetObject("S_CustomRange2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_DateBar {
            get {
                object obj = ResourceManager.GetObject("S_DateBar", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Down {
            get {
                object obj = ResourceManager.GetObject("S_Down", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Ear_BT {
            get {
                object obj = ResourceManager.GetObject("S_Ear_BT", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Ear_BT_C {
            get {
                object obj = ResourceManager.GetObject("S_Ear_BT_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Exercise {
            get {
                object obj = ResourceManager.GetObject("S_Exercise", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Exercise_Active {
            get {
                object obj = ResourceManager.GetObject("S_Exercise_Active", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Export_Active {
            get {
                object obj = ResourceManager.GetObject("S_Export_Active", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Fasting {
            get {
                object obj = ResourceManager.GetObject("S_Fasting", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Fasting_Active {
            get {
                object obj = ResourceManager.GetObject("S_Fasting_Active", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Gen {
            get {
                object obj = ResourceManager.GetObject("S_Gen", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Gen_Active {
            get {
                object obj = ResourceManager.GetObject("S_Gen_Active", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_HB_Active {
            get {
                object obj = ResourceManager.GetObject("S_HB_Active", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_IRT_Active {
            get {
                object obj = ResourceManager.GetObject("S_IRT_Active", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Insulin {
            get {
                object obj = ResourceManager.GetObject("S_Insulin", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Insulin_Active {
            get {
                object obj = ResourceManager.GetObject("S_Insulin_Active", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_KET_Active {
            get {
                object obj = ResourceManager.GetObject("S_KET_Active", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_LAC_Active {
            get {
                object obj = ResourceManager.GetObject("S_LAC_Active", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Left {
            get {
                object obj = ResourceManager.GetObject("S_Left", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Menu {
            get {
                object obj = ResourceManager.GetObject("S_Menu", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Next {
            get {
                object obj = ResourceManager.GetObject("S_Next", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_O2_Active {
            get {
                object obj = ResourceManager.GetObject("S_O2_Active", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_PC {
            get {
                object obj = ResourceManager.GetObject("S_PC", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_PC_Active {
            get {
                object obj = ResourceManager.GetObject("S_PC_Active", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Page {
            get {
                object obj = ResourceManager.GetObject("S_Page", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_PageActive {
            get {
                object obj = ResourceManager.GetObject("S_PageActive", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Previous {
            get {
                object obj = ResourceManager.GetObject("S_Previous", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Room_BT {
            get {
                object obj = ResourceManager.GetObject("S_Room_BT", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Room_BT_C {
            get {
                object obj = ResourceManager.GetObject("S_Room_BT_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Statistics {
            get {
                object obj = ResourceManager.GetObject("S_Statistics", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Statistics_Active {
            get {
                object obj = ResourceManager.GetObject("S_Statistics_Active", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Surface_BT {
            get {
                object obj = ResourceManager.GetObject("S_Surface_BT", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Surface_BT_C {
            get {
                object obj = ResourceManager.GetObject("S_Surface_BT_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_TG__Active {
            get {
                object obj = ResourceManager.GetObject("S_TG__Active", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_TapL {
            get {
                object obj = ResourceManager.GetObject("S_TapL", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_TapL_Active {
            get {
                object obj = ResourceManager.GetObject("S_TapL_Active", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_TapR {
            get {
                object obj = ResourceManager.GetObject("S_TapR", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_TapR_Active {
            get {
                object obj = ResourceManager.GetObject("S_TapR_Active", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_UA_Active {
            get {
                object obj = ResourceManager.GetObject("S_UA_Active", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_Up {
            get {
                object obj = ResourceManager.GetObject("S_Up", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap S_bar {
            get {
                object obj = ResourceManager.GetObject("S_bar", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap U_Avatar {
            get {
                object obj = ResourceManager.GetObject("U_Avatar", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap U_BasicProfile_frame {
            get {
                object obj = ResourceManager.GetObject("U_BasicProfile_frame", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap U_DateTime_frame_2 {
            get {
                object obj = ResourceManager.GetObject("U_DateTime_frame_2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap U_DeviceList_frame {
            get {
                object obj = ResourceManager.GetObject("U_DeviceList_frame", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap U_HeightWeight {
            get {
                object obj = ResourceManager.GetObject("U_HeightWeight", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap U_PinClipart {
            get {
                object obj = ResourceManager.GetObject("U_PinClipart", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap U_UserProfileNote {
            get {
                object obj = ResourceManager.GetObject("U_UserProfileNote", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap U_UserProfileNote_click {
            get {
                object obj = ResourceManager.GetObject("U_UserProfileNote_click", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap U_calendar {
            get {
                object obj = ResourceManager.GetObject("U_calendar", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap U_delete {
            get {
                object obj = ResourceManager.GetObject("U_delete", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap U_format {
            get {
                object obj = ResourceManager.GetObject("U_format", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap U_format_click {
            get {
                object obj = ResourceManager.GetObject("U_format_click", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap U_off {
            get {
                object obj = ResourceManager.GetObject("U_off", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap U_on {
            get {
                object obj = ResourceManager.GetObject("U_on", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap U_picture_click {
            get {
                object obj = ResourceManager.GetObject("U_picture_click", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Update_gif {
            get {
                object obj = ResourceManager.GetObject("Update_gif", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Update_icon {
            get {
                object obj = ResourceManager.GetObject("Update_icon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap dgv_L_Loglist {
            get {
                object obj = ResourceManager.GetObject("dgv_L_Loglist", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap dgv_StatisticTable {
            get {
                object obj = ResourceManager.GetObject("dgv_StatisticTable", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap dgv_bgi {
            get {
                object obj = ResourceManager.GetObject("dgv_bgi", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon icon64 {
            get {
                object obj = ResourceManager.GetObject("icon64", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap l_Export {
            get {
                object obj = ResourceManager.GetObject("l_Export", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap l_Select {
            get {
                object obj = ResourceManager.GetObject("l_Select", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap l_Share {
            get {
                object obj = ResourceManager.GetObject("l_Share", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap l_nShare {
            get {
                object obj = ResourceManager.GetObject("l_nShare", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
