/*
 * Drives Excel through COM interop to create workbook files and to style or merge cell ranges in
 * them. The methods that work on a file path each start a hidden Excel instance in the shared
 * static field when it is empty, do their work, then quit Excel and clear the field in a finally
 * block, so no instance outlives a single call. The remaining methods either work on workbook or
 * worksheet objects the caller passes in or build plain values, and they never touch the field.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;

namespace Quarevel.SELLARIO.v6.Microsoft.Services
{
    /// <summary>
    /// Microsoft Excel Automation helper class
    /// </summary>
    public static class SELLARIOExcelHelper
    {
        /// <summary>
        /// Excel application object
        /// </summary>
        static Application oApp = null;

        /// <summary>
        /// Adds an empty workbook, saves it to the path, and closes it before Excel quits. It
        /// returns true on success and false if any step throws. EndsWith is case-sensitive here,
        /// so "report" becomes "report.xlsx" and "report.XLSX" becomes "report.XLSX.xlsx".
        /// </summary>
        private static bool CreateExcelDocument(string fullfilename)
        {
            // Each public call quits Excel and clears the field in its finally block, so every
            // call starts a new hidden instance here.
            if (oApp == null)
            {
                oApp = new Excel.Application();
                oApp.Visible = false;
            }

            try
            {
                Excel.Workbook oWB = null;

                oWB = oApp.Workbooks.Add(Missing.Value);
                
                if(!fullfilename.EndsWith(".xlsx"))
                    fullfilename += ".xlsx";
                
                // Only the file name and the xlNoChange access mode are passed; every other SaveAs
                // argument is left to Excel's default.
                oWB.SaveAs(
                    fullfilename,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    XlSaveAsAccessMode.xlNoChange,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,                    
                    Missing.Value);

                oWB.Close(Missing.Value, Missing.Value, Missing.Value);
                
            }
            catch (Exception)
            {
                return false;                
            }
            finally
            {
                // Runs after the catch's return false as well as after success, so Excel is quit
                // on both paths.
                if (oApp != null)
                {
                    oApp.Quit();
                    oApp = null;
                }
            }

            return true;
        }

        /// <summary>
        /// Opens the workbook, applies the named cell style to cellFrom:cellTo, saves in place and
        /// closes. There is no catch, so any Excel error reaches the caller after the finally has
        /// quit Excel.
        /// </summary>
        public static void FormatTable(string cellFrom, string cellTo, string fullfilename, string format = "Heading 1")
        {
            try
            {
                if (oApp == null)
                {
                    oApp = new Excel.Application();
                    oApp.Visible = false;
                }

                Excel.Workbook oWB = oApp.Workbooks.Open(fullfilename, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);

                // The sheet is found by name here, while MergeCell takes the first sheet by index,
                // so the two methods can act on different sheets.
                Excel.Worksheet oWorksheet = oWB.Worksheets["Sheet1"];

                // Two corner addresses select the rectangle between them; for example, "A1" and
                // "D3" give twelve cells.
                Excel.Range oRange = oWorksheet.get_Range(cellFrom, cellTo);
                
                // A null or empty format skips the styling, but the workbook is still saved.
                if (!String.IsNullOrEmpty(format))
                {
                    oRange.Style = format;
                    oRange.ApplyOutlineStyles();
                }                

                oWB.Save();

                oWB.Close(Missing.Value, Missing.Value, Missing.Value);
            }
            finally
            {
                if (oApp != null)
                {
                    oApp.Quit();
                    oApp = null;
                }
            }
        }

        /// <summary>
        /// Opens the workbook, merges cellFrom:cellTo on its first worksheet, saves in place and
        /// closes; errors reach the caller after Excel is quit.
        /// </summary>
        public static void MergeCell(string cellFrom, string cellTo, string fullfilename)
        {
            try
            {
                if (oApp == null)
                {
                    oApp = new Excel.Application();
                    oApp.Visible = false;
                }

                Excel.Workbook oWB = oApp.Workbooks.Open(fullfilename, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);

                Excel.Worksheet oWorksheet = oWB.Worksheets[1];

                Excel.Range oRange = oWorksheet.get_Range(cellFrom, cellTo);

                oRange.Merge();

                oWB.Save();

                oWB.Close(Missing.Value, Missing.Value, Missing.Value);
            }
            finally
            {
                if (oApp != null)
                {
                    oApp.Quit();
                    oApp = null;
                }
            }
        }

        /// <summary>
        /// Uses a worksheet the caller already holds and leaves Excel's lifetime to the caller.
        /// ColumnWidth on a one-cell range sizes that cell's whole column, so "C5" with 20 sets the
        /// width of column C.
        /// </summary>
        public static void SetColumnWidth(string cell, int width, ref Worksheet worksheet)
        {            
            try
            {
                Excel.Range oWorksheet = worksheet.get_Range(cell, cell);
                oWorksheet.ColumnWidth = width;                
            }
            finally
            {                
            }
        }

        /// <summary>
        /// Its style names are the kind of value that FormatTable assigns through Range.Style.
        /// </summary>
        public static Excel.Styles GetStyles(ref Workbook workbook)
        {
            return workbook.Styles;
        }
        
        /// <summary>
        /// Return an table names list.
        /// </summary>
        /// <param name="workbook"></param>
        /// <returns></returns>
        public static List<String> GetTableStyles(ref Workbook workbook)
        {
            // Names are added in collection order, and a workbook with no table styles gives an
            // empty list.
            List<String> reportStyles = new List<String>();
            foreach (TableStyle s in workbook.TableStyles)
                reportStyles.Add(s.Name.ToString());
            
            return reportStyles;
        }

        /// <summary>
        /// Returns a new list of the 26 capital letters in order, so index 0 is "A" and index 25 is
        /// "Z". Only single-letter column names are covered; a 27th column, "AA", has no entry.
        /// </summary>
        public static List<String> GetAlphybeth()
        {
            List<String> lstAlpha = new List<String>();
            
            lstAlpha.Clear();
            
            lstAlpha.Add("A");
            lstAlpha.Add("B");
            lstAlpha.Add("C");
            lstAlpha.Add("D");
            lstAlpha.Add("E");
            lstAlpha.Add("F");
            lstAlpha.Add("G");
            lstAlpha.Add("H");
            lstAlpha.Add("I");
            lstAlpha.Add("J");
            lstAlpha.Add("K");
            lstAlpha.Add("L");
            lstAlpha.Add("M");
            lstAlpha.Add("N");
            lstAlpha.Add("O");
            lstAlpha.Add("P");
            lstAlpha.Add("Q");
            lstAlpha.Add("R");
            lstAlpha.Add("S");
            lstAlpha.Add("T");
            lstAlpha.Add("U");
            lstAlpha.Add("V");
            lstAlpha.Add("W");
            lstAlpha.Add("X");
            lstAlpha.Add("Y");
            lstAlpha.Add("Z");

            return lstAlpha;
        }

        /// <summary>
        /// Return new excel cell content
        /// </summary>
        /// <param name="column"></param>
        /// <param name="row"></param>
        /// <param name="content"></param>
        /// <param name="format"></param>
        /// <param name="width"></param>
        /// <returns>A Cell Value</returns>
        public static ExcelCellContent GetCell(string column, string row, string content, string format, int width = 0)
        {
            // Only copies the arguments into a new ExcelCellContent; format goes into Style, and
            // width is 0 when omitted.
            return new ExcelCellContent()
                    {
                        Column = column,
                        Row = row,
                        Content = content,
                        Style = format,
                        Width = width
                    };
        }
    }

    
}
