namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for task worker events.
    /// </summary>
    public delegate void SeriesTaskWorker(object sender, SeriesTaskWorkerArgs e);
}
