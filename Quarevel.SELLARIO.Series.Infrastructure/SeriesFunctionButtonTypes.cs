/*
 * Fourteen button kinds, Exit = 1 to Tasks = 14, with NULL = 0 standing for the default value.
 */
namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public enum SeriesFunctionButtonTypes
    {
        NULL = 0,
        Exit,
        Search,
        Options,
        Extensibility,
        Arrow,
        SearchConfig,
        Profile,
        Controls,
        Store,
        Process,
        Hierarchy,
        ClosedClock,
        ProcessInstances,
        Tasks
    }
}
