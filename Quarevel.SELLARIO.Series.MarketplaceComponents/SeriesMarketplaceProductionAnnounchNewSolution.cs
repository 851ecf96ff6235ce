/*
 * Control with no logic of its own. Its constructors set no state and attach no handlers, so all
 * of its content and layout come from the theme style registered for its type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Infrastructure;

using Quarevel.SELLARIO.v6.Extensible.Services;
using System.Windows.Resources;
using System.Security.Cryptography;
using System.Security;
using Quarevel.SELLARIO.v6.AppHost.Services;

using Quarevel.SELLARIO.Series.Controls.List;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
	public class SeriesMarketplaceProductionAnnounchNewSolution : SeriesControlBase
	{
        public SeriesMarketplaceProductionAnnounchNewSolution()
        {
        }

        static SeriesMarketplaceProductionAnnounchNewSolution()
        {
            // Pointing the default style key at this type makes WPF pick the style defined for it
            // rather than the one for the base control.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceProductionAnnounchNewSolution), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceProductionAnnounchNewSolution)));
        }
	}
}
