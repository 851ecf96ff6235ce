using System;
using System.Diagnostics;
using System.IO;
namespace Quarevel.SELLARIO.General.Infrastructure
{
    public static class SELLARIOTracing
    {
        public static System.Diagnostics.XmlWriterTraceListener Listener;
        public static bool IsLoggingActivated;        

        /// <summary>
        /// Constructor
        /// </summary>
        static SELLARIOTracing()
        {
            IsLoggingActivated = false;
            // The file name holds today's date in the current culture's short format, so a new
            // file starts each day; any slashes in that format are replaced with dashes so the
            // name stays a single file. OpenOrCreate does not truncate, so rewriting an existing day's file
            // overwrites from its start.
            FileStream fs = new FileStream(SELLARIOFileIO.GetExecutionPath() + "\\" + DateTime.Now.Date.ToShortDateString().Replace('/', '-') + "-" + "trace.xml", FileMode.OpenOrCreate);            
            Listener = new XmlWriterTraceListener(fs);
            Trace.Listeners.Add(Listener);
            // Every trace write is flushed at once, so the file holds complete output even if the
            // process ends abruptly.
            Trace.AutoFlush = true;  

        }

        /// <summary>
        /// WriteLine on TraceListener
        /// Note: Activate and deactivate the logging with the property IsLoggingActivated
        /// </summary>
        /// <param name="content"></param>
        public static void WriteLine(string content)
        {
            // Logging starts switched off; callers must set IsLoggingActivated to true before
            // anything is written.
            if (SELLARIOTracing.IsLoggingActivated)
            {
                Listener.WriteLine(content);
            }
        }

        /// <summary>
        /// Remove method for the Listener
        /// </summary>
        public static void RemoveListener()
        {
            // The listener stays registered and its file open; this only flushes pending output.
            Trace.Flush();
            Listener.Flush();
        }

        /// <summary>
        /// WriteTracing
        /// </summary>
        public static string WriteTracing(string Text2Append)
        {
            return string.Empty;
        }


    }//Eof Class
}//Eof Namespace
