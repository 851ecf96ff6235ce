/*
 * Declares the list worker delegate and its argument class, which derives from SeriesWorkerArgs
 * without adding fields.
 */
using System;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for list worker events.
    /// </summary>
    public delegate void SeriesListWorker(object sender, SeriesListWorkerArgs e);

    public class SeriesListWorkerArgs : SeriesWorkerArgs
    {
        /// <summary>
        /// Forwards every value unchanged to the base.
        /// </summary>
        public SeriesListWorkerArgs(string command, object dataObject, Guid guid, Type type, int page, string parameter)
            : base(command, dataObject, guid, type, page, parameter)
        {
        }
    }
}
