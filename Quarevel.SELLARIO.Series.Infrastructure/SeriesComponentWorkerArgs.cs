/*
 * Gives component worker events their own delegate and argument class, which declares no fields
 * itself.
 */
using System;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for component worker events.
    /// </summary>
    public delegate void SeriesComponentWorker(object sender, SeriesComponentWorkerArgs e);

    public class SeriesComponentWorkerArgs : SeriesWorkerArgs
    {
        /// <summary>
        /// Forwards the six values to the base constructor unchecked.
        /// </summary>
        public SeriesComponentWorkerArgs(string command, object dataObject, Guid guid, Type type, int page, string parameter)
            : base(command, dataObject, guid, type, page, parameter)
        {
        }
    }
}
