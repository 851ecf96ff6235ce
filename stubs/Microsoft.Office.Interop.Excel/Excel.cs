// Stand-in for the Microsoft Office Excel COM interop library (Microsoft.Office.Interop.Excel), which
// no package registry serves; Excel itself is a host program. Only the members that the project
// calls. Workbooks live in memory and hold no cell data: a new or opened workbook has one sheet,
// "Sheet1", and no styles; SaveAs and Open take the file name but neither writes nor reads a file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode { xlNoChange = 1, xlShared = 2, xlExclusive = 3 }

    public class Application
    {
        private readonly Workbooks _Workbooks = new Workbooks();

        public bool Visible { get; set; }

        public Workbooks Workbooks
        {
            get { return _Workbooks; }
        }

        /// <summary>Closes every open workbook.</summary>
        public void Quit()
        {
            _Workbooks.List.Clear();
        }
    }

    public class Workbooks
    {
        internal readonly List<Workbook> List = new List<Workbook>();

        public Workbook Add(object template)
        {
            Workbook workbook = new Workbook(this, null);
            List.Add(workbook);
            return workbook;
        }

        public Workbook Open(string filename, object updateLinks, object readOnly, object format, object password,
            object writeResPassword, object ignoreReadOnlyRecommended, object origin, object delimiter, object editable,
            object notify, object converter, object addToMru, object local, object corruptLoad)
        {
            Workbook workbook = new Workbook(this, filename);
            List.Add(workbook);
            return workbook;
        }
    }

    public class Workbook
    {
        private readonly Workbooks _Owner;
        private readonly Sheets _Worksheets = new Sheets();
        private readonly Styles _Styles = new Styles(new List<Style>());
        private readonly TableStyles _TableStyles = new TableStyles(new List<TableStyle>());

        internal Workbook(Workbooks owner, string fullName)
        {
            _Owner = owner;
            FullName = fullName;
            _Worksheets.List.Add(new Worksheet("Sheet1"));
        }

        public string FullName { get; private set; }
        public bool Saved { get; private set; }

        public Sheets Worksheets
        {
            get { return _Worksheets; }
        }

        public Styles Styles
        {
            get { return _Styles; }
        }

        public TableStyles TableStyles
        {
            get { return _TableStyles; }
        }

        public void SaveAs(object filename, object fileFormat, object password, object writeResPassword,
            object readOnlyRecommended, object createBackup, XlSaveAsAccessMode accessMode, object conflictResolution,
            object addToMru, object textCodepage, object textVisualLayout, object local)
        {
            FullName = (string)filename;
            Saved = true;
        }

        public void Save()
        {
            Saved = true;
        }

        public void Close(object saveChanges, object filename, object routeWorkbook)
        {
            _Owner.List.Remove(this);
        }
    }

    /// <summary>The worksheets of a workbook, by name or by 1-based index.</summary>
    public class Sheets
    {
        internal readonly List<Worksheet> List = new List<Worksheet>();

        public Worksheet this[object index]
        {
            get
            {
                if (index is int)
                {
                    return List[(int)index - 1];
                }
                foreach (Worksheet sheet in List)
                {
                    if (sheet.Name == (string)index)
                    {
                        return sheet;
                    }
                }
                throw new ArgumentException("No worksheet named " + index);
            }
        }
    }

    public class Worksheet
    {
        internal Worksheet(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public Range get_Range(object cell1, object cell2)
        {
            return new Range();
        }
    }

    /// <summary>The cells between two corners; the stand-in keeps only their format.</summary>
    public class Range
    {
        internal bool OutlineStylesApplied;

        public object Style { get; set; }
        public object ColumnWidth { get; set; }
        public bool MergeCells { get; private set; }

        public void Merge()
        {
            MergeCells = true;
        }

        public void ApplyOutlineStyles()
        {
            OutlineStylesApplied = true;
        }
    }

    public class Style
    {
        public string Name { get; internal set; }
    }

    public class Styles : ReadOnlyCollection<Style>
    {
        internal Styles(IList<Style> list) : base(list) { }
    }

    public class TableStyle
    {
        public string Name { get; internal set; }
    }

    public class TableStyles : ReadOnlyCollection<TableStyle>
    {
        internal TableStyles(IList<TableStyle> list) : base(list) { }
    }
}
