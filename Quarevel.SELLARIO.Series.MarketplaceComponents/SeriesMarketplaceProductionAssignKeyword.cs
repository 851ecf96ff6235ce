/*
 * Lets the user type keywords for a marketplace solution and assign them, shown in the page
 * centre. When the global button dispatcher reports "AssignKeywordToSolution", the text box inside
 * the template part "editCombo" is read and its text is split into words. Each word of up to 20
 * characters is sent separately for Solution; then the window closes and the production context
 * reloads its keywords. "CloseAssignToKeywordWindow" only closes the window.
 */
using System;
using System.Runtime.InteropServices;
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
using Quarevel.SELLARIO.Series.Infrastructure.OnlineServices;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    public class SeriesMarketplaceProductionAssignKeyword : SeriesControlBase
    {
        private MBSv6MPSolution _Solution;
        public MBSv6MPSolution Solution
        {
            get { return _Solution; }
            set { _Solution = value; }
        }

        public SeriesMarketplaceProductionAssignKeyword()
        {
            SeriesGlobalContext.ME.RunButtonClick += OnAssignKeyword;
            Loaded += OnLoaded;
        }

        static SeriesMarketplaceProductionAssignKeyword()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceProductionAssignKeyword), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceProductionAssignKeyword)));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            return;
        }

        private void OnAssignKeyword(object sender, SeriesButtonWorkerArgs e)
        {
            if (e.Handled)
                return;
            SeriesApplication application = SeriesHelper.GetApplication();
            if (application == null)
                return;

            SeriesMasterPageBase masterPage = application.GetMasterPage() as SeriesMasterPageBase;

            if (masterPage == null)
                return;
            if (e.Command == "CloseAssignToKeywordWindow")
            {
                SeriesGlobalContext.ME.RunButtonClick -= OnAssignKeyword;
                masterPage.Center = null;
                e.Handled = true;
            }

            if (e.Command == "AssignKeywordToSolution")
            {
                if (_Solution != null)
                {
                    SeriesEditControl editBox = (Template.FindName("editCombo", this) as SeriesEditControl);
                    if (editBox != null)
                    {
                        string keywords = editBox.ToBindTextBox.Text;
                        // Empty text, or no Solution, leaves the window open and the event
                        // unhandled.
                        if (!String.IsNullOrEmpty(keywords))
                        {
                            // Splits on spaces and common punctuation and drops empty pieces; for
                            // example, "red, blue;hand-made" gives "red", "blue", "hand" and
                            // "made".
                            string[] origKeywordString = keywords.Split(new string[] { " ", ",", ";", "#", ";#", ".", "-", "_", ":", ".", "+", "*" }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string keyword in origKeywordString)
                            {
                                // Longer words are skipped silently: a 21-character word is not
                                // sent, while a 20-character one is. Repeated words are each sent
                                // again.
                                if (keyword.Length > 20)
                                    continue;
                                // Makes one service call per word. If a call throws part way, the
                                // earlier words stay assigned and the window stays open.
                                MBSv6MPSolution.AssignSolution2Keyword(_Solution.GUID, keyword);
                            }
                              

                            // Unsubscribes and clears the centre even when every word was skipped
                            // for length.
                            SeriesGlobalContext.ME.RunButtonClick -= OnAssignKeyword;
                            masterPage.Center = null;

                            e.Handled = true;
                            SeriesPageLayoutBase layout = application.GetPageLayout() as SeriesPageLayoutBase;
                            if (layout == null)
                                return;
                            // If the layout's data context is not a production context, the window
                            // is closed but the keyword list is not reloaded.
                            SeriesMarketplaceProductionContext context = layout.DataContext as SeriesMarketplaceProductionContext;
                            if (context == null)
                                return;
                            context.LoadKeyword();
                        }
                    }
                }
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            SeriesGlobalContext.ME.RunButtonClick -= OnAssignKeyword;
        }
    }
}
