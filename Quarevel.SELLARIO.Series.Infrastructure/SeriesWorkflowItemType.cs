/*
 * Five workflow item kinds numbered from Start = 0, so the default value is Start.
 */
namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public enum SeriesWorkflowItemType
    {
        Start = 0,
        End,
        Decision,
        Activity,
        Role
    }
}
