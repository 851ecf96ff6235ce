/*
 * Declares the task worker callback and its argument class, a SeriesWorkerArgs subclass that
 * declares no fields.
 */
using System;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for task worker events.
    /// </summary>
    public delegate void SeriesTaskWorker(object sender, SeriesTaskWorkerArgs e);

    public class SeriesTaskWorkerArgs : SeriesWorkerArgs
    {
        /// <summary>
        /// Relays each argument unchanged to the base.
        /// </summary>
        public SeriesTaskWorkerArgs(string command, object dataObject, Guid guid, Type type, int page, string parameter)
            : base(command, dataObject, guid, type, page, parameter)
        {
        }
    }
}
