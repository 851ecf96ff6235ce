namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// The rights a data query grants on its objects (SeriesMarketplaceQuery.FillPermissions reads
    /// them from the user's direct permissions, compared as long).
    /// </summary>
    public enum SeriesBackbonePermissionsEnum : long
    {
        AddChild = 1,
        Edit = 2,
        SaveAs = 3,
        Delete = 4
    }
}
