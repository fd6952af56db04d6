/*
 * Replaces the text of an RDLC report definition with resource strings. Each Value element that
 * has a report-designer LocID attribute gets the resource string for that ID. The edited XML is
 * returned as a new in-memory stream, rewound to the start.
 */
using System;
using System.IO;
using System.Xml.Linq;
using System.Text;

namespace NewPCLink.L_ReportViewer
{
    public static class RdlcLanguage
    {//Report Translate Program For RDLC
        public static Stream TranslateReport(Stream reportStream)
        {
            XDocument reportDoc = XDocument.Load(reportStream);

            // Only Value elements in the 2008/01 report-definition namespace are visited, so other
            // schema versions pass through unchanged.
            foreach (var localizedValue in reportDoc.Descendants(XName.Get("Value", "http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")))
            {
                var locId = localizedValue.Attribute(XName.Get("LocID", "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner"));
                
                if (locId != null)
                {
                    string localText = string.Empty;
                    if (MainForm.APPLang == "fi") 
                    {
                    
                                          // Each ID is remapped once, so S_Exercise becomes
                                          // L_Fasting and not S_Carbs; the new ID is also written
                                          // back into the attribute that is saved.
                                          switch(locId.Value)
                                          {
                                              case "S_Exercise":locId.Value= "L_Fasting"; break;
                                              case "L_Fasting": locId.Value = "S_Carbs"; break;
                                            case "L_BedTime":locId.Value = "ST_Insulin";break;
                                      }
                    }
                    localText = MainForm.rm.GetString(locId.Value);
                    // A missing or empty resource keeps the text already in the report.
                    localizedValue.Value = string.IsNullOrEmpty(localText) ? localizedValue.Value: localText;
                    
                }
            }
            Stream outStream = new MemoryStream();
            reportDoc.Save(outStream, SaveOptions.OmitDuplicateNamespaces);
            // Rewound so the caller reads the report from its start.
            outStream.Position = 0;
            return outStream;
        }
    }

}
