using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using NewPCLink;
using NewPCLink.General;
using NewPCLink.LogBook;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using Xunit;
using eMeterType = TeldaLor.BLE_PcLink.Connection.BLEConnection.eMeterType;

namespace PcLink.Tests
{
    // Export to Excel, PDF report and e-mail: the logbook's print button opens L_Export, whose buttons
    // write the file to Downloads (the shell32 stand-in answers $XDG_DOWNLOAD_DIR) or hand it to the Outlook stand-in.
    public class ExportTests : IDisposable
    {
        const BindingFlags Field = BindingFlags.NonPublic | BindingFlags.Instance;
        readonly string dir = Path.Combine(Path.GetTempPath(), "ExportTests_" + Guid.NewGuid().ToString("N"));
        readonly string downloads, outbox;
        readonly DateTime start = DateTime.Now.AddSeconds(-1);

        public ExportTests()
        {
            downloads = Directory.CreateDirectory(Path.Combine(dir, "Downloads")).FullName;
            outbox = Path.Combine(dir, "outbox");
            Environment.SetEnvironmentVariable("XDG_DOWNLOAD_DIR", downloads);
            Environment.SetEnvironmentVariable("OUTLOOK_OUTBOX", outbox);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DOWNLOAD_DIR", null);
            Environment.SetEnvironmentVariable("OUTLOOK_OUTBOX", null);
            Directory.Delete(dir, true);
            // the report and the mail's file, which the program leaves in the temp folder
            foreach (string file in Directory.GetFiles(Path.GetTempPath(), "Anna_Report_*").Where(f => File.GetLastWriteTime(f) >= start))
                File.Delete(file);
        }

        /// <summary>A fresh database with the user Anna (the current one) who shows glucose and carbs for one week,
        /// a glucose reading of yesterday (unless noRecords) and her lunch carbs.</summary>
        static void FreshUser(bool noRecords = false)
        {
            TestDb.Fresh();
            DataBase db = new DataBase();
            Assert.True(db.Open());
            db.UserProfile_add(new stUserProfile { UserID = "Anna", Birthday = new DateTime(1980, 3, 15), Gender = eGender.Female, Height = 165, Weight = 60 });
            int userNo = db.FindUserNo("Anna");
            db.Update_UserQuery(new UserQueryClass { UserNo = userNo, ShowBG = true, ShowCarbs = true, ShowTagAC = true, DatePeriod = 0, FromDate = DateTime.Today.AddDays(-6), EndDate = DateTime.Today });
            string yesterday = DateTime.Today.AddDays(-1).ToString("yyyy.MM.dd");
            if (!noRecords)
            {
                Assert.True(db.MRecords_Insert(new List<stMRecords> { new stMRecords
                {
                    UserNo = userNo, mDate = yesterday, mTime = "07:30:00", MeterType = eMeterType.MP, iPara1Type = 0, Para1Value = "123",
                    iPara2Type = -1, iPara3Type = -1, MeterTag = "1", OmitTag = "0", DataFrom = "0", ValueRange = "0", Notes = "before breakfast", SN = "0011223344556677",
                } }, false));
                Assert.True(db.Insert_DailyRecord(new DataBase.Daily { UserNo = userNo, mDate = yesterday, mTime = "12:00:00", DailyType = "1", mValue = 45, Notes = "lunch" }));
            }
            db.Close();
            NewPCLink.Properties.Settings.Default.UserNo = userNo;
        }

        static object Get(object o, string name) => o.GetType().GetField(name, Field).GetValue(o);

        static void Click(object o, string handler, object sender = null) => o.GetType().GetMethod(handler, Field).Invoke(o, new object[] { sender ?? o, EventArgs.Empty });

        /// <summary>Opens the logbook, then the export page with its print button, and clicks the named option tabs in turn.</summary>
        static L_Export OpenExport(MainForm form, params string[] tabs)
        {
            Click(form, "F_pb_Click", Get(form, "F_pb_Logbook"));
            object logMain = Get(form, "_LogMain");
            Click(Get(logMain, "_Logbook"), "pb_Print_Click");
            L_Export page = (L_Export)Get(logMain, "_L_Export");
            foreach (string tab in tabs)
                Click(Get(page, tab), "Tab_Click");
            return page;
        }

        /// <summary>Clicks a button of the page and answers the message boxes it shows; returns their messages.</summary>
        static string ClickAndAnswer(L_Export page, string handler)
        {
            StringBuilder shown = new StringBuilder();
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (G_MessageBox box in Application.OpenForms.OfType<G_MessageBox>().Where(f => f.Visible).ToList())
                    {
                        shown.Append(((Label)typeof(G_MessageBox).GetField("lb_Message", Field).GetValue(box)).Text).Append('\n');
                        box.Close();
                    }
                };
                timer.Start();
                Click(page, handler);
            }
            return shown.ToString();
        }

        /// <summary>The rows of each sheet, by sheet name.</summary>
        static Dictionary<string, List<List<string>>> Sheets(string xlsx)
        {
            using (SpreadsheetDocument doc = SpreadsheetDocument.Open(xlsx, false))
                return doc.WorkbookPart.Workbook.Descendants<Sheet>().ToDictionary(s => s.Name.Value, s => ((WorksheetPart)doc.WorkbookPart.GetPartById(s.Id))
                    .Worksheet.Descendants<Row>().Select(r => r.Descendants<Cell>().Select(c => c.CellValue.Text).ToList()).ToList());
        }

        /// <summary>The text the PDF shows, one drawn string a line.</summary>
        static string PdfText(string file)
        {
            StringBuilder text = new StringBuilder("\n");
            using (PdfDocument pdf = PdfReader.Open(file, PdfDocumentOpenMode.ReadOnly))
                foreach (PdfPage p in pdf.Pages)
                    Strings(ContentReader.ReadContent(p), text);
            return text.ToString();
        }

        static void Strings(CObject o, StringBuilder text)
        {
            if (o is CString s)
                text.Append(s.Value).Append('\n');
            else if (o is COperator op)
                Strings(op.Operands, text);
            if (o is CSequence seq)
                foreach (CObject c in seq) Strings(c, text);
        }

        [Fact]
        public void ExcelExportWritesProfileLogbookAndStatisticsToDownloads()
        {
            FreshUser();
            // a reading above the meter's range, which the logbook shows as HI
            DataBase db = new DataBase();
            Assert.True(db.Open());
            Assert.True(db.MRecords_Insert(new List<stMRecords> { new stMRecords { UserNo = db.FindUserNo("Anna"), mDate = DateTime.Today.AddDays(-2).ToString("yyyy.MM.dd"),
                mTime = "20:00:00", MeterType = eMeterType.MP, iPara1Type = 0, Para1Value = "600", iPara2Type = -1, iPara3Type = -1, MeterTag = "0", OmitTag = "0",
                DataFrom = "0", ValueRange = "2", Notes = "after dinner", SN = "0011223344556677" } }, false));
            db.Close();
            // PDF then CSV: the format tab also ticks the user profile
            TestApp.Run(form =>
            {
                L_Export page = OpenExport(form, "_PDF", "_CSV", "_Statistics");
                string shown = ClickAndAnswer(page, "pb_Right_Click");

                string file = Directory.GetFiles(downloads, "MyLinkPlus_Export_*.xlsx").Single();
                Assert.Equal(MainForm.rm.GetString("ST_ExportSuccess") + "\n" + file + "\n", shown);
                Dictionary<string, List<List<string>>> sheets = Sheets(file);
                Assert.Equal(new[] { "User profile", "Logbook", "Statistics" }, sheets.Keys);
                Assert.Equal("Anna", sheets["User profile"][2][0]);
                // the reading and the carbs amount under Value1, each with its unit and note
                Assert.Equal(new[] { "GLU", "123", "mg/dL" }, sheets["Logbook"].Single(r => r.Contains("before breakfast")).Skip(2).Take(3));
                Assert.Equal(new[] { "45", "grams" }, sheets["Logbook"].Single(r => r.Contains("lunch")).Skip(3).Take(2));
                Assert.Equal(MainForm.rm.GetString("H_hi"), sheets["Logbook"].Single(r => r.Contains("after dinner"))[3]);
                Assert.Equal(new[] { "Count", "1" }, sheets["Statistics"][6].Take(2));

                // exported again with the statistics unticked: the statistics sheet holds only its period line
                File.Delete(file);
                Click(Get(page, "_Statistics"), "Tab_Click");
                ClickAndAnswer(page, "pb_Right_Click");
                Assert.Single(Sheets(Directory.GetFiles(downloads, "MyLinkPlus_Export_*.xlsx").Single())["Statistics"]);
            });
        }

        [Fact]
        public void PdfReportHasTheUsersProfileAndRecords()
        {
            FreshUser();
            TestApp.Run(form =>
            {
                L_Export page = OpenExport(form, "_PDF", "_Statistics");
                Assert.Equal("", ClickAndAnswer(page, "pb_Right_Click"));

                string text = PdfText(Directory.GetFiles(downloads, "MyLinkPlus_Export_*.pdf").Single());
                foreach (string shown in new[] { "Anna", "03/15/1980", "165 cm", "Female", "before breakfast", "123", "mg/dL", "lunch", "45" })
                    Assert.Contains("\n" + shown + "\n", text);
            });
        }

        /// <summary>The images the PDF's pages draw, as their pixels' colours (8-bit RGB).</summary>
        static List<System.Drawing.Color[]> PdfImages(string file)
        {
            using (PdfDocument pdf = PdfReader.Open(file, PdfDocumentOpenMode.ReadOnly))
                return pdf.Pages.Cast<PdfPage>().SelectMany(p => p.Resources.Elements.GetDictionary("/XObject")?.Elements.Values ?? Enumerable.Empty<PdfItem>())
                    .Select(x => ((PdfDictionary)((PdfSharp.Pdf.Advanced.PdfReference)x).Value).Stream.UnfilteredValue)
                    .Select(rgb => Enumerable.Range(0, rgb.Length / 3).Select(i => System.Drawing.Color.FromArgb(rgb[3 * i], rgb[3 * i + 1], rgb[3 * i + 2])).ToArray()).ToList();
        }

        // The PDF report with the charts: the trend and standard-day images ticked, from the logbook's and from Statistics' print button.
        [Fact]
        public void PdfReportHoldsTheTrendAndStandardDayChartImagesFromTheLogbookAndFromStatistics()
        {
            FreshUser();
            TestApp.Run(form =>
            {
                // an image for each kind of chart, with the chart drawn on it, and the reading; the file goes, as the next one of
                // the same minute takes its name
                Action holdsChartsAndReading = () =>
                {
                    string file = Directory.GetFiles(downloads, "MyLinkPlus_Export_*.pdf").Single();
                    List<System.Drawing.Color[]> images = PdfImages(file);
                    Assert.Equal(2, images.Count);
                    // the chart's coloured marks and bands, where the page alone is grey
                    Assert.All(images, pixels => Assert.True(pixels.Count(c => Math.Max(c.R, Math.Max(c.G, c.B)) - Math.Min(c.R, Math.Min(c.G, c.B)) > 80) > 100));
                    Assert.Contains("\n123\n", PdfText(file));
                    File.Delete(file);
                };
                L_Export fromLogbook = OpenExport(form, "_PDF", "_Trend", "_Standard");
                Assert.Equal("", ClickAndAnswer(fromLogbook, "pb_Right_Click"));
                holdsChartsAndReading();

                Click(form, "F_pb_Click", Get(form, "F_pb_Statistics"));
                object statistics = Get(form, "_StatisticsMain");
                Click(statistics, "pb_Print");
                L_Export fromStatistics = (L_Export)Get(statistics, "_L_Export");
                foreach (string tab in new[] { "_PDF", "_Trend", "_Standard" })
                    Click(Get(fromStatistics, tab), "Tab_Click");
                Assert.Equal("", ClickAndAnswer(fromStatistics, "pb_Right_Click"));
                holdsChartsAndReading();
            });
        }

        [Fact]
        public void MailCarriesTheExcelExportAsAttachment()
        {
            FreshUser();
            TestApp.Run(form =>
            {
                L_Export page = OpenExport(form);
                Assert.Equal("", ClickAndAnswer(page, "pb_Left_Click"));

                string[] mail = File.ReadAllLines(Directory.GetFiles(outbox).Single());
                Assert.Equal("To: ", mail[0]);
                string attached = mail.Single(l => l.StartsWith("Attachment: ")).Substring("Attachment: ".Length);
                Assert.Matches(@"^Anna_Report_\d{12}\.xlsx$", Path.GetFileName(attached));
                Assert.Contains(Sheets(attached)["Logbook"], r => r.Contains("before breakfast"));
            });
        }

        [Fact]
        public void NoFormatWritesNothingAndAnEmptyPeriodGivesAHeaderOnlyLogbook()
        {
            FreshUser(noRecords: true);
            TestApp.Run(form =>
            {
                // CSV is ticked at first: clicking it unticks it, and then the export button does nothing
                L_Export page = OpenExport(form, "_CSV");
                Assert.Equal("", ClickAndAnswer(page, "pb_Right_Click"));
                Assert.Empty(Directory.GetFiles(downloads));

                Click(Get(page, "_CSV"), "Tab_Click");
                Assert.StartsWith(MainForm.rm.GetString("ST_ExportSuccess"), ClickAndAnswer(page, "pb_Right_Click"));
                // the period, the column names, and the one blank row SaveCheck gives an empty table
                List<List<string>> logbook = Sheets(Directory.GetFiles(downloads).Single())["Logbook"];
                Assert.Equal(3, logbook.Count);
                Assert.Equal(MainForm.rm.GetString("H_Date"), logbook[1][0]);
                Assert.Equal(" ", string.Concat(logbook[2]));
            });
        }
    }
}
