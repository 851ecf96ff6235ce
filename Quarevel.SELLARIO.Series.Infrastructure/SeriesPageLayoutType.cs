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
        NormalView,
        Tab,
        NTAB,
        Product,
        RelatedEdit,
        // The name under which SeriesBuild_PL_List shows the list as a wrapping list: the
        // layout the consoles build for the TechL6 master page.
        ListAction = Derivation
    }
}
