/*
 * Defines the language worker callback type and a matching SeriesWorkerArgs subclass with no
 * fields of its own.
 */
using System;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for language worker events.
    /// </summary>
    public delegate void SeriesLanguageWorker(object sender, SeriesLanguageWorkerArgs e);

    public class SeriesLanguageWorkerArgs : SeriesWorkerArgs
    {
        /// <summary>
        /// Passes each parameter, in order, to the base.
        /// </summary>
        public SeriesLanguageWorkerArgs(string command, object dataObject, Guid guid, Type type, int page, string parameter)
            : base(command, dataObject, guid, type, page, parameter)
        {
        }
    }
}
