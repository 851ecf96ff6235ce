using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
	/// <summary>
	/// Pricing page; all of its look and behaviour come from its default style.
	/// </summary>
	public class SeriesMarketplaceProductionProductPricing : Controls.Base.SeriesControlBase
	{
	    public SeriesMarketplaceProductionProductPricing()
		{

		}

        static SeriesMarketplaceProductionProductPricing()
        {
            // Uses the theme style keyed to this type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceProductionProductPricing), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceProductionProductPricing)));
        }
    }
}
