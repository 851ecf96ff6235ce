/*
 * Lays out the base list's items in a three-column UniformGrid that is built once and shared by
 * every instance, and turns off horizontal scrolling.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.Controls.List
{
    /// <summary>
    /// List that shows its items as equal tiles, three to a row.
    /// </summary>
    public class SeriesPortfolioView : SeriesListViewBase
    {
        private static readonly ItemsPanelTemplate _panel = BuildPanel();

        public SeriesPortfolioView()
        {
            ItemsPanel = _panel;
            ScrollViewer.SetHorizontalScrollBarVisibility(this, ScrollBarVisibility.Disabled);
        }

        private static ItemsPanelTemplate BuildPanel()
        {
            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(UniformGrid));
            // Rows stay unset, so the grid derives them from the item count: seven items give
            // three rows.
            panel.SetValue(UniformGrid.ColumnsProperty, 3);
            return new ItemsPanelTemplate(panel);
        }
    }
}
