// Stand-in for the Microsoft Office Excel COM interop library (Microsoft.Office.Interop.Excel), which
// no package registry serves; Excel itself is a host program. Only the members that the project
// calls, plain: no Excel stands behind it, so a workbook holds nothing and has no styles, SaveAs and
// Save write no file, Open reads none, and formatting a range changes nothing.
using System.Collections;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode { xlNoChange = 1 }

    public class Application
    {
        public bool Visible { get; set; }

        public Workbooks Workbooks
        {
            get { return new Workbooks(); }
        }

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        public Workbook Add(object template)
        {
            return new Workbook();
        }

        public Workbook Open(string filename, object updateLinks, object readOnly, object format, object password,
            object writeResPassword, object ignoreReadOnlyRecommended, object origin, object delimiter, object editable,
            object notify, object converter, object addToMru, object local, object corruptLoad)
        {
            return new Workbook();
        }
    }

    public class Workbook
    {
        public Sheets Worksheets
        {
            get { return new Sheets(); }
        }

        public Styles Styles
        {
            get { return new Styles(); }
        }

        public TableStyles TableStyles
        {
            get { return new TableStyles(); }
        }

        public void SaveAs(object filename, object fileFormat, object password, object writeResPassword,
            object readOnlyRecommended, object createBackup, XlSaveAsAccessMode accessMode, object conflictResolution,
            object addToMru, object textCodepage, object textVisualLayout, object local)
        {
        }

        public void Save()
        {
        }

        public void Close(object saveChanges, object filename, object routeWorkbook)
        {
        }
    }

    /// <summary>The worksheets of a workbook, by name or by 1-based index.</summary>
    public class Sheets
    {
        public Worksheet this[object index]
        {
            get { return new Worksheet(); }
        }
    }

    public class Worksheet
    {
        public Range get_Range(object cell1, object cell2)
        {
            return new Range();
        }
    }

    public class Range
    {
        public object Style { get; set; }
        public object ColumnWidth { get; set; }

        public void Merge()
        {
        }

        public void ApplyOutlineStyles()
        {
        }
    }

    public class Styles
    {
    }

    /// <summary>The table styles of a workbook: none.</summary>
    public class TableStyles : IEnumerable
    {
        public IEnumerator GetEnumerator()
        {
            return new TableStyle[0].GetEnumerator();
        }
    }

    public class TableStyle
    {
        public string Name { get; private set; }
    }
}
