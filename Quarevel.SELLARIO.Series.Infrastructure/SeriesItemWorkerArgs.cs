/*
 * Delegate and argument type for item worker events; the argument class declares no fields of its
 * own.
 */
using System;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for item worker events.
    /// </summary>
    public delegate void SeriesItemWorker(object sender, SeriesItemWorkerArgs e);

    public class SeriesItemWorkerArgs : SeriesWorkerArgs
    {
        /// <summary>
        /// Forwards all six arguments to the base.
        /// </summary>
        public SeriesItemWorkerArgs(string command, object dataObject, Guid guid, Type type, int page, string parameter)
            : base(command, dataObject, guid, type, page, parameter)
        {
        }
    }
}
