/*
 * Form load moments, each with a synchronous and an asynchronous variant, after a NULL default.
 */
namespace Quarevel.SELLARIO.General.Infrastructure
{
    public enum SeriesExtensibleFormEvent
    {
        NULL,
        FormLoadingSync,
        FormLoadingAsync,
        FormLoadedSync,
        FormLoadedAsync,
    }
}
