/*
 * Gives paging worker events a delegate and an argument class that adds no fields to
 * SeriesWorkerArgs.
 */
using System;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for paging worker events.
    /// </summary>
    public delegate void SeriesPagingWorker(object sender, SeriesPagingWorkerArgs e);

    public class SeriesPagingWorkerArgs : SeriesWorkerArgs
    {
        /// <summary>
        /// Passes the six values unchanged to the base.
        /// </summary>
        public SeriesPagingWorkerArgs(string command, object dataObject, Guid guid, Type type, int page, string parameter)
            : base(command, dataObject, guid, type, page, parameter)
        {
        }
    }
}
