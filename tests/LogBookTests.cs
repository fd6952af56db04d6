/*
 * Checks that the report's data fit the report definition: the typed data set accepts rows of the
 * shapes the export adds, each statistics table has as many columns as its result table, and every
 * field the embedded report reads exists in the table its data set is bound to. ReportDataSets
 * gives that binding, and the second test fails if the report has a data set it lacks or lacks one
 * it has.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NewPCLink;
using NewPCLink.General;
using NewPCLink.LogBook;
using Xunit;

namespace PcLink.Tests
{
    // PDF report: L_Export fills L_DataSet, MyLink hands its tables to the report L_RV.rdlc.
    public class LogBookTests
    {
        // MyLink.Designer.cs: report data set name -> L_DataSet table (BindingSource.DataMember)
        static readonly Dictionary<string, string> ReportDataSets = new Dictionary<string, string>
        {
            { "DataSet1", "ds_UserProfile" }, { "DataSet2", "ds_LogBook" }, { "DataSet3", "ds_Statistics_BG" },
            { "DataSet4", "ds_Statistics_MP" }, { "DataSet5", "ds_Trend" }, { "DataSet6", "ds_StandardDay" },
            { "DataSet7", "ds_CustomRange" }, { "DataSet8", "ds_Statistics_BP" }, { "DataSet9", "ds_Statistics_O2" },
            { "DataSet10", "ds_Statistics_BW" }, { "DataSet11", "ds_Statistics_Irt" },
        };

        [Fact]
        public void ExportTablesTakeTheRowsLExportAdds()
        {
            L_DataSet ds = new L_DataSet();

            // L_Export.getvalue / ProfileDataTable / DateRange / TrendChart add rows of these shapes
            ds.ds_LogBook.Rows.Add("05/17/2024", "08:30", "Glucose", "105", "mg/dL", "AC", "", "note");
            ds.ds_UserProfile.Rows.Add("Anna", "01/02/1980", "170 cm", "60 kg", "Female", "");
            ds.ds_CustomRange.Rows.Add("05/10/2024 ~ 05/17/2024");
            // The chart tables hold images as a single byte array column.
            ds.ds_Trend.Rows.Add(new byte[] { 1, 2, 3 });
            ds.ds_StandardDay.Rows.Add(new byte[] { 4 });
            Assert.Equal("Anna", ds.ds_UserProfile.Rows[0][ds.ds_UserProfile.NameColumn]);
            Assert.Equal("note", ds.ds_LogBook.Rows[0][7]);
            Assert.Equal(new byte[] { 1, 2, 3 }, ds.ds_Trend.Rows[0][0]);

            // ArrayToDataTable.ConverttoDataSet writes every column of the statistics tables' results
            Assert.Equal(new S_BG_Table().BGColumnCount, ds.ds_Statistics_BG.Columns.Count);
            Assert.Equal(new S_MP_Table().MPColumnCount, ds.ds_Statistics_MP.Columns.Count);
            Assert.Equal(new S_BP_Table().BPColumnCount, ds.ds_Statistics_BP.Columns.Count);
            Assert.Equal(new S_Para2_Table().Para2ColumnCount, ds.ds_Statistics_O2.Columns.Count);
            Assert.Equal(new S_Para2_Table().Para2ColumnCount, ds.ds_Statistics_BW.Columns.Count);
            Assert.Equal(new S_Para1_Table().Para1ColumnCount, ds.ds_Statistics_Irt.Columns.Count);
        }

        [Fact]
        public void ReportReadsOnlyColumnsOfTheTablesMyLinkHandsIn()
        {
            XDocument rdl;
            // The report definition is read from the assembly's embedded resource.
            using (Stream s = typeof(L_DataSet).Assembly.GetManifestResourceStream("NewPCLink.LogBook.L_RV.rdlc"))
                rdl = XDocument.Load(s);
            L_DataSet ds = new L_DataSet();

            // Matched by local name so the report's XML namespace does not matter.
            List<XElement> dataSets = rdl.Descendants().Where(e => e.Name.LocalName == "DataSet").ToList();
            // The sorted names must equal the map's keys: no data set may be missing or extra.
            Assert.Equal(ReportDataSets.Keys.OrderBy(k => k), dataSets.Select(d => (string)d.Attribute("Name")).OrderBy(k => k));
            foreach (XElement dataSet in dataSets)
            {
                DataTable table = ds.Tables[ReportDataSets[(string)dataSet.Attribute("Name")]];
                // Each DataField's text is a column the report reads; a failure names the table
                // and the missing column.
                foreach (XElement field in dataSet.Descendants().Where(e => e.Name.LocalName == "DataField"))
                    Assert.True(table.Columns.Contains(field.Value), table.TableName + " has no column " + field.Value);
            }
        }
    }
}
