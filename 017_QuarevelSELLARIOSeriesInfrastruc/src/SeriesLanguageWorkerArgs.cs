namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for language worker events.
    /// </summary>
    public delegate void SeriesLanguageWorker(object sender, SeriesLanguageWorkerArgs e);
}
