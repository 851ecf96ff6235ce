/*
 * Declares the page layout worker delegate and its event argument class, a SeriesWorkerArgs
 * subclass without fields of its own.
 */
using System;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for page layout worker events.
    /// </summary>
    public delegate void SeriesPageLayoutWorker(object sender, SeriesPageLayoutWorkerArgs e);

    public class SeriesPageLayoutWorkerArgs : SeriesWorkerArgs
    {
        /// <summary>
        /// Forwards every argument to the base.
        /// </summary>
        public SeriesPageLayoutWorkerArgs(string command, object dataObject, Guid guid, Type type, int page, string parameter)
            : base(command, dataObject, guid, type, page, parameter)
        {
        }
    }
}
