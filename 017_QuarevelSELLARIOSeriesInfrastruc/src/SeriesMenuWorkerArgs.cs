namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for menu worker events.
    /// </summary>
    public delegate void SeriesMenuWorker(object sender, SeriesMenuWorkerArgs e);
}
