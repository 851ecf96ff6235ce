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
        // The modes under the names the parts test: the management client's database-hosted
        // mode is also its file-hosted (File, XML), core and standard mode; the setup's master
        // page mode is its minimal, light mode; the consoles' manual mode is their service mode.
        File = DB,
        XML = File,
        Core = DB,
        QuarevelStandard = DB,
        Minimalistic = MasterPage,
        LightMode = MasterPage,
        Service = Manual
    }
}
