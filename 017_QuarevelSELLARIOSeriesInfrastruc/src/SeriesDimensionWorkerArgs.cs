namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for dimension worker events.
    /// </summary>
    public delegate void SeriesDimensionWorker(object sender, SeriesDimensionWorkerArgs e);
}
