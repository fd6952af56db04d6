/*
 * Shows a report, built from an embedded RDLC definition, that is filled from the tables of a
 * DataSet passed in, and can also save that report straight to a PDF in the temp folder. The
 * constructor binds every binding source to that DataSet and names the report after the user and
 * the current minute. When asked, it exports the report before refreshing the viewer. Export
 * relies on CreateStream, which the renderer calls to get memory streams that Export then joins
 * into one file. While shown, the dialog lays a half-transparent gray form over the main window,
 * moves owned forms along with itself and closes the overlay when it closes.
 */
using NewPCLink.General;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.Threading;

namespace NewPCLink.LogBook
{
    public partial class MyLink : Form
    {
        public enum ExportFileType
        {
            PDF
        };

        /// <summary>
        /// Holds the report's display name, which the constructor sets; the exported PDF path is
        /// the temp folder plus this same name plus a .pdf ending.
        /// </summary>
        public string fileName;
        /// <summary>
        /// This is the gray overlay shown over the main window while this dialog is open;
        /// CreateForm sets it up and FormClosing closes it.
        /// </summary>
        Form f = new Form();
        /// <summary>
        /// Filled by CreateStream during one Render call and emptied at the end of Export; the list
        /// itself is only created inside Export.
        /// </summary>
        private IList<Stream> m_streams;
        public MyLink(System.Data.DataSet d, bool bMail)
        {            
            InitializeComponent();
            StartPosition = FormStartPosition.CenterParent;
            Text = MainForm.rm.GetString("L_Report");

            ShowIcon = false;
            ShowInTaskbar = false;
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(MainForm.APPLang);

            MinimizeBox = false;

            // Pointing each binding source at the given DataSet replaces the designer's L_DataSet,
            // so the report's DataSet1 to DataSet11 read the caller's tables under the same
            // DataMember names.
            ds_UserProfileBindingSource.DataSource = d;
            ds_LogBookBindingSource.DataSource = d;
            ds_Statistics_BPBindingSource.DataSource = d;
            ds_Statistics_MPBindingSource.DataSource = d;
            ds_TrendBindingSource.DataSource = d;
            ds_StandardDayBindingSource.DataSource = d;
            ds_CustomRangeBindingSource.DataSource = d;
            ds_Statistics_BGBindingSource.DataSource = d;
            ds_Statistics_BWBindingSource.DataSource = d;
            ds_Statistics_IrtBindingSource.DataSource = d;
            ds_Statistics_O2BindingSource.DataSource = d;

            stUserProfile _userProfile = MainForm._DBObj.getUserProfile(Properties.Settings.Default.UserNo.ToString());
            // The name is the user ID, then _Report_, then the time as twelve digits down to the
            // minute, so two reports made in the same minute get the same name.
            reportViewer1.LocalReport.DisplayName = _userProfile.UserID + "_Report_" + DateTime.Now.ToString("yyyyMMddHHmm");
            fileName = reportViewer1.LocalReport.DisplayName;

            if(File.Exists(fileName))
                File.Delete(fileName);

            // The PDF is written from the LocalReport before the viewer is refreshed, so the
            // export does not depend on the viewer being shown.
            if (bMail)
                ExportToFile(reportViewer1.LocalReport, System.IO.Path.GetTempPath() + reportViewer1.LocalReport.DisplayName + ".pdf", ExportFileType.PDF);

            reportViewer1.RefreshReport();
            GC.Collect();
            reportViewer1.LocalReport.ReleaseSandboxAppDomain();
            reportViewer1.LocalReport.ExecuteReportInCurrentAppDomain(AppDomain.CurrentDomain.Evidence);
        }

        // Supplies the report renderer with a stream for its output.
        private Stream CreateStream(string name, string fileNameExtension,
           Encoding encoding, string mimeType, bool willSeek)
        {
            Stream stream = new MemoryStream();
            m_streams.Add(stream);
            return stream;
        }

        public void ExportToFile(LocalReport report, string targetPath, ExportFileType fileType)
        {
            Export(report, targetPath, fileType);
        }

        private void Export(LocalReport report, string targetPath, ExportFileType fileType)
        {
            string deviceInfo =
                @"<DeviceInfo>
                <OutputFormat>EMF</OutputFormat>
            </DeviceInfo>";
            m_streams = new List<Stream>();

            Warning[] warnings;
            // Render calls CreateStream once for each stream it needs, so m_streams must be a
            // fresh list before this call.
            report.Render(fileType.ToString(), deviceInfo, CreateStream, out warnings);

            int bufferSize = 1024;
            byte[] buf = new byte[bufferSize];

            if (File.Exists(targetPath)) File.Delete(targetPath);

            // FileMode.CreateNew fails if the file already exists, which is why any old file at
            // the path is deleted first.
            using (Stream fileStream = new FileStream(targetPath,FileMode.CreateNew,FileAccess.Write))
            {
                // Streams are written one after another, in the order the renderer asked for them,
                // all into the same file.
                foreach (Stream monthlystream in m_streams)
                {
                    monthlystream.Position = 0;
                    MemoryStream streamdata = (MemoryStream)monthlystream;
                    //Read from temporary stream and write to output file
                    int readBytes = 0;
                    // Copies in 1024-byte chunks until Read returns 0; for example, a 2500-byte
                    // stream is written as 1024, 1024 and 452 bytes.
                    while (true)
                    {
                        readBytes = streamdata.Read(buf, 0, bufferSize);
                        if (readBytes == 0)
                        {
                            break;
                        }
                        fileStream.Write(buf, 0, readBytes);
                    }
                    streamdata.Dispose();
                }
                fileStream.Dispose();
                m_streams.Clear();
            }
        }

        private void L_ReportViewer_Load(object sender, EventArgs e)
        {
            DisableReportViewerExportExcel();
            reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Finds the viewer's inner tool strip by its control name and hooks every drop-down button
        /// on it, so the filter below runs each time one of those buttons opens.
        /// </summary>
        private void DisableReportViewerExportExcel()
        {
            ToolStrip toolStrip = (reportViewer1.Controls.Find("toolStrip1", true)[0] as ToolStrip);
            if (toolStrip != null)
            {
                foreach (var dropDownButton in toolStrip.Items.OfType<ToolStripDropDownButton>())                
                    dropDownButton.DropDownOpened += new EventHandler(dropDownButton_DropDownOpened);                
            }
        }

        /// <summary>
        /// Hides each menu item whose text contains Excel or Word; all other items stay visible.
        /// </summary>
        void dropDownButton_DropDownOpened(object sender, EventArgs e)
        {
            if (sender is ToolStripDropDownButton)
            {
                ToolStripDropDownButton button = sender as ToolStripDropDownButton;
                foreach (ToolStripDropDownItem tDropDownItem in button.DropDownItems.OfType<ToolStripDropDownItem>())
                {
                    if (tDropDownItem.Text.Contains("Excel"))
                    {
                        tDropDownItem.Visible = false;
                    }
                    else if(tDropDownItem.Text.Contains("Word"))
                    {
                        tDropDownItem.Visible = false;
                    }
                }
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The overlay takes the main window's position and size, so it covers that window
            // exactly at half opacity.
            CreateForm(0.50, new Point(MainForm.Default.Location.X, MainForm.Default.Location.Y), new Size(MainForm.Default.Width, MainForm.Default.Height));
        }

        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);

            if (OwnedForms.Length > 0)
            {
                // Moves every owned form by the gap between this form's client origin on screen
                // and the first owned form. With the origin at (300, 200) and the first form at
                // (100, 50), each owned form shifts by (200, 150), which puts the first one at the
                // origin.
                Point p = PointToScreen(new Point(0, 0));
                int moveX = p.X - OwnedForms[0].Location.X;
                int moveY = p.Y - OwnedForms[0].Location.Y;
                foreach (Form form in OwnedForms)
                    form.Location = new Point(form.Location.X + moveX, form.Location.Y + moveY);
            }
        }

        private void CreateForm(double opacity, Point location, Size size)
        { 
            f.FormBorderStyle = FormBorderStyle.None;
            f.BackColor = Color.Gray;
            f.Opacity = opacity;
            f.StartPosition = FormStartPosition.Manual;
            f.ClientSize = size;
            // The overlay is owned by the main window, so it stays displayed above that window.
            f.Owner = MainForm.Default.FindForm();
            f.ShowInTaskbar = false;
            f.Location = location;
            f.Show();
            f.MouseDown += new MouseEventHandler(F_MouseDown);          
            // Turning TopMost on and then off lifts this dialog above the new overlay without
            // leaving it always on top.
            TopMost = true;
            TopMost = false;
        }

        private void F_MouseDown(object sender, MouseEventArgs e)
        {            
            // A click on the overlay hands focus back to this dialog.
            this.Focus();
        }

        private void MyLink_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the overlay together with the dialog, so the main window is no longer
            // covered.
            f.Close();         
        }
    }
}
