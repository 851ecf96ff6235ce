namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for item worker events.
    /// </summary>
    public delegate void SeriesItemWorker(object sender, SeriesItemWorkerArgs e);
}
