using System;

namespace Quarevel.SELLARIO.Series.Equipment
{
    /// <summary>
    /// View model of the breadcrumb path: the modules of the running application, from which the
    /// path offers a module switch as the navigation bar does.
    /// </summary>
    public class SeriesBreadCrumpPathContext : SeriesNavigationContext
    {
        public SeriesBreadCrumpPathContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID)
        {
        }

        /// <summary>
        /// Fills Moduls; the path calls it once, before it takes this context as DataContext.
        /// </summary>
        public void LoadTestModuls()
        {
            Load();
        }
    }
}
