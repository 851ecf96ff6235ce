namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for paging worker events.
    /// </summary>
    public delegate void SeriesPagingWorker(object sender, SeriesPagingWorkerArgs e);
}
