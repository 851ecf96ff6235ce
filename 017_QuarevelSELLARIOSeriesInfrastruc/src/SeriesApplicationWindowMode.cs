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
        Switch,
        AdHoc,
        Secondary,
        Single
    }
}
