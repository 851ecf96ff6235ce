/*
 * Supplies the navigation worker callback and a SeriesWorkerArgs subclass for its arguments that
 * declares no fields.
 */
using System;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for navigation worker events.
    /// </summary>
    public delegate void SeriesNavigationWorker(object sender, SeriesNavigationWorkerArgs e);

    public class SeriesNavigationWorkerArgs : SeriesWorkerArgs
    {
        /// <summary>
        /// Passes all six arguments through to the base, in order.
        /// </summary>
        public SeriesNavigationWorkerArgs(string command, object dataObject, Guid guid, Type type, int page, string parameter)
            : base(command, dataObject, guid, type, page, parameter)
        {
        }
    }
}
