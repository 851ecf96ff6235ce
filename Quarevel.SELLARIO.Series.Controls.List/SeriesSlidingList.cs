/*
 * Lays out the base list's items in one horizontal StackPanel row, from a panel template built
 * once and shared by every instance, and lets that row scroll only sideways.
 */
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.Controls.List
{
    /// <summary>
    /// List whose items stand in one row that slides sideways.
    /// </summary>
    public class SeriesSlidingList : SeriesListViewBase
    {
        private static readonly ItemsPanelTemplate _panel = BuildPanel();

        public SeriesSlidingList()
        {
            ItemsPanel = _panel;
            // Auto shows the horizontal bar only when the row is wider than the view, and
            // disabling vertical scrolling keeps the items to the view's height.
            ScrollViewer.SetHorizontalScrollBarVisibility(this, ScrollBarVisibility.Auto);
            ScrollViewer.SetVerticalScrollBarVisibility(this, ScrollBarVisibility.Disabled);
        }

        private static ItemsPanelTemplate BuildPanel()
        {
            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            return new ItemsPanelTemplate(panel);
        }
    }
}
