namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for application-level worker events.
    /// </summary>
    public delegate void SeriesApplicationWorker(object sender, SeriesApplicationWorkerArgs e);
}
