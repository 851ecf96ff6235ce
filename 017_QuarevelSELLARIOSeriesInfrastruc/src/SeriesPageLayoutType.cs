namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// NULL = 0 means "no layout". BuildPageLayout receives these values.
    /// </summary>
    public enum SeriesPageLayoutType
    {
        NULL = 0,
        Lines,
        Parts,
        Columns,
        Zones,
        Fields,
        QuadEmpty,
        DoubleUp,
        withList,
        Standard,
        Derivation,
        ZStandard,
        ListAction,
        NormalView,
        Tab,
        NTAB,
        Product,
        RelatedEdit
    }
}
