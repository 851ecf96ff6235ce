namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for related-item worker events.
    /// </summary>
    public delegate void SeriesRelatedItemWorker(object sender, SeriesRelatedItemWorkerArgs e);
}
