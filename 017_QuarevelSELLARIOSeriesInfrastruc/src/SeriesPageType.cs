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
        FullFrame
    }
}
