/*
 * Control with no behaviour of its own. Everything it shows comes from the theme style keyed to
 * its type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
	public class SeriesMarketplaceAccountInstallDownload : SeriesControlBase
	{
        public SeriesMarketplaceAccountInstallDownload()
		{
		}

        static SeriesMarketplaceAccountInstallDownload()
        {
            // Without this override, WPF would look up the style of the base class and never apply
            // one written for this control.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceAccountInstallDownload), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceAccountInstallDownload)));
        }
	}
}
