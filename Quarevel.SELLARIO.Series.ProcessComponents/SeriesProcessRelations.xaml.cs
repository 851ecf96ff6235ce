/*
 * A templated control with no logic of its own. Its static constructor sets the default style key
 * to this type, so WPF applies the style keyed by SeriesProcessRelations; its behaviour comes from
 * SeriesControlBase.
 */
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.v6.Process.Services;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    public class SeriesProcessRelations : SeriesControlBase
    {
        public SeriesProcessRelations()
        {
            
        }

        static SeriesProcessRelations()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesProcessRelations), new FrameworkPropertyMetadata(typeof(SeriesProcessRelations)));
        }
    }
}
