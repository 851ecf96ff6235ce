using System;
using System.IO;
using System.Printing;

namespace Quarevel.SELLARIO.General.Infrastructure
{
  public static class SELLARIOPrinting
  {

    /// <summary>
    /// Does nothing if the file is missing, and every exception is swallowed, so callers get no
    /// sign of failure.
    /// </summary>
    public static void PrintXPSDocument(string filename)
    {
      // Create a PrintServer object.
      LocalPrintServer ps = new LocalPrintServer();

      // Retrieve the current default PrintQueue object for the print server.
      PrintQueue pq = LocalPrintServer.GetDefaultPrintQueue(
          );

      // If the file exists, print the file.
      try
      {
        if (File.Exists(filename))
        {
          // This AddJob overload takes the file as an XPS document.
          PrintSystemJobInfo job = pq.AddJob("JobName", filename, false);
        }
      }
      catch (PrintJobException)
      {
      }
      catch (Exception)
      {
      }
    }
  }
}
