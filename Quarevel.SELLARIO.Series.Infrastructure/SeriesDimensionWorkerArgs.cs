/*
 * Supplies the dimension worker delegate and its event argument class, which derives from
 * SeriesWorkerArgs and declares no fields.
 */
using System;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for dimension worker events.
    /// </summary>
    public delegate void SeriesDimensionWorker(object sender, SeriesDimensionWorkerArgs e);

    public class SeriesDimensionWorkerArgs : SeriesWorkerArgs
    {
        /// <summary>
        /// Each parameter goes unchanged to the base.
        /// </summary>
        public SeriesDimensionWorkerArgs(string command, object dataObject, Guid guid, Type type, int page, string parameter)
            : base(command, dataObject, guid, type, page, parameter)
        {
        }
    }
}
