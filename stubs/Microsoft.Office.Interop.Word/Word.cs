// Stand-in for the Microsoft Office Word COM interop library (Microsoft.Office.Interop.Word), which
// no package registry serves; Word itself is a host program. Only the members that the project
// calls, plain: no Word stands behind it, so a document holds nothing, SaveAs writes no file and
// Open reads none.
namespace Microsoft.Office.Interop.Word
{
    public enum WdSaveFormat { wdFormatXMLDocument = 12 }

    public class Application
    {
        public bool Visible { get; set; }

        public Documents Documents
        {
            get { return new Documents(); }
        }

        public void Quit(ref object saveChanges, ref object originalFormat, ref object routeDocument)
        {
        }
    }

    public class Documents
    {
        public Document Add(ref object template, ref object newTemplate, ref object documentType, ref object visible)
        {
            return new Document();
        }

        public Document Open(ref object fileName, ref object confirmConversions, ref object readOnly, ref object addToRecentFiles,
            ref object passwordDocument, ref object passwordTemplate, ref object revert, ref object writePasswordDocument,
            ref object writePasswordTemplate, ref object format, ref object encoding, ref object visible,
            ref object openAndRepair, ref object documentDirection, ref object noEncodingDialog, ref object xmlTransform)
        {
            return new Document();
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
        public Tables Tables
        {
            get { return new Tables(); }
        }

        /// <summary>
        /// Range returns a fresh Range whose Text stays null until set and reaches no document,
        /// unlike Word, where the range spans the document between start and end.
        /// </summary>
        public Range Range(ref object start, ref object end)
        {
            return new Range();
        }

        public void SaveAs(ref object fileName, ref object fileFormat, ref object lockComments, ref object password,
            ref object addToRecentFiles, ref object writePassword, ref object readOnlyRecommended, ref object embedTrueTypeFonts,
            ref object saveNativePictureFormat, ref object saveFormsData, ref object saveAsAOCELetter, ref object encoding,
            ref object insertLineBreaks, ref object allowSubstitutions, ref object lineEnding, ref object addBiDiMarks)
        {
        }

        public void Close(ref object saveChanges, ref object originalFormat, ref object routeDocument)
        {
        }
    }

    public class Range
    {
        public string Text { get; set; }
    }

    public class Tables
    {
        /// <summary>
        /// Add returns an empty Table and changes nothing, unlike Word, which inserts a table of
        /// that many rows and columns at the range.
        /// </summary>
        public Table Add(Range range, int numRows, int numColumns, ref object defaultTableBehavior, ref object autoFitBehavior)
        {
            return new Table();
        }
    }

    public class Table
    {
    }
}
