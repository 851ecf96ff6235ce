namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Kind of a marketplace record; the marketplace query asks only for instances. Written into
    /// filter texts as its integer value.
    /// </summary>
    public enum MBSv6InstanceTypeEnum
    {
        Instance = 1
    }
}
