namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Level of support a marketplace buyer asks for; the account context opens the support request
    /// dialog with one of these.
    /// </summary>
    public enum MBSv6OnlineSupportRequestType
    {
        SingleSupport,
        SecondLevelSupport,
        ThirdLevelSupport
    }
}
