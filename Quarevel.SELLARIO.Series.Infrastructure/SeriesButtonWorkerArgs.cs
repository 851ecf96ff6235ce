/*
 * Declares the button worker callback and its argument type, a SeriesWorkerArgs subclass that
 * declares no fields.
 */
using System;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for button worker events.
    /// </summary>
    public delegate void SeriesButtonWorker(object sender, SeriesButtonWorkerArgs e);

    public class SeriesButtonWorkerArgs : SeriesWorkerArgs
    {
        /// <summary>
        /// Hands every argument straight to SeriesWorkerArgs.
        /// </summary>
        public SeriesButtonWorkerArgs(string command, object dataObject, Guid guid, Type type, int page, string parameter)
            : base(command, dataObject, guid, type, page, parameter)
        {
        }
    }
}
