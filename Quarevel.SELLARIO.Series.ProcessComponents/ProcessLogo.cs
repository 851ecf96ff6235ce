/*
 * A control with no logic of its own; its static constructor makes WPF apply the default style
 * keyed to this type.
 */
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    public class ProcessLogo : SeriesControlBase
    {
        static ProcessLogo()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ProcessLogo),
                new FrameworkPropertyMetadata(typeof(ProcessLogo)));
        }

    }
}
