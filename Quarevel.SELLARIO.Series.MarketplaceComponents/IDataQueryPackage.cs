namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// What a data query asks for besides the matchcode: the filter text (Where, with placeholders
    /// such as [Mandant]) and how completely the objects are to be filled.
    /// </summary>
    public interface IDataQueryPackage
    {
        string Where { get; set; }

        MBSv6FilterParameterSetKeyEnum FilterParameterSetKey { get; set; }
    }
}
