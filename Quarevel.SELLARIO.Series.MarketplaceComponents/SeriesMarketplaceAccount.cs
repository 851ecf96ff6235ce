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
	/// Account page control. It listens to the shared button-click event for as long as it lives,
	/// so every instance must be disposed to drop that subscription.
	/// </summary>
	public class SeriesMarketplaceAccount : SeriesControlBase {

		public SeriesMarketplaceAccount() {
			// Subscribing to the global click event keeps this control reachable from
			// SeriesGlobalContext.ME until Dispose removes the handler.
			SeriesGlobalContext.ME.RunButtonClick +=
			   new SeriesButtonWorker(OnClick);
			
		}
		/// <summary>
		/// The finalizer calls Dispose. While the global event still holds a reference to this
		/// control, the finalizer cannot run, so an explicit Dispose is still required.
		/// </summary>
		~SeriesMarketplaceAccount() { Dispose(); }
		static SeriesMarketplaceAccount() {
			// Points WPF at the default style keyed by this type. Without it the control would use
			// the base class template.
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceAccount), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceAccount)));

		}
		#region Clicklogik Buttongruppe: "separated_button"
		/// <summary>
		/// OnClick()
		///	Diese Methode ist die allgemeine Ziehadresse für alle Button, die als Fähig gekennzeichnet sind, an der Clicklogik teilzunehmen. 
		/// Für jeden Button muss ein Kommando angebeben werden und das Resultat, welches auf diesen Klick letztendlich produziert wird. 
		/// Prinzipiell ist die Logik dadurch in Kommand- bzw. Produktionslogik und Ergebnis/Darstellungslogik aufgeteilt. 
		/// Diese Variante geht davon aus, dass die Darstellung über eine SeriesPageLayoutBase durchgeführt wird. 
		/// Hier kann einfach ein wohldefinierter SeriesPageLayout zusammengebaut werden, in welchen man bestehende 
		/// oder neue Listen, RelatedList, Edit- und Aftereines einfügen kann. Die Darstellung ist dann das Ergebnis eines PageLayouts. 
		/// Diese Komponente geht z.B. davon aus, dass oben diese Knöpfe im Matching angezeigt werden können: "Editieren", "Löschen", "F:Begehung senden" 
		/// Für jeden Knopf, der hier von Interesse ist, erscheint normalerweise eine Klicknummer im Code, die später kommentiert wird. 
		/// Im Falle von "Editieren" etwa "Edit" und im Falle von "F:Begehung senden" etwa "SendRealEstateDrive" 
		/// Das Schlüsselwort für den gebundenen PropertyBrowser in der Toolbar (Gruppenname "separated_button") ist der selbe wie die 
		/// Optionsnamen, also hier etwa genau: "Editieren", "Löschen", "F:Begehung senden". Man kann auch andere Techniken anwenden um das 
		/// Labeling im Falle verschiedener Sprachen zu berücksichtigen.
		/// </summary>
		/// <param name="e"></param>
		private void OnClick(object sender, SeriesButtonWorkerArgs e) {
			// No command is handled here yet, so clicks pass through untouched for other
			// listeners.
			if (e.Handled) { }
		}
		#endregion
		/// <summary>
		/// Removing a new delegate built on the same target and method detaches the handler added
		/// in the constructor. Delegate equality compares target and method, not the instance.
		/// </summary>
		public override void Dispose() {
			base.Dispose();
			SeriesGlobalContext.ME.RunButtonClick -=
			   new SeriesButtonWorker(OnClick);
		}
	}
}
