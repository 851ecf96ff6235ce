namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// NULL = 0 means "unset". It is the default value.
    /// </summary>
    public enum SeriesApplicationWindowMode
    {
        NULL = 0,
        MultiDocument,
        SingleDocument,
        // The names the programs' window switches use: the log-on's Switch and the client's
        // Secondary build the master page, AdHoc and Single the single frame.
        Switch = MultiDocument,
        AdHoc = SingleDocument,
        Secondary = MultiDocument,
        Single = SingleDocument
    }
}
