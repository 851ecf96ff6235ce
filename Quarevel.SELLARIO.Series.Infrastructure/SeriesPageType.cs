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

        /// <summary>
        /// The names under which SeriesLayoutHelper.SeriesBuild_PL_Header keeps the task bar of
        /// the pages the programs build: the overviews of the consoles (Overview), the form pages
        /// with their commands (Generic), the document search (DocumentSearch) and the business
        /// hierarchy with its events (Edit).
        /// </summary>
        CoreInformation = Overview,
        CoreInformationAction = Generic,
        CoreDocumentation = DocumentSearch,
        CoreDocumentationAction = Edit
    }
}
