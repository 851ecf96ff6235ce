using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Production page of the seller: the task bar in Menu on top, below it the related list panels
    /// RelatedSource1, RelatedSource2 and RelatedSource4 side by side (panels not set are left out).
    /// </summary>
    public class SeriesMarketplaceSalesStage : ContentControl
    {
        private DockPanel _Panel = new DockPanel();
        private UniformGrid _Sources = new UniformGrid();
        private UIElement _Menu;
        private UIElement _RelatedSource1;
        private UIElement _RelatedSource2;
        private UIElement _RelatedSource4;

        public SeriesMarketplaceSalesStage()
        {
            _Sources.Rows = 1;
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
            _Panel.Children.Clear();
            _Sources.Children.Clear();
            if (_Menu != null)
            {
                DockPanel.SetDock(_Menu, Dock.Top);
                _Panel.Children.Add(_Menu);
            }
            foreach (UIElement source in new UIElement[] { _RelatedSource1, _RelatedSource2, _RelatedSource4 })
            {
                if (source != null)
                    _Sources.Children.Add(source);
            }
            _Panel.Children.Add(_Sources);
        }
    }
}
