using System;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// Occurs when a File is too large
    /// </summary>
    public class SELLARIOFileSizeException : SELLARIOException
    {
        /// <summary>
        /// Instantiates a new instance of the SELLARIOFileSizeException class
        /// </summary>
        public SELLARIOFileSizeException() { this.WriteFileErrorLog(); }
        /// <summary>
        /// Instantiates a new instance of the SELLARIOFileSizeException class
        /// </summary>
        /// <param name="message">Message to add to the Exception</param>
        public SELLARIOFileSizeException(string message) : base(message) { this.WriteFileErrorLog(); }
        /// <summary>
        /// Instantiates a new instance of the SELLARIOFileSizeException class
        /// </summary>
        /// <param name="message">Message to add to the Exception</param>
        /// <param name="inner">parent exception</param>
        public SELLARIOFileSizeException(string message, Exception inner) : base(message, inner) { this.WriteFileErrorLog(); }
    } // End of Class
}
