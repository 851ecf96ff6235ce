// Stand-in for the Microsoft Office Word COM interop library (Microsoft.Office.Interop.Word), which
// no package registry serves; Word itself is a host program. Only the members that the project
// calls. A document holds its text and tables in memory; SaveAs writes the text as plain text (no
// Word file format) and Open reads a file's text back.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Word
{
    public enum WdSaveFormat { wdFormatDocument = 0, wdFormatText = 2, wdFormatXMLDocument = 12 }

    public class Application
    {
        private readonly Documents _Documents = new Documents();

        public bool Visible { get; set; }

        public Documents Documents
        {
            get { return _Documents; }
        }

        /// <summary>Closes every open document.</summary>
        public void Quit(ref object saveChanges, ref object originalFormat, ref object routeDocument)
        {
            _Documents.List.Clear();
        }
    }

    public class Documents
    {
        internal readonly List<Document> List = new List<Document>();

        public Document Add(ref object template, ref object newTemplate, ref object documentType, ref object visible)
        {
            Document doc = new Document(this, String.Empty);
            List.Add(doc);
            return doc;
        }

        public Document Open(ref object fileName, ref object confirmConversions, ref object readOnly, ref object addToRecentFiles,
            ref object passwordDocument, ref object passwordTemplate, ref object revert, ref object writePasswordDocument,
            ref object writePasswordTemplate, ref object format, ref object encoding, ref object visible,
            ref object openAndRepair, ref object documentDirection, ref object noEncodingDialog, ref object xmlTransform)
        {
            Document doc = new Document(this, File.ReadAllText((string)fileName));
            List.Add(doc);
            return doc;
        }
    }

    public interface _Document
    {
        Tables Tables { get; }
        Range Range(ref object start, ref object end);
        void SaveAs(ref object fileName, ref object fileFormat, ref object lockComments, ref object password,
            ref object addToRecentFiles, ref object writePassword, ref object readOnlyRecommended, ref object embedTrueTypeFonts,
            ref object saveNativePictureFormat, ref object saveFormsData, ref object saveAsAOCELetter, ref object encoding,
            ref object insertLineBreaks, ref object allowSubstitutions, ref object lineEnding, ref object addBiDiMarks);
        void Close(ref object saveChanges, ref object originalFormat, ref object routeDocument);
    }

    public class Document : _Document
    {
        private readonly Documents _Owner;
        private readonly Tables _Tables = new Tables();

        internal Document(Documents owner, string text)
        {
            _Owner = owner;
            Text = text;
        }

        internal string Text;

        public Tables Tables
        {
            get { return _Tables; }
        }

        public Range Range(ref object start, ref object end)
        {
            return new Range(this, Convert.ToInt32(start), Convert.ToInt32(end));
        }

        public void SaveAs(ref object fileName, ref object fileFormat, ref object lockComments, ref object password,
            ref object addToRecentFiles, ref object writePassword, ref object readOnlyRecommended, ref object embedTrueTypeFonts,
            ref object saveNativePictureFormat, ref object saveFormsData, ref object saveAsAOCELetter, ref object encoding,
            ref object insertLineBreaks, ref object allowSubstitutions, ref object lineEnding, ref object addBiDiMarks)
        {
            File.WriteAllText((string)fileName, Text);
        }

        public void Close(ref object saveChanges, ref object originalFormat, ref object routeDocument)
        {
            _Owner.List.Remove(this);
        }
    }

    /// <summary>A span of the document's text from Start to End.</summary>
    public class Range
    {
        private readonly Document _Document;
        private readonly int _Start;
        private int _End;

        internal Range(Document document, int start, int end)
        {
            _Document = document;
            _Start = start;
            _End = end;
        }

        public string Text
        {
            get { return _Document.Text.Substring(_Start, _End - _Start); }
            set
            {
                _Document.Text = _Document.Text.Substring(0, _Start) + value + _Document.Text.Substring(_End);
                _End = _Start + value.Length;
            }
        }
    }

    public class Tables
    {
        private readonly List<Table> _List = new List<Table>();

        public Table Add(Range range, int numRows, int numColumns, ref object defaultTableBehavior, ref object autoFitBehavior)
        {
            Table table = new Table(numRows, numColumns);
            _List.Add(table);
            return table;
        }
    }

    public class Table
    {
        internal Table(int rows, int columns)
        {
            RowCount = rows;
            ColumnCount = columns;
        }

        internal int RowCount;
        internal int ColumnCount;
    }
}
