namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// How completely a data query fills the objects it returns: the reduced set of a related list
    /// (BrowserRelation, the default of SearchRelated) or every field (Complete).
    /// </summary>
    public enum MBSv6FilterParameterSetKeyEnum
    {
        BrowserRelation,
        Complete
    }
}
