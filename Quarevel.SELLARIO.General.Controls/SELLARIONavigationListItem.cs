/*
 * Represents one navigation entry whose IsSelected follows the container it was last clicked in.
 * Loading attaches the click handler and writes ItemTheme back to itself. A click resubscribes the
 * entry to the container returned by SELLARIOGeneralHelper.TryFindSelectableContainer and asks
 * that container to select it. The container's "SelectedItem" notification makes each subscribed
 * entry compare the selected GUID with its own. Unlike SELLARIOListBoxItem, the constructor leaves
 * ItemName unset, so it stays null until assigned.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using Quarevel.SELLARIO.General.Infrastructure;
using System.ComponentModel;
using System.Windows.Input;

namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// Navigation entry with name, description, theme and data; selection works the same way as
    /// SELLARIOListBoxItem, through a GUID match on the container's SelectedItem.
    /// </summary>
    public class SELLARIONavigationListItem : ContentControl, ISelectable
    {
        private ISelectableContainer container;

        private Guid _guid;
        /// <summary>
        /// Compared with the container's SelectedItem.GUID to decide selection; a new Guid per
        /// instance means only this entry matches unless GUID is overwritten.
        /// </summary>
        public Guid GUID
        {
            get
            {
                return _guid;
            }
            set
            {
                _guid = value;
            }
        }

        public static readonly DependencyProperty ItemNameProperty =
            DependencyProperty.Register("ItemName", typeof(string), typeof(SELLARIONavigationListItem));
        /// <summary>
        /// ItemDescription and ItemName are only stored; nothing in this class reads them.
        /// </summary>
        public static readonly DependencyProperty ItemDescriptionProperty =
    DependencyProperty.Register("ItemDescription", typeof(string), typeof(SELLARIONavigationListItem));
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(SELLARIONavigationListItem));
        public static readonly DependencyProperty DataObjectProperty =
            DependencyProperty.Register("DataObject", typeof(Object), typeof(SELLARIONavigationListItem));

        public string ItemName
        {
            get { return (string)GetValue(ItemNameProperty); }
            set { SetValue(ItemNameProperty, value); }
        }

        public string ItemDescription
        {
            get { return (string)GetValue(ItemDescriptionProperty); }
            set { SetValue(ItemDescriptionProperty, value); }
        }

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        public object DataObject
        {
            get { return GetValue(DataObjectProperty); }
            set { SetValue(DataObjectProperty, value); }
        }

        /// <summary>
        /// No default is registered, so ItemTheme is null until a style, binding or caller supplies
        /// one.
        /// </summary>
        public static readonly DependencyProperty ItemThemeProperty =
            DependencyProperty.Register("ItemTheme", typeof(SELLARIOItemTheme), typeof(SELLARIONavigationListItem));

        public SELLARIOItemTheme ItemTheme
        {
            get { return (SELLARIOItemTheme)GetValue(ItemThemeProperty); }
            set { SetValue(ItemThemeProperty, value); }
        }

        public SELLARIONavigationListItem()
        {
            GUID = Guid.NewGuid();
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }

        static SELLARIONavigationListItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIONavigationListItem), new FrameworkPropertyMetadata(typeof(SELLARIONavigationListItem)));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Removed first, so reloading the item keeps a single click handler.
            this.MouseLeftButtonUp -= new MouseButtonEventHandler(OnClick);
            this.MouseLeftButtonUp += new MouseButtonEventHandler(OnClick);
            // Reads the current ItemTheme and stores the same value back as a local value on each
            // load.
            ItemTheme = ItemTheme;
        }

        private void OnClick(object sender, MouseButtonEventArgs e)
        {
            if (container != null)
                container.PropertyChanged -= new PropertyChangedEventHandler(OnPropertyChanged);
            // The lookup repeats on every click instead of reusing the container held from the
            // last click; a null result leaves the entry with no subscription and IsSelected
            // unchanged.
            container = SELLARIOGeneralHelper.TryFindSelectableContainer(this);

            if (container != null)
            {
                // Replaces the earlier subscription, so only one handler keeps this item
                // reachable from the container.
                container.PropertyChanged += new PropertyChangedEventHandler(OnPropertyChanged);
                container.SelectItem(this);
            }
        }

        /// <summary>
        /// Runs once per subscription; each click replaces the earlier one, so the IsSelected
        /// update runs once.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Notifications for other property names are ignored.
            if (e.PropertyName == "SelectedItem")
            {
                if (container != null)
                {
                    try
                    {
                        if (container.SelectedItem != null)
                        {
                            // Example: entries X and Y are subscribed and Y is clicked; the
                            // container stores Y, so Y's handler sets true and X's sets false.
                            if (container.SelectedItem.GUID == GUID)
                                IsSelected = true;
                            else
                                IsSelected = false;
                        }
                        else
                        {
                            IsSelected = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception while reading the container's selection leaves this entry
                        // unselected and shows the message in a box.
                        IsSelected = false;
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }
    }
}
