namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Content is 0, so it is the default page type.
    /// </summary>
    public enum SeriesPageType
    {
        Content,
        UserProfile,
        Administration,
        Search,
        Organizer,
        DocumentSearch,
        Process,
        Business,
        Marketplace,
        FullFrame,
        Overview,
        Generic,
        Edit,
        Custom,
        Standard,
        MarketplaceSearch,
        ElementaryNoType,
        CoreInformation,
        CoreInformationAction,
        CoreDocumentation,
        CoreDocumentationAction
    }
}
