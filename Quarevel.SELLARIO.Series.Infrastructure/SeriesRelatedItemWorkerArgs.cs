/*
 * Defines the related-item worker delegate and its argument type, which derives from
 * SeriesWorkerArgs and adds no fields.
 */
using System;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for related-item worker events.
    /// </summary>
    public delegate void SeriesRelatedItemWorker(object sender, SeriesRelatedItemWorkerArgs e);

    public class SeriesRelatedItemWorkerArgs : SeriesWorkerArgs
    {
        /// <summary>
        /// Forwards all six parameters, in order, to the base.
        /// </summary>
        public SeriesRelatedItemWorkerArgs(string command, object dataObject, Guid guid, Type type, int page, string parameter)
            : base(command, dataObject, guid, type, page, parameter)
        {
        }
    }
}
