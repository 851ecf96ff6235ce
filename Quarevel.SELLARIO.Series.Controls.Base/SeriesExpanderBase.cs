/*
 * Gives an expander a header that shows the caption with Menu and Action content beside it. It
 * also offers an optional accordion rule: when RunExpandedEvent is true and ExpandGroup is
 * non-empty, expanding one expander collapses the other expanders of that group that sit directly
 * in the same Panel. The header template is parsed once from XAML and shared by all instances.
 */
using System.Windows;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.Series.Controls.Base
{
    /// <summary>
    /// Expander whose header also shows a Menu and an Action control. With RunExpandedEvent set,
    /// opening it closes the other expanders of the same ExpandGroup in the same panel.
    /// </summary>
    public class SeriesExpanderBase : Expander
    {
        /// <summary>
        /// Parsed on first construction, then reused. Each header builds its own element tree from
        /// the shared DataTemplate.
        /// </summary>
        private static DataTemplate _headerTemplate;

        public static readonly DependencyProperty MenuProperty =
            DependencyProperty.Register("Menu", typeof(object), typeof(SeriesExpanderBase), new UIPropertyMetadata(null));

        public static readonly DependencyProperty ActionProperty =
            DependencyProperty.Register("Action", typeof(object), typeof(SeriesExpanderBase), new UIPropertyMetadata(null));

        public static readonly DependencyProperty ExpandGroupProperty =
            DependencyProperty.Register("ExpandGroup", typeof(string), typeof(SeriesExpanderBase), new UIPropertyMetadata(string.Empty));

        public static readonly DependencyProperty RunExpandedEventProperty =
            DependencyProperty.Register("RunExpandedEvent", typeof(bool), typeof(SeriesExpanderBase), new UIPropertyMetadata(false));

        public object Menu
        {
            get { return GetValue(MenuProperty); }
            set { SetValue(MenuProperty, value); }
        }

        public object Action
        {
            get { return GetValue(ActionProperty); }
            set { SetValue(ActionProperty, value); }
        }

        public string ExpandGroup
        {
            get { return (string)GetValue(ExpandGroupProperty); }
            set { SetValue(ExpandGroupProperty, value); }
        }

        public bool RunExpandedEvent
        {
            get { return (bool)GetValue(RunExpandedEventProperty); }
            set { SetValue(RunExpandedEventProperty, value); }
        }

        public SeriesExpanderBase()
        {
            if (_headerTemplate == null)
            {
                string assembly = typeof(SeriesExpanderBase).Assembly.GetName().Name;
                // The header binds Menu and Action by searching up for the nearest
                // SeriesExpanderBase ancestor. Both are docked right, so Action ends up outermost
                // with Menu to its left, and the last child, the header content itself, fills the
                // rest.
                _headerTemplate = (DataTemplate)System.Windows.Markup.XamlReader.Parse(
                    "<DataTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'" +
                    " xmlns:base='clr-namespace:Quarevel.SELLARIO.Series.Controls.Base;assembly=" + assembly + "'>" +
                    "<DockPanel LastChildFill='True'>" +
                    "<ContentPresenter DockPanel.Dock='Right' Content='{Binding Action, RelativeSource={RelativeSource AncestorType=base:SeriesExpanderBase}}' />" +
                    "<ContentPresenter DockPanel.Dock='Right' Content='{Binding Menu, RelativeSource={RelativeSource AncestorType=base:SeriesExpanderBase}}' />" +
                    "<ContentPresenter Content='{Binding}' VerticalAlignment='Center' />" +
                    "</DockPanel></DataTemplate>");
            }
            HeaderTemplate = _headerTemplate;
        }

        protected override void OnExpanded()
        {
            base.OnExpanded();

            // Both conditions must hold. With the defaults (false and an empty group), expanders
            // open independently.
            if (!RunExpandedEvent || string.IsNullOrEmpty(ExpandGroup))
                return;

            // Only an expander whose logical Parent is a Panel takes part; otherwise nothing is
            // closed. Expanders nested deeper inside that panel are not reached by the loop.
            Panel panel = Parent as Panel;
            if (panel == null)
                return;

            foreach (UIElement element in panel.Children)
            {
                SeriesExpanderBase other = element as SeriesExpanderBase;
                if (other != null && other != this && other.ExpandGroup == ExpandGroup)
                {
                    // Setting IsExpanded to false runs the other expander's collapse, not its
                    // OnExpanded, so this loop does not recurse.
                    other.IsExpanded = false;
                }
            }
        }
    }
}
