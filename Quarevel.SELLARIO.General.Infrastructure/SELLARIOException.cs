using System;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// Base of the product's own exceptions; WriteFileErrorLog writes the message to the error log.
    /// </summary>
    public class SELLARIOException : Exception
    {
        public SELLARIOException() { }

        public SELLARIOException(string message) : base(message) { }

        public SELLARIOException(string message, Exception inner) : base(message, inner) { }

        public void WriteFileErrorLog()
        {
            WriteFileErrorLog(this.Message);
        }

        public static void WriteFileErrorLog(string message)
        {
            SELLARIOLogging.WriteError(message, "File");
        }
    }
}
