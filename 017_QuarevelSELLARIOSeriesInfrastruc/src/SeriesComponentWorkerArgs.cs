namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for component worker events.
    /// </summary>
    public delegate void SeriesComponentWorker(object sender, SeriesComponentWorkerArgs e);
}
