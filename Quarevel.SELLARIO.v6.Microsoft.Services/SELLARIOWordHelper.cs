/*
 * Drives Word through COM interop using one hidden Word.Application held in a static field. The
 * methods that create, open or build a report document quit Word and set that field to null in
 * their finally blocks. CreateProjectReport assembles its document from the helper overloads that
 * place a table and a header at the document's start. The other AddHeader and AddTable overloads
 * close the document and quit Word themselves.
 */
using Microsoft.Office.Interop.Word;
using System;
using System.Reflection;
using Word = Microsoft.Office.Interop.Word;

namespace Quarevel.SELLARIO.v6.Microsoft.Services
{
    public class SELLARIOWordHelper
    {
        /// <summary>
        /// The static initializer creates this instance, so a Word process starts before any method
        /// here first reads the field.
        /// </summary>
        private static Word.Application oWord = new Word.Application(); 

        /// <summary>
        /// Adds a blank document and saves it in wdFormatXMLDocument format under filename exactly
        /// as given, with no extension added. Passing false to Quit tells Word not to save changes.
        /// Any exception returns false.
        /// </summary>
        public static bool CreateWordDocument(string filename)
        {
            object oMissing = System.Reflection.Missing.Value;
            object oFalse = false;
            Word.Documents docs = null;
            Word.Document doc = null;

            try
            {
                oWord.Visible = false;
                
                docs =  oWord.Documents;
                doc = docs.Add(ref oMissing, ref oMissing, ref oMissing, ref oMissing);
                
                object fileName = filename;
                object fileFormat = Word.WdSaveFormat.wdFormatXMLDocument;
            
                doc.SaveAs(ref fileName, ref fileFormat, ref oMissing,
                           ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing,
                           ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing);

                doc.Close(ref oMissing, ref oMissing, ref oMissing);
                oWord.Quit(ref oFalse, ref oMissing, ref oMissing);
            }
            catch (Exception)
            {
                return false;
            }            
            finally
            {
                oWord = null;                
            }

            return true;
        }

        /// <summary>
        /// Returns the document opened from filename, or null if opening throws.
        /// </summary>
        public static Word._Document GetWordDocument(string filename)
        {
            object oMissing = System.Reflection.Missing.Value;
            object oFalse = false;
            Word.Documents docs = null;
            Word.Document doc = null;

            try
            {
                oWord.Visible = false;

                docs = oWord.Documents;
                
                object fileName = filename;
                object fileFormat = Word.WdSaveFormat.wdFormatXMLDocument;

                return docs.Open(ref fileName, ref fileFormat, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing);
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                if (doc != null)
                    doc.Close(ref oMissing, ref oMissing, ref oMissing);
                oWord.Quit(ref oFalse, ref oMissing, ref oMissing);
                oWord = null; 
            }
        }

        /// <summary>
        /// Replaces the collapsed range at offset 0, the document start, with header, then closes
        /// doc and quits the shared Word instance.
        /// </summary>
        public static void AddHeader(Word._Document doc, string header, int pos)
        {            
            object oMissing = System.Reflection.Missing.Value;
            object oFalse = false;
            object striPos = 0;
            object endtPos = 0;
            

            Word.Range r = doc.Range(ref striPos, ref endtPos);
            r.Text = header;

            doc.Close(ref oMissing, ref oMissing, ref oMissing);
            oWord.Quit(ref oFalse, ref oMissing, ref oMissing);
        }

        /// <summary>
        /// Adds a 3-row, 4-column table at the document start, then closes doc and quits Word.
        /// </summary>
        public static void AddTable(Word._Document doc, int pos)
        {
            object oMissing = System.Reflection.Missing.Value;
            object oFalse = false;
            object striPos = 0;
            object endtPos = 0;

            Word.Range r = doc.Range(ref striPos, ref endtPos);
            
            Word.Table aTable = doc.Tables.Add(r, 3, 4, ref oMissing, ref oMissing); 

            doc.Close(ref oMissing, ref oMissing, ref oMissing);
            oWord.Quit(ref oFalse, ref oMissing, ref oMissing);
        }

        /// <summary>
        /// Builds a new document with a table and a "Project Report - " header, then saves it to
        /// FileName. The catch is empty, so the method returns normally whether or not the file was
        /// written.
        /// </summary>
        public static void CreateProjectReport(string FileName, string project)
        {
            object oMissing = System.Reflection.Missing.Value;
            object oFalse = false;
            Word.Documents docs = null;
            Word.Document doc = null;

            try
            {
                oWord.Visible = false;

                docs = oWord.Documents;
                doc = docs.Add(ref oMissing, ref oMissing, ref oMissing, ref oMissing);

                object fileName = FileName;
                object fileFormat = Word.WdSaveFormat.wdFormatXMLDocument;

                // Both calls resolve to the overloads that neither close nor quit: three arguments
                // select (columns, rows), and "" binds to the string format parameter, not the int
                // pos one.
                AddTable(doc, 3, 4);
                AddHeader(doc, "Project Report - " + project, "");
                
                doc.SaveAs(ref fileName, ref fileFormat, ref oMissing,
               ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing,
               ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing);

                doc.Close(ref oMissing, ref oMissing, ref oMissing);
                oWord.Quit(ref oFalse, ref oMissing, ref oMissing);
            }
            catch (Exception)
            {
            }
            finally
            {
                oWord = null;
            }
        }

        public static void AddHeader(Word._Document doc, string header, string format = "")
        {
            object st = 0;
            object end = 0;

            Word.Range r = doc.Range(ref st, ref end);
            r.Text = header;
        }

        /// <summary>
        /// Tables.Add takes rows before columns, so the arguments are swapped here: AddTable(doc,
        /// 3, 4) gives 4 rows of 3 columns.
        /// </summary>
        public static void AddTable(Word._Document doc, int columns, int rows)
        {
            object st = 0;
            object end = 0;

            Word.Range r = doc.Range(ref st, ref end);

            object oMissing = System.Reflection.Missing.Value;

            Word.Table aTable = doc.Tables.Add(r, rows, columns, ref oMissing, ref oMissing);
        }
    }
}
