namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for navigation worker events.
    /// </summary>
    public delegate void SeriesNavigationWorker(object sender, SeriesNavigationWorkerArgs e);
}
