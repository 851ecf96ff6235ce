namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Callback for master page worker events.
    /// </summary>
    public delegate void SeriesMasterPageWorker(object sender, SeriesMasterPageWorkerArgs e);
}
