/*
 * Declares a templated control with no behaviour of its own; its static constructor makes it take
 * the default style keyed to its own type.
 */
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    public class SeriesBusinessProcessSearchResult : SeriesControlBase
    {
        public SeriesBusinessProcessSearchResult() { }

        static SeriesBusinessProcessSearchResult()
        {
           DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesBusinessProcessSearchResult), new FrameworkPropertyMetadata(typeof(SeriesBusinessProcessSearchResult)));
        }
    }
}
