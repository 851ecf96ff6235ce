/*
 * Shows the options of one item, whose GUID is fixed at construction and exposed read-only through
 * ItemGUID. TabPageIndex is read once, when the template is applied, so it must be set before then
 * to pick the first tab shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.Equipment
{
    /// <summary>
    /// Options of one item, opened from the item options worker: ItemGUID names the item and
    /// TabPageIndex the page of the template's "tabOptions" TabControl that is shown first.
    /// </summary>
    public class SeriesItemConfigOption : SeriesControlBase
    {
        /// <summary>
        /// Default 0 selects the first tab; there is no change callback, so later changes do not
        /// switch tabs.
        /// </summary>
        public static readonly DependencyProperty TabPageIndexProperty = DependencyProperty.Register("TabPageIndex", typeof(int), typeof(SeriesItemConfigOption), new UIPropertyMetadata(0));

        private readonly Guid _ItemGUID;

        public SeriesItemConfigOption(Guid itemGUID)
        {
            _ItemGUID = itemGUID;
        }

        static SeriesItemConfigOption()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesItemConfigOption), new FrameworkPropertyMetadata(typeof(SeriesItemConfigOption)));
        }

        public Guid ItemGUID
        {
            get { return _ItemGUID; }
        }

        public int TabPageIndex
        {
            get { return (int)GetValue(TabPageIndexProperty); }
            set { SetValue(TabPageIndexProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            TabControl tabs = this.Template.FindName("tabOptions", this) as TabControl;
            // A template without "tabOptions", or an out-of-range index, leaves the TabControl's
            // own selection: index 3 with three tabs is ignored.
            if (tabs != null && TabPageIndex >= 0 && TabPageIndex < tabs.Items.Count)
            {
                tabs.SelectedIndex = TabPageIndex;
            }
        }
    }
}
