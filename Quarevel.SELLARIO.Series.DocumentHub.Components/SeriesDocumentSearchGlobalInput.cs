/*
 * A control with no code behaviour of its own. The static constructor overrides DefaultStyleKey
 * with its own type, so WPF takes its look from the theme style keyed to this class.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;


namespace Quarevel.SELLARIO.Series.DocumentHub.Components
{
    public class SeriesDocumentSearchGlobalInput : SeriesControlBase
    {
        public SeriesDocumentSearchGlobalInput()
        {

        }
        static SeriesDocumentSearchGlobalInput()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesDocumentSearchGlobalInput), new FrameworkPropertyMetadata(typeof(SeriesDocumentSearchGlobalInput)));
        }
    }
}
