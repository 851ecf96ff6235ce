/*
 * A templated control with no logic of its own. Its static constructor sets the default style key
 * to this type, so WPF looks up the style keyed by SeriesProcessInformation; everything else comes
 * from SeriesControlBase.
 */
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.List;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.v6.Process.Services;

namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    public class SeriesProcessInformation : SeriesControlBase
    {

        public SeriesProcessInformation()
        {
           
        }

        static SeriesProcessInformation()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesProcessInformation), new FrameworkPropertyMetadata(typeof(SeriesProcessInformation)));
        }
    }
}
