/*
 * Nine item kinds, List to Product, with implicit values 0 to 8, so the default value is List.
 */
namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public enum FavoriteTypes
    {
        List,
        Form,
        Page,
        Employee,
        Contact,
        Hierarchy,
        Process,
        Portal,
        Product
    }
}
