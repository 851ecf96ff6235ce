using System.Windows;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.SecurityServices
{
    /// <summary>
    /// Info box of the log-on host (template part "info"). It starts hidden; the host shows it
    /// when the application reports a message, e.g. that the security database is unreachable.
    /// </summary>
    public class SeriesInfoBase : SeriesBorderBase
    {
        public SeriesInfoBase()
        {
            Visibility = Visibility.Collapsed;
        }
    }
}
