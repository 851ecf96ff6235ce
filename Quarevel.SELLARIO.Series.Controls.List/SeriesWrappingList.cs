using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.Controls.List
{
    /// <summary>
    /// List whose items run from left to right and wrap into the next row.
    /// </summary>
    public class SeriesWrappingList : SeriesListViewBase
    {
        private static readonly ItemsPanelTemplate _panel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));

        public SeriesWrappingList()
        {
            ItemsPanel = _panel;
            ScrollViewer.SetHorizontalScrollBarVisibility(this, ScrollBarVisibility.Disabled);
        }
    }
}
