/*
 * Menu worker callbacks get their own delegate and argument type, which adds no fields to
 * SeriesWorkerArgs.
 */
using System;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for menu worker events.
    /// </summary>
    public delegate void SeriesMenuWorker(object sender, SeriesMenuWorkerArgs e);

    public class SeriesMenuWorkerArgs : SeriesWorkerArgs
    {
        /// <summary>
        /// Relays the six values to the base, in order.
        /// </summary>
        public SeriesMenuWorkerArgs(string command, object dataObject, Guid guid, Type type, int page, string parameter)
            : base(command, dataObject, guid, type, page, parameter)
        {
        }
    }
}
