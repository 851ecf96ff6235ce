/*
 * Lets the user pick an online category for a marketplace solution and assign it, shown in the
 * page centre. Loaded fills the combo box inside the template part "editCombo" with all categories
 * fetched from the web proxy. The global button dispatcher then drives OnInsertFeature, which
 * either closes the window, or sends the selected category for Solution and reloads the production
 * context's categories. The caller must set Solution before the assign command arrives; otherwise
 * that command is ignored.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Controls.Edit;
using Quarevel.SELLARIO.v6.Extensible.Services;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure.OnlineServices;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    public class SeriesMarketplaceProductionAssignCategory : SeriesControlBase
    {
        private MBSv6MPSolution _Solution;
        /// <summary>
        /// This is a plain CLR property, not a dependency property, so bindings to it are not
        /// notified when it changes.
        /// </summary>
        public MBSv6MPSolution Solution
        {
            get { return _Solution; }
            set { _Solution = value; }
        }

        public SeriesMarketplaceProductionAssignCategory()
        {
            SeriesGlobalContext.ME.RunButtonClick += OnInsertFeature;
            Loaded += OnLoaded;
        }

        static SeriesMarketplaceProductionAssignCategory()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceProductionAssignCategory), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceProductionAssignCategory)));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            SeriesComboBox editCombo = (Template.FindName("editCombo", this) as SeriesEditControl)._ComboBox;
            if (editCombo != null)
            {
                // Cleared first because Loaded can fire again, which would otherwise add every
                // category twice.
                editCombo.Items.Clear();
                // A synchronous web call made on the UI thread. The combo box holds the returned
                // category objects themselves, and the assign command reads one of them back.
                MBSv6OnlineCategory[] cats = SeriesOnlineHelper.WebProxy().GetAllCategories();
                foreach (MBSv6OnlineCategory item in cats)
                {
                    editCombo.Items.Add(item);
                }
            }
        }

        private void OnInsertFeature(object sender, SeriesButtonWorkerArgs e)
        {
            if (e.Handled)
                return;
            SeriesApplication application = SeriesHelper.GetApplication();
            if (application == null)
                return;

            SeriesMasterPageBase masterPage = application.GetMasterPage() as SeriesMasterPageBase;

            if (masterPage == null)
                return;
            // Closing clears the centre and unsubscribes, so this instance stops reacting to later
            // commands.
            if (e.Command == "CloseAssignToCategoryWindow")
            {
                SeriesGlobalContext.ME.RunButtonClick -= OnInsertFeature;
                masterPage.Center = null;
                e.Handled = true;
            }

            if (e.Command == "AssignCategoryToSolution")
            {
                if (_Solution != null)
                {
                    SeriesEditControl editBox = (Template.FindName("editCombo", this) as SeriesEditControl);
                    if (editBox != null)
                    {
                        // With no selection nothing happens: the window stays open and the event
                        // stays unhandled.
                        if (editBox._ComboBox != null && editBox._ComboBox.SelectedItem != null)
                        {
                            MBSv6OnlineCategory category = (editBox._ComboBox.SelectedItem as MBSv6OnlineCategory);
                            if (category != null)
                            {

                                // The window closes only after this call returns; if the call
                                // throws, the window stays open and subscribed.
                                MBSv6MPSolution.AssignSolution2Category(_Solution.GUID, category.GUID, category.Title);
                                
                                SeriesGlobalContext.ME.RunButtonClick -= OnInsertFeature;
                                masterPage.Center = null;
                                e.Handled = true;

                                // The refresh runs after the event is marked handled. If the
                                // layout, or its data context, is not the expected type, the
                                // window is still closed but the category list is not reloaded.
                                SeriesPageLayoutBase layout = application.GetPageLayout() as SeriesPageLayoutBase;
                                if (layout == null)
                                    return;
                                SeriesMarketplaceProductionContext context = layout.DataContext as SeriesMarketplaceProductionContext;
                                if (context == null)
                                    return;
                                context.LoadCategory();
                            }
                        }
                    }
                }
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            SeriesGlobalContext.ME.RunButtonClick -= OnInsertFeature;
        }
    }
}
