/*
 * Exports arrays of DataTables to a new .xlsx workbook with the Open XML SDK, one worksheet per
 * table. Each sheet has the date range in A1, the column names in row 2 and one row per DataRow
 * below, with every cell written as a string. WriteToExcel can add a final statistics sheet that
 * stacks several tables with blank rows between them, while WriteDataTableToExcel writes exactly
 * Num sheets. Both methods share the same date formatting, show a localized failure dialog when
 * anything throws, and return whether the file was written.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using p = DocumentFormat.OpenXml;
using op = DocumentFormat.OpenXml.Packaging;
using x = DocumentFormat.OpenXml.Spreadsheet;

namespace NewPCLink.LogBook
{
    public class Excelutlity
    {
        /// <summary>
        /// Writes dataTable.Length sheets, plus one more if statisticsList is not null, to a new
        /// workbook at savePath; data sheet j is named worksheetName[j], and the extra last sheet
        /// is named statisticsSheetName. For example, three tables plus statistics give four sheets
        /// with SheetIds 1 to 4.
        /// </summary>
        public bool WriteToExcel(System.Data.DataTable[] dataTable, string[] worksheetName, List<DataTable> statisticsList, string statisticsSheetName, string savePath, DateTime from, DateTime end)
        {
            string fromString;
            string endString;

            // index holds the 1-based spreadsheet row number being written, and it is reset to 1
            // for each sheet.
            int XLSheetNumber = 0;
            int index = 0;
            // statistics becomes true only on the final iteration when statisticsList is present,
            // so every earlier sheet takes the data-table branch.
            bool statistics = false;
            // A DateFormat setting of "0" gives month/day/year, and any other value gives
            // day/month/year; March 5 is written as 03/05 or 05/03, followed by the full year.
            if (Properties.Settings.Default.DateFormat == "0")
            {
                fromString = from.Month.ToString("00") + "/" + from.Day.ToString("00") + "/" + from.Year.ToString();
                endString = end.Month.ToString("00") + "/" + end.Day.ToString("00") + "/" + end.Year.ToString();
            }
            else
            {
                fromString = from.Day.ToString("00") + "/" + from.Month.ToString("00") + "/" + from.Year.ToString();
                endString = end.Day.ToString("00") + "/" + end.Month.ToString("00") + "/" + end.Year.ToString();
            }
			try
            {
                // The sheet count drives the loop below, so worksheetName must have at least
                // dataTable.Length entries; if it is too short, an exception is thrown, caught
                // below, and the method returns false.
                XLSheetNumber = dataTable.Length;
                if (statisticsList != null)
                    XLSheetNumber++;

                using (op::SpreadsheetDocument document = op::SpreadsheetDocument.Create(savePath,p::SpreadsheetDocumentType.Workbook))                
                {
                    op::WorkbookPart workbookPart = document.AddWorkbookPart();
                    workbookPart.Workbook = new p::Spreadsheet.Workbook();
                    // The Sheets collection must exist in the workbook before any Sheet entry is
                    // appended to it in the loop.
                    p::Spreadsheet.Sheets sheets = document.WorkbookPart.Workbook.AppendChild(new p::Spreadsheet.Sheets());

                    for (int j = 0; j < XLSheetNumber; j++)
                    {
                        op::WorksheetPart worksheetPart = workbookPart.AddNewPart<op::WorksheetPart>();
                        worksheetPart.Worksheet = new p::Spreadsheet.Worksheet(new p::Spreadsheet.SheetData());
                        p::Spreadsheet.Sheet sheet;
                        // The statistics sheet is always the last one, which is why dataTable[j]
                        // is never read for it.
                        if (j == XLSheetNumber - 1 && statisticsList != null)
                        {
                            statistics = true;
                            sheet = new p::Spreadsheet.Sheet()
                            {
                                // GetIdOfPart returns the relationship id that ties this Sheet
                                // entry to the worksheet part just added, and Excel uses it to
                                // locate the sheet's data.
                                Id = document.WorkbookPart.GetIdOfPart(worksheetPart),
                                SheetId = (uint)(j + 1),
                                Name = statisticsSheetName
                            };
                        }
                        else
                            sheet = new p::Spreadsheet.Sheet()
                            {
                                Id = document.WorkbookPart.GetIdOfPart(worksheetPart),
                                SheetId = (uint)(j + 1),
                                Name = worksheetName[j]
                            };
                        sheets.Append(sheet);
                        p::Spreadsheet.SheetData sheetData = worksheetPart.Worksheet.GetFirstChild<p::Spreadsheet.SheetData>();
                        p::Spreadsheet.Row titleRow = new p::Spreadsheet.Row();
                        index = 1;
                        // Row 1 of every sheet holds only the range text "from ~ end" in cell A1.
                        p::Spreadsheet.Cell titleDateRange = new p::Spreadsheet.Cell()
                        {
                            CellReference = "A1",
                            DataType = p::Spreadsheet.CellValues.String,
                            CellValue = new p::Spreadsheet.CellValue(fromString + " ~ " + endString)
                        };
                        titleRow.AppendChild(titleDateRange);
                        sheetData.AppendChild(titleRow);
                        if (!statistics)
                        {
                            p::Spreadsheet.Row dataRow = new p::Spreadsheet.Row();
                            index++;
                            // The header row is row 2 and takes one cell per DataTable column,
                            // with the column name as its text.
                            for (int k = 0; k < dataTable[j].Columns.Count; k++)
                            {
                                p::Spreadsheet.Cell cell = new p::Spreadsheet.Cell()
                                {
                                    // The column letter is 'A' plus the zero-based column index,
                                    // so column 2 of the header becomes C2.
                                    CellReference = String.Format("{0}{1}", (char)(65 + k), index),
                                    DataType = p::Spreadsheet.CellValues.String,
                                    CellValue = new p::Spreadsheet.CellValue(dataTable[j].Columns[k].ColumnName)
                                };
                                dataRow.AppendChild(cell);
                            }
                            sheetData.AppendChild(dataRow);
                            // Data rows start at row 3, and index is incremented before each one,
                            // so the first DataRow is written to row 3 and the second to row 4.
                            for (int k = 0; k < dataTable[j].Rows.Count; k++)
                            {
                                DataRow dataTableRow = dataTable[j].Rows[k];
                                dataRow = new p::Spreadsheet.Row();
                                index++;
                                for (int m = 0; m < dataTableRow.ItemArray.Length; m++)
                                {
                                    p::Spreadsheet.Cell cell = new p::Spreadsheet.Cell()
                                    {
                                        CellReference = String.Format("{0}{1}", (char)(65 + m), index),
                                        DataType = p::Spreadsheet.CellValues.String,
                                        CellValue = new p::Spreadsheet.CellValue(dataTableRow.ItemArray[m].ToString())
                                    };
                                    dataRow.Append(cell);
                                }
                                sheetData.AppendChild(dataRow);
                            }
                        }
                        else
                        {
                            // Each statistics table is stacked below the previous one with its own
                            // header row, its data rows and then one empty separator row. With two
                            // tables of two rows each: title in row 1, header in row 2, data in
                            // rows 3 and 4, blank row 5, second header in row 6, data in rows 7
                            // and 8, and blank row 9.
                            for (int maxCount = 0; maxCount < statisticsList.Count; maxCount++)
                            {
                                p::Spreadsheet.Row dataRow = new p::Spreadsheet.Row();
                                index++;
                                for (int m = 0; m < statisticsList[maxCount].Columns.Count; m++)
                                {
                                    p::Spreadsheet.Cell cell = new p::Spreadsheet.Cell()
                                    {
                                        // index carries on across tables rather than restarting,
                                        // which keeps each cell reference in step with the
                                        // physical position of its row.
                                        CellReference = String.Format("{0}{1}", (char)(65 + m), index),
                                        DataType = p::Spreadsheet.CellValues.String,
                                        CellValue = new p::Spreadsheet.CellValue(statisticsList[maxCount].Columns[m].ColumnName)
                                    };
                                    dataRow.AppendChild(cell);
                                }
                                sheetData.AppendChild(dataRow);
                                for (int k = 0; k < statisticsList[maxCount].Rows.Count; k++)
                                {
                                    DataRow dataTableRow = statisticsList[maxCount].Rows[k];
                                    dataRow = new p::Spreadsheet.Row();
                                    index++;
                                    for (int m = 0; m < dataTableRow.ItemArray.Length; m++)
                                    {
                                        p::Spreadsheet.Cell cell = new p::Spreadsheet.Cell()
                                        {
                                            CellReference = String.Format("{0}{1}", (char)(65 + m), index),
                                            DataType = p::Spreadsheet.CellValues.String,
                                            CellValue = new p::Spreadsheet.CellValue(dataTableRow.ItemArray[m].ToString())
                                        };
                                        dataRow.Append(cell);
                                    }
                                    sheetData.AppendChild(dataRow);
                                }
                                // The separator is a Row with no cells, and incrementing index
                                // keeps the next table's references one row further down.
                                dataRow = new p::Spreadsheet.Row();
                                index++;
                                sheetData.AppendChild(dataRow);
                            }
                        }
                    }
                    // The workbook is saved and the package is closed before true is returned, so
                    // the file is complete when the caller receives true.
                    workbookPart.Workbook.Save();
                    document.Close();
                }
                return true;
            }
            catch (Exception)
            {
                // Any exception, such as a locked file, a bad path or a missing sheet name, is
                // swallowed here; the user sees the localized "ST_Fail" message in a modal dialog,
                // and the caller only receives false.
                General.G_Tick_MessageBox G_Tick_MessageBox = new General.G_Tick_MessageBox(MainForm.rm.GetString("ST_Fail"), false, 1, false);
                G_Tick_MessageBox.ShowDialog();
                return false;
            }
        }

        /// <summary>
        /// Writes Num sheets to a new workbook at saveAsLocation, using the same title, header and
        /// data-row layout as the data sheets of WriteToExcel. Num must not exceed the length of
        /// dataTable or worksheetName; otherwise the indexing throws and the method returns false.
        /// </summary>
        public bool WriteDataTableToExcel(System.Data.DataTable[] dataTable, string[] worksheetName, string saveAsLocation, string ReporType,int Num , DateTime from, DateTime end)
        {
            string fromString;
            string endString;
            // The date range is formatted exactly as in WriteToExcel, with "0" meaning
            // month/day/year and any other value meaning day/month/year.
            if (Properties.Settings.Default.DateFormat == "0")
            {
                fromString = from.Month.ToString("00") + "/" + from.Day.ToString("00") + "/" + from.Year.ToString();
                endString = end.Month.ToString("00") + "/" + end.Day.ToString("00") + "/" + end.Year.ToString();
            }
            else
            {
                fromString = from.Day.ToString("00") + "/" + from.Month.ToString("00") + "/" + from.Year.ToString();
                endString = end.Day.ToString("00") + "/" + end.Month.ToString("00") + "/" + end.Year.ToString();
            }
            try
            {                
                using (op::SpreadsheetDocument document = op::SpreadsheetDocument.Create(saveAsLocation, p::SpreadsheetDocumentType.Workbook))
                {
                    op::WorkbookPart workbookPart = document.AddWorkbookPart();
                    workbookPart.Workbook = new p::Spreadsheet.Workbook();
                    p::Spreadsheet.Sheets sheets = document.WorkbookPart.Workbook.AppendChild(new p::Spreadsheet.Sheets());

                    // Num, not dataTable.Length, sets the sheet count, so passing a smaller Num
                    // leaves the trailing tables out of the file.
                    for (int j = 0; j < Num; j++)
                    {
                        op::WorksheetPart worksheetPart = workbookPart.AddNewPart<op::WorksheetPart>();
                        worksheetPart.Worksheet = new p::Spreadsheet.Worksheet(new p::Spreadsheet.SheetData());
                        p::Spreadsheet.Sheet sheet = new p::Spreadsheet.Sheet()
                            {
                                // The relationship id links this Sheet entry to its worksheet
                                // part, and SheetIds run from 1 to Num in array order.
                                Id = document.WorkbookPart.GetIdOfPart(worksheetPart),
                                SheetId = (uint)(j + 1),
                                Name = worksheetName[j]
                            };
                        sheets.Append(sheet);
                        p::Spreadsheet.SheetData sheetData = worksheetPart.Worksheet.GetFirstChild<p::Spreadsheet.SheetData>();
                        p::Spreadsheet.Row titleRow = new p::Spreadsheet.Row();
                        // index is local to each sheet here: 1 for the title row, 2 for the header
                        // row, and 3 onward for the data rows.
                        int index = 1;
                        p::Spreadsheet.Cell titleDateRange = new p::Spreadsheet.Cell()
                        {
                            CellReference = "A1",
                            DataType = p::Spreadsheet.CellValues.String,
                            CellValue = new p::Spreadsheet.CellValue(fromString + " ~ " + endString)
                        };
                        titleRow.AppendChild(titleDateRange);
                        sheetData.AppendChild(titleRow);

                        p::Spreadsheet.Row dataRow = new p::Spreadsheet.Row();
                        index++;
                        for (int k = 0; k < dataTable[j].Columns.Count; k++)
                        {
                            p::Spreadsheet.Cell cell = new p::Spreadsheet.Cell()
                            {
                                // Column k maps to letter 'A' + k, so the header of the fourth
                                // column in row 2 is D2.
                                CellReference = String.Format("{0}{1}", (char)(65 + k), index),
                                DataType = p::Spreadsheet.CellValues.String,
                                CellValue = new p::Spreadsheet.CellValue(dataTable[j].Columns[k].ColumnName)
                            };
                            dataRow.AppendChild(cell);
                        }
                        sheetData.AppendChild(dataRow);
                        for (int k = 0; k < dataTable[j].Rows.Count; k++)
                        {
                            DataRow dataTableRow = dataTable[j].Rows[k];
                            dataRow = new p::Spreadsheet.Row();
                            index++;
                            for (int m = 0; m < dataTableRow.ItemArray.Length; m++)
                            {
                                p::Spreadsheet.Cell cell = new p::Spreadsheet.Cell()
                                {
                                    CellReference = String.Format("{0}{1}", (char)(65 + m), index),
                                    DataType = p::Spreadsheet.CellValues.String,
                                    CellValue = new p::Spreadsheet.CellValue(dataTableRow.ItemArray[m].ToString())
                                };
                                dataRow.Append(cell);
                            }
                            sheetData.AppendChild(dataRow);
                        }
                    }
                    // The workbook is saved and closed before returning true.
                    workbookPart.Workbook.Save();
                    document.Close();
                }
                return true;
            }
            catch (Exception)
            {
                // On any failure, the localized "ST_Fail" text is shown in a modal dialog and
                // false is returned, and the exception itself is not passed on to the caller.
                General.G_Tick_MessageBox G_Tick_MessageBox = new General.G_Tick_MessageBox(MainForm.rm.GetString("ST_Fail"), false, 1, false);
                G_Tick_MessageBox.ShowDialog();
                return false;
            }
        }
    }
}
