/*
 * Defines a templated control with no logic of its own; its look comes entirely from a theme
 * style.
 */
#region Using Directives

using System.Windows;
using System.Windows.Controls;

using Quarevel.SELLARIO.Series.Controls.Base;

#endregion

namespace Quarevel.SELLARIO.Series.MarketplaceComponents {
    public class SeriesMarketingProductionTestResult : SeriesControlBase {
        public SeriesMarketingProductionTestResult() {
        }

        static SeriesMarketingProductionTestResult() {
            // Without this override, WPF would apply the base class's default style instead of one
            // keyed by this type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketingProductionTestResult), new FrameworkPropertyMetadata(typeof(SeriesMarketingProductionTestResult)));
        }
    }
}
