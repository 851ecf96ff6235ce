namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for page layout worker events.
    /// </summary>
    public delegate void SeriesPageLayoutWorker(object sender, SeriesPageLayoutWorkerArgs e);
}
