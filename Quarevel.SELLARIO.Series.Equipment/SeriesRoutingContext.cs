using System;

namespace Quarevel.SELLARIO.Series.Equipment
{
    /// <summary>
    /// View model of the routing view: the modules the current user may open, loaded when the
    /// view builds it. Choosing one switches the host's module, as in the navigation bar, and
    /// choosing one of that module's forms opens it.
    /// </summary>
    public class SeriesRoutingContext : SeriesNavigationContext
    {
        public SeriesRoutingContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID)
        {
            Load();
        }
    }
}
