using System;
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
	/// Wishlist view. It subscribes to global clicks when constructed and unsubscribes on Unloaded.
	/// A control that is unloaded and then reloaded resubscribes on Loaded.
	/// </summary>
	public class SeriesMarketplaceWishlist : SeriesControlBase {

		/// <summary>
		/// The context is bound to the tenant and user current at construction time. Later user
		/// changes are not reflected in an existing instance.
		/// </summary>
		private SeriesMarketplaceResultContext ctx =
			  new SeriesMarketplaceResultContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID);


		public SeriesMarketplaceWishlist() {
			// The handler is detached on Unloaded, because the global event would otherwise keep
			// the view alive and keep reacting to clicks.
			Unloaded += new System.Windows.RoutedEventHandler(OnUnload);
			Loaded += new System.Windows.RoutedEventHandler(OnLoad);
			SeriesGlobalContext.ME.RunButtonClick +=
				new SeriesButtonWorker(OnStoreClick);



		}

		private void OnLoad(object sender, RoutedEventArgs e) {
			SeriesGlobalContext.ME.RunButtonClick -=
				new SeriesButtonWorker(OnStoreClick);
			SeriesGlobalContext.ME.RunButtonClick +=
				new SeriesButtonWorker(OnStoreClick);
		}

		void OnUnload(object sender, RoutedEventArgs e) {
			SeriesGlobalContext.ME.RunButtonClick -=
				new SeriesButtonWorker(OnStoreClick);
			// The own context is unsubscribed too unless the frame took it (the frame disposes
			// the context it replaces); left subscribed, it would answer the marketplace's
			// buttons with its own stale cart.
			if (SeriesHelper.GetFrameContext() != ctx) ctx.Dispose();
		}

		static SeriesMarketplaceWishlist() {
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceWishlist), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceWishlist)));

		}


		#region Clicklogik Buttongruppe: "particular_store_marketplace"
		/// <summary>
		/// OnClick()
		/// Diese Methode ist die allgemeine Ziehadresse für alle Button, die als Fähig gekennzeichnet sind, an der Clicklogik teilzunehmen. 
		/// Für jeden Button muss ein Kommando angebeben werden und das Resultat, welches auf diesen Klick letztendlich produziert wird. 
		/// Prinzipiell ist die Logik dadurch in Kommand- bzw. Produktionslogik und Ergebnis/Darstellungslogik aufgeteilt. 
		/// Diese Variante geht davon aus, dass die Darstellung über eine SeriesPageLayoutBase durchgeführt wird. 
		/// Hier kann einfach ein wohldefinierter SeriesPageLayout zusammengebaut werden, in welchen man bestehende 
		/// oder neue Listen, RelatedList, Edit- und Aftereines einfügen kann. Die Darstellung ist dann das Ergebnis eines PageLayouts. 
		/// Diese Komponente geht z.B. davon aus, dass darunter diese Knöpfe im Preoff angezeigt werden können: "StoreAddProposal" 
		/// Für jeden Knopf, der hier von Interesse ist, erscheint normalerweise eine Klicknummer im Code, die später kommentiert wird. 
		/// Im Falle von "StoreAddProposal" etwa "StoreAddProposal" 
		/// Das Schlüsselwort für den gebundenen PropertyBrowser in der Toolbar (Gruppenname "particular_button") ist der selbe wie die 
		/// Optionsnamen, also hier etwa genau: "StoreAddProposal". Man kann auch andere Techniken anwenden um das 
		/// Labeling im Falle verschiedener Sprachen zu berücksichtigen.
		/// </summary>
		/// <param name="e"></param>
		private void OnStoreClick(object sender, SeriesButtonWorkerArgs e) {
			// Another listener already consumed the click, so do nothing. All global click
			// listeners see every click.
			if (e.Handled) return;
			// Without a master page and a frame in the visual tree there is nowhere to show the
			// result, so the click is ignored and stays unhandled.
			ISeriesMasterPage ma = SeriesHelper.TryFindIMasterPage(this);
			if (ma == null)
				return;
			ISeriesFrame fr = SeriesHelper.TryFindIFrame(this);
			if (fr == null)
				return;

			// Definiere einen Standardkopf für fast alle Fälle
			SeriesPageLayoutBase SeriesOut = SeriesMarketplaceSingle.ME.GetStandardPageLayout();
			// The layout is built and configured but never assigned. Only the StoreAddProposal
			// branch changes what is displayed.
			SeriesOut.PageLayoutType = SeriesPageLayoutType.RelatedEdit;


			// In Fällen wo der Kopf nicht "pflegeleicht" ist, hier ändern nach Bedarf (eine Variable weiter unten)

			#region Produktion am Marketplace

			// Only this command marks the click handled. Other commands still reach later
			// listeners.
			if (e.Command == "StoreAddProposal") {
				ctx.Account = SeriesMarketplaceSingle.ME.OnlineAccount; // Macht Probleme (wenn das Offline-OnlineAccount in den LocalContext kommt) - deshalb Online!!
				// The online account is set on the context before it is handed to the frame, so
				// bindings see the account from the start.
				fr.SetContext(ctx, false);
				ma.Action = new SeriesMarketplaceStoreAddProposal();
				e.Handled = true;
			}

			#endregion



		}
		#endregion

	}
}
