using System;
using System.IO;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// Plain text files beside the executing assembly (error and install logs) and the reading of text files.
    /// </summary>
    public static class SELLARIOErrorLogging
    {
        /// <summary>
        /// Appends the text as one line to filename.extension in the execution folder, creating the file when absent.
        /// </summary>
        public static void CreateOrAppendFileWithSimpleText(string filename, string extension, string text)
        {
            SELLARIOFileIO.CreateFile(text, SELLARIOFileIO.GetExecutionPath(), filename, extension);
        }

        /// <summary>
        /// Appends the text as one line to the file at the given path, creating the file when absent.
        /// </summary>
        public static void CreateAndAppendSimpleTextFile(string path, string text)
        {
            File.AppendAllText(path, text + Environment.NewLine);
        }

        /// <summary>
        /// The whole text of the file, or null when it does not exist.
        /// </summary>
        public static string ReadFile(FileInfo file)
        {
            if (file == null || !file.Exists)
            {
                return null;
            }
            return File.ReadAllText(file.FullName);
        }
    }
}
