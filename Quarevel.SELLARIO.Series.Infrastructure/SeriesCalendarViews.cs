/*
 * Six calendar views, WorkWeek = 0 to EventOverview = 5, so the default value is WorkWeek.
 */
namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public enum SeriesCalendarViews
    {
        WorkWeek,
        Today,
        Day,
        FullWeek,
        Month,
        EventOverview
    }
}
