/*
 * Turns the path strings in ItemsSourceBinding and SelectedItemBinding into bindings when the tree
 * is loaded. After that, every change of the tree's selection is copied into BoundSelectedItem,
 * which passes it on to the SelectedItemBinding path.
 */
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.Controls.Base
{
    /// <summary>
    /// Tree view that binds its items and selection from the paths in ItemsSourceBinding and
    /// SelectedItemBinding. TreeView.SelectedItem cannot be bound, so the selection is written to
    /// the path through BoundSelectedItem.
    /// </summary>
    public class SeriesTreeViewBase : TreeView
    {
        public static readonly DependencyProperty ItemsSourceBindingProperty =
            DependencyProperty.Register("ItemsSourceBinding", typeof(string), typeof(SeriesTreeViewBase));

        public static readonly DependencyProperty SelectedItemBindingProperty =
            DependencyProperty.Register("SelectedItemBinding", typeof(string), typeof(SeriesTreeViewBase));

        /// <summary>
        /// The property that the SelectedItemBinding path is bound to; it receives the tree's
        /// selection.
        /// </summary>
        public static readonly DependencyProperty BoundSelectedItemProperty =
            DependencyProperty.Register("BoundSelectedItem", typeof(object), typeof(SeriesTreeViewBase));

        public string ItemsSourceBinding
        {
            get { return (string)GetValue(ItemsSourceBindingProperty); }
            set { SetValue(ItemsSourceBindingProperty, value); }
        }

        public string SelectedItemBinding
        {
            get { return (string)GetValue(SelectedItemBindingProperty); }
            set { SetValue(SelectedItemBindingProperty, value); }
        }

        public object BoundSelectedItem
        {
            get { return GetValue(BoundSelectedItemProperty); }
            set { SetValue(BoundSelectedItemProperty, value); }
        }

        public SeriesTreeViewBase()
        {
            // Binding waits for Loaded, so paths set before the tree is shown are used. Loaded can
            // fire again when the tree re-enters the visual tree, and each time both bindings are
            // set again from the current paths.
            Loaded += new RoutedEventHandler(OnLoaded);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // A null or empty path leaves ItemsSource as it is.
            if (!string.IsNullOrEmpty(ItemsSourceBinding))
            {
                SeriesBinding.BindingPropertyThis(this, ItemsControl.ItemsSourceProperty, ItemsSourceBinding);
            }
            if (!string.IsNullOrEmpty(SelectedItemBinding))
            {
                SeriesBinding.BindingPropertyThis(this, BoundSelectedItemProperty, SelectedItemBinding);
            }
        }

        protected override void OnSelectedItemChanged(RoutedPropertyChangedEventArgs<object> e)
        {
            base.OnSelectedItemChanged(e);
            // Only the tree's selection flows into BoundSelectedItem. Setting BoundSelectedItem
            // from outside has no change callback, so it does not select anything in the tree.
            BoundSelectedItem = e.NewValue;
        }
    }
}
