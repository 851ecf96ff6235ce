/*
 * Provides a form for adding a feature to a marketplace solution. On load, it fills the template's
 * type combo box with the allowed online customization types. Clicks arrive through the global
 * RunButtonClick event and are told apart by command string. A create validates the inputs, saves
 * the feature, closes the form from the master page's Center and reloads the page's feature
 * gallery.
 */
#region Using Directives

using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Edit;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure.OnlineServices;
using Quarevel.SELLARIO.v6.Extensible.Services;
using Quarevel.SELLARIO.v6.Security.Services;

#endregion

namespace Quarevel.SELLARIO.Series.MarketplaceComponents {
    public class SeriesMarketplaceCreateNewFeature : SeriesControlBase {
        /// <summary>
        /// Callers must set this before the create command; while it is null,
        /// "CreateNewSolutionFeature" does nothing and the click stays unhandled.
        /// </summary>
        MBSv6MPSolution _Solution;
        public MBSv6MPSolution Solution { get { return _Solution; } set { _Solution = value; } }

        public SeriesMarketplaceCreateNewFeature() {
            // Subscribes to a global click event; its own buttons and Dispose (the center stage's
            // Escape or backdrop click) let go, so a closed screen handles no later commands.
            SeriesGlobalContext.ME.RunButtonClick += OnInsertFeature;
            // Deferred to Loaded so the named parts of the applied template can be found.
            Loaded += OnLoaded;
        }

        static SeriesMarketplaceCreateNewFeature() {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceCreateNewFeature), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceCreateNewFeature)));
        }

        void OnLoaded(object sender, RoutedEventArgs e) {
            SeriesComboBox cmbx = (Template.FindName("editType", this) as SeriesEditControl)._ComboBox;

            if (cmbx != null) {
                // The list is cleared before filling, so reloading adds no duplicates; a type is
                // kept only if its Title is in SeriesHelper.AllowedCustomizationTypes.
                cmbx.Items.Clear();
                foreach (MBSv6OnlineCustomizationType FType in SeriesOnlineHelper.WebProxy().GetAllCustomizationTypes())
                    if (SeriesHelper.AllowedCustomizationTypes.Contains(FType.Title))
                        cmbx.Items.Add(FType);
            }
        }

        void OnInsertFeature(object sender, SeriesButtonWorkerArgs e) {
            // Another subscriber has already consumed this click.
            if (e.Handled) return;

            SeriesApplication Application = SeriesHelper.GetApplication();
            if (Application == null) return;

            // Both commands need the master page, whose Center hosts this form; without an
            // application or master page, the click is ignored.
            SeriesMasterPageBase MasterPage = Application.GetMasterPage() as SeriesMasterPageBase;
            if (MasterPage == null) return;

            if (e.Command == "CloseCreateNewFeatureWindow") {
                /* handle command */
                SeriesGlobalContext.ME.RunButtonClick -= OnInsertFeature;
                MasterPage.Center = null;

                /* tell the global context this things has been handled */
                e.Handled = true;
            }

            // Each guard below ignores the command on an empty name, an empty description or no
            // selected type, leaving Handled false so the form stays open.
            if (e.Command == "CreateNewSolutionFeature") {
                if (Solution != null) {
                    SeriesEditControl Edit = Template.FindName("editFeature", this) as SeriesEditControl;
                    if (Edit != null) {
                        string feature = Edit.ToBindTextBox.Text;
                        if (!string.IsNullOrEmpty(feature)) {
                            string desc = (Template.FindName("editDescription", this) as SeriesEditControl).ToBindTextBox.Text;
                            if (!string.IsNullOrEmpty(desc)) {
                                MBSv6OnlineCustomizationType feat = (Template.FindName("editType", this) as SeriesEditControl)._ComboBox.SelectedItem as MBSv6OnlineCustomizationType;
                                if (feat != null) {

                                    // The account picker runs only when no online account is set
                                    // yet; that account's GUID is stored with the feature.
                                    if (SeriesMarketplaceSingle.ME.OnlineAccount == null) {
                                        SeriesMarketplaceAccountPicker.SetAccount();
                                    }

                                    // The feature records the current mandant and user GUIDs from
                                    // the security configuration, plus the account, solution and
                                    // selected type GUIDs.
                                    MBSv6MPFeature.CreateItem(feature, desc, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID,
                                                              SeriesMarketplaceSingle.ME.OnlineAccount.GUID, Solution.GUID, feat.GUID);

                                    SeriesGlobalContext.ME.RunButtonClick -= OnInsertFeature;
                                    MasterPage.Center = null;

                                    /* tell the global context this things has been handled */
                                    e.Handled = true;

                                    /* relaod feature gallery */
                                    SeriesPageLayoutBase Page = Application.GetPageLayout() as SeriesPageLayoutBase;

                                    if (Page == null) return;
                                    // The gallery refreshes only when the page layout's
                                    // DataContext is a SeriesMarketplaceProductionContext;
                                    // otherwise, the feature is saved but not shown until a later
                                    // reload.
                                    SeriesMarketplaceProductionContext context = Page.DataContext as SeriesMarketplaceProductionContext;
                                    if (context == null) return;
                                    context.LoadFeature();
                                }
                            }
                        }
                    }
                }
            }
        }

        public override void Dispose() {
            base.Dispose();
            // Removing a handler that a close or create command already removed has no effect, so
            // reaching this after either is fine.
            SeriesGlobalContext.ME.RunButtonClick -= OnInsertFeature;
        }
    }
}
