using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Edit;
using Quarevel.SELLARIO.Series.Controls.List;
using Quarevel.SELLARIO.Series.Equipment;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Extensible.Services;
using Quarevel.SELLARIO.v6.Security.Services;
using MBSv6MPSolution = Quarevel.SELLARIO.Series.Infrastructure.OnlineServices.MBSv6MPSolution;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents {
	/// <summary>
	/// Seller production page. Each production-step command rebuilds the master page content around
	/// the shared production context.
	/// </summary>
	public class SeriesProductionOverview : SeriesControlBase {


		/// <summary>
		/// The context of the production page holding this control, taken from its frame on each
		/// click, so the step pages show the same solutions.
		/// </summary>
		private SeriesMarketplaceProductionContext ctx;

		public SeriesProductionOverview() {
			// This subscription is never removed in the shown code, so the instance stays attached
			// to the global event.
			SeriesGlobalContext.ME.RunButtonClick +=
				new SeriesButtonWorker(OnSolutionClick);

		}

		static SeriesProductionOverview() {
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesProductionOverview), new FrameworkPropertyMetadata(typeof(SeriesProductionOverview)));

		}

		#region Clicklogik Buttongruppe: "particular_production"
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
		/// Das Schlüsselwort für den gebundenen PropertyBrowser in der Toolbar (Gruppenname "particular_production") ist der selbe wie die 
		/// Optionsnamen, also hier etwa genau: "Editieren", "Löschen", "F:Begehung senden". Man kann auch andere Techniken anwenden um das 
		/// Labeling im Falle verschiedener Sprachen zu berücksichtigen.
		/// </summary>
		/// <param name="e"></param>
		private void OnSolutionClick(object sender, SeriesButtonWorkerArgs e) {
			// Skips clicks already taken by another listener.
			if (e.Handled) return;

			SeriesApplication appScc = SeriesHelper.GetApplication();
			// The application supplies the hierarchical config GUIDs passed by ref to the
			// related-list builder below, so nothing proceeds without it.
			if (appScc == null) return;
			ISeriesMasterPage ma = SeriesHelper.TryFindIMasterPage(this);
			if (ma == null) return;

			// Definiere einen Standardkopf für fast alle Fälle
			SeriesPageLayoutBase SeriesOut = SeriesMarketplaceSingle.ME.GetStandardPageLayout();

			// In Fällen wo der Kopf nicht "pflegeleicht" ist, hier ändern nach Bedarf (eine Variable weiter unten)

			ISeriesFrame fr = SeriesHelper.TryFindIFrame(this);
			// Without a frame the context cannot be attached, so the click is dropped before any
			// account lookup happens.
			if (fr == null) return;
			ctx = fr.GetContext() as SeriesMarketplaceProductionContext;
			if (ctx == null) return;

			// The online account is resolved lazily, on the first click that needs it. It may
			// still be null afterwards, and that null is passed on into the context.
			if (SeriesMarketplaceSingle.ME.OnlineAccount == null) {
				// Online-Account ermitteln
				SeriesMarketplaceAccountPicker.SetAccount();
			}

			ctx.Account = SeriesMarketplaceSingle.ME.OnlineAccount; // Macht Probleme (wenn das Offline-OnlineAccount in den LocalContext kommt) - deshalb Online!!
			// The context must be set before any layout is built, because the lists below bind to
			// its properties by name.
			fr.SetContext(ctx, false);


			#region Produktion am Marketplace
			// The step pages share one shape: a solution list bound to SolutionItems and
			// SelectedSolution, a step-specific editor, and optional related lists. These branches
			// do not set e.Handled, so other listeners still receive the command.
			if (e.Command == "SolutionDefinition") {
				SeriesOut = SeriesLayoutHelper.SeriesBuildPL(SeriesPageLayoutType.RelatedEdit, ctx);
				// Same header flags for every step page, so the pages look alike; individual mode
				// lets New reach the production context without a form.
				SeriesLayoutHelper.SeriesBuild_PL_Header(SeriesOut, null, null, null, false, false, true, true, true, true);
				SeriesListContainer solutionList = new SeriesListContainer();
				solutionList.Title = "Solutions";
				// The binding names are property paths on the context set above. Renaming them on
				// the context breaks the binding without a compile error.
				solutionList.ItemsSourceBinding = "SolutionItems"; //Logik oben oder dortig imperativ / funktional
				solutionList.SelectedItemBinding = "SelectedSolution";
				solutionList.ListType = SeriesListType.ListView;
				solutionList.ListDataTemplate = SeriesHelper.GetDataTemplateByString(MBSv6MPSolution.GetListTemplate());
				SeriesOut.List = solutionList;
				SeriesOut.Edit = new SeriesMarketplaceProductionDefine();

				List<MBSv6RelatedList> rlls = new List<MBSv6RelatedList>();
				// ItemType tags each related list. AddType null on every entry here.
				rlls.Add(new MBSv6RelatedList() { Title = "Features", ItemsSource = "FeatureItems", SelectedItem = "SelectedFeature", ItemType = "feature", AddType = null, IsNewVisible = true, IsDeleteVisible = true });
				rlls.Add(new MBSv6RelatedList() { Title = "Product Images", ItemsSource = "ImageItems", SelectedItem = "SelectedImage", ItemType = "image", AddType = null, IsNewVisible = true, IsDeleteVisible = true });

				// The related lists are appended after List and Edit are assigned, and the app
				// config GUIDs are passed by ref, so the builder may replace them.
				SeriesLayoutHelper.SeriesBuild_PL_Related(SeriesOut, null, ref appScc._hierarchicalAppConfigGUIDS, rlls, false, "Wrapping", "Related");


				SeriesMarketplaceProductionAnnounchNewSolution SeASs = new SeriesMarketplaceProductionAnnounchNewSolution();
				// The announcement control is placed after the related lists, only on the
				// definition step.
				SeriesOut.AfterRelated = SeASs;

				ma.Content = SeriesOut;
			}

			// The planning step is laid out like definition, but its related lists are categories
			// and keywords and it has no after-related control.
			if (e.Command == "SolutionPlan") {
				SeriesOut = SeriesLayoutHelper.SeriesBuildPL(SeriesPageLayoutType.RelatedEdit, ctx);
				SeriesLayoutHelper.SeriesBuild_PL_Header(SeriesOut, null, null, null, false, false, true, true, true, true);
				SeriesListContainer solutionList = new SeriesListContainer();
				solutionList.Title = "Solutions";
				solutionList.ItemsSourceBinding = "SolutionItems"; //Logik oben oder dortig imperativ / funktional
				solutionList.SelectedItemBinding = "SelectedSolution";
				solutionList.ListType = SeriesListType.ListView;
				solutionList.ListDataTemplate = SeriesHelper.GetDataTemplateByString(MBSv6MPSolution.GetListTemplate());
				SeriesOut.List = solutionList;
				SeriesOut.Edit = new SeriesMarketplaceProductionPlan();

				List<MBSv6RelatedList> rlls = new List<MBSv6RelatedList>();
				rlls.Add(new MBSv6RelatedList() { Title = "Categories", ItemsSource = "CategoryItems", SelectedItem = "SelectedCategory", ItemType = "category", AddType = null, IsNewVisible = true, IsDeleteVisible = false });
				rlls.Add(new MBSv6RelatedList() { Title = "Keywords", ItemsSource = "KeywordItems", SelectedItem = "SelectedKeyword", ItemType = "keyword", AddType = null, IsNewVisible = true, IsDeleteVisible = false });

				SeriesLayoutHelper.SeriesBuild_PL_Related(SeriesOut, null, ref appScc._hierarchicalAppConfigGUIDS, rlls, false, "Wrapping", "Related");


				ma.Content = SeriesOut;
			}

			if (e.Command == "SolutionPricing") {
				SeriesOut = SeriesLayoutHelper.SeriesBuildPL(SeriesPageLayoutType.RelatedEdit, ctx);
				SeriesLayoutHelper.SeriesBuild_PL_Header(SeriesOut, null, null, null, false, false, true, true, true, true);
				SeriesListContainer solutionList = new SeriesListContainer();
				solutionList.Title = "Solutions";
				solutionList.ItemsSourceBinding = "SolutionItems"; //Logik oben oder dortig imperativ / funktional
				solutionList.SelectedItemBinding = "SelectedSolution";
				solutionList.ListType = SeriesListType.ListView;
				solutionList.ListDataTemplate = SeriesHelper.GetDataTemplateByString(MBSv6MPSolution.GetListTemplate());
				SeriesOut.List = solutionList;
				SeriesMarketplaceProductionProductPricing edit = new SeriesMarketplaceProductionProductPricing();
				// The pricing step puts the cost calculator directly in Related instead of
				// building related lists.
				SeriesMarketplaceProductionPricingCostsCalc related = new SeriesMarketplaceProductionPricingCostsCalc();
				SeriesOut.Edit = edit;
				SeriesOut.Related = related;

				ma.Content = SeriesOut;
			}

			if (e.Command == "SolutionTestValidation") {
				SeriesOut = SeriesLayoutHelper.SeriesBuildPL(SeriesPageLayoutType.RelatedEdit, ctx);
				SeriesLayoutHelper.SeriesBuild_PL_Header(SeriesOut, null, null, null, false, false, true, true, true, true);
				SeriesListContainer solutionList = new SeriesListContainer();
				solutionList.Title = "Solutions";
				solutionList.ItemsSourceBinding = "SolutionItems"; //Logik oben oder dortig imperativ / funktional
				solutionList.SelectedItemBinding = "SelectedSolution";
				solutionList.ListType = SeriesListType.ListView;
				solutionList.ListDataTemplate = SeriesHelper.GetDataTemplateByString(MBSv6MPSolution.GetListTemplate());
				SeriesOut.List = solutionList;

				SeriesMarketplaceProductionTestValidate edit = new SeriesMarketplaceProductionTestValidate();
				// The test step puts the result view directly in Related, again without related
				// lists.
				SeriesMarketingProductionTestResult related = new SeriesMarketingProductionTestResult();
				SeriesOut.Edit = edit;
				SeriesOut.Related = related;



				ma.Content = SeriesOut;
			}

			if (e.Command == "SolutionConstruction") {
				SeriesOut = SeriesLayoutHelper.SeriesBuildPL(SeriesPageLayoutType.RelatedEdit, ctx);
				SeriesLayoutHelper.SeriesBuild_PL_Header(SeriesOut, null, null, null, false, false, true, true, true, true);
				SeriesListContainer solutionList = new SeriesListContainer();
				solutionList.Title = "Solutions";
				solutionList.ItemsSourceBinding = "SolutionItems"; //Logik oben oder dortig imperativ / funktional
				solutionList.SelectedItemBinding = "SelectedSolution";
				solutionList.ListType = SeriesListType.ListView;
				solutionList.ListDataTemplate = SeriesHelper.GetDataTemplateByString(MBSv6MPSolution.GetListTemplate());
				SeriesOut.List = solutionList;

				SeriesOut.Edit = new SeriesMarketplaceProductionUpload();

				List<MBSv6RelatedList> rlls2 = new List<MBSv6RelatedList>();
				rlls2.Add(new MBSv6RelatedList() { Title = "Form Definition", ItemsSource = "PackageFormsItems", SelectedItem = "SelectedForm", ItemType = "formdefinition", AddType = null, IsNewVisible = false, IsDeleteVisible = false });
				// The solution parts are shown with New and Delete hidden: no operation adds a part
				// to a solution or takes it out.
				rlls2.Add(new MBSv6RelatedList() { Title = "Columns", ItemsSource = "PackageColumnsItems", SelectedItem = "SelectedColumn", ItemType = "columndefinition", AddType = null, IsNewVisible = false, IsDeleteVisible = false });
				rlls2.Add(new MBSv6RelatedList() { Title = "Associations", ItemsSource = "PackageAssociationItems", SelectedItem = "SelectedAssociation", ItemType = "association", AddType = null, IsNewVisible = false, IsDeleteVisible = false });
				rlls2.Add(new MBSv6RelatedList() { Title = "Custom Control", ItemsSource = "PackageCustomControlsItems", SelectedItem = "SelectedCustomControl", ItemType = "customcontrol", AddType = null, IsNewVisible = false, IsDeleteVisible = false });
				rlls2.Add(new MBSv6RelatedList() { Title = "Custom Event", ItemsSource = "PackageCustomEventsItems", SelectedItem = "SelectedCustomEvent", ItemType = "customevent", AddType = null, IsNewVisible = false, IsDeleteVisible = false });

				SeriesLayoutHelper.SeriesBuild_PL_Related(SeriesOut, null, ref appScc._hierarchicalAppConfigGUIDS, rlls2, false, "Wrapping", "Related");


				ma.Content = SeriesOut;
			}

			// The publish step has only the list and the editor, with no related section.
			if (e.Command == "SolutionPublish") {
				SeriesOut = SeriesLayoutHelper.SeriesBuildPL(SeriesPageLayoutType.RelatedEdit, ctx);
				SeriesLayoutHelper.SeriesBuild_PL_Header(SeriesOut, null, null, null, false, false, true, true, true, true);
				SeriesListContainer solutionList = new SeriesListContainer();
				solutionList.Title = "Solutions";
				solutionList.ItemsSourceBinding = "SolutionItems"; //Logik oben oder dortig imperativ / funktional
				solutionList.SelectedItemBinding = "SelectedSolution";
				solutionList.ListType = SeriesListType.ListView;
				solutionList.ListDataTemplate = SeriesHelper.GetDataTemplateByString(MBSv6MPSolution.GetListTemplate());
				SeriesOut.List = solutionList;
				SeriesOut.Edit = new SeriesMarketplaceProductionPublish();

				ma.Content = SeriesOut;
			}

			// This shows the untouched standard layout and is the only command here that marks the
			// click handled.
			if (e.Command == "StartSelling") {
				ma.Content = SeriesOut;
				e.Handled = true;
			}

			#endregion



		}
		#endregion


	}
}
