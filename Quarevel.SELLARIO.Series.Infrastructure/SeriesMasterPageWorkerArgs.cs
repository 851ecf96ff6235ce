/*
 * Provides the master page worker delegate and its event argument class, a SeriesWorkerArgs
 * subclass that declares no fields.
 */
using System;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for master page worker events.
    /// </summary>
    public delegate void SeriesMasterPageWorker(object sender, SeriesMasterPageWorkerArgs e);

    public class SeriesMasterPageWorkerArgs : SeriesWorkerArgs
    {
        /// <summary>
        /// Sends all six arguments to the base.
        /// </summary>
        public SeriesMasterPageWorkerArgs(string command, object dataObject, Guid guid, Type type, int page, string parameter)
            : base(command, dataObject, guid, type, page, parameter)
        {
        }
    }
}
