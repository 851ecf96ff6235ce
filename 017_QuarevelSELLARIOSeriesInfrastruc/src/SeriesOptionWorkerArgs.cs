namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for option worker events.
    /// </summary>
    public delegate void SeriesOptionWorker(object sender, SeriesOptionWorkerArgs e);
}
