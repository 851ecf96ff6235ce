using System.Windows;

namespace Quarevel.SELLARIO.Series.Controls.Base
{
    /// <summary>
    /// Holds the window that SeriesControlBase.Show opened last; the programs put a new master page
    /// into it when they change pages.
    /// </summary>
    public static class SeriesWindowHelper
    {
        public static Window wd;
    }
}
