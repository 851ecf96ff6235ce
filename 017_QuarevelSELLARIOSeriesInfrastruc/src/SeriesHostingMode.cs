using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Cloud is 0, so an unassigned value reads as Cloud.
    /// </summary>
    public enum SeriesHostingMode
    {
        Cloud,
        Corporate,
        Local,
        Manual,
        MasterPage,
        DB,
        File,
        Minimalistic,
        QuarevelStandard,
        LightMode,
        Service,
        // The file- and database-hosted modes under the names the navigation reads.
        XML = File,
        Core = DB
    }
}
