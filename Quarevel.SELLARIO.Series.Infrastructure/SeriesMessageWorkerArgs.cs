/*
 * Declares the message worker delegate and its argument type, which derives from SeriesWorkerArgs
 * and declares no fields itself.
 */
using System;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for message worker events.
    /// </summary>
    public delegate void SeriesMessageWorker(object sender, SeriesMessageWorkerArgs e);

    public class SeriesMessageWorkerArgs : SeriesWorkerArgs
    {
        /// <summary>
        /// Forwards each parameter unchanged to the base.
        /// </summary>
        public SeriesMessageWorkerArgs(string command, object dataObject, Guid guid, Type type, int page, string parameter)
            : base(command, dataObject, guid, type, page, parameter)
        {
        }
    }
}
