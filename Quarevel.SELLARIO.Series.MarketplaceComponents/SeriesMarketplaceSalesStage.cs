/*
 * Builds the seller's production page layout. The constructor builds a fixed left column from a
 * production overview and a solution list, which binds by name to SolutionItems and
 * SelectedSolution on whatever data context the page gets. Each setter of Menu or a related source
 * rebuilds the whole dock panel, so the parts can be set in any order.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Quarevel.SELLARIO.Series.Controls.List;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure.OnlineServices;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Production page of the seller: the task bar in Menu on top, on the left the production steps
    /// and the solutions of the production context (choosing one sets its SelectedSolution), beside
    /// them the related list panels RelatedSource1, RelatedSource2 and RelatedSource4 (panels not
    /// set are left out).
    /// </summary>
    public class SeriesMarketplaceSalesStage : ContentControl
    {
        private DockPanel _Panel = new DockPanel();
        private UniformGrid _Sources = new UniformGrid();
        private UIElement _Menu;
        private UIElement _RelatedSource1;
        private UIElement _RelatedSource2;
        private UIElement _RelatedSource4;
        private StackPanel _Solutions = new StackPanel();

        public SeriesMarketplaceSalesStage()
        {
            // One row puts the set related panels side by side with equal widths, so two panels
            // each get half.
            _Sources.Rows = 1;
            _Solutions.Children.Add(new SeriesProductionOverview());
            SeriesListContainer solutions = new SeriesListContainer();
            solutions.Title = "Solutions";
            solutions.DisplayPagingBar = false;
            solutions.ListType = SeriesListType.ListView;
            solutions.ItemsSourceBinding = "SolutionItems";
            solutions.SelectedItemBinding = "SelectedSolution";
            solutions.ListDataTemplate = SeriesHelper.GetDataTemplateByString(MBSv6MPSolution.GetListTemplate());
            _Solutions.Children.Add(solutions);
            // The dock is set once here because BuildStage adds this same StackPanel again on
            // every rebuild.
            DockPanel.SetDock(_Solutions, Dock.Left);
            // The panel stays empty, even without the solutions column, until a setter first runs
            // BuildStage.
            Content = _Panel;
        }

        public UIElement Menu
        {
            get { return _Menu; }
            set { _Menu = value; BuildStage(); }
        }

        public UIElement RelatedSource1
        {
            get { return _RelatedSource1; }
            set { _RelatedSource1 = value; BuildStage(); }
        }

        public UIElement RelatedSource2
        {
            get { return _RelatedSource2; }
            set { _RelatedSource2 = value; BuildStage(); }
        }

        public UIElement RelatedSource4
        {
            get { return _RelatedSource4; }
            set { _RelatedSource4 = value; BuildStage(); }
        }

        private void BuildStage()
        {
            // Both panels are emptied first because an element still held by a panel cannot be
            // added to one again without an exception.
            _Panel.Children.Clear();
            _Sources.Children.Clear();
            if (_Menu != null)
            {
                DockPanel.SetDock(_Menu, Dock.Top);
                _Panel.Children.Add(_Menu);
            }
            // The solutions follow the menu and dock left as set in the constructor.
            _Panel.Children.Add(_Solutions);
            foreach (UIElement source in new UIElement[] { _RelatedSource1, _RelatedSource2, _RelatedSource4 })
            {
                if (source != null)
                    _Sources.Children.Add(source);
            }
            // The grid is added last with no dock, so the DockPanel gives it all remaining space
            // by its default last-child fill.
            _Panel.Children.Add(_Sources);
        }
    }
}
