// Stand-in for Microsoft.Reporting.WinForms (the ReportViewer control and its LocalReport), which no package serves
// for net48 here. It holds only the members NewPCLink calls (LogBook/MyLink.cs, MyLink.Designer.cs).
//
// LocalReport.Render("PDF", ...) lays out the report definition (RDLC, read from the embedded resource that
// ReportEmbeddedResource names, in the assembly that named it) with the data sources handed in, and writes the PDF
// with PDFsharp. It reads the plain parts of a definition:
//   - Page: PageWidth, PageHeight and the margins; Body/ReportItems are laid out top to bottom;
//   - a Textbox prints its value (literal text, ="text" or =Fields!Name.Value), with FontFamily/FontSize/FontWeight;
//   - a Tablix prints as a table (TablixColumn widths, TablixRow heights, ColSpan, solid borders). A row whose
//     cells read Fields! repeats for each row of the Tablix's DataSetName; other rows print once. A cell holds a
//     Textbox or an Image whose Value is =Fields!Name.Value (image bytes), drawn to the cell's width;
//   - a Tablix whose Visibility/Hidden is =CountRows() = 0 is left out when its data set has no rows.
// A field is read by its DataField from each item of the data source's Value (BindingSource, DataTable, any list).
// The viewer control shows only its tool strip and the processing message of RefreshReport.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace Microsoft.Reporting.WinForms
{
    public enum PageCountMode { Estimate, Actual }

    public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);

    public sealed class Warning
    {
        internal Warning(string message) { Message = message; }
        public string Message { get; }
    }

    public sealed class ReportDataSource
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public sealed class ReportDataSourceCollection : Collection<ReportDataSource> { }

    public class ReportViewer : UserControl
    {
        private readonly ToolStrip toolStrip1 = new ToolStrip { Name = "toolStrip1", Dock = DockStyle.Top };
        private readonly Label message = new Label { Dock = DockStyle.Fill };

        public ReportViewer()
        {
            Controls.Add(message);
            Controls.Add(toolStrip1);
        }

        public LocalReport LocalReport { get; } = new LocalReport();
        public PageCountMode PageCountMode { get; set; }

        /// <summary>Processes the report; the viewer shows the processing error, if any.</summary>
        public void RefreshReport()
        {
            // Processing runs at once on the calling thread and nothing of the report is drawn,
            // whereas the real control processes in the background and shows the rendered pages.
            try { LocalReport.Process(new List<Warning>()); message.Text = string.Empty; }
            catch (Exception e) { message.Text = e.Message; }
        }
    }

    public sealed class LocalReport
    {
        private string embeddedResource;
        private Assembly resourceAssembly;

        public string DisplayName { get; set; }
        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();

        public string ReportEmbeddedResource
        {
            get { return embeddedResource; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { embeddedResource = value; resourceAssembly = Assembly.GetCallingAssembly(); }
        }

        // The stand-in always runs the report in the current application domain.
        public void ReleaseSandboxAppDomain() { }
        public void ExecuteReportInCurrentAppDomain(Evidence reportEvidence) { }

        /// <summary>
        /// deviceInfo is ignored, so page size and margins come from the report definition only,
        /// whereas the real LocalReport lets the PDF device info settings override them.
        /// </summary>
        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
        {
            if (!string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("The stand-in renders PDF only, not " + format + ".");
            List<Warning> list = new List<Warning>();
            PdfDocument pdf = new PdfLayout(Process(list), list).Document;
            pdf.Info.Title = DisplayName ?? string.Empty;
            pdf.Save(createStream(DisplayName, "pdf", null, "application/pdf", false), false);
            warnings = list.ToArray();
        }

        /// <summary>Loads the definition and binds each of its data sets to the data source of that name.</summary>
        internal Report Process(List<Warning> warnings)
        {
            if (resourceAssembly == null)
                throw new InvalidOperationException("The report definition has not been specified.");
            XDocument rdl;
            using (Stream s = resourceAssembly.GetManifestResourceStream(embeddedResource))
            {
                if (s == null)
                    throw new FileNotFoundException("The report definition " + embeddedResource + " is not in " + resourceAssembly.GetName().Name + ".");
                rdl = XDocument.Load(s);
            }
            Report report = new Report { Root = rdl.Root };
            foreach (XElement dataSet in Rdl.All(rdl.Root, "DataSet"))
            {
                string name = (string)dataSet.Attribute("Name");
                ReportDataSource source = DataSources.FirstOrDefault(d => d.Name == name);
                // The error is thrown as it is, whereas the real LocalReport wraps processing
                // errors in a LocalProcessingException that carries this message as its inner
                // exception.
                if (source == null)
                    throw new InvalidOperationException("A data source instance has not been supplied for the data source '" + name + "'.");
                Dictionary<string, string> fields = Rdl.All(dataSet, "Field").ToDictionary(f => (string)f.Attribute("Name"), f => Rdl.Text(f, "DataField"));
                List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
                object value = source.Value is IListSource ? ((IListSource)source.Value).GetList() : source.Value;
                foreach (object item in (value as IEnumerable) ?? new object[0])
                {
                    PropertyDescriptorCollection props = TypeDescriptor.GetProperties(item);
                    Dictionary<string, object> row = new Dictionary<string, object>();
                    foreach (KeyValuePair<string, string> f in fields)
                    {
                        PropertyDescriptor p = props.Find(f.Value, true);
                        if (p == null)
                            warnings.Add(new Warning("The field '" + f.Key + "' of '" + name + "' reads '" + f.Value + "', which the data source has not."));
                        row[f.Key] = p?.GetValue(item);
                    }
                    rows.Add(row);
                }
                report.Data[name] = rows;
            }
            return report;
        }
    }

    internal sealed class Report
    {
        public XElement Root;
        public Dictionary<string, List<Dictionary<string, object>>> Data = new Dictionary<string, List<Dictionary<string, object>>>();
    }

    /// <summary>Reads RDL elements by local name, whatever the schema version.</summary>
    internal static class Rdl
    {
        public static XElement One(XElement e, string name) => e?.Elements().FirstOrDefault(x => x.Name.LocalName == name);
        public static IEnumerable<XElement> Many(XElement e, string name) => e == null ? Enumerable.Empty<XElement>() : e.Elements().Where(x => x.Name.LocalName == name);
        public static IEnumerable<XElement> All(XElement e, string name) => e.Descendants().Where(x => x.Name.LocalName == name);
        public static string Text(XElement e, string name) => (string)One(e, name);

        /// <summary>A size such as 21cm, 2.5in, 10mm or 12pt, in points.</summary>
        public static double Points(string size, double otherwise)
        {
            // A size in picas (pc), which RDL also allows, does not match here and takes the
            // default value.
            Match m = Regex.Match(size ?? string.Empty, @"^\s*([0-9.]+)\s*(cm|mm|in|pt)\s*$");
            if (!m.Success) return otherwise;
            double v = double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            switch (m.Groups[2].Value)
            {
                case "cm": return v * 72 / 2.54;
                case "mm": return v * 72 / 25.4;
                case "in": return v * 72;
                default: return v;
            }
        }
    }

    /// <summary>Lays a processed report out on PDF pages.</summary>
    internal sealed class PdfLayout
    {
        private const double Pad = 3;
        private readonly Report report;
        private readonly List<Warning> warnings;
        private readonly double pageWidth, pageHeight, left, top, right, bottom;
        private XGraphics g;
        private double y;

        public readonly PdfDocument Document = new PdfDocument();

        static PdfLayout()
        {
            UseFonts();
        }

        public PdfLayout(Report report, List<Warning> warnings)
        {
            this.report = report;
            this.warnings = warnings;
            XElement page = Rdl.All(report.Root, "Page").FirstOrDefault();
            pageWidth = Rdl.Points(Rdl.Text(page, "PageWidth"), 595);
            pageHeight = Rdl.Points(Rdl.Text(page, "PageHeight"), 842);
            left = Rdl.Points(Rdl.Text(page, "LeftMargin"), 36);
            top = Rdl.Points(Rdl.Text(page, "TopMargin"), 36);
            right = pageWidth - Rdl.Points(Rdl.Text(page, "RightMargin"), 36);
            bottom = pageHeight - Rdl.Points(Rdl.Text(page, "BottomMargin"), 36);
            NewPage();
            // Only the first Body is laid out, and PageHeader and PageFooter are not printed,
            // unlike the real renderer.
            XElement body = Rdl.All(report.Root, "Body").First();
            foreach (XElement item in Rdl.One(body, "ReportItems").Elements())
            {
                // Report items other than Textbox and Tablix, such as Rectangle, Line, Image or
                // Chart, are skipped without a warning, and their Top and Left positions are not
                // used.
                if (item.Name.LocalName == "Textbox") TextItem(item);
                else if (item.Name.LocalName == "Tablix") Table(item);
            }
            g.Dispose();
        }

        // Under Windows PDFsharp reads the Windows fonts; elsewhere fontconfig names the font file.
        private static void UseFonts()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                GlobalFontSettings.UseWindowsFontsUnderWindows = true;
            else if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new FontconfigResolver();
        }

        private sealed class FontconfigResolver : IFontResolver
        {
            public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
                => new FontResolverInfo(familyName + (bold ? ":bold" : "") + (italic ? ":italic" : ""));

            public byte[] GetFont(string faceName)
            {
                ProcessStartInfo psi = new ProcessStartInfo("fc-match", "-f %{file} \"" + faceName + ":fontformat=TrueType\"")
                { UseShellExecute = false, RedirectStandardOutput = true };
                using (Process p = System.Diagnostics.Process.Start(psi))
                {
                    string file = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    return File.ReadAllBytes(file);
                }
            }
        }

        private void NewPage()
        {
            g?.Dispose();
            // PDFsharp asks RegionInfo.CurrentRegion for a new page, which Mono can't give for a neutral culture ("en")
            CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            if (culture.IsNeutralCulture)
                System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(culture.Name);
            PdfPage page = Document.AddPage();
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            page.Width = XUnit.FromPoint(pageWidth);
            page.Height = XUnit.FromPoint(pageHeight);
            g = XGraphics.FromPdfPage(page);
            y = top;
        }

        private static XFont Font(XElement textbox)
        {
            XElement style = Rdl.All(textbox, "TextRun").Select(r => Rdl.One(r, "Style")).FirstOrDefault();
            string family = Rdl.Text(style, "FontFamily") ?? "Arial";
            double size = Rdl.Points(Rdl.Text(style, "FontSize"), 10);
            bool bold = (Rdl.Text(style, "FontWeight") ?? string.Empty).Contains("Bold");
            return new XFont(family, size, bold ? XFontStyleEx.Bold : XFontStyleEx.Regular);
        }

        /// <summary>A value: literal text, ="text" or =Fields!Name.Value.</summary>
        private object Value(string expression, string dataSet, Dictionary<string, object> row)
        {
            if (expression == null || !expression.StartsWith("=")) return expression ?? string.Empty;
            Match m = Regex.Match(expression, @"^=\s*Fields!(\w+)\.Value\s*$");
            if (m.Success)
            {
                object v = null;
                if (row == null || !row.TryGetValue(m.Groups[1].Value, out v))
                    warnings.Add(new Warning("The expression " + expression + " names no field of '" + dataSet + "'."));
                return v is DBNull ? null : v;
            }
            m = Regex.Match(expression, "^=\\s*\"(.*)\"\\s*$");
            if (m.Success) return m.Groups[1].Value.Replace("\"\"", "\"");
            // The real report processor evaluates any Visual Basic expression, but here an
            // expression of any other form is printed as its own text.
            warnings.Add(new Warning("The expression " + expression + " is not read by the stand-in."));
            return expression;
        }

        private static string TextValue(XElement textbox) => string.Concat(Rdl.All(textbox, "TextRun").Select(r => Rdl.Text(r, "Value")));

        private List<string> Wrap(string text, XFont font, double width)
        {
            List<string> lines = new List<string>();
            foreach (string paragraph in (text ?? string.Empty).Replace("\r", string.Empty).Split('\n'))
            {
                string line = string.Empty;
                foreach (string word in paragraph.Split(' '))
                {
                    string next = line.Length == 0 ? word : line + " " + word;
                    if (line.Length > 0 && g.MeasureString(next, font).Width > width)
                    {
                        lines.Add(line);
                        line = word;
                    }
                    else
                        line = next;
                }
                lines.Add(line);
            }
            return lines;
        }

        private void TextItem(XElement textbox)
        {
            XFont font = Font(textbox);
            foreach (string line in Wrap(Value(TextValue(textbox), null, null)?.ToString(), font, right - left))
            {
                if (y + font.GetHeight() > bottom) NewPage();
                g.DrawString(line, font, XBrushes.Black, new XRect(left, y, right - left, font.GetHeight()), XStringFormats.TopLeft);
                y += font.GetHeight();
            }
            y += 6;
        }

        private void Table(XElement tablix)
        {
            string dataSet = Rdl.Text(tablix, "DataSetName");
            List<Dictionary<string, object>> rows;
            if (dataSet == null || !report.Data.TryGetValue(dataSet, out rows))
                rows = new List<Dictionary<string, object>>();
            string hidden = Regex.Replace(Rdl.Text(Rdl.One(tablix, "Visibility"), "Hidden") ?? string.Empty, @"\s", string.Empty);
            // Hidden expressions other than these two are not evaluated, so the Tablix is shown.
            if (hidden.Equals("true", StringComparison.OrdinalIgnoreCase) || (hidden == "=CountRows()=0" && rows.Count == 0))
                return;

            XElement body = Rdl.One(tablix, "TablixBody");
            List<double> widths = Rdl.Many(Rdl.One(body, "TablixColumns"), "TablixColumn").Select(c => Rdl.Points(Rdl.Text(c, "Width"), 72)).ToList();
            double scale = Math.Min(1, (right - left) / Math.Max(1, widths.Sum()));
            widths = widths.Select(w => w * scale).ToList();
            foreach (XElement tablixRow in Rdl.Many(Rdl.One(body, "TablixRows"), "TablixRow"))
            {
                double minHeight = Rdl.Points(Rdl.Text(tablixRow, "Height"), 18);
                // Whether a row repeats is judged from the text Fields! anywhere in it. The real
                // renderer takes this from the TablixRowHierarchy groups, which are not read here,
                // so no grouping or sorting is done.
                if (tablixRow.ToString().Contains("Fields!"))
                    foreach (Dictionary<string, object> row in rows)
                        TableRow(tablixRow, widths, minHeight, dataSet, row);
                else
                    TableRow(tablixRow, widths, minHeight, dataSet, null);
            }
            y += 12;
        }

        private void TableRow(XElement tablixRow, List<double> widths, double minHeight, string dataSet, Dictionary<string, object> row)
        {
            List<Action<double>> draws = new List<Action<double>>();
            double height = minHeight, x = left;
            int column = 0;
            foreach (XElement cell in Rdl.Many(Rdl.One(tablixRow, "TablixCells"), "TablixCell"))
            {
                XElement contents = Rdl.One(cell, "CellContents");
                if (contents == null) continue;     // covered by the ColSpan of a cell before it
                int span = int.Parse(Rdl.Text(contents, "ColSpan") ?? "1", CultureInfo.InvariantCulture);
                double cx = x, w = widths.Skip(column).Take(span).Sum();
                x += w;
                column += span;
                XElement item = contents.Elements().First();
                bool border = Rdl.All(item, "Border").Any(b => Rdl.Text(b, "Style") == "Solid");
                if (item.Name.LocalName == "Image")
                {
                    byte[] bytes = Value(Rdl.Text(item, "Value"), dataSet, row) as byte[];
                    if (bytes == null) continue;
                    XImage image = XImage.FromStream(new MemoryStream(bytes));
                    double ih = Math.Min((w - 2 * Pad) * image.PixelHeight / Math.Max(1, image.PixelWidth), bottom - top - 2 * Pad);
                    height = Math.Max(height, ih + 2 * Pad);
                    draws.Add(h => { g.DrawImage(image, cx + Pad, y + Pad, ih * image.PixelWidth / Math.Max(1, image.PixelHeight), ih); if (border) g.DrawRectangle(XPens.Gray, cx, y, w, h); });
                }
                else
                {
                    XFont font = Font(item);
                    List<string> lines = Wrap(Value(TextValue(item), dataSet, row)?.ToString(), font, w - 2 * Pad);
                    height = Math.Max(height, lines.Count * font.GetHeight() + 2 * Pad);
                    draws.Add(h =>
                    {
                        for (int i = 0; i < lines.Count; i++)
                            g.DrawString(lines[i], font, XBrushes.Black, new XRect(cx + Pad, y + Pad + i * font.GetHeight(), w - 2 * Pad, font.GetHeight()), XStringFormats.TopLeft);
                        if (border) g.DrawRectangle(XPens.Gray, cx, y, w, h);
                    });
                }
            }
            if (y + height > bottom) NewPage();
            foreach (Action<double> draw in draws) draw(height);
            y += height;
        }
    }
}
