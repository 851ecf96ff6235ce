namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for list worker events.
    /// </summary>
    public delegate void SeriesListWorker(object sender, SeriesListWorkerArgs e);
}
