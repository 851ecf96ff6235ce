using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// The rights a data query grants on its objects (SeriesMarketplaceQuery.FillPermissions reads
    /// them from the user's direct permissions, compared as long), under the ids of the direct
    /// permissions that grant them: adding, editing and deleting in the business hierarchy, and
    /// saving as a product for building products.
    /// </summary>
    public enum SeriesBackbonePermissionsEnum : long
    {
        AddChild = DirectUserPermission.Create_Hierarchy,
        Edit = DirectUserPermission.Edit_Hierarchy,
        SaveAs = DirectUserPermission.BuildProducts,
        Delete = DirectUserPermission.Delete_Hierarchy
    }
}
