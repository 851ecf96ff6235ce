/*
 * Pairs the option worker delegate with its argument class, which declares nothing beyond a
 * forwarding constructor.
 */
using System;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for option worker events.
    /// </summary>
    public delegate void SeriesOptionWorker(object sender, SeriesOptionWorkerArgs e);

    public class SeriesOptionWorkerArgs : SeriesWorkerArgs
    {
        /// <summary>
        /// Hands all six values to SeriesWorkerArgs unchanged.
        /// </summary>
        public SeriesOptionWorkerArgs(string command, object dataObject, Guid guid, Type type, int page, string parameter)
            : base(command, dataObject, guid, type, page, parameter)
        {
        }
    }
}
