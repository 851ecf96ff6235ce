using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Edit;
using Quarevel.SELLARIO.Series.Equipment;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Extensible.Services;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents {
	/// <summary>
	/// Store overview. Its context is attached when the template is applied, not when the control
	/// is constructed.
	/// </summary>
	public class SeriesStoreOverview : SeriesControlBase {

		private SeriesMarketplaceResultContext ctx =
		  new SeriesMarketplaceResultContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID);

		public SeriesStoreOverview() {
		}


		static SeriesStoreOverview() {
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesStoreOverview), new FrameworkPropertyMetadata(typeof(SeriesStoreOverview)));

		}

		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			// Needs the visual tree, which is why this runs in OnApplyTemplate. If no frame is
			// found, the context is silently not set.
			ISeriesFrame fr = SeriesHelper.TryFindIFrame(this);
			if (fr == null) return;
			fr.SetContext(ctx, false);
			// A frame that already holds a result context (DisplayStore puts one there) keeps it;
			// the own context is then unsubscribed, or it would answer the store's buttons first.
			if (fr.GetContext() != ctx) ctx.Dispose();
		}
	}
}
