/*
 * Pairs the application worker delegate with its argument type, adding no state to
 * SeriesWorkerArgs.
 */
using System;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for application-level worker events.
    /// </summary>
    public delegate void SeriesApplicationWorker(object sender, SeriesApplicationWorkerArgs e);

    public class SeriesApplicationWorkerArgs : SeriesWorkerArgs
    {
        /// <summary>
        /// Passes all six arguments unchanged, in order, to the base constructor.
        /// </summary>
        public SeriesApplicationWorkerArgs(string command, object dataObject, Guid guid, Type type, int page, string parameter)
            : base(command, dataObject, guid, type, page, parameter)
        {
        }
    }
}
