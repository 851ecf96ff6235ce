/*
 * Exposes the application's SeriesTypeENUM and a call that tries to dispose a WPF control.
 */
using System.Windows;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public interface ISeriesApp
    {
        SeriesTypeENUM SeriesType { get; set; }
        void TryDisposeControl(Control ctl);
    }
}
