/*
 * Formats each entry as one tab-separated line of local time, kind (LOG or ERROR), title and
 * message. It appends that line to SELLARIO.log in the execution folder and creates the file when
 * it is absent.
 */
using System;
using System.IO;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// Appends log and error lines (time, kind, title, message) to SELLARIO.log beside the executing assembly.
    /// </summary>
    public static class SELLARIOLogging
    {
        private static string LogFilePath
        {
            get { return Path.Combine(SELLARIOFileIO.GetExecutionPath(), "SELLARIO.log"); }
        }

        public static void WriteLog(string message, string title)
        {
            Write("LOG", message, title);
        }

        public static void WriteError(string message, string title)
        {
            Write("ERROR", message, title);
        }

        private static void Write(string kind, string message, string title)
        {
            // The message is the last column, so a tab inside it leaves the earlier columns in
            // place, but a line break splits the entry across lines.
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}\t{3}", DateTime.Now, kind, title, message);
            SELLARIOErrorLogging.CreateAndAppendSimpleTextFile(LogFilePath, line);
        }
    }
}
