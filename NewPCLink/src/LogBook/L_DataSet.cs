/*
 * Typed DataSet holding eleven report tables. Each table is a thin subclass of L_DataTable that
 * creates its named columns, all of one type, in the order passed to the base constructor. The
 * constructor runs InitClass between BeginInit and EndInit. InitClass sets the dataset name,
 * namespace and serialization mode, then creates each table, stores it in a private field and adds
 * it to Tables. The read-only properties hand back those same objects, so rows added through them
 * land in this dataset.
 */
using System;
using System.ComponentModel;
using System.Data;

namespace NewPCLink.LogBook
{
    /// <summary>
    /// 報表資料集：L_Export 填入，MyLink 的報表 (L_RV.rdlc) 讀取
    /// </summary>
    [Serializable]
    [DesignerCategory("code")]
    [ToolboxItem(true)]
    public partial class L_DataSet : DataSet
    {
        /// <summary>
        /// Each field is set once in InitClass and returned unchanged by the property of the same
        /// name without the prefix, which is also the table's TableName, e.g. ds_LogBook.
        /// </summary>
        private ds_UserProfileDataTable tableds_UserProfile;
        private ds_LogBookDataTable tableds_LogBook;
        private ds_Statistics_BGDataTable tableds_Statistics_BG;
        private ds_Statistics_MPDataTable tableds_Statistics_MP;
        private ds_TrendDataTable tableds_Trend;
        private ds_StandardDayDataTable tableds_StandardDay;
        private ds_CustomRangeDataTable tableds_CustomRange;
        private ds_Statistics_BPDataTable tableds_Statistics_BP;
        private ds_Statistics_O2DataTable tableds_Statistics_O2;
        private ds_Statistics_BWDataTable tableds_Statistics_BW;
        private ds_Statistics_IrtDataTable tableds_Statistics_Irt;

        /// <summary>
        /// Bracketing InitClass with BeginInit and EndInit makes the dataset treat the table setup
        /// as one initialization.
        /// </summary>
        public L_DataSet()
        {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        /// <summary>
        /// Browsable(false) hides the table from the property grid, and Content serialization makes
        /// the designer serialize the table's contents instead of assigning the property.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ds_UserProfileDataTable ds_UserProfile { get { return this.tableds_UserProfile; } }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ds_LogBookDataTable ds_LogBook { get { return this.tableds_LogBook; } }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ds_Statistics_BGDataTable ds_Statistics_BG { get { return this.tableds_Statistics_BG; } }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ds_Statistics_MPDataTable ds_Statistics_MP { get { return this.tableds_Statistics_MP; } }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ds_TrendDataTable ds_Trend { get { return this.tableds_Trend; } }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ds_StandardDayDataTable ds_StandardDay { get { return this.tableds_StandardDay; } }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ds_CustomRangeDataTable ds_CustomRange { get { return this.tableds_CustomRange; } }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ds_Statistics_BPDataTable ds_Statistics_BP { get { return this.tableds_Statistics_BP; } }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ds_Statistics_O2DataTable ds_Statistics_O2 { get { return this.tableds_Statistics_O2; } }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ds_Statistics_BWDataTable ds_Statistics_BW { get { return this.tableds_Statistics_BW; } }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ds_Statistics_IrtDataTable ds_Statistics_Irt { get { return this.tableds_Statistics_Irt; } }

        /// <summary>
        /// The order of the Tables.Add calls sets the index order, so ds_UserProfile is Tables[0]
        /// and ds_Statistics_Irt is Tables[10].
        /// </summary>
        private void InitClass()
        {
            this.DataSetName = "L_DataSet";
            // Used as the XML namespace when the dataset is written as XML or as a schema.
            this.Namespace = "http://tempuri.org/L_DataSet.xsd";
            this.EnforceConstraints = true;
            // IncludeSchema writes the full schema together with the data when the dataset is
            // serialized.
            this.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            this.tableds_UserProfile = new ds_UserProfileDataTable();
            base.Tables.Add(this.tableds_UserProfile);
            this.tableds_LogBook = new ds_LogBookDataTable();
            base.Tables.Add(this.tableds_LogBook);
            this.tableds_Statistics_BG = new ds_Statistics_BGDataTable();
            base.Tables.Add(this.tableds_Statistics_BG);
            this.tableds_Statistics_MP = new ds_Statistics_MPDataTable();
            base.Tables.Add(this.tableds_Statistics_MP);
            this.tableds_Trend = new ds_TrendDataTable();
            base.Tables.Add(this.tableds_Trend);
            this.tableds_StandardDay = new ds_StandardDayDataTable();
            base.Tables.Add(this.tableds_StandardDay);
            this.tableds_CustomRange = new ds_CustomRangeDataTable();
            base.Tables.Add(this.tableds_CustomRange);
            this.tableds_Statistics_BP = new ds_Statistics_BPDataTable();
            base.Tables.Add(this.tableds_Statistics_BP);
            this.tableds_Statistics_O2 = new ds_Statistics_O2DataTable();
            base.Tables.Add(this.tableds_Statistics_O2);
            this.tableds_Statistics_BW = new ds_Statistics_BWDataTable();
            base.Tables.Add(this.tableds_Statistics_BW);
            this.tableds_Statistics_Irt = new ds_Statistics_IrtDataTable();
            base.Tables.Add(this.tableds_Statistics_Irt);
        }

        /// <summary>各資料表共用：依欄位名稱建立欄位 (順序即 Rows.Add 的參數順序)</summary>
        [Serializable]
        public abstract class L_DataTable : DataTable
        {
            /// <summary>
            /// Columns are added between BeginInit and EndInit, and every column gets the same
            /// columnType with element mapping, so one table never mixes types. Column index
            /// follows argument order, e.g. ds_LogBook's Value is index 3.
            /// </summary>
            protected L_DataTable(string sTableName, Type columnType, params string[] sColumns)
            {
                this.TableName = sTableName;
                this.BeginInit();
                // A null expression makes each column hold stored values rather than computed
                // ones, and a repeated name makes Columns.Add throw.
                foreach (string sColumn in sColumns)
                    base.Columns.Add(new DataColumn(sColumn, columnType, null, MappingType.Element));
                this.EndInit();
            }
        }

        /// <summary>使用者資料：姓名、生日、身高、體重、性別、備註</summary>
        public partial class ds_UserProfileDataTable : L_DataTable
        {
            /// <summary>
            /// Six string columns at indexes 0 to 5, so even Height and Weight must be added as
            /// formatted text.
            /// </summary>
            public ds_UserProfileDataTable() : base("ds_UserProfile", typeof(string), "Name", "Birthday", "Height", "Weight", "Gender", "Notes") { }

            /// <summary>
            /// Looked up by name on every access and returns the first column, index 0.
            /// </summary>
            public DataColumn NameColumn { get { return base.Columns["Name"]; } }
        }

        /// <summary>記錄：日期、時間、項目、數值、單位、標記、藥名、備註</summary>
        public partial class ds_LogBookDataTable : L_DataTable
        {
            /// <summary>
            /// All eight columns are strings, so the filler must format Value and the other fields
            /// as text before calling Rows.Add.
            /// </summary>
            public ds_LogBookDataTable() : base("ds_LogBook", typeof(string), "Date", "Time", "Category", "Value", "Unit", "Marker", "Medicine", "Comments") { }
        }

        /// <summary>血糖統計 (S_BG_Table 第 1 列以後，8 欄)</summary>
        public partial class ds_Statistics_BGDataTable : L_DataTable
        {
            /// <summary>
            /// Item at index 0 labels the row, and indexes 1 to 7 hold the values for each
            /// measurement category as text.
            /// </summary>
            public ds_Statistics_BGDataTable() : base("ds_Statistics_BG", typeof(string), "Item", "All", "Gen", "AC", "PC", "Exercise", "Fasting", "BedTime") { }
        }

        /// <summary>其他血液參數統計 (S_MP_Table，7 欄)</summary>
        public partial class ds_Statistics_MPDataTable : L_DataTable
        {
            /// <summary>
            /// Item at index 0, then six analyte columns from KET to Hb at indexes 1 to 6, all
            /// strings.
            /// </summary>
            public ds_Statistics_MPDataTable() : base("ds_Statistics_MP", typeof(string), "Item", "KET", "CHOL", "TG", "UA", "LAC", "Hb") { }
        }

        /// <summary>趨勢圖圖片</summary>
        public partial class ds_TrendDataTable : L_DataTable
        {
            /// <summary>
            /// A single byte[] column, so each row carries one image as a byte array.
            /// </summary>
            public ds_TrendDataTable() : base("ds_Trend", typeof(byte[]), "Image") { }
        }

        /// <summary>標準日圖片</summary>
        public partial class ds_StandardDayDataTable : L_DataTable
        {
            /// <summary>
            /// Same layout as ds_Trend: one byte[] column holding one image per row.
            /// </summary>
            public ds_StandardDayDataTable() : base("ds_StandardDay", typeof(byte[]), "Image") { }
        }

        /// <summary>日期區間</summary>
        public partial class ds_CustomRangeDataTable : L_DataTable
        {
            /// <summary>
            /// One string column, so the period is passed already formatted as text.
            /// </summary>
            public ds_CustomRangeDataTable() : base("ds_CustomRange", typeof(string), "Range") { }
        }

        /// <summary>血壓統計 (S_BP_Table，4 欄)</summary>
        public partial class ds_Statistics_BPDataTable : L_DataTable
        {
            /// <summary>
            /// Item at index 0 labels the row, and SYS, DIA and Pulse follow at indexes 1 to 3 as
            /// strings.
            /// </summary>
            public ds_Statistics_BPDataTable() : base("ds_Statistics_BP", typeof(string), "Item", "SYS", "DIA", "Pulse") { }
        }

        /// <summary>血氧統計 (S_Para2_Table SPO2，3 欄)</summary>
        public partial class ds_Statistics_O2DataTable : L_DataTable
        {
            /// <summary>
            /// Item at index 0, then SPO2 and PR at indexes 1 and 2.
            /// </summary>
            public ds_Statistics_O2DataTable() : base("ds_Statistics_O2", typeof(string), "Item", "SPO2", "PR") { }
        }

        /// <summary>體重統計 (S_Para2_Table BW，3 欄)</summary>
        public partial class ds_Statistics_BWDataTable : L_DataTable
        {
            /// <summary>
            /// Item at index 0, then Weight and BMI at indexes 1 and 2, both as text.
            /// </summary>
            public ds_Statistics_BWDataTable() : base("ds_Statistics_BW", typeof(string), "Item", "Weight", "BMI") { }
        }

        /// <summary>體溫統計 (S_Para1_Table Irt，7 欄)</summary>
        public partial class ds_Statistics_IrtDataTable : L_DataTable
        {
            /// <summary>
            /// Item at index 0, then All and five measurement modes at indexes 1 to 6, all strings.
            /// </summary>
            public ds_Statistics_IrtDataTable() : base("ds_Statistics_Irt", typeof(string), "Item", "All", "Ear", "General", "Child", "Surface", "Room") { }
        }
    }
}
