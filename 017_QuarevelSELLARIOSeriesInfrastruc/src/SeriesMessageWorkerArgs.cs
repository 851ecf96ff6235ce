namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for message worker events.
    /// </summary>
    public delegate void SeriesMessageWorker(object sender, SeriesMessageWorkerArgs e);
}
