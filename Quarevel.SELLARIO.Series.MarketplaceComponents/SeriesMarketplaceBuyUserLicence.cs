/*
 * Licence-purchase screen. When its template is applied, it builds a context from the current
 * mandant and user in the global security configuration and makes that context its data source.
 * Unloading disposes both the control and that context.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using Quarevel.SELLARIO.General.Infrastructure;

// Serie
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;


namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
	public class SeriesMarketplaceBuyUserLicence : SeriesControlBase
	{
        private SeriesMarketplaceBuyUserLicenceContext ctx;
        public SeriesMarketplaceBuyUserLicence()
		{
            // The context listens to the global button event; it is disposed when the screen
            // leaves the center, or an older one would answer the next screen's buttons.
            Unloaded += delegate { Dispose(); };
		}

        static SeriesMarketplaceBuyUserLicence()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceBuyUserLicence), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceBuyUserLicence)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // CurrentMandant and CurrentUser are read here, so both must already be set whenever
            // the template is applied.
            this.ctx = new SeriesMarketplaceBuyUserLicenceContext(Quarevel.SELLARIO.v6.Security.Services.GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, Quarevel.SELLARIO.v6.Security.Services.GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
            if (this.ctx != null)
            {
                DataContext = ctx;
            }
        }
        public override void Dispose()
        {
            base.Dispose();
            // ctx is still null when Dispose runs before any template was applied, hence the
            // check.
            if (ctx != null) ctx.Dispose();
        }
	}
}
