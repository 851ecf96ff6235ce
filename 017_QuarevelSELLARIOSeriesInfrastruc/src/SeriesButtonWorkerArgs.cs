namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for button worker events.
    /// </summary>
    public delegate void SeriesButtonWorker(object sender, SeriesButtonWorkerArgs e);
}
